/*
 * Reports whether any server sync is running by reading the current account of six sources: the
 * standard and Beidou download and upload managers, the Phoenix report download, and the
 * dashboard. The IsSyncing overloads turn what they find into a SyncStatus. AllowableSync turns a
 * busy result into a localized refusal message. IsSyncedAccount asks the same question for one
 * account by ID, and ToText gives the display word used in those messages. Nothing is cached, so
 * every call reads the managers' state at that moment.
 */
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement
{
    public static class ServerSycnUtils
    {
        /// <summary>
        /// True as soon as any one of the six sources is busy; it does not say which one.
        /// </summary>
        public static bool IsSyncing()
        {
            return (DownloadManager.Manager.CurrentAccount != null)
                   || (UploadManager.Manager.CurrentAccount != null)
                   || ReportDownloadManager.IsPhoenixReportDownloading()
                   || (DashboardManager.Instance.CurrentAccount != null)
                    ||(BeidouDownloadManager.Manager.CurrentAccount!=null)
                    ||(BeidouUploadManager.Manager.CurrentAccount!=null);
        }

        /// <summary>
        /// Beidou download and upload are grouped with the standard ones here, so download wins
        /// over upload, and upload over a performance download, when several are busy at once.
        /// </summary>
        public static bool IsSyncing(out SyncStatus status)
        {
            if (DownloadManager.Manager.CurrentAccount != null || BeidouDownloadManager.Manager.CurrentAccount!=null )
            {
                status = SyncStatus.Download;
            }
            else if (UploadManager.Manager.CurrentAccount != null || BeidouUploadManager.Manager.CurrentAccount!=null)
            {
                status = SyncStatus.Upload;
            }
            else if (ReportDownloadManager.IsPhoenixReportDownloading() || DashboardManager.Instance.CurrentAccount != null)
            {
                status = SyncStatus.PerformanceDownload;
            }
            else
            {
                status = SyncStatus.Normal;
            }
            return (status != SyncStatus.Normal);
        }

        /// <summary>
        /// Checks in a fixed order and returns at the first busy source: standard download,
        /// standard upload, performance download, then Beidou download and Beidou upload. The first
        /// match decides both the status and the account that is reported.
        /// </summary>
        public static bool IsSyncing(
            out SEMAccountBase account,
            out SyncStatus status)
        {
            if (DownloadManager.Manager.CurrentAccount != null)
            {
                status = SyncStatus.Download;
                account = DownloadManager.Manager.CurrentAccount as SEMAccountBase;
                return true;
            }

            if (UploadManager.Manager.CurrentAccount != null)
            {
                status = SyncStatus.Upload;
                account = UploadManager.Manager.CurrentAccount as SEMAccountBase;
                return true;
            }
            if (ReportDownloadManager.IsPhoenixReportDownloading() || DashboardManager.Instance.CurrentAccount != null)
            {
                status = SyncStatus.PerformanceDownload;
                // If the Phoenix report is downloading, its worker's account is reported;
                // otherwise the dashboard account is reported.
                account = ReportDownloadManager.IsPhoenixReportDownloading()
                    ? ReportDownloadManager.GetReportWorker(SearchEngineType.Phoenix).Account
                    : DashboardManager.Instance.CurrentAccount;
                return true;
            }

            if(BeidouDownloadManager.Manager.CurrentAccount!=null)
            {
                status=SyncStatus.Download;
                account=BeidouDownloadManager.Manager.CurrentAccount as SEMAccountBase;
                return true;
            }

            if(BeidouUploadManager.Manager.CurrentAccount!=null)
            {
                status=SyncStatus.Upload;
                account=BeidouUploadManager.Manager.CurrentAccount as SEMAccountBase;
                return true;
            }

            account = null;
            status = SyncStatus.Normal;
            return false;
        }

        /// <summary>
        /// When busy, the message is built from the busy account's name, the current status word
        /// and the requested work word, both in lower case. For example, a running upload blocking
        /// a download passes the Uploading and Downloading texts.
        /// </summary>
        public static bool AllowableSync(SyncStatus syncWork, out string message)
        {
            SyncStatus status;
            SEMAccountBase account;
            if (IsSyncing(out account, out status))
            {
                message = SR.ServerSyncingMessage1(account.Name, status.ToText().ToLower(), syncWork.ToText().ToLower());
                return false;
            }
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Same as the other overload, but the requested work is always described as a download.
        /// </summary>
        public static bool AllowableSync(out string message)
        {
            SyncStatus status;
            SEMAccountBase account;
            if (IsSyncing(out account, out status))
            {
                message = SR.ServerSyncingMessage1(account.Name, status.ToText().ToLower(), SyncStatus.Download.ToText().ToLower());
                return false;
            }
            message = string.Empty;
            return true;
        }

        public static bool IsSyncedAccount(SEMObjectBase account)
        {
            SyncStatus status;
            return IsSyncedAccount(account, out status);
        }

        /// <summary>
        /// A null account is Normal. Otherwise the account's ID is compared with each manager's
        /// current account, with download checked before upload and upload before performance
        /// download.
        /// </summary>
        public static bool IsSyncedAccount(SEMObjectBase account, out SyncStatus status)
        {
            if (account == null)
            {
                status = SyncStatus.Normal;
                return false;
            }

            if ((DownloadManager.Manager.CurrentAccount != null && DownloadManager.Manager.CurrentAccount.ID == account.ID)
                ||(BeidouDownloadManager.Manager.CurrentAccount!=null&&BeidouDownloadManager.Manager.CurrentAccount.ID==account.ID))
            {
                status = SyncStatus.Download;
            }
            else if ((UploadManager.Manager.CurrentAccount != null && UploadManager.Manager.CurrentAccount.ID == account.ID)
                ||(BeidouUploadManager.Manager.CurrentAccount!=null&&BeidouUploadManager.Manager.CurrentAccount.ID==account.ID))
            {
                status = SyncStatus.Upload;
            }
            else if (ReportDownloadManager.IsDownloadedAccount(account as SEMAccountBase) || (DashboardManager.Instance.CurrentAccount != null && DashboardManager.Instance.CurrentAccount.ID == account.ID))
            {
                status = SyncStatus.PerformanceDownload;
            }
            else
            {
                status = SyncStatus.Normal;
            }
            return (status != SyncStatus.Normal);
        }

        /// <summary>
        /// Gives the localized word for each active status. Normal and any other value give an
        /// empty string.
        /// </summary>
        public static string ToText(this SyncStatus status)
        {
            switch (status)
            {
                case SyncStatus.Download:
                    return SR.Downloading;
                case SyncStatus.Upload:
                    return SR.Uploading;
                case SyncStatus.PerformanceDownload: 
                    return SR.PerformanceDownload;
                default:
                    return string.Empty;
            }
        }
    }
}
