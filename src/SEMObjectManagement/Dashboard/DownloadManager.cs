using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Runs the dashboard's downloads: each task added asks the service for a file
    /// (IDownloadRequest), waits until it is built, then each of its jobs downloads its file and
    /// processes it. Download starts the tasks waiting, each on its own thread; IsCompleted tells
    /// when all have ended. Progress, failures and the cancel check go through DownloadAction.
    /// </summary>
    public sealed class DownloadManager
    {
        private const int SeedWaitMilliSeconds = 1000;
        private static readonly DownloadManager instance = new DownloadManager();
        private readonly object syncRoot = new object();
        private readonly List<DownloadTask> tasks = new List<DownloadTask>();
        private volatile bool canceled;
        private OnlineManagerStatus status;

        private DownloadManager()
        {
            this.ErrorMessages = new List<string>();
            this.DownloadAction = new ActionContainer();
            this.DownloadAction.AddAction(new DownloadProcessAction());
            this.DownloadAction.AddAction(new StrategyAction { CheckCanceledException = this.CheckCanceledException });
            this.Status = OnlineManagerStatus.Idle;
        }

        public static DownloadManager Instance
        {
            get { return instance; }
        }

        public ActionContainer DownloadAction { get; private set; }

        /// <summary>
        /// The run's status; each setting is reported to the StatusChanged listeners of the
        /// DownloadProcessAction (the dashboard manager and the download dialog).
        /// </summary>
        public OnlineManagerStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                this.DownloadAction.GetAction<DownloadProcessAction>().OnStatusChanged(value);
            }
        }

        /// <summary>
        /// The errors of the tasks of the current run.
        /// </summary>
        public List<string> ErrorMessages { get; private set; }

        /// <summary>
        /// Whether every task added has ended.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                lock (syncRoot)
                {
                    return tasks.All(t => t.IsCompleted);
                }
            }
        }

        /// <summary>
        /// Readies the manager for a new run: no tasks, no errors, not canceled.
        /// </summary>
        public void InitParameter()
        {
            lock (syncRoot)
            {
                tasks.Clear();
                this.ErrorMessages.Clear();
                this.canceled = false;
            }
        }

        /// <summary>
        /// Starts a run for the request: its files go to the request's folder.
        /// </summary>
        public void Init(RequestParameter request)
        {
            DownloadJobBase.DirectoryPath = request.Path;
            this.Status = OnlineManagerStatus.Working;
        }

        /// <summary>
        /// Adds a task: the file the request has built, downloaded and processed by the jobs.
        /// </summary>
        public void AddDownloadTask(RequestParameter para, IDownloadRequest request, List<DownloadJobBase> jobs, string name)
        {
            lock (syncRoot)
            {
                tasks.Add(new DownloadTask { Parameter = para, Request = request, Jobs = jobs, Name = name });
            }
        }

        /// <summary>
        /// Starts the tasks that have not started yet.
        /// </summary>
        public void Download()
        {
            List<DownloadTask> waiting;
            lock (syncRoot)
            {
                waiting = tasks.Where(t => !t.IsStarted).ToList();
                waiting.ForEach(t => t.IsStarted = true);
            }
            foreach (DownloadTask task in waiting)
            {
                DownloadTask current = task;
                var thread = new Thread(() => Run(current));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Stops the run: its steps throw CanceledException at their next check.
        /// </summary>
        public void Cancel()
        {
            this.canceled = true;
            this.Status = OnlineManagerStatus.CancelPending;
        }

        private void Run(DownloadTask task)
        {
            try
            {
                string fileKey = task.Request.SendRequest();
                CheckCanceledException();
                int waited = 0;
                while (!task.Request.IsGenerated(fileKey))
                {
                    CheckCanceledException();
                    Func<int, int, int> getWaitTime = this.DownloadAction.GetAction<StrategyAction>().GetWaitTime;
                    waited = getWaitTime != null ? getWaitTime(SeedWaitMilliSeconds, waited) : SeedWaitMilliSeconds;
                    Thread.Sleep(waited);
                }
                task.Request.WaitGenerated();
                Dictionary<string, KeyValuePair<string, string>> files =
                    task.Request.GetAllFilesPath(fileKey, task.Jobs.Select(j => j.Name).ToList());
                foreach (DownloadJobBase job in task.Jobs)
                {
                    CheckCanceledException();
                    KeyValuePair<string, string> file;
                    if (!files.TryGetValue(job.Name, out file))
                    {
                        // The request gives one file for all its jobs.
                        file = files.Values.FirstOrDefault();
                    }
                    job.Condition = new DownloadParameter
                    {
                        RequestPara = task.Parameter,
                        FileUrl = file.Value,
                        DownloadTypeName = task.Name,
                        FileExtension = string.IsNullOrEmpty(task.Parameter.Format) ? "zip" : task.Parameter.Format
                    };
                    if (job.PreProcess != null)
                    {
                        job.PreProcess(job);
                    }
                    job.Start();
                    job.ProcessFile();
                }
            }
            catch (CanceledException)
            {
            }
            catch (Exception e)
            {
                lock (syncRoot)
                {
                    this.ErrorMessages.Add(e.Message);
                }
                this.DownloadAction.GetAction<DownloadProcessAction>().OnTaskFailed(e);
            }
            finally
            {
                task.IsCompleted = true;
            }
        }

        private void CheckCanceledException()
        {
            if (this.canceled)
            {
                throw new CanceledException("The download was canceled.", true);
            }
        }

        private sealed class DownloadTask
        {
            public RequestParameter Parameter;
            public IDownloadRequest Request;
            public List<DownloadJobBase> Jobs;
            public string Name;
            public bool IsStarted;
            public volatile bool IsCompleted;
        }
    }
}
