/*
 * Describes one Beidou report job: the shared work condition, plus which performance type to pull
 * and the statistics range with its IDs. It can also be divided by date. HalfSplit2 passes the
 * date span and a factory to ConditionUtils.HalfSplit, and the factory builds conditions that
 * differ from this one only in their start and end dates.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou
{
    public class BeidouDetailWorkCondition : WorkgroupCondition
    {
        #region 属性

        public SEMObjectPerformanceType PerformanceType { get; set; }

        public BeidouStatRange StatRange { get; set; }

        public long[] StatRangeIDs { get; set; }

        #endregion

        public BeidouDetailWorkCondition(SEMAccountBase account, DateTime startDate, DateTime endDate, string pathReportFile,
            SEMObjectPerformanceType performanceType, BeidouStatRange statRange, long[] statRangeIDs)
            : base(WorkgroupType.BeidouReport, account, startDate, endDate, pathReportFile)
        {
            this.PerformanceType = performanceType;
            this.StatRange = statRange;
            this.StatRangeIDs = statRangeIDs;
        }

        public override IEnumerable<WorkgroupCondition> HalfSplit2()
        {
            return ConditionUtils.HalfSplit<WorkgroupCondition>(this.StartDate, this.EndDate,
                delegate(DateTime start, DateTime end)
                {
                    // Every piece built here shares the same StatRangeIDs array instance, so
                    // changing its contents affects all of them.
                    return new BeidouDetailWorkCondition(
                        this.Account, start, end, this.PathReportFile, this.PerformanceType,
                        this.StatRange, this.StatRangeIDs);
                });
        }
    }
}
