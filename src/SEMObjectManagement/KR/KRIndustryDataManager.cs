/*
 * Serves industry-based keyword suggestions and the industry category tree for an account, putting
 * a per-account KRCache in front of the online service for each. Both read paths follow the same
 * order: try the cache, call the online service on a miss, then store a non-null result. Cache
 * errors are logged and swallowed, while errors from the online calls reach the caller. Caches are
 * created lazily per AccountId and kept in two dictionaries for the life of the singleton, and
 * PersistCache and ClearCache act only on caches that already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;

using GarveRel.SEMObjects;
using GarveRel.OptionConfig;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.PhoenixManagementObjects.KR;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.KR
{
	public class KRIndustryDataManager : KRDataManagerBase
	{
		/// <summary>
		/// Selects which per-account cache ClearCache and PersistCache act on.
		/// </summary>
		public enum IndustryCacheType
		{
			Keyword = 1,
			Tree = 2
		}

		/// <summary>
		/// The whole tree is stored as one entry under this fixed key.
		/// </summary>
		private const string TreeCacheKey = "0";
		static object syncObj = new object();
		private static KRIndustryDataManager instance;
        /// <summary>
        /// Keyed by AccountId; GetKeywordCache adds entries and nothing in this class removes them.
        /// </summary>
        private Dictionary<long, KRCache<KRUserResult[]>> keywordCacheDic;
        private Dictionary<long, KRCache<KRUserNode[]>> treeCacheDic;

		/// <summary>
		/// Double-checked locking on syncObj ensures only one instance is built, even if several
		/// threads ask first.
		/// </summary>
		public static KRIndustryDataManager Instance
		{
			get
			{
				if (instance == null) {
					lock (syncObj) {
						if (instance == null) {
							instance = new KRIndustryDataManager();
						}
					}
				}
				return instance;
			}
		}

        
		private KRIndustryDataManager()
		{
            keywordCacheDic = new Dictionary<long, KRCache<KRUserResult[]>>();
            treeCacheDic = new Dictionary<long, KRCache<KRUserNode[]>>();
		}

		/// <summary>
		/// Cache first, then the online service, then the result is stored when it is not null.
		/// Cache failures are logged and never stop the online call.
		/// </summary>
		public override KRUserResult[] GetKRUserResults(SEMAccountBase account, KRUserQuery query)
		{
			// Both locals keep their initial values until the storing step, so that step always
			// looks up the cache and hashes the query again.
			KRCache<KRUserResult[]> currentKeywordCache = null;
			string queryHashString = string.Empty;
            KRUserResult[] results = null;

			// 先找缓存
			try {
				// A miss, including a lookup that threw, falls through to the online request.
				if (GetKRUserResultsFromCache(account, query, out results)) {
                    return results;
				}
			}
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                results = null;
            }
			
            // 再找在线服务
			ResetCancel();
            // This call sits outside any try, so an online failure propagates to the caller and
            // nothing is cached.
            results = PhoenixOnlineService.OnlineService.GetKRByIndustry(account, query);

            // 最后缓存结果
			try {
				if (currentKeywordCache == null) {
					currentKeywordCache = GetKeywordCache(account);
				}

				if (string.IsNullOrEmpty(queryHashString)) {
					queryHashString = GetMd5Hash(query.GetHashString());
				}

				// A null result is not cached, so the next call with the same query goes online
				// again.
				if (results != null && currentKeywordCache != null && !string.IsNullOrEmpty(queryHashString)) {
					currentKeywordCache.Set(queryHashString, results);
				}
			} catch (Exception e) {
				ExceptionHandler.LogError(e);
			}

			return results;
		}

        /// <summary>
        /// Returns true only when the account's cache exists and holds an entry for the MD5 of
        /// query.GetHashString(). The call creates the account's cache if it is missing. Exceptions
        /// are logged and reported as a miss, with results set to null.
        /// </summary>
        public bool GetKRUserResultsFromCache(SEMAccountBase account, KRUserQuery query, out KRUserResult[] results)
        {
            KRCache<KRUserResult[]> currentKeywordCache = null;
            string queryHashString = string.Empty;

            try
            {
                currentKeywordCache = GetKeywordCache(account);
                queryHashString = GetMd5Hash(query.GetHashString());

                if (currentKeywordCache != null && currentKeywordCache.TryGet(queryHashString, out results))
                {
                    return true;
                }

                results = null;
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                results = null;
                return false;
            }
        }

		public KRUserNode[] GetIndustryCategory(SEMAccountBase account)
		{
			KRCache<KRUserNode[]> currentTreeCache;
			string currentTreeCacheKey = TreeCacheKey;
			KRUserNode[] industryCategory;

			// 首先找缓存
			try {
				currentTreeCache = GetTreeCache(account);

				if (currentTreeCache != null && currentTreeCache.TryGet(currentTreeCacheKey, out industryCategory)) {
                    // A cached tree counts as current when it is null, empty, or has a first node
                    // with a non-empty Path. Otherwise the tree cache is cleared along with its
                    // persisted data, and control falls through to the online request, which
                    // reuses the same cache instance for the store.
                    if (industryCategory == null || industryCategory.Length <= 0 || !string.IsNullOrEmpty(industryCategory[0].Path)) {
                        return industryCategory;
                    }
                    // old cache, NOT latest, needs refreshInfo...
                    ClearCache(account, IndustryCacheType.Tree, true);
				}
			} catch (Exception e) {
				ExceptionHandler.LogError(e);
				currentTreeCache = null;
			}

			// 其次，依赖OnlineService
			ResetCancel();
			industryCategory = PhoenixOnlineService.OnlineService.GetIndustryCategory(account);

			// 最后在结果不为空的情况下缓存结果
			if (industryCategory != null) {
				try {
					if (currentTreeCache == null) {
						currentTreeCache = GetTreeCache(account);
					}

					if (currentTreeCache != null) {
						// Stored with an explicit expiry from GetTreeExpireTime, which is the next
						// local midnight.
						currentTreeCache.Set(currentTreeCacheKey, industryCategory, GetTreeExpireTime());
					}
				} catch (Exception e) {
					ExceptionHandler.LogError(e);
				}
			}

			return industryCategory;
		}

		/// <summary>
		/// Persists the keyword cache first, then the tree cache. Each step already logs its own
		/// errors.
		/// </summary>
		public void PersistCache(SEMAccountBase account)
		{
			try {
				PersistCache(account, IndustryCacheType.Keyword);
				PersistCache(account, IndustryCacheType.Tree);
			} catch (Exception e) {
				ExceptionHandler.LogError(e);
			}
		}
		
        public void ClearCache(SEMAccountBase account, bool clearPersistentData)
		{
            ClearCache(account, IndustryCacheType.Keyword, clearPersistentData);
            ClearCache(account, IndustryCacheType.Tree, clearPersistentData);
		}

        /// <summary>
        /// Passes createIfNotExists false, so an account with no cache yet is skipped rather than
        /// given an empty one. The cleared cache object stays registered in its dictionary.
        /// </summary>
        public void ClearCache(SEMAccountBase account, IndustryCacheType cacheType, bool clearPersistentData)
        {
            try
            {
                object cache;

                switch (cacheType)
                {
                    case IndustryCacheType.Keyword:
                        cache = GetKeywordCache(account, false);
                        if (cache != null)
                            ((KRCache<KRUserResult[]>)cache).Clear(clearPersistentData);
                        break;
                    case IndustryCacheType.Tree:
                        cache = GetTreeCache(account, false);
                        if (cache != null)
                            ((KRCache<KRUserNode[]>)cache).Clear(clearPersistentData);
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
        }

        private KRCache<KRUserResult[]> GetKeywordCache(SEMAccountBase account)
		{
			return GetKeywordCache(account, true);
		}

		/// <summary>
		/// Returns null for a null account. A null from KRCache.CreateInstance is stored as well,
		/// so later lookups for that account return that null without trying to create the cache
		/// again.
		/// </summary>
		private KRCache<KRUserResult[]> GetKeywordCache(SEMAccountBase account, bool createIfNotExists)
		{
			if (account == null) {
				return null;
			}
            KRCache<KRUserResult[]> cacheInstance;

			if (this.keywordCacheDic.TryGetValue(account.AccountId, out cacheInstance)) {
				return cacheInstance;
			} else if (createIfNotExists) {
                // Each account gets its own folder, named by its AccountId, under the keyword
                // cache root; for example, AccountId 123 gives a subfolder "123".
                cacheInstance = KRCache<KRUserResult[]>.CreateInstance(Path.Combine(FileCacheLocation.KRIndustryKeywordPath, account.AccountId.ToString()));
				this.keywordCacheDic[account.AccountId] = cacheInstance;
				return cacheInstance;
			} else {
				return null;
			}
		}

        private KRCache<KRUserNode[]> GetTreeCache(SEMAccountBase account)
		{
			return GetTreeCache(account, true);
		}

        private KRCache<KRUserNode[]> GetTreeCache(SEMAccountBase account, bool createIfNotExists)
		{
			if (account == null) {
				return null;
			}
            KRCache<KRUserNode[]> cacheInstance;

			if (this.treeCacheDic.TryGetValue(account.AccountId, out cacheInstance)) {
				return cacheInstance;
			} else if (createIfNotExists) {
                cacheInstance = KRCache<KRUserNode[]>.CreateInstance(Path.Combine(FileCacheLocation.KRIndustryTreePath, account.AccountId.ToString()));
				this.treeCacheDic[account.AccountId] = cacheInstance;
				return cacheInstance;
			} else {
                return null;
			}
		}

		private DateTime GetTreeExpireTime()
		{
			return DateTime.Today.AddDays(1);
		}
        
		private void PersistCache(SEMAccountBase account, IndustryCacheType cacheType)
		{
			try {
				object cache;

				switch (cacheType) {
					case IndustryCacheType.Keyword:
						cache = GetKeywordCache(account, false);
						if (cache != null)
							((KRCache<KRUserResult[]>)cache).PersistAllCacheData();
						break;
					case IndustryCacheType.Tree:
						cache = GetTreeCache(account, false);
						if (cache != null)
							((KRCache<KRUserNode[]>)cache).PersistAllCacheData();
						break;
				}
			} catch (Exception e) {
				ExceptionHandler.LogError(e);
			}
		}

		/// <summary>
		/// Produces the 32-character lowercase hex form of the 16-byte MD5 digest; the "x2" format
		/// writes each byte as two digits, so 0x0A becomes "0a". Input bytes come from
		/// Encoding.Default, so the key depends on that encoding.
		/// </summary>
		private string GetMd5Hash(string input)
		{
			MD5 md5Hasher = MD5.Create();
			byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));
			StringBuilder sBuilder = new StringBuilder();
			for (int i = 0; i < data.Length; i++) {
				sBuilder.Append(data[i].ToString("x2"));
			}
			return sBuilder.ToString();
		}

		/// <summary>
		/// Both Cancel and ResetCancel forward to the shared online service. The two read paths
		/// call ResetCancel just before their online request.
		/// </summary>
		public void Cancel()
		{
			OnlineService.Cancel();
		}

		public void ResetCancel()
		{
			OnlineService.ResetCancel();
		}
	}
}
