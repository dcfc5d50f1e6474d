/*
 * Fetches recommended keyword results for a given SEM object and query through the online service,
 * and caches them per object–query pair. KRDataManagerBase gives subclasses a query factory and an
 * abstract lookup. SpecificKRQueryDataManager is a lazily created single instance. Its
 * GetSpecificKRQuery checks the cache, calls the service on a miss and stores the result, while
 * ClearCache drops every entry by setting the cache to null.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KR;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KR
{
    public abstract class KRDataManagerBase
    {
        public KRUserQuery CreateKRUserQuery()
        {
            return new KRUserQuery();
        }
        public abstract KRUserResult[] GetKRUserResults(SEMAccountBase account, KRUserQuery query);
    }

    //获取指定ACTION的推荐词
    public class SpecificKRQueryDataManager : KRDataManagerBase
    {
        /// <summary>
        /// Created on the first access to Instance, using a double-checked lock on the static
        /// syncObj.
        /// </summary>
        private static SpecificKRQueryDataManager instance;
        public static SpecificKRQueryDataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new SpecificKRQueryDataManager();
                        }
                    }
                }
                return instance;
            }
        }
        public override KRUserResult[] GetKRUserResults(SEMAccountBase account, KRUserQuery query)
        {
            return null;
        }
        public KRUserResult[] GetSpecificKRQuery(SEMAccountBase account, KRUserQuery query, SEMObjectBase semObject)
        {
            // The key is a struct compared field by field with each type's Equals, so cache hits
            // depend on how SEMObjectBase and KRUserQuery define equality.
            KeyValuePair<SEMObjectBase, KRUserQuery> dataFilter = new KeyValuePair<SEMObjectBase, KRUserQuery>(semObject, query);
            // The cache is read under the lock, but the service is called outside it, so two threads
            // can both miss and both call the service. Only the first result is stored, but each
            // caller gets its own result back.
            lock (this)
            {
                // Copied into a local because ClearCache may have set the field to null.
                Dictionary<KeyValuePair<SEMObjectBase, KRUserQuery>, KRUserResult[]> cache = SpecificKRQueryCache;
                KRUserResult[] cachedResults;
                if (cache != null && cache.TryGetValue(dataFilter, out cachedResults))
                {
                    return cachedResults;
                }
            }
            KRUserResult[] krUserResults = OnlineService.GetSpecificKRQuery(account, query, semObject);
            lock (this)
            {
                // Rebuilds the dictionary after ClearCache has set it to null.
                if (SpecificKRQueryCache == null)
                {
                    SpecificKRQueryCache = new Dictionary<KeyValuePair<SEMObjectBase, KRUserQuery>, KRUserResult[]>();
                }
                if (!SpecificKRQueryCache.ContainsKey(dataFilter))
                {
                    SpecificKRQueryCache.Add(dataFilter, krUserResults);
                }
            }
            return krUserResults;
        }
        public void ClearCache()
        {
            try
            {
                // Because the field is set to null instead of emptied, every reader in
                // GetSpecificKRQuery checks for null before using it.
                SpecificKRQueryCache = null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }
        private Dictionary<KeyValuePair<SEMObjectBase, KRUserQuery>, KRUserResult[]> SpecificKRQueryCache
            = new Dictionary<KeyValuePair<SEMObjectBase, KRUserQuery>, KRUserResult[]>();
        /// <summary>
        /// Static, so it exists before Instance first runs. It guards only the creation of the
        /// instance; cache access locks on the instance itself.
        /// </summary>
        private static object syncObj = new object();
    }
}
