/*
 * Provides a size-bounded, file-backed cache whose eviction and expiry rules plug into
 * SEMFilePersistentCache through three overrides. NeedTune reports when the entry count has
 * reached the limit, CustomTune removes one least-recently-hit entry, and GetExpireTime returns
 * the next local midnight. Instances come only from the static CreateInstance factories, which log
 * a failure and return null instead of throwing, so callers must null-check the result.
 */
using System;
using GarveRel.Shared;
using System.Xml.Serialization;
using System.Linq;

namespace GarveRel.SEMObjectManagement.KR
{
    internal class KRCache<TValue> : SEMFilePersistentCache<TValue>
    {
        /// <summary>
        /// Entry count at which NeedTune starts returning true; it is 50 when the one-argument
        /// constructor is used.
        /// </summary>
        private readonly int maxCacheCount;

        private KRCache(string cacheFileFolderPath)
            : this(cacheFileFolderPath, 50)
        {
        }

        private KRCache(string cacheFileFolderPath, int maxCacheCount)
            : base(cacheFileFolderPath)
        {
            this.maxCacheCount = maxCacheCount;
        }

        /// <summary>
        /// Any exception from the constructor chain is logged and turned into a null return.
        /// </summary>
        public static KRCache<TValue> CreateInstance(string cacheFileFolderPath)
        {
            try {
                KRCache<TValue> instance = new KRCache<TValue>(cacheFileFolderPath);
                return instance;
            } catch (Exception e) {
                ExceptionHandler.LogError(e);
                return null;
            }
        }

        public static KRCache<TValue> CreateInstance(string cacheFileFolderPath, int maxCacheCount)
        {
            try {
                KRCache<TValue> instance = new KRCache<TValue>(cacheFileFolderPath, maxCacheCount);
                return instance;
            } catch (Exception e) {
                ExceptionHandler.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// Evicts exactly one entry: the one with the oldest LastHitTime, and among equal times the
        /// one with the fewest hits. For A(10:00, 3 hits), B(09:00, 5) and C(09:00, 2), B first
        /// replaces the MaxValue start, then C wins the tie on hit count, so C is removed. An empty
        /// cache is left untouched.
        /// </summary>
        protected override void CustomTune()
        {
            string lruKey = null;
            DateTime lruTime = DateTime.MaxValue;
            int lruHitCount = int.MaxValue;

            if (this.DataSource.Count > 0) {
                foreach (string key in this.DataSource.Keys) {
                    CacheData<TValue> currentCache = this.DataSource[key];
                    if (currentCache.LastHitTime < lruTime) {
                        lruTime = currentCache.LastHitTime;
                        lruHitCount = currentCache.HitCount;
                        lruKey = key;
                    } else if (currentCache.LastHitTime == lruTime && currentCache.HitCount < lruHitCount) {
                        lruTime = currentCache.LastHitTime;
                        lruHitCount = currentCache.HitCount;
                        lruKey = key;
                    }
                }
                // This is reached only when every entry has LastHitTime equal to DateTime.MaxValue
                // and HitCount equal to int.MaxValue. In that case the first enumerated key is
                // evicted.
                if (lruKey == null) {
                    lruKey = this.DataSource.ElementAt(0).Key;
                }

                Remove(lruKey, false);
            }
        }

        /// <summary>
        /// The test uses &gt;=, so with the default limit of 50 this becomes true once the 50th
        /// entry exists.
        /// </summary>
        protected override bool NeedTune()
        {
            return DataSource.Count >= maxCacheCount;
        }

        /// <summary>
        /// DateTime.Today is local midnight, so anything returned on a given day expires at the
        /// start of the next day.
        /// </summary>
        protected override DateTime GetExpireTime()
        {
            return DateTime.Today.AddDays(1);
        }
    }
}
