/*
 * Tracks, per account ID, the AODownloader objects currently fetching AO packages, and starts a
 * new downloader only for package types that no registered downloader is already fetching. Both
 * DownloadAOPackage overloads check TryGetDownloader or IsPackageDownloading, create a downloader
 * for the manager's current account, register it with AddDownloader and then start its
 * asynchronous download. When the downloader finishes, it calls NotifyDownloadComplete, which
 * removes it from its account's list. The dictionary is the shared state, and adding, removing and
 * lookup all take the same lock on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    /// <summary>
    /// Manage downloads, if the given account has no enough data it creates a new download for the account
    /// 如果一个账户正在下载中，下载的内容少于用户的请求内容（修改结构树等情况），则新建一个下载
    /// </summary>
    public class AODownloadManager
    {
        /// <summary>
        /// Lazily created single instance, returned by Instance.
        /// </summary>
        private static AODownloadManager _instance;
        /// <summary>
        /// Maps an account ID to its active downloaders. Lists are created on first use and are
        /// never removed, so an account whose downloads have all finished keeps an empty list.
        /// </summary>
        Dictionary<long, List<AODownloader>> downloaderDisc;
        
        private AODownloadManager()
        {
            this.downloaderDisc = new Dictionary<long, List<AODownloader>>();
        }

        /// <summary>
        /// Double-checked locking on the type object, so concurrent first callers share one
        /// instance.
        /// </summary>
        public static AODownloadManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(AODownloadManager))
                    {
                        if (_instance == null)
                        {
                            _instance = new AODownloadManager();
                        }
                    }
                }
                return _instance;
            }

        }

        /// <summary>
        /// Creates the account's list on first use. A downloader that is already in the list is
        /// appended again without a check.
        /// </summary>
        private void AddDownloader(long accountId, AODownloader downloader)
        {
            lock (this)
            {
                if (!downloaderDisc.ContainsKey(accountId))
                {
                    downloaderDisc.Add(accountId, new List<AODownloader>());
                }
                downloaderDisc[accountId].Add(downloader);
            }

        }

        /// <summary>
        /// An unknown account or a downloader not in the list is a no-op. Only the first matching
        /// entry is removed, and an emptied list stays in the dictionary.
        /// </summary>
        private void RemoveDownloader(long accountId, AODownloader downloader)
        {
            lock (this)
            {
                if (downloaderDisc.ContainsKey(accountId))
                {
                    List<AODownloader> list = downloaderDisc[accountId];
                    list.Remove(downloader);
                }
            }
        }

        /// <summary>
        /// Returns the first downloader in the account's list whose recorded package IDs include
        /// pkgType. It returns false for an unknown account or when no downloader matches.
        /// </summary>
        public bool TryGetDownloader(long accountId, AOPackageType pkgType, out AODownloader downloader)
        {
            downloader = null;
            // Reads the dictionary under the same lock taken by Add and Remove.
            lock (this)
            {
            if (!downloaderDisc.ContainsKey(accountId))
            {
                return false;
            }

            List<AODownloader> list = downloaderDisc[accountId];
            foreach (var d in list)
            {
                if (d.IsDownloadingPackage(pkgType))
                {
                    downloader = d;
                    break;
                }
            }
            return downloader != null;
            }
        }

        /// <summary>
        /// 判断客户是否有创意包正在下载
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public bool IsAccountAODownloading(SEMAccountBase account)
        {
            if (account == null || downloaderDisc == null || !downloaderDisc.ContainsKey(account.ID))
            {
                return false;
            }
            List<AODownloader> downloaders = downloaderDisc[account.ID];
            // The count check makes an account with only an empty, left-over list report false.
            return downloaders != null && downloaders.Count > 0;
        }

        /// <summary>
        /// 指定创意包是否正在下载
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pkgType"></param>
        /// <returns></returns>
        public bool IsPackageDownloading(SEMAccountBase account, AOPackageType pkgType)
        {
            if (account == null)
            {
                return false;
            }
            AODownloader downloader = null;
            return TryGetDownloader(account.ID, pkgType, out downloader);
        }

        /// <summary>
        /// A downloader whose CurrentAccount is already null is not removed, so the caller must
        /// notify before clearing its account.
        /// </summary>
        public void NotifyDownloadComplete(AODownloader downloader)
        {
            if (downloader.CurrentAccount != null)
            {
                RemoveDownloader(downloader.CurrentAccount.ID, downloader);
            }
        }

        public void DownloadAOPackage(SEMAccountBase account, AOPackageType pt)
        {
            AODownloader downloader = null;

            // Registration and lookup both use the manager's current account ID. Nothing starts if
            // a downloader for that account already covers pt.
            if (!TryGetDownloader(SEMObjectManagementManager.Manager.CurrentAccount.ID, pt, out downloader))
            {
                // A File download clears search words before the new downloader is created.
                if (pt == AOPackageType.File)
                {
                    AORefreshManager.Instance.OnClearSearchWords();
                }
                downloader = AODownloader.GetInstance(SEMObjectManagementManager.Manager.CurrentAccount);
                AddDownloader(SEMObjectManagementManager.Manager.CurrentAccount.ID, downloader);

                // GetHashCode is the same enum-to-int conversion that IsDownloadingPackage uses
                // when it matches package types.
                downloader.AsyncDownloadAOPackages(new int[] { pt.GetHashCode() });
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Filters out package types that are already downloading and puts the rest in one new
        /// downloader. For example, with pts {1, 2} and type 1 in progress, a downloader is created
        /// for {2} only.
        /// </summary>
        public void DownloadAOPackage(SEMAccountBase account, int[] pts)
        {
            if (pts == null)
            {
                return;
            }
            
            List<int> downloadList = new List<int>();
            for (int i = 0; i < pts.Length; i++)
            {
                if (!IsPackageDownloading(account, (AOPackageType)pts[i]))
                {
                    downloadList.Add(pts[i]);
                }
            }

            // If every requested type is already in progress, no downloader is created.
            if (downloadList.Count <= 0)
            {
                return;
            }

            if(downloadList.Contains((int)AOPackageType.File))
            {
                AORefreshManager.Instance.OnClearSearchWords();
            }
            AODownloader downloader = AODownloader.GetInstance(SEMObjectManagementManager.Manager.CurrentAccount);
            AddDownloader(SEMObjectManagementManager.Manager.CurrentAccount.ID, downloader);

            downloader.AsyncDownloadAOPackages(downloadList.ToArray());
            Thread.Sleep(50);
        }
    }//end of class
}
