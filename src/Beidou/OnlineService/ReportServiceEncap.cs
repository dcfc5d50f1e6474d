/*
 * Wraps the report proxy for one user and account so a caller can request a report id, poll its
 * progress and fetch its download URL. These calls go straight to the proxy without checking the
 * response header. The caller checks afterwards, either with GetErrorReport, which returns the
 * failure codes, or with CheckException, which throws. Both read ResHeaderValue, which holds the
 * header of the most recent call on this instance, so the check must directly follow the call it
 * is meant for.
 */
using System;
using System.Collections.Generic;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;

namespace GarveRel.Beidou.OnlineService
{
    public class ReportServiceEncap
    {
        #region 字段
        int _timeout = 0;
        BeidouUser _user;
        BeidouAccount _account;
        ReportService reportService;
        #endregion

        #region 构造函数
        public ReportServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            reportService = GetService();
        }
        /// <summary>
        /// 创建service实体
        /// </summary>
        /// <returns></returns>
        ReportService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            ReportService result = new ReportService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion
        /// <summary>
        /// 获取报告Id
        /// </summary>
        /// <param name="requestType"></param>
        /// <returns></returns>
        public string GetReportId(ReportRequestType requestType)
        {
            string requestId = reportService.getReportId(requestType);
            return requestId;
        }
        /// <summary>
        /// 获取报告状态
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public int GetReportState(string reportId)
        {
            int runPercent = 0;
            bool isGenerated = false;
            reportService.getReportState(reportId, out runPercent, out isGenerated);
            // Only the percentage is returned; the isGenerated flag from the proxy is dropped, so
            // callers judge completion from the percentage alone.
            return runPercent;
        }
        /// <summary>
        /// 获取下载报告的url
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public string GetReportFileUrl(string reportId)
        {
            return reportService.getReportFileUrl(reportId);
        }
        /// <summary>
        ///根据ResHeaderValue判断是否有错误码
        ///有则返回错误码，没有返回null
        /// </summary>
        /// <returns></returns>
        public List<int> GetErrorReport()
        {
            var header = reportService.ResHeaderValue;
            // Returns null rather than an empty list when the header has no error, so callers must
            // test for null.
            if (!ErrorUtil.HasResponseError(header))
            {
                return null;
            }

            List<int> errorCodes = new List<int>();
            // Adds one code per failure, in the order of header.failures, with duplicates kept.
            foreach (var failures in header.failures)
            {
                errorCodes.Add(failures.code);
            }
            return errorCodes;
        }
        /// <summary>
        ///校验异常
        /// </summary>
        public void CheckException()
        {
            // Unlike GetErrorReport, this throws on failure instead of returning the codes.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, reportService.ResHeaderValue, _account);
        }
    }
}
