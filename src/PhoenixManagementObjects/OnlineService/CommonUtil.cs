/*
 * Wraps calls to the Phoenix web service with retry rules, turns the service's response arrays
 * into local Phoenix objects, and builds the authentication header and time-stamped token each
 * request needs. Every member is static, so the cancel flag, the clock offset, the sync flags and
 * the last user name are shared by all callers. A token failure flows through three methods.
 * CheckTokenResHeader throws an ApplicationException carrying the token error text.
 * DoProcedureCall or DoFunctionCall recognise that text, set forceSync and retry with growing
 * waits. The next EncryptToken call then refreshes the server clock offset before it stamps a new
 * token.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Threading;
using System.Security.Cryptography;
using System.Net;
using System.Net.Sockets;
using System.IO;

using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class CommonUtil
    {
        /// <summary>
        /// GetAuthHeader invokes this hook with the user before it builds each header, and only
        /// when a handler has been assigned.
        /// </summary>
        public static Action<SEMUserBase> UpdateAPIOperatorTime;
        public static Action CheckKRRequestForbiddened;
        /// <summary>
        /// 12 h × 60 min × 60 s × 1000 = 43,200,000 ms. GetCurrentUTCTime compares deltaTime
        /// against this threshold.
        /// </summary>
        private static long halfDay = 12 * 60 * 60 * 1000;
        /// <summary>
        /// Timeout retries wait a flat 500 ms between attempts. Token retries multiply this value
        /// by the attempt number.
        /// </summary>
        private static int WaitMSecOnTimeoutException = 500;
        /// <summary>
        /// The flag is read only after a call has failed. It makes timeout errors rethrow at once
        /// and stops token retries. Neither wrapper resets it, so it stays set until someone clears
        /// it.
        /// </summary>
        public static bool IsCancel { get; set; }
        /// <summary>
        /// Runs the procedure until it returns normally, for at most TimeoutRetryTimes + 1
        /// attempts. Timeout-type errors are retried only in Phoenix mode. Token failures are
        /// retried in any mode. When the token retries run out, or the call is cancelled during a
        /// token failure, the loop ends without throwing. The caller then gets no sign that the
        /// procedure never succeeded.
        /// </summary>
        public static void DoProcedureCall(Action procedure)
        {
            // With TimeoutRetryTimes at 5, i runs from 0 to 5, which gives six attempts in total.
            for (int i = 0; i < TimeoutRetryTimes + 1; i++)
            {
                try
                {
                    procedure();
                }
                catch (Exception ex)
                {
                    // Every failure is logged, including the ones that are then retried.
                    ExceptionHandler.LogError(ex);
                    //判断是否服务器超时相关的异常
                    if (ex is SocketException || ex is WebException || ex is InvalidOperationException)
                    {
                        if (IsCancel) throw;//手动取消请求的情况不应该继续
                        // The test i < TimeoutRetryTimes sends the last attempt (i = 5) to the
                        // rethrow branch. Outside Phoenix mode, the first timeout is traced and
                        // rethrown without any retry.
                        if (i < TimeoutRetryTimes && SEMObjects.LoginUtil.IsPhoenix)//已重试且只在精灵下重试
                        {
                            Thread.Sleep(WaitMSecOnTimeoutException);
                            continue;
                        }
                        else//重试就跳出异常
                        {
                            // A timeout is traced only once, on the failure that ends the loop,
                            // and the bare throw keeps the original stack trace.
                            TraceUtils.GetInstance().TraceException(ex);
                            throw;
                        }
                    }
                    else if (ex is ApplicationException && (ex.InnerException ?? ex).Message.Equals(ErrorUtil.GetErrorMessage(TOKEN_ERROR_CODE, string.Empty)))//针对Token校验失败的异常处理
                    {
                        // The match above is on the message of the inner exception, or of the
                        // exception itself when there is none. That message is the text
                        // CheckTokenResHeader throws. EncryptToken reads forceSync and
                        // resynchronises on its next call even inside the five-minute window. The
                        // flag is set before the cancel check, so a cancelled call still forces a
                        // sync.
                        forceSync = true; //强制更新客户端时间。因为此异常是由于客户端时间采用的是标准时间（UTC时间）
                        // Unlike the timeout branch, cancellation here ends the loop quietly
                        // instead of throwing.
                        if (IsCancel) break;
                        if (i < TimeoutRetryTimes)
                        {
                            // With a base of 500 ms, the waits for i = 0..4 are 500, 1000, 1500,
                            // 2000 and 2500 ms, or 7.5 s in all before the last attempt. This
                            // branch does not check Phoenix mode.
                            Thread.Sleep(WaitMSecOnTimeoutException * (i + 1));//等待时间增加.
                            continue;
                        }
                        else break;
                    }
                    else
                    {
                        throw;
                    }
                }
                // Reached only when the procedure returned normally. Each continue above skips
                // this break.
                break;
            }
        }

        /// <summary>
        /// Always passes needRetry = true, so retries happen in every mode. A retryTimes of 0 means
        /// a single attempt.
        /// </summary>
        public static T DoFunctionCall<T>(Func<T> function,  int retryTimes)
        {
            return DoFunctionCall(function,true,retryTimes);
        }

        /// <summary>
        /// 在精灵模式下重试 TimeoutRetryTimes 次。短连接后台模式下重试一次
        /// </summary>
        public static T DoFunctionCall<T>(Func<T> function)
        {
            // In this branch IsPhoenix is known to be true, so the call retries up to
            // TimeoutRetryTimes (5) times. The other branch allows one retry, which means two
            // attempts at most.
            if (SEMObjects.LoginUtil.IsPhoenix)
                return DoFunctionCall<T>(function, SEMObjects.LoginUtil.IsPhoenix, TimeoutRetryTimes);
            else
                return DoFunctionCall<T>(function, true, 1);
        }

        /// <summary>
        ///  needRetry 为 true 时最多重试 retryTimes 次
        /// </summary>
        public static T DoFunctionCall<T>(Func<T> function, bool needRetry,int retryTimes)
        {
            // Assigned only inside the try block. Each successful pass returns it straight away.
            T result;

            // Makes retryTimes + 1 attempts. A negative retryTimes makes no attempt at all and
            // falls through to the final default(T).
            for (int i = 0; i < retryTimes + 1; i++)
            {
                try
                {
                    result = function();
                }
                catch (Exception ex)
                {
                    // Every failure is logged, including the ones that are then retried.
                    ExceptionHandler.LogError(ex);
                    //判断是否服务器超时相关的异常
                    if (ex is SocketException || ex is WebException || ex is InvalidOperationException)
                    {
                        if (IsCancel) throw;//手动取消请求的情况不应该继续
                        // When needRetry is false, the first timeout is traced and rethrown with
                        // no retry.
                        if (i < retryTimes && needRetry == true)//已重试且只在精灵下重试
                        {
                            Thread.Sleep(WaitMSecOnTimeoutException);
                            continue;
                        }
                        else
                        {
                            TraceUtils.GetInstance().TraceException(ex);//前端跳出对话框 提示用户重试
                            throw;
                        }
                    }
                    //判断是否Token校验失败
                    else if (ex is ApplicationException && (ex.InnerException ?? ex).Message.Equals(ErrorUtil.GetErrorMessage(TOKEN_ERROR_CODE, string.Empty)))
                    {
                        // A token failure ends with default(T), which is null for reference types
                        // and 0 for numbers. Callers cannot tell it apart from a real result of
                        // that value unless they check themselves.
                        forceSync = true; //强制更新客户端时间。因为此异常是由于客户端时间采用的是标准时间（UTC时间）
                        // A cancelled request returns at once without waiting or retrying.
                        if (IsCancel) return default(T);
                        if (i < retryTimes && needRetry)
                        {
                            // The wait grows with the attempt: 500 ms, then 1000 ms, then 1500 ms,
                            // and so on, the same schedule as DoProcedureCall.
                            Thread.Sleep(WaitMSecOnTimeoutException * (i + 1));//等待时间增加.
                            continue;
                        }
                        else return default(T);
                    }
                    else
                    {
                        throw;
                    }
                }
                // The first successful call returns immediately, so later attempts never run.
                return result;
            }
            // Every pass returns, throws, or continues only while i < retryTimes. So this line is
            // reached only when retryTimes is negative.
            return default(T);
        }

        /// <summary>
        /// 将AdgroupType数组转换为PhoenixAdGroup集合
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="results"></param>
        public static IEnumerable<PhoenixAdGroup> ConvertAdGroups(SEMObjectBase parent, com.phoenix.v2.AdgroupType[] results)
        {
            // Null or empty input gives an empty array, never null.
            if (results == null || results.Length == 0)
            {
                return new PhoenixAdGroup[0];
            }
            else
            {
                // Produces one ad group per element, in input order, all with the same parent.
                var list = new List<PhoenixAdGroup>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    PhoenixAdGroup item = new PhoenixAdGroup(results[i]);
                    item.Parent = parent;
                    // Original marks the object as freshly loaded and not yet changed locally.
                    item.LocalStatus = SEMObjectStatus.Original;
                    // The constructor leaves the API value in Status. This line replaces it with
                    // the matching internal status code.
                    item.Status = MaterialStatusEngine.ConvertAdGroupStatusApiValue2Code(item.Status );

                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// 将KeywordType数组（及其临时变更）转换为PhoenixOrderItem集合
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="results"></param>
        /// <param name="resultsTemp"></param>
        public static IEnumerable<PhoenixOrderItem> ConvertKeywords(SEMObjectBase parent, com.phoenix.v2.KeywordType[] results, com.phoenix.v2.KeywordType[] resultsTemp)
        {
            // Null or empty results give an empty array. The temp array is ignored in that case.
            if (results == null || results.Length == 0)
            {
                return new PhoenixOrderItem[0];
            }
            else
            {
                // Maps keywordId to the temporarily changed version of that keyword, so each
                // result can be paired with its pending change.
                Dictionary<long, com.phoenix.v2.KeywordType> tempKeywordChange;
                if (resultsTemp != null && resultsTemp.Length > 0)
                {
                    tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>(resultsTemp.Length);
                    // Dictionary.Add throws ArgumentException if resultsTemp holds the same
                    // keywordId twice.
                    foreach (var item in resultsTemp) { tempKeywordChange.Add(item.keywordId, item); }
                }
                else tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>();

                var list = new List<PhoenixOrderItem>(results.Length);
               
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.KeywordType origKeyWord = null;
                    // origKeyWord stays null when the keyword has no temporary change.
                    tempKeywordChange.TryGetValue(results[i].keywordId, out origKeyWord);
                   
                    // When a temporary version exists, the item is built from it and the server
                    // copy is kept in Blob. Otherwise the item is built from the server copy and
                    // Blob is left unset. For example, result id 7 with temp id 7 gives an item
                    // from the temp entry whose Blob holds the result. Temp entries with no
                    // matching result are dropped.
                    PhoenixOrderItem item = new PhoenixOrderItem(origKeyWord == null ? results[i] : origKeyWord);
                    if (origKeyWord != null)
                        item.Blob = PhoenixOrderItem.CreateBlob(results[i]);
                    item.Parent = parent;
                    item.LocalStatus = SEMObjectStatus.Original;
                    // Status comes from whichever copy built the item and is converted from its
                    // API value through its string form.
                    item.Status =  MaterialStatusEngine.ConvertKeywordStatusApiValue2Code (item.Status.ToString());
                   
                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// Does the same as the overload above, then copies quality scores keyed by the item's ID.
        /// Both dictionaries must be non-null, because TryGetValue is called on them directly. An
        /// ID missing from a dictionary leaves that quality as the constructor set it.
        /// </summary>
        public static IEnumerable<PhoenixOrderItem> ConvertKeywords(SEMObjectBase parent, com.phoenix.v2.KeywordType[] results, com.phoenix.v2.KeywordType[] resultsTemp, Dictionary<long, int?> qualityDic, Dictionary<long, int?> mobileQualityDic)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixOrderItem[0];
            }
            else
            {
                Dictionary<long, com.phoenix.v2.KeywordType> tempKeywordChange;
                if (resultsTemp != null && resultsTemp.Length > 0)
                {
                    tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>(resultsTemp.Length);
                    foreach (var item in resultsTemp) { tempKeywordChange.Add(item.keywordId, item); }
                }
                else tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>();

                var list = new List<PhoenixOrderItem>(results.Length);

                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.KeywordType origKeyWord = null;
                    tempKeywordChange.TryGetValue(results[i].keywordId, out origKeyWord);

                    PhoenixOrderItem item = new PhoenixOrderItem(origKeyWord == null ? results[i] : origKeyWord);
                    if (origKeyWord != null)
                        item.Blob = PhoenixOrderItem.CreateBlob(results[i]);
                    item.Parent = parent;
                    item.LocalStatus = SEMObjectStatus.Original;
                    item.Status = MaterialStatusEngine.ConvertKeywordStatusApiValue2Code(item.Status.ToString());
                    int? quality;
                    // The lookup uses item.ID as the constructor set it, so quality is matched to
                    // the keyword that was built.
                    if (qualityDic.TryGetValue(item.ID, out quality))
                    {
                        item.Quality = quality;
                    }
                    int? mobileQuality;
                    // The mobile quality is looked up on its own. A keyword may get one quality,
                    // both, or neither.
                    if (mobileQualityDic.TryGetValue(item.ID, out mobileQuality))
                    {
                        item.MobileQuality = mobileQuality;
                    }
                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// Flattens ad groups from every dictionary entry into one sequence, in dictionary
        /// enumeration order. No Parent is set, unlike ConvertAdGroups. The initial capacity is the
        /// number of groups, and the list grows as needed.
        /// </summary>
        public static IEnumerable<PhoenixAdGroup> ConvertTotalAdGroups(Dictionary<long, List<com.phoenix.v2.AdgroupType>> newObjList)
        {
            var list = new List<PhoenixAdGroup>(newObjList.Count);
            foreach (KeyValuePair<long, List<com.phoenix.v2.AdgroupType>> item in newObjList)
            {
                // ToArray throws if the entry's list itself is null.
                var results = item.Value.ToArray();
                // An empty group is skipped; the other groups are still converted.
                if (results == null || results.Length == 0)
                {
                    continue;
                }
                for (int i = 0; i < results.Length; i++)
                {
                    // Each ad group gets the same Original status and status-code conversion as in
                    // ConvertAdGroups.
                    PhoenixAdGroup adGroup = new PhoenixAdGroup(results[i]);
                    adGroup.LocalStatus = SEMObjectStatus.Original;
                    adGroup.Status = MaterialStatusEngine.ConvertAdGroupStatusApiValue2Code(adGroup.Status);
                    list.Add(adGroup);
                }
            }
            return list;
        }

        /// <summary>
        /// Works like ConvertKeywords over groups. Each group key of newObjList selects the temp
        /// list under the same key in newObjListTemp, so a temporary change only merges with
        /// keywords of its own group. newObjListTemp and both quality dictionaries must be
        /// non-null. No Parent is set.
        /// </summary>
        public static IEnumerable<PhoenixOrderItem> ConvertTotalKeywords(Dictionary<long, List<com.phoenix.v2.KeywordType>> newObjList, Dictionary<long, List<com.phoenix.v2.KeywordType>> newObjListTemp, Dictionary<long, int?> qualityDic, Dictionary<long, int?> mobileQualityDic) 
        {
            var list = new List<PhoenixOrderItem>(newObjList.Count);
            foreach (KeyValuePair<long, List<com.phoenix.v2.KeywordType>> item in newObjList)
            {
                List<com.phoenix.v2.KeywordType> resultsTemp = null;
                // A group with no temp list leaves resultsTemp null, and its keywords are built
                // from the server copies only.
                newObjListTemp.TryGetValue(item.Key, out resultsTemp);
                var results = item.Value.ToArray();
                var resultsTempArr = resultsTemp == null ? null : resultsTemp.ToArray();

                // An empty group is skipped; the other groups are still converted.
                if (results == null || results.Length == 0)
                {
                    continue;
                }
                // Rebuilt for each group. A duplicate keywordId within one group's temp list
                // throws ArgumentException.
                Dictionary<long, com.phoenix.v2.KeywordType> tempKeywordChange;
                if (resultsTempArr != null && resultsTempArr.Length > 0)
                {
                    tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>(resultsTempArr.Length);
                    foreach (var temp in resultsTempArr) { tempKeywordChange.Add(temp.keywordId, temp); }
                }
                else tempKeywordChange = new Dictionary<long, com.phoenix.v2.KeywordType>();

                var groupKeywords = new List<PhoenixOrderItem>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.KeywordType origKeyWord = null;
                    tempKeywordChange.TryGetValue(results[i].keywordId, out origKeyWord);

                    // The temp version wins and the server copy goes to Blob, the same rule as in
                    // ConvertKeywords.
                    PhoenixOrderItem order = new PhoenixOrderItem(origKeyWord == null ? results[i] : origKeyWord);
                    if (origKeyWord != null)
                        order.Blob = PhoenixOrderItem.CreateBlob(results[i]);
                    order.LocalStatus = SEMObjectStatus.Original;
                    order.Status = MaterialStatusEngine.ConvertKeywordStatusApiValue2Code(order.Status.ToString());
                    int? quality;
                    // Quality lookups use the same two dictionaries for every group, keyed by
                    // keyword ID.
                    if (qualityDic.TryGetValue(order.ID, out quality))
                    {
                        order.Quality = quality;
                    }
                    int? mobileQuality;
                    if (mobileQualityDic.TryGetValue(order.ID, out mobileQuality))
                    {
                        order.MobileQuality = mobileQuality;
                    }
                    groupKeywords.Add(order);
                }
                // The group's keywords are appended as a block, so the output keeps group order
                // and then input order within each group.
                list.AddRange(groupKeywords);               
            }
            return list;
        }

        /// <summary>
        /// Merges creatives group by group, matching temporary changes by creativeId within the
        /// same group key. It follows the same rules as ConvertTotalKeywords, without the quality
        /// step, and sets no Parent.
        /// </summary>
        public static IEnumerable<PhoenixAd> ConvertTotalAds(Dictionary<long, List<com.phoenix.v2.CreativeType>> newObjList, Dictionary<long, List<com.phoenix.v2.CreativeType>> newObjListTemp) 
        {
            var list = new List<PhoenixAd>(newObjList.Count);
            foreach (KeyValuePair<long, List<com.phoenix.v2.CreativeType>> item in newObjList)
            {
                List<com.phoenix.v2.CreativeType> resultsTemp = null;
                newObjListTemp.TryGetValue(item.Key, out resultsTemp);
                var results = item.Value.ToArray();
                var resultsTempArr = resultsTemp == null ? null : resultsTemp.ToArray();

                if (results == null || results.Length == 0)
                {
                    continue;
                }
                Dictionary<long, com.phoenix.v2.CreativeType> tempAdChange;
                if (resultsTempArr != null && resultsTempArr.Length > 0)
                {
                    tempAdChange = new Dictionary<long, com.phoenix.v2.CreativeType>(resultsTempArr.Length);
                    // A duplicate creativeId in one group's temp list makes Add throw
                    // ArgumentException.
                    foreach (var temp in resultsTempArr) { tempAdChange.Add(temp.creativeId, temp); }
                }
                else tempAdChange = new Dictionary<long, com.phoenix.v2.CreativeType>();

                var groupAds = new List<PhoenixAd>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.CreativeType origAd = null;
                    tempAdChange.TryGetValue(results[i].creativeId, out origAd);

                    // The temp version builds the ad and the server copy goes to Blob. With no
                    // temp entry, the server copy builds the ad.
                    PhoenixAd ad = new PhoenixAd(origAd == null ? results[i] : origAd);
                    if (origAd != null)
                        ad.Blob = PhoenixAd.CreateBlob(results[i]);
                    ad.LocalStatus = SEMObjectStatus.Original;
                    // Status is converted from the ad as built, so a temporary change's status
                    // wins over the server's.
                    ad.Status = MaterialStatusEngine.ConvertAdStatusApiValue2Code(ad.Status.ToString());
                    groupAds.Add(ad);
                }
                list.AddRange(groupAds);
            }
            return list;
        }

        /// <summary>
        /// Merges sublinks group by group, matching temporary changes by sublinkId within the same
        /// group key. No Parent is set.
        /// </summary>
        public static IEnumerable<PhoenixSublinkAd> ConvertTotalSublinkAds(Dictionary<long, List<com.phoenix.v2.SublinkType>> newObjList, Dictionary<long, List<com.phoenix.v2.SublinkType>> newObjListTemp) 
        {
            var list = new List<PhoenixSublinkAd>(newObjList.Count);
            foreach (KeyValuePair<long, List<com.phoenix.v2.SublinkType>> item in newObjList)
            {
                List<com.phoenix.v2.SublinkType> resultsTemp = null;
                newObjListTemp.TryGetValue(item.Key, out resultsTemp);
                var results = item.Value.ToArray();
                var resultsTempArr = resultsTemp == null ? null : resultsTemp.ToArray();

                if (results == null || results.Length == 0)
                {
                    continue;
                }
                Dictionary<long, com.phoenix.v2.SublinkType> tempSublinkAdChange;
                if (resultsTempArr != null && resultsTempArr.Length > 0)
                {
                    tempSublinkAdChange = new Dictionary<long, com.phoenix.v2.SublinkType>(resultsTempArr.Length);
                    // A duplicate sublinkId in one group's temp list makes Add throw
                    // ArgumentException.
                    foreach (var temp in resultsTempArr) { tempSublinkAdChange.Add(temp.sublinkId, temp); }
                }
                else tempSublinkAdChange = new Dictionary<long, com.phoenix.v2.SublinkType>(10);

                var groupSublinkAds = new List<PhoenixSublinkAd>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.SublinkType origSublinkAd = null;
                    tempSublinkAdChange.TryGetValue(results[i].sublinkId, out origSublinkAd);

                    // The temp version builds the sublink and the server copy is stored in Blob.
                    PhoenixSublinkAd sublink = new PhoenixSublinkAd(origSublinkAd == null ? results[i] : origSublinkAd);
                    if (origSublinkAd != null)
                        sublink.Blob = PhoenixSublinkAd.CreateBlob(results[i]);
                    sublink.LocalStatus = SEMObjectStatus.Original;
                    // Unlike ads and keywords, the status is always read from the server copy
                    // results[i]. A pending temporary change does not affect the status code.
                    sublink.Status = MaterialStatusEngine.ConvertSublinkAdStatusApiValue2Code(results[i].status.ToString());
                    groupSublinkAds.Add(sublink);
                }
                list.AddRange(groupSublinkAds);
            }
            return list;
        }

        /// <summary>
        /// Converts one parent's sublinks, pairing each with its temporary change by sublinkId.
        /// Null or empty results give an empty array.
        /// </summary>
        public static IEnumerable<PhoenixSublinkAd> ConvertSublinkAds(SEMObjectBase parent, com.phoenix.v2.SublinkType[] results, com.phoenix.v2.SublinkType[] resultsTemp)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixSublinkAd[0];
            }
            else
            {
                Dictionary<long, com.phoenix.v2.SublinkType> tempSublinkAdChange;
                if (resultsTemp != null && resultsTemp.Length > 0)
                {
                    tempSublinkAdChange = new Dictionary<long, com.phoenix.v2.SublinkType>(resultsTemp.Length);
                    foreach (var item in resultsTemp) { tempSublinkAdChange.Add(item.sublinkId, item); }
                }
                else tempSublinkAdChange = new Dictionary<long, com.phoenix.v2.SublinkType>(10);

                var list = new List<PhoenixSublinkAd>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.SublinkType origSublinkAd = null;
                    tempSublinkAdChange.TryGetValue(results[i].sublinkId, out origSublinkAd);

                    // A sublink with a temporary change is built from that change, and the server
                    // copy goes to Blob.
                    PhoenixSublinkAd subLinkAd = new PhoenixSublinkAd(origSublinkAd == null ? results[i] : origSublinkAd);
                    if (origSublinkAd != null)
                        subLinkAd.Blob = PhoenixSublinkAd.CreateBlob(results[i]);
                    subLinkAd.Parent = parent;
                    subLinkAd.LocalStatus = SEMObjectStatus.Original;
                    // As in ConvertTotalSublinkAds, the status always comes from the server copy,
                    // not from the temp version.
                    subLinkAd.Status = MaterialStatusEngine.ConvertSublinkAdStatusApiValue2Code(results[i].status.ToString());

                    list.Add(subLinkAd);
                }
                return list;
            }
        }

        /// <summary>
        /// Converts one parent's creatives, pairing each with its temporary change by creativeId.
        /// The temp version builds the ad and the server copy is kept in Blob.
        /// </summary>
        public static IEnumerable<PhoenixAd> ConvertAds(SEMObjectBase parent, com.phoenix.v2.CreativeType[] results, com.phoenix.v2.CreativeType[] resultsTemp)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixAd[0];
            }
            else
            {
                Dictionary<long, com.phoenix.v2.CreativeType> tempAdChange;
                if (resultsTemp != null && resultsTemp.Length > 0)
                {
                    tempAdChange = new Dictionary<long, com.phoenix.v2.CreativeType>(resultsTemp.Length);
                    // Dictionary.Add throws ArgumentException if resultsTemp holds the same
                    // creativeId twice.
                    foreach (var item in resultsTemp) { tempAdChange.Add(item.creativeId, item); }
                }
                else tempAdChange = new Dictionary<long, com.phoenix.v2.CreativeType>();

                var list = new List<PhoenixAd>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    com.phoenix.v2.CreativeType origAd = null;
                    tempAdChange.TryGetValue(results[i].creativeId, out origAd);

                    PhoenixAd item = new PhoenixAd(origAd == null ? results[i] : origAd);
                    if (origAd != null)
                        item.Blob = PhoenixAd.CreateBlob(results[i]);
                    item.Parent = parent;
                    item.LocalStatus = SEMObjectStatus.Original;
                    // Status is taken from the ad as built, so a temp version's status is the one
                    // converted.
                    item.Status = MaterialStatusEngine.ConvertAdStatusApiValue2Code(item.Status.ToString());

                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// Null or empty input gives an empty array. The parent is passed to the constructor as a
        /// PhoenixAccount, which is null when the parent is of another type.
        /// </summary>
        public static IEnumerable<PhoenixCampaign> ConvertCampaign(SEMObjectBase parent, com.phoenix.v2.CampaignType[] results)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixCampaign[0];
            }
            else
            {
                var list = new List<PhoenixCampaign>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    PhoenixCampaign item = new PhoenixCampaign(results[i], parent as PhoenixAccount);
                    // ID is set explicitly from campaignId after construction.
                    item.ID = results[i].campaignId;
                    item.Parent = parent;
                    item.LocalStatus = SEMObjectStatus.Original;
                    
                    // Region target and status are both stored as API values and converted in
                    // place to internal codes.
                    item.RegionTarget = PhoenixUtility.ConvertServerApiValue2Code(item.RegionTarget);
                    item.Status = MaterialStatusEngine.ConvertCampaignStatusApiValue2Code(item.Status);
                   
                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// Builds one folder per element, copying folderId and folderName into ID and Name after
        /// construction.
        /// </summary>
        public static IEnumerable<PhoenixFolder> ConvertFolder(SEMObjectBase parent, com.phoenix.v2.Folder[] results)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixFolder[0];
            }
            else
            {
                var list = new List<PhoenixFolder>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    PhoenixFolder item = new PhoenixFolder(results[i]);
                    item.ID = results[i].folderId;
                    item.Name = results[i].folderName;
                    item.Parent = parent;
                    item.LocalStatus = SEMObjectStatus.Original;
                    list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// Flattens the monitors nested in each folder into one list, all under the given parent. A
        /// folder whose monitors array is null contributes nothing. For example, two folders
        /// holding 3 and 0 monitors give 3 monitors. The initial capacity counts folders, not
        /// monitors.
        /// </summary>
        public static IEnumerable<PhoenixMonitor> ConvertMonitor(SEMObjectBase parent, com.phoenix.v2.FolderMonitor[] results)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixMonitor[0];
            }
            else
            {
                var list = new List<PhoenixMonitor>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    // The null test in the loop condition skips folders without a monitors array
                    // instead of failing.
                    for (int j = 0; results[i].monitors != null && j < results[i].monitors.Length; j++)
                    {
                        PhoenixMonitor monitor = new PhoenixMonitor(results[i].monitors[j]);
                        monitor.ID = results[i].monitors[j].monitorId;
                        monitor.Parent = parent;
                        monitor.AdGroupId = results[i].monitors[j].adgroupId;
                        monitor.CampaignId = results[i].monitors[j].campaignId;
                        monitor.MaterialType = results[i].monitors[j].type;
                        monitor.LocalStatus = SEMObjectStatus.Original;

                        // MaterialId holds the monitored item's id. ID holds the monitor's own
                        // monitorId.
                        monitor.MaterialId = results[i].monitors[j].id;
                        list.Add(monitor);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Does the same as the overload above, but links each monitor by ParentID to its own
        /// folder's folderId instead of to a parent object. For example, a monitor found in folder
        /// 42 gets ParentID 42.
        /// </summary>
        public static IEnumerable<PhoenixMonitor> ConvertMonitor(com.phoenix.v2.FolderMonitor[] results)
        {
            if (results == null || results.Length == 0)
            {
                return new PhoenixMonitor[0];
            }
            else
            {
                var list = new List<PhoenixMonitor>(results.Length);
                for (int i = 0; i < results.Length; i++)
                {
                    for (int j = 0; results[i].monitors != null && j < results[i].monitors.Length; j++)
                    {
                        PhoenixMonitor monitor = new PhoenixMonitor(results[i].monitors[j]);
                        monitor.ID = results[i].monitors[j].monitorId;
                        monitor.ParentID = results[i].folderId;
                        monitor.AdGroupId = results[i].monitors[j].adgroupId;
                        monitor.CampaignId = results[i].monitors[j].campaignId;
                        monitor.MaterialType = results[i].monitors[j].type;
                        monitor.LocalStatus = SEMObjectStatus.Original;

                        monitor.MaterialId = results[i].monitors[j].id;
                        list.Add(monitor);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Null or empty input gives an empty list. Otherwise each news entry is copied field by
        /// field, in order.
        /// </summary>
        internal static IEnumerable<PhoenixNews> ConvertNews(com.baidu.editor.News[] newsArr)
        {
            if (newsArr == null || newsArr.Length == 0)
            {
                return new List<PhoenixNews>();
            }
            var list = new List<PhoenixNews>(newsArr.Length);
            PhoenixNews item;
            foreach (var news in newsArr)
            {
                item = new PhoenixNews();
                item.ID = news.id;
                item.Title = news.title;
                item.Summary = news.summary;
                item.Link = news.link;
                item.Weight = news.weight;
                item.Color = news.color;
                item.IsBold = news.isBold;
                // The enum cast does not validate. A number with no named NewsStatus member is
                // kept as an unnamed enum value.
                item.Status = (NewsStatus)news.status;
                item.AddDate = news.addDate;
                item.UpdateDate = news.updateDate;
                list.Add(item);
            }
            return list;
        }




        /// <summary>
        /// Returns the array unchanged when it has values. Null or empty becomes a one-element
        /// array holding "$".
        /// </summary>
        internal static string[] GetUpdateValueDollar(string[] value)
        {
            if (value == null || value.Count() == 0)
            {
                return new string[] { "$" };//表示需要清除所有的取值
            }
            return value;
        }
        /// <summary>
        /// The same rule as GetUpdateValueDollar, with "0" as the single placeholder value.
        /// </summary>
        internal static string[] GetUpdateValueZero(string[] value)
        {
            if (value == null || value.Count() == 0)
            {
                return new string[] { "0" };//表示需要清除所有的取值
            }
            return value;
        }

        /// <summary>
        /// Null is passed through as null, and a non-empty schedule is returned unchanged. Only an
        /// empty array is replaced, by a single entry with weekDay 0, startTime 0 and endTime 1.
        /// </summary>
        internal static com.phoenix.v2.ScheduleTypeSchedule[] GetScheduleValue(com.phoenix.v2.ScheduleTypeSchedule[] schedule)
        {
            if (schedule == null)
            {
                return null;
            }

            if (schedule.Count() == 0)
            {
                // The ScheduleType only holds the three values that are then copied into the new
                // schedule entry.
                com.phoenix.v2.ScheduleType ts = new com.phoenix.v2.ScheduleType();
                ts.weekDay = 0;
                ts.endHour = 1;
                ts.startHour = 0;

                schedule = new com.phoenix.v2.ScheduleTypeSchedule[1];
                schedule[0] = new com.phoenix.v2.ScheduleTypeSchedule();
                schedule[0].weekDay = (com.phoenix.v2.ScheduleTypeScheduleWeekDay)ts.weekDay;
                schedule[0].endTime = ts.endHour;
                schedule[0].startTime = ts.startHour;
            }

            return schedule;
        }

        /// <summary>
        /// Calls the operator-time hook, then fills the header. The session ID is used as the
        /// password whenever one exists, and the stored password otherwise. The token is copied
        /// from the user as is. The target is the account name, or null when no account is given.
        /// </summary>
        public static com.phoenix.v2.AuthHeader GetAuthHeader(SEMUserBase user, SEMAccountBase account)
        {
            if (UpdateAPIOperatorTime != null)
            {
                UpdateAPIOperatorTime(user);
            }
            com.phoenix.v2.AuthHeader result = new com.phoenix.v2.AuthHeader();
            result.username = user.UserName;
            if (user.SessionID == null)
            {
                result.password = user.Password;
            }
            else
            {
                result.password = user.SessionID;
            }
            result.token = user.Token;
            // CheckTokenResHeader uses this name when it traces one particular failure code.
            lastAccessUserName = user.UserName;
            if (account != null)
            {
                result.target = account.Name ;
            }
            else
            {
                result.target = null;
            }
            return result;
        }

        /// <summary>
        /// The offset in ms between the estimated server time and the local UTC clock since the
        /// epoch. It is 0 until the first successful sync in EncryptToken.
        /// </summary>
        private static long deltaTime = 0;
        /// <summary>
        /// MinValue means no sync has succeeded yet. EncryptToken's fallback uses it to decide
        /// whether deltaTime can be trusted.
        /// </summary>
        private static DateTime lastUpdateTime = DateTime.MinValue;
        /// <summary>
        /// In minutes. EncryptToken resyncs only when the last sync is older than this, unless a
        /// sync is forced.
        /// </summary>
        private static int ExpiredTime = 5;
        /// <summary>
        /// While one call is syncing, other callers that see true skip the server request and use
        /// the cached offset.
        /// </summary>
        volatile private static bool syncTime = false;//是否正在获取服务端时间 
        volatile private static bool forceSync = false;//是否强制获取服务器时间。一般是由于token校验失败而强制获取服务器时间
        /// <summary>
        /// Used both to recognise failures in CheckTokenResHeader and as the key for the error text
        /// the retry wrappers compare against.
        /// </summary>
        private static int TOKEN_ERROR_CODE = 8415;
        /// <summary>
        /// Handled the same way as TOKEN_ERROR_CODE. The thrown message still uses
        /// TOKEN_ERROR_CODE's text, so the wrappers recognise it.
        /// </summary>
        private static int TOKEN_ERROR_CODE_LOGIN = 3;
        /// <summary>
        /// The Unix epoch in UTC, the base for all the millisecond timestamps here.
        /// </summary>
        private static DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static string lastAccessUserName = string.Empty;
        /// <summary>
        /// Five retries after the first call, which gives six attempts in DoProcedureCall and in
        /// Phoenix-mode DoFunctionCall.
        /// </summary>
        private static int TimeoutRetryTimes = 5;

        /// <summary>
        /// Works out a millisecond timestamp aligned with the server and passes it with the raw
        /// token and user name to Encrypter.Encrypt. The server clock is fetched only when the
        /// cached offset is stale or a sync is forced. Any failure to encrypt is logged and gives
        /// an empty string.
        /// </summary>
        public static string EncryptToken(string username, string rawToken)
        {
            long LocalMillSeconds = 0;
            long ServerMillSeconds = 0;
            StringBuilder servertimestampurl = new StringBuilder();
            servertimestampurl.Append(PhoenixSandBoxSwitcher.ServiceHost);
            // StringBuilder.Replace changes every "v2" in the service host, giving the server-time
            // address.
            servertimestampurl.Replace("v2", "ServerTime");
            // Math.Abs makes a local clock moved backwards also count as stale. On the first call
            // lastUpdateTime is MinValue, so the gap is huge and a sync runs.
            if (Math.Abs((DateTime.UtcNow - lastUpdateTime).TotalMinutes) > ExpiredTime || forceSync == true)
            {
                if (syncTime == false)
                {
                    syncTime = true;
                    try
                    {
                        int startTime;
                        int endTime;
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(servertimestampurl.ToString());
                        request.KeepAlive = false;
                        // Environment.TickCount counts milliseconds, and endTime − startTime is
                        // the request's round-trip time.
                        startTime = Environment.TickCount;
                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            endTime = Environment.TickCount;
                            StreamReader reader = new StreamReader(response.GetResponseStream());
                            // The response body is read as milliseconds since the epoch. A parse
                            // error falls into the catch below.
                            ServerMillSeconds = long.Parse(reader.ReadToEnd());
                        }
                        // Cleared only after a successful fetch. A failed fetch leaves it set, so
                        // the next call tries again.
                        forceSync = false;//重置标识
                        // Adds the whole round trip to the server time. For example, a server time
                        // of 1,000,000 with a 120 ms round trip gives 1,000,120.
                        LocalMillSeconds = ServerMillSeconds + (endTime - startTime);
                        lastUpdateTime = DateTime.UtcNow;
                        // Stores the difference from the local clock, which later calls add back
                        // while the offset is fresh.
                        deltaTime = LocalMillSeconds - Convert.ToInt64(DateTime.UtcNow.Subtract(Epoch).TotalMilliseconds);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                        // After a failed fetch, a previously synced offset is still applied.
                        // Before any success, the plain local clock is used.
                        if (lastUpdateTime != DateTime.MinValue)
                        {
                            LocalMillSeconds = Convert.ToInt64(DateTime.UtcNow.Subtract(Epoch).TotalMilliseconds) + deltaTime;
                        }
                        else
                        {
                            LocalMillSeconds = Convert.ToInt64(DateTime.UtcNow.Subtract(Epoch).TotalMilliseconds);
                        }
                    }
                    finally
                    {
                        // Clearing the flag in finally lets later calls sync again even if the
                        // request threw.
                        syncTime = false;
                    }
                }
                else
                {//简单认为客户端时钟是准确的
                    // Another thread is already syncing, so this call uses the offset it has.
                    LocalMillSeconds = Convert.ToInt64(DateTime.UtcNow.Subtract(Epoch).TotalMilliseconds) + deltaTime;
                }
            }
            else
            {//简单认为客户端时钟是准确的
                LocalMillSeconds = Convert.ToInt64(DateTime.UtcNow.Subtract(Epoch).TotalMilliseconds) + deltaTime;
            }
            string token = "";
            try
            {
                token = Encrypter.Encrypt(LocalMillSeconds, rawToken, username);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the method then returns an empty token instead
                // of throwing.
                LogUtil.Error(ex.Message);
            }
            return token;
        }

        /// <summary>
        /// 检查resHeader是否有需要处理的错误信息。须处理的错误将会抛出异常
        /// </summary>
        /// <param name="rh"></param>
        public static void CheckTokenResHeader(com.phoenix.v2.ResHeader rh)
        {
            // Does nothing for a null header or an empty failure list. Otherwise every failure is
            // traced until the first token-type code, which throws, and later failures are not
            // examined.
            if (rh != null && rh.failures != null && rh.failures.Length > 0)//放到这里可以正确的处理所有接口
            {
                for (int i = 0; i < rh.failures.Length; i++)
                {
                    if (rh.failures[i].code == TOKEN_ERROR_CODE || rh.failures[i].code == TOKEN_ERROR_CODE_LOGIN)
                    {
                        // For example, failures [8202, 8415] trace 8202 with lastAccessUserName,
                        // then trace 8415 and throw.
                        TraceUtils.GetInstance().TraceException(rh.failures[i].code);
                        // This message is what the retry wrappers compare against, so they treat
                        // the exception as a token failure.
                        throw new ApplicationException(ErrorUtil.GetErrorMessage(TOKEN_ERROR_CODE, string.Empty));
                    }
                    else
                    {
                        if (rh.failures[i].code == 8202)
                        { TraceUtils.GetInstance().TraceException(rh.failures[i].code, lastAccessUserName); }
                        else TraceUtils.GetInstance().TraceException(rh.failures[i].code);
                    }
                }
            }
        }

        /// <summary>
        ///  用于获取客户端当前的UTC时间
        /// </summary>
        /// <returns>返回当前的UTC时间</returns>
        public static DateTime GetCurrentUTCTime()
        {
            // Only a delta below 12 hours (in milliseconds) returns the local clock's UTC time;
            // otherwise the server is asked.
            if (deltaTime < halfDay)
            {
                // deltaTime is signed, so a negative offset of any size also takes this branch.
                // The local clock is returned without applying the offset.
                return DateTime.UtcNow;
            }
            else
            {
                // Each call in this branch makes a network request.
                return GetServerTime();
            }
        }

        /// <summary>
        /// 从服务器中获取服务器时间
        /// </summary>
        /// <returns>返回服务器时间</returns>
        private static DateTime GetServerTime()
        {
            // Builds the same server-time address as EncryptToken. No round-trip correction is
            // applied, and neither deltaTime nor lastUpdateTime is updated.
            StringBuilder servertimestampurl = new StringBuilder();
            servertimestampurl.Append(PhoenixSandBoxSwitcher.ServiceHost);
            servertimestampurl.Replace("v2", "ServerTime");
            long ServerMillSeconds = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(servertimestampurl.ToString());
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    ServerMillSeconds = long.Parse(reader.ReadToEnd());

                }
                // Converts the server's epoch milliseconds into a UTC DateTime.
                return Epoch.AddMilliseconds(ServerMillSeconds);
            }
            catch (Exception ex)
            {
                // The failure is logged before the local-clock fallback is used.
                ExceptionHandler.LogError(ex);
                // If the server cannot be reached, the local clock's UTC time is returned.
                return DateTime.UtcNow;
            }
        }
    }

}
