using System;

using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Disk cache of a user's full account list (the Beidou/WM accounts the sign-in hands out),
    /// keyed by the user id, so a user with many accounts does not fetch the whole list on every
    /// sign-in.
    /// </summary>
    public class BeidouAccountListCache<TValue> : SEMFilePersistentCache<TValue>
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateInstance, which returns
        /// null when building the cache fails.
        /// </summary>
        private BeidouAccountListCache(string cacheFileFolderPath)
            : base(cacheFileFolderPath) { }

        public static BeidouAccountListCache<TValue> CreateInstance()
        {
            try
            {
                return new BeidouAccountListCache<TValue>(FileCacheLocation.BeidouAccountListPath);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
            return null;
        }

        protected override bool NeedTune()
        {
            return false;
        }

        /// <summary>
        /// Midnight tonight, so the list is fetched again each day.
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
