namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Starts at 4, so default(SearchEngineType), which is 0, is not a named member.
    /// </summary>
    public enum SearchEngineType
    {
        Phoenix = 0x04,
        Beidou = 0x05
    }
}
