namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// Selects which interest points are shown. The members cover all, associated and excluded
    /// points.
    /// </summary>
    public enum InterestCtrlShowMode
    {
        /// <summary>
        /// 全部兴趣点
        /// </summary>
        All=0,

        /// <summary>
        /// 关联的兴趣点
        /// </summary>
        Interest = 1,

        /// <summary>
        /// 排除的兴趣点
        /// </summary>
        ExcludeInterest = 2
    }
}
