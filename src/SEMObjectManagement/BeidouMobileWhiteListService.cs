/*
 * Answers whether an account is on the Beidou mobile whitelist, keeping per-account results in a
 * cache keyed by the account ID as a string. A single lazily created instance holds that cache.
 * The public check on the current account reads only the cache, so an account never fetched reads
 * as false. UpdateAccountIsMobileList queries the online service and stores the result, marking it
 * invalid when the query fails so a later update retries.
 */
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    public class BeidouMobileWhiteListService
    {
        /// <summary>
        /// Entries carry IsWhiteList and IsValid and are written only by the private IsMobileList
        /// after a web query.
        /// </summary>
        private BeidouMobileWhiteListCache<BeidouMobileWhiteListCacheEntity> _cache;
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static BeidouMobileWhiteListService instance;

        private BeidouMobileWhiteListService()
        {
            _cache = BeidouMobileWhiteListCache<BeidouMobileWhiteListCacheEntity>.CreateInstance();
        }

        /// <summary>
        /// 获取后移动白名单服务对象。
        /// </summary>
        public static BeidouMobileWhiteListService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BeidouMobileWhiteListService();
                }
                return instance;
            }
        }

        /// <summary>
        /// 判断当前账户是否为北斗移动白名单。
        /// </summary>
        /// <returns>true为是，false为否。</returns>
        public bool IsMobileList()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                return false;
            }
            return IsMobileList(SEMObjectManagementManager.Manager.CurrentAccount, false);
        }

        /// <summary>
        /// The return value is discarded; the call only refreshes the cache when the stored entry
        /// is missing, false or invalid.
        /// </summary>
        public void UpdateAccountIsMobileList(SEMAccountBase account)
        {
            IsMobileList(account, true);
        }

        /// <summary>
        /// 获取当前账户是否为北斗移动白名单。
        /// 该方法为本次提供的一个新的方法。
        /// 如果从缓存中可以获取相应的数据，则直接返回。
        /// 如果从缓存中没有获得相应的数据，则先从在线服务中获取数据，并且更新至缓存中，然后先返回。
        /// </summary>
        /// <param name="account">账户。</param>
        /// <param name="needGetFromWeb">如果缓存中缓存失败，是否需要从网络上获取数据。true 为是，false为否。</param>
        /// <returns>返回是否为白名单，true为是，false为否，</returns>
        private bool IsMobileList(SEMAccountBase account, bool needGetFromWeb)
        {
            if (account == null)
            {
                return false;
            }
            var cacheEntity = _cache.GetValue(account.ID.ToString());
            bool isMobileList = false;
            string errorMsg = string.Empty;
            //缓存中不为空，且为WhiteList时已经加了白名单，直接返回为白名单。
            //为false时，如果不从网络上重新获取的情况下，直接返回该值。
            if (cacheEntity != null)
            {
                isMobileList = cacheEntity.IsWhiteList;
                // A cached true is final and never queried again; a cached false is returned as is
                // unless the caller asked for a web lookup.
                if (isMobileList || !needGetFromWeb)
                {
                    return isMobileList;
                }
            }
            bool needUpdateCache = true;

            BeidouMobileWhiteListCacheEntity isValidEntity;
            //如果当前时间在过期时间之前，则不重新获取。

            if (_cache.TryGet(account.ID.ToString(), out isValidEntity) && isValidEntity.IsValid)
            {
                needUpdateCache = false;
            }

            bool isMobileListFromWeb;
            //如果需要更新缓存中的值
            if (needUpdateCache)
            {
                // Without needGetFromWeb and with no cache entry, nothing is fetched or stored and
                // false is returned.
                if (needGetFromWeb)
                {
                    isMobileListFromWeb = GetIsMobileListFromWeb(account, out errorMsg);
                    // On failure the result keeps its prior value, which is the cached false or
                    // the initial false.
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        isMobileList = isMobileListFromWeb;
                    }
                    //保存至本地。
                    //更新缓存
                    isValidEntity = new BeidouMobileWhiteListCacheEntity();
                    isValidEntity.IsWhiteList = isMobileList;
                    // A failed lookup is stored as invalid so the next update call queries again.
                    isValidEntity.IsValid = string.IsNullOrEmpty(errorMsg);
                    _cache.Set(account.ID.ToString(), isValidEntity);
                }
            }
            return isMobileList;
        }

        /// <summary>
        /// 获取是否为白名单，但忽略掉缓存以及过期时间。
        /// </summary>
        private bool GetIsMobileListFromWeb(SEMAccountBase account, out string errorMsg)
        {
            errorMsg = string.Empty;
            // Any exception from the service becomes false with errorMsg "error"; callers only
            // check whether the message is empty.
            try
            {
                return BeidouOnlineService.OnlineService.GetBeidouMobileWhiteList(account, account.Parent, account.ID);
            }
            catch
            {
                errorMsg = "error";
                return false;
            }
        }
    }
}
