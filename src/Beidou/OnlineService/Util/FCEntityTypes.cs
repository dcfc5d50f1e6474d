/*
 * Data classes for campaign, unit and keyword lookups. The requests carry arrays of campaign ids
 * or unit ids. The results pair a campaign with its units, or a unit with its keyword strings.
 */
using System.Collections.Generic;

namespace GarveRel.Beidou.OnlineService.Util
{
    public class FCUnitTypeForJSON
    {
        public long unitId;
        public string unitName;
    }

    public class FCCampaignUnitTypeForJSON
    {
        public long campaignId;
        public string campaignName;

        /// <summary>
        /// Each campaign entry carries the units that belong to it, as id and name pairs.
        /// </summary>
        public List<FCUnitTypeForJSON> units;
    }

    public class FCCampaignUnitIdTypeForJSON
    {
        public long campaignId;
        public List<long> unitIds;
    }

    public class GetFCUnitByFCCampaignIdsRequest
    {
        public long[] campaignIds;
    }

    public class GetFCKeywordByUnitIdsRequest
    {
        public long[] unitIds;
    }

    public class FCKeywordForJSON
    {
        public long unitId;
        public string[] keywords;
    }
}
