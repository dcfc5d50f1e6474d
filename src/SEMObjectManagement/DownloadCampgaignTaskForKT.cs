/*
 * Variant of the campaign import that converts the parsed campaigns under the task's account and
 * adds each one to OnlineDataService.AllCampaigns, keyed by ID; this is the dictionary the KT
 * adgroup task searches by ParentID. A campaign whose ID is already present is skipped, so the
 * first stored entry is kept.
 */
using System.Collections.Generic;
using System.Linq;
using com.phoenix.v2;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjectManagement.KT.Service;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadCampgaignTaskForKT : DownloadCampaignTask
    {
        public DownloadCampgaignTaskForKT(DownloadAllCondition condition) : 
            base(condition)
        {
        }

        protected override void HandleImportedCamps(List<com.phoenix.v2.CampaignType> campList)
        {
            if (campList.Count > 0)
            {
                SEMObjectBase parentObj = account;
                IEnumerable<PhoenixCampaign> newCampaignList = CommonUtil.ConvertCampaign(parentObj, campList.ToArray());

                foreach (PhoenixCampaign c in newCampaignList)
                {
                    if (!OnlineDataService.AllCampaigns.ContainsKey(c.ID))
                    {
                        OnlineDataService.AllCampaigns.Add(c.ID, c);
                    }
                }
            }
        }
    }
}
