namespace GarveRel.Beidou.Design.EditTool.KR
{
    /// <summary>
    /// All has value 2, after the two specific areas, rather than 0.
    /// </summary>
    public enum KRCategory
    {
        /// <summary>
        /// 淘金区域
        /// </summary>
        GoldRush=0,
	
        /// <summary>
        /// 其它区域
        /// </summary>
        Others = 1,
	
        /// <summary>
        /// 全部
        /// </summary>
        All = 2
    }
}
