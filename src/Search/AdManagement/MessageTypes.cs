namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 方便批量操作，故为flag
    /// </summary>
    [System.Flags]
    public enum MessageTypes
    {
        None = 0,

        /// <summary>
        /// 正常提示
        /// </summary>
        Information = 1,

        Progress = 2,

        /// <summary>
        /// 操作警告
        /// </summary>
        Warning = 4,

        /// <summary>
        /// 操作出错
        /// </summary>
        Error = 8
    }
}
