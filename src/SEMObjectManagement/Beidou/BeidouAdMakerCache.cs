using System;
using System.Linq;

using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Disk cache of the ad maker thumbnail pages, kept beside the downloaded images. Keys are
    /// "accountId_block".
    /// </summary>
    public class BeidouAdMakerCache<TValue> : SEMFilePersistentCache<TValue>
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateInstance, which returns
        /// null when building the cache fails.
        /// </summary>
        private BeidouAdMakerCache(string cacheFileFolderPath)
            : base(cacheFileFolderPath) { }

        public static BeidouAdMakerCache<TValue> CreateInstance()
        {
            try
            {
                return new BeidouAdMakerCache<TValue>(FileCacheLocation.BeidouAdMakerPath);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
            return null;
        }

        /// <summary>
        /// Drops every cached block of the account, from memory and disk.
        /// </summary>
        public void ClearAccountCache(long accountId)
        {
            string prefix = accountId.ToString() + "_";
            foreach (string key in this.DataSource.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
            {
                Remove(key, true);
            }
        }

        protected override bool NeedTune()
        {
            return false;
        }

        /// <summary>
        /// Midnight tonight, so the pages are fetched again each day.
        /// </summary>
        protected override DateTime GetExpireTime()
        {
            return DateTime.Today.AddDays(1);
        }

        protected override void CustomTune()
        {
        }
    }
}
