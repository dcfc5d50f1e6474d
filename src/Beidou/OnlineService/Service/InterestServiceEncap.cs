/*
 * Reads interest definitions and adds or removes interest links on groups for one user and
 * account. The two read methods call InterestService and check its response header. UpdateInterest
 * instead uses a GroupConfigService created per call: it filters the input, splits it into include
 * and exclude interests, and sends it in batches of at most _MaxInterestBatchNum. Errors from
 * every batch are collected per object and thrown together as one
 * SEMObjectOnlineServiceCreateException after all batches have run, so a failing batch does not
 * stop later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.PhoenixManagementObjects.OnlineService;
using System.Web.Services.Protocols;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Beidou.OnlineService.Service
{
    /// <summary>
    /// 和兴趣点相关的接口
    /// </summary>
    public class InterestServiceEncap
    {
        #region 字段
        int _timeout = 0;
        GarveRel.Beidou.Entity.BeidouUser _user;
        GarveRel.Beidou.Entity.BeidouAccount _account;
        InterestService _service;
        #endregion

        #region 构造函数
        public InterestServiceEncap(int timeOut, GarveRel.Beidou.Entity.BeidouUser user, GarveRel.Beidou.Entity.BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _service = GetService();
        }

        InterestService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            InterestService result = new InterestService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }

        /// <summary>
        /// Builds a second proxy type with the same auth header and timeout; it is not cached, so
        /// each call returns a new instance.
        /// </summary>
        GroupConfigService GetGroupService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            GroupConfigService result = new GroupConfigService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion

        #region 批量相关接口

        /// <summary>
        /// 将一组兴趣点属性转化为大结构类型
        /// </summary>
        /// <param name="interests"></param>
        /// <param name="excludeInterests"></param>
        /// <returns></returns>
        GroupInterestInfoType GetInterestInfoType(SEMObjectBase parentObj, IEnumerable<SEMObjectBase> interests, IEnumerable<SEMObjectBase> excludeInterests)
        {
            // Builds a single entry for one group, taking groupId from parentObj; the include and
            // exclude ID arrays are filled only when the matching sequence is non-null and
            // non-empty, and are otherwise left unassigned.
            GroupInterestInfoType res = new GroupInterestInfoType();
            res.groupId = parentObj.ID;
            if (interests != null && interests.Count() > 0)
            {
                res.interestIds = interests.Cast<BeidouInterest>().Select(x => x.InterestID).ToArray();
            }
            if (excludeInterests != null && excludeInterests.Count() > 0)
            {
                res.exceptInterestIds = excludeInterests.Cast<BeidouExcludeInterest>().Select(x => x.InterestID).ToArray();
            }

            return res;
        }

        /// <summary>
        /// 构造出粒度调用的范围
        /// </summary>
        /// <param name="interests"></param>
        /// <param name="excludeInterests"></param>
        /// <returns></returns>
        List<GroupInterestInfoType> GetInterestInfoTypeArray(IEnumerable<SEMObjectBase> interests, IEnumerable<SEMObjectBase> excludeInterests, List<KeyValuePair<long, List<SEMObjectBase>>> groupInterests)
        {
            // Groups interests by ParentID and makes one entry per group with include IDs, then
            // one per group with exclude IDs, so a group with both kinds yields two entries. For
            // each entry, the same group key and its objects are appended to groupInterests, so
            // entry k of the returned list always matches pair k of groupInterests, which lets
            // errors reported per entry be traced back to objects.
            List<GroupInterestInfoType> res = new List<GroupInterestInfoType>();
            if (interests != null && interests.Count() > 0)
            {
                var groups = interests.GroupBy(x => x.ParentID);
                foreach (var g in groups)
                {
                    GroupInterestInfoType one = new GroupInterestInfoType();
                    one.groupId = g.Key;
                    // Cast throws InvalidCastException for any object here that is not a
                    // BeidouInterest; UpdateInterest passes only objects already filtered by
                    // ObjectDetailType.
                    one.interestIds = g.Cast<BeidouInterest>().Select(x => x.InterestID).ToArray();
                    res.Add(one);
                    groupInterests.Add(new KeyValuePair<long, List<SEMObjectBase>>(g.Key, g.ToList()));
                }
            }

            if (excludeInterests != null && excludeInterests.Count() > 0)
            {
                var groups = excludeInterests.GroupBy(x => x.ParentID);
                foreach (var g in groups)
                {
                    GroupInterestInfoType one = new GroupInterestInfoType();
                    one.groupId = g.Key;
                    one.exceptInterestIds = g.Cast<BeidouExcludeInterest>().Select(x => x.InterestID).ToArray();
                    res.Add(one);
                    groupInterests.Add(new KeyValuePair<long, List<SEMObjectBase>>(g.Key, g.ToList()));
                }
            }

            return res;
        }


        /// <summary>
        /// 获取系统中所有定义的兴趣点
        /// </summary>
        /// <returns></returns>
        public InterestType[] GetAllInterest()
        {
            InterestType[] res = _service.getInterest();
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, _service.ResHeaderValue, _account);
            return res;
        }

        /// <summary>
        /// 获取用户的自定义兴趣点
        /// </summary>
        /// <returns></returns>
        public CustomInterestType[] GetAllCustomInterest()
        {
            CustomInterestType[] res = _service.getAllCustomInterest();
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, _service.ResHeaderValue, _account);
            return res;
        }

        /// <summary>
        /// 在底层Api提供的批量删除还可以的情况下按批量删除
        /// </summary>
        /// <param name="interests"></param>
        /// <param name="oper"></param>
        public virtual void UpdateInterest(IEnumerable<SEMObjectBase> interests, UpdateOperater oper)
        {
            //过滤掉系统根节点
            interests = BeidouUtility.getAvailbleInterest(interests.ToList());
            // This split by detail type decides which ID array each object lands in; objects of
            // any other type are in neither list and are not sent, though they still count toward
            // the batch size.
            var allIts = interests.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouInterest).ToList();
            var allExcludeIts = interests.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest).ToList();

            List<SEMObjectBase> currentRequestInterests = new List<SEMObjectBase>(interests);
            Dictionary<SEMObjectBase, string> errors = new Dictionary<SEMObjectBase, string>(currentRequestInterests.Count);
            StringBuilder errPrompt = new StringBuilder(1024);

            GroupConfigService service = GetGroupService();
            List<KeyValuePair<long, List<SEMObjectBase>>> groupInterests = new List<KeyValuePair<long, List<SEMObjectBase>>>();

            // Batches are index ranges over currentRequestInterests; for example, 2500 interests
            // give the ranges 0–1000, 1000–2000 and 2000–2500, with i jumping to iEnd after each
            // batch.
            for (int i = 0; i < interests.Count(); /*不直行递增*/)
            {
                //当前要处理的兴趣点的集合
                int iEnd = Math.Min(i + _MaxInterestBatchNum, interests.Count());

                //每批都要清空粒度对应关系
                groupInterests.Clear();
                List<SEMObjectBase> batch = currentRequestInterests.GetRange(i, iEnd - i);
                // Intersect keeps the order of allIts and allExcludeIts and drops duplicates,
                // yielding the include and exclude objects that fall in this batch.
                var batchIts = allIts.Intersect(batch).ToList();
                var batchExcludeIts = allExcludeIts.Intersect(batch).ToList();
                try
                {
                    Action action = () =>
                    {
                        if (oper == UpdateOperater.Add)
                        {
                            // GetInterestInfoTypeArray runs inside the action, so groupInterests
                            // is filled for exactly the request that is sent.
                            service.addInterestInfo(GetInterestInfoTypeArray(batchIts, batchExcludeIts, groupInterests).ToArray());
                        }
                        else
                        {
                            service.deleteInterestInfo(GetInterestInfoTypeArray(batchIts, batchExcludeIts, groupInterests).ToArray());
                        }
                    };
                    CommonUtil.DoProcedureCall(action);
                    // Maps failures in the response header to objects through groupInterests,
                    // adding them to errors and errPrompt.
                    ErrorUtil.CollectErrorMessage2DArray(service.ResHeaderValue, errors, errPrompt, groupInterests);
                }
                catch (SoapHeaderException soapEx)
                {
                    ExceptionHandler.LogError(soapEx);
                    // The SOAP fault code name is parsed as an integer error code, and every
                    // object in the batch gets the same message.
                    errPrompt.Append("\r\n").Append(ErrorUtil.GetErrorMessage(Int32.Parse(soapEx.Code.Name), string.Empty));
                    foreach (SEMObjectBase item in currentRequestInterests.GetRange(i, iEnd - i))
                    {
                        errors.Add(item, ErrorUtil.GetErrorMessage(Int32.Parse(soapEx.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    // Any other exception is reported with code -1 and its message, again for
                    // every object in the batch.
                    errPrompt.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase item in currentRequestInterests.GetRange(i, iEnd - i))
                    {
                        errors.Add(item, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }

                i = iEnd;
            }

            if (errors.Count > 0)
            {
                // Each message was appended with a leading \r\n, so the first two characters are
                // removed before throwing.
                errPrompt.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(errors, null, errPrompt.ToString(), null);
            }
        }
        #endregion

        /// <summary>
        /// Upper bound on objects per add or delete request; changing it changes how many requests
        /// UpdateInterest makes.
        /// </summary>
        private const int _MaxInterestBatchNum = 1000;

        
    }
}
