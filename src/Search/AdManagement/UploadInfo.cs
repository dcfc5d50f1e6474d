/*
 * Holds the counts for one upload run. For each kind of item (accounts, campaigns, ad groups,
 * keywords, text ads, sublink ads, folders, monitors) it keeps four counters: finished, failed,
 * validation errors and validation successes. It also keeps three overall totals and two message
 * lists. The constructor runs Init and then creates the error list. Reset runs Init and empties
 * that list, so the same instance can serve the next run.
 */
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    public sealed class UploadInfo
    {
        public int FinishedAccounts { get; set; }
        public int FailedAccounts { get; set; }
        public int ValidateErrorAccounts { get; set; }
        public int ValidateSuccessAccounts { get; set; }
        public int FinishedCampaigns { get; set; }
        public int FailedCampaigns { get; set; }
        public int ValidateErrorCampaigns { get; set; }
        public int ValidateSuccessCampaigns { get; set; }
        public int FinishedAdGroups { get; set; }
        public int FailedAdGroups { get; set; }
        public int ValidateErrorAdGroups { get; set; }
        public int ValidateSuccessAdGroups { get; set; }
        public int FinishedKeywords { get; set; }
        public int FailedKeywords { get; set; }
        public int ValidateErrorKeywords{ get; set; }
        public int ValidateSuccessKeywords { get; set; }

        public int FinishedTextAds { get; set; }
        public int FailedTextAds { get; set; }
        public int ValidateErrorTextAds { get; set; }
        public int ValidateSuccessTextAds { get; set; }
        public int FinishedSublinkAds { get; set; }
        public int FailedSublinkAds { get; set; }
        public int ValidateErrorSublinkAds { get; set; }
        public int ValidateSuccessSublinkAds { get; set; }
        /// <summary>
        /// Only callers give these totals a meaning. Init sets them to 0, and nothing here relates
        /// them to the per-kind counters.
        /// </summary>
        public int TotalCount { get; set; }
        public int TotalPublishCount { get; set; }
        public int PublishCompleteCount { get; set; }
        public int FinishedFolders { get; set; }
        public int FailedFolders { get; set; }
        public int ValidateErrorFolders { get; set; }
        public int ValidateSuccessFolders { get; set; }

        public int ValidateSuccessMonitors { get; set; }
        public int ValidateErrorMonitors { get; set; }
        public int FinishedMonitors { get; set; }
        public int FailedMonitors { get; set; }

        public List<string> AllErrorMessages { get; set; }
        /// <summary>
        /// Never assigned by the constructor or by Reset, so it is null until a caller sets it, and
        /// Reset keeps whatever list was set.
        /// </summary>
        public List<string> IgoredMessages { get; set; }

        public UploadInfo()
        {
            Init();
            AllErrorMessages = new List<string>();
        }

        /// <summary>
        /// Clears the existing error list rather than replacing it, so a caller holding that list
        /// sees it empty after Reset.
        /// </summary>
        public void Reset()
        {
            Init();
            AllErrorMessages.Clear();
        }

        /// <summary>
        /// Zeroes every counter and total, including folders and monitors, but does not touch
        /// either message list.
        /// </summary>
        private void Init()
        {
            FailedAccounts = 0;
            FinishedAccounts = 0;
            ValidateErrorAccounts = 0;
            ValidateSuccessAccounts = 0;
            FinishedCampaigns = 0;
            FailedCampaigns = 0;
            ValidateErrorCampaigns = 0;
            ValidateSuccessCampaigns = 0;
            FinishedAdGroups = 0;
            FailedAdGroups = 0;
            ValidateErrorAdGroups = 0;
            ValidateSuccessAdGroups = 0;
            FinishedKeywords = 0;
            FailedKeywords = 0;
            ValidateErrorKeywords = 0;
            ValidateSuccessKeywords = 0;
            FinishedTextAds = 0;
            FailedTextAds = 0;
            ValidateErrorTextAds = 0;
            ValidateSuccessTextAds = 0;
            FinishedSublinkAds = 0;
            FailedSublinkAds = 0;
            ValidateErrorSublinkAds = 0;
            ValidateSuccessSublinkAds = 0;

            TotalCount = 0;
            TotalPublishCount = 0;
            PublishCompleteCount = 0;
            FinishedFolders = 0;
            FailedFolders = 0;
            ValidateErrorFolders = 0;
            ValidateSuccessFolders = 0;

            FinishedMonitors = 0;
            FailedMonitors = 0;
            ValidateSuccessMonitors = 0;
            ValidateErrorMonitors = 0;

        }
    }
}
