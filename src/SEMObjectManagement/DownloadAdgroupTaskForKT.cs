/*
 * Variant of the adgroup import that does not create objects through SEMObjectManagementManager.
 * Instead, it attaches each converted adgroup to the Children of its parent campaign in
 * OnlineDataService.AllCampaigns. Adgroups whose ParentID is not in that dictionary are dropped,
 * and no progress or count is recorded.
 */
using System.Collections.Generic;
using com.phoenix.v2;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadAdgroupTaskForKT : DownloadAdgroupTask
    {
        public DownloadAdgroupTaskForKT(DownloadAllCondition condition) : 
            base(condition)
        {
        }

        protected override void HandleImportAdgroups(Dictionary<long, List<AdgroupType>> newObjList)
        {
            if (newObjList.Count > 0)
            {
                IEnumerable<PhoenixAdGroup> newAdgrouplist = CommonUtil.ConvertTotalAdGroups(newObjList);

                Dictionary<long, SEMObjectBase> dicCampaigns = OnlineDataService.AllCampaigns;
                foreach (PhoenixAdGroup ad in newAdgrouplist)
                {
                    if (dicCampaigns.ContainsKey(ad.ParentID))
                    {
                        //the campagin exists
                        dicCampaigns[ad.ParentID].Children.Add(ad);
                    }
                }
            }
        }
    }
}
