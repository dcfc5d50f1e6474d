/*
 * Keeps one entity per account in a file-backed cache inherited from SEMFilePersistentCache, keyed
 * by the account id converted to a string. Callers get an instance from CreateInstance, which logs
 * the error and returns null if the base constructor throws. Reads go through
 * GetMobileWhiteListFromCache and writes through UpdateMobileWhiteListToCache, and both log
 * exceptions and return false instead of throwing.
 */
using System;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.MobilePhoenix
{
    /// <summary>
    /// Cache for current mobile white list entity
    /// </summary>
    public class MobileWhiteListCache<MobileWhiteListEntity> : SEMFilePersistentCache<MobileWhiteListEntity>
    {
        private MobileWhiteListCache(string cacheFileFolderPath)
            : base(cacheFileFolderPath)
        {
        }

        public static MobileWhiteListCache<MobileWhiteListEntity> CreateInstance(string path)
        {
            try
            {
                MobileWhiteListCache<MobileWhiteListEntity> w
                    = new MobileWhiteListCache<MobileWhiteListEntity>(path);
                return w;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return null;
            }
        }

        protected override DateTime GetExpireTime()
        {
            // Returns the start of tomorrow, so a call at any time today yields 00:00 of the next
            // day.
            return DateTime.Today.AddDays(1);
        }

        /// <summary>
        /// No tuning is requested, which is why CustomTune is empty.
        /// </summary>
        protected override bool NeedTune()
        {
            return false;
        }

        protected override void CustomTune()
        {
        }

        /// <summary>
        /// Get MobileWhiteList entity of the corresponding account from cache
        /// </summary>
        public bool GetMobileWhiteListFromCache(PhoenixAccount account, out MobileWhiteListEntity entity)
        {
            // Assigned before TryGet so that entity has a value on every path, including when
            // TryGet throws or when account is null and the id lookup throws.
            entity = default(MobileWhiteListEntity);

            try
            {
                if (TryGet(account.AccountId.ToString(), out entity))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Set MobileWhiteList entity to cache
        /// </summary>
        public bool UpdateMobileWhiteListToCache(PhoenixAccount account, MobileWhiteListEntity entity)
        {
            try
            {
                Set(account.AccountId.ToString(), entity);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return false;
            }
        }
    }
}
