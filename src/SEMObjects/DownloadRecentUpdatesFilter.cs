namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 最近修改的筛选条件
    /// </summary>
    public enum DownloadRecentUpdatesFilter
    {
        /// <summary>
        /// Implicit values from 0. Inserting a member renumbers the ones after it.
        /// </summary>
        Nothing,
        Downloaded_From_Baidu,
        NoConflict,
        Conflict,
        // The names the latest-changes filter (FilterManager) asks for: new on the server,
        // changed here and there, downloaded and unchanged here.
        New = NoConflict,
        Modified = Conflict,
        Unmodifiedsuccess = Downloaded_From_Baidu
    }
}
