/*
 * Downloads an account's folders and monitored keywords and writes both into account storage.
 * Start fetches the folders and copies them into downloadedFolders, then fetches the monitored
 * keywords into children. It waits on the shared ad group signal before ImportFile writes the
 * folders first and the keywords second. Service errors are logged and rethrown. The shared
 * hasException flag stops the task between stages without setting MonitorComplete.
 */
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace GarveRel.SEMObjectManagement
{
    public class DownloadTaskFolder : DownloadTaskBase
    {
        /// <summary>
        /// Filled in Start and read in ImportFile, so Start must run first.
        /// </summary>
        List<SEMFolderBase> downloadedFolders;
        IEnumerable<SEMObjectBase> children;

        /// <summary>
        /// 控制lock块使用的 对象引用
        /// </summary>
        private object objectLock = new object();

        public DownloadTaskFolder(DownloadAllCondition cond)
            : base(cond)
        {

        }

        public override void Start()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            SEMAccountBase account = this.Condition.Account;
            // Both collections are reset on each Start, so a rerun does not append to folders from
            // an earlier run.
            downloadedFolders = new List<SEMFolderBase>();
            children = null;

            try
            {
                children = PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixFolder);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                throw;
            }
            if (children != null)
            {
                // Every child is cast to SEMFolderBase, relying on the request asking only for
                // folder-type children.
                downloadedFolders.AddRange(children.Cast<SEMFolderBase>());
                LogUtil.Debug("downloadedFolders's count : " + children.Count().ToString());
            }

            try
            {
                // children is reused here: it now holds the monitored keywords, not the folders.
                // The folders were already copied into downloadedFolders above.
                children = PhoenixOnlineService.OnlineService.GetMonitorKeywords(account);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                throw;
            }

            // Polls every 500 ms until the ad group step signals completion. The writes wait for
            // it, while the downloads above do not.
            while (!DownloadTaskSignal.AdgroupCompleted)
            {
                if (this.hasException)
                    return;
                Thread.Sleep(500);
            }

            if (this.hasException)
                return;
            ImportFile();
            if (this.hasException)
                return;
            // Set only after both writes ran without hasException being raised.
            DownloadTaskSignal.MonitorComplete = true;
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        protected override void ImportFile()
        {
            if (this.hasException)
            {
                return;
            }
            SEMObjectManagementManager.Manager.AllAccountCreateObjects(this.account, downloadedFolders.Cast<SEMObjectBase>());
            // MonitorFolderCount is assigned, while MonitorKeywordCount below is added to, so
            // keyword counts from repeated imports accumulate in the shared result.
            DownloadTaskManager.Instance.TaskResult.MonitorFolderCount = downloadedFolders.Count;

            if (this.hasException)
            {
                return;
            }

            SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, children);
            DownloadTaskManager.Instance.TaskResult.MonitorKeywordCount += children.Count();
        }
    }
}
