/*
 * Describes one report download for an account over a date span and expands the date ranges added
 * to it into workgroup conditions. PhoenixReport tasks get one plain WorkgroupCondition per range.
 * Any other task gets Beidou detail conditions that carry the performance type and stat range.
 * Setting StatRangeIDs also looks up and stores GroupIDs.
 */
namespace GarveRel.SEMObjectManagement
{
    using GarveRel.Beidou;
    using GarveRel.LocationManagement;
    using GarveRel.SEMObjects;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class ReportWorkerCondition : ICloneable
    {
        private DateTime actualDownloadEndDate;
        private List<DateRange> currentDateRange;
        private long[] statRangeIDs;

        public ReportWorkerCondition(SEMAccountBase account, WorkgroupType taskType, DateTime startDate, DateTime endDate)
        {
            this.Account = account;
            this.TaskType = taskType;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.currentDateRange = new List<DateRange>();
            // Search engine ID and account ID are joined with no separator to name the per-account
            // folder under the temp path.
            this.PathWorkRoot = Path.Combine(LocationInstance.PathTemp, string.Concat(account.SearchEngineID, account.ID));
        }

        public ReportWorkerCondition(SEMAccountBase account, WorkgroupType taskType, DateTime startDate, DateTime endDate, SEMObjectPerformanceType perfType, BeidouStatRange statRange, long[] statRangeIDs)
        {
            this.Account = account;
            this.TaskType = taskType;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.currentDateRange = new List<DateRange>();
            this.PathWorkRoot = Path.Combine(LocationInstance.PathTemp, string.Concat(account.SearchEngineID, account.ID));
            this.PerfType = perfType;
            this.StatRange = statRange;
            // Must be assigned after Account, PerfType and StatRange, because the setter uses them
            // to compute GroupIDs.
            this.StatRangeIDs = statRangeIDs;
        }

        /// <summary>
        /// Uses the shorter constructor, so PerfType, StatRange, StatRangeIDs and GroupIDs are not
        /// copied. The clone holds the same range list instance, so a range appended to either
        /// object shows in both.
        /// </summary>
        public ReportWorkerCondition CloneSelf()
        {
            return new ReportWorkerCondition(this.Account, this.TaskType, this.StartDate, this.EndDate) { 
                currentDateRange = this.currentDateRange
            };
        }

        public object Clone()
        {
            return this.CloneSelf();
        }

        internal void AppendDateRange(DateTime startDate, DateTime endDate)
        {
            this.AppendDateRange(new DateRange(startDate, endDate));
        }

        internal void AppendDateRange(DateRange dateRange)
        {
            this.currentDateRange.Add(dateRange);
        }

        private IEnumerable<WorkgroupCondition> ToBeidouDetailWorkConditions(List<DateRange> ranges)
        {
            List<BeidouDetailWorkCondition> list = new List<BeidouDetailWorkCondition>();
            foreach (DateRange range in ranges)
            {
                // A campaign local-detail request becomes two conditions per range, one for group
                // local detail and one for Beidou ad groups.
                if (this.PerfType == SEMObjectPerformanceType.CampaignLocalDetail)
                {
                    list.Add(new BeidouDetailWorkCondition(this.Account, range.StartDate, range.EndDate, this.PathWorkRoot, SEMObjectPerformanceType.GroupLocalDetail, this.StatRange, this.StatRangeIDs));
                    list.Add(new BeidouDetailWorkCondition(this.Account, range.StartDate, range.EndDate, this.PathWorkRoot, SEMObjectPerformanceType.PerfBeidouAdGroup, this.StatRange, this.StatRangeIDs));
                    continue;
                }
                list.Add(new BeidouDetailWorkCondition(this.Account, range.StartDate, range.EndDate, this.PathWorkRoot, this.PerfType, this.StatRange, this.StatRangeIDs));
            }
            return list.Cast<WorkgroupCondition>();
        }

        public virtual IEnumerable<WorkgroupCondition> ToWorkgroupConditions()
        {
            if (this.TaskType == WorkgroupType.PhoenixReport)
            {
                Converter<DateRange, WorkgroupCondition> converter = item => new WorkgroupCondition(this.TaskType, this.Account, item.StartDate, item.EndDate, this.PathWorkRoot);
                return this.currentDateRange.ConvertAll<WorkgroupCondition>(converter);
            }
            return this.ToBeidouDetailWorkConditions(this.currentDateRange);
        }

        public long[] GroupIDs { get; set; }

        public SEMAccountBase Account { get; private set; }

        public DateTime ActualDownloadEndDate
        {
            get
            {
                // Cached from the last appended range on the first read, so later appends do not
                // change it. Reading it with no ranges throws from Last.
                if (this.actualDownloadEndDate == DateTime.MinValue)
                {
                    this.actualDownloadEndDate = this.currentDateRange.Last<DateRange>().EndDate;
                }
                return this.actualDownloadEndDate;
            }
        }

        public IEnumerable<DateRange> DateRange
        {
            get
            {
                // Returns the live list, so it reflects later appends.
                return this.currentDateRange;
            }
        }

        public DateTime EndDate { get; private set; }

        public string PathWorkRoot { get; private set; }

        public SEMObjectPerformanceType PerfType { get; private set; }

        public DateTime StartDate { get; private set; }

        public BeidouStatRange StatRange { get; private set; }

        public long[] StatRangeIDs
        {
            get
            {
                return this.statRangeIDs;
            }
            private set
            {
                // The array must not be null; the loop collects order IDs for each stat range ID
                // into GroupIDs.
                this.statRangeIDs = value;
                List<long> list = new List<long>();
                foreach (long num in this.StatRangeIDs)
                {
                    list.AddRange(BeidouUtility.GetPerfOrderIDs(this.Account, BeidouUtility.GetDetailType(this.StatRange), num, this.PerfType == SEMObjectPerformanceType.PerfBeidouKeyword));
                }
                this.GroupIDs = list.ToArray();
            }
        }

        public WorkgroupType TaskType { get; private set; }
    }
}
