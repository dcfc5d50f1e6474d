/*
 * Runs the main editor window, which hosts one of two main panels (PhoenixMainTabPanel or
 * BeidouMainTabPanel) inside a white container panel and forwards the panel's callbacks to its own
 * download, update, account and exit logic. The panel is chosen in the constructor; later
 * SwitchService calls the LoadUI, UnloadUI, UnRegisterEvent and LoadData delegates registered here
 * to replace it. Startup goes OnLoad, then DoLoad, then DoOtherInitialization, which IdleManager
 * runs later and which creates autoUpdateDialog, so the update and changelog paths need it to have
 * run. Closing is gated by editorLoaded, the sync state and exitApp, and may hide the window to
 * the tray instead. The fields mainFormPanel, editorPane and newsControl are shared by these paths
 * and are cleared or replaced on a platform switch.
 */
#region 引用命名空间

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarveRel.AutoUpdate;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.AO;
using GarveRel.Search.AdManagement.AO.EOS;
using GarveRel.Search.AdManagement.CheckFont;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.KT;
using GarveRel.Search.AdManagement.SecurityManager;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.AdManagement.Tray;
using GarveRel.Search.AdManagement.Update;
using GarveRel.Search.AdManagement.Utils;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.Search.AdManagement.Performance;
using System.Linq;
using GarveRel.OptionConfig;
using GarveRel.Shared.ConfigManage;
using GarveRel.PhoenixManagementObjects.Design.Dashboard;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using GarveRel.Search.AdManagement.Startup.Idle;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.Performance;
using GarveRel.DataAccess;
using com.phoenix.v2;
using GarveRel.Shared.CultureChanger;

#endregion 引用命名空间

namespace GarveRel.Search.AdManagement
{
    public partial class BaiduQuickEditor : SageForm,
     ICommandHandler
    {
        private const string URLBaiduOnlineSupport = "http://support.example/editor/index.html";
        private const string URLFeedback = "http://feedback.example/fc/?action=message";
        private const string URLBaiduOnlineSupport_Beidou = "http://support.example/wm/index.html";

        private const string URLDownloadHelpDocument = "http://www.example";
        private const string URLNews = "http://editor.example";

        /// <summary>
        /// Not read by any method in this class; RefreshNews hands the whole sorted list to the
        /// news control.
        /// </summary>
        private const int MaxShownNews = 5;

        /// <summary>
        /// Interval in milliseconds for updateTimer: 3000 ms, so a blocked update check is retried
        /// every three seconds.
        /// </summary>
        private const int UpdateTimerInterval = 3000;       // 3 秒钟。
        /// <summary>
        /// 86,400,000 ms is 24 × 60 × 60 × 1000, one day between news and background update checks.
        /// </summary>
        private const int NewsUpdateTimerInterval = 86400000;   // 24 小时。

        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread; it is created by InitAutoUpdate and
        /// set to null again by CleanTimer.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;
        /// <summary>
        /// A System.Timers.Timer without a SynchronizingObject, so Elapsed runs on a thread-pool
        /// thread rather than the UI thread.
        /// </summary>
        private System.Timers.Timer newsUpdateTimer;
        /// <summary>
        /// Created only in DoOtherInitialization; StartAutoUpdate, ShowChangeLog and
        /// Begin_ViewNewFunction all use it, so they need that method to have run first.
        /// </summary>
        private UpdateInfoDialog autoUpdateDialog;
        private AutoUpdateManager autoUpdateManager;
        private SEMObjectEditorPane editorPane;
        private NewsControl newsControl;
        /// <summary>
        /// Version text passed to the constructor; an empty string makes ShowChangeLog do nothing.
        /// </summary>
        private string showChangelogVersion = "";
        private CommandHandlerMap commandHandlers;
        /// <summary>
        /// Guards OpenAccount together with IsAccountManagemengDlgOpening.
        /// </summary>
        object instanceLock = new object();
        private Panel containerPanel;
        /// <summary>
        /// isClosing is set at the end of a FormClosing that is not cancelled and stops
        /// updateTimer_Tick from starting an update; editorLoaded is set when DoLoad ends and lets
        /// the form close.
        /// </summary>
        bool isClosing; bool editorLoaded;
        /// <summary>
        /// True when the close was asked for through an exit path (menu, tray Exit or a forced
        /// update), which skips the tray prompt and minimize-to-tray in FormClosing.
        /// </summary>
        bool exitApp;
        bool hasPluginDialogShowing;
        bool isPhoenixEditor;
        Shared.MenuManage.MenuCommandService commandService;
        /// <summary>
        /// The current main panel; InitMainForm and SwitchService's LoadUI replace it, and most
        /// menu and download paths reach the editor through it.
        /// </summary>
        MainEditorPanel mainFormPanel;
        /// <summary>
        /// Called first in OnResize when set, before the base class handles the resize.
        /// </summary>
        public Action ResizeAction;
        private bool canResize = true;

        public bool CanResize
        {
            get { return canResize; }
            // Setting the value also shows or hides the maximize button, so false stops the user
            // from maximizing by that button.
            set
            {
                canResize = value;
                MaximizeBox = value;
            }
        }

        #region Windows 窗体事件
        #region 窗体初始化、关闭事件
        /// <summary>
        /// Builds only the designer parts and the culture subscription; it creates no main panel,
        /// command map or command service, so the fields those paths use stay null.
        /// </summary>
        public BaiduQuickEditor()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// changeLogVersion feeds ShowChangeLog and phoenixEditor picks the engine; both the engine
        /// type and the panel class follow from this flag.
        /// </summary>
        public BaiduQuickEditor(string changeLogVersion, bool phoenixEditor)
        {
            showChangelogVersion = changeLogVersion;
            InitializeComponent();
            SubscribeCultureChangedEvent();

            isPhoenixEditor = phoenixEditor;
            if (phoenixEditor)
            {
                SwitchService.Instance.CurrentEngineType = SearchEngineType.Phoenix;
            }
            else
            {
                SwitchService.Instance.CurrentEngineType = SearchEngineType.Beidou;
            }
            // The map and service must exist before InitMainForm, because both panel constructors
            // take them.
            commandHandlers = new CommandHandlerMap();
            commandService = new Shared.MenuManage.MenuCommandService(this);
            // The login and trace helpers receive the same flag, so their engine matches the panel
            // built next.
            LoginUtil.IsPhoenix = phoenixEditor;
            TraceUtils.GetInstance().IsPhoenix = phoenixEditor;

            this.InitMainForm(phoenixEditor);
            MainWindowEventUtils.InitLocationChanged(this);
            #endregion 窗体初始化、关闭事件
        }

        /// <summary>
        /// Each delegate reads the form's fields when SwitchService calls it, not when it is
        /// registered, so a panel built after UnRegisterEvent gets the fresh command map and
        /// service.
        /// </summary>
        private void RegisterSwitchEvent()
        {
            SwitchService.Instance.LoadUI = () =>
                {
                    // Unlike InitMainForm, the panel class here comes from
                    // SEMObjectServicesContainer.IsPhoenixEditor, the engine in effect at switch
                    // time, rather than the constructor flag.
                    if (!SEMObjectServicesContainer.IsPhoenixEditor)
                    {
                        mainFormPanel = new BeidouMainTabPanel(commandService, commandHandlers);
                    }
                    else
                    {
                        mainFormPanel = new PhoenixMainTabPanel(commandService, commandHandlers);
                    }

                    mainFormPanel.Dock = DockStyle.Fill;
                    mainFormPanel.OpenAccount = OpenAccount;
                    mainFormPanel.DBUpdateFailed = DBUpdateFail;
                    mainFormPanel.CheckUpdate = CheckUpdate;
                    mainFormPanel.ExitApp = ExitApplication;
                    mainFormPanel.CurrentAccountChanged = SetEditorTitle;
                    mainFormPanel.SwitchPlatform = SwitchPlatform;
                    mainFormPanel.CheckDownloadUpload = CheckDownloadAndUpload;
                    mainFormPanel.DownloadData = DownloadData;
                    // The new panel goes into the existing containerPanel, which stays on the form
                    // across switches.
                    containerPanel.Controls.Add(mainFormPanel);
                    mainFormPanel.LoadUI();
                    newsControl = mainFormPanel.NewsControl;
                    // editorPane and newsControl are taken after LoadUI, so they point at the new
                    // panel's parts before UpdateNews fills the news list.
                    editorPane = mainFormPanel.EditorPanel; UpdateNews();
                    mainFormPanel.InitializeCompleted();
                };
            SwitchService.Instance.UnloadUI = () =>
                {
                    // These are cleared before the panel is disposed, so RefreshNews and
                    // PreventDashboardTabPageBlack see null and return early while no panel is
                    // loaded.
                    newsControl = null; editorPane = null;
                    containerPanel.Controls.Clear();
                    mainFormPanel.Dispose();
                    if (this.Controls.Count > 1)
                    {
                        for (int index = 0; index < this.Controls.Count; index++)
                        {
                            if (this.Controls[index] != containerPanel)
                            {
                                this.Controls.RemoveAt(index);
                            }
                        }
                    }

                    // Performance mode and the recent date-range flag are reset so the next
                    // platform does not start with the old one's state.
                    BeidouSourceObject.Instance.CloseBeidouPerfMode();
                    BeidouCommonDateRangeUtils.HasRecentUse = false;
                    System.GC.Collect();
                };
            SwitchService.Instance.UnRegisterEvent = () =>
                {
                    mainFormPanel.UnLoadEvent();
                    // A fresh map drops every handler the old panel registered; LoadData then
                    // calls InitializeEventHandler to put this form's own handler back.
                    this.commandHandlers = new CommandHandlerMap();
                    // The old command service is disposed before a new one bound to this form
                    // takes its place.
                    commandService.Dispose();
                    commandService = new Shared.MenuManage.MenuCommandService(this);
                };
            SwitchService.Instance.LoadData = () =>
                {
                    mainFormPanel.LoadUserData();
                     InitializeEventHandler();
                };
            SwitchService.Instance.SwitchCultureInfo = SwitchCulture;            
        }

        private void RegisterTradeFunc()
        {
            // Hands the trade engine the mobile white-list service's IsMobileList method as a
            // delegate rather than a fixed value.
            BeidouTradeEngine.Instance.IsMobileList = BeidouMobileWhiteListService.Instance.IsMobileList;
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Runs after a culture change: the form's resources are applied again, then the title and
        /// tray menu are rebuilt so their SR texts use the new language.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            CultureChanger.Instance.ApplyCultureToForm(this);
            SetEditorTitle();
            ReloadTrayMenu();
        }

        /// <summary>
        /// Offers the quick campaign builder only when the current account has no children; each
        /// step is traced as shown, next or cancel, and the EOS schema is refreshed only when the
        /// wizard returns OK and has produced at least one campaign.
        /// </summary>
        private void CheckEOSGuide()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account.Children.Count == 0)
            {
                using (QuickAccountBuildLaunchForm form = new QuickAccountBuildLaunchForm())
                {
                    TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Show);
                    if (form.ShowDialog() == DialogResult.Yes)
                    {
                        TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Next);
                        using (GarveRel.Search.AdManagement.AO.QuickAccountBuildWizard wizard = new QuickAccountBuildWizard())
                        {
                            if (DialogResult.OK == wizard.ShowDialog() && EosQueyController.Controller.Campaigns != null && EosQueyController.Controller.Campaigns.Count > 0)
                            {
                                RefreshEOSSchema();
                            }
                        }
                    }
                    else
                    {
                        TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Canel);
                    }
                }
            }
        }

        /// <summary>
        /// Casts without checks, so it must only run while the Phoenix panel is loaded and its
        /// manager panel is a PhoenixEditorPanel; its one caller, CheckEOSGuide, is reached only
        /// from Phoenix paths.
        /// </summary>
        private void RefreshEOSSchema()
        {
            PhoenixMainTabPanel phoenixPanel = mainFormPanel as PhoenixMainTabPanel;
            PhoenixEditorPanel editorPanel = phoenixPanel.ManagerPanel as PhoenixEditorPanel;
            editorPanel.RefreshEOSSchema();
        }

        private string GetEOSFilterName()
        {
            return SR.EOS_Filter_Name;
        }

        /// <summary>
        /// With an account open, the title becomes "account name - " plus the template; with none,
        /// the template alone.
        /// </summary>
        private void SetEditorTitle()
        {
            String editorTitle = SR.QuickEditorTitleTemplate(Shared.Versions.DisplayVersionNumber);
            // 设置大编标题
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                editorTitle = string.Format("{0} - ", SEMObjectManagementManager.Manager.CurrentAccount.Name) + editorTitle;
            }
            this.Text = editorTitle;
        }
        /// <summary>
        /// 创建主编码
        /// </summary>
        /// <param name="phoenixEditor"></param>
        private void InitMainForm( bool phoenixEditor)
        {
            // The font check form is shown before any panel is built.
            CheckFontTool.ShowCheckFontForm();
            if (phoenixEditor)
            {
                mainFormPanel = new PhoenixMainTabPanel(
                    commandService, commandHandlers);
            }
            else
            {
                mainFormPanel = new BeidouMainTabPanel(
                    commandService, commandHandlers);
            }

            // These callbacks are the same set that LoadUI in RegisterSwitchEvent assigns; a
            // change to one list must be made in the other.
            mainFormPanel.Dock = DockStyle.Fill;
            mainFormPanel.OpenAccount = OpenAccount;
            mainFormPanel.DBUpdateFailed = DBUpdateFail;
            mainFormPanel.CheckUpdate = CheckUpdate;
            mainFormPanel.ExitApp = ExitApplication;
            mainFormPanel.CurrentAccountChanged = SetEditorTitle;
            mainFormPanel.SwitchPlatform = SwitchPlatform;
            mainFormPanel.CheckDownloadUpload = CheckDownloadAndUpload;
            mainFormPanel.DownloadData = DownloadData;

            this.containerPanel = new Panel();
            this.containerPanel.Dock = DockStyle.Fill;
            this.containerPanel.BackColor = Color.White;
            this.containerPanel.Controls.Add(mainFormPanel);
            this.Controls.Add(this.containerPanel);
            // Gives AOUtil a delegate so the AO code can ask the form for a screen position.
            PhoenixManagementObjects.Design.AO.AOUtil.collectAOPanelLocation = CollectAOPanelLocation;
        }

        /// <summary>
        /// Only for the Phoenix panel: adds the form's location to the panel's point plus 8 pixels
        /// on each axis, e.g. form at (100, 50) and panel point (20, 30) gives (128, 88); for the
        /// other engine the result is (0, 0).
        /// </summary>
        public Point CollectAOPanelLocation()
        {
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                Point position = (mainFormPanel as PhoenixMainTabPanel).CollectAOPanelLocation();
                Point formLocation = this.Location;
                return new Point(formLocation.X + position.X + 8, this.Location.Y + position.Y + 8);
            }
            return new Point(0, 0);
        }
        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, so the dialog service
        /// always gets a real owner window.
        /// </summary>
        private void InitCommonService()
        {
            DialogService dialogService = new DialogService(Handle);
            PresentationServiceContainer.AddService(dialogService);
        }
        /// <summary>
        /// Loading is marked as started around DoLoad, and the finally block clears IsNowLoading
        /// and ends loading on success and on failure alike.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                if (!LoadingManager.Manager.IsLoading)
                {
                    LoadingManager.Manager.BeginLoading();
                }
                SEMObjectManagementManager.Manager.IsNowLoading = true;
                {
                    DoLoad();
                }
            }
            catch (Exception ex)
            {
                LoadingManager.Manager.EndLoading();
                ExceptionHandler.HandleError(ex);
            }
            finally
            {
                SEMObjectManagementManager.Manager.IsNowLoading = false; 
                LoadingManager.Manager.EndLoading();
            }
        }

        private LoadingUiForm TheLoadingForm { get { return LoadingManager.Manager.Tool.LoadingForm; } }
        /// <summary>
        /// Builds the startup UI in a fixed order while the loading form shows progress: switch
        /// callbacks, trade delegate and dialog service first, then the panel's UI, editor ID,
        /// common database, tray icon, user data, timers and command handlers; the rest is deferred
        /// to DoOtherInitialization.
        /// </summary>
        private void DoLoad()
        {
            try
            {
                // 更新UI显示
                if (isPhoenixEditor)
                {
                    TheLoadingForm.SetLoadingInfoText(SR.Loading_Info_LoadingPhoenixUI);
                    TheLoadingForm.SetLoadingDescription(SR.Loading_Des_Pre, SR.Loading_Des_Phoenix, SR.Loading_Des_After);
                }
                else
                {
                    TheLoadingForm.SetLoadingInfoText(SR.Loading_Info_LoadingBeidouUI);
                    TheLoadingForm.SetLoadingDescription(SR.Loading_Des_Pre, SR.Loading_Des_Beidou, SR.Loading_Des_After);
                }
                // The progress targets climb 50, 60, 95 and 100 as each stage finishes.
                TheLoadingForm.SetTargetProgressValue(50, 1);

                PerformanceDetectionUtils.Start();
                StartupWatch.Instance.Start();
                this.RegisterSwitchEvent();
                RegisterTradeFunc();
                this.InitCommonService();
                PerformanceDetectionUtils.Mark("初始化窗口显示状态、公共服务");
                // The panel's UI must be loaded before newsControl and editorPane are read from
                // it.
                mainFormPanel.LoadUI();
                newsControl = mainFormPanel.NewsControl;
                editorPane = mainFormPanel.EditorPanel;
                TheLoadingForm.SetTargetProgressValue(60, 0.2);
                this.InitializeEditorID();
                // Starts the background common database setup; its completion handler loads the
                // news.
                CheckCommonDB();
                this.InitializeNotifyIcon();
                TheLoadingForm.SetTargetProgressValue(95, 3);
                // 开始加载用户数据
                TheLoadingForm.SetLoadingInfoText(SR.Loading_Info_InitUserData);
                // The last account's trees are filled and expanded while the loading screen's own
                // thread reads the display's events; under Mono a tree that scrolls then waits
                // forever for an event that thread took. The trees are drawn once, after it.
                List<TreeView> trees = new List<TreeView>();
                // Breadth-first walk from mainFormPanel: each control is dequeued, marked if it is
                // a TreeView, and its children are queued, so every tree at any depth is found
                // before user data is loaded.
                for (Queue<Control> controls = new Queue<Control>(new Control[] { mainFormPanel }); controls.Count > 0; )
                {
                    Control control = controls.Dequeue();
                    if (control is TreeView)
                    {
                        trees.Add((TreeView)control);
                        ((TreeView)control).BeginUpdate();
                    }
                    foreach (Control child in control.Controls)
                    {
                        controls.Enqueue(child);
                    }
                }
                // Every tree found stays in BeginUpdate until this call returns, and each gets
                // exactly one EndUpdate.
                mainFormPanel.InitUserList();
                trees.ForEach(tree => tree.EndUpdate());

                TheLoadingForm.SetTargetProgressValue(100, 0.1);

                // First clean data
                mainFormPanel.CleanData();     //clear all data when logout
                this.InitializeAutoUpdateTimer();
                this.InitializeEventHandler();
                PerformanceDetectionUtils.ShowRecords();                
                TheLoadingForm.SetTargetProgressValue(100, 0.01);
                // DoOtherInitialization is handed to IdleManager instead of being called here, so
                // it runs after OnLoad has returned.
                IdleManager.PostEventHandler(DoOtherInitialization);
            }
            finally
            {
                // The finally block runs even when a load step throws, so editorLoaded becomes
                // true and FormClosing and CheckCanExit stop blocking on it.
                editorLoaded = true;
                this.WindowState = FormWindowState.Maximized;
                this.PerformLayout();
                this.Update();
                this.Activate(); this.Select();
            }
        }

        

        /// <summary>
        /// Runs after loading: it creates autoUpdateDialog, which must exist before ShowChangeLog
        /// and any update callback use it, then opens the account dialog, retries failed uploads,
        /// sets the title, starts tracing, applies the all-functions-off rule and checks disk
        /// space.
        /// </summary>
        void DoOtherInitialization(Object sender, EventArgs e)
        {
            autoUpdateDialog = new UpdateInfoDialog();
            this.ShowChangeLog();
            // 弹出登录|新建账号窗口
            LoadingManager.Manager.DoOpenAccount();
            // 检查是否需要手动重试上传
            LoadingManager.Manager.ProcessDBUpdateFail();
            this.SetEditorTitle();
            this.InitializeTrace();
            this.SADCloseAllFunction();

            // 检查磁盘空间
            CheckDiskFreeSpace();


        }

        /// <summary>
        /// False while the panel refuses disposal or before loading has finished; AutoUpdateManager
        /// receives this method as its CanExit check.
        /// </summary>
        private bool CheckCanExit()
        {
            if ((mainFormPanel != null && !mainFormPanel.CanDispose()) || !editorLoaded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The changer's event is cleared, this form subscribes again, and only then is the culture
        /// applied, so CultureChangedHandler runs for the new culture.
        /// </summary>
        private void SwitchCulture(System.Globalization.CultureInfo cultureInfo)
        {
            CultureChanger.Instance.ClearCultureEvent();
            this.SubscribeCultureChangedEvent();
            CultureChanger.Instance.ApplyCulture(cultureInfo);
        }

        /// <summary>
        /// 剩余空间小于1G时给出警告
        /// </summary>
        private bool CheckDiskFreeSpace()
        {
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_LogicalDisk");
                ManagementObjectCollection disks = mClass.GetInstances();
                var enumerator = disks.GetEnumerator();
                // The drive is the first character of the settings path, lower-cased, e.g. a path
                // on drive D gives "d", which is matched against the WMI device id "d:".
                var driveLetter = LocationInstance.PathCustomerSetting.Substring(0, 1).ToLower();
                while (enumerator.MoveNext())
                {
                    ManagementObject disk = (ManagementObject)enumerator.Current;
                    if (disk["deviceid"].ToString().ToLower().Equals(driveLetter + ":"))
                    {
                        var space = disk["freespace"].ToString();
                        long freespace = -1;
                        // The limit is 1024 × 1024 × 1024 = 1,073,741,824 bytes; a freespace value
                        // that does not parse as a long gives no warning.
                        if (long.TryParse(space, out freespace) && freespace < 1024 * 1024 * 1024)
                        {
                            SageMessageBox.ShowWithFirstButtonText(this, SR.DISK_WARNING(driveLetter), SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, SR.DISK_OK);
                        }
                        // The loop stops at the first matching disk, warned or not.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                GarveRel.Shared.ExceptionHandler.LogError(e);
            }
            return true;
        }

        /// <summary>
        /// A saved width of 0 counts as no saved state, so window state and size are only restored
        /// once some size has been recorded.
        /// </summary>
        private void InitFormState()
        {
            if (CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.Width != 0)
            {
                if (CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMaximum)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                Size = new Size(CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.Width, CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.Height);
            }
        }

        private void ShowChangeLog()
        {
            if (!string.IsNullOrEmpty(showChangelogVersion))
            {
                try
                {
                    if (File.Exists(LocationInstance.PathAUNotifyFlag))
                    {
                        File.Delete(LocationInstance.PathAUNotifyFlag);
                    }
                    else
                    {
                        // new Version throws on malformed text; the catch below logs it and the
                        // dialog is skipped.
                        Version buildVersion = new Version(Versions.Build);
                        if (buildVersion.CompareTo(new Version(showChangelogVersion)) > 0)
                        {
                            autoUpdateDialog.SetUpdateSuccess(showChangelogVersion);
                            autoUpdateDialog.ShowDialog(this);
                        }
                    }
                }
                catch (Exception e)
                {
                    GarveRel.Shared.ExceptionHandler.LogError(e);
                }
            }
        }

        /// <summary>
        /// Both branches clear the cancel and close callbacks; the only difference is the first
        /// argument to StartAutoUpdate, false when no account is open and true otherwise.
        /// </summary>
        private void InitializeAutoUpdate()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                AutoUpdateManager.CancelUpdateCallback = null;
                AutoUpdateManager.CloseUpdateCallback = null;
                this.StartAutoUpdate(false, false);
            }
            else
            {
                AutoUpdateManager.CancelUpdateCallback = null;
                AutoUpdateManager.CloseUpdateCallback = null;
                this.StartAutoUpdate(true, false);
            }
        }

        /// <summary>
        /// A missing or invalid serial number is replaced and saved; if saving fails the user sees
        /// an error, but the new number is still used for this session.
        /// </summary>
        private void InitializeEditorID()
        {
            TraceUtils tu = TraceUtils.GetInstance();
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            var settings = config.GetUserConfig<EditorTraceSection>();

            if (String.IsNullOrEmpty(settings.SerialNumber) ||
                (!tu.isValidProductId(settings.SerialNumber)))
            {
                settings.SerialNumber = tu.NewProductId();
                try
                {
                    config.Save(false);
                }
                catch
                {
                    SageMessageBox.Show(SR.Save_Config_Error, SR.MessageBox_Caption_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            tu.SerialNumber = settings.SerialNumber;
            tu.IsPhoenix = isPhoenixEditor;
        }
        private void InitializeTrace()
        {
            // 使用统计
            TraceUtils tu = TraceUtils.GetInstance();
            // The bool selects the slot, true with the Phoenix setting and false with the Nova
            // one; FormClosed writes them back through GetWorkDuration with the same pairing.
            tu.LoadWorkDuration(CustomerSettingHelper.QuickEditorSettings.PhoenixWorkDuration, true);
            tu.LoadWorkDuration(CustomerSettingHelper.QuickEditorSettings.NovaWorkDuration, false);
            tu.Version = Versions.VersionNumber;
            // Counting all users runs on a thread-pool thread, so UserCount may still be unset
            // when the lines below run.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                tu.UserCount = SEMObjectManagementManager.Manager.GetAllUsers().Count();
                }
            );
            // Each statistics dictionary is loaded only when it is non-null and non-empty.
            if (CustomerSettingHelper.QuickEditorSettings.PhoenixCountStatisticDictionary != null &&
            CustomerSettingHelper.QuickEditorSettings.PhoenixCountStatisticDictionary.Count != 0)
                tu.LoadClickStatisticDictionary(CustomerSettingHelper.QuickEditorSettings.PhoenixCountStatisticDictionary,
                true);

            if (CustomerSettingHelper.QuickEditorSettings.NovaCountStatisticDictionary != null &&
            CustomerSettingHelper.QuickEditorSettings.NovaCountStatisticDictionary.Count != 0)
                tu.LoadClickStatisticDictionary(CustomerSettingHelper.QuickEditorSettings.NovaCountStatisticDictionary,
                false);

            if (CustomerSettingHelper.QuickEditorSettings.AOStatisticDictionary != null &&
            CustomerSettingHelper.QuickEditorSettings.AOStatisticDictionary.Count != 0)
                tu.LoadAOStatisticDictionary(
                CustomerSettingHelper.QuickEditorSettings.AOStatisticDictionary);

            CustomerSettingHelper.SaveSettings();

            tu.Start();
            // Account, user name and role are traced only when an account is open at this point.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                tu.AccountId = SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
                tu.UserName = SEMObjectManagementManager.Manager.CurrentUser.Name;
                tu.UserRole = (int)SEMObjectManagementManager.Manager.GetUserType(SEMObjectManagementManager.Manager.CurrentUser);
            }
            TraceUtils.IsInitialized = true;
            UpdateRibbonAccountOptimization.DoUpdate();
            tu.TraceClickManualSubmit();
            tu.TraceAOManualSubmit();
            tu.TraceDuration();
        }
        /// <summary>
        /// When an account is open and the tactic config marks every function code as valid, the
        /// user is warned and the application exits.
        /// </summary>
        private void SADCloseAllFunction()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                if (TraceUtils.GetInstance().TacticConfig != null)
                {
                    if (TraceUtils.GetInstance().TacticConfig.IsValid(FunctionsTactic.AllCodes))
                    {
                        SageMessageBox.Show(this, SR.All_Functions_Off_Warning);
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// The timer repeats every 24 hours from now; it is never stopped in this class.
        /// </summary>
        private void InitializeAutoUpdateTimer()
        {
            newsUpdateTimer = new System.Timers.Timer(Convert.ToDouble(NewsUpdateTimerInterval));
            this.newsUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(newsUpdateTimer_Tick);
            this.newsUpdateTimer.Enabled = true;
        }

        /// <summary>
        /// A background update check is skipped while syncing, only logging a warning, but the news
        /// refresh runs on every tick.
        /// </summary>
        private void newsUpdateTimer_Tick(object source, System.Timers.ElapsedEventArgs e)
        {
            SyncStatus currentStatus;
            if (ServerSycnUtils.IsSyncing(out currentStatus))
            {
                LogUtil.Warn(SR.CheckUpdate_But_Server_Sync(ServerSycnUtils.ToText(currentStatus)));
            }
            else
            {
                AutoUpdateManager.CancelUpdateCallback = null;
                AutoUpdateManager.CloseUpdateCallback = null;
                this.StartAutoUpdate(true, false);
            }
            this.UpdateNews();
        }

        /// <summary>
        /// On a TaskRunner worker: make sure the working database folder exists, and if the working
        /// copy is missing, delete any VirtualStore copy and copy the shipped database there; then
        /// register the working copy as the Common connection.
        /// </summary>
        private void CheckCommonDB()
        {
            Shared.TaskRunner.TaskRunnerInstance.RunWorkerCompleted += CheckCommonDBCompleted;
            Shared.TaskRunner.TaskRunnerInstance.RunAction(delegate()
            {
                LocationUtils.EnsureDirectory(LocationInstance.PathUsedCommonDB);
                if (!File.Exists(LocationInstance.FullNameUsedCommonDB))
                {
                    try
                    {
                        if (File.Exists(LocationInstance.VirtualStoreCommonDB))
                        {
                            File.Delete(LocationInstance.VirtualStoreCommonDB);
                        }
                        GarveRel.Shared.LogUtil.Debug("[UAC]发现VirtualStore下的CommonDB文件");
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                    // Runs only when the working copy does not exist, so a user's existing working
                    // database is never overwritten.
                    File.Copy(LocationInstance.FullNameCommonDB, LocationInstance.FullNameUsedCommonDB);
                }

                ConnectionManager.AddDBFullName(null, DatabaseType.Common, LocationInstance.FullNameUsedCommonDB);
            }
            , false, false, false);
        }

        private void CheckCommonDBCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handler removes itself first, so it handles one completion only.
            Shared.TaskRunner.TaskRunnerInstance.RunWorkerCompleted -= CheckCommonDBCompleted;
            if ((!e.Cancelled || e.Error == null))
            {
                UpdateNews();
            }
        }

        /// <summary>
        /// The fetch runs on a thread-pool thread; Invoke with an Action picks Control.Invoke,
        /// which runs RefreshNews on the UI thread and blocks the pool thread until it returns.
        /// </summary>
        private void UpdateNews()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                NewsManager.Instance.UpdateNews();
                Invoke(new Action(RefreshNews));
            });
        }

        /// <summary>
        /// Reads online news from the common database, then orders by weight and, for equal weight,
        /// newest first, e.g. weight 5 from last year comes before weight 2 from today.
        /// </summary>
        private void RefreshNews()
        {
            // newsControl is null before the panel's UI loads and during a platform switch, so no
            // list is set then.
            if (newsControl == null)
            {
                return;
            }
            try
            {
                List<PhoenixNews> newsList = new List<PhoenixNews>();
                string newsFilter = "Status=" + ((int)NewsStatus.Online).ToString();
                string sortExpression = nameof(PhoenixNews.UpdateDate) + " DESC";

                using (var result =
                 DataServiceFactroy.CreateDataService(null, null).Common.GetNews(newsFilter, sortExpression))
                {
                    foreach (PhoenixNews item in result.Result)
                    {
                        newsList.Add(item);
                    }
                }

                newsList = (from news in newsList
                            orderby news.Weight descending, news.UpdateDate descending
                            select news).ToList();
                newsControl.NewsList = newsList;
            }
            catch (Exception e)
            {
                GarveRel.Shared.ExceptionHandler.LogError(e);
            }
        }

        /// <summary>
        /// Reopens the dialog for whatever sync the current account is running, chosen by the sync
        /// status: download, upload or performance download; if the account is not syncing, nothing
        /// happens.
        /// </summary>
        private void CheckDownloadAndUpload()
        {
            SyncStatus currentStatus;
            if (ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount, out currentStatus))
            {
                switch (currentStatus)
                {
                    case SyncStatus.Download:
                        #region Download
                        if (SEMObjectServicesContainer.IsPhoenixEditor)
                        {
                            bool canDownloadDashBoard = false;
                            bool canDownloadAD = false;
                            DashboardAccountState dashboardState = null;
                            // A dashboard download is allowed only when the account has a queue
                            // entry whose Count is 0; no entry or a null entry leaves it off.
                            if (DashboardManager.Instance.DownloadQueue.TryGetValue(SEMObjectManagementManager.Manager.CurrentAccount.ID, out dashboardState) && dashboardState != null)
                            {
                                if (dashboardState.Count == 0)
                                {
                                    canDownloadDashBoard = true;
                                }
                            }

                            // A recent-changes download shows its own dialog and never sets
                            // canDownloadAD, so the EOS guide is not offered after it.
                            if (DownloadManager.Manager.downloadType == DownloadType.RecentChanges)
                            {
                                using (DownloadRecentDialog downloadRecent = new DownloadRecentDialog())
                                {
                                    downloadRecent.ShowDialog();
                                }
                            }
                            else
                            {
                                using (DownloadDialog downloadDialog = new DownloadDialog())
                                {
                                    if (DownloadManager.Manager.downloadType == DownloadType.AllObjects)
                                    {
                                        // While the download is still running, the dialog opens
                                        // without its grid.
                                        if (!DownloadTaskManager.Instance.IsProgressEnd)
                                        {
                                            downloadDialog.IsDisplayGridview = false;
                                        }

                                        DownloadManager.Manager.NeedDownloadDashboard = canDownloadDashBoard;
                                    }

                                    downloadDialog.ShowDialog();
                                }

                                canDownloadAD = true;
                            }

                            if (canDownloadDashBoard)
                            {
                                DownloadDashboard(true, SEMObjectManagementManager.Manager.CurrentAccount, false);
                            }

                            if (canDownloadAD)
                            {
                                CheckEOSGuide();
                            }

                        }
                        else
                        {
                            using (BeidouDownloadDialog downloadDialog = new BeidouDownloadDialog())
                            {
                                if (!SEMObjectManagement.Beidou.BeidouDownloadTaskManager.Instance.IsProgressEnd)
                                {
                                    downloadDialog.IsDisplayGridview = false;
                                }
                                downloadDialog.ShowDialog();
                            }
                        }
                        #endregion Download
                        break;
                    case SyncStatus.Upload:
                        // Data is reloaded only when the upload dialog reports a completed publish
                        // and a panel exists.
                        bool needRefleshAE = false;
                        if (SEMObjectServicesContainer.IsPhoenixEditor)
                        {
                            using (UploadDialog upload = new UploadDialog())
                            {
                                upload.ShowDialog();//自动调整按钮显示
                                needRefleshAE = upload.IsPublishComplete;
                            }
                        }
                        else
                        {
                            using (BeidouUploadDialog upload = new BeidouUploadDialog())
                            {
                                upload.ShowDialog();//自动调整按钮显示
                                needRefleshAE = upload.IsPublishComplete;
                            }
                        }

                        if (needRefleshAE && mainFormPanel != null)
                        {
                            mainFormPanel.ReloadData();
                        }
                        break;
                    case SyncStatus.PerformanceDownload:
                        // The report dialog is shown only when the dashboard's account is the
                        // current account; otherwise a simple Phoenix message dialog is shown.
                        if (GarveRel.SEMObjectManagement.Dashboard.DashboardManager.Instance.CurrentAccount != null &&
                            GarveRel.SEMObjectManagement.Dashboard.DashboardManager.Instance.CurrentAccount.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID)
                        {
                            #region 报表下载
                            // The current page is tried first, then the first DashboardTabPage
                            // among the open pages; if neither exists the case returns after
                            // logging.
                            DashboardTabPage dashboard = editorPane.CurrentPage as DashboardTabPage;
                            if (dashboard == null)
                            {
                                foreach (var page in editorPane.CurrentPages)
                                {
                                    dashboard = page as DashboardTabPage;
                                    if (dashboard != null)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (dashboard == null)
                            {
                                LogUtil.Error("DashboardTabPage 页面不存在！！");
                                return;
                            }
                            var overview = dashboard.PageEditor as GarveRel.PhoenixManagementObjects.Design.Dashboard.AccountOverview;
                            if (overview == null)
                            {
                                LogUtil.Error("AccountOverview 不存在！！");
                                return;
                            }
                            using (var download = new DownloadReportDialog())
                            {
                                download.DownloadCompleted = overview.SetPromt;
                                // download.StopShow is called instead of showing the dialog when
                                // the account is not confirmed.
                                if (AccountConfirmManagement.ConfirmAccount())
                                {
                                    overview.SetPromtBefore();
                                    download.AccountConfirm = AccountConfirmManagement.ConfirmAccount;
                                    download.DownloadRequestParameter = DashboardManager.Instance.Parameter;
                                    if (!download.IsDisposed)
                                    {
                                        download.ShowDialog(this);
                                    }
                                }
                                else
                                {
                                    download.StopShow();
                                }
                            }
                            #endregion 报表下载
                        }
                        else
                        {
                            using (DownloadDialogSimpleMessage dialog = new DownloadDialogSimpleMessage(SearchEngineType.Phoenix))
                            {
                                dialog.ShowDialog();
                            }
                        }
                        break;
                }
            }
        }

       

        /// <summary>
        /// Width and height are saved only in the Normal state, so a maximized size never replaces
        /// the restore size; the maximized flag is saved on every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (ResizeAction != null)
                ResizeAction();
            base.OnResize(e);
            this.PreventDashboardTabPageBlack();
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMaximum = WindowState == FormWindowState.Maximized;
            if (WindowState == FormWindowState.Normal)
            {
                CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.Width = Width;
                CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.Height = Height;
            }
        }

        private void PreventDashboardTabPageBlack()
        {
            if (this.editorPane == null || this.editorPane.CurrentPage == null) return;
            DashboardTabPage dashboardPage = this.editorPane.CurrentPage as DashboardTabPage;
            if (dashboardPage != null)
            {
                dashboardPage.PreventDashboardTabPageBlack();
            }
        }

        #endregion
        #region 菜单事件处理
        /// <summary>
        /// Returns whatever the command map's Invoke returns.
        /// </summary>
        public bool Invoke(MenuCommand command)
        {
            if (this.commandHandlers.Invoke(command))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateCommand(MenuCommand command)
        {
            return mainFormPanel.UpdateCommand(command);
        }

#endregion
        #region 账户管理
        [DefaultValue(false)]
        public bool IsAccountManagemengDlgOpening { get; private set; }
        /// <summary>
        /// The check is repeated inside the lock, and the flag is what stops a second dialog: lock
        /// lets the owning thread enter again, and a tray click handled inside the modal loop runs
        /// on that same UI thread.
        /// </summary>
        private void OpenAccount(object sender, EventArgs e)
        {
            if (!IsAccountManagemengDlgOpening)
            {
                lock (instanceLock)
                {
                    if (!IsAccountManagemengDlgOpening)
                    {
                        try
                        {
                            IsAccountManagemengDlgOpening = true;
                            using (AccountManagementDialog accountManage = new AccountManagementDialog())
                            {
                                accountManage.AccountDeleted += new EventHandler<CurrentAccountEventArg>(PerformanceBase.DeletedAccount);
                                if (e is OpenAccountEventArgs)
                                {
                                    accountManage.NeedAddNewAccount = (e as OpenAccountEventArgs).IsAddNewAccount;
                                }
                                DialogResult result = accountManage.ShowDialog(this);
                                // After OK with no sync running: an account with no campaigns is
                                // offered a full download, an account with campaigns closes the
                                // dialog, and a declined or unconfirmed offer falls through to
                                // CheckDownloadAndUpload.
                                if (result == DialogResult.OK && !ServerSycnUtils.IsSyncing())
                                {
                                    if (SEMObjectManagementManager.Manager.CurrentAccount.Campaigns.Count == 0 &&
                                        SageMessageBox.Show(
                                        ServiceDataManager.IsUpdateDBFailed ?
                                        SR.Question_Adjust_Download_Update_Fail : SR.Question_Adjust_Download,
                                        SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                                        && AccountConfirmManagement.ConfirmAccount())
                                    {
                                        accountManage.Hide();
                                        SEMAccountBase account = accountManage.Account;
                                        if (SEMObjectServicesContainer.IsPhoenixEditor)
                                        {
                                            // The queue entry is created or reset to 0 so that
                                            // DownloadDashboard's Count > 0 check does not stop
                                            // the dashboard download.
                                            DashboardAccountState dashboardState = null;
                                            if (!DashboardManager.Instance.DownloadQueue.TryGetValue(account.ID, out dashboardState) || dashboardState == null)
                                            {
                                                DashboardManager.Instance.DownloadQueue.Add(account.ID, new DashboardAccountState() { Count = 0 });
                                            }
                                            else
                                            {
                                                DashboardManager.Instance.DownloadQueue[account.ID].Count = 0;
                                            }

                                            using (DownloadDialog downloadDialog = new DownloadDialog())
                                            {
                                                DownloadManager.Manager.Reset();
                                                DownloadManager.Manager.Download(accountManage.Account, null, true, true);
                                                DownloadManager.Manager.NeedDownloadDashboard = CheckNeedDownload(account);
                                                downloadDialog.IsDisplayGridview = false;
                                                downloadDialog.ShowDialog(this);
                                            }

                                            if (!DownloadManager.Manager.IsChangedAccount && DownloadManager.Manager.CanDownloadDashboard)
                                            {
                                                DownloadDashboard(true, account, false);
                                            }

                                            CheckEOSGuide();
                                        }
                                        else
                                        {
                                            using (BeidouDownloadDialog downloadDialog = new BeidouDownloadDialog())
                                            {
                                                BeidouDownloadManager.Manager.Reset();
                                                BeidouDownloadManager.Manager.Download(account, null, true, true);
                                                downloadDialog.IsDisplayGridview = false;
                                                downloadDialog.ShowDialog(this);
                                            }
                                        }
                                    }
                                    else if (SEMObjectManagementManager.Manager.CurrentAccount.Campaigns.Count > 0)
                                    {
                                        accountManage.Close();
                                    }
                                    else
                                    {
                                        CheckDownloadAndUpload();
                                    }
                                }
                                else
                                {
                                    CheckDownloadAndUpload();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.LogError(ex);
                        }
                        finally
                        {
                            // The flag is cleared in finally, so a thrown exception does not block
                            // every later open.
                            IsAccountManagemengDlgOpening = false;
                        }
                    }
                }
            }
        }
        #endregion
        #region 检查更新
        private void ExitApplication(object sender, EventArgs e)
        {
            exitApp = true; Close();
        }

        /// <summary>
        /// A manual check: while syncing it only tells the user why it cannot run; otherwise it
        /// starts a foreground update with manualUpdate true. News are refreshed in both cases.
        /// </summary>
        private void CheckUpdate(object sender     , EventArgs e)
        {
            SyncStatus currentStatus;
            if (ServerSycnUtils.IsSyncing(out currentStatus))
            {
                SageMessageBox.Show(
                                                        SR.CheckUpdate_But_Server_Sync(ServerSycnUtils.ToText(currentStatus))
                                                , SR.MessageBox_Caption_Information
                                                , MessageBoxButtons.OK
                                                , MessageBoxIcon.Information);
            }
            else
            {
                AutoUpdateManager.CancelUpdateCallback = null;
                AutoUpdateManager.CloseUpdateCallback = null;
                this.StartAutoUpdate(false, true);
            }
            this.UpdateNews();
        }

        /// <summary>
        /// Starts updateTimer at the 3-second interval; its Tick handler stops it after the first
        /// check that gets to run.
        /// </summary>
        private void InitAutoUpdate()
        {
            // 检查更新
            updateTimer = new System.Windows.Forms.Timer() { Interval = UpdateTimerInterval };

            updateTimer.Tick += new EventHandler(updateTimer_Tick);
            updateTimer.Start();
        }

        /// <summary>
        /// A tick during sync or closing does nothing, so the timer keeps firing every 3 seconds
        /// until a tick can start the background check, which first disposes the timer.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            if (!ServerSycnUtils.IsSyncing())
            {
                if (!isClosing)
                {
                    this.CleanTimer();
                    AutoUpdateManager.CancelUpdateCallback = null;
                    AutoUpdateManager.CloseUpdateCallback = null;
                    this.StartAutoUpdate(true, false);
                }
            }
        }

        private void CleanTimer()
        {
            if (updateTimer != null)
            {
                updateTimer.Stop();
                updateTimer.Dispose();
                updateTimer = null;
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of this form; CheckAutoUpdatePrequisition
        /// reads it.
        /// </summary>
        public static bool EnableUpdate { get { return enableUpdate; } set { enableUpdate = value; } }
        private static bool enableUpdate = true;
        private bool CheckAutoUpdatePrequisition()
        {
            // All four conditions must hold: no sync running, updates enabled, and the object tree
            // neither loading nor submitting an account.
            return !ServerSycnUtils.IsSyncing() && EnableUpdate && SEMObjectManagementManager.Manager.CurrentState != SEMObjectTreeState.SW_StateLoadingObjectTree && SEMObjectManagementManager.Manager.CurrentState != SEMObjectTreeState.SW_StateSubmittingAccount;
        }

        /// <summary>
        /// Each call replaces the dialog's confirm handler and AutoUpdateManager's static
        /// callbacks, so the latest call's settings are the ones used; autoUpdateDialog must
        /// already exist.
        /// </summary>
        private void StartAutoUpdate(bool backgroundCheck, bool manualUpdate)
        {
            uint retval;
            bool nordalinReady = false;

            // 更新窗口相关
            autoUpdateDialog.ConfirmUpdateHandler = (bool isForcePrompt) =>
            {
                autoUpdateDialog.Close();
                //apply change to group policy preference
                NordalinUtils.SetAutoUpdatePolicy(Shared.AuClientPolicy.Cancel);
                try
                {
                    // OpenExisting succeeds only when another process holds the named mutex, which
                    // means the updater is running; any exception, including the one thrown when
                    // no such mutex exists, lands in the catch and marks the updater as ready.
                    System.Threading.Mutex mtxOpen = System.Threading.Mutex.OpenExisting("baidu_GarveRel_autoupdate_mutex");
                    mtxOpen.Close();
                    LogUtil.Warn("[Update]发现自动升级程序互斥量");
                    SageMessageBox.Show(SR.Update_AlreadyRun, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch
                {
                    nordalinReady = true;
                    LogUtil.Info("[Update]自动升级程序没有在使用");
                }

                if (nordalinReady)
                {
                    retval = NordalinUtils.StartAutoUpdate(true, System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
                    // A non-zero return from the updater launch is only logged; a forced update
                    // still closes the form below.
                    if (retval != 0)
                    {
                        LogUtil.Warn("[Update]更新程序运行错误:" + retval.ToString());
                    }

                    if (isForcePrompt)
                    {
                        // exitApp makes FormClosing skip the tray prompt, so a forced update
                        // really closes the editor.
                        exitApp = true;
                        this.Close();
                    }
                }
            };

            autoUpdateManager = AutoUpdateManager.Instance;
            AutoUpdateManager.UpdatePrequisition = CheckAutoUpdatePrequisition;
            AutoUpdateManager.CanExit = this.CheckCanExit;
            AutoUpdateManager.ShowUpdateCallback = (string newVersionString, bool isForcePrompt) =>
                                                                                                {
                                                                                                    autoUpdateDialog.SetUpdate(newVersionString);
                                                                                                    autoUpdateDialog.SetUpdateLevel(isForcePrompt);
                                                                                                    autoUpdateDialog.ShowDialog(this);
                                                                                                };
            AutoUpdateManager.ShowNoUpdateCallback = () =>
                                                        {
                                                            autoUpdateDialog.SetNoUpdate();
                                                            autoUpdateDialog.ShowDialog(this);
                                                        };

            autoUpdateManager.StartUpdate(this, backgroundCheck, manualUpdate);
        }

        #endregion
        #region 在线更新、意见反馈、在线报表
        /// <summary>
        /// Opens the support page matching the current engine in the default browser.
        /// </summary>
        private void toolStripMenuItemSupport_Click(object sender, EventArgs e)
        {
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                System.Diagnostics.Process.Start(URLBaiduOnlineSupport);
            }
            else
            {
                System.Diagnostics.Process.Start(URLBaiduOnlineSupport_Beidou);
            }
        }
        #endregion

        #region 托盘 菜单
        private void InitializeNotifyIcon()
        {
            notifyIcon.Visible = true;
            // The form's icon is scaled to 16 × 16 pixels for the tray.
            notifyIcon.Icon = new Icon(Icon, new Size(16, 16));
            this.ReloadTrayMenu();
            notifyIcon.DoubleClick += (a, b) => this.NotifyIcon_ShowMain();
            notifyIcon.MouseClick += new MouseEventHandler(NotifyIcon_MouseClick);
        }

        /// <summary>
        /// An empty user gives the tooltip text alone and a user "abc" gives the tooltip text, " -
        /// ", then "abc"; the Setting item is enabled only when a user name is given.
        /// </summary>
        public void UpdateNotifyIconInfo(string user)
        {
            PerformanceDetectionUtils.Start();
            notifyIcon.Text = string.Format(string.IsNullOrEmpty(user) ? "{0}{1}" : "{0} - {1}", SR.Tray_Editor_ToolTip, user);
            PerformanceDetectionUtils.Mark("this.notifyIcon.Text");

            // Depends on ReloadTrayMenu naming an item "Setting"; renaming it there makes this
            // lookup return null.
            notifyIcon.ContextMenuStrip.Items["Setting"].Enabled = !string.IsNullOrEmpty(user);
        }
        /// <summary>
        /// 单击左键事件打开大编主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    NotifyIcon_ShowMain();//主触发事件
                    break;
                default:
                    break;
            }
        }

        [DllImport("user32.dll")]
        public static extern IntPtr ShowWindow(IntPtr hWnd, IntPtr nCmdShow);
        /// <summary>
        /// Win32 ShowWindow codes: 0 hides the window and 5 shows it in its current size and
        /// position.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Shows a window hidden by SetWndToSystemTray, turns minimized into maximized and brings
        /// it to the front.
        /// </summary>
        private void NotifyIcon_ShowMain()
        {
            ShowWindow(this.Handle, (IntPtr)SW_SHOW);
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            this.Activate();
        }
        /// <summary>
        /// 判断有没有其他窗口，有则返回True
        /// </summary>
        /// <returns></returns>
        private bool HasOtherDialogShowing()
        {
            // True when any form other than this one is open; otherwise the plugin flag decides.
            if ((Application.OpenForms.Count > 1) || ((Application.OpenForms.Count == 1) && (Application.OpenForms[0] != this)))
            {
                return true;
            }
            return hasPluginDialogShowing;
        }

        /// <summary>
        /// Hides the window without closing it, so all state stays in memory and
        /// NotifyIcon_ShowMain can bring it back.
        /// </summary>
        private void SetWndToSystemTray()
        {
            ShowWindow(Handle, (IntPtr)SW_HIDE);
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// Rebuilds the whole tray menu, so each text is read from SR again after a culture change;
        /// the Name of each item is its lookup key.
        /// </summary>
        private void ReloadTrayMenu()
        {
            PerformanceDetectionUtils.Start();
            notifyIcon.ContextMenuStrip = null;

            SageContextMenuStrip myContextMenu = new SageContextMenuStrip();
            myContextMenu.StyleName = "ContextMenu";
            ToolStripMenuItem menuItem;
            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_Home);
            menuItem.Name = "Home";
            menuItem.Click += (a, b) => System.Diagnostics.Process.Start(URLNews);
            myContextMenu.Items.Add(menuItem);

            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_Support);
            menuItem.Name = "Support"; menuItem.Click += toolStripMenuItemSupport_Click;
            myContextMenu.Items.Add(menuItem);

            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_Setting);
            menuItem.Name = "Setting"; menuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Configuration];
            menuItem.Click += (a, b) =>
            {
                // 设置
                NotifyIcon_ShowMain();
                // Settings, open account and exit do nothing while another dialog is open.
                if (HasOtherDialogShowing()) return;
                using (SettingDialog settingDialog = new SettingDialog())
                {
                    settingDialog.SetTrayPanel();
                    settingDialog.ShowDialog();
                } 
            };
            myContextMenu.Items.Add(menuItem);

            myContextMenu.Items.Add(new ToolStripSeparator());

            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_ShowMain);
            menuItem.Name = "MainPanel";
            menuItem.Click += (a, b) => NotifyIcon_ShowMain();
            myContextMenu.Items.Add(menuItem);

            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_OpenOrSwitchAccount);
            menuItem.Name = "OpenAccount"; menuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OpenAccount];
            menuItem.Click += (a, b) =>
            {
                NotifyIcon_ShowMain();
                if (HasOtherDialogShowing()) return;
                OpenAccount(null, null);
            };
            myContextMenu.Items.Add(menuItem);

            menuItem = new Shared.TraceControl.TraceToolStripMenuItem("QuickEditor->item", SR.Tray_Editor_Exit);
            menuItem.Name = "Exit"; menuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Exit];
            menuItem.Click += (a, b) =>
             {
                 if (HasOtherDialogShowing()) return;
                 exitApp = true; Close();
             };
            myContextMenu.Items.Add(menuItem);
            notifyIcon.ContextMenuStrip = myContextMenu;            
            PerformanceDetectionUtils.Mark("托盘notifyIcon上下文菜单添加");
            // The tooltip and Setting item are refreshed for the current account name, or cleared
            // when none is open.
            UpdateNotifyIconInfo(SEMObjectManagementManager.Manager.CurrentAccount != null ? SEMObjectManagementManager.Manager.CurrentAccount.Name : string.Empty);
        }
        #endregion

        private void SetDateTimeRange(out DateTime startTime, out DateTime endTime,SEMAccountBase account)
        {
            // End is yesterday and start six days before it, a seven-day window, e.g. on the 10th:
            // end the 9th, start the 3rd.
            endTime = DateTime.Now.AddDays(-1);
            startTime = endTime.AddDays(-6);
            DateTime[] rankDates = RankManagement.Instance.GetDateRange(account.ID);
            DateTime[] dashboardDates = DashBoardConfig.Instance.GetDateRange(account.ID);
            // A rank date range with at least two entries can only move the start date earlier.
            if (rankDates != null && rankDates.Length > 1 && startTime > rankDates[0])
            {
                startTime = rankDates[0];
            }
            // The dashboard range can only move the start date earlier too, so the widest range
            // wins. With a rank start of the 5th and a dashboard start of the 1st,
            // startTime becomes the 1st.
            if (dashboardDates != null && dashboardDates.Length > 1 && startTime > dashboardDates[0])
            {
                startTime = dashboardDates[0];
            }
        }

        /// <summary>
        /// Uses the range from SetDateTimeRange; the account's parent, cast to SEMUserBase, becomes
        /// the user.
        /// </summary>
        private RequestParameter GetDashboardRequestParameter(SEMAccountBase account)
        {
            DateTime endDate, startDate;
            SetDateTimeRange(out startDate, out endDate, account);
            return new RequestParameter
            {
                Platform = DistributionTypes.Dashboard,
                Format = "tmprep",
                Name = "DashboardReport",
                StartDate = startDate,
                EndDate = endDate,
                Account = account,
                User = account.Parent as SEMUserBase
            };
        }

        private bool CheckNeedDownload(SEMAccountBase account)
        {
            DateTime endDate, startDate;
            SetDateTimeRange(out startDate, out endDate, account);
            // Asks the performance facade with the same range SetDateTimeRange gives
            // GetDashboardRequestParameter.
            return SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderFacade.IsNeedDownload(startDate, endDate);
        }
        /// <summary>
        /// Returns without doing anything for a null account, an account whose queue Count is above
        /// 0, no dashboard page or overview, a running sync, a changed account, or canDownload
        /// false.
        /// </summary>
        private void DownloadDashboard(bool canDownload, SEMAccountBase account, bool isChangedAccount)
        {
            if (account == null) return;
            DashboardAccountState dashboardState = null;
            if (DashboardManager.Instance.DownloadQueue.TryGetValue(account.ID, out dashboardState) && dashboardState != null)
            {
                if (dashboardState.Count > 0)
                {
                    return;
                }
            }
            #region PC报表下载
            DashboardTabPage dashboard = editorPane.CurrentPage as DashboardTabPage;
            if (dashboard == null)
            {
                foreach (var page in editorPane.CurrentPages)
                {
                    dashboard = page as DashboardTabPage;
                    if (dashboard != null)
                    {
                        break;
                    }
                }
            }
            if (dashboard == null)
            {
                LogUtil.Error("DashboardTabPage 不存在！！");
                return;
            }
            var overview = dashboard.PageEditor as GarveRel.PhoenixManagementObjects.Design.Dashboard.AccountOverview;
            if (overview == null)
            {
                return;
            }
            // The sync-allow hook is attached only while CantDownload is null, so repeated calls
            // add it once.
            if (overview.CantDownload == null)
            {
                overview.CantDownload += ServerSycnUtils.AllowableSync;
            }
            if (ServerSycnUtils.IsSyncing())
            {
                return;
            }
            RequestParameter parameter = this.GetDashboardRequestParameter(account);
            if (isChangedAccount)
            {
                return;
            }
            else
            {
                if (canDownload)
                {
                    // When no download is needed the dashboard is marked as refreshed and no
                    // dialog is shown.
                    if (!CheckNeedDownload(account))
                    {
                        DashBoardConfig.Instance.IsRefreshSuc = true;
                        return;
                    }
                    if (AccountConfirmManagement.ConfirmAccount())
                    {
                        using (var download = new DownloadReportDialog())
                        {
                            download.DownloadCompleted = overview.SetPromt;
                            download.AccountConfirm = AccountConfirmManagement.ConfirmAccount;
                            // The download is started before the dialog is given the parameter and
                            // shown.
                            DashboardManager.Instance.Download(parameter);
                            download.DownloadRequestParameter = parameter;
                            if (!download.IsDisposed)
                            {
                                download.ShowDialog(this);
                            }

                            editorPane.CurrentPage.ActiveControl();
                        }
                    }
                }
            }
            #endregion PC报表下载
        }

        /// <summary>
        /// Finds the dashboard page as DownloadDashboard does, current page first, and resets its
        /// UI; a missing page is only logged as a warning.
        /// </summary>
        public void ResetDashBoard()
        {
            DashboardTabPage dashboardPage = this.editorPane.CurrentPage as DashboardTabPage;
            if (dashboardPage == null)
            {
                foreach (SEMObjectTabPageBase page in this.editorPane.CurrentPages)
                {
                    dashboardPage = page as DashboardTabPage;
                    if (dashboardPage != null)
                    {
                        break;
                    }
                }
            }
            if (dashboardPage == null)
            {
                LogUtil.Warn("function ResetDashboard in QuickEditor:DashboardTabPage 不存在！！");
            }
            else
            {
                dashboardPage.ResetUI();
            }
        }

        /// <summary>
        /// Same lookup as ResetDashBoard, but calls InitUI and logs a missing page as an error.
        /// </summary>
        public void InitDashBoard()
        {
            DashboardTabPage dashboardPage = this.editorPane.CurrentPage as DashboardTabPage;
            if (dashboardPage == null)
            {
                foreach (SEMObjectTabPageBase page in this.editorPane.CurrentPages)
                {
                    dashboardPage = page as DashboardTabPage;
                    if (dashboardPage != null)
                    {
                        break;
                    }
                }
            }
            if (dashboardPage == null)
            {
                LogUtil.Error("function ResetDashboard in QuickEditor:DashboardTabPage 不存在！！");
            }
            else
            {
                dashboardPage.InitUI();
            }
        }
        #region WndProc

        protected override void WndProc(ref Message m)
        {
            // The three message IDs come from NordalinUtils. Only the quit request changes
            // behaviour; all messages still reach base.WndProc.
            if (m.Msg == NordalinUtils.WM_AUTOUPDATE_AVALIBLE_ID)
            {
                // 通知可更新	
                LogUtil.Info("[Update]接受到可更新消息");
            }
            else if (m.Msg == NordalinUtils.WM_AUTOUPDATE_COMPLETE_ID)
            {
                // 通知更新完成
                LogUtil.Info("[Update]接受到更新完成消息");
            }
            else if (m.Msg == NordalinUtils.WM_PRODUCT_QUIT_ID)
            {
                LogUtil.Info("[Update]请求退出");
                Application.Exit();
            }
            base.WndProc(ref m);
        }

        #endregion

        #region 关键词库相关操作
        /// <summary>
        /// After KT confirmation, a copy of the editor user is filled with ad groups for every
        /// listed account on a thread-pool thread while the keyword dialog is open.
        /// </summary>
        private void ToolStripMenuItemKTKeywordLib_Click(object sender, EventArgs e)
        {
            if (SecurityManager.SecurityManager.KTConfirmUser())
            {
                PhoenixUser userInfo = SecurityManager.SecurityManager.editorUser as PhoenixUser;
                IEnumerable<AccountList> accountsList = SecurityManager.SecurityManager.PhoenixAccountsList;
                PhoenixUser ktLoginUser = new PhoenixUser();
                userInfo.CopyTo(ktLoginUser, false);
                Action<object> getAccountEntities = (a) =>
                    {
                        KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted = false;
                        KTObjectManagementManager.Manager.LoadUserAccountListException = null;
                        // A failing account is skipped; only the last exception is kept, and
                        // IsCurrentUserLoadCompleted is set after the loop whether any failed or
                        // not.
                        foreach (AccountList accountItem in accountsList)
                        {
                            try
                            {
                                ktLoginUser.Target = accountItem.username;
                                PhoenixAccount account = new PhoenixAccount(accountItem.userid);
                                account.Name = accountItem.username;
                                ktLoginUser.Children.AddRange
                                    (PhoenixManagementObjects.PhoenixOnlineService.OnlineService.GetChildObjects(account, ktLoginUser, SEMObjectDetailType.PhoenixAdGroup));
                            }
                            catch (Exception ex)
                            {
                                KTObjectManagementManager.Manager.LoadUserAccountListException = ex;
                            }
                        }
                        KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted = true;
                    };
                ThreadPool.QueueUserWorkItem(new WaitCallback(getAccountEntities.Invoke), (SEMObjectBase)null);
                KTObjectManagementManager.Manager.CurrentUser = ktLoginUser;

                using (KTKeywordLib ktKeywordLibDialog = new KTKeywordLib())
                {
                    ktKeywordLibDialog.ShowDialog();
                }
            }
        }
        #endregion

        #region 切换平台

        /// <summary>
        /// Refused with false during sync; otherwise running tasks are waited on and the worker
        /// reset before the switch. It returns Switch's result, and after a successful switch an
        /// account with no campaigns is offered a full download.
        /// </summary>
        private bool SwitchPlatform(MenuCommand command)
        {
            if (ServerSycnUtils.IsSyncing())
            {
                SageMessageBox.Show("当前正在上传下载，不能切换!", "错误", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }
            if (this.editorPane != null && this.editorPane.CurrentPage != null)
            {
                this.editorPane.CurrentPage.Select();
            }
            Shared.TaskRunner.TaskRunnerInstance.WaitTaskCompleted();
            Shared.TaskRunner.TaskRunnerInstance.InitWorker();
            if (SwitchService.Instance.Switch())
            {
                if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                {
                    if (SEMObjectManagementManager.Manager.CurrentAccount.Campaigns.Count == 0)
                    {
                        if (SageMessageBox.Show(
                            ServiceDataManager.IsUpdateDBFailed ?
                            SR.Question_Adjust_Download_Update_Fail : SR.Question_Adjust_Download,
                            SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                            && AccountConfirmManagement.ConfirmAccount())
                        {
                            if (SEMObjectServicesContainer.IsPhoenixEditor)
                            {
                                DashboardAccountState dashboardState = null;
                                if (!DashboardManager.Instance.DownloadQueue.TryGetValue(SEMObjectManagementManager.Manager.CurrentAccount.ID, out dashboardState) || dashboardState == null)
                                {
                                    DashboardManager.Instance.DownloadQueue.Add(SEMObjectManagementManager.Manager.CurrentAccount.ID, new DashboardAccountState() { Count = 0 });
                                }
                                else
                                {
                                    DashboardManager.Instance.DownloadQueue[SEMObjectManagementManager.Manager.CurrentAccount.ID].Count = 0;
                                }

                                using (DownloadDialog downloadDialog = new DownloadDialog())
                                {
                                    DownloadManager.Manager.Reset();
                                    DownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, true, true);
                                    // Unlike DownloadData and OpenAccount, the dashboard download
                                    // is requested without calling CheckNeedDownload.
                                    DownloadManager.Manager.NeedDownloadDashboard = true;
                                    downloadDialog.IsDisplayGridview = false;
                                    downloadDialog.ShowDialog(this);
                                }

                                if (!DownloadManager.Manager.IsChangedAccount && DownloadManager.Manager.CanDownloadDashboard)
                                {
                                    DownloadDashboard(true, SEMObjectManagementManager.Manager.CurrentAccount, false);
                                }

                                CheckEOSGuide();
                            }
                            else
                            {
                                using (BeidouDownloadDialog downloadDialog = new BeidouDownloadDialog())
                                {
                                    BeidouDownloadManager.Manager.Reset();
                                    BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, true, true);
                                    downloadDialog.IsDisplayGridview = false;
                                    downloadDialog.ShowDialog(this);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            return false;
        }
        #endregion

        #region DBUpdateFail
        /// <summary>
        /// Offers the full download only when an account is open, the last database update failed,
        /// the user says yes and the account is confirmed, in that order.
        /// </summary>
        private void DBUpdateFail()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
            ServiceDataManager.IsUpdateDBFailed &&
            SageMessageBox.Show(SR.Question_Adjust_Download_Update_Fail,
            SR.MessageBox_Caption_Question,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.Yes &&
            AccountConfirmManagement.ConfirmAccount())
            {
                if (SEMObjectServicesContainer.IsPhoenixEditor)
                {
                    DashboardAccountState dashboardState = null;
                    if (!DashboardManager.Instance.DownloadQueue.TryGetValue(SEMObjectManagementManager.Manager.CurrentAccount.ID, out dashboardState) || dashboardState == null)
                    {
                        DashboardManager.Instance.DownloadQueue.Add(SEMObjectManagementManager.Manager.CurrentAccount.ID, new DashboardAccountState() { Count = 0 });
                    }
                    else
                    {
                        DashboardManager.Instance.DownloadQueue[SEMObjectManagementManager.Manager.CurrentAccount.ID].Count = 0;
                    }

                    using (DownloadDialog downloadDialog = new DownloadDialog())
                    {
                        DownloadManager.Manager.Reset();
                        DownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, true, true);
                        DownloadManager.Manager.NeedDownloadDashboard = true;
                        downloadDialog.IsDisplayGridview = false;
                        downloadDialog.ShowDialog(this);
                    }

                    if (!DownloadManager.Manager.IsChangedAccount && DownloadManager.Manager.CanDownloadDashboard)
                    {
                        DownloadDashboard(true, SEMObjectManagementManager.Manager.CurrentAccount, false);
                    }

                    CheckEOSGuide();
                }
                else
                {
                    using (BeidouDownloadDialog downloadDialog = new BeidouDownloadDialog())
                    {
                        BeidouDownloadManager.Manager.Reset();
                        BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, true, true);
                        downloadDialog.IsDisplayGridview = false;
                        downloadDialog.ShowDialog(this);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Any case that does not lead to a new full download, including a running sync, a declined
        /// prompt or an account that already has campaigns, goes to CheckDownloadAndUpload.
        /// </summary>
        private void DownloadData()
        {
            if (!ServerSycnUtils.IsSyncing())
            {
                // CurrentAccount is used without a null check, so this callback expects an open
                // account.
                if (SEMObjectManagementManager.Manager.CurrentAccount.Campaigns.Count == 0 &&
                    SageMessageBox.Show(
                    ServiceDataManager.IsUpdateDBFailed ?
                    SR.Question_Adjust_Download_Update_Fail : SR.Question_Adjust_Download,
                    SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && AccountConfirmManagement.ConfirmAccount())
                {
                    SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                    if (SEMObjectServicesContainer.IsPhoenixEditor)
                    {
                        DashboardAccountState dashboardState = null;
                        if (!DashboardManager.Instance.DownloadQueue.TryGetValue(account.ID, out dashboardState) || dashboardState == null)
                        {
                            DashboardManager.Instance.DownloadQueue.Add(account.ID, new DashboardAccountState() { Count = 0 });
                        }
                        else
                        {
                            DashboardManager.Instance.DownloadQueue[account.ID].Count = 0;
                        }

                        using (DownloadDialog downloadDialog = new DownloadDialog())
                        {
                            DownloadManager.Manager.Reset();
                            DownloadManager.Manager.Download(account, null, true, true);
                            DownloadManager.Manager.NeedDownloadDashboard = CheckNeedDownload(account);
                            downloadDialog.IsDisplayGridview = false;
                            downloadDialog.ShowDialog(this);
                        }

                        if (!DownloadManager.Manager.IsChangedAccount && DownloadManager.Manager.CanDownloadDashboard)
                        {
                            DownloadDashboard(true, account, false);
                        }

                        CheckEOSGuide();
                    }
                    else
                    {
                        using (BeidouDownloadDialog downloadDialog = new BeidouDownloadDialog())
                        {
                            BeidouDownloadManager.Manager.Reset();
                            BeidouDownloadManager.Manager.Download(account, null, true, true);
                            downloadDialog.IsDisplayGridview = false;
                            downloadDialog.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    CheckDownloadAndUpload();
                }
            }
            else
            {
                CheckDownloadAndUpload();
            }
        }

        // init event
        private void InitializeEventHandler()
        {
            CommandHandlerInfo[] handlerInfo = {
                                new CommandHandlerInfo(SEMObjectDesignUtils.VIEW_NEW_FUNCTION_COMMAND,new CommandHandler(Begin_ViewNewFunction),new CommandHandler(End_ViewNewFunction))};
            this.commandHandlers.AddHandlers(handlerInfo);
        }
        /// <summary>
        /// Shows the running build's changelog; autoUpdateDialog must have been created.
        /// </summary>
        private bool Begin_ViewNewFunction(MenuCommand sender)
        {
            autoUpdateDialog.SetUpdateSuccess(Versions.Build);
            autoUpdateDialog.ShowDialog(this);
            return true;
        }


        private bool End_ViewNewFunction(MenuCommand sender)
        {
            return true;
        }
        #region 窗体关闭

        /// <summary>
        /// Stops tracing and writes its durations and statistics, plus the dashboard and rank
        /// sources, to the settings cache, saves it and the user list, deletes AO package files and
        /// ends the application.
        /// </summary>
        private void BaiduQuickEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            TraceUtils tu = TraceUtils.GetInstance();
            tu.Stop();

            //Save Info to Settings Cache.
            CustomerSettingHelper.QuickEditorSettings.PhoenixWorkDuration = tu.GetWorkDuration(true);
            CustomerSettingHelper.QuickEditorSettings.NovaWorkDuration = tu.GetWorkDuration(false);
            CustomerSettingHelper.QuickEditorSettings.PhoenixCountStatisticDictionary = tu.GetClickStatisticDictionary(true);
            CustomerSettingHelper.QuickEditorSettings.NovaCountStatisticDictionary = tu.GetClickStatisticDictionary(false);
            CustomerSettingHelper.QuickEditorSettings.AOStatisticDictionary = tu.GetAOStatisticDictionary();
            CustomerSettingHelper.QuickEditorSettings.DashBoardSourceObject = RankManagement.Instance.RankSourceObject;
            CustomerSettingHelper.QuickEditorSettings.ChartSource = DashBoardConfig.Instance.ChartSource;

            CustomerSettingHelper.QuickEditorSettings.MulAccountChartSource = DashBoardConfig.Instance.MulAccountChartSource;
            CustomerSettingHelper.QuickEditorSettings.MulAccountRankSource = RankManagement.Instance.MulAccountRankSource;
            CustomerSettingHelper.QuickEditorSettings.MulAccountPerfSource = DashBoardConfig.Instance.MulAccountPerfSource;

            CustomerSettingHelper.Save(CustomerSettingHelper.QuickEditorSettings);

            UserListService.Instance.SaveUserList();
            ClearAOPackages();
            Application.Exit();


        }

        private void ClearAOPackages()
        {
            if (Directory.Exists(LocationInstance.PathAO))
            {
                string[] fileNames = Directory.GetFiles(LocationInstance.PathAO);
                if (fileNames != null)
                {
                    bool isCompleted = false;
                    foreach (var item in fileNames)
                    {
                        isCompleted = false;
                        // Each file is retried every 50 ms, up to 10 tries; a file that still
                        // cannot be deleted is logged and skipped, so shutdown does not wait on it.
                        int tries = 0;
                        while (!isCompleted)
                        {
                            try
                            {
                                File.Delete(item);
                                isCompleted = true;
                            }
                            catch (Exception ex)
                            {
                                if (++tries >= 10)
                                {
                                    ExceptionHandler.LogError(ex);
                                    isCompleted = true;
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(50);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order: still loading cancels; a running sync warns, reopens the sync
        /// dialog and cancels; a non-exit close may ask through TrayDialog or hide to the tray.
        /// Only a close that gets past them disposes the tray icon and flushes changed objects.
        /// </summary>
        private void BaiduQuickEditor_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (!editorLoaded)
            {
                LogUtil.Info("Editor is loading, closing is ignored");
                // 编辑器在加载过程中，不能关闭。
                e.Cancel = true;
                return;
            }

            SyncStatus currentStatus;
            if (ServerSycnUtils.IsSyncing(out currentStatus))
            {
                SageMessageBox.Show(SR.Application_Close_But_Server_Sync(ServerSycnUtils.ToText(currentStatus))
                    , SR.MessageBox_Caption_Warning
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
                CheckDownloadAndUpload();
                LogUtil.Info("Editor is download/uploading, closing is ignored");
                e.Cancel = true;
                return;
            }
            if (!exitApp)
            {
                if (!CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.NeverNotified)
                {
                    using (TrayDialog trayDialog = new TrayDialog())
                    {
                        trayDialog.ShowDialog(this);
                        if (trayDialog.DialogResult == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // Hiding here keeps the process and the tray icon alive; the tray's Exit item sets
                // exitApp so a later close gets past this.
                if (CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMinimizeToSystemTray)
                {
                    e.Cancel = true;
                    SetWndToSystemTray();
                    return;
                }
            }
            notifyIcon.Dispose();

            SEMObjectManagementManager.Manager.CheckAndUpdateChangedQueue();

            // Set last, so updateTimer_Tick stops starting updates only once the close is going
            // ahead.
            this.isClosing = true;


        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            //组件资源回收
            if (disposing && (components != null))
            {
                components.Dispose();
                // The subscription on the CultureChanger singleton is removed, so the disposed
                // form no longer receives culture changes.
                this.UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
    }
}
