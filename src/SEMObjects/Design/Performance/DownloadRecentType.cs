namespace GarveRel.SEMObjects.Design.Performance
{
    /// <summary>
    /// Which objects of the last download the "recent download" filter shows: those added by it,
    /// those it downloaded successfully, or those changed locally since; None applies no such
    /// filter.
    /// </summary>
    public enum DownloadRecentType
    {
        None,
        New,
        Success,
        Modified
    }
}
