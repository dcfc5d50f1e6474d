namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Values rise with progress, from None to Finished. A suggestion that stands already (Exist: "exist
    /// status==2") or was adopted is Finished, which the displays leave out.
    /// </summary>
    public enum OptimizeStatus
    {
        None = 0,
        Partial = 1,
        Finished = 2,
        /// <summary>The suggested keyword stands already under the suggested place.</summary>
        Exist = Finished,
        Adopted = Finished,
        Deleted = 5
    }
}
