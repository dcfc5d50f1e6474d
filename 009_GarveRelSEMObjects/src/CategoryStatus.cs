namespace GarveRel.SEMObjects
{
    /// <summary>
    /// None is 0, the default for an unset field.
    /// </summary>
    public enum CategoryStatus
    {
        None = 0,
        Add = 1,
        Edit = 2
    }
}
