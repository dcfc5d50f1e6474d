/*
 * Keeps one process-wide instance that links optimization package state to the user interface.
 * Other code assigns the Refresh and ClearSearchWords delegates and subscribes to refreshRibbon.
 * DoRefreshUI and the On methods call these only when they are set, and UnRegisterEvent clears all
 * three. The NeedRefreshAO checks and RefreshAllPackages get the account's idea manager from
 * AOIdeaEngine and treat a package as stale when it is missing or flagged NeedDownload.
 * RefreshAllPackages then hands the stale package type IDs to AODownloadManager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    //AO刷新管理
    public class AORefreshManager
    {
        #region 单例相关
        private static AORefreshManager instance = null;

        private AORefreshManager() { }
        /// <summary>
        /// The instance is created lazily on first access; the second null test under the lock
        /// stops a thread that was waiting on the lock from creating another one.
        /// </summary>
        public static AORefreshManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (typeof(AORefreshManager))
                    {
                        if (instance == null)
                        {
                            instance = new AORefreshManager();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        public Action<SEMObjectBase, int[]> Refresh = null;



        public event Action refreshRibbon = null;
        public Action ClearSearchWords = null;

        public void DoRefreshUI(SEMObjectBase account, int[] pkgids)
        {
            if (this.Refresh != null)
            {
                Refresh(account, pkgids);
            }
        }

        public bool NeedRefreshAO(SEMAccountBase account, AOPackageType pt)
        {
            var aoIdeaManager = AOIdeaEngine.Instance.GetAOIdeaManager(account);
            if (aoIdeaManager == null)
            {
                return false;
            }

            AOPackage aoPackage = aoIdeaManager.GetAOPackage(pt);
            if (aoPackage == null || aoPackage.NeedDownload)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Package type IDs that the account-wide methods check and refresh, each cast to
        /// AOPackageType.
        /// </summary>
        private int[] allpkgIds = new int[] { 1, 2, 3, 4, 5 };
        //检查一个账户的所有包是否获取到了数据,是否需要刷新全部任务包
        public bool NeedRefreshAO(SEMAccountBase account)
        {
            // Only the account currently open in the manager, matched by ID, is considered, and
            // only in the Phoenix editor with AO access. In any other case the method reports that
            // no refresh is needed.
            if (account == null ||
                SEMObjectManagementManager.Manager.CurrentAccount == null
                || SEMObjectManagementManager.Manager.CurrentAccount.ID != account.ID
                || !SEMObjectServicesContainer.IsPhoenixEditor || !SmallFlowManager.Instance.CanAccessAO)
            {
                return false;
            }

            var aoIdeaManager = AOIdeaEngine.Instance.GetAOIdeaManager(account);
            if (aoIdeaManager == null)
            {
                return false;
            }

            // Returns at the first stale package, so a true result says nothing about how many
            // packages need downloading.
            foreach (int i in allpkgIds)
            {
                AOPackage aoPackage = aoIdeaManager.GetAOPackage((AOPackageType)i);
                if (aoPackage == null || aoPackage.NeedDownload)
                {
                    return true;
                }
            }

            return false;
        }
        //刷新所有任务包
        public void RefreshAllPackages(SEMAccountBase account)
        {
            var aoIdeaManager = AOIdeaEngine.Instance.GetAOIdeaManager(account);
            if (aoIdeaManager == null)
            {
                return;
            }

            List<int> ids = new List<int>();
            // Unlike NeedRefreshAO, this method does not check the current account or the editor.
            // The download call is made even when no package is stale, with an empty array.
            foreach (int i in allpkgIds)
            {
                AOPackage aoPackage = aoIdeaManager.GetAOPackage((AOPackageType)i);
                if (aoPackage == null || aoPackage.NeedDownload)
                {
                    ids.Add(i);
                }
            }

            AODownloadManager.Instance.DownloadAOPackage(account, ids.ToArray());
        }

        public void OnRefreshRibbon()
        {
            if (refreshRibbon != null)
            {
                refreshRibbon();
            }
        }

        public void OnClearSearchWords()
        {
            if (ClearSearchWords != null)
            {
                ClearSearchWords();
            }
        }

        public void UnRegisterEvent()
        {
            this.Refresh = null;
            ClearRefreshRibbonEvent();
            this.ClearSearchWords = null;
        }

        /// <summary>
        /// Removes each subscriber from the invocation list one at a time, which leaves the event
        /// null.
        /// </summary>
        private void ClearRefreshRibbonEvent()
        {
            if (refreshRibbon != null)
            {
                foreach (Action v in refreshRibbon.GetInvocationList())
                {
                    refreshRibbon -= v;
                }
            }
        }
    }
}
