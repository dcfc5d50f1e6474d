/*
 * Caches keyword-research results from the online service in one shared instance. Seed-keyword
 * results and suggestion lists are kept in two maps keyed by request key, and each map is paired
 * with a map of last-access times. A cache hit refreshes the time. A miss calls the service,
 * evicts the least recently touched key once 20 entries exist, and stores the new value.
 * GetKRResultAndSuggest fills both maps from one call. Failures are logged and returned as null
 * plus an error message trimmed from the service's first failed-object message. A separate
 * per-group cache of FC keywords is emptied whenever NeedDownloadFCCamps reports campaigns to
 * download.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Beidou.Manager
{
    public class BeidouKRManager
    {
        /// <summary>
        /// Single shared instance, created lazily by the Manager property.
        /// </summary>
        private static BeidouKRManager manager;
        /// <summary>
        /// Seed-keyword results per request key; it holds at most 20 keys, and eviction is driven
        /// by dicKRUpdateTime.
        /// </summary>
        private Dictionary<BeidouKRRequestKey, BeidouKRResult[]> dicKRResult;
        /// <summary>
        /// Last access time for each key in dicKRResult; both maps gain and lose keys together, and
        /// the key with the smallest time is the one evicted.
        /// </summary>
        private Dictionary<BeidouKRRequestKey, DateTime> dicKRUpdateTime;
        /// <summary>
        /// Suggestion lists per request key, bounded at 20 keys like dicKRResult and paired with
        /// dicKRSuggestionUpdateTime in the same way.
        /// </summary>
        private Dictionary<BeidouKRRequestKey, string[]> dicKRSuggestion;
        private Dictionary<BeidouKRRequestKey, DateTime> dicKRSuggestionUpdateTime;
        /// <summary>
        /// FC keywords per group id; GetFCKws fills it with no size bound, and only
        /// NeedDownloadFCCamps clears it.
        /// </summary>
        private Dictionary<long, FCKeyword> FCKws = new Dictionary<long, FCKeyword>();

        /// <summary>
        /// Protected so callers go through Manager; the four cache maps start empty.
        /// </summary>
        protected BeidouKRManager()
        {
            dicKRResult = new Dictionary<BeidouKRRequestKey, BeidouKRResult[]>();
            dicKRUpdateTime = new Dictionary<BeidouKRRequestKey, DateTime>();
            dicKRSuggestion = new Dictionary<BeidouKRRequestKey, string[]>();
            dicKRSuggestionUpdateTime = new Dictionary<BeidouKRRequestKey, DateTime>();
        }

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// building an instance.
        /// </summary>
        public static BeidouKRManager Manager
        {
            get
            {
                if (manager == null)
                {
                    lock (classLock)
                    {
                        if (manager == null)
                        {
                            manager = new BeidouKRManager();
                        }
                    }
                }
                return manager;
            }
        }

        /// <summary>
        /// Static field initializers run before the getter can be used, so this lock exists on the
        /// first call to Manager even though it is declared after it.
        /// </summary>
        private static readonly object classLock = new object();

        /// <summary>
        /// 判断是否需要获取关键词结果
        /// 1.没有获取关键词结果
        /// 2.没有获取建议关键词结果
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool NeedGetKRFromAPI(BeidouKRRequestKey key)
        {
            // True when either cache lacks the key; the suggestion side is tested through
            // dicKRSuggestionUpdateTime, which gains and loses keys together with dicKRSuggestion.
            return (!dicKRResult.ContainsKey(key) || !dicKRSuggestionUpdateTime.ContainsKey(key));
        }

        /// <summary>
        /// 获取关键词查词结果
        /// </summary>
        /// <param name="key">请求字典键值</param>
        /// <param name="account">账户</param>
        /// <param name="user">PM</param>
        /// <param name="errorMessage">错误信息描述</param>
        /// <returns></returns>
        public BeidouKRResult[] GetKRResult(BeidouKRRequestKey key, SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = string.Empty;
            //当结果已经请求过，无需重新通过API获取，并且更新最近时间
            if (dicKRResult.ContainsKey(key))
            {
                // Touching the time on a hit makes this key the last candidate for eviction.
                lock (dicKRResult)
                {
                    dicKRUpdateTime[key] = DateTime.Now;
                }
                return dicKRResult[key];
            }

            BeidouKRResult[] result = null;
            try
            {
                // Only a successful service call reaches the caching below; an exception skips it,
                // so failures are not cached and the next call for the key asks the service again.
                result = BeidouOnlineService.OnlineService.GetKeywordBySeed(account, user, key);

                lock (dicKRResult)
                {
                    // Eviction happens only when the cache is full and the key is new. For
                    // example, with 20 keys cached, a 21st key drops the one with the earliest
                    // time and the count stays at 20; storing an existing key again just replaces
                    // its value.
                    if (dicKRResult.Count >= 20 && !dicKRResult.ContainsKey(key))
                    {
                        // Finds the minimum time, then the first entry carrying it; if several
                        // entries share that time, the one that Dictionary enumeration yields
                        // first is removed.
                        var oldestKey = dicKRUpdateTime.First(x => x.Value == dicKRUpdateTime.Values.Min()).Key;
                        dicKRResult.Remove(oldestKey);
                        dicKRUpdateTime.Remove(oldestKey);
                    }
                    //添加结果
                    dicKRResult[key] = result;
                    dicKRUpdateTime[key] = DateTime.Now;
                }             
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                // Prefers the first failed-object message over the exception text. Only the part
                // after the first "_code" is kept, and every "_content" is removed; for example
                // "a_code42_contentx" becomes "42x".
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string message = ex.FailedObjectMessages.ElementAt(0).Value;
                    if (message.Contains("_code"))
                    {
                        var sp = message.IndexOf("_code");
                        message = message.Substring(sp + 5);
                    }
                    if (message.Contains("_content"))
                    {
                        message = message.Replace("_content", "");
                    }
                    errorMessage = message;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                // A null return signals failure, and errorMessage carries the reason.
                return null;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and its message is passed back unchanged.
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }
            return result;
        }

        /// <summary>
        /// 获取关键词相似词
        /// </summary>
        /// <param name="key">请求字典键值</param>
        /// <param name="account">账户</param>
        /// <param name="user">PM</param>
        /// <param name="errorMessage">错误信息描述</param>
        /// <returns></returns>
        public string[] GetKRSuggestion(BeidouKRRequestKey key, SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = string.Empty;
            //当结果已经请求过，无需重新通过API获取，并且更新最近时间
            if (dicKRSuggestion.ContainsKey(key))
            {
                // Same caching scheme as GetKRResult, applied to the suggestion map and its time
                // map.
                lock (dicKRSuggestion)
                {
                    dicKRSuggestionUpdateTime[key] = DateTime.Now;
                }
                return dicKRSuggestion[key];
            }

            string[] result = null;
            try
            {
                result = BeidouOnlineService.OnlineService.GetKeywordSuggestionBySeed(account, user, key);
   
                lock (dicKRSuggestion)
                {
                    // Bounded at 20 keys like the result cache; the earliest-touched suggestion
                    // key is dropped to make room for a new one.
                    if (dicKRSuggestion.Count >= 20 && !dicKRSuggestion.ContainsKey(key))
                    {
                        var oldestKey = dicKRSuggestionUpdateTime.First(x => x.Value == dicKRSuggestionUpdateTime.Values.Min()).Key;
                        dicKRSuggestion.Remove(oldestKey);
                        dicKRSuggestionUpdateTime.Remove(oldestKey);
                    }
                    //添加结果
                    dicKRSuggestion[key] = result;
                    dicKRSuggestionUpdateTime[key] = DateTime.Now;
                }

            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                // The error text is trimmed the same way as in GetKRResult.
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string message = ex.FailedObjectMessages.ElementAt(0).Value;
                    if (message.Contains("_code"))
                    {
                        var sp = message.IndexOf("_code");
                        message = message.Substring(sp + 5);
                    }
                    if (message.Contains("_content"))
                    {
                        message = message.Replace("_content", "");
                    }
                    errorMessage = message;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }
            return result;
        }

        /// <summary>
        /// 获取关键词查词与相似词，一次请求API
        /// </summary>
        /// <param name="key"></param>
        /// <param name="account"></param>
        /// <param name="user"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public BeidouKRResponse GetKRResultAndSuggest(BeidouKRRequestKey key, SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = string.Empty;
            //当结果已经请求过，无需重新通过API获取，并且更新最近时间
            if (dicKRResult.ContainsKey(key) && dicKRSuggestion.ContainsKey(key))
            {
                // A hit needs both parts cached; both times are then refreshed, and a new response
                // object is built around the cached arrays.
                lock (dicKRResult)
                {
                    dicKRUpdateTime[key] = DateTime.Now;
                }
                lock (dicKRSuggestion)
                {
                    dicKRSuggestionUpdateTime[key] = DateTime.Now;
                }
                return new BeidouKRResponse() { RecommWords = dicKRResult[key], RelatedWords = dicKRSuggestion[key] };
            }

            BeidouKRResponse response = null;
            try
            {
                // One service call supplies both parts, which are stored under the same key in the
                // two caches, each with its own eviction check.
                response = BeidouOnlineService.OnlineService.GetKeywordAndSuggestBySeed(account, user, key);

                lock (dicKRResult)
                {
                    if (dicKRResult.Count >= 20 && !dicKRResult.ContainsKey(key))
                    {
                        var oldestKey = dicKRUpdateTime.First(x => x.Value == dicKRUpdateTime.Values.Min()).Key;
                        dicKRResult.Remove(oldestKey);
                        dicKRUpdateTime.Remove(oldestKey);
                    }
                    //添加结果
                    dicKRResult[key] = response.RecommWords;
                    dicKRUpdateTime[key] = DateTime.Now;
                }

                // Suggestions are stored in a second, separately locked step after the results.
                lock (dicKRSuggestion)
                {
                    if (dicKRSuggestion.Count >= 20 && !dicKRSuggestion.ContainsKey(key))
                    {
                        var oldestKey = dicKRSuggestionUpdateTime.First(x => x.Value == dicKRSuggestionUpdateTime.Values.Min()).Key;
                        dicKRSuggestion.Remove(oldestKey);
                        dicKRSuggestionUpdateTime.Remove(oldestKey);
                    }
                    //添加结果
                    dicKRSuggestion[key] = response.RelatedWords;
                    dicKRSuggestionUpdateTime[key] = DateTime.Now;
                }
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string message = ex.FailedObjectMessages.ElementAt(0).Value;
                    if (message.Contains("_code"))
                    {
                        var sp = message.IndexOf("_code");
                        message = message.Substring(sp + 5);
                    }
                    if (message.Contains("_content"))
                    {
                        message = message.Replace("_content", "");
                    }
                    errorMessage = message;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }
            return response;
        }

        #region FC相关API
        /// <summary>
        /// 判断是否需要下载明星商品计划
        /// </summary>
        /// <param name="account"></param>
        /// <param name="camps"></param>
        /// <returns></returns>
        public bool NeedDownloadFCCamps(SEMAccountBase account, out BeidouFCBase[] camps)
        {
            // Delegates the decision and the camps output to BeidouVTRTManager; when a download is
            // needed, the FC keyword cache is emptied so that GetFCKws fetches again for every
            // group.
            bool result = BeidouVTRTManager.Manager.NeedDownloadFCCampsForAll(account, out camps);
            if(result)
            {
                FCKws.Clear();
            }
            return result;
        }

        /// <summary>
        /// 判断是否需要下载明星商品关键词
        /// 在Dictionary中没有这个groupId时可以下载
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="kws"></param>
        /// <returns></returns>
        public bool NeedDownloadFCKws(long groupId, out FCKeyword kws)
        {
            kws = null;
            // A cached group returns false with its keywords in kws; otherwise kws stays null and
            // true is returned.
            if(FCKws.ContainsKey(groupId))
            {
                kws = FCKws[groupId];
                return false;
            }
            return true;
        }

        /// <summary>
        /// 通过groupId获取明星商品的关键词
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="account"></param>
        /// <param name="user"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public FCKeyword GetFCKws(long groupId, SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = string.Empty;
            // A cache hit returns without a service call, and errorMessage stays empty.
            if (FCKws.ContainsKey(groupId))
            {
                return FCKws[groupId];
            }

            FCKeyword[] fcKws = null;
            try
            {
                // Requests a single group id, then caches and returns the first element of the
                // reply.
                fcKws = BeidouOnlineService.OnlineService.GetFCKeywordByUnitIds(account, user, new long[] { groupId });
                FCKws.Add(groupId, fcKws[0]);
                return fcKws[0];
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                // The error text is trimmed as in GetKRResult; any failure returns null and leaves
                // the group uncached.
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string message = ex.FailedObjectMessages.ElementAt(0).Value;
                    if (message.Contains("_code"))
                    {
                        var sp = message.IndexOf("_code");
                        message = message.Substring(sp + 5);
                    }
                    if (message.Contains("_content"))
                    {
                        message = message.Replace("_content", "");
                    }
                    errorMessage = message;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }
        }
        #endregion
    }
}
