/*
 * Wraps the tool proxy for one user and account. The constructor builds a ToolService with the
 * auth header and timeout, and GetFCKeywordByUnitIds passes unit ids to the proxy through
 * CommonUtil.DoFunctionCall. It then checks that proxy's response header before returning the
 * keywords as the proxy gave them.
 */
using System;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.PhoenixManagementObjects.OnlineService;
using System.Web.Services.Protocols;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Beidou.OnlineService
{
    public class ToolServiceEncap
    {
        #region 字段
        int _timeout = 0;
        BeidouUser _user;
        BeidouAccount _account;
        ToolService toolService;
        #endregion

        #region 构造函数
        public ToolServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            toolService = GetService();
        }

        /// <summary>
        /// Throws ArgumentException when no user is set, so construction fails before any call can
        /// be made.
        /// </summary>
        ToolService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            ToolService result = new ToolService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion

        /// <summary>
        /// 通过单元获取关键词。
        /// </summary>
        /// <param name="unitIds"></param>
        /// <returns></returns>
        public FCKeyword[] GetFCKeywordByUnitIds(long[] unitIds)
        {
            FCKeyword[] res = CommonUtil.DoFunctionCall(() =>
            {
                return toolService.getFCKeywordByUnitIds(unitIds);
            });

            // The check reads the header of the call just made on toolService, so it runs right
            // after that call and before the result is returned.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, toolService.ResHeaderValue, _account);
            return res;
        }
    }
}
