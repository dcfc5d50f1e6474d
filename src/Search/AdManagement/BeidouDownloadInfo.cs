using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 同步下载信息类
    /// </summary>
    public sealed class BeidouDownloadInfo
    {
        private int failedAccount;
        private int totalCampaigns;
        private int finishedCampaigns;
        private int failedCampaigns;
        private int totalAdGroups;
        private int finishedAdGroups;
        private int failedAdGroups;
        private int finishedQTs;
        private int finishedCTs;
        private int finishedWordAds;
        private int finishedImageAds;
        private int finishedSites;
        private int finishedExcludeSites;
        private int finishedTrades;
        private List<string> errorMessages;
        /// <summary>
        /// Neither the constructor nor Reset sets this flag. It starts false, and whatever a caller
        /// assigns survives Reset.
        /// </summary>
        public bool CanShowReviewedServerSideChange;
        public bool HasHandledError;
        /// <summary>
        /// constructor
        /// </summary>
        public BeidouDownloadInfo()
        {
            // These fields already default to zero. The constructor does not set
            // ScheduleBarLblText, so it stays null until Reset sets it to "".
            totalCampaigns = 0;
            finishedCampaigns = 0;
            failedCampaigns = 0;
            totalAdGroups = 0;
            finishedAdGroups = 0;
            failedAdGroups = 0;
            finishedQTs = 0;
            finishedCTs = 0;
            finishedWordAds = 0;
            finishedImageAds = 0;
            finishedSites = 0;
            finishedExcludeSites = 0;
            finishedTrades = 0;
            errorMessages = new List<string>();
            HasFinished = false;
            HasHandledError = false;
        }
        /// <summary>
        /// Reset zeroes the same counters as the constructor, but FailedAccount is left alone and
        /// keeps its value across runs.
        /// </summary>
        public void Reset()
        {
            totalCampaigns = 0;
            finishedCampaigns = 0;
            failedCampaigns = 0;
            totalAdGroups = 0;
            finishedAdGroups = 0;
            failedAdGroups = 0;
            finishedQTs = 0;
            finishedCTs = 0;
            finishedWordAds = 0;
            finishedImageAds = 0;
            finishedSites = 0;
            finishedExcludeSites = 0;
            finishedTrades = 0;
            // This clears the list in place, so any reference to ErrorMessages sees the clear. It
            // throws if ErrorMessages was assigned null.
            errorMessages.Clear();
            ScheduleBarCurrentValue = 0;
            ScheduleBarMaxValue = 0;
            ScheduleBarLblText = "";
            HasFinished = false;
            HasHandledError = false;
        }
        #region Properties
        /// <summary>
        /// the account that download information failed
        /// </summary>
        public int FailedAccount
        {
            get { return failedAccount; }
            set { failedAccount = value; }
        }
        /// <summary>
        /// campaigns to be downloaded
        /// </summary>
        public int TotalCampaigns
        {
            get { return totalCampaigns; }
            set { totalCampaigns = value; }
        }
        /// <summary>
        /// campaigns have been downloaded
        /// </summary>
        public int FinishedCampaigns
        {
            get { return finishedCampaigns; }
            set { finishedCampaigns = value; }
        }
        /// <summary>
        /// campaigns that failed to be downloaded
        /// </summary>
        public int FailedCampaigns
        {
            get { return failedCampaigns; }
            set { failedCampaigns = value; }
        }

        /// <summary>
        /// adgroups to be downloaded
        /// </summary>
        public int TotalAdGroups
        {
            get { return totalAdGroups; }
            set { totalAdGroups = value; }
        }

        /// <summary>
        /// adgroups that has been downloaded
        /// </summary>
        public int FinishedAdGroups
        {
            get { return finishedAdGroups; }
            set { finishedAdGroups = value; }
        }

        /// <summary>
        /// adgroups that failed to be downloaded
        /// </summary>
        public int FailedAdGroups
        {
            get { return failedAdGroups; }
            set { failedAdGroups = value; }
        }
        /// <summary>
        /// the count of finished qt
        /// </summary>
        public int FinishedQTs
        {
            get { return finishedQTs; }
            set { finishedQTs = value; }
        }
        /// <summary>
        /// the count of finished ct
        /// </summary>
        public int FinishedCTs
        {
            get { return finishedCTs; }
            set { finishedCTs = value; }
        }

        /// <summary>
        /// the count of finished wordAd
        /// </summary>
        public int FinishedWordAds
        {
            get { return finishedWordAds; }
            set { finishedWordAds = value; }
        }
        /// <summary>
        /// the count of finished imageAd
        /// </summary>
        public int FinishedImageAds
        {
            get { return finishedImageAds; }
            set { finishedImageAds = value; }
        }
        /// <summary>
        /// the count of finished designated site
        /// </summary>
        public int FinishedSites
        {
            get { return finishedSites; }
            set { finishedSites = value; }
        }

        /// <summary>
        /// the count of finished excluded site
        /// </summary>
        public int FinishedExcludeSites
        {
            get { return finishedExcludeSites; }
            set { finishedExcludeSites = value; }
        }
        /// <summary>
        /// the count of finished trade
        /// </summary>
        public int FinishedTrades
        {
            get { return finishedTrades; }
            set { finishedTrades = value; }
        }
        #endregion
        /// <summary>
        /// A setter allows a different list to be assigned. Reset then clears whichever list is
        /// assigned at that moment.
        /// </summary>
        public List<string> ErrorMessages
        {
            get { return errorMessages; }
            set { errorMessages = value; }
        }
        public int ScheduleBarCurrentValue { get; set; }
        public int ScheduleBarMaxValue { get; set; }
        public string ScheduleBarLblText { get; set; }
        public bool HasFinished { get; set; }
    }
}
