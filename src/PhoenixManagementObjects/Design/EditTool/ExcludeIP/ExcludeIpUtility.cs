/*
 * Static helpers that run the excluded-IP batch edit over a list of campaigns. Each campaign is
 * wrapped in an entity, the IPs common to all original lists are computed, and that one set is
 * pushed into every entity's remaining and new lists. Callers use them in that order, since a
 * merging SetNewExIps relies on the remaining lists set by SetRemainingExIps. The same HashSet
 * instance is passed to every entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design.Utils;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.ExcludeIP
{
    static class ExcludeIpUtility
    {
        /// <summary>
        /// 创建批量编辑物料实体
        /// </summary>
        /// <param name="campaigns"></param>
        /// <returns></returns>
        public static List<CampaignExcludeIdEntity> CreateExIpEntities(List<PhoenixCampaign> campaigns)
        {
            // Capacity is preset to the campaign count; entity order matches campaign order.
            List<CampaignExcludeIdEntity> entities = new List<CampaignExcludeIdEntity>(campaigns.Count);

            foreach (PhoenixCampaign campaign in campaigns)
            {
                CampaignExcludeIdEntity entity = new CampaignExcludeIdEntity(campaign);
                entities.Add(entity);
            }
            return entities;
        }

        public static HashSet<string> GetCommonExcludeIps(List<CampaignExcludeIdEntity> entities)
        {
            List<IEnumerable<string>> dataCollections = new List<IEnumerable<string>>(entities.Count);

            foreach (CampaignExcludeIdEntity entity in entities)
            {
                dataCollections.Add(entity.OriginalExIps);
            }

            HashSet<string> commonExIps = new HashSet<string>();
            // The shared helper fills commonExIps in place from every entity's original list
            // rather than returning a new set.
            dataCollections.GetCommonDataCollection(commonExIps);

            return commonExIps;
        }

        public static void SetRemainingExIps(List<CampaignExcludeIdEntity> entities, HashSet<string> commonExIps)
        {
            foreach (CampaignExcludeIdEntity entity in entities)
            {
                entity.SetRemainingExIps(commonExIps);
            }
        }
        
        public static void SetNewExIps(List<CampaignExcludeIdEntity> entities, HashSet<string> commonExIps, bool isReplaceAll)
        {
            foreach (CampaignExcludeIdEntity entity in entities)
            {
                entity.SetNewExIps(commonExIps, isReplaceAll);
            }
        }
    }
}
