/*
 * Wraps a code-lookup SOAP proxy built with the user's auth header and timeout, and exposes region
 * and category lists. GetAccountInfo returns null for any type. GetAllRegion throws a generic
 * exception when the call yields null, while GetAllCategory returns its result unchanged,
 * including null.
 */
using System;
using System.Collections.Generic;

using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.Beidou.OnlineService
{
    public class CodeServiceEncap
    {
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;
        private CodeService codeService;

        public CodeServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            // The proxy is created here, so a null user makes this constructor throw
            // ArgumentException.
            codeService = GetService();
        }

        #region IOnlineManager ats

        /// <summary>
        /// 获得账户信息。不要忘记设置AccountInfoType
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public SEMAccountBase GetAccountInfo(int type)
        {
            return null;
        }


        /// <summary>
        /// 区划、版位等
        /// </summary>
        /// <returns></returns>
        public IEnumerable<RegionType> GetAllRegion()
        {
            RegionType[] report = CommonUtil.DoFunctionCall<RegionType[]>(delegate()
            {
                return codeService.getAllRegion();
            });

            if (report == null)
            {
                throw new Exception("获取失败！");
            }

            return report;
        }

        public IEnumerable<CategoryType> GetAllCategory()
        {
            CategoryType[] report = CommonUtil.DoFunctionCall<CategoryType[]>(delegate()
            {
                return codeService.getAllCategory();
            });

            return report;
        }

        #endregion

        /// <summary>
        /// Builds the proxy with the auth header for _user and _account and the configured timeout;
        /// it is called once, and the instance is reused by every lookup.
        /// </summary>
        private CodeService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }
            CodeService service = new CodeService();
            service.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            service.Timeout = _timeout;
            return service;
        }
    }
}
