namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Task type of a schema task (EosSchemaTaskRequest): a top-level build or a second one.
    /// </summary>
    public enum EosBizType
    {
        TOP = 0,
        Second = 1
    }
}
