/*
 * Provides a file-backed cache of mobile whitelist values, built at a fixed folder through
 * CreateInstance. If construction throws, the error is logged and null is returned. Cached entries
 * expire at 02:00 on the following day. GetValue checks memory first, then persistent storage,
 * keeps anything it loads in memory, and hands out deep clones of the stored data.
 */
using System;
using System.IO; using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 推广移动白名单实体
    /// </summary>
    [Serializable]
    public class BeidouMobileWhiteListCacheEntity
    {
        /// <summary>
        /// 是否是白名单
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsWhiteList { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsValid { get; set; }
    }
     
    /// <summary>
    /// 推广移动白名单缓存
    /// </summary>
    public class BeidouMobileWhiteListCache<TValue> : SEMFilePersistentCache<TValue>
    {
        /// <summary>
        /// Private so that instances come only from CreateInstance, which fixes the folder path.
        /// </summary>
        private BeidouMobileWhiteListCache(string cacheFileFolderPath)
            : base(cacheFileFolderPath) { }

        /// <summary>
        /// 静态构造方法，创建BeidouMobileWhiteListCache实例
        /// </summary>
        /// <returns></returns>
        public static BeidouMobileWhiteListCache<TValue> CreateInstance()
        {
            try
            {
                var cache = new BeidouMobileWhiteListCache<TValue>(FileCacheLocation.BeidouMobileWhiteListPath);
                return cache;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }

            // Reached only after a logged construction failure, so callers must handle a null
            // cache.
            return null;
        }

        /// <summary>
        /// 无需调整本地存储的文件
        /// </summary>
        /// <returns></returns>
        protected override bool NeedTune()
        {
            return false;
        }

        /// <summary>
        /// 当前失效时间为次日2点
        /// </summary>
        /// <returns></returns>
        protected override DateTime GetExpireTime()
        {
            // The expiry is measured from today's midnight, so a call at 01:00 and a call at 23:00
            // on the same day both expire at 02:00 the next day.
            var today = DateTime.Today;
            return today.AddDays(1).AddHours(2);
        }

        /// <summary>
        /// 无需customize
        /// </summary>
        protected override void CustomTune()
        {
        }

        /// <summary>
        /// 根据key从缓存中获取value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue GetValue(string key)
        {
            SEMPersistentCacheBase<string, TValue>.CacheData<TValue> findData;
            if (this.DataSource.TryGetValue(key, out findData))
            {
                // A deep clone is returned so callers cannot change the cached data through the
                // value they receive.
                return this.GetValueDeepClone(findData.Data);
            }

            findData = this.GetPersistentData(key);
            if (findData != null)
            {
                // A value found in persistent storage is added to memory, so later lookups for the
                // same key skip storage.
                this.DataSource.Add(key, findData);
                return this.GetValueDeepClone(findData.Data);
            }

            // A key found in neither memory nor storage yields default(TValue), which is null for
            // reference types and false for bool.
            return default(TValue);
        }
    }
}
