namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public enum FilterType
    {
        /// <summary>
        /// 列过滤
        /// </summary>
        ColumnFilter,

        /// <summary>
        /// 高级过滤
        /// </summary>
        AdvancedFilter,

        /// <summary>
        /// 速选过滤
        /// </summary>
        QuickFilter,
    }
}
