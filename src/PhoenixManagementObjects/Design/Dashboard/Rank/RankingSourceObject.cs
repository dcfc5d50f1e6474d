/*
 * Holds the state of a dashboard ranking view: the selected date range, level, folder and row
 * count, which columns show, how each level sorts, and the last fetched rows. Column flags, sort
 * column and sort order are kept per level in dictionaries keyed by SEMObjectDetailType. Monitor
 * folders have their own dictionaries keyed by folder ID, which use the level-5 defaults.
 * ColumnIndexVisible holds the defaults for the selected level and is rebuilt when LevelMenuIndex
 * changes. The collection properties create their contents lazily, so their getters never return
 * null. CheckWithUpdate resets all settings when the stored account layout isn't the 7-flag one.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    /// <summary>
    /// Binary serialization stores the private fields below, not the properties; fields that come
    /// back null are refilled with defaults by the lazy getters, so code should read them through
    /// the properties.
    /// </summary>
    [Serializable]
    public class RankingSourceObject
    {
        private DateTime[] lastDateRange = null;
        /// <summary>
        /// Backing field for LevelMenuIndex, whose setter also rebuilds ColumnIndexVisible.
        /// </summary>
        private int? levelMenuIndex = null;

        /// <summary>
        /// Null here means not yet built; the matching properties fill these from the Init methods
        /// on first read.
        /// </summary>
        private Dictionary<SEMObjectDetailType, List<bool>> levelColumnVisible = null;
        private Dictionary<SEMObjectDetailType, int> levelSortIndex = null;
        private Dictionary<SEMObjectDetailType, SortOrder> levelSortOrder = null;

        private List<RankResult> rankPerfData = null;

        /// <summary>
        /// Per-folder settings keyed by folder ID; unlike the level dictionaries they default to
        /// empty, and the InitFolder methods build ones with level-5 defaults for a list of IDs.
        /// </summary>
        private Dictionary<Int64, List<bool>> levelFolderColumnVisible = null;
        private Dictionary<Int64, int> levelFolderSortIndex = null;
        private Dictionary<Int64, SortOrder> levelFolderSortOrder = null;

        public RankingSourceObject()
        {
            DateMenuIndex = 0;
            // Order matters here: ColumnIndexVisible is still null, so the LevelMenuIndex setter
            // skips its rebuild, and the explicit call a few lines down builds the 7-flag list for
            // level 0.
            LevelMenuIndex = 0;
            FolderMenuIndex = 0;
            FolderId = null;
            CountMenuIndex = 0;
            CustomizeRanges = new List<DateTime[]>();
            ColumnIndexVisible = InitColumnIndexVisible(LevelMenuIndex.Value);
            AccountId = 0;

            rankPerfData = new List<RankResult>();

            LevelColumnVisible = InitColumnIndexVisible();
            LevelSortIndex = InitSortIndex();
            LevelSortOrder = InitSortOrder();
        }

        public int? DateMenuIndex { get; set; }

        public DateTime[] LastDateRange
        {
            get
            {
                // Computed once from the local clock and then cached: read on the 10th at 15:30,
                // both entries become the 9th at 00:00 and keep that value until set, even past
                // midnight.
                if (lastDateRange == null)
                {
                    var lastDate = DateTime.Now.AddDays(-1);
                    lastDateRange = new DateTime[] { new DateTime(lastDate.Year, lastDate.Month, lastDate.Day), new DateTime(lastDate.Year, lastDate.Month, lastDate.Day) };
                }
                return lastDateRange;
            }
            set
            {
                lastDateRange = value;
            }
        }

        public int? LevelMenuIndex
        {
            get { return levelMenuIndex; }
            set
            {
                levelMenuIndex = value;

                // The setter reads .Value, so null must not be assigned while a list exists; and
                // once an unknown level has left the list null, later level changes no longer
                // rebuild it.
                if (ColumnIndexVisible != null)
                {
                    // Clearing empties the old list object itself, so any other holder of that
                    // reference sees an empty list rather than the previous level's flags.
                    ColumnIndexVisible.Clear();
                    ColumnIndexVisible = InitColumnIndexVisible(levelMenuIndex.Value);
                }
            }
        }

        public int? FolderMenuIndex { get; set; }

        public Int64? FolderId { get; set; }

        public int? CountMenuIndex { get; set; }

        public List<DateTime[]> CustomizeRanges { get; set; }

        public List<bool> ColumnIndexVisible { get; set; }

        public Dictionary<SEMObjectDetailType, List<bool>> LevelColumnVisible 
        {
            get
            {
                // Falls back to the default per-level flags, so the getter never returns null even
                // after null is assigned.
                if (levelColumnVisible == null)
                    levelColumnVisible = InitColumnIndexVisible();
                return levelColumnVisible;
            }
            set
            {
                levelColumnVisible = value;
            }
        }

        public Dictionary<SEMObjectDetailType, int> LevelSortIndex 
        {
            get
            {
                // Same lazy fallback, here to each level's default sort column.
                if (levelSortIndex == null)
                    levelSortIndex = InitSortIndex();
                return levelSortIndex;
            }
            set
            {
                levelSortIndex = value;
            }
        }

        public Dictionary<SEMObjectDetailType, SortOrder> LevelSortOrder 
        {
            get
            {
                // Same lazy fallback, here to descending order for every level.
                if (levelSortOrder == null)
                    levelSortOrder = InitSortOrder();
                return levelSortOrder;
            }
            set
            {
                levelSortOrder = value;
            }
        }

        public long AccountId { get; set; }

        public List<bool> InitColumnIndexVisible(int levelIndex)
        {
            // Each call returns a fresh list whose length depends on the level: 7 flags for level
            // 0, 9 for 1 and 5, 10 for 2 and 4, 11 for 3; levels 1 to 5 start with their last two
            // columns hidden.
            switch (levelIndex)
            {
                case 0: return new List<bool>() { true, true, true, true, true, true, true };
                case 1:
                case 5:
                    return new List<bool>() { true, true, true, true, true, true, true, false, false };
                case 2:
                case 4:
                    return new List<bool>() { true, true, true, true, true, true, true, true, false, false };
                case 3: return new List<bool>() { true, true, true, true, true, true, true, true, true, false, false };
            }

            // Any other index gives null, which ColumnIndexVisible then holds.
            return null;
        }

        /// <summary>
        /// One entry for each level of the ranking, in the order of its menu: account 0, campaign 1,
        /// ad group 2, keyword 3, ad 4, monitor folder 5.
        /// </summary>
        private Dictionary<SEMObjectDetailType, List<bool>> InitColumnIndexVisible()
        {
            // 计划，单元，关键词，创意，物料，监控
            return new Dictionary<SEMObjectDetailType, List<bool>>() 
            {
                {SEMObjectDetailType.PhoenixAccount, InitColumnIndexVisible(0)},
                {SEMObjectDetailType.PhoenixCampaign, InitColumnIndexVisible(1)},
                {SEMObjectDetailType.PhoenixAdGroup, InitColumnIndexVisible(2)},
                {SEMObjectDetailType.PhoenixKeyword, InitColumnIndexVisible(3)},
                {SEMObjectDetailType.PhoenixAd, InitColumnIndexVisible(4)},
                {SEMObjectDetailType.ColorSigns, InitColumnIndexVisible(5)}
            };
        }

        public int InitSortIndex(int levelIndex)
        {
            // The default sort column is the last column shown by default: level 3 has 11 flags
            // with indices 9 and 10 hidden, so it sorts on 8; likewise 6 for levels 0, 1 and 5 and
            // 7 for levels 2 and 4.
            switch (levelIndex)
            {
                case 0:
                    return 6;
                case 1:
                case 5:
                    return 6;
                case 2:
                case 4:
                    return 7;
                case 3: return 8;
            }

            // Indices outside 0 to 5 sort on column 5.
            return 5;
        }

        /// <summary>
        /// ColorSigns takes the level-5 values here, the same ones the folder dictionaries use.
        /// </summary>
        private Dictionary<SEMObjectDetailType, int> InitSortIndex()
        {
            // 计划，单元，关键词，创意，物料，监控
            return new Dictionary<SEMObjectDetailType, int>() 
            {
                {SEMObjectDetailType.PhoenixAccount, InitSortIndex(0)},
                {SEMObjectDetailType.PhoenixCampaign, InitSortIndex(1)},
                {SEMObjectDetailType.PhoenixAdGroup, InitSortIndex(2)},
                {SEMObjectDetailType.PhoenixKeyword, InitSortIndex(3)},
                {SEMObjectDetailType.PhoenixAd, InitSortIndex(4)},
                {SEMObjectDetailType.ColorSigns, InitSortIndex(5)}
            };
        }

        /// <summary>
        /// Every level starts sorted descending.
        /// </summary>
        private Dictionary<SEMObjectDetailType, SortOrder> InitSortOrder()
        {
            // 计划，单元，关键词，创意，物料，监控
            return new Dictionary<SEMObjectDetailType, SortOrder>() 
            {
                {SEMObjectDetailType.PhoenixAccount, SortOrder.Descending},
                {SEMObjectDetailType.PhoenixCampaign, SortOrder.Descending},
                {SEMObjectDetailType.PhoenixAdGroup, SortOrder.Descending},
                {SEMObjectDetailType.PhoenixKeyword, SortOrder.Descending},
                {SEMObjectDetailType.PhoenixAd, SortOrder.Descending},
                {SEMObjectDetailType.ColorSigns, SortOrder.Descending}
            };
        }

        public List<RankResult> RankPerfData
        {
            get
            {
                // Recreated as an empty list if null was assigned, so callers can add rows without
                // a null check.
                if (rankPerfData == null)
                    rankPerfData = new List<RankResult>();
                return rankPerfData;
            }
            set
            {
                rankPerfData = value;
            }
        }

        public Dictionary<Int64, List<bool>> LevelFolderColumnVisible 
        {
            get
            {
                // Per-folder dictionaries fall back to empty ones, not to defaults.
                if (levelFolderColumnVisible == null)
                    levelFolderColumnVisible = new Dictionary<Int64, List<bool>>();
                return levelFolderColumnVisible;
            }
            set
            {
                levelFolderColumnVisible = value;
            }
        }
 
        public Dictionary<Int64, int> LevelFolderSortIndex 
        {
            get
            {
                if (levelFolderSortIndex == null)
                    levelFolderSortIndex = new Dictionary<Int64, int>();
                return levelFolderSortIndex;
            }
            set
            {
                levelFolderSortIndex = value;
            }
        }

        public Dictionary<Int64, SortOrder> LevelFolderSortOrder 
        {
            get
            {
                if (levelFolderSortOrder == null)
                    levelFolderSortOrder = new Dictionary<Int64, SortOrder>();
                return levelFolderSortOrder;
            }
            set
            {
                levelFolderSortOrder = value;
            }
        }

        public Dictionary<Int64, List<bool>> InitFolderColumnIndexVisible(List<Int64> ls)
        {
            Dictionary<Int64, List<bool>> dic = new Dictionary<Int64, List<bool>>();
            // Each ID gets its own fresh level-5 flag list; a null list yields an empty
            // dictionary, and a repeated ID makes Dictionary.Add throw ArgumentException. The
            // result is returned, not stored in LevelFolderColumnVisible.
            if (ls != null)
            {
                for (int i = 0; i < ls.Count; i++)
                {
                    // 监控
                    dic.Add(ls[i], InitColumnIndexVisible(5));
                }
            }

            return dic;
        }

        public Dictionary<Int64, int> InitFolderSortIndex(List<Int64> ls)
        {
            // Same shape as InitFolderColumnIndexVisible, with each folder sorting on column 6,
            // the level-5 default.
            Dictionary<Int64, int> dic = new Dictionary<Int64, int>();
            if (ls != null)
            {
                for (int i = 0; i < ls.Count; i++)
                {
                    // 监控
                    dic.Add(ls[i], InitSortIndex(5));
                }
            }

            return dic;
        }

        public Dictionary<Int64, SortOrder> InitFolderSortOrder(List<Int64> ls)
        {
            // Each folder starts descending; null input gives an empty dictionary and a repeated
            // ID throws as above.
            Dictionary<Int64, SortOrder> dic = new Dictionary<Int64, SortOrder>();
            if (ls != null)
            {
                for (int i = 0; i < ls.Count; i++)
                {
                    // 监控
                    dic.Add(ls[i], SortOrder.Descending);
                }
            }

            return dic;
        }

        // 为了向后兼容 添加上新的排序和列选择内容
        public void CheckWithUpdate()
        {
            // Settings whose account entry already holds 7 flags are left as they are. Anything
            // else, including a missing entry, counts as an older layout and is rebuilt.
            if (LevelColumnVisible != null && LevelColumnVisible.Count > 0 && LevelColumnVisible.ContainsKey(SEMObjectDetailType.PhoenixAccount))
            {
                // Only the length of the account entry is checked; the other levels and the folder
                // settings are not inspected.
                if (LevelColumnVisible[SEMObjectDetailType.PhoenixAccount].Count == 7)
                    return;
            }

            // Rebuilding the current level's list reads LevelMenuIndex.Value, so a level has to be
            // selected.
            ColumnIndexVisible = InitColumnIndexVisible(LevelMenuIndex.Value);
            // Every level dictionary is replaced with a new default instance, discarding the
            // column and sort choices held before.
            LevelColumnVisible = InitColumnIndexVisible();
            LevelSortIndex = InitSortIndex();
            LevelSortOrder = InitSortOrder();
            // Folder settings are emptied rather than rebuilt because no folder IDs are at hand;
            // Clear can be called directly since these getters never return null.
            LevelFolderColumnVisible.Clear();
            LevelFolderSortIndex.Clear();
            LevelFolderSortOrder.Clear();
        }
    }
}
