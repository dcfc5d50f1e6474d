/*
 * Adds a workgroup type to a detail condition, with splitting that yields WorkgroupCondition
 * pieces and a Clone that keeps the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 代表生成工作小组时的明细工作小项的条件
    /// </summary>
    public class WorkgroupCondition : DetailWorkCondition
    {
        /// <summary>
        /// 工作组类型
        /// </summary>
        public WorkgroupType WorkgroupType { get; protected set; }

        public WorkgroupCondition(WorkgroupType workgroupType, SEMAccountBase account,
            DateTime startDate, DateTime endDate, string pathReportFile)
            : base(account, startDate, endDate, pathReportFile)
        {
            WorkgroupType = workgroupType;
        }

        // 基类中原本返回IEnqumerable<DetailWorkCondition>的返回类型
        // CovariantReturn：接口和泛型不支持协变，只能反复使用cast了

        public override IEnumerable<DetailWorkCondition> Split(int days)
        {
            // Split returns the base interface type, so the WorkgroupCondition pieces from Split2
            // are cast up element by element, lazily as the sequence is read.
            return Split2(days).Cast<DetailWorkCondition>();
        }
        public override IEnumerable<DetailWorkCondition> HalfSplit()
        {
            return HalfSplit2().Cast<DetailWorkCondition>();
        }

        // Workgroup和Detailwork没有继承关系，SplitTC不能用oo

        public IEnumerable<WorkgroupCondition> Split2(int days)
        {
            return ConditionUtils.SplitTC(days, this);
        }

        /// <summary>
        /// HalfSplit2 is virtual, so a subclass override also changes what HalfSplit returns;
        /// Split2 is not.
        /// </summary>
        public virtual IEnumerable<WorkgroupCondition> HalfSplit2()
        {
            return ConditionUtils.HalfSplitTC(this);
        }

        public override object Clone()
        {
            // Passing WorkgroupType keeps a clone a WorkgroupCondition rather than a plain
            // DetailWorkCondition.
            return new WorkgroupCondition(WorkgroupType, Account, StartDate, EndDate, PathReportFile);
        }
    }
}
