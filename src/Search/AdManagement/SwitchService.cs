/*
 * Switches the application between two search-engine modes, Phoenix and Beidou, through one shared
 * instance. Callers run PreSwitch first. When the current account has no counterpart under the
 * other engine's users, it asks for confirmation, downloads the managed account list on a
 * background task while blocking the caller, and may register a matching user and account for the
 * other engine. Switch then clears the old engine's account data, clipboard and service container,
 * rebuilds the container for the new engine, sets the culture, reloads through host-assigned
 * delegates and flips CurrentEngineType. Every delegate call is skipped when it is null.
 */
using AOSourceObject = GarveRel.PhoenixManagementObjects.Design.AO.AOSourceObject;
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Management;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Manager;
using static GarveRel.Shared.TaskRunner;
using System.Threading;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.Dashboard;

using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.LanguageManage;
using GarveRel.Shared.TraceManage;
using static GarveRel.SEMObjectManagement.SEMOnlineManager;
using System.Globalization;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.AO;

#endregion using

namespace GarveRel.Search.AdManagement
{
    public class SwitchService : ISwitchService
    {
        /// <summary>
        /// The constructor is private, so the static Instance is the only object the class itself
        /// creates.
        /// </summary>
        private SwitchService()
        {
        }

        /// <summary>
        /// Created eagerly during type initialization and never replaced.
        /// </summary>
        private static SwitchService service = new SwitchService();

        public static SwitchService Instance { get { return service; } }

        private SearchEngineType currentEngineType;
        /// <summary>
        /// Setting the engine type also mirrors it into TraceUtils.searchEngineType as the enum's
        /// underlying integer, so the two never diverge through this setter.
        /// </summary>
        public SearchEngineType CurrentEngineType
        {
            get { return currentEngineType; }
            set
            {
                currentEngineType = value;
                TraceUtils.searchEngineType = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Linear search over every user of the given engine and each user's Children, returning
        /// the first child whose ID matches, or null when none does. The inner break stops at the
        /// match and the outer check stops scanning the remaining users.
        /// </summary>
        private SEMObjectBase GetAccount(long id, SearchEngineType type)
        {
            SEMObjectBase result = null;
            List<SEMObjectBase> usersList = SEMObjectManagementManager.Manager.GetAllUsers(type).ToList();
            IEnumerable<SEMObjectBase> accounts;
            foreach (var user in usersList)
            {
                accounts = user.Children;
                foreach (var account in accounts)
                {
                    if (account.ID == id)
                    {
                        result = account;
                        break;
                    }
                }
                if (result != null)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Host-supplied callbacks that Switch invokes in a fixed order: UnRegisterEvent, UnloadUI,
        /// SwitchCultureInfo (culture changes only), LoadUI, LoadData.
        /// </summary>
        public System.Action UnloadUI;
        public System.Action UnRegisterEvent;
        public System.Action LoadUI;
        public System.Action LoadData;
        public System.Action<CultureInfo> SwitchCultureInfo;

        /// <summary>
        /// Returns false only when the confirmation prompt is declined. It returns true when no
        /// counterpart is needed, when the download yields no roles or list, or when the user
        /// answers No to the add question.
        /// </summary>
        public bool PreSwitch()
        {
            // Phoenix direction: a counterpart is needed only when the current Phoenix account's
            // ID is not found among the Beidou users' accounts.
            if (CurrentEngineType == SearchEngineType.Phoenix && LoginManager.Manager.CurrentPhoenixAccount != null)
            {
                if (GetAccount(LoginManager.Manager.CurrentPhoenixAccount.ID, SearchEngineType.Beidou) == null)
                {
                    if (AccountConfirmManagement.ConfirmEngineAccount(CurrentEngineType))
                    {
                        // Starts unsignalled, so the WaitOne below blocks until the background
                        // action's finally block runs.
                        AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
                        TaskRunnerInstance.RunAction(() =>
                        {
                          try
                          {
                            TaskRunnerInstance.ReportMessage(null, SR.InitDownloadAccountList);
                            TaskRunnerInstance.BeginAllProgressTasks();
                            TaskRunnerInstance.BeginNewLevelProgressTask();

                            TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));

                            bool isTokenUser = false;
                            int[] userRoles;
                            IEnumerable<com.phoenix.v2.AccountList> accountsList;
                            // Fills isTokenUser by ref and the roles and account list as out
                            // values. This branch reads the out list, while the Beidou branch uses
                            // the method's return value.
                            LoginManager.GetManagedAccounts(LoginManager.Manager.CurrentPhoenixUser, ref isTokenUser, out userRoles, out accountsList, false);
                            // Continues only with at least one role and a non-null list; otherwise
                            // it just closes the progress tasks.
                            if (userRoles.Length > 0 && accountsList != null)
                            {
                                // Short-circuit evaluation means the Yes/No dialog appears only
                                // when the current account is in the managed list. Here it is
                                // shown from inside the background action.
                                if (accountsList.Any(x => x.userid == LoginManager.Manager.CurrentPhoenixAccount.ID)
                                    && DialogResult.Yes == SageMessageBox.Show(SR.Question_Add_Phoenix(LoginManager.Manager.CurrentPhoenixAccount.Name),
                                    SR.Question_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                                {
                                    // Both disablers are disposed at the end of the using blocks,
                                    // even if building or registering the objects throws.
                                    using (new ChangedMapDisabler())
                                    using (ChangeNotificationDisabler disabler = new ChangeNotificationDisabler(SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService))
                                    {
                                        // The Beidou user reuses the current Phoenix user's name,
                                        // password, UcID and session ID, together with the roles
                                        // and token flag just downloaded.
                                        BeidouUser beidouUser = new BeidouUser(LoginManager.Manager.CurrentPhoenixUser.Name, LoginManager.Manager.CurrentPhoenixUser.Password, isTokenUser, userRoles, LoginManager.Manager.CurrentPhoenixUser.UcID,LoginManager.Manager.CurrentPhoenixUser.SessionID);
                                        beidouUser.LocalStatus = SEMObjectStatus.Original;
                                        beidouUser.IsTokenUser = isTokenUser;
                                        beidouUser.Target = LoginManager.Manager.CurrentPhoenixAccount.Name;
                                        // The new account takes the same ID and name as the
                                        // current Phoenix account, the ID that GetAccount searched
                                        // for above.
                                        var newAccount = new BeidouAccount(LoginManager.Manager.CurrentPhoenixAccount.ID);
                                        newAccount.Name = LoginManager.Manager.CurrentPhoenixAccount.Name;
                                        newAccount.LocalStatus = SEMObjectStatus.Original;
                                        // Child objects are fetched online before the user and
                                        // account are passed to CreateUsers.
                                        BeidouOnlineService.OnlineService.GetChildObjects(newAccount, beidouUser, SEMObjectDetailType.BeidouAccount);

                                        SEMObjectManagementManager.Manager.CreateUsers(beidouUser, new List<SEMObjectBase>() { newAccount });

                                        // The account list is re-initialized only in this
                                        // direction; the Beidou branch does not call
                                        // InitAccountList.
                                        if (LoginManager.Manager.InitAccountList != null)
                                            LoginManager.Manager.InitAccountList();
                                    }
                                }
                            }

                            TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunnerInstance.EndAllProgressTasks();
                          }
                          finally
                          {
                            // Signalling in finally keeps the waiting caller from blocking forever
                            // when the action throws.
                            autoEventLoadUsers.Set();
                          }
                        }, false, true, true);

                        // Blocks the calling thread until the background action signals. The event
                        // is set in a finally block, so it is signalled even when the action throws.
                        autoEventLoadUsers.WaitOne();
                        // Returns true once the action finishes, whether or not an account was
                        // added.
                        return true;
                    }
                    else
                        return false;
                }
            }
            else if (LoginManager.Manager.CurrentBeidouAccount != null && CurrentEngineType == SearchEngineType.Beidou)
            {
                // Beidou direction mirrors the check above, looking for the current Beidou
                // account's ID among the Phoenix users' accounts.
                if (GetAccount(LoginManager.Manager.CurrentBeidouAccount.ID, SearchEngineType.Phoenix) == null)
                {
                    if (AccountConfirmManagement.ConfirmEngineAccount(CurrentEngineType))
                    {
                        // Initialized here because the lambda assigns these and the code reads
                        // them after the wait.
                        int[] userRoles = null;
                        bool isTokenUser = false;
                        IEnumerable<com.phoenix.v2.AccountList> wmAccountsList;
                        IEnumerable<com.phoenix.v2.AccountList> managedAccounts = null;
                        AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);

                        TaskRunnerInstance.RunAction(() =>
                        {
                          try
                          {
                            TaskRunnerInstance.ReportMessage(null, SR.InitDownloadAccountList);
                            TaskRunnerInstance.BeginAllProgressTasks();
                            TaskRunnerInstance.BeginNewLevelProgressTask();

                            TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                            // Only the download runs on the background task. The dialog and object
                            // creation below run on the calling thread after WaitOne returns.
                            managedAccounts = LoginManager.GetManagedAccounts(LoginManager.Manager.CurrentBeidouUser, ref isTokenUser, out userRoles, out wmAccountsList, false);

                            TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunnerInstance.EndAllProgressTasks();
                          }
                          finally
                          {
                            autoEventLoadUsers.Set();
                          }
                        }, false, true, true);

                        autoEventLoadUsers.WaitOne();
                        // userRoles is assigned only inside the background action; reading it here
                        // is valid only because WaitOne above ensures that action has finished. It
                        // stays null when the download failed.
                        if (userRoles != null && userRoles.Length > 0 && managedAccounts != null)
                        {
                            // Both branches use the same Question_Add_Phoenix text, filled with
                            // the current account's name.
                            if (managedAccounts.Any(x => x.userid == LoginManager.Manager.CurrentBeidouAccount.ID)
                               && DialogResult.Yes == SageMessageBox.Show(SR.Question_Add_Phoenix(LoginManager.Manager.CurrentBeidouAccount.Name),
                               SR.Question_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                            {
                                using (new ChangedMapDisabler())
                                using (ChangeNotificationDisabler disabler = new ChangeNotificationDisabler(SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService))
                                {
                                    // The Phoenix user copies the Beidou user's name, password,
                                    // session ID and UcID, and takes the downloaded roles and
                                    // token flag.
                                    PhoenixUser phoenixUser = new PhoenixUser(LoginManager.Manager.CurrentBeidouUser.Name, LoginManager.Manager.CurrentBeidouUser.Password, userRoles);
                                    phoenixUser.IsTokenUser = isTokenUser;
                                    phoenixUser.LocalStatus = SEMObjectStatus.Original;
                                    phoenixUser.SessionID = LoginManager.Manager.CurrentBeidouUser.SessionID;
                                    phoenixUser.UcID = LoginManager.Manager.CurrentBeidouUser.UcID;
                                    phoenixUser.Target = LoginManager.Manager.CurrentBeidouAccount.Name;
                                    var newAccount = new PhoenixAccount(LoginManager.Manager.CurrentBeidouAccount.ID);
                                    newAccount.Name = LoginManager.Manager.CurrentBeidouAccount.Name;
                                    newAccount.LocalStatus = SEMObjectStatus.Original;
                                    // Child objects are loaded for the new Phoenix account before
                                    // it is registered together with the user.
                                    PhoenixOnlineService.OnlineService.GetChildObjects(newAccount, phoenixUser, SEMObjectDetailType.PhoenixAccount);

                                    SEMObjectManagementManager.Manager.CreateUsers(phoenixUser, new List<SEMObjectBase>() { newAccount });
                                }
                            }
                        }
                    }
                    else
                        return false;
                }
            }
            // Reached when no counterpart is needed, when no account is current for the active
            // engine, or after the Beidou branch completes.
            return true;
        }

        /// <summary>
        /// Returns false and changes nothing while a server sync is running. Otherwise it always
        /// toggles the engine and returns true.
        /// </summary>
        public bool Switch()
        {
            if (ServerSycnUtils.IsSyncing())
                return false;

            if (CurrentEngineType == SearchEngineType.Phoenix)
            {
                // When no account is loaded, the remembered Phoenix login account is cleared as
                // well.
                if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                {
                    LoginManager.Manager.CurrentPhoenixAccount = null;
                }
                DashboardAccountState dashboardState = null;
                // If the dashboard download queue holds an entry for the current account, its
                // RefreshUI callback is set to null before the UI is unloaded.
                if (SEMObjectManagementManager.Manager.CurrentAccount != null && DashboardManager.Instance.DownloadQueue.TryGetValue(SEMObjectManagementManager.Manager.CurrentAccount.ID, out dashboardState) == true)
                    if (dashboardState != null)
                        dashboardState.RefreshUI = null;

                //清除之前账户下的过滤
                FilterManager.Instance.ClearFilter(false);

                // AO idea data for the current account is removed only when no AO download for
                // that account is in progress.
                if (AODownloadManager.Instance.IsAccountAODownloading(SEMObjectManagementManager.Manager.CurrentAccount) == false)
                    AOIdeaEngine.Instance.Remove(SEMObjectManagementManager.Manager.CurrentAccount);

                // 清除AOSourceObject
                AOSourceObject.Instance.Reset();

                // UnloadData runs before the current account is set to null because it reads
                // CurrentAccount. In the reverse order the cache and report cleanup would be
                // skipped.
                using (new ChangeNotificationDisabler(SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService))
                {
                    UnloadData();
                    SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                }


                // Event handlers are unregistered before the UI is unloaded.
                if (UnRegisterEvent != null)
                    UnRegisterEvent();
                if (UnloadUI != null)
                    UnloadUI();

                QuickEditorSourceObject.Instance.ClearSourceObject();
                // The container is cleared first and ConfigService is added back afterward. The
                // manager then receives the rebuilt container as its provider.
                SEMObjectServicesContainer.ClearAllServiceContainer();
                // Three separate flags record the engine and must agree: the container's editor
                // flag, LoginUtil and TraceUtils.
                SEMObjectServicesContainer.IsPhoenixEditor = false;
                LoginUtil.IsPhoenix = false;
                TraceUtils.GetInstance().IsPhoenix = false;
                SEMObjectServicesContainer.GeneralServiceContainer.AddService(typeof(ConfigService), ConfigService.Instance);
                SEMObjectManagementManager.Manager.SetManagerProvider(SEMObjectServicesContainer.GeneralServiceContainer);
                ClipboardObject.SingletonInstance.ClearClipboardChanged();
                ClipboardObject.SingletonInstance.CopiedObjects = null;
                ClipboardObject.SingletonInstance.Ids = null;
                // Beidou mode always uses zh-CN, regardless of any configured user culture.
                CultureInfo culture = new CultureInfo("zh-CN");
                Application.CurrentCulture = culture;
                if (SwitchCultureInfo != null)
                    SwitchCultureInfo(culture);
                if (LoadUI != null)
                    LoadUI();

                if (LoadData != null)
                    LoadData();

                // The engine type changes only after LoadUI and LoadData, so those callbacks still
                // see the previous engine in CurrentEngineType.
                CurrentEngineType = SearchEngineType.Beidou;
            }
            else
            {
                // Phoenix direction: same teardown as above, but dashboard, filter and AO cleanup
                // are not done here.
                if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                {
                    LoginManager.Manager.CurrentBeidouAccount = null;
                }
                using (new ChangeNotificationDisabler(SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService))
                {
                    UnloadData();
                    SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                }

                if (UnRegisterEvent != null)
                    UnRegisterEvent();
                if (UnloadUI != null)
                    UnloadUI();

                QuickEditorSourceObject.Instance.ClearSourceObject();
                SEMObjectServicesContainer.ClearAllServiceContainer();
                SEMObjectServicesContainer.IsPhoenixEditor = true;
                LoginUtil.IsPhoenix = true;
                TraceUtils.GetInstance().IsPhoenix = true;
                SEMObjectServicesContainer.GeneralServiceContainer.AddService(typeof(ConfigService), ConfigService.Instance);
                SEMObjectManagementManager.Manager.SetManagerProvider(SEMObjectServicesContainer.GeneralServiceContainer);
                // Both Phoenix online managers are reset only when switching into Phoenix mode.
                PhoenixOnlineManager.ResetOnlineManager();
                PhoenixUploadOnlineManager.ResetOnlineManager();
                ClipboardObject.SingletonInstance.ClearClipboardChanged();
                ClipboardObject.SingletonInstance.CopiedObjects = null;
                ClipboardObject.SingletonInstance.Ids = null;
                
                //切回凤巢的语言
                InitCulture();

                // The ad preview manager is cleared after the culture is set and before the UI
                // reloads.
                NormalAdPreviewManager.Manager.Clear();

                if (LoadUI != null)
                    LoadUI();

                if (LoadData != null)
                    LoadData();

                CurrentEngineType = SearchEngineType.Phoenix;
            }

            // TraceUtils is told the new mode after CurrentEngineType has been flipped, so it
            // receives true when Phoenix is now active.
            TraceUtils.GetInstance().SwitchTraceUtils(CurrentEngineType == SearchEngineType.Phoenix);
            return true;
        }

        /// <summary>
        /// Does nothing when no account is loaded; otherwise it cleans that account's cache and
        /// clears the icon library.
        /// </summary>
        private void UnloadData()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                SEMObjectManagementManager.Manager.CleanCache(SEMObjectManagementManager.Manager.CurrentAccount, false);
                BeidouIconsLibManager.Instance.ClearLib();
                ReportFacade.Facade.ClearAllData();//清除工具里面的自选报告
            }
        }

        /// <summary>
        /// False for null input, true for any object when no account is loaded, and otherwise true
        /// only when the IDs differ. For example, with current account ID 7, an object with ID 7
        /// gives false and one with ID 8 gives true.
        /// </summary>
        private bool NotCurrentAccount(SEMObjectBase obj)
        {
            if (obj == null)
                return false;
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return true;
            return (obj.ID != SEMObjectManagementManager.Manager.CurrentAccount.ID);
        }

        /// <summary>
        /// Picks the Phoenix-mode culture: the configured user culture if non-empty, else the
        /// current thread's culture, then falls back to en-US for anything other than zh-CN. For
        /// example, a configured "ja-JP" gives en-US, and an empty setting on a zh-CN thread gives
        /// zh-CN. A setting that is not a valid culture name makes the CultureInfo constructor
        /// throw.
        /// </summary>
        private void InitCulture()
        {
            CultureInfo culture = null;

            if (culture == null)
            {
                string strUserCulture = ConfigService.GetConfigService<IFileConfig>().GetAppSetting(LanguageUtil.EDITOR_USER_CULTURE);
                if (!string.IsNullOrEmpty(strUserCulture))
                    culture = new CultureInfo(strUserCulture);
            }

            if (culture == null)
            {
                culture = Thread.CurrentThread.CurrentCulture;
            }

            if (culture == null || !culture.Equals(new CultureInfo("zh-CN")))
                culture = new CultureInfo("en-US");

            // The resolved culture is applied to the application before the SwitchCultureInfo
            // callback is notified, matching the order used for Beidou mode.
            Application.CurrentCulture = culture;
            if (SwitchCultureInfo != null)
                SwitchCultureInfo(culture);
        }
    }
}
