using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using GarveRel.LocationManagement;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Runs the full download of an account (or of some of its campaigns) from the files the
    /// service builds: DownloadTaskPre asks for the files and clears the local objects, then one
    /// task per kind of object downloads and imports its file, each on its own thread; the tasks
    /// wait on each other through DownloadTaskSignal. Progress goes out through the events of
    /// DownloadBase, the share done in CompletedLength (of 100).
    /// </summary>
    public sealed class DownloadTaskManager : DownloadBase
    {
        private static readonly DownloadTaskManager instance = new DownloadTaskManager();
        private volatile bool canceled;

        private DownloadTaskManager()
        {
            Reset();
        }

        public static DownloadTaskManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The account to download.
        /// </summary>
        public SEMAccountBase DownloadAccount { get; set; }

        /// <summary>
        /// The campaigns to download; null for the whole account.
        /// </summary>
        public IEnumerable<SEMCampaignBase> Campaigns { get; set; }

        public bool IsIncludedFolders { get; set; }

        /// <summary>
        /// The time the downloaded files were built (set by the campaign task).
        /// </summary>
        public DateTime downloadTime;

        /// <summary>
        /// The share of the download done, of 100; changed under CompletedObjectLock where tasks
        /// run side by side.
        /// </summary>
        public long CompletedLength { get; set; }

        public object CompletedObjectLock { get; private set; }

        public DownloadTaskResult TaskResult { get; private set; }

        public DownloadSignal DownloadTaskSignal { get; private set; }

        public DownloadTaskPre TaskPre { get; private set; }

        /// <summary>
        /// Whether the last download has ended (completed, failed or canceled).
        /// </summary>
        public bool IsProgressEnd { get; private set; }

        /// <summary>
        /// Set by the dialog once it has shown the download's error.
        /// </summary>
        public bool HasHandledError { get; set; }

        /// <summary>
        /// Readies the manager for a new download.
        /// </summary>
        public void Reset()
        {
            this.canceled = false;
            this.CompletedLength = 0;
            this.CompletedObjectLock = new object();
            this.TaskResult = new DownloadTaskResult { ErrorMessages = new List<string>() };
            this.DownloadTaskSignal = new DownloadSignal();
            this.IsProgressEnd = false;
            this.HasHandledError = false;
        }

        /// <summary>
        /// Stops the running download: its steps throw a canceling FailedException at their next
        /// check.
        /// </summary>
        public void Cancel()
        {
            this.canceled = true;
        }

        /// <summary>
        /// Downloads DownloadAccount (Campaigns only, when set) into its local store, then reports
        /// the end (ProcessEnded, StatusChanged DownloadChangesFinished, then WorkCompleted). A
        /// cancel throws FailedException.
        /// </summary>
        public void Download()
        {
            SEMAccountBase account = this.DownloadAccount;
            SEMUserBase user = account.Parent as SEMUserBase;
            Start();

            DownloadTaskPre pre = DownloadTaskPre.CreateInstance(account, user, this.Campaigns, this.IsIncludedFolders);
            pre.CheckThrowCanceledException = CheckThrowCanceledException;
            this.TaskPre = pre;
            pre.Start();
            if (this.Campaigns != null && !this.Campaigns.Any())
            {
                // Nothing to download: Start only removed the local objects.
                End();
                return;
            }

            var tasks = new List<DownloadTaskBase>
            {
                new DownloadAccountTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAccount)),
                new DownloadCampaignTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixCampaign)),
                new DownloadAdgroupTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAdGroup)),
                new DownloadKeywordTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixKeyword)),
                new DownloadCreativeTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAd)),
                new DownloadSublinkAdTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixSublinkAd))
            };
            if (this.IsIncludedFolders)
            {
                tasks.Add(new DownloadTaskFolder(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixFolder)));
            }
            RunTasks(tasks);
            End();
        }

        /// <summary>
        /// Downloads the campaigns of the account (all of them when camps is null), with their
        /// ad groups and, when includeKeywords, their keywords, for the keyword tool: the local
        /// store is left as it is.
        /// </summary>
        public void DownLoadAccountForKT(SEMAccountBase account, IEnumerable<SEMCampaignBase> camps, bool includeKeywords)
        {
            SEMUserBase user = account.Parent as SEMUserBase;
            this.DownloadAccount = account;
            this.Campaigns = camps;
            this.IsIncludedFolders = false;
            Reset();
            Start();

            DownloadTaskPre pre = DownloadTaskPre.CreateInstance(account, user, camps, false);
            pre.CheckThrowCanceledException = CheckThrowCanceledException;
            this.TaskPre = pre;
            pre.Start2();

            var tasks = new List<DownloadTaskBase>
            {
                new DownloadAccountTaskForKT(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAccount)),
                new DownloadCampgaignTaskForKT(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixCampaign)),
                new DownloadAdgroupTaskForKT(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAdGroup))
            };
            if (includeKeywords)
            {
                tasks.Add(new DownloadKeywordTaskForKT(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixKeyword)));
            }
            RunTasks(tasks);
            this.IsProgressEnd = true;
        }

        private void Start()
        {
            this.canceled = false;
            this.IsProgressEnd = false;
            this.CompletedLength = 0;
            this.DownloadTaskSignal = new DownloadSignal();
            // The downloaded files go to the temporary download folder.
            DownloadTaskBase._path = LocationInstance.PathTempAllDownload;
            LocationUtils.EnsureDirectory(DownloadTaskBase._path);
        }

        private void End()
        {
            this.IsProgressEnd = true;
            this.CompletedLength = 100;
            OnProcessEnded(new ProgressEndedArgs(this.TaskResult, string.Empty));
            if (this.StatusChanged != null)
            {
                // The download manager reloads the account and ends its download on DownloadChangesFinished.
                this.StatusChanged(OnlineManagerStatus.DownloadChangesFinished);
                this.StatusChanged(OnlineManagerStatus.WorkCompleted);
            }
        }

        /// <summary>
        /// The file of the kind of object that the service built (its MD5 and address), under
        /// the service's names for the files (BulkJobServiceEncap.GetAllObjectsPath): Other holds
        /// the creatives, NewCreative the sublinks; the folders come online, without a file.
        /// </summary>
        private static DownloadAllCondition CreateCondition(DownloadTaskPre pre, SEMAccountBase account, SEMUserBase user, SEMObjectDetailType type)
        {
            KeyValuePair<string, string> file;
            if (pre.FileUrlDictionary == null || !pre.FileUrlDictionary.TryGetValue(type, out file))
            {
                file = default(KeyValuePair<string, string>);
            }
            return new DownloadAllCondition
            {
                Md5 = file.Key,
                FileUrl = file.Value,
                // The name of the file the downloaded archive is unpacked to.
                FileExtension = type + ".txt",
                DownloadTypeName = type,
                FileKey = pre.FileKey,
                TotalLength = pre.TotalLength,
                Account = account,
                User = user
            };
        }

        /// <summary>
        /// Runs the tasks side by side and waits for all. When one fails, the others are told to
        /// stop and the first failure is thrown once all have ended (after ProcessFailed, unless
        /// it is a cancel).
        /// </summary>
        private void RunTasks(List<DownloadTaskBase> tasks)
        {
            Exception failure = null;
            object failureLock = new object();
            var threads = new List<Thread>();
            foreach (DownloadTaskBase task in tasks)
            {
                DownloadTaskBase current = task;
                current.CheckThrowCanceledException = CheckThrowCanceledException;
                var thread = new Thread(() =>
                {
                    try
                    {
                        current.Start();
                    }
                    catch (Exception e)
                    {
                        lock (failureLock)
                        {
                            if (failure == null)
                            {
                                failure = e;
                            }
                        }
                        foreach (DownloadTaskBase other in tasks)
                        {
                            other.HasException();
                        }
                    }
                });
                thread.IsBackground = true;
                threads.Add(thread);
                thread.Start();
            }
            foreach (Thread thread in threads)
            {
                thread.Join();
            }
            if (failure != null)
            {
                var failed = failure as FailedException;
                if (failed == null || !failed.IsUserCanceled)
                {
                    this.TaskResult.ErrorMessages.Add(failure.Message);
                    OnProcessFailed(new ProgressFailedArgs(failure));
                }
                this.IsProgressEnd = true;
                throw failure;
            }
            CheckThrowCanceledException();
        }

        private void CheckThrowCanceledException()
        {
            if (this.canceled)
            {
                throw new FailedException("The download was canceled.", true);
            }
        }
    }
}
