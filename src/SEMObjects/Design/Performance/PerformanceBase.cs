using System;
using GarveRel.SEMObjectManagement;

namespace GarveRel.SEMObjects.Design.Performance
{
    /// <summary>
    /// The performance data the editor shows: whether it is shown, for which date range and which
    /// distribution, kept per account in the customer settings. A subclass makes sure the data of
    /// a range is downloaded.
    /// </summary>
    public abstract class PerformanceBase
    {
        /// <summary>
        /// Between the two dates of a range; PerformanceUtils stores ranges in the same form.
        /// </summary>
        private const string SplitDateString = " - ";

        private static DateTime[] selectedDateRange = new DateTime[] { DateTime.Today, DateTime.Today };
        private static DistributionTypes selectedDistributionType = DistributionTypes.All;

        #region static state

        /// <summary>
        /// Whether the grids show the performance columns.
        /// </summary>
        public static bool ShowPerformance { get; set; }

        /// <summary>
        /// Whether the range is one of the preset ranges rather than dates the user chose.
        /// </summary>
        public static bool IsSystemPerformance { get; set; }

        /// <summary>
        /// Start and end date of the performance shown.
        /// </summary>
        public static DateTime[] SelectedDateRange
        {
            get { return selectedDateRange; }
            set { selectedDateRange = value; }
        }

        public static DateTime StartDate
        {
            get { return selectedDateRange[0]; }
        }

        public static DateTime EndDate
        {
            get { return selectedDateRange[1]; }
        }

        /// <summary>
        /// Distribution (search, network or both) whose performance is shown.
        /// </summary>
        public static DistributionTypes SelectedDistributionType
        {
            get { return selectedDistributionType; }
            set { selectedDistributionType = value; }
        }

        #endregion

        #region static methods

        /// <summary>
        /// "start - end", each a short date of the current culture.
        /// </summary>
        public static string ConvertToString(DateTime startDate, DateTime endDate)
        {
            return startDate.ToShortDateString() + SplitDateString + endDate.ToShortDateString();
        }

        public static string ConvertToString(DateTime[] dateRange)
        {
            return ConvertToString(dateRange[0], dateRange[1]);
        }

        /// <summary>
        /// As ConvertToString, but a range of one day is that day only.
        /// </summary>
        public static string ConvertToShortString(DateTime[] dateRange)
        {
            if (dateRange[0].Date == dateRange[1].Date)
            {
                return dateRange[0].ToShortDateString();
            }
            return ConvertToString(dateRange);
        }

        /// <summary>
        /// Handler of the account managers' AccountDeleted: the deleted account's performance
        /// options leave the customer settings.
        /// </summary>
        public static void DeletedAccount(object sender, CurrentAccountEventArg e)
        {
            if (e == null || e.Account == null)
            {
                return;
            }
            long accountId = e.Account.AccountId;
            CustomerSettings settings = CustomerSettingHelper.QuickEditorSettings;
            settings.ShowPerformance.Remove(accountId);
            settings.SelectedPerfDateRange.Remove(accountId);
            settings.IsSystemPerformance.Remove(accountId);
            settings.ValidityPerfDateRangeType.Remove(accountId);
            settings.ValidityPerfCustomerDays.Remove(accountId);
        }

        /// <summary>
        /// Reads a range written by ConvertToString; false if the text is not one.
        /// </summary>
        private static bool TryParseDateRange(string text, out DateTime[] dateRange)
        {
            dateRange = null;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            string[] parts = text.Split(new string[] { SplitDateString }, StringSplitOptions.None);
            DateTime startDate;
            DateTime endDate;
            if (parts.Length != 2 || !DateTime.TryParse(parts[0], out startDate) || !DateTime.TryParse(parts[1], out endDate))
            {
                return false;
            }
            dateRange = new DateTime[] { startDate, endDate };
            return true;
        }

        #endregion

        #region instance members

        /// <summary>
        /// Level of the objects whose performance is shown.
        /// </summary>
        public SEMObjectType CurrentSEMObjectType { get; set; }

        public SEMObjectDetailType CurrentSEMObjectDetailType { get; set; }

        /// <summary>
        /// Makes sure the performance data of the range is there (downloading it when needed or
        /// when compelDownload); false if it is not.
        /// </summary>
        protected abstract bool EnsurePerformanceExist(DateTime[] dateRange, bool compelDownload);

        /// <summary>
        /// Whether the current account has all the performance data of the range; the answer is
        /// kept in QuickEditorSourceObject.PerformanceIsComplete.
        /// </summary>
        protected bool PerformanceIsComplete(DateTime startDate, DateTime endDate)
        {
            bool isComplete = SEMObjectManagementManager.Manager.CheckPerformanceIsComplete(startDate, endDate);
            QuickEditorSourceObject.Instance.PerformanceIsComplete = isComplete;
            return isComplete;
        }

        /// <summary>
        /// The performance of another account was downloaded for the range: that account opens
        /// with it shown.
        /// </summary>
        public void CompleteDownload(long accountId, DateTime startDate, DateTime endDate)
        {
            CustomerSettings settings = CustomerSettingHelper.QuickEditorSettings;
            settings.ShowPerformance[accountId] = true;
            settings.SelectedPerfDateRange[accountId] = ConvertToString(startDate, endDate);
        }

        /// <summary>
        /// Takes the date range saved for the account now open; its performance is shown only if
        /// saved so (then the data of the range is checked for completeness).
        /// </summary>
        public void CurrentAccountChanged()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account == null)
            {
                NotShowPerformance();
                return;
            }
            CustomerSettings settings = CustomerSettingHelper.QuickEditorSettings;
            long accountId = account.AccountId;

            string rangeText;
            DateTime[] dateRange;
            if (settings.SelectedPerfDateRange.TryGetValue(accountId, out rangeText)
                && TryParseDateRange(rangeText, out dateRange))
            {
                SelectedDateRange = dateRange;
                bool isSystem;
                IsSystemPerformance = settings.IsSystemPerformance.TryGetValue(accountId, out isSystem) && isSystem;
                bool show;
                if (settings.ShowPerformance.TryGetValue(accountId, out show) && show)
                {
                    ShowPerformance = true;
                    PerformanceIsComplete(StartDate, EndDate);
                    return;
                }
            }
            NotShowPerformance();
        }

        /// <summary>
        /// Stops showing the performance (e.g. before the open account is replaced).
        /// </summary>
        public void NotShowPerformance()
        {
            ShowPerformance = false;
            QuickEditorSourceObject.Instance.PerformanceIsComplete = false;
        }

        #endregion
    }
}
