/*
 * Batch-edits region targeting across campaigns. Each LocationEntity records a campaign's original
 * region codes, storing "-1" when the campaign has none and treating a leading "0" as every leaf
 * region. LocationUtility finds the codes shared by all campaigns, derives each campaign's
 * remaining codes, and builds new lists either from the shared set alone or merged with the
 * remainder. Merged lists that reach the leaf count collapse back to "0", and empty results become
 * "-1". Leaf regions come from walking the GeoTargetEngine tree, which GetAllLocs recomputes on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design.Utils;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.GeoTarget;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.Location
{
    class LocationEntity
    {
        public string[] OriginalLocs { get; private set; }

        public List<string> RemainingLocs { get; private set; }

        public string[] NewLocs { get; private set; }

        public bool IsModified { get; private set; }

        public PhoenixCampaign Campaign { get; private set; }

        public string CampaignName
        {
            get { return Campaign.Name; }
        }

        public LocationEntity(PhoenixCampaign campaign)
        {
            Campaign = campaign;
            string[] locs = campaign.RegionTarget;
            if (locs == null)
            {
                // A null target is stored as the single code "-1", which every later check tests
                // as the no-target case.
                locs = new string[] { "-1" };
            }
            OriginalLocs = locs;
        }

        public void SetRemainingLocs(HashSet<string> commonLocs)
        {
            // With no target the method returns early and RemainingLocs stays null; SetNewLocs
            // avoids reading it in that case.
            if (OriginalLocs.Length == 1 && OriginalLocs[0] == "-1")
            {
                return;
            }
            else if (OriginalLocs[0] == "0")
            {
                // A leading "0" expands to the full leaf list, so the remainder becomes every leaf
                // not in the common set.
                RemainingLocs = LocationUtility.GetAllLocs().ToList();
            }
            else
            {
                RemainingLocs = OriginalLocs.ToList();
            }

            // Removes the shared codes; e.g. original ["11","12","13"] with common {"12"} leaves
            // ["11","13"].
            RemainingLocs = RemainingLocs.Where(item => !commonLocs.Contains(item)).ToList();
        }

        public void SetNewLocs(HashSet<string> commonLocs, bool isReplaceAll)
        {
            if (isReplaceAll)
            {
                NewLocs = commonLocs.ToArray();
            }
            else
            {
                // Merging happens only when the campaign had a target, because RemainingLocs was
                // never set for the "-1" case.
                if (OriginalLocs.Length != 1 || OriginalLocs[0] != "-1")
                {
                    HashSet<string> unionLocs = new HashSet<string>(RemainingLocs);
                    unionLocs.UnionWith(commonLocs);

                    NewLocs = unionLocs.OrderBy(loc => loc).ToArray();
                    // Only the count is compared with the leaf total: a merged list holding as
                    // many codes as there are leaves is replaced by "0".
                    if (LocationUtility.CheckIsAllLocs(NewLocs))
                    {
                        NewLocs = new string[] { "0" };
                    }
                }
                else
                {
                    NewLocs = new string[] { "-1" };
                }
            }

            // An empty result, e.g. replace-all with an empty common set, falls back to "-1".
            if (NewLocs.Length == 0)
            {
                NewLocs = new string[] { "-1" };
            }

            IsModified = OriginalLocs.CheckModified<string>(NewLocs);
        }
    }

    class LocationUtility
    {
        /// <summary>
        /// 创建批量编辑物料实体
        /// </summary>
        /// <param name="campaigns"></param>
        /// <returns></returns>
        public static List<LocationEntity> CreateLocEntities(List<PhoenixCampaign> campaigns)
        {
            List<LocationEntity> entities = new List<LocationEntity>(campaigns.Count);

            foreach (PhoenixCampaign keyword in campaigns)
            {
                LocationEntity entity = new LocationEntity(keyword);
                entities.Add(entity);
            }
            return entities;
        }

        public static HashSet<string> GetCommonLocs(List<LocationEntity> entities)
        {
            if (LocationUtility.AllNULL(entities))
            {
                // An empty entity list also ends here, since zero matching entities equals a count
                // of zero.
                return new HashSet<string>(new string[] { "-1" });
            }
            if (LocationUtility.AllZero(entities))
            {
                return new HashSet<string>(new string[] { "0" });
            }

            HashSet<string> commonLocs = null;
            foreach (LocationEntity entity in entities)
            {
                // Campaigns with no target are skipped, so they never narrow the common set.
                if (entity.OriginalLocs[0] == "-1")
                {
                    continue;
                }
                else
                {
                    string[] locs = entity.OriginalLocs;

                    if (commonLocs == null)
                    {
                        // The first targeted campaign seeds the set, with "0" expanded to every
                        // leaf.
                        if (locs[0] == "0")
                        {
                            locs = GetAllLocs();
                        }
                        commonLocs = new HashSet<string>(locs);
                    }
                    else
                    {
                        if (locs[0] == "0")
                        {
                            // Later "0" campaigns are skipped, since intersecting with every leaf
                            // would change nothing.
                            continue;
                        }
                        // E.g. ["11","12"] seeded first, then ["12","13"], leaves {"12"}.
                        commonLocs.IntersectWith(locs);
                    }
                }

                
            }
            return commonLocs;
        }

        /// <summary>
        /// 获得所有叶子地域
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllLocs()
        {
            // No caching: each call walks the whole tree again, and CheckIsAllLocs calls this
            // every time it runs.
            var geoTargets = GeoTargetEngine.Instance.GeoTargets;
            List<string> locs = new List<string>();
            foreach (var item in geoTargets)
            {
                FillLeaveChildren(locs, item);
            }

            return locs.ToArray();
        }

        public static void FillLeaveChildren(List<string> locs, GeoTarget.GeoTarget target)
        {
            // A node with null Children is a leaf; a node with a Children collection, even an
            // empty one, adds no code of its own.
            if (target.Children == null)
            {
                locs.Add(target.Code);
            }
            else
            {
                foreach (var item in target.Children)
                {
                    FillLeaveChildren(locs, item);
                }
            }

        }

        public static bool CheckIsAllLocs(string[] items)
        {
            return items.Length == LocationUtility.GetAllLocs().Length;
        }

        public static void SetRemainingLocs(List<LocationEntity> entities, HashSet<string> commonLocs)
        {
            foreach (LocationEntity entity in entities)
            {
                entity.SetRemainingLocs(commonLocs);
            }
        }

        public static void SetNewLocs(List<LocationEntity> entities, HashSet<string> commonLocs, bool isReplaceAll)
        {
            // Replace-all is forced when every campaign has the same sentinel, or when the common
            // set contains a sentinel, so the merge path never mixes "-1" or "0" with real region
            // codes.
            if (AllNULL(entities) || AllZero(entities))
            {
                isReplaceAll = true;
            }
            if (commonLocs.Count(item => item == "-1" || item == "0") > 0)
            {
                isReplaceAll = true;
            }

            foreach (LocationEntity entity in entities)
            {
                entity.SetNewLocs(commonLocs, isReplaceAll);
            }
        }

        public static bool AllNULL(List<LocationEntity> entities)
        {
            // Counts campaigns whose list is exactly ["-1"]; an empty list counts as all-null
            // because 0 equals 0.
            return entities.Count(item => item.OriginalLocs.Length == 1 && item.OriginalLocs[0] == "-1") == entities.Count;
        }

        public static bool AllZero(List<LocationEntity> entities)
        {
            return entities.Count(item => item.OriginalLocs.Length == 1 && item.OriginalLocs[0] == "0") == entities.Count;
        }
    }
}
