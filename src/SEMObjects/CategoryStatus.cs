namespace GarveRel.SEMObjects
{
    /// <summary>
    /// None is 0, the default for an unset field.
    /// </summary>
    public enum CategoryStatus
    {
        None = 0,
        Add = 1,
        Edit = 2,
        /// <summary>Not known yet: the library has not been read for this category.</summary>
        Unknown = 3
    }
}
