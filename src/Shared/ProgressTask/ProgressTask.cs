namespace GarveRel.Shared.ProgressTask
{
    /// <summary>
    /// One step of a job's progress. Its weight is the share (0 to 1) of the level it is added to;
    /// ProgressTaskManager places it after the steps already added on that level.
    /// </summary>
    public class ProgressTask
    {
        public ProgressTask(double weight)
        {
            this.Weight = weight;
        }

        public double Weight { get; private set; }

        /// <summary>
        /// Where the step starts and how much of the whole job (0 to 1) it covers; set when it is
        /// added.
        /// </summary>
        internal double Start { get; set; }
        internal double Span { get; set; }
        internal bool Ended { get; set; }
    }
}
