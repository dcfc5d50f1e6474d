/*
 * Serves seed-word keyword suggestions from the online service and remembers each answer in
 * memory, keyed by query.GetHashString(). Nothing is written to disk, and this class sets no size
 * limit or expiry, so entries live until ClearCache replaces the dictionary.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.KR;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KR
{
	public class KRKeywordDataManager : KRDataManagerBase
    {
        static object syncObj = new object();
        private static KRKeywordDataManager instance;
        private Dictionary<string, KRUserResult[]> krQueryCache = new Dictionary<string, KRUserResult[]>();

        public static KRKeywordDataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new KRKeywordDataManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// A hit returns the stored array as is, which may be null, because null results are cached
        /// too.
        /// </summary>
        public override KRUserResult[] GetKRUserResults(SEMAccountBase account, KRUserQuery query)
        {
            string suggestWord = query.GetHashString();
            if (krQueryCache != null && krQueryCache.Count > 0 && krQueryCache.ContainsKey(suggestWord)) {
                return krQueryCache[suggestWord];
            }

            KRUserResult[] results;
            // Exactly one seed keyword uses the single-word request; any other length, including
            // zero, uses the multi-word request.
            if (query.UserSeed.Keyword.Length == 1) {
                results = PhoenixOnlineService.OnlineService.GetKRBySeedWord(account, query);
            } else {
                results = PhoenixOnlineService.OnlineService.GetKRByMultiSeedWord(account, query);
            }
            krQueryCache.Add(suggestWord, results);
            return results;
        }

        public void ClearCache()
        {
            try
            {
                krQueryCache = new Dictionary<string, KRUserResult[]>();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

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
