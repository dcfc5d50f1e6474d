/*
 * Quick filter whose constructors both set the ID to the QuickFilter value. Its Name reads and
 * writes QueryString, so the search text doubles as the display name.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// 快速筛选器
    /// </summary>
    public class QuickFilter : Filter
    {
        public QuickFilter()
        {
            ID = (int)FilterType.QuickFilter;
        }
        public QuickFilter(IEnumerable<ConditionObject> conditions, SEMObjectType type)
            : base(conditions, (int)FilterType.QuickFilter, type) { }

        public String QueryString { get; set; }

        /// <summary>
        /// 将快速筛选的值赋值给名称
        /// </summary>
        public override string Name
        {
            get { return QueryString; }
            set { QueryString = value; }
        }
    }
}
