/*
 * Hosts an ad object tree that fills the panel above two collapsible bottom sections, a monitor
 * tree and a GPS tree, each shown or hidden by its title bar. The bar handlers and
 * ShowMonitorTree/ShowGPSTree keep at most one section expanded by clearing the other bar's arrow
 * flag, and UpdateShowTree then copies both flags into tree visibility. A right-click on either
 * object tree empties the one shared objectContextMenu container, refills it for the selected
 * object's type, and shows it through the MenuCommandService under MENU_COMMAND. The constructor
 * must run InitializeMember before IntiMenuItem, because the command service the items register
 * with is created there. Dispose detaches the culture handler and the static NeedShowSpecify
 * handler and disposes the command service.
 */
#region

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.MenuManage;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;
using GarveRel.Shared.TraceControl;
using GarveRel.Search.AdManagement.Controls.Common;

#endregion

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// 推广工具快速编辑任务面板的控件
    /// </summary>
    public partial class QuickEditorTaskPanel : SageUserControl
    {
        /// <summary>
        /// 菜单命令管理器
        /// </summary>
        private MenuCommandService commandService;

        /// <summary>
        /// Runtime theme taken from ThemeService in InitializeMember; it supplies the 16-pixel bar
        /// icons and the shared up/down arrow images.
        /// </summary>
        private Theme theme;
        /// <summary>
        /// 对象树显示的快捷菜单
        /// </summary>
        private ToolStripMenuItem objectContextMenu;

        /// <summary>
        /// 快捷菜单中快速新建一级菜单项
        /// </summary>
        private ToolStripMenuItem quickNewCampMenuItem;

        /// <summary>
        /// 添加一级菜单项
        /// </summary>
        private ToolStripMenuItem addCampaignMenuItem;
        /// <summary>
        /// 添加二级菜单项
        /// </summary>
        private ToolStripMenuItem addAdGroupMenuItem;
        /// <summary>
        /// 添加关键字菜单项
        /// </summary>
        private ToolStripMenuItem addKeywordMenuItem;
        /// <summary>
        /// 添加广告菜单项
        /// </summary>
        private ToolStripMenuItem addAdMenuItem;
        /// <summary>
        /// 添加摘要广告菜单项
        /// </summary>
        private ToolStripMenuItem addSublinkAdMenuItem;
        /// <summary>
        /// 粘贴菜单项
        /// </summary>
        private ToolStripMenuItem pasteMenuItem;
        /// <summary>
        /// 下载菜单项
        /// </summary>
        private ToolStripMenuItem downloadMenuItem;
        /// <summary>
        /// 更新对象菜单项
        /// </summary>
        private ToolStripMenuItem uploadMenuItem;
        /// <summary>
        /// 添加固定结构对象即添加新的文件夹对象
        /// </summary>
        private ToolStripMenuItem addfolderMenuItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public QuickEditorTaskPanel()
        {
            // An exception in any step goes to the shared handler instead of leaving the
            // constructor, and the steps after it are skipped, so later fields such as the menu
            // items can remain null.
            try
            {
                InitializeComponent();

                // Set after InitializeComponent, because treeViewGPS does not exist before that
                // call.
                this.treeViewGPS.StyleName = "EditorTreeView"; //集成EOS客户端设置到VC控件

                // InitializeMember must run before IntiMenuItem, since it creates commandService
                // and IntiMenuItem registers every item with it; swapping them would fail on a
                // null service.
                this.InitializeMember();
                this.InitializeEvent();
                this.IntiMenuItem();
				//日文支持
                this.SubscribeCultureChangedEvent();

            }
            catch(Exception exp)
            {
                GarveRel.Shared.ExceptionHandler.HandleError(exp);
            }

        }

        /// <summary>
        /// Called from Dispose. Besides the culture event it removes the handler from the static
        /// NeedShowSpecify event, which would otherwise keep this panel reachable, and it disposes
        /// the command service when one was created.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
            SEMObjectGenericGridViewBase.NeedShowSpecify -= SEMObjectGridViewBase_NeedShowSpecify;
            if (commandService != null)
                commandService.Dispose();
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Re-reads every localized string for the menu items and both bar headers.
        /// objectContextMenu is skipped because it was built with empty text. The items already
        /// exist here, since the subscription happens after IntiMenuItem.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            quickNewCampMenuItem.Text = SR.EOS_Quick_New_Campaign;
            this.addCampaignMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddCampaign;
            this.addAdGroupMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddAdGroup;
            this.addKeywordMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddKeyword;
            this.addAdMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddAd;
            this.addSublinkAdMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddSublinkAd;
            this.pasteMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_Paste;
            this.downloadMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_Download;
            this.uploadMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_Upload;
            this.addfolderMenuItem.Text = SR.QuickEditorTaskPanel_MenuItem_AddFolder;

            this.monitorBar.Header = SR.MonitorObjectTree_Header;
            this.GPSBar.Header = SR.GPS_Header;
        }

        /// <summary>
        /// 对象树
        /// </summary>
        public EditorObjectTree AdObjTree
        {
            // Exposes the concrete ad tree through its EditorObjectTree base type.
            get
            {
                return adObjectTree;
            }
        }

        /// <summary>
        /// 监控树
        /// </summary>
        public EditorObjectTree MonitorTree
        {
            get
            {
                return monitorObjectTree;
            }
        }

        /// <summary>
        /// 初始化成员变量
        /// </summary>
        private void InitializeMember()
        {
            // The ad tree's drag flag is turned on here, overriding the designer's false; the
            // monitor tree keeps drag off.
            this.adObjectTree.HasBorder = false;
            this.monitorObjectTree.HasBorder = false;
            this.adObjectTree.AllowDrag = true;
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            // The service is bound to this control and later shows and closes the context menu for
            // both trees.
            this.commandService = new MenuCommandService(this);

            this.monitorBar.SmallImage = theme.GetPixel16Image(@"Folder_All_16.png");
            this.monitorBar.Header = SR.MonitorObjectTree_Header;

            GPSBar.SmallImage = theme.GetPixel16Image(@"GPS_GPS.png");
            GPSBar.Header = SR.GPS_Header;

            var arrowDown = theme.GetPixel16Image("Shrink_Arrow_Down.png");
            var arrowUp = theme.GetPixel16Image("Shrink_Arrow_Up.png");

            monitorBar.SetArrowImages(arrowDown, arrowUp);
            GPSBar.SetArrowImages(arrowDown, arrowUp);


            // The GPS tree's nodes are filled by the shared EditorGPSManager, not by this panel.
            Search.AdManagement.EditorGPSManager.Manager.InitNodes(treeViewGPS);

            // Startup state: the GPS section is expanded and the monitor section collapsed,
            // because the designer left monitorBar's flag false. UpdateShowTree applies both flags
            // to visibility.
            GPSBar.IsArrowDown = true;
            UpdateShowTree(); 
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitializeEvent()
        {
            // Both object trees share one close handler. NeedShowSpecify is a static event on the
            // grid base type, which is why Dispose must remove it.
            this.monitorBar.ClickBar += monitorBar_ClickBar;
            this.GPSBar.ClickBar += GPSBar_ClickBar;
            this.adObjectTree.ShowContextMenu += adObjectTree_ShowContextMenu;
            this.adObjectTree.CloseContextMenu += this.CloseContextMenu;

            this.monitorObjectTree.ShowContextMenu += monitorObjectTree_ShowContextMenu;
            this.monitorObjectTree.CloseContextMenu += this.CloseContextMenu;
            SEMObjectGenericGridViewBase.NeedShowSpecify += SEMObjectGridViewBase_NeedShowSpecify;
        }

        /// <summary>
        /// Collapses GPS and toggles the monitor section. Example: monitor collapsed and GPS
        /// expanded; a click gives GPS false and monitor true. A second click gives both false.
        /// </summary>
        void monitorBar_ClickBar(object sender, EventArgs e)
        {
            GPSBar.IsArrowDown = false;
            monitorBar.IsArrowDown = !monitorBar.IsArrowDown;
            UpdateShowTree(); 
        }

        /// <summary>
        /// Mirror of the monitor bar handler: it collapses the monitor section and toggles GPS.
        /// </summary>
        void GPSBar_ClickBar(object sender, EventArgs e)
        {
            monitorBar.IsArrowDown = false;
            GPSBar.IsArrowDown = !GPSBar.IsArrowDown;
            UpdateShowTree(); 
        }


        /// <summary>
        /// 初始化菜单项
        /// </summary>
        private void IntiMenuItem()
        {
            // This item is only a container whose DropDownItems are rebuilt on each right-click.
            // Its MENU_COMMAND id is the one ShowToolStripContextMenu later displays.
            this.objectContextMenu = new TraceToolStripMenuItem("QuickEditorTaskPanel->objectContextMenu", string.Empty);
            this.quickNewCampMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->quickNewCampMenuItem", SR.EOS_Quick_New_Campaign, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.QuickNewPlan]);
            this.addCampaignMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->addCampaignMenuItem", SR.QuickEditorTaskPanel_MenuItem_AddCampaign, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddCampaign]);
            this.addAdGroupMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->addAdGroupMenuItem", SR.QuickEditorTaskPanel_MenuItem_AddAdGroup, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAdGroup]);
            this.addKeywordMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->addKeywordMenuItem", SR.QuickEditorTaskPanel_MenuItem_AddKeyword, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddKeyword]);
            this.addAdMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->addAdMenuItem", SR.QuickEditorTaskPanel_MenuItem_AddAd, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAd]);
            // Unlike the other items this is a plain ToolStripMenuItem with no trace name, and it
            // reuses the AddAd image.
            this.addSublinkAdMenuItem = new ToolStripMenuItem(SR.QuickEditorTaskPanel_MenuItem_AddSublinkAd, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAd]);
            this.pasteMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->pasteMenuItem", SR.QuickEditorTaskPanel_MenuItem_Paste, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste]);
            this.downloadMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->downloadMenuItem", SR.QuickEditorTaskPanel_MenuItem_Download, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Download]);
            this.uploadMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->uploadMenuItem", SR.QuickEditorTaskPanel_MenuItem_Upload, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Upload]);

            // Each item is bound to a command id in the service. The same instances are reused
            // every time the menu is rebuilt.
            this.commandService.AddUICommand(this.objectContextMenu, SEMObjectDesignUtils.MENU_COMMAND);
            this.commandService.AddUICommand(this.quickNewCampMenuItem, SEMObjectDesignUtils.QUICK_NEW_PLAN);
            this.commandService.AddUICommand(this.addCampaignMenuItem, SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND);
            this.commandService.AddUICommand(this.addAdGroupMenuItem, SEMObjectDesignUtils.ADD_ADGROUP_COMMAND);
            this.commandService.AddUICommand(this.addKeywordMenuItem, SEMObjectDesignUtils.ADD_KEYWORD_COMMAND);
            this.commandService.AddUICommand(this.addAdMenuItem, SEMObjectDesignUtils.ADD_AD_COMMAND);
            this.commandService.AddUICommand(this.addSublinkAdMenuItem, SEMObjectDesignUtils.ADD_SUBLINK_AD_COMMAND);
            // Paste uses the framework's StandardCommands.Paste id rather than an id from
            // SEMObjectDesignUtils.
            this.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);
            this.commandService.AddUICommand(this.downloadMenuItem, SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT);
            this.commandService.AddUICommand(this.uploadMenuItem, SEMObjectDesignUtils.UPLOAD_SEMOBJECT);

            // The folder item is only ever added by ShowMonitorDynamicMenuItems, so it appears
            // only in the monitor tree's menu.
            this.addfolderMenuItem = new TraceToolStripMenuItem("QuickEditorTaskPanel->addfolderMenuItem", SR.QuickEditorTaskPanel_MenuItem_AddFolder, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddFolder]);
            this.commandService.AddUICommand(this.addfolderMenuItem, SEMObjectDesignUtils.ADD_FOLDER_COMMAND);
        }

        /// <summary>
        /// 以对象树为快捷菜单的源时处理其显示
        /// </summary>
        /// <param name="selectedObj">当前选中节点的对象</param>
        /// <param name="showPoint">显示快捷菜单的位置</param>
        private void adObjectTree_ShowContextMenu(SEMObjectBase selectedObj, Point showPoint)
        {
            // The wait cursor is held while the menu is built. A null selection shows no menu at
            // all.
            using (new WaitCursor(this))
            {
                if (selectedObj != null)
                {
                    // The view mode is switched to Program and the selection re-announced only
                    // when the mode differs. A right-click here after one on the monitor tree
                    // therefore re-points the shared source object at this object.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Program)
                    {
                        QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.Program;
                        QuickEditorSourceObject.Instance.OnObjectSelected(selectedObj, selectedObj.ObjectType);
                    }
                    // Cleared first because the same item instances are added again on every open;
                    // without this the entries would pile up.
                    this.objectContextMenu.DropDownItems.Clear();
                    this.ShowDynamicMenuItems(selectedObj);
                    this.ShowCommonMenuItems(selectedObj);
                    // The resulting order is the type-specific items first, with paste last.
                    this.commandService.ShowToolStripContextMenu(SEMObjectDesignUtils.MENU_COMMAND, showPoint.X, showPoint.Y, true);
                }

            }
        }

        /// <summary>
        /// 以监控树为快捷菜单的源时处理其显示
        /// </summary>
        /// <param name="selectedObj">当前选中节点的对象</param>
        /// <param name="showPoint">显示快捷菜单的位置</param>
        private void monitorObjectTree_ShowContextMenu(SEMObjectBase selectedObj, Point showPoint)
        {
            using (new WaitCursor(this))
            {
                if (selectedObj != null)
                {
                    // Same as the ad tree path, but it switches the shared source object into
                    // Monitor mode.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Monitor)
                    {
                        QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.Monitor;
                        QuickEditorSourceObject.Instance.OnObjectSelected(selectedObj, selectedObj.ObjectType);
                    }
                    this.objectContextMenu.DropDownItems.Clear();
                    this.ShowMonitorDynamicMenuItems(selectedObj);
                    this.ShowCommonMenuItems(selectedObj);
                    this.commandService.ShowToolStripContextMenu(SEMObjectDesignUtils.MENU_COMMAND, showPoint.X, showPoint.Y, true);
                }

            }
        }

        /// <summary>
        /// 动态显示监控树用到的菜单项
        /// </summary>
        /// <param name="selectedObj">选中的对象</param>
        private void ShowMonitorDynamicMenuItems(SEMObjectBase selectedObj)
        {
            //往根节点下添加文件夹
            switch (selectedObj.ObjectType)
            {
                // Only an Account node gets the add-folder entry and its separator; for any other
                // type this menu holds just paste.
                case SEMObjectType.Account:
                    this.objectContextMenu.DropDownItems.Add(this.addfolderMenuItem);
                    this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
                    break;
            }
        }

        /// <summary>
        /// 让上下文菜单隐藏
        /// </summary>
        public void CloseContextMenu()
        {
            this.commandService.CloseContextMenu();
        }

        /// <summary>
        /// 动态显示相应节点的菜单项
        /// </summary>
        /// <param name="selectedObj"></param>
        private void ShowDynamicMenuItems(SEMObjectBase selectedObj)
        {
            // Example: for an Account the menu is add campaign, separator, add ad group,
            // separator, keyword, ad, sublink ad, separator, paste. A Campaign gets the same list,
            // preceded by quick-new when an account is current and the small-flow flag allows it.
            // Any other type gets only the last four entries plus paste.
            switch (selectedObj.ObjectType)
            {
                case SEMObjectType.Account:
                    this.objectContextMenu.DropDownItems.Add(this.addCampaignMenuItem);
                    this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
                    this.objectContextMenu.DropDownItems.Add(this.addAdGroupMenuItem);
                    this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
                    break;
                case SEMObjectType.Campaign:
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessFastNewCampaign)
                        this.objectContextMenu.DropDownItems.Add(quickNewCampMenuItem);
                    this.objectContextMenu.DropDownItems.Add(this.addCampaignMenuItem);
                    this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
                    this.objectContextMenu.DropDownItems.Add(this.addAdGroupMenuItem);
                    this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());
                    break;
            }
            this.objectContextMenu.DropDownItems.Add(this.addKeywordMenuItem);
            this.objectContextMenu.DropDownItems.Add(this.addAdMenuItem);
            this.objectContextMenu.DropDownItems.Add(this.addSublinkAdMenuItem);
            this.objectContextMenu.DropDownItems.Add(new ToolStripSeparator());

        }

        /// <summary>
        /// 展现公共类菜单项
        /// </summary>
        /// <param name="selectedObject"></param>
        private void ShowCommonMenuItems(SEMObjectBase selectedObject)
        {
            // The enabled state is refreshed from the clipboard on every open, so paste is shown
            // greyed out rather than left out.
            this.pasteMenuItem.Enabled = ClipboardEngine.IsClipboardEffective();
            this.objectContextMenu.DropDownItems.Add(this.pasteMenuItem);
        }

        /// <summary>
        /// 需要选中对象
        /// </summary>
        /// <param name="obj"></param>
        private void SEMObjectGridViewBase_NeedShowSpecify(SEMObjectBase obj)
        {
            // The target tree is chosen by object type. A GlobalMonitorLink selects itself in the
            // monitor tree, and a Monitor selects its parent there. Types whose enum value is at
            // most OrderItem select themselves in the ad tree, and all others select their parent,
            // so this depends on the enum's declaration order.
            if (obj.ObjectType == SEMObjectType.GlobalMonitorLink)
            {
                this.monitorObjectTree.SelectTreeNode(obj);
            }
            else if (obj.ObjectType == SEMObjectType.Monitor)
            {
                this.monitorObjectTree.SelectTreeNode(obj.Parent);
            }
            else if ((int)obj.ObjectType <= (int)SEMObjectType.OrderItem)
            {
                this.adObjectTree.SelectTreeNode(obj);
            }
            else
            {
                this.adObjectTree.SelectTreeNode(obj.Parent);
            }
        }

        /// <summary>
        ///  重新装载两棵树
        /// </summary>
        public void ReloadTrees()
        {
            // Both root nodes are reloaded with true, but only the ad tree gets SelectedTree
            // afterwards.
            this.adObjectTree.LoadRootNode(true);
            this.adObjectTree.SelectedTree();
            this.monitorObjectTree.LoadRootNode(true);
        }

        /// <summary>
        /// 设置对象树显示或隐藏
        /// </summary>
        /// <param name="bShow"></param>
        public void ShowMonitorTree(bool bShow)
        {
            // Hiding clears only the monitor flag and leaves GPS unchanged; showing also collapses
            // GPS.
            this.monitorBar.IsArrowDown = bShow;
            if (bShow)
                GPSBar.IsArrowDown = false;
            UpdateShowTree();
        }

        /// <summary>
        /// Mirror of ShowMonitorTree for the GPS section: showing it collapses the monitor section.
        /// </summary>
        public void ShowGPSTree(bool bShow)
        {
            this.GPSBar.IsArrowDown = bShow;
            if (bShow)
                monitorBar.IsArrowDown = false;
            UpdateShowTree();
        }

        /// <summary>
        /// 更新树的显示与否
        /// </summary>
        private void UpdateShowTree()
        {
            // Hidden bottom-docked trees give up their height, and the Fill-docked ad tree takes
            // the space.
            monitorObjectTree.Visible = monitorBar.IsArrowDown;
            treeViewGPS.Visible = GPSBar.IsArrowDown;
        }

        /// <summary>
        /// 这个方法目前只用于编辑器启动的时候确定要某个对象树选中，
        /// 不需要输入参数指定是哪棵对象树，这个方法会自动判断从左往右找
        /// </summary>
        /// <param name="obj"></param>
        public void SelectObjectTreeNode(SEMObjectBase obj)
        {
            // Uses the same enum-order rule as the NeedShowSpecify handler, but never touches the
            // monitor tree: anything above OrderItem selects its parent in the ad tree.
            if ((int)obj.ObjectType <= (int)SEMObjectType.OrderItem)
            {
                this.adObjectTree.SelectTreeNode(obj);
            }
            else
            {
                this.adObjectTree.SelectTreeNode(obj.Parent);
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the handlers are detached and the command
            // service disposed on both paths.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }
    }
}
