using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Runs the download of what changed online since the last download of an account (or of
    /// some of its campaigns): DownloadRecentChangeList reads the change list into changedItems,
    /// DownloadRecentPre asks the service for the files of what changed, then one task per kind of
    /// object downloads and merges its file, side by side (the tasks wait on each other through
    /// DownloadTaskSignal), and last the folders and monitored keywords when asked for. Progress
    /// goes out through the events of DownloadBase, of 100.
    /// </summary>
    public sealed class DownloadRecentManager : DownloadBase
    {
        private static readonly DownloadRecentManager instance = new DownloadRecentManager();

        private volatile bool canceled;
        private SEMAccountBase account;
        private IEnumerable<SEMCampaignBase> campaigns;
        private bool isIncludedFolders;

        // The steps that move the progress bar (each RefreshProgress call) and how many there are.
        private int completedSteps;
        private int totalSteps;

        // The parts of the running download, told to stop on a cancel or a failure.
        private DownloadRecentChangeList changeList;
        private readonly List<DownloadRecentBase> runningTasks = new List<DownloadRecentBase>();

        /// <summary>
        /// What changed online, read by the change list; the tasks take their part of it.
        /// </summary>
        public ChangedItemsForAccount changedItems;

        /// <summary>
        /// The time from which the changes are asked for (the last download).
        /// </summary>
        public DateTime startTime;

        /// <summary>
        /// The server's time of this download, the account's next last-download date.
        /// </summary>
        public DateTime accountEndTime;

        /// <summary>
        /// Whether the whole account is downloaded (no campaigns chosen), so that its
        /// last-download date moves.
        /// </summary>
        public bool downloadEntire;

        private DownloadRecentManager()
        {
            Reset();
        }

        public static DownloadRecentManager Instance
        {
            get { return instance; }
        }

        public object CompletedObjectLock { get; private set; }

        public DownloadTaskResult TaskResult { get; private set; }

        public DownloadSignal DownloadTaskSignal { get; private set; }

        public DownloadRecentPre TaskPre { get; private set; }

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
            this.completedSteps = 0;
            this.CompletedObjectLock = new object();
            this.TaskResult = new DownloadTaskResult { ErrorMessages = new List<string>() };
            this.DownloadTaskSignal = new DownloadSignal();
            this.TaskPre = null;
            this.changedItems = null;
            this.HasHandledError = false;
        }

        /// <summary>
        /// Takes the account (and the campaigns, null for all of them) that Download fetches the
        /// changes of.
        /// </summary>
        public void InitDownload(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isIncludedFolders)
        {
            this.account = account;
            this.campaigns = campaigns;
            this.isIncludedFolders = isIncludedFolders;
            this.downloadEntire = campaigns == null;
        }

        /// <summary>
        /// Stops the running download: each step stops at its next check and Download throws a
        /// canceling FailedException.
        /// </summary>
        public void Cancel()
        {
            this.canceled = true;
            StopRunningParts();
        }

        /// <summary>
        /// Downloads the changes of the account given to InitDownload into its local store, then
        /// reports the end (ProcessEnded, StatusChanged DownloadChangesFinished, then
        /// WorkCompleted). A failure is added to TaskResult's errors and thrown; a cancel throws
        /// FailedException.
        /// </summary>
        public void Download()
        {
            SEMAccountBase account = this.account;
            SEMUserBase user = account.Parent as SEMUserBase;
            this.canceled = false;
            this.completedSteps = 0;
            this.totalSteps = 3 + 3 + 3 * 5 + (this.isIncludedFolders ? 4 : 0);
            this.DownloadTaskSignal = new DownloadSignal();
            this.runningTasks.Clear();
            DownloadRecentBase.DirPath = LocationInstance.PathTempAllDownload;
            LocationUtils.EnsureDirectory(DownloadRecentBase.DirPath);

            try
            {
                // What changed online since the last download.
                this.changedItems = null;
                this.changeList = new DownloadRecentChangeList(account, this.campaigns, this.isIncludedFolders);
                this.changeList.RefreshProgress = RefreshProgress;
                this.changeList.Start();
                CheckThrowCanceledException();
                if (this.changedItems == null)
                {
                    throw new FailedException(SR.DownloadError_All);
                }

                // The files of what changed.
                DownloadRecentPre pre = new DownloadRecentPre(account, user, this.campaigns, this.isIncludedFolders);
                pre.RefreshProgress = RefreshProgress;
                this.TaskPre = pre;
                pre.Start();
                CheckThrowCanceledException();
                if (!pre.downloadCompelete)
                {
                    throw new FailedException(SR.DownloadError_All);
                }

                RunTasks(new List<DownloadRecentBase>
                {
                    new DownloadRecentCampaignTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixCampaign)),
                    new DownloadRecentAdgroupTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAdGroup)),
                    new DownloadRecentKeywordTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixKeyword)),
                    new DownloadRecentCreativeTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixAd)),
                    new DownloadRecentSublinkAdTask(CreateCondition(pre, account, user, SEMObjectDetailType.PhoenixSublinkAd))
                });
                if (this.isIncludedFolders)
                {
                    // The monitors name keywords, so they are merged once the keywords are in.
                    RunTasks(new List<DownloadRecentBase>
                    {
                        new DownloadRecentFolderTask(new DownloadAllCondition { Account = account, User = user, DownloadTypeName = SEMObjectDetailType.PhoenixFolder })
                    });
                }
            }
            catch (FailedException e)
            {
                if (!e.IsUserCanceled)
                {
                    this.TaskResult.ErrorMessages.Add(e.Message);
                }
                throw;
            }
            catch (Exception e)
            {
                this.TaskResult.ErrorMessages.Add(e.Message);
                throw;
            }
            finally
            {
                this.changeList = null;
                lock (this.runningTasks)
                {
                    this.runningTasks.Clear();
                }
            }

            OnProcessEnded(new ProgressEndedArgs(this.TaskResult, string.Empty));
            if (this.StatusChanged != null)
            {
                // The download manager reloads the account and ends its download on DownloadChangesFinished.
                this.StatusChanged(OnlineManagerStatus.DownloadChangesFinished);
                this.StatusChanged(OnlineManagerStatus.WorkCompleted);
            }
        }

        /// <summary>
        /// The file of the kind of object that the service built for the changes (its MD5 and
        /// address); none where nothing of the kind changed.
        /// </summary>
        private static DownloadAllCondition CreateCondition(DownloadRecentPre pre, SEMAccountBase account, SEMUserBase user, SEMObjectDetailType type)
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
                Account = account,
                User = user
            };
        }

        /// <summary>
        /// Runs the tasks side by side and waits for all. When one fails, the others are told to
        /// stop and the first failure is thrown once all have ended.
        /// </summary>
        private void RunTasks(List<DownloadRecentBase> tasks)
        {
            Exception failure = null;
            object failureLock = new object();
            var threads = new List<Thread>();
            lock (this.runningTasks)
            {
                this.runningTasks.Clear();
                this.runningTasks.AddRange(tasks);
            }
            foreach (DownloadRecentBase task in tasks)
            {
                DownloadRecentBase current = task;
                current.RefreshProgress = RefreshProgress;
                current.RefreshProgressText = RefreshProgressText;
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
                        foreach (DownloadRecentBase other in tasks)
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
            CheckThrowCanceledException();
            if (failure != null)
            {
                throw failure;
            }
        }

        /// <summary>
        /// One step done: the bar moves on (short of the end, which the caller shows) with the
        /// step's text.
        /// </summary>
        private void RefreshProgress(string text)
        {
            int current;
            lock (this.CompletedObjectLock)
            {
                this.completedSteps++;
                current = CurrentProgress();
            }
            OnProcessChanged(new ProgressChangedArgs(current, 100, text));
        }

        /// <summary>
        /// New text (the size downloaded) within the running step.
        /// </summary>
        private void RefreshProgressText(string text)
        {
            OnProcessChanged(new ProgressChangedArgs(CurrentProgress(), 100, text));
        }

        private int CurrentProgress()
        {
            return this.totalSteps <= 0 ? 0 : Math.Min(95, this.completedSteps * 95 / this.totalSteps);
        }

        private void StopRunningParts()
        {
            DownloadRecentChangeList list = this.changeList;
            if (list != null)
            {
                list.hasException = true;
            }
            DownloadRecentPre pre = this.TaskPre;
            if (pre != null)
            {
                pre.hasException = true;
            }
            lock (this.runningTasks)
            {
                foreach (DownloadRecentBase task in this.runningTasks)
                {
                    task.HasException();
                }
            }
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
