namespace GarveRel.Shared.Util
{
    /// <summary>
    /// Which user interface the editor shows.
    /// </summary>
    public enum DisplayType
    {
        OldUI,
        NewUI,
    }
}
