/*
 * Switches the application's current account in two modes, Beidou and Phoenix, first clearing
 * cached state tied to the account that was open before. Both open methods read the accounts held
 * by the upload and download managers and skip cache cleanup when one of them is the open account.
 * They also skip it when the clipboard still holds objects from that account. Then they install
 * the new current user and account and refresh the main window's notify icon. The Phoenix path
 * also resets several AO singletons and initialises the dashboard.
 */
using AOSourceObject = GarveRel.PhoenixManagementObjects.Design.AO.AOSourceObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects.Design;
using static GarveRel.SEMObjectManagement.ReportFacade;
using GarveRel.Beidou.Performance;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.PhoenixManagementObjects.Design.AO;

namespace GarveRel.Search.AdManagement.AccountManagement 
{
    public static class AccountManagementUtils
    {
        /// <summary>
        /// 初始化是否加载账户完成
        /// </summary>
        [DefaultValue(false)]
        public static bool IsLoadAccountCompleted 
        {
            // Written only by OpenBeidouAccount. It is set false on entry and true after the new
            // account is assigned, so it stays false if that method throws part-way.
            get;
            private set;
        }

        public static void OpenBeidouAccount(SEMAccountBase account)
        {
            IsLoadAccountCompleted = false;

            #region 清理缓存数据
            // The as casts give null when a manager has no current account or holds a
            // non-SEMAccountBase object, and every later comparison checks for that null.
            SEMAccountBase uploadAccount = BeidouUploadManager.Manager.CurrentAccount as SEMAccountBase;
            SEMAccountBase downloadAccount = BeidouDownloadManager.Manager.CurrentAccount as SEMAccountBase;
            SEMAccountBase cleanAccount = null;//记录还没打开时切换的账户
            #region 判断对账户上传新数据
            bool isAccountOpen = false;
            SEMAccountBase opennedAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            // True when the account open now is the one being uploaded or downloaded, which keeps
            // its cache from being cleaned below.
            if ((uploadAccount != null && opennedAccount != null && uploadAccount.ID == opennedAccount.ID)
                || (downloadAccount != null && opennedAccount != null && downloadAccount.ID == opennedAccount.ID))
            {
                isAccountOpen = true;
            }
            #endregion   

            #region 重设 beidouSource 
            long cleanAccountId = -1;
            // Cleanup happens only when a different account is open. Reopening the same account,
            // or opening one when none is open, leaves cleanAccountId at -1.
            if (opennedAccount != null && opennedAccount.ID != account.ID)
            {
                cleanAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                cleanAccountId = cleanAccount.ID;
                // For example, with account 5 open, a switch to 7 cleans 5's cache only if no
                // transfer uses 5 and the clipboard holds nothing copied from 5.
                if (!isAccountOpen && IsAllowCleanup(cleanAccount))
                {
                    SEMObjectManagementManager.Manager.CleanCache(cleanAccount);
                }                
                
            }

            // cleanAccountId is either -1 or an ID already known to differ from account.ID.
            // Reopening account 5 while 5 is open therefore still runs this reset.
            if (cleanAccountId != account.ID)
            {
                //重置beidousource
                GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CloseBeidouPerfMode();
                //是否使用过最近7日
                BeidouCommonDateRangeUtils.HasRecentUse = false;

                BeidouIconsLibManager.Instance.ClearLib();//切换账户时，清除图标库缓存
                GarveRel.SEMObjectManagement.ReportFacade.Facade.ClearAllData();
            }
            #endregion
            #endregion

            #region 赋当前账户

            // When the target account is the one a transfer manager holds, that same instance is
            // installed through SetCurrentAccountWithoutReload. Any other account goes through the
            // CurrentAccount setter.
            if (uploadAccount != null && uploadAccount.ID == account.ID)
            {
                SEMObjectManagementManager.Manager.CurrentUser = uploadAccount.ParentUser;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutReload(uploadAccount);
            }
            else if (downloadAccount != null && downloadAccount.ID == account.ID)
            {
                SEMObjectManagementManager.Manager.CurrentUser = downloadAccount.ParentUser;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutReload(downloadAccount);
            }
            else
            {
                SEMObjectManagementManager.Manager.CurrentUser = account.ParentUser;
                SEMObjectManagementManager.Manager.CurrentAccount = account;
            }

            #endregion

            // Runs after the assignment, so the icon shows the new account's name. The completion
            // flag is set only after that.
            ResetNotifyIcon(account.Name);
            IsLoadAccountCompleted = true;
        }
        

        /// <summary>
        /// Follows the same cleanup-then-assign order as OpenBeidouAccount, using the Phoenix
        /// upload and download managers. It adds AO and dashboard resets and never touches
        /// IsLoadAccountCompleted.
        /// </summary>
        public static void OpenPhoenixAccount(SEMAccountBase account)
        {
            PerformanceUtils.ResetShowPerformance();
            #region 清理缓存数据
            SEMAccountBase uploadAccount = UploadManager.Manager.CurrentAccount as SEMAccountBase;
            SEMAccountBase downloadAccount = DownloadManager.Manager.CurrentAccount as SEMAccountBase;
            SEMAccountBase cleanAccount = null;//记录还没打开时切换的账户
            #region 判断对账户上传新数据
            bool isAccountOpen = false;
            SEMAccountBase opennedAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            if 
                ( 
                (uploadAccount != null && opennedAccount != null && uploadAccount.ID == opennedAccount.ID) 
                || (downloadAccount != null && opennedAccount != null && downloadAccount.ID == opennedAccount.ID )
                )
            {
                isAccountOpen = true;
            }
            #endregion   

            #region 重设 storeSource
            long cleanAccountId = -1;
            if (opennedAccount != null && opennedAccount.ID != account.ID)
            {
                cleanAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                cleanAccountId = cleanAccount.ID;
                if (!isAccountOpen && IsAllowCleanup(cleanAccount))
                {
                    SEMObjectManagementManager.Manager.CleanCache(cleanAccount);
                }
                // The outgoing account is dropped from the AO idea engine only when no AO download
                // is running for it.
                if (!AODownloadManager.Instance.IsAccountAODownloading(cleanAccount))
                {
                    AOIdeaEngine.Instance.Remove(cleanAccount);
                }
                // The AO tab is closed only if it belongs to the outgoing account.
                if(AOStateManager.Instance.IsAOTabOpen(cleanAccount.ID))
                {
                    AOStateManager.Instance.CloseAOTab();
                }
                // These resets run on every switch to a different account, whether or not its
                // cache was cleaned.
                AOSourceObject.Instance.Reset();
                AORefreshManager.Instance.OnClearSearchWords();//在账户切换的时候，查询词下载进度归0
                STController.DestroySTController();//销毁查询词对象              
                
            }

            DashboardAccountState accountState = null;
            // Detaches RefreshUI from the outgoing account's queued dashboard state. When no
            // different account was open, the lookup key is -1.
            if (DashboardManager.Instance.DownloadQueue.TryGetValue(cleanAccountId, out accountState) && accountState != null)
            {
                accountState.RefreshUI = null;
            }
            #endregion
            #endregion

            #region 赋当前账户

            if (uploadAccount != null && uploadAccount.ID == account.ID)
            {
                SEMObjectManagementManager.Manager.CurrentUser = uploadAccount.ParentUser;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutReload(uploadAccount);
            }
            else if (downloadAccount != null && downloadAccount.ID == account.ID)
            {
                SEMObjectManagementManager.Manager.CurrentUser = downloadAccount.ParentUser;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutReload(downloadAccount);
            }
            else
            {
                SEMObjectManagementManager.Manager.CurrentUser = account.ParentUser;
                SEMObjectManagementManager.Manager.CurrentAccount = account;
            }      
            #endregion
            ResetNotifyIcon(account.Name);
            // Called after the new account is current, so the dashboard is built for it.
            InitDashBoard();
        }        



        /// <summary>
        /// Does nothing unless the main window is a BaiduQuickEditor.
        /// </summary>
        public static void ResetNotifyIcon(string userName)
        {
            if (Utils.MainWindowEventUtils.MainWindow is BaiduQuickEditor)
            {
                (Utils.MainWindowEventUtils.MainWindow as BaiduQuickEditor).UpdateNotifyIconInfo(userName);
            }
        }



        public static void ResetDashBoard()
        {
            // Finds the window through the process's main window handle. Control.FromHandle
            // returns null for a handle with no WinForms control, so the type test fails and
            // nothing happens.
            if (Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) is BaiduQuickEditor)
            {
                (Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as BaiduQuickEditor).ResetDashBoard();
            }

        }

        private static void InitDashBoard()
        {
            if (Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) is BaiduQuickEditor)
            {
                (Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as BaiduQuickEditor).InitDashBoard();
            }

        }

        /// <summary>
        /// Returns false only when the clipboard holds copied objects whose account ancestor has
        /// the same ID as the given account. Every other case, including a null account or an empty
        /// clipboard, allows cleanup.
        /// </summary>
        private static bool IsAllowCleanup(SEMAccountBase account)
        {
            if (account == null || ClipboardObject.SingletonInstance.CopiedObjects == null ||
                ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects == null || 
                ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects.Count <= 0)
            {
                return true;
            }
            // Only the first copied object is checked. If it was copied from account 7 and the
            // account is 7, the result is false.
            SEMObjectBase semObj = ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects.First().GetParentByParentType(SEMObjectType.Account);
            if (semObj == null)
            {
                return true;
            }
            return semObj.ID != account.ID;
        }

    }
}
