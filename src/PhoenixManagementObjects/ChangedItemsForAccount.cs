/*
 * Holds, per account, maps from object id to server status for campaigns, ad groups, keywords, ads
 * and sublink ads, plus separate maps of deleted objects keyed by id. The Need checks decide, map
 * by map, whether any New or Modified entry exists. GetChangeItemsCount uses those checks as
 * guards before counting such entries, so a null map is never read. HasChangedObject is looser and
 * treats an entry of any status as a change. The has checks report only whether a deleted map is
 * non-empty, and NeedServerNewCreativeData turns the sublink ad check into a bit flag.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class ChangedItemsForAccount
    {
        public Dictionary<long, System.Nullable<System.DateTime>> CampaignIds { get; set; }

        /// <summary>
        /// Any status map may be null, and every method here treats null the same as an empty map.
        /// </summary>
        public Dictionary<long, SEMObjectServerStatus> CampaignItems { get; set; }

        public Dictionary<long, SEMObjectServerStatus> AdgroupItems { get; set; }

        public Dictionary<long, SEMObjectServerStatus> KeywordItems { get; set; }

        public Dictionary<long, SEMObjectServerStatus> AdItems { get; set; }

        public Dictionary<long, SEMObjectServerStatus> SublinkAdItems { get; set; }

        /// <summary>
        /// Deleted maps hold the removed objects themselves rather than a status, and the methods
        /// here only check whether they are empty.
        /// </summary>
        public Dictionary<long, SEMObjectBase> DeletedCampaigns { get; set; }

        public Dictionary<long, SEMObjectBase> DeletedAdgroups { get; set; }

        public Dictionary<long, SEMObjectBase> DeletedKeywords { get; set; }

        public Dictionary<long, SEMObjectBase> DeletedAds { get; set; }

        public Dictionary<long, SEMObjectBase> DeletedSublinkAds { get; set; }

        /// <summary>
        /// Counts only New and Modified entries. Each Need check guards against a null map before
        /// Values is read. Other statuses never add to the count.
        /// </summary>
        public int GetChangeItemsCount()
        {
            // Example: campaigns {1: New, 2: Modified, 3: some other status} plus ad groups
            // holding only other statuses give 2. The ad group guard is false, so that map is
            // skipped, and entry 3 fails the filter.
            int count = 0;
            if (this.NeedServerCampaignsData())
            {
                count += this.CampaignItems.Values.Where(x => x == SEMObjectServerStatus.New
                                                              || x == SEMObjectServerStatus.Modified).Count();
            }
            if (this.NeedServerAdgroupsData())
            {
                count += this.AdgroupItems.Values.Where(x => x == SEMObjectServerStatus.New
                                                             || x == SEMObjectServerStatus.Modified).Count();
            }
            if (this.NeedServerKeywordsData())
            {
                count += this.KeywordItems.Values.Where(x => x == SEMObjectServerStatus.New
                                                             || x == SEMObjectServerStatus.Modified).Count();
            }
            if (this.NeedServerCreativesData())
            {
                count += this.AdItems.Values.Where(x => x == SEMObjectServerStatus.New
                                                             || x == SEMObjectServerStatus.Modified).Count();
            }
            if (this.NeedServerSublinkAdsData())
            {
                count += this.SublinkAdItems.Values.Where(x => x == SEMObjectServerStatus.New
                                                             || x == SEMObjectServerStatus.Modified).Count();
            }
            return count;
        }

        public bool HasChangedObject()
        {
            // Any entry counts here, whatever its status. A map holding only statuses other than
            // New or Modified therefore makes this true while GetChangeItemsCount returns 0. Count
            // <= 0 behaves as == 0, since a count is never negative.
            return !(this.CampaignItems == null || this.CampaignItems.Count <= 0)
                   || !(this.AdgroupItems == null || this.AdgroupItems.Count <= 0)
                   || !(this.KeywordItems == null || this.KeywordItems.Count <= 0)
                   || !(this.AdItems == null || this.AdItems.Count <= 0)
                   || !(this.SublinkAdItems == null || this.SublinkAdItems.Count <= 0);
        }

        /// <summary>
        /// True only when the map holds at least one New or Modified. A map holding only other
        /// statuses needs no server data.
        /// </summary>
        public bool NeedServerCampaignsData()
        {
            return
                !(this.CampaignItems == null
                  || this.CampaignItems.Count == 0
                  || !(this.CampaignItems.ContainsValue(SEMObjectServerStatus.New) || this.CampaignItems.ContainsValue(SEMObjectServerStatus.Modified)));
        }

        /// <summary>
        /// Null and empty both give false, and each has method follows the same rule for its own
        /// deleted map.
        /// </summary>
        public bool hasDeleteCampaigns()
        {
            return !(this.DeletedCampaigns == null || this.DeletedCampaigns.Count == 0);
        }

        /// <summary>
        /// Same rule as the campaign check, applied to AdgroupItems: null, empty, or no New or
        /// Modified value gives false.
        /// </summary>
        public bool NeedServerAdgroupsData()
        {
            return
                !(this.AdgroupItems == null
                  || this.AdgroupItems.Count == 0
                  || !(this.AdgroupItems.ContainsValue(SEMObjectServerStatus.New) || this.AdgroupItems.ContainsValue(SEMObjectServerStatus.Modified)));
        }

        public bool hasDeletedAdgroups()
        {
            return !(this.DeletedAdgroups == null || this.DeletedAdgroups.Count == 0);
        }

        public bool NeedServerKeywordsData()
        {
            return
                !(this.KeywordItems == null
                  || this.KeywordItems.Count == 0
                  || !(this.KeywordItems.ContainsValue(SEMObjectServerStatus.New) || this.KeywordItems.ContainsValue(SEMObjectServerStatus.Modified)));
        }

        public bool hasDeletedKeywords()
        {
            return !(this.DeletedKeywords == null || this.DeletedKeywords.Count == 0);
        }

        /// <summary>
        /// Despite the name, this checks AdItems, the ad status map that GetChangeItemsCount also
        /// guards with this method.
        /// </summary>
        public bool NeedServerCreativesData()
        {
            return
                !(this.AdItems == null
                  || this.AdItems.Count == 0
                  || !(this.AdItems.ContainsValue(SEMObjectServerStatus.New) || this.AdItems.ContainsValue(SEMObjectServerStatus.Modified)));
        }

        public bool hasDeletedAds()
        {
            return !(this.DeletedAds == null || this.DeletedAds.Count == 0);
        }

        /// <summary>
        /// Besides guarding the sublink count, this is the only input to NeedServerNewCreativeData.
        /// </summary>
        public bool NeedServerSublinkAdsData()
        {
            return
                !(this.SublinkAdItems == null
                  || this.SublinkAdItems.Count == 0
                  || !(this.SublinkAdItems.ContainsValue(SEMObjectServerStatus.New) || this.SublinkAdItems.ContainsValue(SEMObjectServerStatus.Modified)));
        }

        public bool hasDeletedSublinkAds()
        {
            return !(this.DeletedSublinkAds == null || this.DeletedSublinkAds.Count == 0);
        }

        public int NeedServerNewCreativeData()
        {
            // Bit flag result: 1 when SublinkAdItems holds a New or Modified entry, otherwise 0.
            // No other map sets a bit, so changed entries in AdItems alone leave it at 0.
            int index = 0;
            if (NeedServerSublinkAdsData())
            {
                index |= 1;
            }
            return index;
        }
    }
}
