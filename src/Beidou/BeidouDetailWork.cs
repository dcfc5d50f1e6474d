/*
 * Downloads one Beidou performance report as a CSV file, following the steps the base class
 * drives. InitParameter creates the report service and the result object. SendReportRequest gets a
 * report key, WaitReportBuild polls the report's state with that key and then fetches the file
 * URL, and DownloadReport streams that URL into a local file with a unique name. The key and URL
 * are kept in fields between steps, so the steps only work in that order. Service calls go through
 * DoFunctionCall and the HTTP download goes through DoDownloadCall; both retry failures after a
 * short pause unless the work is canceled. After the request and again after the URL fetch, the
 * service's error list is turned into an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.LocationManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Beidou
{
    /// <summary>
    /// 北斗报告处理类
    /// </summary>
    public class BeidouDetailWork : DetailWorkBase
    {
        #region memeber variables

        protected static readonly string[] basePerformanceFields = { "srch", "click", "cost", "ctr", "acp", "cpm" };
        /// <summary>
        /// Site reports send this field list; every other report type sends
        /// defaultPerformanceFields.
        /// </summary>
        protected static readonly string[] sitePerformanceFields = { "srch", "click", "cost", "ctr", "acp", "cpm", "arrivalRate", "hopRate", "avgResTime", "directTrans", "indirectTrans" };
        protected static readonly string[] defaultPerformanceFields = { "srch","click","cost","ctr","acp","cpm","srchuv","clickuv","srsur","cusur","cocur","arrivalRate","hopRate","avgResTime","directTrans","indirectTrans" };

        /// <summary>
        /// Created per account in InitParameter. It supplies the report id, the report state, the
        /// file URL and the error list that the check methods read.
        /// </summary>
        protected OnlineService.ReportServiceEncap downloadService;

        /// <summary>
        /// Set by CreateReportFileWriter on each download attempt. The retry callback deletes it
        /// before the next attempt, and it is handed to Result only after a complete download.
        /// </summary>
        protected string fullNameReportFile;
        /// <summary>
        /// Filled by SendReportRequest and used as the lookup key for every state and URL query
        /// during WaitReportBuild.
        /// </summary>
        protected string reportKey;
        /// <summary>
        /// Set at the end of WaitReportBuild and read by ActualDownloadReport on every attempt, so
        /// retries reuse the same URL.
        /// </summary>
        protected string reportUrl;
        protected string name;//名称要根据情况动态更新

        #endregion

        #region Properties

        /// <summary>
        /// 实现基类方法，返回下载文件的扩展名。
        /// 目前北斗推广客户端只支持 Csv Excel格式。
        /// 下载的时候默认的也是下载到csv文件。
        /// 用户自己可以通过选择打开csv文件来选择使用excel打开。
        /// </summary>
        protected string FileExtension
        {
            // Passed to CreateReportFileWriter as the extension of the random file name, matching
            // the csv format requested in RequestBeidouReport.
            get { return "csv"; }
        }

        #endregion

        #region Properties －－ override

        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// 北斗报告显示名称
        /// </summary>
        protected override string WorkName
        {
            get
            {
                // Returns the unknown label both when the condition is not a
                // BeidouDetailWorkCondition and when its performance type is not one of the listed
                // cases.
                BeidouDetailWorkCondition condition = iCondition as BeidouDetailWorkCondition;
                if (condition == null)
                    return "未知报告";
                switch (condition.PerformanceType)
                {
                    case SEMObjectPerformanceType.PerfBeidouAccount:
                        return "账户报告";
                    case SEMObjectPerformanceType.PerfBeidouAd:
                        return "创意报告";
                    case SEMObjectPerformanceType.PerfBeidouAdGroup:
                        return "推广组报告";
                    case SEMObjectPerformanceType.PerfBeidouCampaign:
                        return "推广计划报告";
                    case SEMObjectPerformanceType.PerfBeidouSite:
                        return "有展现网站报告";
                    case SEMObjectPerformanceType.PerfBeidouGender:
                        return "性别报告";
                    case SEMObjectPerformanceType.PerfBeidouGroupPack:
                        return "受众组合报告";
                    case SEMObjectPerformanceType.PerfBeidouInterest:
                        return "有展现兴趣报告";
                    case SEMObjectPerformanceType.PerfBeidouKeyword:
                        return "关键词报告";
                    case SEMObjectPerformanceType.PerfBeidouKeywordPack:
                        return "关键词组合报告";
                    case SEMObjectPerformanceType.PerfBeidouRegion:
                        return "地域报告";
                    case SEMObjectPerformanceType.PerfBeidouTrade:
                        return "行业报告";
                    default:
                        return "未知报告";
                }
            }
        }

        #endregion

        /// <summary>
        /// Name is built once here as WorkName followed by the condition's display date range in
        /// parentheses.
        /// </summary>
        public BeidouDetailWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
            this.name = string.Format("{0}({1})", WorkName,
                workItemCondition.GetDisplayDateRange());
        }

        #region Override base function

        /// <summary>
        /// 初始化北斗推广下载参数
        /// </summary>
        protected override void InitParameter()
        {
            // Result is typed with the condition's performance type and the Union distribution.
            downloadService = GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.CreateReportService(iCondition.Account);

            //Initialize DetailWorkBase.Result
            this.Result = new ReportResult((this.iCondition as BeidouDetailWorkCondition).PerformanceType, DistributionTypes.Union);
        }

        /// <summary>
        /// 子类发送报告请求并且生成 Report Key, 同时检查Canceled异常和Error异常
        /// </summary>
        /// <exception cref="SessionTimeoutExceptions">如果Session过期，请求报告异常.</exception>
        /// <exception cref="BeidouUploadException">当请求报告出现Error错误，则抛出BeidouUploadException异常.</exception>
        protected override void SendReportRequest()
        {
            string message = SR.WorkItemSendReportRequest(Name);
            // Progress is reported as 10 of 100 before the request is sent.
            this.OnProcessChanged(new ProgressChangedArgs(10, 100, message));

            // If RequestBeidouReport throws, the call is retried through DoFunctionCall, up to 11
            // attempts in total.
            this.reportKey = DoFunctionCall<string>(this.RequestBeidouReport);

            // Cancellation is checked before the error list, so a canceled work reports
            // cancellation rather than service errors.
            this.CheckThrowCanceledException();

            //Normal: 北斗没有错误的判断
            this.CheckThrowErrorException();//目前还是客户端本地检查错误码算法
        }

        /// <summary>
        /// 请求Beidou报告
        /// </summary>
        /// <returns></returns>
        protected string RequestBeidouReport()
        {
            // The preset value 2 stays in place for any performance type that the switch does not
            // list. If the condition is missing, an empty key is returned and the service is never
            // called.
            ReportRequestType reportRequestType = new ReportRequestType();
            reportRequestType.reportType = 2;
            BeidouDetailWorkCondition contidion = iCondition as BeidouDetailWorkCondition;
            if(contidion == null)
                return string.Empty;
            switch (contidion.PerformanceType)
            {
                case SEMObjectPerformanceType.PerfBeidouAccount:
                    reportRequestType.reportType = 1;
                    break;
                case SEMObjectPerformanceType.PerfBeidouAd:
                    reportRequestType.reportType = 4;
                    break;
                case SEMObjectPerformanceType.PerfBeidouAdGroup:
                    reportRequestType.reportType = 3;
                    break;
                case SEMObjectPerformanceType.PerfBeidouCampaign:
                    reportRequestType.reportType = 2;
                    break;
                case SEMObjectPerformanceType.PerfBeidouSite:
                    reportRequestType.reportType = 7;
                    break;
                case SEMObjectPerformanceType.PerfBeidouGender:
                    reportRequestType.reportType = 12;
                    break;
                case SEMObjectPerformanceType.PerfBeidouGroupPack:
                    reportRequestType.reportType = 9;
                    break;
                case SEMObjectPerformanceType.PerfBeidouInterest:
                    reportRequestType.reportType = 8;
                    break;
                case SEMObjectPerformanceType.PerfBeidouKeyword:
                    reportRequestType.reportType = 5;
                    break;
                case SEMObjectPerformanceType.PerfBeidouKeywordPack:
                    reportRequestType.reportType = 10;
                    break;
                case SEMObjectPerformanceType.PerfBeidouRegion:
                    reportRequestType.reportType = 11;
                    break;
                case SEMObjectPerformanceType.PerfBeidouTrade:
                    reportRequestType.reportType = 15;
                    break;
            }
            reportRequestType.startDate = this.iCondition.StartDate;
            reportRequestType.endDate = this.iCondition.EndDate;
            // Site reports get their own field list; all other types share the default list.
            if (contidion.PerformanceType == SEMObjectPerformanceType.PerfBeidouSite)
            {
                reportRequestType.performanceData = sitePerformanceFields;
            }
            else
            {
                reportRequestType.performanceData = defaultPerformanceFields;
            }
            
            reportRequestType.statRange = (int)contidion.StatRange;
            // The *Specified flags make the XML serializer include these value-type fields in the
            // request.
            reportRequestType.statRangeSpecified = true;
            reportRequestType.statIds = contidion.StatRangeIDs;
            reportRequestType.format = 1;//csv,暂时固定设置为csv
            reportRequestType.formatSpecified = true;
            // The id returned here becomes reportKey in SendReportRequest.
            return this.downloadService.GetReportId(reportRequestType);
        }

        /// <summary>
        /// 等待报告的完成, 检查Canceled异常和Error异常
        /// </summary>
        /// <exception cref="SessionTimeoutExceptions">如果Session过期，请求报告异常.</exception>
        /// <exception cref="BeidouQueryException">当请求报告出现Error错误，则抛出BeidouUploadException异常.</exception>
        protected override void WaitReportBuild()
        {
            // Waits once before the first state query so that the first poll is not sent
            // immediately after the request.
            Thread.Sleep(2000); //等2秒钟

            string message = SR.WorkItemWaitReport(Name);
            int performanceState;

            // The loop has no limit on the number of polls; it ends only on a state of 0 or 3, or
            // through an exception.
            while (true)
            {
                // Each poll is retried through DoFunctionCall, so one failed state query does not
                // end the wait.
                performanceState = DoFunctionCall<int>(() => downloadService.GetReportState(reportKey));

                CheckThrowCanceledException();

                // Uses the relaxed check, which lets an error list holding only code 9028014 pass
                // while polling.
                this.CheckThrowErrorExceptionForWaitReportBuild();

                // States 0 and 3 leave the loop. State 6 throws the impossible-report exception.
                // States 1 and 4 throw an error exception carrying code 9028015. Any other value
                // reports progress and waits WaitMilliSecond (3000 ms) before polling again.
                var state = performanceState;
                // 0 表示生成成功
                if (0 == state)
                    break;
                else if (3 == state)
                {
                     //3 表示没有数据，取消
                    break;
                }
                else if(6 == state)
                {
                    this.ThrowImpossibleException();
                }
                else if (1 == state || 4 == state)//1 表示生成失败, 4表示获取失败
                    base.ThrowErrorException(new List<int>() { 9028015 });

                this.OnProcessChanged(new ProgressChangedArgs(10, 100, message));
                Thread.Sleep(WaitMilliSecond);
            }

            // 直到取得URL
            reportUrl = DoFunctionCall<string>(() => downloadService.GetReportFileUrl(reportKey));

            // This is the full check, so a lone 9028014 that was tolerated during polling now
            // raises an exception.
            CheckThrowErrorException();
        }

        /// <summary>
        /// 下载报告
        /// </summary>
        protected override void DownloadReport()
        {
            LogUtil.Info("Begin download:" + Name);
            // try retrieve report.
            DoDownloadCall(
                ActualDownloadReport,
                (int retrials, string exceptionMessage) =>
                {
                    // Before each retry, a partly written file from the failed attempt is deleted.
                    // Progress then shows 30 of 100 with the 1-based number of the upcoming retry.
                    if (!String.IsNullOrEmpty(fullNameReportFile) && File.Exists(fullNameReportFile))
                        File.Delete(fullNameReportFile);
                    OnProcessChanged(new ProgressChangedArgs(30, 100,
                        SR.WorkItemDownloadErrorErtry(Name, retrials + 1, exceptionMessage)));
                });
            LogUtil.Info("End download:" + Name);
        }
        
        private void ActualDownloadReport()
        {
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            Stream responseStream = null;
            BinaryReader binReader = null;
            BinaryWriter binWriter = null;

            try
            {
                // The response, stream, reader and writer are all kept in locals so the finally
                // block can close whichever of them were created, even when an attempt fails
                // partway.
                webRequest = (HttpWebRequest)WebRequest.Create(reportUrl);
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                responseStream = webResponse.GetResponseStream();
                binReader = new BinaryReader(responseStream);
                binWriter = CreateReportFileWriter(iCondition.PathReportFile,
                    FileExtension, out fullNameReportFile);

                long maxLength = webResponse.ContentLength;
                long curLength = 0;
                // ContentLength is -1 when the server sends no length, and then the total size is
                // left out of the progress text.
                string maxLengthString = (maxLength == (-1) ? string.Empty : " / " + GetKB(maxLength));

                byte[] buffer;
                do
                {
                    // Reads in chunks of bufSize (51200 bytes), and a short chunk ends the loop.
                    // For example, 120000 bytes read as 51200, 51200 and 17600, stopping after the
                    // third chunk. If the length is an exact multiple, a final read of 0 bytes
                    // writes nothing and stops.
                    buffer = binReader.ReadBytes(bufSize);
                    binWriter.Write(buffer);

                    curLength += Math.Min(bufSize, buffer.Length);

                    OnProcessChanged(new ProgressChangedArgs((int)curLength, (int)maxLength,
                        SR.WorkItemProgressDownloadFile(Name, GetKB(curLength), maxLengthString)));

                    // Cancellation is checked after every chunk, so a canceled download stops
                    // within one buffer.
                    CheckThrowCanceledException();
                } while (buffer.Length == bufSize);

                // The file is registered with Result only after the whole stream has been written.
                Result.SetFullNameReportFile(fullNameReportFile);
            }
            finally
            {
                if (webResponse != null)
                    webResponse.Close();
                if (responseStream != null)
                    responseStream.Close();
                if (binReader != null)
                    binReader.Close();
                if (binWriter != null)
                    binWriter.Close();
            }
        }

        /// <summary>
        /// 执行调用，当遇到异常的时候等待100ms重试
        /// </summary>
        /// <param name="procedure"></param>
        /// <param name="beginRetry"></param>
        /// <exception cref="">如果重试次数超过TimeoutRetryTimes，那么将不进行重试，并且直接抛出异常</exception>
        protected static void DoDownloadCall(Action procedure, Action<int, string> beginRetry)
        {
            // Only SystemException triggers a retry; other exception types pass straight through.
            // There are at most TimeoutRetryTimes + 1 = 11 attempts. Before each retry the
            // callback runs, then the method sleeps WaitMSecOnTimeoutException (100 ms). The
            // exception is rethrown when the work is canceled or the retries are used up.
            int retrials = 0;

            while (retrials < TimeoutRetryTimes + 1)
            {
                try
                {
                    procedure.Invoke();
                }
                catch (SystemException systemException)
                {
                    ExceptionHandler.LogError(systemException);

                    if (!StepObjectBase.IsCancel && retrials < TimeoutRetryTimes)
                    {
                        if (beginRetry != null)
                            beginRetry.Invoke(retrials, systemException.Message);

                        Thread.Sleep(WaitMSecOnTimeoutException);

                        ++retrials;

                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }

                // Reached only after procedure returns without throwing, which ends the loop.
                break;
            }
        }

        #endregion

        #region public function

        /// <summary>
        /// 检测是否有错，如果有错误就抛常规异常
        /// </summary>

        public void CheckThrowErrorException()
        {
            // Reads the service's error list. A null or empty list means no error. If any code is
            // in ImpossibleReportCode, the impossible-report exception is thrown; otherwise an
            // error exception is thrown with all the codes.
            List<int> eCodes = this.downloadService.GetErrorReport();
            if (eCodes == null || eCodes.Count == 0)
            {
                return;
            }
            if (IsImpossibleReport(eCodes))
            {
                this.ThrowImpossibleException();
            }
            else
            {
                this.ThrowErrorException(eCodes);
            }
        }

        /// <summary>
        /// 见 SOBAPROJECT-721
        /// </summary>
        public void CheckThrowErrorExceptionForWaitReportBuild()
        {
            List<int> eCodes = this.downloadService.GetErrorReport();
            if (eCodes == null || eCodes.Count == 0)
            {
                return;
            }
            // 应该是不需要CHECK了，以前数据没有造成 Access 错误，比如不支持的计划类型 COUNT 和带分页的 Sql 语句
            if (eCodes.Count == 1 && (eCodes[0] == 9028014))
            {
                return;
            }
            CheckThrowErrorException();
        }

        /// <summary>
        /// 是不可能生成的报告
        /// </summary>
        /// <param name="errorCodes"></param>
        /// <returns></returns>
        protected static bool IsImpossibleReport(List<int> errorCodes)
        {
            // Returns true as soon as any code in the list appears in ImpossibleReportCode; null
            // or empty lists give false.
            if (errorCodes == null || errorCodes.Count == 0)
                return false;

            //ERR_RPT_BDP_SESSION_ID_TIMEOUT 9028006
            //ERR_RPT_BDP_REQUEST_RAW_DATA_TO_LOCAL_FAIL 9028012
            //1、[9028006:登录session超时]，一般性错误，可以考虑重试在提错误报告或者望 
            //2、[9028012:解压数据失败] ，“ ”，系统bug，帮忙更新客户端 
            foreach (int code in errorCodes)
            {
                if(Array.Exists(ImpossibleReportCode, c => c == code))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 不可能生成的错误码
        /// </summary>
        protected static readonly int[] ImpossibleReportCode = new int[] { 9028006, 9028012 };

        #endregion

        #region static helper function

        /// <summary>
        /// 创建报告文件的写入器，如果文件已经存在，就会进行文件重命名规则。
        /// </summary>
        /// <param name="pathReportFile"></param>
        /// <param name="fileExtension"></param>
        /// <param name="fullNameReportFile"></param>
        /// <returns></returns>
        internal static BinaryWriter CreateReportFileWriter(string pathReportFile, string fileExtension, out string fullNameReportFile)
        {
            BinaryWriter binWriter;
            // Picking the unique name and creating the file happen under one lock, so two works
            // running at the same time cannot claim the same name between those two steps.
            lock (SingletonLock)
            {
                fullNameReportFile = LocationUtils.GetUniqueFullName(pathReportFile,
            System.IO.Path.ChangeExtension(System.IO.Path.GetRandomFileName(), fileExtension));

                binWriter = new BinaryWriter(new FileStream(fullNameReportFile, FileMode.Create));
            }
            return binWriter;
        }

        /// <summary>
        /// 执行调用，当遇到异常的时候等待100ms重试
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="function"></param>
        /// <exception cref="">如果重试次数超过TimeoutRetryTimes，那么将不进行重试，并且直接抛出异常</exception>
        internal static T DoFunctionCall<T>(Func<T> function)
        {
            // Every exception type is retried in the same way: at most TimeoutRetryTimes + 1 = 11
            // calls, with a 100 ms sleep between them. The last exception is rethrown when the
            // work is canceled or the retries are used up.
            int retrials = 0;
            T result;

            while (retrials < TimeoutRetryTimes + 1)
            {
                try
                {
                    result = function.Invoke();
                    return result;
                }
                catch (InvalidOperationException exp)
                {
                    ExceptionHandler.LogError(exp);
                    if (!StepObjectBase.IsCancel && retrials < TimeoutRetryTimes)
                    {
                        Thread.Sleep(WaitMSecOnTimeoutException);
                        ++retrials;
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (SoapHeaderException exp)
                {
                    ExceptionHandler.LogError(exp);
                    if (!StepObjectBase.IsCancel && retrials < TimeoutRetryTimes)
                    {
                        Thread.Sleep(WaitMSecOnTimeoutException);
                        ++retrials;
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception exp)
                {
                    ExceptionHandler.LogError(exp);
                    //报告所有其他未知错误，以后可以进行处理。
                    if (!StepObjectBase.IsCancel && retrials < TimeoutRetryTimes)
                    {
                        Thread.Sleep(WaitMSecOnTimeoutException);
                        ++retrials;
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            return default(T);
        }

        protected static string GetKB(long bytes)
        {
            // Divides by 1024 and rounds to two decimals. For example, 51200 bytes gives "50KB"
            // and 1536 bytes gives "1.5KB".
            return Math.Round(bytes / UnitKB, 2) + UnitTextKB;
        }

        #endregion

        #region 工作项中请求与下载报告的算法函数

        /// <summary>
        /// 根据报告Key，判断请求的报告是否生成
        /// </summary>
        /// <returns></returns>
        private int GetPerformanceState()
        {
            return downloadService.GetReportState(reportKey);
        }

        /// <summary>
        /// 当报告生成的时候，用于得到报告的下载URL
        /// </summary>
        /// <returns></returns>
        private string GetDownloadPerformanceUrl()
        {
            return downloadService.GetReportFileUrl(reportKey);
        }

        #endregion

        #region Constant & Static

        /// <summary>
        /// 实际的读取缓存大小(KB)
        /// </summary>
        private const int bufSize = 1024 * 50;

        /// <summary>
        /// 字节转换单位常量，文本类型
        /// </summary>
        private const string UnitTextKB = "KB";

        /// <summary>
        /// 单位转换倍数系数.KB
        /// </summary>
        private const float UnitKB = 1024f;

        /// <summary>
        /// Pause between state polls in WaitReportBuild.
        /// </summary>
        private const int WaitMilliSecond = 3000;

        /// <summary>
        /// Pause before each retry in DoFunctionCall and DoDownloadCall.
        /// </summary>
        private static int WaitMSecOnTimeoutException = 100;

        /// <summary>
        /// Counts retries after the first attempt, so a call runs at most 11 times.
        /// </summary>
        private static int TimeoutRetryTimes = 10;

        #endregion
    }
}
