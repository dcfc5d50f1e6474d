/*
 * Writes each campaign's LastDownloadDate from campaignsEndTime into the store. Campaigns that
 * share a date are grouped, so each distinct date costs one UpdateObjectsAndBaks call, and every
 * processed id is removed from the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 近期下载帮助类
    /// </summary>
    public class DownloadRecentUtility
    {
        /// <summary>
        /// 更新计划对应endtime
        /// </summary>
        /// <param name="campaignsEndTime">LastDownloadDate</param>
        public static void UpdateCampaignLastDownloadDate(SEMAccountBase account
            , IEnumerable<SEMObjectBase> selectedCamp, List<long> campIds
            , ref Dictionary<long, System.DateTime?> campaignsEndTime)
        {
            // If any argument is null, the method returns without updating anything.
            if (account == null || selectedCamp == null ||
                campIds == null || campaignsEndTime == null)
            {
                return;
            }

            Dictionary<System.DateTime?, List<SEMObjectBase>> dicUpdates = new Dictionary<DateTime?, List<SEMObjectBase>>();
            List<SEMObjectBase> option = null;
            DateTime? endDate = null;
            List<SEMObjectBase> nullDateUpdates = new List<SEMObjectBase>();
            foreach (var id in campIds)
            {
                // An id that matches no selected campaign adds an empty list, but its entry is
                // still removed.
                option = selectedCamp.Where(x => x.ID == id).ToList<SEMObjectBase>();
                // The indexer throws KeyNotFoundException if an id in campIds has no entry in
                // campaignsEndTime.
                endDate = campaignsEndTime[id];
                // Campaigns are grouped by end date, so each distinct date needs only one store
                // update. Campaigns with a null date are kept in a separate list, since the
                // dictionary cannot hold a null key.
                if (endDate == null)
                {
                    nullDateUpdates.AddRange(option);
                }
                else if (!dicUpdates.ContainsKey(endDate))
                {
                    dicUpdates.Add(endDate, option);
                }
                else
                {
                    dicUpdates[endDate].AddRange(option);
                }

                // Removing the entry changes the caller's dictionary. Example: ids 1, 2 and 3 with
                // dates D, D and null give one update for campaigns 1 and 2 with D, one for
                // campaign 3 with null, and leave no entry for any of them.
                campaignsEndTime.Remove(id);
            }

            foreach (var key in dicUpdates.Keys)
            {
                SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(account, dicUpdates[key], "LastDownloadDate", key);
            }

            if (nullDateUpdates.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(account, nullDateUpdates, "LastDownloadDate", null);
            }
        }

    }
}
