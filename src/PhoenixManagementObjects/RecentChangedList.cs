/*
 * Holds lists of changed campaign, ad group, keyword and creative identifiers, plus dirty campaign
 * IDs; Reset sets every list to null rather than to an empty list, so readers must check for null
 * afterwards.
 */
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects
{
    public class RecentChangedList
    {
        public List<long> dirtyCampaignIds;
        public List<com.phoenix.v3.ChangedCampaignIdType> campaignChangedIds;
        public List<com.phoenix.v3.ChangedAdgroupIdType> adgroupChangedIds;
        public List<com.phoenix.v3.ChangedItemType> keywordChangedIds;
        public List<com.phoenix.v3.ChangedItemType> creativeChangeIds;

        public void Reset()
        {
            dirtyCampaignIds = null;
            campaignChangedIds = null;
            adgroupChangedIds = null;
            keywordChangedIds = null;
            creativeChangeIds = null;
        }
    }
}
