using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.LocationManagement;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Runs the full download of a Beidou account (or of some of its campaigns): the service
    /// builds one file for the account (BeidouDownloadTaskPre, which also clears the local
    /// objects), BeidouDownloadTask downloads and imports it. Progress goes out through the events
    /// of DownloadBase, the share done in CompletedLength (of 100). A cancel of the Beidou online
    /// manager stops it at the steps' next check.
    /// </summary>
    public sealed class BeidouDownloadTaskManager : DownloadBase
    {
        private static readonly BeidouDownloadTaskManager instance = new BeidouDownloadTaskManager();

        private BeidouDownloadTaskManager()
        {
            Reset();
        }

        public static BeidouDownloadTaskManager Instance
        {
            get { return instance; }
        }

        public SEMAccountBase DownloadAccount { get; set; }

        /// <summary>
        /// The campaigns to download; null for the whole account.
        /// </summary>
        public IEnumerable<SEMCampaignBase> Campaigns { get; set; }

        /// <summary>
        /// Whether the creatives' images are downloaded too.
        /// </summary>
        public bool NeedDownloadImage { get; set; }

        /// <summary>
        /// The time the downloaded file was built (set when it is unpacked).
        /// </summary>
        public DateTime downloadTime;

        public long CompletedLength { get; set; }

        public object CompletedObjectLock { get; private set; }

        public BeidouDownloadTaskResult TaskResult { get; private set; }

        /// <summary>
        /// Whether the last download has ended.
        /// </summary>
        public bool IsProgressEnd { get; private set; }

        /// <summary>
        /// Readies the manager for a new download.
        /// </summary>
        public void Reset()
        {
            this.CompletedLength = 0;
            this.CompletedObjectLock = new object();
            this.TaskResult = new BeidouDownloadTaskResult { ErrorMessages = new List<string>() };
            this.IsProgressEnd = false;
        }

        /// <summary>
        /// Downloads DownloadAccount (Campaigns only, when set) into its local store, then reports
        /// the end (ProcessEnded, StatusChanged WorkCompleted). A cancel throws FailedException.
        /// </summary>
        public void Download()
        {
            SEMAccountBase account = this.DownloadAccount;
            SEMUserBase user = account.Parent as SEMUserBase;
            this.IsProgressEnd = false;
            this.CompletedLength = 0;
            BeidouDownloadTaskBase._path = LocationInstance.PathTempAllDownload;
            LocationUtils.EnsureDirectory(BeidouDownloadTaskBase._path);
            try
            {
                BeidouDownloadTaskPre pre = BeidouDownloadTaskPre.CreateInstance(account, user, this.Campaigns);
                pre.CheckThrowCanceledException = CheckThrowCanceledException;
                pre.Start();
                if (this.Campaigns == null || this.Campaigns.Any())
                {
                    var task = new BeidouDownloadTask(new BeidouDownloadAllCondition
                    {
                        Md5 = pre.FileURL.Key,
                        FileUrl = pre.FileURL.Value,
                        DownloadTypeName = account.ObjectDetailType,
                        FileKey = pre.FileKey,
                        TotalLength = pre.TotalLength,
                        NeedDownloadImage = this.NeedDownloadImage,
                        Account = account,
                        User = user
                    });
                    task.CheckThrowCanceledException = CheckThrowCanceledException;
                    task.Start();
                }
            }
            catch (Exception e)
            {
                this.IsProgressEnd = true;
                var failed = e as FailedException;
                if (failed == null || !failed.IsUserCanceled)
                {
                    this.TaskResult.ErrorMessages.Add(e.Message);
                }
                throw;
            }
            this.IsProgressEnd = true;
            this.CompletedLength = 100;
            OnProcessEnded(new ProgressEndedArgs(this.TaskResult, string.Empty));
            if (this.StatusChanged != null)
            {
                this.StatusChanged(OnlineManagerStatus.WorkCompleted);
            }
        }

        private static void CheckThrowCanceledException()
        {
            OnlineManagerStatus status = BeidouSEMOnlineManager.Manager.Status;
            if (status == OnlineManagerStatus.CancelPending || status == OnlineManagerStatus.Canceled)
            {
                throw new FailedException("The download was canceled.", true);
            }
        }
    }
}
