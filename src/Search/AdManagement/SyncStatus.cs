namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 标记同步状态
    /// </summary>
    public enum SyncStatus
    {
        /// <summary>
        /// Normal is 0 and is therefore the default. The others number on implicitly: Download 1,
        /// Upload 2, PerformanceDownload 3.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 正在下载数据
        /// </summary>
        Download,
        /// <summary>
        /// 正在上传数据
        /// </summary>
        Upload,
        /// <summary>
        /// 正在下载绩效
        /// </summary>
        PerformanceDownload,
    }
}
