/*
 * One downloader runs one batch of package IDs for one account and is then discarded.
 * AsyncDownloadAOPackages queues a thread-pool item that records the IDs, so IsDownloadingPackage
 * can see them, and runs DownloadAOPackages on that thread. DownloadAOPackages marks the packages
 * Downloading, resets cancel state, refreshes the UI and runs an AODownloadTask on another pool
 * thread. It then polls every 100 ms until the task finishes or Cancel is set. Its finally block
 * turns still-pending packages into failed or completed. The outer finally notifies
 * AODownloadManager, refreshes the UI and clears the account, cancel flag and IDs.
 */
using System;
using System.Linq;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using CultureChanger = GarveRel.Shared.CultureChanger;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    /// <summary>
    /// 一次下载用一个downloader，若用户要求取消，则下载一半也要停止下载
    /// </summary>
    public class AODownloader
    {
        /// <summary>
        /// Set through Cancel, cleared by Reset and again when the run ends. The polling loop reads
        /// it.
        /// </summary>
        private bool isCancel;
        /// <summary>
        /// Decides whether pending packages end as DownLoadFailed or DownLoadCompleted.
        /// </summary>
        private bool isFailed;
        /// <summary>
        /// The package IDs of the current run. It is null before SetDownloadPackageIds and after
        /// the run ends, so IsDownloadingPackage is false at those times.
        /// </summary>
        private int[] downloadPackageIds;
        private AODownloadTask downloadTask;

        /// <summary>
        /// Instances are made only through GetInstance.
        /// </summary>
        private AODownloader()
        { }

        /// <summary>
        /// GetInstance
        /// </summary>
        /// <returns></returns>
        public static AODownloader GetInstance(SEMAccountBase account)
        {
            // Each call builds a separate downloader bound to the given account.
            AODownloader instance = new AODownloader();
            instance.CurrentAccount = account;
            return instance;
        }

        public SEMAccountBase CurrentAccount { get; set; }
        /// <summary>
        /// Cancel downloading
        /// </summary>
        public bool Cancel
        {
            get
            {
                return isCancel;
            }
            // Assigning true also cancels the online service's requests. Assigning false only
            // clears the flag.
            set
            {
                isCancel = value;
                //Abort all webrequest
                if (isCancel)
                {
                    GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.Cancel();
                }
            }
        }

        /// <summary>
        /// Download AO Packages
        /// </summary>
        /// <returns></returns>
        private void DownloadAOPackages(int[] pkgids)
        {
            // Runs synchronously on the pool thread from AsyncDownloadAOPackages and blocks it
            // until the task ends or is cancelled.
            try
            {
                if (CurrentAccount == null)
                {
                    CurrentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                }
                if (pkgids == null)
                    return;

                // Packages are marked Downloading before the UI refresh below, so the refresh
                // shows them as in progress.
                GenerateInitPackage(pkgids);

                // Clears a cancellation left over from an earlier run, which would otherwise abort
                // this loop on its first check.
                Reset();// Reset all properties

                AORefreshManager.Instance.DoRefreshUI(CurrentAccount, pkgids);

                downloadTask = new AODownloadTask(CurrentAccount);
                ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
                {
                    //多线程任务第一步就把CultureInfo复制过来
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;

                    downloadTask.DownloadAOPackages(state as int[]);
                }), pkgids);

                // When Cancel is true, CheckThrowCanceledException throws FailedException, which
                // leaves the loop through the catch with isFailed set.
                while (!downloadTask.HasFinished)
                {
                    Thread.Sleep(100);
                    CheckThrowCanceledException();
                }

                // Only a Failed task status counts as a failure.
                isFailed = (downloadTask.Status == DownloadStatus.Failed);
            }
            catch (FailedException fe)
            {
                HandleDownloadException(fe);

                isFailed = true;
            }
            catch (Exception e)
            {
                HandleDownloadException(e);

                isFailed = true;
            }
            finally
            {
                //set status to finish
                for (int i = 0; i < pkgids.Length; i++)
                {
                    // Only packages still Initial or Downloading get a final status. A completed
                    // package also gets a timestamp and a refresh counter, which AOTimerController
                    // sets to 10.
                    AOIdeaManager ideaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
                    if (ideaMgr != null)
                    {
                        AOPackage pkg = ideaMgr.GetAOPackage((AOPackageType)pkgids[i]);
                        if (pkg != null)
                        {
                            if (pkg.Status == AOPackageStatus.Downloading ||
                                pkg.Status == AOPackageStatus.Initial)
                            {
                                if (isFailed)
                                {
                                    pkg.Status = AOPackageStatus.DownLoadFailed;
                                }
                                else
                                {
                                    pkg.Status = AOPackageStatus.DownLoadCompleted;
                                    pkg.LastUpdateTime = DateTime.Now;
                                    //添加Counter
                                    AOTimerController.Instance.AddCounterEntry(CurrentAccount, pkg.PackageType);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once, and the whole run happens on a thread-pool thread.
        /// </summary>
        public void AsyncDownloadAOPackages(int[] packageIds)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CultureChanger.CurrentCultureInfo;

                int[] pkgIds = obj as int[];
                try
                {
                    if (pkgIds == null)
                        return;

                    //记录当前正在下载的包
                    SetDownloadPackageIds(pkgIds);
                    DownloadAOPackages(pkgIds);

                    // Data is rebound only in the editor, and only when this downloader's account
                    // is still the manager's current account.
                    if (SEMObjectServicesContainer.IsPhoenixEditor && CurrentAccount != null &&
                        SEMObjectManagementManager.Manager.CurrentAccount != null &&
                        CurrentAccount.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID)
                    {
                        AOIdeaManager ideaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
                        if (ideaMgr != null)
                        {
                            for (int i = 0; i < pkgIds.Length; i++)
                            {
                                AOPackage pkg = ideaMgr.GetAOPackage((AOPackageType)pkgIds[i]);
                                ideaMgr.DataBind(pkg);
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Must run before CurrentAccount is cleared below, because removal looks up
                    // the list by CurrentAccount.ID. Exceptions in the try are swallowed, so this
                    // cleanup still runs.
                    AODownloadManager.Instance.NotifyDownloadComplete(this);

                    AORefreshManager.Instance.DoRefreshUI(CurrentAccount, pkgIds);

                    this.isCancel = false;

                    CurrentAccount = null;

                    downloadPackageIds = null;
                }
            }), packageIds);
        }

        public bool IsDownloadingPackage(AOPackageType pkgType)
        {
            // Uses the same conversion as AODownloadManager when it passes package IDs.
            int ptValue = pkgType.GetHashCode();
            return downloadPackageIds != null && downloadPackageIds.Contains(ptValue);
        }


        public void SetDownloadPackageIds(int[] packageIds)
        {
            this.downloadPackageIds = packageIds;
        }

        /// <summary>
        /// Generate Initial Packages
        /// </summary>
        /// <param name="pkgids"></param>
        private void GenerateInitPackage(int[] pkgids)
        {
            // For each ID, adds a new Initial package to the account's idea manager, then reads
            // the stored package of that type back and marks it Downloading.
            if (pkgids != null)
            {
                for (int i = 0; i < pkgids.Length; i++)
                {
                    AOPackage package = new AOPackage();
                    package.Status = AOPackageStatus.Initial;
                    package.PackageType = (AOPackageType)pkgids[i];
                    AOIdeaManager ideaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
                    if (ideaMgr != null)
                    {
                        ideaMgr.AddPackage(package);
                    }

                    package = ideaMgr.GetAOPackage(package.PackageType);
                    package.Status = AOPackageStatus.Downloading;
                }
            }
        }

        /// <summary>
        /// Clears the local flag and the cancel state of both online services, so new requests are
        /// not refused.
        /// </summary>
        private void Reset()
        {
            isCancel = false;
            SEMOnlineManager.PhoenixOnlineManager.ResetCancel();
            OnlineService.ResetCancel();
        }

        private void CheckThrowCanceledException()
        {
            if (Cancel)
            {
                ThrowFailException();
            }
        }

        private void ThrowFailException()
        {
            // Cancellation is reported as a FailedException, which DownloadAOPackages catches like
            // any other failure.
            throw new FailedException("用户取消！", true);
        }

        private void HandleDownloadException(Exception e)
        {
            // Logs only the message and flags the task as having had an exception.
            LogUtil.Error(e.Message);
            if (downloadTask != null)
            {
                downloadTask.HasException = true;
            }
        }
    }//end of class

}
