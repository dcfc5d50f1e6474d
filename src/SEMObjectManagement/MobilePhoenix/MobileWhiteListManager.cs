/*
 * Keeps each account's mobile whitelist flags up to date: whether it is a mobile-only account,
 * whether it is a special-bid-price account, and its minimum special bid ratio. A lazily created
 * single instance owns a file cache. GetMobileWhiteList tries that cache first and, if allowed,
 * falls back to the online service. Whatever it finds is copied onto the account through the
 * object manager. The static helpers only read those flags back from the current account or a
 * given account.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MobilePhoenix;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.MobilePhoenix
{
    /// <summary>
    /// 移动白名单操作类
    /// </summary>
    public class MobileWhiteListManager
    {
        /// <summary>
        /// Created once in the private constructor, from the fixed mobile whitelist cache path.
        /// </summary>
        private MobileWhiteListCache<MobileWhiteListEntity> _cache;
        private static object syncObj = new object();

        private static MobileWhiteListManager instance;
        public static MobileWhiteListManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // The double-checked lock creates the instance only once, even when the first
                    // calls come from several threads.
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new MobileWhiteListManager();
                        }
                    }
                }
                return instance;
            }
        }

        private MobileWhiteListManager()
        {
            _cache = MobileWhiteListCache<MobileWhiteListEntity>.CreateInstance(FileCacheLocation.MobileWhiteListPath);
        }

        /// <summary>
        /// 判断当前用户是否只有移动设备
        /// </summary>
        /// <returns></returns>
        public static bool IsMobileOnlyAccount()
        {
            // False when there is no current account or it is not a PhoenixAccount; otherwise it
            // defers to the account overload.
            return SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount is PhoenixAccount &&
                IsMobileOnlyAccount(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount);
        }

        /// <summary>
        /// 判断当前用户是否为特殊出价账户
        /// </summary>
        /// <returns></returns>
        public static bool IsSpecialBidPriceAccount()
        {
            return SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount is PhoenixAccount &&
                IsSpecialBidPriceAccount(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount);
        }

        /// <summary>
        /// 判断指定用户是否只有移动设备
        /// </summary>
        /// <returns></returns>
        public static bool IsMobileOnlyAccount(PhoenixAccount account)
        {
            // A null account counts as not mobile-only.
            return account != null && account.IsOnlyMobileAccount;
        }

        /// <summary>
        /// 判断指定用户是否为特殊出价用户
        /// </summary>
        /// <returns></returns>
        public static bool IsSpecialBidPriceAccount(PhoenixAccount account)
        {
            return account != null && account.IsSpecialBidPriceAccount;
        }

        /// <summary>
        /// 获取移动白名单
        /// </summary>
        /// <param name="account"></param>
        public void GetMobileWhiteList(PhoenixAccount account)
        {
            GetMobileWhiteList(account, true);
        }

        /// <summary>
        /// 获取移动白名单
        /// </summary>
        /// <param name="account"></param>
        /// <param name="getFromWeb">是否从Web获取</param>
        public void GetMobileWhiteList(PhoenixAccount account, bool getFromWeb)
        {
            if (account == null)
            {
                return;
            }
            // A cache hit ends the call. The web service is not asked even when getFromWeb is
            // true.
            if (GetMobileWhiteListFromCache(account))
            {
                return;
            }
            // On a cache miss with getFromWeb false, the account is left as it is.
            if (getFromWeb)
            {
                GetMobileWhiteListFromWeb(account);
            }
        }

        /// <summary>
        /// 从缓存中读取
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private bool GetMobileWhiteListFromCache(PhoenixAccount account)
        {
            MobileWhiteListEntity entity = null;
            // Any error while reading the cache is logged and treated as a miss, which lets the
            // caller fall back to the web.
            try
            {
                // 最新从缓存中读取
                if (this._cache.GetMobileWhiteListFromCache(account, out entity))
                {
                    // 更新到数据库
                    UpdateMobileWhiteListToDB(account, entity);
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
            return false;
        }

        private bool GetMobileWhiteListFromWeb(PhoenixAccount account)
        {
            MobileWhiteListEntity entity = null;
            try
            {
                //Web Service获取白名单
                entity = PhoenixOnlineService.OnlineService.GetMobileWhiteList(account);
                //更新到数据库
                UpdateMobileWhiteListToDB(account, entity);
                //更新到缓存
                _cache.UpdateMobileWhiteListToCache(account, entity);
                // True only when the web call and the cache write both finish without throwing.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// 使用新的MobileWhiteListEntity属性更改数据库中相应属性
        /// </summary>
        /// <param name="account"></param>
        /// <param name="entity"></param>
        private void UpdateMobileWhiteListToDB(PhoenixAccount account, MobileWhiteListEntity entity)
        {
            try
            {
                // IsOnlyMobileAccount为true，每次登录都要重新写账户，费时且无意义。
                if (entity.IsOnlyMobileAccount && account.IsOnlyMobileAccount != entity.IsOnlyMobileAccount)
                {
                    // New accounts are changed without touching their status. Other accounts go
                    // through UpdateObjectsAndBaks, with the account passed both as owner and as
                    // the only object.
                    if (account.LocalStatus == SEMObjects.SEMObjectStatus.New)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "IsOnlyMobileAccount",
                            entity.IsOnlyMobileAccount);
                    }
                    else
                    {
                        SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(account, new List<SEMObjects.SEMObjectBase>() { account },
                            "IsOnlyMobileAccount", entity.IsOnlyMobileAccount);
                    }
                }

                //特殊出价白名单
                if (entity.IsSpecialBidPriceAccount)
                {//只原来为false的帐户才更新

                    if (account.IsSpecialBidPriceAccount != entity.IsSpecialBidPriceAccount)
                    {
                        if (account.LocalStatus == SEMObjects.SEMObjectStatus.New)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "IsSpecialBidPriceAccount",
                               entity.IsSpecialBidPriceAccount);
                        }
                        else
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(account, new List<SEMObjects.SEMObjectBase>() { account },
                               "IsSpecialBidPriceAccount", entity.IsSpecialBidPriceAccount);
                        }
                    }
                    // The minimum ratio is synced only for special-bid entities and only when it
                    // differs. For example, an entity ratio of 0.5 over an account ratio of 0.1
                    // writes 0.5.
                    if (account.MinSpecialBidPriceRatio != entity.MinSpecialBidPriceRatio)
                    {
                        if (account.LocalStatus == SEMObjects.SEMObjectStatus.New)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "MinSpecialBidPriceRatio",
                               entity.MinSpecialBidPriceRatio);
                        }
                        else
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(account, new List<SEMObjects.SEMObjectBase>() { account },
                               "MinSpecialBidPriceRatio", entity.MinSpecialBidPriceRatio);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers never see a failed account update.
                ExceptionHandler.LogError(ex);
            }
        }
    }
}
