namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Where the rows of an import sheet came from.
    /// </summary>
    public enum SourceType
    {
        Excel,
        BulkInput,
        Table
    }
}
