/*
 * Wraps the people proxy for one user and account. The constructor builds a PeopleService with the
 * auth header and timeout, and GetAllPeople runs the proxy call through CommonUtil.DoFunctionCall.
 * It then checks that proxy's response header before returning the raw proxy array.
 */
using System;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.OnlineService
{
    public class PeopleServiceEncap
    {
        #region 字段
        int _timeout = 0;
        BeidouUser _user;
        BeidouAccount _account;
        PeopleService accountService;
        #endregion

        #region 构造函数
        public PeopleServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            accountService = GetAccountService();
        }

        /// <summary>
        /// Throws ArgumentException when no user is set; the returned proxy is kept in
        /// accountService for all later calls.
        /// </summary>
        PeopleService GetAccountService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            PeopleService result = new PeopleService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion

        /// <summary>
        /// 获取系统中定义的人群。
        /// </summary>
        /// <returns></returns>
        public PeopleType[] GetAllPeople()
        {
            PeopleType[] res = CommonUtil.DoFunctionCall(() =>
            {
                return accountService.getAllPeople();
            });

            // The header is checked after the call and before returning, so when the check throws,
            // nothing is returned; otherwise the array is returned exactly as the proxy gave it,
            // including null.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, accountService.ResHeaderValue, _account);
            return res;
        }
    }
}
