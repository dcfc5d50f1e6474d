using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// One Phoenix report of a performance workgroup: a subclass sets the result kind and asks
    /// for its report (RequestPhoenixReport); this class waits until the report service has built
    /// it and downloads the file into the report folder under the subclass's file extension.
    /// </summary>
    internal abstract class PhoenixDetailWork : DetailWorkBase
    {
        /// <summary>
        /// Report state that means the file is built.
        /// </summary>
        private const int ReportGenerated = 3;

        private const int bufSize = 1024 * 50;
        private const string UnitTextKB = "KB";
        private const float UnitKB = 1024f;

        /// <summary>
        /// Delay between report-state polls.
        /// </summary>
        private const int WaitMilliSecond = 3000;

        private static int WaitMSecOnTimeoutException = 100;

        /// <summary>
        /// Retries after the first attempt.
        /// </summary>
        private static int TimeoutRetryTimes = 10;

        protected ReportServiceEncap downloadService;
        protected string fullNameReportFile;
        protected string reportKey;
        protected string reportUrl;
        private readonly string name;

        protected PhoenixDetailWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
            this.name = string.Format("{0}({1})", WorkName, workItemCondition.GetDisplayDateRange());
        }

        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Extension of the downloaded report file, one per report kind (PhoenixReportFileExtension).
        /// </summary>
        protected abstract string FileExtension { get; }

        /// <summary>
        /// Asks the report service for the report and returns its id.
        /// </summary>
        protected abstract string RequestPhoenixReport();

        /// <summary>
        /// Opens the report service of the condition's account; a subclass sets Result first.
        /// </summary>
        protected override void InitParameter()
        {
            SEMAccountBase account = iCondition.Account;
            downloadService = new ReportServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut,
                ((SEMObjectBase)account).Parent as PhoenixUser, account as PhoenixAccount);
        }

        protected override void SendReportRequest()
        {
            this.OnProcessChanged(new ProgressChangedArgs(10, 100, SR.WorkItemSendReportRequest(Name)));

            this.reportKey = DoFunctionCall<string>(this.RequestPhoenixReport);

            this.CheckThrowCanceledException();
            this.CheckThrowErrorException();
        }

        protected override void WaitReportBuild()
        {
            Thread.Sleep(2000);

            string message = SR.WorkItemWaitReport(Name);
            while (true)
            {
                int state = DoFunctionCall<int>(() => downloadService.getReportState(reportKey));

                CheckThrowCanceledException();
                CheckThrowErrorException();

                if (ReportGenerated == state)
                {
                    break;
                }

                this.OnProcessChanged(new ProgressChangedArgs(10, 100, message));
                Thread.Sleep(WaitMilliSecond);
            }

            reportUrl = DoFunctionCall<string>(() => downloadService.getReportFileUrl(reportKey));

            CheckThrowErrorException();
        }

        protected override void DownloadReport()
        {
            LogUtil.Info("Begin download:" + Name);
            int retrials = 0;
            while (true)
            {
                try
                {
                    ActualDownloadReport();
                    break;
                }
                catch (SystemException systemException)
                {
                    ExceptionHandler.LogError(systemException);
                    if (StepObjectBase.IsCancel || retrials >= TimeoutRetryTimes)
                    {
                        throw;
                    }
                    // The partial file of the failed attempt is removed before the next one.
                    if (!String.IsNullOrEmpty(fullNameReportFile) && File.Exists(fullNameReportFile))
                    {
                        File.Delete(fullNameReportFile);
                    }
                    OnProcessChanged(new ProgressChangedArgs(30, 100,
                        SR.WorkItemDownloadErrorErtry(Name, retrials + 1, systemException.Message)));
                    Thread.Sleep(WaitMSecOnTimeoutException);
                    ++retrials;
                }
            }
            LogUtil.Info("End download:" + Name);
        }

        private void ActualDownloadReport()
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(reportUrl);
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            using (BinaryReader binReader = new BinaryReader(webResponse.GetResponseStream()))
            using (BinaryWriter binWriter = CreateReportFileWriter(iCondition.PathReportFile, FileExtension, out fullNameReportFile))
            {
                long maxLength = webResponse.ContentLength;
                long curLength = 0;
                string maxLengthString = (maxLength == (-1) ? string.Empty : " / " + GetKB(maxLength));

                byte[] buffer;
                do
                {
                    buffer = binReader.ReadBytes(bufSize);
                    binWriter.Write(buffer);
                    curLength += buffer.Length;

                    OnProcessChanged(new ProgressChangedArgs((int)curLength, (int)maxLength,
                        SR.WorkItemProgressDownloadFile(Name, GetKB(curLength), maxLengthString)));

                    CheckThrowCanceledException();
                } while (buffer.Length == bufSize);
            }

            // The file is recorded only once the whole body has been written.
            Result.SetFullNameReportFile(fullNameReportFile);
        }

        /// <summary>
        /// Raises the errors that the report service's last answer carried.
        /// </summary>
        private void CheckThrowErrorException()
        {
            List<int> errorCodes = this.downloadService.GetErrorReport();
            if (errorCodes == null || errorCodes.Count == 0)
            {
                return;
            }
            this.ThrowErrorException(errorCodes);
        }

        /// <summary>
        /// A unique, random file name with the given extension in the report folder.
        /// </summary>
        private static BinaryWriter CreateReportFileWriter(string pathReportFile, string fileExtension, out string fullNameReportFile)
        {
            lock (SingletonLock)
            {
                fullNameReportFile = LocationUtils.GetUniqueFullName(pathReportFile,
                    Path.ChangeExtension(Path.GetRandomFileName(), fileExtension));
                return new BinaryWriter(new FileStream(fullNameReportFile, FileMode.Create));
            }
        }

        /// <summary>
        /// Calls function, retrying after a short wait up to TimeoutRetryTimes times while the
        /// user has not cancelled.
        /// </summary>
        private static T DoFunctionCall<T>(Func<T> function)
        {
            int retrials = 0;
            while (true)
            {
                try
                {
                    return function.Invoke();
                }
                catch (Exception exp)
                {
                    ExceptionHandler.LogError(exp);
                    if (StepObjectBase.IsCancel || retrials >= TimeoutRetryTimes)
                    {
                        throw;
                    }
                    Thread.Sleep(WaitMSecOnTimeoutException);
                    ++retrials;
                }
            }
        }

        private static string GetKB(long bytes)
        {
            return Math.Round(bytes / UnitKB, 2) + UnitTextKB;
        }
    }
}
