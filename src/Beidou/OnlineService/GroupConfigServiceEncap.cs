/*
 * Pushes ad-group settings for one user and account to a remote group-configuration service:
 * region, excluded IPs, targeting, sites, trades, keywords, excluded people and prices. The
 * constructor builds a single proxy with the auth header and timeout. Every method runs its
 * request through CommonUtil.DoProcedureCall and then reads the response header from that same
 * proxy. Single-group setters send one request and attribute any failure to the group. List
 * methods split their input into batches of 500, gather per-object failures and message lines
 * across all batches, and throw one SEMObject exception at the end if anything failed. Price
 * updates split items by whether Price has a value, apply added prices before removed ones, and
 * share one failure map across both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;

using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Shared;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.OnlineService
{
    /// <summary>
    /// An instance keeps mutable proxy state, so it should serve one call at a time. Each method
    /// trusts that service.ResHeaderValue still belongs to its own request when it reads it right
    /// after the call, and a second call running on the same instance could replace that header in
    /// between.
    /// </summary>
    public class GroupConfigServiceEncap
    {
        private const string SYS_ERROR = "_sys";
        private const string USER_ERROR = "_user";
        private const string PARAMS_ERROR = "_params";
        private const string PARAM_ERROR = "_param";

        public const string ERROR_CODE = "_code";
        public const string ERROR_CONTENT = "_content";

        private const string Prefix = "[";
        private const string Postfix = "]";

        /// <summary>
        /// These values are set only by the constructor. _user and _account go into the auth
        /// header, which is built once in GetService. _account is also handed to
        /// CheckResHeaderAndThrow, and _timeout is copied onto the proxy.
        /// </summary>
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;

        /// <summary>
        /// This is the one proxy behind every method. Its ResHeaderValue reflects the most recent
        /// request only, which is why each method reads it immediately after its own call and
        /// before sending anything else.
        /// </summary>
        private GroupConfigService service;

        /// <summary>
        /// Optional callback that stays null unless a caller assigns it. Only AddQT, UpdateQT and
        /// DeleteQT raise it, once per batch, and each time it receives the words of that batch
        /// that have no failure entry yet.
        /// </summary>
        public Action<IEnumerable<SEMObjectBase>> ProgressChanged;

        /// <summary>
        /// Maximum objects per request for the batched methods. With 500 and 1203 items, the
        /// requests cover indexes 0-499, 500-999 and 1000-1202. Every batched loop steps its start
        /// index by one of these five fields.
        /// </summary>
        private int _MaxWordBatchNum = 500;
        private int _MaxSiteBatchNum = 500;
        private int _MaxTradeBatchNum = 500;
        private int _MaxIpBatchNum = 500;
        private int _MaxExcludePeopleBatchNum = 500;

        /// <summary>
        /// Stores the settings and builds the proxy at once. Because GetService runs here, a null
        /// user makes construction itself throw ArgumentException, so no instance ever exists
        /// without a proxy.
        /// </summary>
        public GroupConfigServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;

            service = this.GetService();
        }

        /// <summary>
        /// Creates a new proxy, attaches the auth header produced by CommonUtil.GetAuthHeader from
        /// _user and _account, and applies _timeout. The header is set once, so the proxy keeps
        /// whatever credentials were present at construction time.
        /// </summary>
        private GroupConfigService GetService()
        {
            //如果没有设置用户，则无法创建service
            if (_user == null)
            {
                // The user is rejected before any proxy is created, so a missing user shows up
                // when the object is built rather than at its first service call.
                throw new ArgumentException();
            }

            GroupConfigService service = new GroupConfigService();
            service.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            service.Timeout = this._timeout;

            return service;
        }
        /// <summary>
        /// 设置推广区域
        /// </summary>
        /// <param name="group"></param>
        public virtual void SetRegionTarget(BeidouAdGroup group)
        {
            // The request's mode depends only on whether RegionTarget is null. Null is sent as
            // allRegion = true with no list. Any non-null array, even an empty one, is sent as
            // allRegion = false with one RegionItemType per region id.
            RegionConfigType config = null;

            //如果地域为空, 则传空
            if (group.RegionTarget == null)
            {
                config = new RegionConfigType() { allRegion = true, groupId = group.ID, regionList = null };
            }
            else
            {
                // Each id becomes an item with type 1, so RegionTarget {3, 7} yields two items
                // with regionId 3 and 7. Nothing in this method catches errors. Exceptions from
                // the call or from CheckResHeaderAndThrow reach the caller directly, unlike
                // SetTargetInfo and SetSiteConfig, which wrap them.
                config = new RegionConfigType() { allRegion = false, groupId = group.ID, regionList = System.Array.ConvertAll(group.RegionTarget, delegate(int r) { return new RegionItemType() { regionId = r, type = 1 }; }) };
            }
            //调用webservice接口
            CommonUtil.DoProcedureCall(() => service.setRegionConfig(config));
            //检查操作是否成功
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { group }, service.ResHeaderValue, _account);
        }
        /// <summary>
        /// 设置排除IP
        /// </summary>
        /// <param name="group"></param>
        public virtual void SetExcludeIPs(BeidouAdGroup group)
        {
            //添加操作
            ExcludeIpType config = new ExcludeIpType() { excludeIp = GetUpdateValue(group.ExcludeIp), groupId = group.ID };
            //更新操作
            CommonUtil.DoProcedureCall(() => service.setExcludeIp(config));
            //检查操作是否成功
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { group }, service.ResHeaderValue, _account);
        }
        /// <summary>
        /// 设置推广定向(人群定向[惠生活], 移动媒体定向, 关键词工具定向).
        /// 只能传入一种定向
        /// </summary>
        /// <param name="group"></param>
        public virtual void SetTargetInfo(BeidouAdGroup group, IEnumerable<BeidouGroupTargetBase> objects)
        {
            // Failures are gathered rather than thrown on the spot, so every error leaves as one
            // SEMObjectOnlineServiceException. Only the group is ever added as a key, so this map
            // holds at most one entry.
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>();
            StringBuilder allErrorInfo = new StringBuilder(1024);

            try
            {
                // GetAPITargetInfoType builds the request from the given target objects. It runs
                // inside the try, so an exception while building it is recorded against the group
                // just like a service failure.
                TargetInfoType config = group.GetAPITargetInfoType(objects);

                CommonUtil.DoProcedureCall(() => service.setTargetInfo(config));

                // CheckResHeaderAndThrow receives the group as the object to blame. Any exception
                // it raises is caught just below and turned into the group's failure entry and
                // message line.
                ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { group }, service.ResHeaderValue, _account);
            }
            catch (SoapHeaderException he)
            {
                ExceptionHandler.LogError(he);

                // The message line carries the SOAP fault code parsed from he.Code.Name, while the
                // group's map entry uses code -1 with the same message. A fault code whose name is
                // not numeric makes int.Parse throw FormatException out of this handler.
                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), he.Message));
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, he.Message));
            }
            catch (Exception e)
            {
                // Every other exception, including one from building the request, is logged and
                // recorded with code -1 plus the exception's own message.
                ExceptionHandler.LogError(e);

                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, e.Message));
            }

            // Because each catch appends its line after a \r\n separator, a single failure leaves
            // exactly that one line once the first two characters are removed.
            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // The exception carries both the map from the group to its message and the
                // combined text built from allErrorInfo.
                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 设置推广网站
        /// </summary>
        /// <param name="group"></param>
        public virtual void SetSiteConfig(BeidouAdGroup group, IEnumerable<SEMObjectBase> sites, IEnumerable<SEMObjectBase> trades)
        {
            // Uses the same single-request pattern as SetTargetInfo: at most one failure entry,
            // keyed by the group, and one exception thrown at the end.
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>();
            StringBuilder allErrorInfo = new StringBuilder(1024);

            try
            {
                // GetAPISiteConfigType receives the sites and null as its second argument, so the
                // request is built from the sites argument alone.
                SiteConfigType config = group.GetAPISiteConfigType(sites, null);

                CommonUtil.DoProcedureCall(() => service.setSiteConfig(config));

                ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { group }, service.ResHeaderValue, _account);
            }
            catch (SoapHeaderException he)
            {
                ExceptionHandler.LogError(he);

                // Unlike SetTargetInfo, both the message line and the map entry use code -1 here.
                // The SOAP fault code is never parsed, so this handler cannot fail on a
                // non-numeric code.
                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, he.Message));
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, he.Message));
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);

                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, e.Message));
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加精确关键词
        /// </summary>
        /// <param name="qts"></param>
        public virtual void AddQT(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouQTWord> allQtWords = qts.Cast<BeidouQTWord>().ToList();
            // The input is held in two views: allQtWords, typed, is used to build requests, and
            // allQtWordsBase is used for failure bookkeeping. Both keep input order, so index i is
            // the same word in each. A non-BeidouQTWord element makes the Cast above throw
            // InvalidCastException before anything is sent.
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            // One buffer serves every batch. Each recorded failure adds a line to it, and the
            // finished text becomes the exception message.
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // The loop advances by _MaxWordBatchNum, and qts.Count() is evaluated again on each
            // check. Empty input skips the loop, so the method returns without sending a request
            // or throwing.
            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxWordBatchNum + startIdx)
            {
                Action action = null;
                // endIdx is exclusive. For 1203 words the last batch has startIdx 1000 and endIdx
                // Math.Min(1500, 1203) = 1203, so GetRange(1000, 203) takes the remaining words.
                int endIdx = Math.Min(startIdx + _MaxWordBatchNum, qts.Count());

                try
                {
                    // action is reset to null at the top of each iteration, so this branch always
                    // runs and builds a delegate for the current batch.
                    if (action == null)
                    {
                        // The lambda captures the loop variables startIdx and endIdx themselves,
                        // not copies of them. It therefore sends the intended slice only if
                        // DoProcedureCall runs it before the loop advances. Each word is converted
                        // with ToAPIObject and the batch goes out as one array.
                        action = () => service.addKeyword(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    // A request that returns normally can still report per-item problems in its
                    // header. The start index and batch size passed here mark which slice of
                    // allQtWordsBase this request covered. Apart from the catches below, this is
                    // the only step that can add to failedObjects.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException he)
                {
                    // A SOAP fault fails the whole batch. One message line is added, and every
                    // word of the batch maps to the same text built from the fault code with an
                    // empty detail.
                    ExceptionHandler.LogError(he);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    // The same range as the request is used, so exactly the words that were sent
                    // are marked failed. Words from earlier batches keep their earlier result.
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    // Any other exception also fails the full batch, using code -1 and the
                    // exception message. The loop then moves on, so later batches are still
                    // attempted.
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }

                //前进进度条
                if (this.ProgressChanged != null)
                {
                    // This runs after the batch's failures are recorded, so the callback sees only
                    // this batch's successes: 500 sent with 3 failed yields 497. The Where is lazy
                    // and is checked against failedObjects when the callback enumerates it.
                    ProgressChanged(
                        allQtWords.GetRange(startIdx, endIdx - startIdx)
                                            .Cast<SEMObjectBase>()
                                            .Where(x => !failedObjects.Keys.Contains(x))
                    );
                }
            }

            // This check runs only after every batch has been tried, so a partial success is
            // possible. Words in batches that worked stay applied even though the method throws.
            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // The create exception lists just the failed words, with null as its second
                // argument, plus the joined message text.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 更新精确关键词
        /// </summary>
        /// <param name="qts"></param>
        public virtual void UpdateQT(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouQTWord> allQtWords = qts.Cast<BeidouQTWord>().ToList();
            // The base-typed copy preserves input order, so a batch range taken from it lines up
            // with the words sent to setKeyword.
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Batching is identical to AddQT. With 1001 words there are three requests, of 500,
            // 500 and 1 words.
            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxWordBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxWordBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // The batch goes to setKeyword. Words sent in earlier batches stay updated
                        // even when a later batch fails, and those failed words are reported
                        // without touching the successful ones.
                        action = () => service.setKeyword(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    // Per-item results from the header are mapped back through the same start
                    // index and batch size as in AddQT.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException he)
                {
                    ExceptionHandler.LogError(he);

                    // The fault-code message line is shared by the whole batch, and each word in
                    // the range gets its own identical map entry on the next lines.
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }

                //前进进度条
                if (this.ProgressChanged != null)
                {
                    // Progress is reported per batch, excluding words already recorded as failed,
                    // so a caller's progress total never counts a failed update.
                    ProgressChanged(
                        allQtWords.GetRange(startIdx, endIdx - startIdx)
                                            .Cast<SEMObjectBase>()
                                            .Where(x => !failedObjects.Keys.Contains(x))
                    );
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Like AddQT, a failure is raised as SEMObjectOnlineServiceCreateException with a
                // null second argument.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除精确关键词
        /// </summary>
        /// <param name="qts"></param>
        public virtual void DeleteQT(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouQTWord> allQtWords = qts.Cast<BeidouQTWord>().ToList();
            // Same two views as the other keyword methods. The base list drives failure lookup,
            // and the typed list drives the deleteKeyword request.
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxWordBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxWordBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch of words is removed with one deleteKeyword request. A failed
                        // batch leaves its words in place while earlier and later batches are
                        // still applied.
                        action = () => service.deleteKeyword(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    // Per-item failures reported in the header for this batch are folded into the
                    // same map and buffer as exception failures.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException he)
                {
                    ExceptionHandler.LogError(he);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }

                //前进进度条
                if (this.ProgressChanged != null)
                {
                    // Progress for deletions is reported the same way as for additions: the
                    // batch's words minus those with failure entries.
                    ProgressChanged(
                        allQtWords.GetRange(startIdx, endIdx - startIdx)
                                            .Cast<SEMObjectBase>()
                                            .Where(x => !failedObjects.Keys.Contains(x))
                    );
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Deletion failures raise SEMObjectOnlineServiceException, which takes no null
                // middle argument, instead of the create exception used by AddQT and UpdateQT.
                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加排除关键词
        /// </summary>
        /// <param name="qts"></param>
        public virtual void AddExcludeQT(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouExcludeWord> allQtWords = qts.Cast<BeidouExcludeWord>().ToList();
            // Batched like the keyword methods, with elements cast to BeidouExcludeWord. This
            // method raises no ProgressChanged callback, so callers only learn the outcome from
            // whether it throws.
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Batches step by _MaxWordBatchNum, shared with the keyword methods, so excluded words
            // are sent 500 at a time.
            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxWordBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxWordBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch is converted with ToAPIObject and sent in one
                        // addExcludeKeyword call.
                        action = () => service.addExcludeKeyword(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException he)
                {
                    ExceptionHandler.LogError(he);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception listing only the excluded words that failed.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除排除关键词
        /// </summary>
        /// <param name="qts"></param>
        public virtual void DeleteExcludeQT(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouExcludeWord> allQtWords = qts.Cast<BeidouExcludeWord>().ToList();
            // Any element that is not a BeidouExcludeWord stops the method at the Cast above,
            // before any request.
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxWordBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxWordBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch is removed through one deleteExcludeKeyword call. No progress
                        // callback is raised here either.
                        action = () => service.deleteExcludeKeyword(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException he)
                {
                    ExceptionHandler.LogError(he);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Unlike DeleteQT, this deletion reports failures with
                // SEMObjectOnlineServiceCreateException.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加排除IP
        /// </summary>
        /// <param name="qts"></param>
        public virtual void AddExcludeIP(IEnumerable<SEMObjectBase> qts)
        {
            //qt list
            List<BeidouExcludeIp> allQtWords = qts.Cast<BeidouExcludeIp>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存上传不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Excluded IPs are batched by _MaxIpBatchNum. The input is enumerated for counting on
            // every loop check, while the two lists made above fix the content that is sent.
            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxIpBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxIpBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // The batch of BeidouExcludeIp objects is converted and sent in one
                            // addExcludeIp call. This list-based method works alongside
                            // SetExcludeIPs, which instead sends the group's whole ExcludeIp array
                            // in one request.
                            service.addExcludeIp(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }
                    CommonUtil.DoProcedureCall(action);

                    // Header results for this batch are merged into the shared failure map and
                    // buffer, keyed by entries of allQtWordsBase.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allQtWordsBase, startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除排除IP
        /// </summary>
        /// <param name="qts"></param>
        public virtual void DeleteExcludeIP(IEnumerable<SEMObjectBase> qts)
        {
            // Elements must be BeidouExcludeIp. Otherwise ToList throws InvalidCastException
            // before any batch is sent.
            List<BeidouExcludeIp> allQtWords = qts.Cast<BeidouExcludeIp>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            //保存上传不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxIpBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxIpBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // Each batch of IPs is removed through one deleteExcludeIp call.
                            service.deleteExcludeIp(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allQtWordsBase, startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }

                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception, the same type used by AddExcludeIP.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加排除人群
        /// </summary>
        /// <param name="qts"></param>
        public virtual void AddExcludePeople(IEnumerable<SEMObjectBase> qts)
        {
            // Elements must be BeidouExcludePeople. The typed list builds the requests and the
            // base list keys the failures; both keep input order.
            List<BeidouExcludePeople> allQtWords = qts.Cast<BeidouExcludePeople>().ToList();
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Batches step by _MaxExcludePeopleBatchNum, so 1200 entries go out as requests of
            // 500, 500 and 200.
            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxExcludePeopleBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxExcludePeopleBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch is converted with ToAPIObject and sent in one
                        // addExcludePeople call.
                        action = () => service.addExcludePeople(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    // A SOAP fault marks every person in the batch as failed with the same
                    // fault-code message.
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // This method works alongside SetExcludePeople, which replaces a group's list in
                // one unbatched call. Here failures are reported per object rather than against a
                // group.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除排除人群
        /// </summary>
        /// <param name="qts"></param>
        public virtual void DeleteExcludePeople(IEnumerable<SEMObjectBase> qts)
        {
            // Same setup as AddExcludePeople, feeding deleteExcludePeople instead.
            List<BeidouExcludePeople> allQtWords = qts.Cast<BeidouExcludePeople>().ToList();
            List<SEMObjectBase> allQtWordsBase = new List<SEMObjectBase>(qts);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allQtWordsBase.Count);
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < qts.Count(); startIdx = _MaxExcludePeopleBatchNum + startIdx)
            {
                Action action = null;
                int endIdx = Math.Min(startIdx + _MaxExcludePeopleBatchNum, qts.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch is removed through one deleteExcludePeople call, and the
                        // slice matches the one used for failure marking below.
                        action = () => service.deleteExcludePeople(allQtWords.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo, allQtWordsBase,
                        startIdx, _MaxWordBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beiduQT in allQtWordsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beiduQT, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Deletion failures here raise the create exception, as in AddExcludePeople.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加推广网站
        /// </summary>
        /// <param name="sites"></param>
        public virtual void AddSites(IEnumerable<SEMObjectBase> sites)
        {
            //site list
            List<BeidouSite> allSites = sites.Cast<BeidouSite>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allSitesBase = new List<SEMObjectBase>(sites);
            //保存上传不成功的site
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allSitesBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Sites are batched by _MaxSiteBatchNum. The typed allSites list builds requests and
            // allSitesBase keys the failures.
            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // The batch of BeidouSite objects is converted with ToAPIObject and
                            // sent in one addSite call.
                            service.addSite(allSites.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }
                    CommonUtil.DoProcedureCall(action);

                    // The site batch size is passed on so that header results for this request map
                    // onto the right slice of allSitesBase.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allSitesBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    // A SOAP fault marks every site in the batch as failed, since the request as a
                    // whole was rejected.
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception listing only the sites that failed.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除推广网站
        /// </summary>
        /// <param name="sites"></param>
        public virtual void DeleteSites(IEnumerable<SEMObjectBase> sites)
        {
            // Elements must be BeidouSite. The two lists share input order so batch ranges line
            // up.
            List<BeidouSite> allSites = sites.Cast<BeidouSite>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allSitesBase = new List<SEMObjectBase>(sites);
            //保存上传不成功的site
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allSitesBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // Each batch of sites is removed through one deleteSite call.
                            service.deleteSite(allSites.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }

                    CommonUtil.DoProcedureCall(action);
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allSitesBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Site deletion failures raise SEMObjectOnlineServiceException, matching DeleteQT.
                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 添加排除站点
        /// </summary>
        /// <param name="sites"></param>
        public virtual void AddExcludeSites(IEnumerable<SEMObjectBase> sites)
        {
            //site list
            List<BeidouExcludeSite> allSites = sites.Cast<BeidouExcludeSite>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allSitesBase = new List<SEMObjectBase>(sites);
            //保存上传不成功的site
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allSitesBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Excluded sites use the same batch size as sites. Elements must be BeidouExcludeSite.
            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // Each batch goes out as one addExcludeSite call.
                            service.addExcludeSite(allSites.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allSitesBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除排除站点
        /// </summary>
        /// <param name="sites"></param>
        public virtual void DeleteExcludeSites(IEnumerable<SEMObjectBase> sites)
        {
            // Elements must be BeidouExcludeSite. The base list here is named allSiteBase and
            // plays the same bookkeeping role.
            List<BeidouExcludeSite> allSites = sites.Cast<BeidouExcludeSite>().ToList();
            //相当于强制类型转换
            List<SEMObjectBase> allSiteBase = new List<SEMObjectBase>(sites);
            //保存上传不成功的site
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allSiteBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            // Each batch of excluded sites is removed through one
                            // deleteExcludeSite call.
                            service.deleteExcludeSite(allSites.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                        };
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allSiteBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouSite in allSiteBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSiteBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Deletion failures raise SEMObjectOnlineServiceException.
                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }

        /// <summary>
        /// 添加推广行业
        /// </summary>
        /// <param name="trades"></param>
        public virtual void AddTrades(IEnumerable<SEMObjectBase> trades)
        {
            //过滤无效行业
            List<BeidouTrade> filterTrades = BeidouUtility.getAvailbleTradeWithOutPrice(trades.Cast<BeidouTrade>().ToList());

            // The bookkeeping list is built from the filtered trades, so its indexes match
            // filterTrades. Trades that getAvailbleTradeWithOutPrice leaves out are never sent and
            // never show up in failedObjects.
            List<SEMObjectBase> allTradesBase = new List<SEMObjectBase>(filterTrades.Cast<SEMObjectBase>());
            //保存上传不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allTradesBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Counting uses filterTrades.Count, a List property, so the input sequence is not
            // enumerated again on each loop check.
            for (int startIdx = 0; startIdx < filterTrades.Count; startIdx = _MaxTradeBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxTradeBatchNum, filterTrades.Count);

                try
                {
                    if (action == null)
                    {
                        // Each batch of filtered trades is converted with ToAPIObject and sent in
                        // one addTrade call.
                        action = () => service.addTrade(filterTrades.GetRange(startIdx, endIdx - startIdx)
                                                                    .Select(x => x.ToAPIObject()).ToArray());
                    }

                    CommonUtil.DoProcedureCall(action);

                    // Header results are mapped against allTradesBase, the filtered list, not
                    // against the caller's original sequence.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allTradesBase, startIdx, _MaxTradeBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception listing only filtered trades that failed.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 删除推广行业
        /// </summary>
        /// <param name="trades"></param>
        public virtual void DeleteTrades(IEnumerable<SEMObjectBase> trades)
        {
            //过滤无效行业
            List<BeidouTrade> filterTrades = BeidouUtility.getAvailbleTradeWithOutPrice(trades.Cast<BeidouTrade>().ToList());

            // The same availability filter as AddTrades is applied before deleting, so indexes
            // again refer to the filtered list.
            List<SEMObjectBase> allTradesBase = new List<SEMObjectBase>(filterTrades.Cast<SEMObjectBase>());
            //保存上传不成功的word
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(allTradesBase.Count);
            //保存错误消息
            StringBuilder allErrorInfo = new StringBuilder(1024);

            for (int startIdx = 0; startIdx < filterTrades.Count; startIdx = _MaxTradeBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxTradeBatchNum, filterTrades.Count);

                try
                {
                    if (action == null)
                    {
                        // Each batch of filtered trades is removed through one deleteTrade call.
                        action = () => service.deleteTrade(filterTrades.GetRange(startIdx, endIdx - startIdx)
                                                                        .Select(x => x.ToAPIObject()).ToArray());
                    }
                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        allTradesBase, startIdx, _MaxTradeBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Trade deletion failures raise SEMObjectOnlineServiceException.
                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }
        /// <summary>
        /// 修改推广行业价格, 这里需要针对一个反馈为对象上传失败的处理. 
        /// 逻辑分为两种情况，第一是父级不存在的行业，会报未知错误；
        /// 第二是无修改价格情况下删除行业，第一步会收到未知错误，第二步会收到未知错误
        /// </summary>
        /// <param name="trades"></param>
        public virtual void UpdateTradePrice(IEnumerable<SEMObjectBase> trades)
        {
            // Empty input returns without sending any request and without throwing.
            if (trades.Count() == 0)
            {
                return;
            }

            //这里需要针对一个反馈为对象上传失败的处理. 
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(trades.Count());
            StringBuilder allErrorInfo = new StringBuilder(1024);
            // Trades with a price go to the add-price step and trades without one go to the
            // delete-price step. These Where queries are lazy and cast each element to BeidouTrade
            // when enumerated, so a non-trade element throws InvalidCastException inside the
            // helper that first enumerates it.
            IEnumerable<SEMObjectBase> addPriceTrades = trades.Where(x => ((BeidouTrade)x).Price.HasValue);
            IEnumerable<SEMObjectBase> deletePriceTrades = trades.Where(x => !((BeidouTrade)x).Price.HasValue);

            // Prices are added before they are deleted, and both helpers share one map and one
            // buffer. Add-phase failures are already recorded, and the retry step has run on them,
            // before any deletion is attempted.
            this.AddTradePrice(addPriceTrades, failedObjects, allErrorInfo);
            this.DeleteTradePrice(deletePriceTrades, failedObjects, allErrorInfo);

            // One exception covers failures from both steps. Items that succeeded in either step
            // stay applied.
            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }

        /// <summary>
        /// Sends the priced trades in batches, records failures in the caller's map and buffer, and
        /// after every batch tries to recover top-level trades that failed with the
        /// unrecognised-trade code. Every trade reaching here has a price, because the caller
        /// filtered on Price.HasValue.
        /// </summary>
        private void AddTradePrice(IEnumerable<SEMObjectBase> trades, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage)
        {
            List<BeidouTrade> filterTrades = trades.Cast<BeidouTrade>().ToList();
            List<SEMObjectBase> allTradesBase = new List<SEMObjectBase>(trades);
            // The loop steps by _MaxTradeBatchNum, and filterTrades.Count fixes the number of
            // batches at the start.
            for (int startIdx = 0; startIdx < filterTrades.Count; startIdx = _MaxTradeBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxTradeBatchNum, filterTrades.Count);

                try
                {
                    if (action == null)
                    {
                        // GetAddTradePriceType converts the slice to GroupTradePriceType entries,
                        // and the whole slice is sent in one addTradePrice call.
                        action = () => service.addTradePrice(GetAddTradePriceType(filterTrades.GetRange(startIdx, endIdx - startIdx).ToArray()));
                    }
                    CommonUtil.DoProcedureCall(action);
                    // Header results for this batch are mapped onto allTradesBase. After that, the
                    // retry step on the following line examines the whole failure map, which may
                    // still hold entries from earlier batches.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage,
                        allTradesBase, startIdx, _MaxTradeBatchNum);

                    //修正设置父级行业的问题
                    ProcessErrorForAddTradePrice(failedObjects);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    // A SOAP fault marks every trade in the batch as failed. This path skips the
                    // retry step, so these entries are left as they are.
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the failure map after trying to recover one kind of failure: a trade whose
        /// Trade.ParentID is null and whose message code is UNRECOGNISED_TRADE_ERROR. Such trades
        /// are added with addTrade, and after a pause their prices are sent again with
        /// addTradePrice. All other entries are kept unchanged.
        /// </summary>
        private void ProcessErrorForAddTradePrice(Dictionary<SEMObjectBase, string> failedObjects)
        {
            // The error code this step retries on, compared with the number read from the front of
            // each failure message.
            int UNRECOGNISED_TRADE_ERROR = 9025002;
            // failedInserted collects the entries that will remain failed. It starts with every
            // entry that is not retried and gains any failures from the two retry calls.
            Dictionary<SEMObjectBase, string> failedInserted = new Dictionary<SEMObjectBase, string>();
            List<SEMObjectBase> toUploadTrades = new List<SEMObjectBase>();
            foreach (KeyValuePair<SEMObjectBase, string> kp in failedObjects)
            {
                BeidouTrade trade = kp.Key as BeidouTrade;
                // Entries that are not BeidouTrade, that have no Trade, or whose Trade.ParentID is
                // set are kept as failures without a retry.
                if (trade == null || trade.Trade == null || trade.Trade.ParentID != null)
                {
                    //非行业数据，或者父级存在的行业数据
                    failedInserted.Add(kp.Key, kp.Value);
                    continue;
                }

                //找出那些父级不存在的行业
                int errorCode = 0; //0表示非法
                // The text before the first '_' is read as the code, so a message such as
                // "9025002_..." gives 9025002 and is queued. When parsing fails, TryParse leaves
                // errorCode at 0, which never matches, and the entry is kept as a failure.
                int.TryParse(kp.Value.Split(new char[] { '_' })[0], out errorCode);
                if (errorCode == UNRECOGNISED_TRADE_ERROR)
                {
                    toUploadTrades.Add(kp.Key);
                }
                else
                {
                    failedInserted.Add(kp.Key, kp.Value);
                }
            }

            // With nothing queued the method returns before any service call, leaving
            // failedObjects exactly as it was.
            if (toUploadTrades.Count == 0)
            {
                //没有父级不存在的行业
                return;
            }

            try
            {
                // The queued trades are added first. The header from this call is then mapped onto
                // toUploadTrades from index 0 over their full count.
                CommonUtil.DoProcedureCall(() => service.addTrade(toUploadTrades.Cast<BeidouTrade>().Select(x => x.ToAPIObject()).ToArray()));
                StringBuilder notUsedErrorMesage = new StringBuilder(1024);
                // notUsedErrorMesage collects the text from both retry calls, but it is never
                // appended to the caller's buffer. Failures from the retry appear only as map
                // entries.
                ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedInserted, notUsedErrorMesage, toUploadTrades, 0, toUploadTrades.Count);

                //添加父级行业之后，过一段时间进行设置
                List<SEMObjectBase> uploadSuccessTrade = new List<SEMObjectBase>();
                foreach (SEMObjectBase trade in toUploadTrades)
                {
                    // A queued trade counts as added only if the addTrade header produced no entry
                    // for it in failedInserted.
                    if (!failedInserted.Keys.Contains(trade))
                    {
                        uploadSuccessTrade.Add(trade);
                    }
                }
                // This blocks the calling thread for 2000 ms each time this method finds trades to
                // retry. Three batches that each queue trades therefore add six seconds.
                System.Threading.Thread.Sleep(2000);
                // Only trades that were added successfully get their price sent again. Their
                // results are mapped onto uploadSuccessTrade in the same way.
                CommonUtil.DoProcedureCall(() => service.addTradePrice(GetAddTradePriceType(uploadSuccessTrade.Cast<BeidouTrade>().ToArray())));
                ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedInserted, notUsedErrorMesage, uploadSuccessTrade, 0, uploadSuccessTrade.Count);

                // The caller's map is replaced in place. Kept entries come back from
                // failedInserted, queued trades that passed both calls drop out, and queued trades
                // that failed either call return with their new messages.
                failedObjects.Clear();
                foreach (KeyValuePair<SEMObjectBase, string> kp in failedInserted)
                {
                    failedObjects.Add(kp.Key, kp.Value);
                }
            }
            catch (Exception e)
            {
                // failedObjects is cleared only after both retry calls complete. An exception
                // before that leaves every queued trade with its original entry, and the
                // ContainsKey check below keeps that entry instead of adding a second one.
                ExceptionHandler.LogError(e);

                //失败对象和消息
                foreach (SEMObjectBase trade in toUploadTrades)
                {
                    if (!failedObjects.ContainsKey(trade))
                    {
                        failedObjects.Add(trade, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Sends the unpriced trades in batches to deleteTradePrice, writing failures into the
        /// caller's map and buffer. Despite the comment below, it applies no availability filter;
        /// it only casts and copies the input.
        /// </summary>
        private void DeleteTradePrice(IEnumerable<SEMObjectBase> trades, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage)
        {
            //过滤无效行业
            List<BeidouTrade> filterTrades = trades.Cast<BeidouTrade>().ToList();
            // The base copy keeps input order, so each batch's failure range matches the trades in
            // its request.
            List<SEMObjectBase> allTradesBase = new List<SEMObjectBase>(trades);

            for (int startIdx = 0; startIdx < filterTrades.Count; startIdx = _MaxTradeBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxTradeBatchNum, filterTrades.Count);

                try
                {
                    if (action == null)
                    {
                        // Each batch is converted with ToAPIObject and sent in one
                        // deleteTradePrice call. No retry step follows.
                        action = () => service.deleteTradePrice(filterTrades.GetRange(startIdx, endIdx - startIdx)
                                                                            .Select(x => x.ToAPIObject()).ToArray());
                    }

                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage,
                        allTradesBase, startIdx, _MaxTradeBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    // A SOAP fault marks the whole batch as failed in the shared map, next to any
                    // failures from the earlier add-price step.
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouTrade in allTradesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouTrade, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// 修改推广网站价格, 这里需要针对一个反馈为对象上传失败的处理. 
        /// </summary>
        /// <param name="sites"></param>
        public virtual void UpdateSitePrice(IEnumerable<SEMObjectBase> sites)
        {
            // Empty input returns without sending any request and without throwing.
            if (sites.Count() == 0)
            {
                return;
            }

            //这里需要针对一个反馈为对象上传失败的处理. 
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(sites.Count());
            StringBuilder allErrorInfo = new StringBuilder(1024);
            // Sites with a price have it added and sites without one have it removed. Each element
            // is cast to BeidouSite when the lazy Where is enumerated, so a non-site element
            // throws InvalidCastException at that point.
            IEnumerable<SEMObjectBase> addPriceSite = sites.Where(x => ((BeidouSite)x).Price.HasValue);
            IEnumerable<SEMObjectBase> deletePriceSite = sites.Where(x => !((BeidouSite)x).Price.HasValue);

            // As with trades, prices are added before they are deleted, and one map and buffer
            // collect failures from both steps. Unlike trades, no retry step runs.
            this.AddSitePrice(addPriceSite, failedObjects, allErrorInfo);
            this.DeleteSitePrice(deletePriceSite, failedObjects, allErrorInfo);

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }

        /// <summary>
        /// Sends the priced sites in batches to addSitePrice, writing failures into the caller's
        /// map and buffer.
        /// </summary>
        private void AddSitePrice(IEnumerable<SEMObjectBase> sites, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage)
        {
            List<BeidouSite> allSites = sites.Cast<BeidouSite>().ToList();
            List<SEMObjectBase> allSitesBase = new List<SEMObjectBase>(sites);

            // sites.Count() is evaluated again on each loop check, which enumerates the caller's
            // lazy Where once more. The two lists made above fix what is actually sent.
            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        // GetAddSitePriceType turns the slice into GroupSitePriceType entries, and
                        // the whole slice is sent in one addSitePrice call.
                        action = () => service.addSitePrice(this.GetAddSitePriceType(allSites.GetRange(startIdx,
                                                                                                        endIdx - startIdx).ToArray()));
                    }

                    CommonUtil.DoProcedureCall(action);

                    // Header results are mapped onto allSitesBase by this batch's start index and
                    // the site batch size.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage,
                        allSitesBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Sends the unpriced sites in batches to deleteSitePrice, writing failures into the
        /// caller's map and buffer.
        /// </summary>
        private void DeleteSitePrice(IEnumerable<SEMObjectBase> sites, Dictionary<SEMObjectBase, string> failedObjects, StringBuilder errorMessage)
        {
            List<BeidouSite> allSites = sites.Cast<BeidouSite>().ToList();
            List<SEMObjectBase> allSitesBase = new List<SEMObjectBase>(sites);

            for (int startIdx = 0; startIdx < sites.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, sites.Count());

                try
                {
                    if (action == null)
                    {
                        // Each batch is converted with ToAPIObject and sent in one deleteSitePrice
                        // call.
                        action = () => service.deleteSitePrice(allSites.GetRange(startIdx, endIdx - startIdx).Select(x => x.ToAPIObject()).ToArray());
                    }

                    CommonUtil.DoProcedureCall(action);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, errorMessage,
                        allSitesBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    errorMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase beidouSite in allSitesBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(beidouSite, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// setPrice批量设置出价，每个操作一个。
        /// </summary>
        /// <param name="objs"></param>
        public void SetPrice(IEnumerable<SEMObjectBase> objs)
        {
            // Only the objects returned by getAvailbleInterest take part. Both the requests and
            // the failure map refer to that list, so objects it leaves out are neither sent nor
            // reported.
            objs = BeidouUtility.getAvailbleInterest(objs.ToList());
            List<SEMObjectBase> objsBase = new List<SEMObjectBase>(objs);
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objs.Count());
            StringBuilder allErrorInfo = new StringBuilder(1024);

            // Batches step by _MaxSiteBatchNum. objs.Count() is evaluated again on each loop
            // check, while objsBase fixes the order used for the ranges.
            for (int startIdx = 0; startIdx < objs.Count(); startIdx = _MaxSiteBatchNum + startIdx)
            {
                Action action = null;
                //最后一个真实下表
                int endIdx = Math.Min(startIdx + _MaxSiteBatchNum, objs.Count());

                try
                {
                    if (action == null)
                    {
                        // Each object becomes a PriceType through GetPriceType, and the whole
                        // slice is sent in one setPrice call.
                        action = () => this.service.setPrice(objsBase.GetRange(startIdx, endIdx - startIdx).Select(x => GetPriceType(x)).ToArray());
                    }

                    CommonUtil.DoProcedureCall(action);

                    // Header results for this batch are mapped onto objsBase by start index and
                    // batch size.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, allErrorInfo,
                        objsBase, startIdx, _MaxSiteBatchNum);
                }
                catch (SoapHeaderException ex)
                {
                    ExceptionHandler.LogError(ex);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase mso in objsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(mso, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    //失败对象和消息
                    allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase mso in objsBase.GetRange(startIdx, endIdx - startIdx))
                    {
                        failedObjects.Add(mso, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                // Failures raise the create exception listing only the objects whose price setting
                // failed.
                throw new SEMObjectOnlineServiceCreateException(failedObjects, null, allErrorInfo.ToString());
            }
        }

        /// <summary>
        /// setExcludePeople添加排除人群。
        /// </summary>
        /// <param name="group"></param>
        /// <param name="objs"></param>
        public void SetExcludePeople(BeidouAdGroup group, IEnumerable<SEMObjectBase> objs)
        {
            // Elements must be BeidouPeople. Only each element's PeopleID is used in the request,
            // so the objects' other fields do not matter here.
            List<BeidouPeople> allPeople = objs.Cast<BeidouPeople>().ToList();
            Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>();
            StringBuilder allErrorInfo = new StringBuilder(1024);

            try
            {
                //编辑推广组
                ExcludePeopleType config = new ExcludePeopleType();
                config.groupId = group.ID;
                // The request carries the group id and every PeopleID, in input order, in one
                // unbatched call. An empty input sends an empty id array.
                config.excludePeopleIds = allPeople.Select(x => x.PeopleID).ToArray();

                // The single setExcludePeople call is run through the shared helper, and the
                // group's result is then read from the response header.
                CommonUtil.DoProcedureCall(() => service.setExcludePeople(config));

                //检查操作是否成功
                ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { group }, service.ResHeaderValue, this._account);
            }
            catch (SoapHeaderException he)
            {
                ExceptionHandler.LogError(he);

                //失败对象和消息
                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(he.Code.Name), he.Message));
                // Failures are recorded against the group, not the individual people. The message
                // line carries the parsed SOAP fault code, while the map entry uses -1. A
                // non-numeric fault code name makes int.Parse throw FormatException out of this
                // handler.
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, he.Message));
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);

                //失败对象和消息
                allErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                failedObjects.Add(group, ErrorUtil.GetErrorMessage(-1, ex.Message));
            }

            if (failedObjects.Count > 0)
            {
                //去掉第一个换行符
                allErrorInfo.Remove(0, 2);

                throw new SEMObjectOnlineServiceException(failedObjects, allErrorInfo.ToString());
            }
        }

        /// <summary>
        /// Builds one group-and-person pair for exclusion, taking the group from the person's
        /// ParentID and the id from PeopleID.
        /// </summary>
        private static GroupExcludePeopleType GetExcludePeopelType(BeidouPeople people)
        {
            var type = new GroupExcludePeopleType { groupId = people.ParentID, excludePeopleId = people.PeopleID };
            return type;
        }

        /// <summary>
        /// Builds the setPrice entry for one object. Only BeidouInterest is handled, taking the
        /// group from ParentID, id1 from InterestID, type 1 and price -1. Any other detail type
        /// returns a PriceType with default field values.
        /// </summary>
        private static PriceType GetPriceType(SEMObjectBase obj)
        {
            PriceType priceType = new PriceType();
            switch (obj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouInterest:
                    priceType.groupId = obj.ParentID;
                    priceType.id1 = (int)((BeidouInterest)obj).InterestID;
                    priceType.type = 1;
                    priceType.price = -1;
                    break;
            }
            return priceType;
        }

        /// <summary>
        /// Maps each site to a GroupSitePriceType using ParentID, Name and the price narrowed to
        /// float. Price.Value throws InvalidOperationException for a site without a price, so
        /// callers must pass priced sites only, which AddSitePrice does.
        /// </summary>
        private GroupSitePriceType[] GetAddSitePriceType(BeidouSite[] sites)
        {
            var result = Array.ConvertAll(sites, site => new GroupSitePriceType() { groupId = site.ParentID, price = (float)site.Price.Value, site = site.Name });
            return result;
        }

        /// <summary>
        /// Maps each trade to a GroupTradePriceType using ParentID, TradeID cast to int and the
        /// price narrowed to float. Price.Value throws for an unpriced trade, so only priced trades
        /// may be passed; both of its callers work from the caller's priced subset.
        /// </summary>
        private GroupTradePriceType[] GetAddTradePriceType(BeidouTrade[] trades)
        {
            var result = Array.ConvertAll(trades, trade => new GroupTradePriceType() { groupId = trade.ParentID, price = (float)trade.Price.Value, trade = (int)trade.TradeID });
            return result;
        }

        /// <summary>
        /// Builds a combined trade-and-site price request for the group parentObj. A null list
        /// leaves its field unset, an empty list becomes a single placeholder entry, and otherwise
        /// there is one entry per element in input order.
        /// </summary>
        private TradeSitePriceType GetTradeSitePriceType(SEMObjectBase parentObj, IEnumerable<SEMObjectBase> trades, IEnumerable<SEMObjectBase> sites)
        {
            var result = new TradeSitePriceType();
            result.groupId = parentObj.ID;
            //无论如何都必须设置行业，否则无法编辑网站
            if (trades != null)
            {
                // An empty trade list is sent as one entry with tradeId 0 and price -1, so
                // tradePriceList is never an empty array when trades is non-null.
                if (trades.Count() == 0)
                {
                    result.tradePriceList = new TradePriceType[1];
                    result.tradePriceList[0] = new TradePriceType();
                    result.tradePriceList[0].price = -1;
                    result.tradePriceList[0].tradeId = 0;
                }
                else
                {
                    result.tradePriceList = new TradePriceType[trades.Count()];
                    for (int tradeIdx = 0; tradeIdx < trades.Count(); tradeIdx++)
                    {
                        BeidouTrade trade = trades.ElementAt<SEMObjectBase>(tradeIdx) as BeidouTrade;
                        result.tradePriceList[tradeIdx] = new TradePriceType();
                        result.tradePriceList[tradeIdx].tradeId = (int)trade.TradeID;
                        // A trade without a price keeps the default float of 0 for price. Elements
                        // that are not BeidouTrade become null through the 'as' cast, and the next
                        // access to them throws NullReferenceException.
                        if (trade.Price != null)
                        {
                            result.tradePriceList[tradeIdx].price = (float)trade.Price.Value;
                        }
                    }
                }
            }

            if (sites != null)
            {
                // An empty site list is sent as one entry with site "$" and price -1. Sites are
                // identified by SiteURL here, whereas GetAddSitePriceType uses Name.
                if (sites.Count() == 0)
                {
                    result.sitePriceList = new SitePriceType[1];
                    result.sitePriceList[0] = new SitePriceType();
                    result.sitePriceList[0].price = -1;
                    result.sitePriceList[0].site = "$";
                }
                else
                {
                    result.sitePriceList = new SitePriceType[sites.Count()];
                    for (int siteIdx = 0; siteIdx < sites.Count(); siteIdx++)
                    {
                        BeidouSite site = sites.ElementAt<SEMObjectBase>(siteIdx) as BeidouSite;
                        result.sitePriceList[siteIdx] = new SitePriceType();
                        result.sitePriceList[siteIdx].site = site.SiteURL;
                        if (site.Price != null)
                        {
                            result.sitePriceList[siteIdx].price = (float)site.Price.Value;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a one-element array holding "$" when the input is null or empty, and otherwise
        /// returns the same array instance. SetExcludeIPs relies on this, so an empty ExcludeIp
        /// list still sends a non-empty excludeIp array.
        /// </summary>
        private static string[] GetUpdateValue(string[] value)
        {
            if (value == null || value.Count() == 0)
            {
                return new string[] { "$" };
            }
            return value;
        }

        /// <summary>
        /// The int counterpart returns a one-element array holding -1 when the input is null or
        /// empty, and otherwise returns the given array unchanged.
        /// </summary>
        private static int[] GetUpdateValue(int[] value)
        {
            if (value == null || value.Count() == 0)
            {
                return new int[] { -1 };
            }
            return value;
        }
    }
}
