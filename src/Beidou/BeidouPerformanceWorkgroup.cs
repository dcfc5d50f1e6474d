/*
 * Wraps a report condition in a workgroup whose only detail work is one BeidouDetailWork built
 * from that same condition, and names the workgroup after the account and date range.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou
{
    public class BeidouPerformanceWorkgroup : WorkgroupBase
    {
        #region 属性

        protected string name;
        public override string Name
        {
            get { return name; }
        }

        #endregion

        public BeidouPerformanceWorkgroup(WorkgroupCondition condition)
            : base(condition)
        {
            // The name is the account name, a space and the workgroup label, followed by the
            // display date range in parentheses.
            this.name = string.Format("{0}({1})",
                condition.Account.Name + " " + SR.PhoenixWorkgroupName,
                condition.GetDisplayDateRange());
        }

        protected override List<DetailWorkBase> GetDetailWorks()
        {
            return new List<DetailWorkBase>()
            {
                new BeidouDetailWork(this.tCondition)
            };
        }
    }
}
