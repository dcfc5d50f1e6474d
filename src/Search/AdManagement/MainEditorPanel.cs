/*
 * Base user control for the editor's main window. It holds the editor pane, source object and menu
 * command service, and exposes public delegate fields that the host assigns to handle account
 * opening, update checks, database upgrade failure and similar actions. LoadUI runs a fixed
 * sequence of virtual hooks, ending with InitEventHandler, which subscribes to the account manager
 * and the source object singleton; UnLoadEvent detaches those handlers again. The culture-change
 * subscription is made in the constructor and removed in Dispose. The menu click handlers open
 * modal dialogs, start URLs through the shell, or forward to the host's delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Windows.Forms;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.PluginManagement;
using com.phoenix.v2;

using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.KT;
using GarveRel.Search.AdManagement.SecurityManager;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.MenuManage;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;
using GarveRel.Shared.TraceManage;
using GarveRel.Shared.Util;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Most members are empty virtual hooks, so derived panels supply the real behaviour by
    /// overriding them while keeping the call order set by LoadUI.
    /// </summary>
    public class MainEditorPanel : SageUserControl
    {
        #region protected variables
        /// <summary>
        /// Used by toolStripMenuItemSupport_Click when SEMObjectServicesContainer.IsPhoenixEditor
        /// is true; otherwise URLBaiduOnlineSupport_Beidou is opened.
        /// </summary>
        protected const string URLBaiduOnlineSupport = "http://support.example/editor/index.html";
        protected const string URLNews = "http://editor.example";
        protected const string URLUserGuide = "http://editor.example/editor/download/manual.pdf";
        private const string URLBaiduOnlineSupport_Beidou = "http://support.example/wm/index.html";
        protected SEMObjectEditorPane editorPane;
        protected ParentCreator parentCreater;
        protected NewsControl newsControl;
        protected ToolStripControlHost newsControlHost;
        protected Theme theme;
        /// <summary>
        /// ReloadData reads this field, but nothing in this class assigns it, so a derived class
        /// must set it before ReloadData is called or that call throws a NullReferenceException.
        /// </summary>
        protected QuickEditorSourceObject sourceObject;
        protected bool ignoreEvent = false;
        /// <summary>
        /// These two fields are set only by the protected constructor; a panel built with the
        /// public constructor leaves both null.
        /// </summary>
        protected MenuCommandService commandService;
        protected CommandHandlerMap commandHandlers;
        #endregion

        #region public properties

        public SEMObjectEditorPane EditorPanel
        {
            get
            {
                return this.editorPane;
            }
        }
        public ParentCreator ParentCreater
        {
            get
            {
                return this.parentCreater;
            }
        }
        public NewsControl NewsControl
        {
            get
            {
                return this.newsControl;
            }
        }
        public QuickEditorSourceObject SourceObject
        {
            get
            {
                return this.sourceObject;
            }
        }
        #endregion

        #region public event

        /// <summary>
        /// These are public delegate fields, not events, so the host can replace or clear a handler
        /// by plain assignment. The methods below that raise them test for null first, so an
        /// unassigned delegate is silently skipped.
        /// </summary>
        public Action CurrentAccountChanged;
        /// <summary>
        /// 升级检查事件
        /// </summary>
        public EventHandler CheckUpdate;
        /// <summary>
        /// 打开账户事件
        /// </summary>
        public EventHandler OpenAccount;
        /// <summary>
        /// 数据库升级失败事件
        /// </summary>
        public Action DBUpdateFailed;
        /// <summary>
        /// 退出程序事件
        /// </summary>
        public EventHandler ExitApp;
        public Action OnlineSupportAction;
        public Func<MenuCommand, bool> SwitchPlatform;

        /// <summary>
        /// 检查上传下载关闭的时候需要打包数据，需要通过编辑器检查上传下载任务是否完成
        /// </summary>
        public Action CheckDownloadUpload;
        public Action DownloadData;
        #endregion

        #region ctor

        /// <summary>
        /// Each instance adds its handler to the CultureChanger singleton. The singleton therefore
        /// keeps the panel reachable until Dispose(true) removes the handler.
        /// </summary>
        public MainEditorPanel() : base()
        {
            this.SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Chains to the public constructor so the culture subscription is made here too; only
        /// after that are the command service and handler map stored.
        /// </summary>
        protected MainEditorPanel(MenuCommandService cService, CommandHandlerMap cHandlers)
            : this()
        {
            this.commandService = cService;
            this.commandHandlers = cHandlers;
        }
        #endregion

        #region protected method

        #region event Binding
        private void UnsubscribeCultureChangedEvent()
        {
            // Removing through a new delegate instance works because delegates compare equal when
            // their target and method match, so this removes the handler added in
            // SubscribeCultureChangedEvent.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(this.CultureChangedHandler);
        }

        /// <summary>
        /// The singleton handler is removed only on explicit disposal; the base class is disposed
        /// afterwards in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        private void SubscribeCultureChangedEvent()
        {
            // Runs once per constructed panel, before the culture handler is attached.
            AOIdeaDisplayMappings.Instance.InitInstance();

       
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }
        #endregion


        #endregion

        #region public method

        /// <summary>
        /// Always returns false in this class.
        /// </summary>
        [Obsolete]
        public virtual bool HasOtherDialogShowing()
        {
            return false;
        }

        /// <summary>
        /// Runs the setup hooks in a fixed order, with event subscription last. Each call to LoadUI
        /// runs InitEventHandler again, and += adds a handler even when it is already present.
        /// Calling LoadUI twice therefore makes each of the three handlers fire twice per event.
        /// </summary>
        public virtual void LoadUI()
        {
            this.InitControl();
            this.InitMenuImage();
            this.SetMenuMargin();
            this.InitMenuRelate();
            this.BindMenuEvent();
            this.BindMenuComMand();
            this.InitEventHandler();
        }

        /// <summary>
        /// Public entry point for UnRegisterEvent, meant to pair with LoadUI so the singletons stop
        /// holding this panel.
        /// </summary>
        public void UnLoadEvent()
        {
            UnRegisterEvent();
        }

        public virtual void LoadUserData()
        {
        }

        /// <summary>
        /// 加载轮播账户列表数据
        /// </summary>
        public virtual void InitUserList()
        {
        }

        /// <summary>
        /// 清空画布中数据
        /// </summary>
        public virtual void CleanData()
        {
        }

        /// <summary>
        /// 是否可以退出主窗体
        /// </summary>
        /// <returns></returns>
        public virtual bool CanDispose()
        {
            // The base panel never blocks closing; overrides can return false to keep the main
            // form open.
            return true;
        }

        /// <summary>
        /// 重新加载画布数据
        /// </summary>
        public virtual void ReloadData()
        {
            // Points the canvas source at the account the manager currently holds. It needs
            // sourceObject to be non-null.
            sourceObject.CurrentParent = SEMObjectManagementManager.Manager.CurrentAccount;
        }
        /// <summary>
        /// 是否启用菜单
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public virtual bool UpdateCommand(MenuCommand command)
        {
            // The base implementation enables every menu command; overrides decide per command.
            return true;
        }

        #endregion

        #region to do in different version
        /// <summary>
        /// 初始化钻石版背景色
        /// </summary>
        protected virtual void InitControl()
        {
        }

        /// <summary>
        /// 插入菜单栏图标
        /// </summary>
        protected virtual void InitMenuImage()
        {
        }

        /// <summary>
        /// 菜单左右距离
        /// </summary>
        protected virtual void SetMenuMargin()
        {
        }

        /// <summary>
        /// 初始化菜单中关联对象
        /// </summary>
        protected virtual void InitMenuRelate()
        {
        }

        /// <summary>
        /// 绑定菜单事件及快捷键
        /// </summary>
        protected virtual void BindMenuEvent()
        {
        }

        /// <summary>
        /// 绑定菜单命令
        /// </summary>
        protected virtual void BindMenuComMand()
        {
        }

        /// <summary>
        /// 初始化事件处理
        /// </summary>
        protected virtual void InitEventHandler()
        {
            // Both targets are process-wide instances, so these subscriptions keep the panel alive
            // until UnRegisterEvent runs.
            SEMObjectManagementManager.Manager.CurrentAccountChanged += new EventHandler<CurrentAccountEventArg>(Manager_CurrentAccountChanged);
            QuickEditorSourceObject.Instance.ViewModeSwitched += new EventHandler<ViewModeArgs>(QuickEditorSource_ViewModeSwitched);
            QuickEditorSourceObject.Instance.ObjectSelected += new EventHandler<SelectObjectEventArgs>(QuickEditorSource_ObjectSelected);
        }

        /// <summary>
        /// 取消注册事件，在窗体关闭时
        /// </summary>
        protected virtual void UnRegisterEvent()
        {
            // Each -= removes a single matching subscription. If LoadUI ran twice, one copy of
            // each handler stays attached after this.
            SEMObjectManagementManager.Manager.CurrentAccountChanged -= new EventHandler<CurrentAccountEventArg>(Manager_CurrentAccountChanged);
            QuickEditorSourceObject.Instance.ViewModeSwitched -= new EventHandler<ViewModeArgs>(QuickEditorSource_ViewModeSwitched);
            QuickEditorSourceObject.Instance.ObjectSelected -= new EventHandler<SelectObjectEventArgs>(QuickEditorSource_ObjectSelected);
        }

        /// <summary>
        /// Empty hook. Because it is registered by InitEventHandler, an override runs on every
        /// account change once LoadUI has been called.
        /// </summary>
        protected virtual void Manager_CurrentAccountChanged(object sender, CurrentAccountEventArg e)
        {
        }

        protected virtual void QuickEditorSource_ViewModeSwitched(object sender, ViewModeArgs e)
        {
        }

        protected virtual void QuickEditorSource_ObjectSelected(object sender, SelectObjectEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the other hooks, this one is attached in the constructor, so an override can fire
        /// before LoadUI has run.
        /// </summary>
        protected virtual void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
        }
        #endregion

        /// <summary>
        /// 界面初始化完成或重新加载界面完成
        /// </summary>
        public virtual void InitializeCompleted()
        {
        }

        #region ToolStripMenuItem Event Handler

        /// <summary>
        /// 打开账户
        /// </summary>
        protected void DoOpenAccount()
        {
            // Passes a null sender and EventArgs.Empty, whereas toolStripMenuItemOpenAccount_Click
            // forwards the menu item's own sender and arguments.
            if (OpenAccount != null)
            {
                OpenAccount(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 数据库升级失败后，更新界面
        /// </summary>
        protected void DBUpdateFail()
        {
            // Lets the host update the UI after a failed database upgrade; nothing happens if no
            // handler is assigned.
            if (DBUpdateFailed != null)
            {
                this.DBUpdateFailed();
            }
        }

        /// <summary>
        /// 打开账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemOpenAccount_Click(object sender, EventArgs e)
        {
            // Same forwarding as DoOpenAccount, but the host receives the actual menu sender and
            // event arguments.
            if (OpenAccount != null)
            {
                OpenAccount(sender, e);
            }
        }

        /// <summary>
        /// 关于推广助手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            // The dialog is modal with this panel as owner, and the using block disposes it once
            // ShowDialog returns.
            using (GarveRelAboutBox dlg = new GarveRelAboutBox())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 最终用户许可协议
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemLicense_Click(object sender, EventArgs e)
        {
            using (UserAgreementDialog dlg = new UserAgreementDialog())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 在线支持
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemSupport_Click(object sender, EventArgs e)
        {
            

            // The flag only decides which of the two support URLs is opened; the error handling is
            // the same in both branches.
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                try
                {
                    // Process.Start with a URL hands it to the shell's default handler. If that
                    // fails, the exception is logged and a message box names the URL that could
                    // not be opened.
                    System.Diagnostics.Process.Start(URLBaiduOnlineSupport);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    SageMessageBox.Show(this, SR.Browser_Error(URLBaiduOnlineSupport)
                        , SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                try
                {
                    System.Diagnostics.Process.Start(URLBaiduOnlineSupport_Beidou);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    SageMessageBox.Show(this, SR.Browser_Error(URLBaiduOnlineSupport_Beidou)
                        , SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// 推广新闻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemNews_Click(object sender, EventArgs e)
        {
            try
            {
                // Same launch-and-report pattern as the support handler, using the news URL.
                System.Diagnostics.Process.Start(URLNews);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                SageMessageBox.Show(this, SR.Browser_Error(URLNews)
                    , SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 查看用户指南
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MenuItemUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the manual URL through the shell; on failure the error is logged and the
                // user sees the URL in the message box.
                System.Diagnostics.Process.Start(URLUserGuide);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                SageMessageBox.Show(this, SR.Browser_Error(URLUserGuide)
                    , SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemCheckUpdate_Click(object sender, EventArgs e)
        {
            // Only forwards the click; the host's CheckUpdate delegate does the actual update
            // check.
            if (CheckUpdate != null)
                CheckUpdate(sender, e);
        }

        /// <summary>
        /// 用户反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemFeedback_Click(object sender, EventArgs e)
        {
            using (FeedbackForm dlg = new FeedbackForm())
            {
                // ShowDialog blocks, so the trace call below runs only after the user closes the
                // feedback form. This dialog has no owner passed.
                dlg.ShowDialog();
                //用户反馈页面打开统计，反馈页面只有编辑器会弹出
                TraceUtils.GetInstance().TraceClickActionMain(2097);
            }
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemSuggestions_Click(object sender, EventArgs e)
        {
            using (SuggestionsForm dlg = new SuggestionsForm())
            {
                // Modal SuggestionsForm with no owner, disposed by the using block.
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripMenuItemSuggestion_Click(object sender, EventArgs e)
        {
            // Same behaviour as toolStripMenuItemSuggestions_Click: both open a modal
            // SuggestionsForm with no owner.
            using (SuggestionsForm dlg = new SuggestionsForm())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 热词管理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ToolStripMenuItemKTKeywordLib_Click(object sender, EventArgs e)
        {
            // Nothing happens unless KTConfirmUser returns true.
            if (SecurityManager.SecurityManager.KTConfirmUser())
            {
                // editorUser must be a PhoenixUser at this point; otherwise user is null and the
                // CopyTo call below throws.
                var user = SecurityManager.SecurityManager.editorUser as PhoenixUser;
                var accountsList = SecurityManager.SecurityManager.PhoenixAccountsList;
                var ktLoginUser = new PhoenixUser();
                // The keyword library works on a separate user object, ktLoginUser. Its Children
                // list is filled by the background loader below.
                user.CopyTo(ktLoginUser, deepCopy: false);
                // The loader first resets the completion flag and the stored exception. For each
                // account it sets Target to that account's username and appends the account's
                // campaign objects to ktLoginUser.Children. A failing account records its
                // exception and the loop moves on, so only the last failure is kept. For example,
                // with three accounts where the second throws, Children holds the campaigns of the
                // first and third, and LoadUserAccountListException holds the second's error.
                Action<object> load = (_) =>
                {
                    KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted = false;
                    KTObjectManagementManager.Manager.LoadUserAccountListException = null;
                    foreach (AccountList account in accountsList)
                    {
                        try
                        {
                            // Target is overwritten on each pass, so after the loop it holds the
                            // last account's username.
                            ktLoginUser.Target = account.username;
                            PhoenixAccount phAccount = new PhoenixAccount(account.userid);
                            phAccount.Name = account.username;
                            ktLoginUser.Children.AddRange(PhoenixOnlineService.OnlineService.GetChildObjects(phAccount, ktLoginUser, SEMObjectDetailType.PhoenixCampaign));
                        }
                        catch (Exception ex)
                        {

                            KTObjectManagementManager.Manager.LoadUserAccountListException = ex;
                        }
                    }

                    // Set after the loop even when some accounts failed; callers check
                    // LoadUserAccountListException to tell a partial load from a full one.
                    KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted = true;
                };
                // The work is queued without waiting, so CurrentUser is assigned and the dialog
                // opens while campaigns may still be loading. IsCurrentUserLoadCompleted is the
                // signal that loading has finished.
                System.Threading.ThreadPool.QueueUserWorkItem(load.Invoke);

                KTObjectManagementManager.Manager.CurrentUser = ktLoginUser;
                using (KTKeywordLib keywordLib = new KTKeywordLib())
                {
                    // Modal dialog with no owner; it is disposed when closed, whether or not the
                    // background load has finished.
                    keywordLib.ShowDialog();
                }
            }
        }

        #endregion
    }
}
