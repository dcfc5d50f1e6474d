/*
 * Tracks one campaign's excluded-IP list through a batch edit. The constructor captures the
 * original list. SetRemainingExIps strips out the IPs shared by the whole selection. SetNewExIps
 * then builds the final list either from the shared set alone or from the remaining IPs merged
 * with it, and records whether anything changed. SetRemainingExIps must run before a merging
 * SetNewExIps, because the merge reads RemainingExIps.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design.Utils;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.ExcludeIP
{
    class CampaignExcludeIdEntity
    {
        public string[] OriginalExIps { get; private set; }

        public List<string> RemainingExIps { get; private set; }

        public string[] NewExIps { get; private set; }

        public bool IsModified { get; private set; }

        public PhoenixCampaign Campaign { get; private set; }

        public string CampaignName
        {
            get { return Campaign.Name; }
        }

        public CampaignExcludeIdEntity(PhoenixCampaign campaign)
        {
            Campaign = campaign;
            // A null ExcludeIp becomes an empty array, so the set operations later never receive
            // null.
            OriginalExIps = campaign.ExcludeIp ?? new string[0];
        }

        public void SetRemainingExIps(HashSet<string> commonExIps)
        {
            RemainingExIps = OriginalExIps.GetRemainingDataCollection(commonExIps).ToList();
        }
        
        public void SetNewExIps(HashSet<string> commonExIps, bool isReplaceAll)
        {
            if (isReplaceAll)
            {
                NewExIps = commonExIps.ToArray();
            }
            else
            {
                // Merge path: this reads RemainingExIps, which is only filled by
                // SetRemainingExIps.
                HashSet<string> unionProvinces = new HashSet<string>(RemainingExIps);
                unionProvinces.UnionWith(commonExIps);

                NewExIps = unionProvinces.OrderBy(ip => ip).ToArray();
            }

            IsModified = OriginalExIps.CheckModified<string>(NewExIps);
        }

        public bool VerifyExIpsCount(int count)
        {
            // Compares the new list against a caller-supplied limit, so NewExIps must already be
            // set by SetNewExIps.
            return NewExIps.Length <= count;
        }
    }
}
