using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GarveRel.Shared.TraceManage;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The user's own settings kept between runs (CustomerSettingHelper saves and loads them):
    /// window layout, per-account performance options, the dashboard sources, usage statistics
    /// and the records of the password and keyword-tool request limits.
    /// </summary>
    [DataContract(Namespace = "")]
    public class CustomerSettings
    {
        public CustomerSettings()
        {
            Init();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Init();
        }

        /// <summary>
        /// Values a file written by an older version may lack.
        /// </summary>
        private void Init()
        {
            QuickEditorForm = new QuickEditorFormSetting();
            ShowPerformance = new Dictionary<long, bool>();
            IsSystemPerformance = new Dictionary<long, bool>();
            SelectedPerfDateRange = new Dictionary<long, string>();
            ValidityPerfDateRangeType = new Dictionary<long, string>();
            ValidityPerfCustomerDays = new Dictionary<long, int>();
            BeidouShowPerformanceTip = new Dictionary<long, bool>();
            KRRequestRecord = new List<DateTime>();
            ErrorPasswordRecord = new Dictionary<string, List<DateTime>>();
            UserForbiddend = new Dictionary<string, DateTime>();
        }

        [DataMember]
        public QuickEditorFormSetting QuickEditorForm { get; set; }

        /// <summary>
        /// Per account ID: whether the performance columns are shown.
        /// </summary>
        [DataMember]
        public Dictionary<long, bool> ShowPerformance { get; set; }

        /// <summary>
        /// Per account ID: whether the performance data is the system's own rather than a report.
        /// </summary>
        [DataMember]
        public Dictionary<long, bool> IsSystemPerformance { get; set; }

        /// <summary>
        /// Per account ID: the chosen performance date range, as text.
        /// </summary>
        [DataMember]
        public Dictionary<long, string> SelectedPerfDateRange { get; set; }

        /// <summary>
        /// Per account ID: the name of the DateRangeType for which performance data stays valid.
        /// </summary>
        [DataMember]
        public Dictionary<long, string> ValidityPerfDateRangeType { get; set; }

        /// <summary>
        /// Per account ID: the number of days of the custom validity range.
        /// </summary>
        [DataMember]
        public Dictionary<long, int> ValidityPerfCustomerDays { get; set; }

        /// <summary>
        /// Per Beidou account ID: false once the user asked to hide the performance tip.
        /// </summary>
        [DataMember]
        public Dictionary<long, bool> BeidouShowPerformanceTip { get; set; }

        /// <summary>
        /// Times of the recent keyword-tool requests, and when the requests were last stopped.
        /// </summary>
        [DataMember]
        public List<DateTime> KRRequestRecord { get; set; }

        [DataMember]
        public DateTime? KRForbiddenedTime { get; set; }

        /// <summary>
        /// Per user name: the times of the recent wrong passwords, and since when the user is
        /// kept out.
        /// </summary>
        [DataMember]
        public Dictionary<string, List<DateTime>> ErrorPasswordRecord { get; set; }

        [DataMember]
        public Dictionary<string, DateTime> UserForbiddend { get; set; }

        [DataMember]
        public TimeSpan PhoenixWorkDuration { get; set; }

        [DataMember]
        public TimeSpan NovaWorkDuration { get; set; }

        [DataMember]
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> PhoenixCountStatisticDictionary { get; set; }

        [DataMember]
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> NovaCountStatisticDictionary { get; set; }

        [DataMember]
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> AOStatisticDictionary { get; set; }

        /// <summary>
        /// Dashboard sources (ranking, chart, per-account ranking, chart and performance); their
        /// types are recorded in the file beside them (see CustomerSettingHelper).
        /// </summary>
        [DataMember]
        public object DashBoardSourceObject { get; set; }

        [DataMember]
        public object ChartSource { get; set; }

        [DataMember]
        public object MulAccountRankSource { get; set; }

        [DataMember]
        public object MulAccountChartSource { get; set; }

        [DataMember]
        public object MulAccountPerfSource { get; set; }

        /// <summary>
        /// Types of the dashboard sources held now, which the serializer must know.
        /// </summary>
        internal IEnumerable<Type> GetSourceTypes()
        {
            foreach (object source in new object[] { DashBoardSourceObject, ChartSource, MulAccountRankSource, MulAccountChartSource, MulAccountPerfSource })
            {
                if (source != null)
                {
                    yield return source.GetType();
                }
            }
        }
    }
}
