namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Values rise with progress, from None to Finished; Exist, after them, marks a suggestion that
    /// stands already.
    /// </summary>
    public enum OptimizeStatus
    {
        None = 0,
        Partial = 1,
        Finished = 2,
        /// <summary>The suggested keyword stands already under the suggested place.</summary>
        Exist = 3,
        Adopted = 4,
        Deleted = 5
    }
}
