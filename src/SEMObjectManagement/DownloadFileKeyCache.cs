/*
 * Remembers, per account, the file key of the last whole-account download together with the
 * campaigns it covered. It hands the key back only to a request for the same account and the same
 * campaign set within ten minutes. Ages are measured on the StartupWatch elapsed-time clock. The
 * cache is one static dictionary, read and written without locking.
 */
using GarveRel.SEMObjects;
using System.Linq;
using System.Collections.Generic;
using System;
using GarveRel.Shared;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.SEMObjectManagement
{
    public static class DownloadFileKeyCache
    {
        static DownloadFileKeyCache()
        {
            cache = new Dictionary<long, DownloadFileKeyItem>();
        }

        #region - Private Fields -

        /// <summary>
        /// 600000 ms, i.e. 10 × 60 × 1000, ten minutes.
        /// </summary>
        private const long maxValidTimeOfFileKey = 600000L;//十分钟
        /// <summary>
        /// One entry per account id; a newer entry replaces the older one.
        /// </summary>
        private static Dictionary<long, DownloadFileKeyItem> cache;
        #endregion

        /// <summary>
        /// A null account or an empty or null key is ignored. Otherwise the entry is replaced and
        /// its timer restarts.
        /// </summary>
        public static void AddFileKey(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, string fileKey)
        {
            if (account == null || string.IsNullOrEmpty(fileKey))
            {
                return;
            }

            cache[account.AccountId] = new DownloadFileKeyItem(account, campaigns, fileKey);
        }

        /// <summary>
        /// Returns the cached key, or null when there is no entry, it is older than ten minutes, or
        /// the campaign set differs.
        /// </summary>
        public static string GetCachedFileKey(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns)
        {
            if (account != null && cache.ContainsKey(account.AccountId))
            {
                var item = cache[account.AccountId];
                var nowTime = StartupWatch.Instance.ElapsedTimeSpan;
                // Inclusive bound. An entry stored at 100 s is still valid at exactly 700 s and
                // not after. Expired entries are not removed, only ignored.
                if (nowTime.Subtract(item.StartTime).TotalMilliseconds <= maxValidTimeOfFileKey)
                {
                    // A null campaign list matches only a stored null list. If exactly one of them
                    // is null, the lookup falls through to null.
                    if (campaigns == null && item.Campaigns == null)
                    {
                        return item.FileKey;
                    }
                    else if (campaigns != null && item.Campaigns != null)
                    {
                        // The counts must match and every requested campaign must be in the stored
                        // set, using the campaign type's equality. Order does not matter: {A, B}
                        // matches a stored {B, A}.
                        if (campaigns.Count() == item.Campaigns.Count()
                            && campaigns.Except(item.Campaigns).Count() == 0)
                        {
                            return item.FileKey;
                        }
                    }
                }
            }

            return null;
        }

        #region - Internal Types -

        class DownloadFileKeyItem
        {
            public DownloadFileKeyItem(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, string fileKey)
            {
                Account = account;
                Campaigns = campaigns;
                FileKey = fileKey;
                // The timestamp comes from the same clock that GetCachedFileKey reads, so their
                // difference is the entry's age.
                StartTime = StartupWatch.Instance.ElapsedTimeSpan;
            }

            public SEMAccountBase Account { get; private set; }

            public TimeSpan StartTime { get; private set; }
            public IEnumerable<SEMCampaignBase> Campaigns { get; private set; }

            public string FileKey { get; set; }

            private DownloadFileKeyItem() { }
        }

        #endregion
    }
}
