/*
 * Keeps one ranking source per account ID for the dashboard ranking view, shared through a lazily
 * created single instance. The dictionary comes from the quick-editor customer settings the first
 * time RankSourceObject is read. After that, each read picks or creates the entry for the current
 * account. GetDateRange and MulAccountRankSource see nothing until that first read.
 */
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    public class RankManagement
    {
        private static RankManagement instance;
        /// <summary>
        /// Null until RankSourceObject is first read; afterwards it is the same dictionary
        /// reference held in the quick-editor settings.
        /// </summary>
        private Dictionary<long, RankingSourceObject> mulAccountRankSource;

        /// <summary>
        /// Holds the last resolved source, so a read with no current account returns the previous
        /// one, or null.
        /// </summary>
        private RankingSourceObject rankSourceObject;
        public Dictionary<long, RankingSourceObject> MulAccountRankSource
        {
            get
            {
                return mulAccountRankSource;
            }
        }
        public bool IsSwitchMonitor { get; set; }

        public bool IsNeedGetPerf { get; set; }
        public RankingSourceObject RankSourceObject
        {
            get
            {
                // Loads only once. Stored entries are refreshed with CheckWithUpdate. If nothing
                // is stored, an empty dictionary is registered in the settings, so later additions
                // show there too.
                if (mulAccountRankSource == null)
                {
                    mulAccountRankSource = CustomerSettingHelper.QuickEditorSettings.MulAccountRankSource as Dictionary<long, RankingSourceObject>;
                    if (mulAccountRankSource == null)
                    {
                        mulAccountRankSource = new Dictionary<long, RankingSourceObject>();
                        CustomerSettingHelper.QuickEditorSettings.MulAccountRankSource = mulAccountRankSource;
                    }
                    else
                    {
                        foreach (RankingSourceObject obj in mulAccountRankSource.Values)
                        {
                            if (obj != null)
                                obj.CheckWithUpdate();
                        }
                    }
                }

                SEMAccountBase sEMAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                if (sEMAccount != null)
                {
                    long accountId = sEMAccount.AccountId;
                    if (mulAccountRankSource.ContainsKey(accountId))
                    {
                        rankSourceObject = mulAccountRankSource[accountId];
                    }
                    else
                    {
                        // A missing account gets a new source added, so each account ID maps to
                        // one object, created on demand.
                        rankSourceObject = new RankingSourceObject();
                        rankSourceObject.AccountId = accountId;
                        mulAccountRankSource.Add(accountId, rankSourceObject);
                    }
                }

                return rankSourceObject;
            }
        }

        /// <summary>
        /// Returns null for account 0, before the dictionary is loaded, for an unknown account, or
        /// when DateMenuIndex is unset. Otherwise it returns LastDateRange, or two default DateTime
        /// values when that range is null.
        /// </summary>
        public DateTime[] GetDateRange(long accountId)
        {
            if (accountId == 0 || mulAccountRankSource == null)
                return null;
            RankingSourceObject _rankSource = null;
            DateTime[] DateRange = null;
            if (mulAccountRankSource.ContainsKey(accountId))
            {
                _rankSource = mulAccountRankSource[accountId];
                DateRange = new DateTime[2];
                if (!_rankSource.DateMenuIndex.HasValue)
                    return null;
                if (_rankSource.LastDateRange != null)
                {
                    DateRange = _rankSource.LastDateRange;
                }
                return DateRange;
            }
            return null;
        }

        private RankManagement()
        {
            IsSwitchMonitor = false;
            IsNeedGetPerf = false;
        }

        /// <summary>
        /// Created on first access, without locking.
        /// </summary>
        public static RankManagement Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RankManagement();
                }
                return instance;
            }

        }


    }
}
