/*
 * Holds the progress of one download run: total, finished and failed counts for campaigns, ad
 * groups and folders, finished counts for other item kinds, progress bar values, error messages
 * and status flags. Init zeroes the counters and clears both status flags. The constructor runs
 * Init, creates the error list and allows reviewed server-side changes to be shown. Reset runs
 * Init, also clears the progress bar values and the error list, and turns that permission off.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 同步下载信息类 
    /// </summary>
    public sealed class DownloadInfo
    {
        /// <summary>
        /// Not touched by Init or Reset, so its value carries over from one run to the next until a
        /// caller sets it.
        /// </summary>
        private int failedAccount;
        private int totalCampaigns;
        private int finishedCampaigns;
        private int failedCampaigns;
        private int totalAdGroups;
        private int finishedAdGroups;
        private int failedAdGroups;
        private int finishedKeywords;
        private int finishedTextAds;
        private int finishedPlacements;
        private List<string> errorMessages;
        /// <summary>
        /// True after construction but false after Reset, so a reused instance hides reviewed
        /// server-side changes until a caller sets this again.
        /// </summary>
        public bool CanShowReviewedServerSideChange;
        public bool HasHandledError;
        /// <summary>
        /// constructor
        /// </summary>
        public DownloadInfo()
        {
            //不是静态类，可以实例化多个
            Init();//这里只是属性的初始化
            // Created once here. Reset clears this same list instead of replacing it, so
            // references handed out through ErrorMessages stay valid.
            errorMessages = new List<string>();
            CanShowReviewedServerSideChange = true;
        }

        /// <summary>
        /// Goes further than the constructor: it also puts the progress bar back to 0 of 0 with an
        /// empty label, which the constructor leaves at their defaults.
        /// </summary>
        public void Reset()
        {
            Init();
            ScheduleBarCurrentValue = 0;
            ScheduleBarMaxValue = 0;
            ScheduleBarLblText = "";
            errorMessages.Clear();
            this.CanShowReviewedServerSideChange = false;
        }

        /// <summary>
        /// Resets the campaign, ad group and folder counts, the per-kind finished counts,
        /// HasFinished and HasHandledError. It leaves failedAccount, the error list and the
        /// progress bar to its callers.
        /// </summary>
        private void Init()
        {
            this.totalCampaigns = 0;
            this.finishedCampaigns = 0;
            this.failedCampaigns = 0;
            this.totalAdGroups = 0;
            this.finishedAdGroups = 0;
            this.failedAdGroups = 0;
            this.finishedKeywords = 0;
            this.finishedTextAds = 0;
            // Still zeroed directly through its field, even though the property is marked
            // Obsolete.
            this.finishedPlacements = 0;
            this.FinishedSublinkAds = 0;
            this.FinishedFolders = 0;
            this.FailedFolders = 0;
            this.TotalFolders = 0;
            this.FinishedMonitors = 0; 
            this.HasFinished = false;
            this.HasHandledError = false;
        }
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
        /// keywords that has been downloaded
        /// </summary>
        public int FinishedKeywords
        {
            get { return finishedKeywords; }
            set { finishedKeywords = value; }
        }

        public int FinishedTextAds
        {
            get { return finishedTextAds; }
            set { finishedTextAds = value; }
        }

        /// <summary>
        /// Marked Obsolete with a message telling callers not to use it. The value is only stored,
        /// and Init resets it like the other counters.
        /// </summary>
        [Obsolete("unknown attribute, please do not use it")]
        public int FinishedPlacements
        {
            get { return finishedPlacements; }
            set { finishedPlacements = value; }
        }
        public List<string> ErrorMessages
        {
            get { return errorMessages; }
            set { errorMessages = value; }
        }

        public int FinishedFolders { get; set; }
        public int TotalFolders { get; set; }
        public int FailedFolders { get; set; }
        public int FinishedMonitors { get; set; }
        public int FinishedSublinkAds { get; set; }

        public int ScheduleBarCurrentValue { get; set; }
        public int ScheduleBarMaxValue { get; set; }
        public string ScheduleBarLblText { get; set; }
        public bool HasFinished { get; set; }
    }
}
