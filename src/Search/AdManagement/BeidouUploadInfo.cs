/*
 * Holds the counts for one Beidou upload run. For each kind of item it keeps four counters:
 * finished, failed, validation errors and validation successes. The kinds are campaigns, ad
 * groups, image and word ads, QTs, CTs, sites, trades, interests and the excluded kinds. It also
 * keeps three overall totals and two message lists. Initial sets every counter to zero, the
 * constructor runs it and then creates the error list, and Reset runs it again and empties that
 * list, so one instance can be reused from one run to the next.
 */
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Plain counters with public setters and no checks, so the class never enforces that finished
    /// plus failed matches any total. Whoever updates the counts is responsible for keeping them
    /// consistent.
    /// </summary>
    public sealed class BeidouUploadInfo
    {
        /// <summary>
        /// The four counters for a kind start at 0 and are only changed by callers. For example, 10
        /// campaigns of which 2 fail validation would end with ValidateErrorCampaigns 2 and
        /// ValidateSuccessCampaigns 8, if the caller counts them that way.
        /// </summary>
        public int FinishedCampaigns { get; set; }
        public int FailedCampaigns { get; set; }
        public int ValidateErrorCampaigns { get; set; }
        public int ValidateSuccessCampaigns { get; set; }
        public int FinishedAdGroups { get; set; }
        public int FailedAdGroups { get; set; }
        public int ValidateErrorAdGroups { get; set; }
        public int ValidateSuccessAdGroups { get; set; }
        public int FinishedImageAds { get; set; }
        public int FailedImageAds { get; set; }
        public int ValidateErrorImageAds { get; set; }
        public int ValidateSuccessImageAds { get; set; }
        public int FinishedQTs { get; set; }
        public int FailedQTs { get; set; }
        public int ValidateErrorQTs { get; set; }

        public int ValidateSuccessQTs { get; set; }

        public int FinishedWordAds { get; set; }
        public int FailedWordAds { get; set; }
        public int ValidateErrorWordAds { get; set; }
        public int ValidateSuccessWordAds { get; set; }
        public int FinishedCTs { get; set; }
        public int FailedCTs { get; set; }
        public int ValidateErrorCTs { get; set; }
        public int ValidateSuccessCTs { get; set; }
        public int FinishedSites { get; set; }
        public int FailedSites { get; set; }
        public int ValidateErrorSites { get; set; }
        public int ValidateSuccessSites { get; set; }
        public int FinishedExcludeSites { get; set; }
        public int FailedExcludeSites { get; set; }
        public int ValidateErrorExcludeSites { get; set; }
        public int ValidateSuccessExcludeSites { get; set; }
        public int FinishedTrades { get; set; }
        public int FailedTrades { get; set; }
        public int ValidateErrorTrades { get; set; }
        public int ValidateSuccessTrades { get; set; }

        public int FinishedInterests { get; set; }
        public int FailedInterests { get; set; }
        public int ValidateErrorInterests { get; set; }
        public int ValidateSuccessInterests { get; set; }

        public int FinishedExcludeInterests { get; set; }
        public int FailedExcludeInterests { get; set; }
        public int ValidateErrorExcludeInterests { get; set; }
        public int ValidateSuccessExcludeInterests { get; set; }

        public int FinishedExcludeWords { get; set; }
        public int FailedExcludeWords { get; set; }
        public int ValidateErrorExcludeWords { get; set; }
        public int ValidateSuccessExcludeWords { get; set; }

        public int FinishedExcludeIPs { get; set; }
        public int FailedExcludeIPs { get; set; }
        public int ValidateErrorExcludeIPs { get; set; }
        public int ValidateSuccessExcludeIPs { get; set; }

        public int FinishedExcludePeople { get; set; }
        public int FailedExcludePeople { get; set; }
        public int ValidateErrorExcludePeople { get; set; }
        public int ValidateSuccessExcludePeople { get; set; }

        /// <summary>
        /// These overall counts are also zeroed by Initial. Only callers give them a meaning, so no
        /// relation to the per-kind counters is computed here.
        /// </summary>
        public int TotalCount { get; set; }
        public int TotalPublishCount { get; set; }
        public int PublishCompleteCount { get; set; }
        /// <summary>
        /// Created in the constructor and emptied by Reset with Clear, so a caller that kept a
        /// reference to the old list sees it emptied too.
        /// </summary>
        public List<string> AllErrorMessages { get; set; }
        /// <summary>
        /// Neither the constructor nor Reset assigns this list, so it stays null until a caller
        /// sets it, and Reset leaves whatever was set untouched.
        /// </summary>
        public List<string> IgoredMessages { get; set; }
        /// <summary>
        /// Initial runs before the list is created because it only touches the integer counters, so
        /// the order of these two lines does not matter.
        /// </summary>
        public BeidouUploadInfo()
        {
            Initial();
            AllErrorMessages = new List<string>();
        }
        /// <summary>
        /// Reuses the existing error list instead of allocating a new one, so Reset must not run
        /// while AllErrorMessages is null, or Clear would throw.
        /// </summary>
        public void Reset()
        {
            Initial();
            AllErrorMessages.Clear();
        }

        /// <summary>
        /// Sets all the per-kind counters and the three totals back to 0. The message lists are
        /// left to the constructor and to Reset.
        /// </summary>
        private void Initial()
        {
            FinishedCampaigns = 0;
            FailedCampaigns = 0;
            ValidateErrorCampaigns = 0;
            ValidateSuccessCampaigns = 0;
            FinishedAdGroups = 0;
            FailedAdGroups = 0;
            ValidateErrorAdGroups = 0;
            ValidateSuccessAdGroups = 0;
            FinishedImageAds = 0;
            FailedImageAds = 0;
            ValidateErrorImageAds = 0;
            ValidateSuccessImageAds = 0;
            FinishedWordAds = 0;
            FailedWordAds = 0;
            ValidateErrorWordAds = 0;
            ValidateSuccessWordAds = 0;
            FinishedQTs = 0;
            FinishedCTs = 0;
            FinishedSites = 0;
            FinishedTrades = 0;
            FinishedExcludeSites = 0;
            FinishedInterests = 0;
            FinishedExcludeInterests = 0;
            FinishedExcludeWords = 0;
            FinishedExcludeIPs = 0;
            FinishedExcludePeople = 0;

            FailedCTs = 0;
            FailedExcludeSites = 0;
            FailedQTs = 0;
            FailedSites = 0;
            FailedTrades = 0;
            FailedInterests= 0;
            FailedExcludeInterests = 0;
            FailedExcludeWords = 0;
            FailedExcludeIPs = 0;
            FailedExcludePeople = 0;

            ValidateErrorCTs = 0;
            ValidateErrorExcludeSites = 0;
            ValidateErrorQTs = 0;
            ValidateErrorSites = 0;
            ValidateErrorTrades = 0;
            ValidateErrorInterests = 0;
            ValidateErrorExcludeInterests = 0;
            ValidateErrorExcludeWords = 0;
            ValidateErrorExcludeIPs = 0;
            ValidateErrorExcludePeople = 0;

            ValidateSuccessCTs = 0;
            ValidateSuccessExcludeSites = 0;
            ValidateSuccessQTs = 0;
            ValidateSuccessSites = 0;
            ValidateSuccessTrades = 0;
            ValidateSuccessInterests = 0;
            ValidateSuccessExcludeInterests = 0;
            ValidateSuccessExcludeWords = 0;
            ValidateSuccessExcludeIPs = 0;
            ValidateSuccessExcludePeople = 0;
            TotalCount = 0;
            TotalPublishCount = 0;
            PublishCompleteCount = 0;
        }
    }
}
