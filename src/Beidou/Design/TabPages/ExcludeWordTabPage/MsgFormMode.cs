namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// 展现模式
    /// </summary>
    public enum MsgFormMode
    {
        /// <summary>
        /// 排除词
        /// </summary>
        ExcludeWord = 0,

        /// <summary>
        /// 精确匹配词
        /// </summary>
        QtWord = 1,

        /// <summary>
        /// 站点扩展
        /// </summary>
        SiteAdd = 2
    }
}
