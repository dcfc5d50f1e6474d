/*
 * Wraps the report service for the download flow. SendRequest submits a ReportRequestType and
 * returns its file key, IsGenerated checks the state for that key, and GetAllFilesPath fetches the
 * file URL. CheckException runs after every service call, before the call's result is used.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using System;
using System.Collections.Generic;
using System.Linq;
namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    public class ReportRequest : IDownloadRequest
    {
        private const string ERROR_DOWNLOAD = "统计数据下载出错，出现不可预知的异常！";
        protected ReportServiceEncap downloadService;
        private ReportRequestType requestType;
        public ReportRequest(SEMAccountBase account, SEMUserBase user, ReportRequestType repRrequestType)
        {
            // The as casts give null when the user or account are not Phoenix types. The timeout
            // comes from the shared online service.
            downloadService = new ReportServiceEncap(OnlineService.OnlineTimeOut, user as PhoenixUser, account as PhoenixAccount);
            requestType = repRrequestType;
        }
        public string SendRequest()
        {
            string fileKey = this.downloadService.getProfessionalReportId(requestType);
            downloadService.CheckException();
            return fileKey;
        }
        public bool IsGenerated(string fileKey)
        {
            // An empty key means no report id was obtained, so both methods that take a key fail
            // with the generic download error.
            if (string.IsNullOrEmpty(fileKey)) throw new Exception(ERROR_DOWNLOAD);
            int state=this.downloadService.getReportState(fileKey);
            downloadService.CheckException();
            // Only state 3 returns true; every other state returns false.
            return state == 3;
        }
        public Dictionary<string, KeyValuePair<string, string>> GetAllFilesPath(string fileKey, List<string> jobs)
        {
            if (string.IsNullOrEmpty(fileKey)) throw new Exception(ERROR_DOWNLOAD);
            string url = this.downloadService.getReportFileUrl(fileKey);
            downloadService.CheckException();
            // Returns a single entry keyed by the first job name, whose value pairs "-1" with the
            // URL. An empty jobs list makes First throw InvalidOperationException.
            return new Dictionary<string, KeyValuePair<string, string>>()
            {
                {
                    jobs.First(),
                    new KeyValuePair<string,string>("-1",url)
                }
            };
        }
        public void WaitGenerated()
        {
        }
    }
}
