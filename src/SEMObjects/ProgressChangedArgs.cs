/*
 * Progress change data in which a maximum of -1 marks progress of unknown size.
 */
namespace GarveRel.SEMObjects
{
    public class ProgressChangedArgs : ProgressEventArgs
    {
        public bool IsUncertain { get; private set; }

        public ProgressChangedArgs(int currentProgress, int maximumProgress, string message)
            : base(currentProgress, maximumProgress, message)
        {
            IsUncertain = maximumProgress == -1;
        }

        public static ProgressChangedArgs CreateIsUncertainArgs(string message)
        {
            // 0 of -1 makes IsUncertain true.
            return new ProgressChangedArgs(0, -1, message);
        }
    }
}
