/*
 * Provides the Beidou account side panel: an object tree, an account combo box that is hidden, a
 * collapsible filter-template tree ("GPS") and a progress tip that appears while another account
 * syncs. Right-click menus are rebuilt on each request from one fixed set of menu items. Those
 * items are registered once with a MenuCommandService, and isExclude picks the normal set or the
 * exclude set. Account changes arrive from the combo box or from the progress tip's
 * SwitchToAccount callback and go through SwitchAccount, which finds the account, then
 * OpenBeidouAccount. OpenBeidouAccount may clean the old account's cache, sets the shared current
 * user and account, and can show a sync dialog. The constructor's order matters: the designer
 * controls exist before InitializeMember uses them, and commandService exists before IntiMenuItem
 * registers items with it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


using StandardCommands = System.ComponentModel.Design.StandardCommands;

using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Controls.Common;
#region For EditorCOP
using GarveRel.SEMObjects;
#endregion

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    /// <summary>
    /// Shared singletons are read and changed here: QuickEditorSourceObject,
    /// SEMObjectManagementManager.Manager's current user and account, the download and upload
    /// managers, and the clipboard object.
    /// </summary>
    public class BeidouTreePanel : SageUserControl
    {
        //统一管理左键菜单项点击和右键菜单项点击的命令.
        private MenuCommandService commandService;

        //该服务用于方便与MainForm通讯
        private SingletonService singletonService;
        private DialogService dialogService;

        /// <summary>
        /// Holds the shared QuickEditorSourceObject instance, so the view mode set on it reaches
        /// every other user of that instance.
        /// </summary>
        private QuickEditorSourceObject sourceObject;
        private Theme theme;

        /// <summary>
        /// Chooses the exclude menu set, reverses the paste rule and skips the progress tip. The
        /// constructor and SetExcludeMode set it.
        /// </summary>
        private bool isExclude;

        #region MenuItem declare
        /// <summary>
        /// Root menu item, registered under BEIDOU_MENU_COMMAND. Its DropDownItems are cleared and
        /// refilled before each context menu is shown.
        /// </summary>
        private ToolStripMenuItem objectContextMenu;

        private ToolStripMenuItem addCampaignMenuItem;
        private ToolStripMenuItem addAdGroupMenuItem;
        private ToolStripMenuItem addQTWordMenuItem;
        private ToolStripMenuItem addExcludeWordMenuItem;

        private ToolStripMenuItem addWordAdMenuItem;
        private ToolStripMenuItem addImageAdItem;

        private ToolStripMenuItem addTradeItem;
        private ToolStripMenuItem addSiteItem;
        private ToolStripMenuItem addExcludeSiteItem;
        private ToolStripMenuItem addExcludeInterestItem;
        private ToolStripMenuItem addInterestItem;
        private ToolStripMenuItem addExcludeIpItem;
        private ToolStripMenuItem addExcludePeopleItem;

        private ToolStripMenuItem pasteMenuItem;
        #endregion

        /// <summary>
        /// Null while no tip is shown. InitProgressTip creates it lazily and ClearProgressTip
        /// closes it and sets it back to null.
        /// </summary>
        private ProgressTipCtrl progressTip;

        /// <summary>
        /// Called after an account switch made while a sync is running. It may be left null, and
        /// the call is skipped when it is.
        /// </summary>
        public Action CheckUploadDownload;

        private System.ComponentModel.IContainer components;
        private BeidouObjectTree adObjectTree;
        private ComboBox cbxAccount;
        private Panel cbxAccountPnl;
        private Label lblMargin;
        private TitleShrinkBar GPSBar;
        private SageTreeView treeViewGPS;

        /// <summary>
        /// Only the first tip this panel creates starts 25 high and grows. Later tips are created
        /// at the full height of 50.
        /// </summary>
        private bool isProgressFirstOpen = true;

        /// <summary>
        /// Pass true for an exclude tree. That hides the GPS bar and tree and picks the exclude
        /// menu items.
        /// </summary>
        public BeidouTreePanel(bool isExcludeTree)
        {
            // Any failure during construction goes to ExceptionHandler and is not thrown, so the
            // panel can exist with only part of its setup done.
            try
            {
                this.InitializeComponent();
                InitializeMember(isExcludeTree);

                InitializeEvent();

                IntiMenuItem();

                //搜索引擎客户端 关键字模块 账户菜单展示优化
                //优化完成后 默认不会显示账户菜单
                this.cbxAccountPnl.Visible = false;

                //设置GPS Tree的风格
                this.treeViewGPS.StyleName = "BeidouEditorTreeView";

                // Set after InitializeMember, which reads the parameter directly. Menu building
                // and InitAccountList read this field later.
                isExclude = isExcludeTree;

                //Subscribe the culture change event.
                SubscribeCultureChangedEvent();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Takes the GPS bar and tree out of the Controls collection instead of hiding them. After
        /// this, ShowGPSTree only changes controls that are no longer in the panel.
        /// </summary>
        public void SetExcludeMode()
        {
            isExclude = true;
            this.Controls.Remove(this.GPSBar);
            this.Controls.Remove(this.treeViewGPS);
        }

        #region Subscribe/Unsubscribe Culture Changed Event.
        /// <summary>
        /// Detaches the handler from the static NeedShowSpecify event, which would otherwise keep a
        /// reference to this panel, and disposes the command service. Dispose calls it.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            SEMObjectGenericGridViewBase.NeedShowSpecify -= new Action<SEMObjectBase>(SEMObjectGridViewBase_NeedShowSpecify);

            if (commandService != null)
            {
                commandService.Dispose();
            }
        }

        private void SubscribeCultureChangedEvent()
        {
        }

        private void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {

        }
        #endregion

        /// <summary>
        /// Hands out the Beidou tree as its EditorObjectTree base type. OpenBeidouAccount uses it
        /// to reload and select nodes.
        /// </summary>
        public GarveRel.Search.AdManagement.Controls.ObjectTree.EditorObjectTree AdObjTree
        {
            get { return adObjectTree; }
        }

        #region Data Member
        /// <summary>
        /// Depends on the designer controls already existing. The theme has to be read before the
        /// GPS bar images are loaded from it.
        /// </summary>
        private void InitializeMember(bool isExcludeTree)
        {
            // Turns on dragging, which the designer set to false.
            adObjectTree.AllowDrag = true;
            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            // The service is created with this panel. IntiMenuItem registers every menu item with
            // it, and Dispose releases it through UnsubscribeCultureChangedEvent.
            commandService = new MenuCommandService(this);

            singletonService = PresentationServiceContainer.GetService<SingletonService>();
            dialogService = PresentationServiceContainer.GetService<DialogService>();
            sourceObject = QuickEditorSourceObject.Instance;
            // The quick editor source object is a shared singleton, so creating this panel sets
            // the Beidou view mode for everyone using it.
            sourceObject.CurrentViewMode = SEMViewMode.Beidou;

            #region GPS show tree
            // Only a non-exclude tree sets up the GPS bar and fills the filter-template tree. An
            // exclude tree only hides both controls.
            if (!isExcludeTree)
            {
                GPSBar.SmallImage = this.theme.GetPixel16Image("GPS_GPS.png");
                GPSBar.Header = "筛选模板";
                GPSBar.ClickBar += new EventHandler(GPSBar_ClickBar);
                Image down = this.theme.GetPixel16Image("Shrink_Arrow_Down.png");
                Image up = this.theme.GetPixel16Image("Shrink_Arrow_Up.png");
                GPSBar.SetArrowImages(down, up);
                // BeidouGPSManager fills the filter-template tree's nodes.
                BeidouGPSManager.Manager.InitNodes(this.treeViewGPS);
                // Arrow down means the GPS tree is shown. UpdateShowTree copies that state onto
                // the tree's Visible property.
                GPSBar.IsArrowDown = true;
                UpdateShowTree();
            }
            else
            {
                GPSBar.Visible = false;
                this.treeViewGPS.Visible = false;
            }
            #endregion

        }

        /// <summary>
        /// Wires the tree's menu show and close requests to this panel. It also subscribes to a
        /// static grid event, which UnsubscribeCultureChangedEvent later removes.
        /// </summary>
        private void InitializeEvent()
        {
            adObjectTree.ShowContextMenu += new ShowContextMenuHandler(adObjectTree_ShowContextMenu);
            adObjectTree.CloseContextMenu += new CloseContextmenuHandler(CloseContextMenu);
            // Static event, raised by grids that ask for an object to be shown in the tree.
            SEMObjectGenericGridViewBase.NeedShowSpecify += new Action<SEMObjectBase>(SEMObjectGridViewBase_NeedShowSpecify);
        }

        /// <summary>
        /// Creates every menu item once, each with a trace name, and binds it to a command ID. The
        /// items are reused, and each menu build only re-adds them to objectContextMenu.
        /// </summary>
        private void IntiMenuItem()
        {
            objectContextMenu = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->objectContextMenu", String.Empty);

            addCampaignMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addCampaignMenuItem", SR.BeidouTreePanel_MenuItem_AddCampaign, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewManualPlan]);
            addAdGroupMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addAdGroupMenuItem", SR.BeidouTreePanel_MenuItem_AddAdGroup, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDAdgroupManualAddAdgroup]);
            addQTWordMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addQTWordMenuItem", SR.BeidouTreePanel_MenuItem_AddQT, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDEditorAddQTWord]);
            // The exclude items reuse the images of their normal versions: QT word here, site and
            // interest further down.
            addExcludeWordMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addExcludeWordMenuItem", SR.BeidouTreePanel_MenuItem_AddExcludeWord, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDEditorAddQTWord]);
            pasteMenuItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->pasteMenuItem", SR.QuickEditorTaskPanel_MenuItem_Paste, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.Paste]);

            addWordAdMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addWordAdMenuItem", SR.BeidouTreePanel_MenuItem_AddWordAd, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDTextAd]);
            addImageAdItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addImageAdItem", SR.BeidouTreePanel_MenuItem_AddImageAd, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDImgAd]);
            addTradeItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addTradeItem", SR.BeidouTreePanel_MenuItem_AddTrade, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewTrade]);
            addSiteItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addSiteItem", SR.BeidouTreePanel_MenuItem_AddSite, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewSite]);
            addExcludeSiteItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addExcludeSiteItem", SR.BeidouTreePanel_MenuItem_AddExcludeSite, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewSite]);
            addInterestItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addInterestItem", SR.BeidouTreePanel_MenuItem_AddIT, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewInterest]);
            addExcludeInterestItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addExcludeInterestItem", SR.BeidouTreePanel_MenuItem_AddExcludeIT, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDCreateNewInterest]);

            addExcludeIpItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addExcludeIpItem", SR.BeidouTreePanel_MenuItem_AddExcludeIP, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDExcludeIp]);
            addExcludePeopleItem = new Shared.TraceControl.TraceToolStripMenuItem("BeidouTreePanel->addExcludePeopleItem", SR.BeidouTreePanel_MenuItem_AddExcludePeople, SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.BDExcludePeople]);

            //Add command.
            commandService.AddUICommand(objectContextMenu,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_MENU_COMMAND);
            // Each command ID binds one item. The handlers that run when an item is clicked are
            // looked up by the command service under these IDs.
            commandService.AddUICommand(addCampaignMenuItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND);
            commandService.AddUICommand(addAdGroupMenuItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND);
            commandService.AddUICommand(addExcludeWordMenuItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND);
            commandService.AddUICommand(addQTWordMenuItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND);
            commandService.AddUICommand(addWordAdMenuItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND);
            commandService.AddUICommand(addImageAdItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND);
            commandService.AddUICommand(addTradeItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND);
            commandService.AddUICommand(addSiteItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND);
            commandService.AddUICommand(addExcludeSiteItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND);
            commandService.AddUICommand(addInterestItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND);
            commandService.AddUICommand(addExcludeInterestItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND);
            commandService.AddUICommand(addExcludeIpItem,
                                           GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEIP_COMMAND);
            commandService.AddUICommand(addExcludePeopleItem,
                                          GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND);
            // Paste uses the standard designer Paste command rather than a Beidou command.
            commandService.AddUICommand(pasteMenuItem,
                                      StandardCommands.Paste);
        }
        #endregion

        /// <summary>
        /// Closes the tip and sets the field to null so that the next InitProgressTip builds a new
        /// one. The null field also stops the grow loop in OpenThreadHandler.
        /// </summary>
        private void ClearProgressTip()
        {
            if (progressTip != null)
            {
                progressTip.Close();
                progressTip = null;
            }
        }

        /// <summary>
        /// Shows the tip only when some account is syncing and that account is not the current one.
        /// For example, if account A is current and B is downloading, the tip appears. If A itself
        /// is downloading, or no sync runs, any tip is removed.
        /// </summary>
        private void InitProgressTip()
        {
            SEMAccountBase syncAccount;
            SyncStatus status;
            if (!ServerSycnUtils.IsSyncing(out syncAccount, out status) || syncAccount == SEMObjectManagement.SEMObjectManagementManager.Manager.CurrentAccount)
            {
                ClearProgressTip();
                return;
            }
            // An existing tip is kept as it is and not rebuilt.
            if (progressTip == null)
            {
                progressTip = new ProgressTipCtrl();
                progressTip.BorderAnchor = EditorBorderAnchorStyles.All;
                progressTip.Dock = DockStyle.Bottom;
                progressTip.Location = new System.Drawing.Point(0, 100);
                progressTip.Name = "progressTip";
                // Clicking in the tip switches to the syncing account through SwitchAccount.
                progressTip.SwitchToAccount = SwitchAccount;
                if (isProgressFirstOpen)
                {
                    // Starts collapsed at 25 high. The background thread started next grows it to
                    // 50 once accounts have loaded.
                    progressTip.Size = new System.Drawing.Size(150, 25);
                    // The thread waits for account loading, then hands the grow animation back to
                    // the UI thread through BeginInvoke.
                    Thread t = new Thread(OpenThreadHandler);
                    t.IsBackground = true;
                    t.Start();
                }
                else
                {
                    progressTip.Size = new System.Drawing.Size(150, 50);
                }
                progressTip.TabIndex = 3;

                // Docked to the bottom of the panel.
                this.Controls.Add(progressTip);
                isProgressFirstOpen = false;
            }
        }
        
        /// <summary>
        /// Uses the account returned by GetObject, or the child account with the matching ID under
        /// a user. The inner loop replaces root with that child. The outer break tests root, so a
        /// non-null result from GetObject ends the scan after the first user.
        /// </summary>
        private void SwitchAccount(long accountId, string name)
        {
            SEMAccountBase root = SEMObjectManagementManager.Manager.GetObject(accountId, SEMObjectDetailType.BeidouAccount) as SEMAccountBase;
            List<SEMObjectBase> allUsers = SEMObjectManagementManager.Manager.GetAllUsers().ToList();
            foreach (SEMObjectBase item in allUsers)
            {
                IEnumerable<SEMObjectBase> accounts = item.Children;
                foreach (SEMObjectBase v in accounts)
                {
                    if (v.ID == accountId)
                    {
                        root = v as SEMAccountBase;
                        break;
                    }
                }
                if (root != null)
                {
                    break;
                }
            }
            // If the account is not found in either place, the user is told it was deleted and
            // nothing is opened.
            if (root == null)
            {
                SageMessageBox.Show("账户" + name + "已被删除!");
                return;
            }
            OpenBeidouAccount(root);
            // While a sync runs, the check is handed to CheckUploadDownload. Otherwise an account
            // with no campaigns is offered a download.
            if (ServerSycnUtils.IsSyncing())
            {
                if (CheckUploadDownload != null)
                {
                    CheckUploadDownload();
                }
            }
            else
            {
                if (SEMObjectManagementManager.Manager.CurrentAccount.Campaigns.Count == 0)
                {
                    // The question text changes when the last database update failed.
                    string message =
                        DataAccess.ServiceDataManager.IsUpdateDBFailed ? 
                        SR.Question_Adjust_Download_Update_Fail : SR.Question_Adjust_Download;
                    // Both checks must pass. The account confirmation runs only after the user
                    // answers Yes, because && stops at the first false.
                    if (SageMessageBox.Show(message, SR.MessageBox_Caption_Question,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                        && AccountConfirmManagement.ConfirmAccount())
                    {
                        using (BeidouDownloadDialog form = new BeidouDownloadDialog())
                        {
                            // The download manager is reset before a new download of root starts.
                            // The dialog then shows progress with the grid hidden.
                            BeidouDownloadManager.Manager.Reset();
                            BeidouDownloadManager.Manager.Download(root, null, true, true);
                            form.IsDisplayGridview = false;
                            // Modal and owned by this panel, so the call returns only when the
                            // dialog closes.
                            form.ShowDialog(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a background thread, where it waits for account loading, and then posts the
        /// animation to the UI thread, so the tip's Height is only changed there.
        /// </summary>
        private void OpenThreadHandler()
        {
            // Waits on this thread until account loading reports completion, then pauses one more
            // second before growing the tip.
            while (!AccountManagementUtils.IsLoadAccountCompleted)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(1000);
            Action openAction = () =>
            {
                // Grows the tip from 25 to 50 in steps of 5, which is 5 steps about 50 ms apart.
                // DoEvents lets the panel repaint between steps. A tip closed meanwhile is left.
                while (progressTip != null && progressTip.Height < 50)
                {
                    progressTip.Height += 5;
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            };
            // Always true when called from the thread started in InitProgressTip. The direct call
            // covers a call made on the UI thread. A panel closed during the wait has no window
            // left to grow the tip in.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(openAction);
                }
                return;
            }
            openAction();
        }

        /// <summary>
        /// Each click flips the arrow and applies the new state to the tree's visibility.
        /// </summary>
        private void GPSBar_ClickBar(object sender, EventArgs e)
        {
            GPSBar.IsArrowDown = !GPSBar.IsArrowDown;
            //在这里更新显示过滤树
            UpdateShowTree();
        }

        /// <summary>
        /// 显示或隐藏GPS
        /// </summary>
        /// <param name="bShow">是否显示GPS</param>
        public void ShowGPSTree(bool bShow)
        {
            // True shows the tree and false hides it, using the same arrow state as a click.
            GPSBar.IsArrowDown = bShow;
            UpdateShowTree();
        }

        /// <summary>
        /// Down arrow means the tree is visible.
        /// </summary>
        private void UpdateShowTree()
        {
            this.treeViewGPS.Visible = GPSBar.IsArrowDown;
        }

        #region Tree's event
        /// <summary>
        /// While true, cbxAccount_SelectedIndexChanged returns at once. It is set while the combo
        /// list is rebound, so rebinding never triggers an account switch.
        /// </summary>
        private bool ignoreAccountEvent;


        /// <summary>
        /// No menu is shown when nothing is selected. A wait cursor covers the menu build, and the
        /// items are added in a fixed order: type-specific items first, then paste.
        /// </summary>
        private void adObjectTree_ShowContextMenu(SEMObjectBase selectedObj, Point showPoint)
        {
            using (new WaitCursor(this))
            {
                if (selectedObj != null)
                {

                    //添加下拉菜单项的逻辑.
                    objectContextMenu.DropDownItems.Clear();
                    ShowDynamicMenuItems(selectedObj);

                    ShowCommonMenuItems(selectedObj);

                    // Shows the root menu registered under BEIDOU_MENU_COMMAND at the tree's
                    // point.
                    commandService.ShowToolStripContextMenu(GarveRel.SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_MENU_COMMAND, showPoint.X, showPoint.Y);
                }
            }
        }

        public void CloseContextMenu()
        {
            commandService.CloseContextMenu();
        }

        /// <summary>
        /// In normal mode a Campaign gets eight items and any other type gets seven, since only the
        /// add-campaign item depends on the type. Exclude mode always gets the same five items. A
        /// separator follows in both cases.
        /// </summary>
        private void ShowDynamicMenuItems(SEMObjectBase selectedObj)
        {
            if (!isExclude)
            {
                if (selectedObj.ObjectType == SEMObjectType.Campaign)
                {
                    objectContextMenu.DropDownItems.Add(addCampaignMenuItem);
                }
                objectContextMenu.DropDownItems.Add(addAdGroupMenuItem);

                objectContextMenu.DropDownItems.Add(addImageAdItem);
                objectContextMenu.DropDownItems.Add(addWordAdMenuItem);

                objectContextMenu.DropDownItems.Add(addTradeItem);
                objectContextMenu.DropDownItems.Add(addSiteItem);
                objectContextMenu.DropDownItems.Add(addQTWordMenuItem);
                objectContextMenu.DropDownItems.Add(addInterestItem);
            }
            else
            {
                objectContextMenu.DropDownItems.Add(addExcludeSiteItem);
                objectContextMenu.DropDownItems.Add(addExcludeWordMenuItem);
                objectContextMenu.DropDownItems.Add(addExcludeInterestItem);

                objectContextMenu.DropDownItems.Add(addExcludeIpItem);
                objectContextMenu.DropDownItems.Add(addExcludePeopleItem);
            }
            objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// The paste item is always added, and only its Enabled state changes. It is enabled only
        /// when the clipboard holds usable content whose exclude state matches this tree. For
        /// example, an exclude tree with copied non-exclude material shows paste disabled.
        /// </summary>
        private void ShowCommonMenuItems(SEMObjectBase selectedObject)
        {
            #region Paste menu item

            if (SEMObjects.Design.ClipboardEngine.IsClipboardEffective())
            {
                pasteMenuItem.Enabled = isExclude ? SEMObjects.Design.ClipboardEngine.IsCopiedMaterialExclude() :
                                                    !SEMObjects.Design.ClipboardEngine.IsCopiedMaterialExclude();
            }
            else
            {
                pasteMenuItem.Enabled = false;
            }

            objectContextMenu.DropDownItems.Add(pasteMenuItem);
            #endregion

        }

        /// <summary>
        /// Relies on the order of the SEMObjectType values. Objects whose type value is at or below
        /// AdGroup are selected themselves, and objects with higher values select their Parent.
        /// </summary>
        private void SEMObjectGridViewBase_NeedShowSpecify(SEMObjects.SEMObjectBase obj)
        {
            if ((int)obj.ObjectType <= (int)SEMObjectType.AdGroup)
            {
                adObjectTree.SelectTreeNode(obj);
            }
            else
            {
                adObjectTree.SelectTreeNode(obj.Parent);
            }
        }
        #endregion // Tree's event

        #region Account
        /// <summary>
        /// Rebuilds the combo list from the child accounts of all Beidou users. When account is
        /// null, a blank entry with ID -1 goes first so the empty text has an item to match. The
        /// method sets ignoreAccountEvent back to false at its end, whatever its value was on
        /// entry.
        /// </summary>
        private void SelectAccount(SEMObjectBase account)
        {
            this.ignoreAccountEvent = true;

            List<SEMObjectBase> users = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Beidou).ToList();
            List<AccountSimple> accounts = new List<AccountSimple>();
            if (account == null)
            {
                accounts.Add(new AccountSimple() { Name = "", ID = -1 });
            }
            foreach (SEMObjectBase user in users)
            {
                IEnumerable<SEMObjectBase> accs = user.Children;
                foreach (SEMObjectBase a in accs)
                {
                    AccountSimple acc = new AccountSimple() { Name = a.Name, ID = a.ID };

                    accounts.Add(acc);
                }
            }
            // Binding a new data source can raise SelectedIndexChanged. The flag set above keeps
            // that from switching accounts.
            cbxAccount.DataSource = accounts;
            cbxAccount.DisplayMember = "Name";
            cbxAccount.ValueMember = "ID";
            if (account != null)
            {
                // Selects the entry by its display name, not by its ID.
                cbxAccount.Text = account.Name;
            }
            else
            {
                cbxAccount.Text = "";
            }
            this.ignoreAccountEvent = false;
        }
        #endregion

        /// <summary>
        /// Reloads the root node and then restores the tree's selection, in that order.
        /// </summary>
        public void ReloadTrees()
        {
            adObjectTree.LoadRootNode(true);
            adObjectTree.SelectedTree();
        }

        /// <summary>
        /// Exclude panels never show the progress tip. In normal panels the tip check runs before
        /// the combo box is refilled with the current account.
        /// </summary>
        public void InitAccountList()
        {
            this.ignoreAccountEvent = true;

            if (!isExclude)
            {
                InitProgressTip();
            }
            SelectAccount(SEMObjectManagementManager.Manager.CurrentAccount);

            this.ignoreAccountEvent = false;
        }

        /// <summary>
        /// A blank entry, such as the placeholder with ID -1, or a missing SelectedValue leads to
        /// no switch. Otherwise the selected ID and name go to SwitchAccount.
        /// </summary>
        private void cbxAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreAccountEvent)
            {
                return;
            }
            if (!String.IsNullOrEmpty(cbxAccount.Text))
            {
                if (cbxAccount.SelectedValue == null)
                {
                    return;
                }
                SwitchAccount(Convert.ToInt64(cbxAccount.SelectedValue), cbxAccount.Text);
            }
        }

        /// <summary>
        /// Handles leaving the current account and opening another one. It may clean the old
        /// account's cache, resets Beidou state when the ID changes, sets the current user and
        /// account, and can then show a download or upload dialog.
        /// </summary>
        private void OpenBeidouAccount(SEMAccountBase account)
        {
            SEMAccountBase uploadAccount = BeidouUploadManager.Manager.CurrentAccount as SEMAccountBase;
            SEMAccountBase downloadAccount = BeidouDownloadManager.Manager.CurrentAccount as SEMAccountBase;

            SEMAccountBase cleanupCache = null;
            bool ignoreCleanup = false;

            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            //if you are on uploading or downloading, you shall not clean cache on any sync bars.
            if ((null != uploadAccount && null != currentAccount && uploadAccount.ID == currentAccount.ID) ||
                (null != downloadAccount && null != currentAccount && downloadAccount.ID == currentAccount.ID))
            {
                ignoreCleanup = true;
            }

            // Stays -1 unless there is a current account with a different ID.
            long oldAccountID = -1;

            if ((null != currentAccount) &&
                (currentAccount.ID != account.ID))
            {
                cleanupCache = SEMObjectManagementManager.Manager.CurrentAccount;
                oldAccountID = cleanupCache.ID;

                // Even with no sync running, the cache is kept when the clipboard holds objects
                // from that account. See IsAllowCleanup.
                if (!ignoreCleanup && IsAllowCleanup(cleanupCache))
                {
                    SEMObjectManagementManager.Manager.CleanCache(cleanupCache);
                }
            }

            // Performance mode, the date-range flag, the icons library and the report data are
            // cleared before the new account becomes current.
            if (oldAccountID != account.ID)
            {
                //在打开新账户时保证关闭北斗性能互促模式
                GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CloseBeidouPerfMode();
                GarveRel.Beidou.Performance.BeidouCommonDateRangeUtils.HasRecentUse = false;

                //在账号切换时保证清理被占用的Lib和Report库
                SEMObjectManagement.Beidou.BeidouIconsLibManager.Instance.ClearLib();
                SEMObjectManagement.ReportFacade.Facade.ClearAllData();
            }

            // If the target account is the one being uploaded or downloaded, the sync manager's
            // own account object is made current through SetCurrentAccountWithoutReload. Otherwise
            // the account is assigned through the CurrentAccount property setter.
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

            // Updates the main window's notify icon text with the account name.
            ResetNotifyIcon(account.Name);

            if (TopLevelControl != null)
            {
                TopLevelControl.Focus();
            }

            SyncStatus status;
            // Only the newly current account is checked. A download shows the download dialog, and
            // an upload shows the upload dialog. Any other status shows nothing.
            if (ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount, out status))
            {
                switch (status)
                {
                    case SyncStatus.Download:
                        using (BeidouDownloadDialog form = new BeidouDownloadDialog())
                        {
                            // The grid stays hidden while the download task has not finished.
                            if (!GarveRel.SEMObjectManagement.Beidou.BeidouDownloadTaskManager.Instance.IsProgressEnd)
                            {
                                form.IsDisplayGridview = false;
                            }
                            form.ShowDialog();
                        }
                        break;
                    case SyncStatus.Upload:
                        bool isPublishSucceed = false;
                        using (BeidouUploadDialog form = new BeidouUploadDialog())
                        {
                            //在账户切换的时候这个对话框可能被打开但进度异常，因此这里必须阻塞进度的正常完成
                            form.ShowDialog();
                            // Read after the modal dialog closes. The tree is reloaded only when
                            // publishing completed.
                            isPublishSucceed = form.IsPublishComplete;
                        }
                        //如果上传完成后, 才需要刷新管理树.
                        if (isPublishSucceed)
                        {
                            //账号切换时 如果对话框关闭 先把CurrentObject 设置为当前账号
                            SEMObjects.Design.QuickEditorSourceObject.Instance.CurrentParent = SEMObjectManagementManager.Manager.CurrentAccount;
                            // The tree is reloaded first, and then the account node is selected
                            // through CurrentParent, which was set to the current account just
                            // above.
                            this.AdObjTree.LoadRootNode(true);
                            this.AdObjTree.SelectTreeNode(SEMObjects.Design.QuickEditorSourceObject.Instance.CurrentParent);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns false only when the clipboard holds objects whose owning account, found from the
        /// first copied object, has the same ID as account. For example, after copying from account
        /// 7, switching away from 7 keeps 7's cache. With an empty clipboard, or a null account,
        /// cleanup is allowed.
        /// </summary>
        private bool IsAllowCleanup(SEMAccountBase account)
        {
            //if the copied objects in beidou are pointed to an
            //account, the account's objects shall not be removed on account changing.
            if (null == account ||
                null == SEMObjects.Design.ClipboardObject.SingletonInstance.CopiedObjects ||
                null == SEMObjects.Design.ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects ||
                SEMObjects.Design.ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects.Count <= 0)
            {
                return true;
            }
            var copiedAccount = SEMObjects.Design.ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects.First().GetParentByParentType(SEMObjectType.Account);
            //copiedAccount should never be null under current design
            if (null == copiedAccount)
            {
                return true;
            }

            return !(copiedAccount.ID == account.ID);
        }

        /// <summary>
        /// Does nothing unless the main window is a BaiduQuickEditor.
        /// </summary>
        private void ResetNotifyIcon(string userName)
        {
            if (Utils.MainWindowEventUtils.MainWindow is BaiduQuickEditor)
            {
                (Utils.MainWindowEventUtils.MainWindow as BaiduQuickEditor).UpdateNotifyIconInfo(userName);
            }
        }

        /// <summary>
        /// The unsubscribe step runs whether or not components is null, so the static event handler
        /// and the command service are released on Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// adObjectTree is added first and docked Fill. Under WinForms dock order, it takes the
        /// space left after the account panel docks to the top and the margin label, GPS bar and
        /// GPS tree dock to the bottom. The field's TitleShrinkBar type holds a
        /// BeidouTitleShrinkBar instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxAccount = new System.Windows.Forms.ComboBox();
            this.cbxAccountPnl = new System.Windows.Forms.Panel();
            this.lblMargin = new System.Windows.Forms.Label();
            this.adObjectTree = new BeidouObjectTree();
            this.treeViewGPS = new GarveRel.Search.Presentation.Controls.SageTreeView();
            this.GPSBar = new BeidouTitleShrinkBar();
            this.cbxAccountPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxAccount
            // 
            this.cbxAccount.AccessibleDescription = "cbxAccount";
            this.cbxAccount.AccessibleName = "cbxAccount";
            this.cbxAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccount.FormattingEnabled = true;
            this.cbxAccount.Location = new System.Drawing.Point(11, 8);
            this.cbxAccount.Name = "cbxAccount";
            this.cbxAccount.Size = new System.Drawing.Size(127, 20);
            this.cbxAccount.TabIndex = 0;
            this.cbxAccount.SelectedIndexChanged += new System.EventHandler(this.cbxAccount_SelectedIndexChanged);
            // 
            // cbxAccountPnl
            // 
            this.cbxAccountPnl.AccessibleDescription = "";
            this.cbxAccountPnl.AccessibleName = "";
            this.cbxAccountPnl.BackColor = System.Drawing.Color.Transparent;
            this.cbxAccountPnl.Controls.Add(this.cbxAccount);
            this.cbxAccountPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxAccountPnl.Location = new System.Drawing.Point(0, 0);
            this.cbxAccountPnl.Name = "cbxAccountPnl";
            this.cbxAccountPnl.Size = new System.Drawing.Size(150, 36);
            this.cbxAccountPnl.TabIndex = 1;
            // 
            // lblMargin
            // 
            this.lblMargin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMargin.Location = new System.Drawing.Point(0, -135);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size(150, 0);
            this.lblMargin.TabIndex = 0;
            // 
            // adObjectTree
            // 
            this.adObjectTree.AccessibleDescription = "AdObjectTree";
            this.adObjectTree.AccessibleName = "AdObjectTree";
            this.adObjectTree.AllowDrag = false;
            this.adObjectTree.BorderAnchor = EditorBorderAnchorStyles.All;
            this.adObjectTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.adObjectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adObjectTree.HasBorder = false;
            this.adObjectTree.Location = new System.Drawing.Point(0, 36);
            this.adObjectTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.adObjectTree.Name = "adObjectTree";
            this.adObjectTree.Padding = new System.Windows.Forms.Padding(1, 4, 1, 1);
            this.adObjectTree.SelectedObj = null;
            this.adObjectTree.Size = new System.Drawing.Size(150, 0);
            this.adObjectTree.TabIndex = 2;
            // 
            // treeViewGPS
            // 
            this.treeViewGPS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewGPS.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeViewGPS.Location = new System.Drawing.Point(0, 400);
            this.treeViewGPS.Name = "treeViewGPS";
            this.treeViewGPS.Size = new System.Drawing.Size(276, 200);
            this.treeViewGPS.TabIndex = 5;
            // 
            // GPSBar
            // 
            this.GPSBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GPSBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GPSBar.Header = "";
            this.GPSBar.IsArrowDown = false;
            this.GPSBar.Location = new System.Drawing.Point(0, -135);
            this.GPSBar.Name = "GPSBar";
            this.GPSBar.Size = new System.Drawing.Size(150, 35);
            this.GPSBar.TabIndex = 3;
            // 
            // BeidouTreePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.adObjectTree);
            this.Controls.Add(this.cbxAccountPnl);
            this.Controls.Add(this.lblMargin);
            this.Controls.Add(this.GPSBar);
            this.Controls.Add(this.treeViewGPS);
            this.Name = "BeidouTreePanel";
            this.cbxAccountPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
