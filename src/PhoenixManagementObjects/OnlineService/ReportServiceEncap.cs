/*
 * Wraps the report web service for one user and account. The constructor builds the proxy with
 * their auth header and timeout. Callers ask for a report ID, poll its completion percentage, then
 * fetch the file URL. GetErrorReport and CheckException read ResHeaderValue from the most recent
 * call, so each belongs right after the call it checks.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class ReportServiceEncap
    {
        #region Members

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;

        private com.phoenix.v2.ReportService reportService;

        #endregion

        #region Constructors

        public ReportServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;

            reportService = GetService();
        }

        #endregion

        #region Methods

        /// <summary>
        /// 获取媒体服务实体
        /// </summary>
        private com.phoenix.v2.ReportService GetService()
        {
            // A null user throws ArgumentException, which also stops the constructor.
            if (_user == null)
            {
                throw new ArgumentException();
            }

            // 创建媒体服务
            com.phoenix.v2.ReportService service = new com.phoenix.v2.ReportService()
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };

            return service;
        }

        /// <summary>
        /// 获取单个报告id
        /// </summary>
        public string getProfessionalReportId(com.phoenix.v2.ReportRequestType requestType)
        {
            string reportId = reportService.getProfessionalReportId(requestType);
            return reportId;
        }

        /// <summary>
        /// 获取报告生成状态
        /// </summary>
        public int getReportState(string reportId)
        {
            int percent = 0;
            bool needResend = false;
            // needResend is received but discarded; only the percentage is returned.
            reportService.getReportState(reportId, out percent, out needResend);
            return percent;
        }

        /// <summary>
        /// 报告下载
        /// </summary>
        public string getReportFileUrl(string reportId)
        {
            string downloadUrl = reportService.getReportFileUrl(reportId);
            return downloadUrl;
        }

        public List<int> GetErrorReport()
        {
            com.phoenix.v2.ResHeader resHeader = reportService.ResHeaderValue;
            // Returns null, not an empty list, when the last response carried no error.
            if (!ErrorUtil.HasResponseError(resHeader))
            {
                return null;
            }

            // The boolean result is discarded here; only the failure codes are returned.
            ErrorUtil.IsPasswordInvalid(_account, resHeader.failures);
            List<int> failureCodeList = new List<int>();
            foreach (com.phoenix.v2.Failure failure in resHeader.failures)
            {
                failureCodeList.Add(failure.code);
            }

            return failureCodeList;
        }

        #endregion

        public void CheckException()
        {
            // Charges any error in the last response header to the account.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjects.SEMObjectBase[] { _account }, reportService.ResHeaderValue);
        }
    }
}
