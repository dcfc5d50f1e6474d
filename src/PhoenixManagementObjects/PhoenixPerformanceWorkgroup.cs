/*
 * Builds the set of Phoenix report-download works for a single account and date range. The
 * constructor forms the display name from the account name, a localized label and the condition's
 * date range. GetDetailWorks creates the keyword, idea, account, campaign and adgroup works, each
 * with its own clone of the base condition. It adds an idea-placement work only when part of the
 * range falls before the cutoff date that optimizateDatetime uses.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixPerformanceWorkgroup : WorkgroupBase
    {
        protected string name;

        public PhoenixPerformanceWorkgroup(WorkgroupCondition condition)
            : base(condition)
        {
            // For example, an account named "A" gives "A <label>(<range>)", where the label comes
            // from SR.PhoenixWorkgroupName and the range from GetDisplayDateRange.
            name = string.Format("{0}({1})", condition.Account.Name + " " + SR.PhoenixWorkgroupName, condition.GetDisplayDateRange());
        }

        protected override List<DetailWorkBase> GetDetailWorks()
        {
            List<DetailWorkBase> detailWorks = new List<DetailWorkBase>();

            //关键词需求列表
            detailWorks.Add(new PhoenixKeywordSearchWork(tCondition.Clone<WorkgroupCondition>()));    //关键词需求列表
            //创意需求列表
            detailWorks.Add(new PhoenixIdeaSearchWork(tCondition.Clone<WorkgroupCondition>()));
            //IDEA报表（2012.1.1之前）
            WorkgroupCondition optTCondition = optimizateDatetime(tCondition);
            if (optTCondition != null)
            {
                // This call builds a second condition equal to optTCondition, so the placement
                // work gets its own instance instead of sharing the one that was tested for null.
                detailWorks.Add(new PhoenixIdeaPlacementWork(optimizateDatetime(tCondition)));  //IDEA报表（2012.1.1之前）
            }
            detailWorks.Add(new PhoenixAccountSearchWork(tCondition.Clone<WorkgroupCondition>()));

            detailWorks.Add(new PhoenixCampaignSearchWork(tCondition.Clone<WorkgroupCondition>()));

            detailWorks.Add(new PhoenixAdgroupSearchWork(tCondition.Clone<WorkgroupCondition>()));


            return detailWorks;
        }

        /// <summary>
        /// Clamps both ends of the range to the cutoff date. A range that starts before the cutoff
        /// and ends after it is trimmed to end at the cutoff. A start on or after the cutoff is
        /// clamped to equal it, which returns null, so no placement work is added.
        /// </summary>
        private WorkgroupCondition optimizateDatetime(WorkgroupCondition tCondition)
        {
            DateTime DateFrom = new DateTime(2012, 1, 1);
            DateTime StartDate = tCondition.StartDate;
            DateTime EndDate = tCondition.EndDate;
            if (tCondition.EndDate > DateFrom) { EndDate = DateFrom; }
            if (tCondition.StartDate > DateFrom) { StartDate = DateFrom; }
            if (StartDate == DateFrom) return null;
            WorkgroupCondition newTCondition = new WorkgroupCondition(tCondition.WorkgroupType, tCondition.Account, StartDate, EndDate, tCondition.PathReportFile);
            return newTCondition;
        }

        public override string Name
        {
            get { return name; }
        }
    }
}
