/*
 * Holds the account, date range and output path for one report job, and hands time splitting, both
 * by day count and into halves, to ConditionUtils.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 代表生成报告时的详细工作小项的条件
    /// </summary>
    public class DetailWorkCondition : PerformanceCondition
    {
        /// <summary>
        /// 要生成的报告路径
        /// </summary>
        public string PathReportFile { get; protected set; }

        public DetailWorkCondition(SEMAccountBase account, DateTime startDate, DateTime endDate, string pathReportFile)
            : base(account, startDate, endDate)
        {
            PathReportFile = pathReportFile;
        }

        // 详细工作小项的时间分割，用来克服生成报告的时间期限限制

        /// <summary>
        /// 相同报告可分割
        /// </summary>
        public virtual bool CanSplit(int days)
        {
            // These four are virtual; WorkgroupCondition overrides Split and HalfSplit so the
            // pieces keep its workgroup type.
            return ConditionUtils.CanSplit(days, this);
        }

        /// <summary>
        /// 相同报告分割
        /// </summary>
        public virtual IEnumerable<DetailWorkCondition> Split(int days)
        {
            return ConditionUtils.SplitWIC(days, this);
        }

        /// <summary>
        /// 相同报告半分割
        /// </summary>
        public virtual bool CanHalfSplit()
        {
            return ConditionUtils.CanHalfSplit(this);
        }

        /// <summary>
        /// 相同报告半分割
        /// </summary>
        public virtual IEnumerable<DetailWorkCondition> HalfSplit()
        {
            return ConditionUtils.HalfSplitWIC(this);
        }

        public override object Clone()
        {
            // Builds a fresh condition from the current property values, so a clone of a subclass
            // instance loses its extra fields unless the subclass overrides Clone too, as
            // WorkgroupCondition does.
            return new DetailWorkCondition(Account, StartDate, EndDate, PathReportFile);
        }
    }
}
