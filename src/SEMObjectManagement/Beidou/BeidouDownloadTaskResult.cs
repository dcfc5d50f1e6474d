/*
 * Plain counters of objects downloaded for a Beidou account, one per object kind such as
 * campaigns, adgroups, QT, CT, image and word creatives, sites, trades, interests and several
 * Exclude kinds, plus a list of error messages that stays null unless a caller assigns it.
 */
namespace GarveRel.SEMObjectManagement.Beidou
{
    using System.Collections.Generic;

    public class BeidouDownloadTaskResult
    {
        public int CampaignsCount { get; set; }
        public int AdgroupCount { get; set; }
        public int QTCount { get; set; }
        public int ExcludeQTCount { get; set; }
        public int CTCount { get; set; }
        public int ImageCreativeCount { get; set; }
        public int WordCreativeCount { get; set; }
        public int ExcludeSiteCount { get; set; }
        public int SiteCount { get; set; }
        public int TradeCount { get; set; }
        public int InterestCount { get; set; }
        public int ExcludeInterestCount { get; set; }
        public int ExcludeIpCount { get; set; }
        public int ExcludePeopleCount { get; set; }
        public List<string> ErrorMessages { get; set; }
    }
}
