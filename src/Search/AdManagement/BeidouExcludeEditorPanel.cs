/*
 * Hosts an editor for Beidou exclusion objects: site exclusions, interest exclusions, exclude
 * words, excluded IPs and excluded people. An object tree sits on the left of a split container,
 * and an editor pane with tabbed grids sits on the right, under a thin navigation strip. The
 * constructor builds the split container first. It then creates the tree, strip and editor pane,
 * wires their events, loads the root node in exclude mode, and registers menu commands last. Menu
 * commands route to the base add, bulk-add, delete and revert helpers, and UpdateCommand enables
 * each one from the current page type and grid. All parts share the QuickEditorSourceObject
 * singleton, which holds the current parent and filter, and an ignoreEvent flag that keeps panel
 * refreshes from re-entering each other.
 */
using GarveRel.Search.AdManagement.Beidou;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement;
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using GarveRel.SEMObjects;
using GarveRel.Shared.TraceManage;
using System.Linq;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Design.EditTool.CopyTool;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// A material panel for the exclude view. Most of its work is wiring its child controls to the
    /// shared source object and to the base class command helpers.
    /// </summary>
    public class BeidouExcludeEditorPanel : BeidouMaterialPanelBase
    {
        private SingletonService singletonService;
        #region IContainer设计时的自动生成
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Panel1 holds the object tree. Panel2 holds the editor pane and the parent creator. It is
        /// created in InitializeComponent, so it must exist before BeidouInitPanel adds controls to
        /// it.
        /// </summary>
        private BeidouSplitContainer splitMainLayout;
        #endregion
        #region 菜单命令定义 Adding-目前只能去Begin中写

        /// <summary>
        /// Maps each exclusion command ID to a handler and to a second delegate that returns true
        /// whatever the command. The delete and revert commands of all five object kinds share
        /// Begin_DeleteSEMObject and Begin_RevertSEMObject. Those act on the current page's grid,
        /// so keeping them on the right page type depends on UpdateCommand disabling them
        /// elsewhere.
        /// </summary>
        private void Beidou_InitializeCommandHandler()
        {
            CommandHandlerInfo[] handler = new[]{
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND, new CommandHandler(this.Begin_AddSiteDel),new CommandHandler(e=>true)),//菜单项改为站点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject),new CommandHandler(e=>true)),//菜单项改为站点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND, new CommandHandler(this.Begin_RevertSEMObject),new CommandHandler(e=>true)),//菜单项改为站点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND, new CommandHandler(this.Begin_BatchSiteDel),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_AddInterestDel),new CommandHandler(e=>true)),//菜单项改为兴趣点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject),new CommandHandler(e=>true)),//菜单项改为兴趣点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_RevertSEMObject),new CommandHandler(e=>true)),//菜单项改为兴趣点排除
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_AddExword),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_AddChooseFromExword),new CommandHandler(   e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_RevertSEMObject),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEIP_COMMAND, new CommandHandler(this.Begin_AddExIp),new CommandHandler(   e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND, new CommandHandler(this.Begin_AddExPeople),new CommandHandler(   e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEIP_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject),new CommandHandler(  e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEIP_COMMAND, new CommandHandler(this.Begin_RevertSEMObject),new CommandHandler(   e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND, new CommandHandler(this.Begin_RevertSEMObject),new CommandHandler(e=>true)),
                new CommandHandlerInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_BATCH_EXCLUDEIP_COMMAND, new CommandHandler(this.Begin_BatchExIp),new CommandHandler(e=>true))//批量添加排除IP
            };
            // Adds the handlers to the commandHandlers map inherited from the base class, where
            // the menu service looks commands up by ID.
            commandHandlers.AddHandlers(handler);
            // Each command ID also gets a readable name, kept in the same map through
            // AddCommandNames.
            CommandNameInfo[] names = new[]{
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND, "Adding sitedel"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND, "Deling sitedel"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND, "reverting sitedel"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND, "batching SiteDel"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND, "Adding BeidouExcludeInterest"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND, "Deleting BeidouExcludeInterest"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND, "Reverting BeidouExcludeInterest"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND, "add exclude word"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND, "del exclude word"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND, "add choose from exclude word"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND, "revert exclude word"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEIP_COMMAND, "add exclude ip"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEIP_COMMAND, "del exclude ip"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_BATCH_EXCLUDEIP_COMMAND, "batching exclude ip"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEIP_COMMAND, "revert exclude ip"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND, "add exclude people"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND, "del exclude people"),
                new CommandNameInfo(SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND, "revert exclude people")
            };
            commandHandlers.AddCommandNames(names);
        }

        /// <summary>
        /// Sets Enabled for one menu command and always returns true. Platform switching is allowed
        /// only while no server sync is running. Every other command needs a current user, a
        /// current account that is not synced, and an open page. Otherwise the command is disabled,
        /// except on a synced account, where its Enabled flag is left as it was. Add and batch-add
        /// commands are not matched below, so they stay enabled whenever the preconditions hold.
        /// </summary>
        public override bool UpdateCommand(System.ComponentModel.Design.MenuCommand command)
        {
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {
                command.Enabled = !ServerSycnUtils.IsSyncing();
                return true;
            }

            // All four conditions must hold before any per-command check. A missing page therefore
            // disables every Beidou command, and so does a missing user or account.
            if (SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null && this.editorPane.CurrentPage != null && !ServerSycnUtils.IsSyncedAccount(SEMObjectManagement.SEMObjectManagementManager.Manager.CurrentAccount))
            {
                // Enabled starts true and is narrowed below. Unmatched command IDs keep this
                // value.
                command.Enabled = true;
                // Only grids deriving from SEMObjectGenericGridViewBase expose CanDelete and
                // CanRevert, so any other grid disables every command reaching this branch.
                SEMObjectGenericGridViewBase gridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
                if (gridView == null)
                {
                    command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND)
                {
                    if (SEMObjectType.ExcludeInterest == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND)
                {
                    if (SEMObjectType.ExcludeInterest == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND)
                {
                    if (SEMObjectType.SiteDel == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND)
                {
                    if (SEMObjectType.SiteDel == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND)
                {
                    if (SEMObjectType.QtWordDel == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND)
                {
                    // Choosing from the exclude-word list also needs the concrete
                    // ExcludeWordGridViewControl, because CanAddChoose exists only there.
                    ExcludeWordGridViewControl ppcKeywordGridView = gridView as ExcludeWordGridViewControl;
                    if (ppcKeywordGridView != null && SEMObjectType.QtWordDel == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = ppcKeywordGridView.CanAddChoose();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND)
                {
                    if (SEMObjectType.QtWordDel == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEIP_COMMAND)
                {
                    if (SEMObjectType.ExcludeIp == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND)
                {
                    if (SEMObjectType.ExcludePeople == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }     
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEIP_COMMAND)
                {
                    if (SEMObjectType.ExcludeIp == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND)
                {
                    if (SEMObjectType.ExcludePeople == this.editorPane.CurrentPage.PageType)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
            }
            else
            {
                // A synced account returns here before Enabled is touched, so the command keeps
                // whatever state it had.
                if (SEMObjectManagementManager.Manager.CurrentAccount!=null&&ServerSycnUtils.IsSyncedAccount(SEMObjectManagement.SEMObjectManagementManager.Manager.CurrentAccount))
                {
                    return true;
                }
                command.Enabled = false;
            }

            return true;
        }

        #region 站点与兴趣点自定义、排除


        /// <summary>
        /// Bulk adds pass both the object type and the Beidou detail type to the base helper.
        /// Single adds below pass the object type alone.
        /// </summary>
        private bool Begin_BatchSiteDel(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(GarveRel.SEMObjects.SEMObjectType.SiteDel, GarveRel.SEMObjects.SEMObjectDetailType.BeidouExcludeSite);
        }

        private bool Begin_AddSiteDel(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_AddSEMObject(GarveRel.SEMObjects.SEMObjectType.SiteDel);
        }


        private bool Begin_AddInterestDel(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_AddSEMObject(GarveRel.SEMObjects.SEMObjectType.ExcludeInterest);
        }

        private bool Begin_AddExword(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_AddSEMObject(GarveRel.SEMObjects.SEMObjectType.QtWordDel);
        }

        private bool Begin_AddExIp(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_AddSEMObject(GarveRel.SEMObjects.SEMObjectType.ExcludeIp);
        }

        private bool Begin_AddExPeople(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_AddSEMObject(GarveRel.SEMObjects.SEMObjectType.ExcludePeople);
        }

        private bool Begin_BatchExIp(System.ComponentModel.Design.MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(GarveRel.SEMObjects.SEMObjectType.ExcludeIp, GarveRel.SEMObjects.SEMObjectDetailType.BeidouExcludeIp);
        }

        /// <summary>
        /// Calls the grid directly after an as-cast. It relies on UpdateCommand having enabled this
        /// command only for an ExcludeWordGridViewControl on a QtWordDel page.
        /// </summary>
        private bool Begin_AddChooseFromExword(System.ComponentModel.Design.MenuCommand command)
        {
            ExcludeWordGridViewControl exWordGridView = this.editorPane.CurrentPage.PageGridView as ExcludeWordGridViewControl;
            exWordGridView.AddChooseFromExword();
            return true;
        }
        #endregion
        #endregion


        /// <summary>
        /// Pastes clipboard objects into the current grid and returns whether a paste happened.
        /// Nothing is done unless ClipboardEngine reports usable clipboard content.
        /// </summary>
        public bool PasteSEMObject()
        {
            ClipboardObject clipboard = ClipboardObject.SingletonInstance;
            if (ClipboardEngine.IsClipboardEffective())
            {
                SEMObjectBase container = SEMObjectManagementManager.Manager.CurrentAccount;
                // In Combination view, the least creatable parent type is recomputed first. The
                // paste is refused when that type is not Account and its enum value is below the
                // clipboard object's type value.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.Combination)
                {
                    this.sourceObject.UpdateLeastParentType();
                    if (sourceObject.LeastCreateSEMObjectType != SEMObjectType.Account && (int)sourceObject.LeastCreateSEMObjectType < (int)clipboard.ObjectType)
                    {
                        return false;
                    }
                }
                // Beidou_ExchangParent receives the clipboard type as both arguments. A paste only
                // goes ahead when it returns true.
                if (Beidou_ExchangParent(clipboard.ObjectType, clipboard.ObjectType))
                {
                    (this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase).PasteObjects();
                    // The trace action ID is the clipboard detail type's integer value plus one.
                    // The pane is then refreshed so the pasted rows show.
                    GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain((int)clipboard.ObjectDetailType + 1);
                    editorPane.Refresh();
                    return true;
                }


            }
            return false;
        }

        /// <summary>
        /// Order matters: InitializeComponent must create splitMainLayout before
        /// Beidou_InitializeMember builds the child panels into it.
        /// </summary>
        public BeidouExcludeEditorPanel(MenuCommandService cService, CommandHandlerMap cHandlers)
            : base(cService, cHandlers)
        {

            InitializeComponent();
            Beidou_InitializeMember();
        }

        /// <summary>
        /// Restores the saved left-panel visibility and splitter distance. A saved distance of 5 or
        /// less is ignored and leaves the FavoriteDistance set in InitializeComponent (200).
        /// </summary>
        private void InitSplitPanel()
        {
            this.splitMainLayout.IsHideLeftPanel = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel;
            if (!this.splitMainLayout.IsHideLeftPanel)
            {
                int splitterDistance = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance;
                if (splitterDistance > 5)
                    this.splitMainLayout.FavoriteDistance = splitterDistance;
            }
        }

        /// <summary>
        /// Only calls SetMenuMargin, which this class overrides with an empty body.
        /// </summary>
        private void Beidou_InitMenuImage()
        {
            SetMenuMargin();
        }

        /// <summary>
        /// The theme and singleton service are fetched from the presentation container before
        /// BeidouInitPanel builds the controls.
        /// </summary>
        private void Beidou_InitializeMember()
        {           
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            singletonService = PresentationServiceContainer.GetService<SingletonService>();
            BeidouInitPanel();
        }

        /// <summary>
        /// Builds the 31-pixel navigation strip docked at the top. Its navigate links go to the
        /// base navigation handler.
        /// </summary>
        private void InitMiddlePanel()
        {
            middlePanel = new BeidouExcludeMiddlePanel();
            middlePanel.Dock = DockStyle.Top;
            middlePanel.Margin = new Padding(0);
            middlePanel.Height = 31;
            middlePanel.NavigateLinkClicked += (GarveRel.SEMObjects.SEMObjectBase obj) =>
            {
                Beidou_NavigateSearchFilterPanel_NavigateLinkClicked(obj);
            };
            // Two handlers are attached to setSEMObjectNode in this order: the first sends the
            // chosen object through the same path as a tree selection, and the second moves focus
            // to the top-level control.
            middlePanel.setSEMObjectNode+=obj=>OnSEMObjectTreeNodeChanged(obj);
            middlePanel.setSEMObjectNode+=new System.Action<SEMObjectBase>(MiddlePanel_setSEMObjectNode);
        }

        /// <summary>
        /// Gives focus back to the top-level control after the strip picks a node, if the panel is
        /// hosted in one.
        /// </summary>
        private void MiddlePanel_setSEMObjectNode(SEMObjectBase obj)
        {
            if (TopLevelControl != null)
                TopLevelControl.Focus();
        }

        private void BeidouInitPanel()
        {
            sourceObject = QuickEditorSourceObject.Instance;
            beidouTreePanel = new BeidouTreePanel(true);
            // Exclude mode is set before the tree is docked and before its root nodes are loaded
            // at the end of this method.
            beidouTreePanel.SetExcludeMode();
            beidouTreePanel.Dock = DockStyle.Fill;
            InitMiddlePanel();  
            editorPane = new SEMObjectEditorPane(sourceObject, true);
            editorPane.Dock = DockStyle.Fill;
            editorPane.Margin = new Padding(0);
            editorPane.Padding = new Padding(0);
            // The parent creator is a shared instance, hidden at first and placed in Panel2 beside
            // the editor pane.
            parentCreater = ParentCreator.Instance;
            parentCreater.Visible = false;
            splitMainLayout.Panel1.Controls.Add(this.beidouTreePanel);
            splitMainLayout.Panel2.Controls.Add(this.editorPane);
            splitMainLayout.Panel2.Controls.Add(this.parentCreater);
            splitMainLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(splitMainLayout_MouseDown);
            splitMainLayout.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SCMainLayout_SplitterMoved);
            beidouTreePanel.AdObjTree.SEMObjectTreeNodeChanged += new Action<SEMObjectBase>(AdObjTree_SEMObjectTreeNodeChanged);
            beidouTreePanel.AdObjTree.NodeDoubleClicked += AdObjTree_NodeDoubleClicked;//双击
            beidouTreePanel.AdObjTree.NodeClicked+=AdObjTree_NodeClicked;
            beidouTreePanel.AdObjTree.NodeValueChanged += AdObjTree_NodeValueChanged;//树结点信息改变
            beidouTreePanel.CheckUploadDownload = this.CheckDownloadUpload;  
            beidouTreePanel.AdObjTree.SetRootAccount = middlePanel.setAccount;
            beidouTreePanel.AdObjTree.UpdateAccountButton = middlePanel.UpdateAccountButton;
            // The static ExcludeContainer holds this subscription until UnRegisterEvent removes
            // it.
            BeidouFilterServiceContainer.ExcludeContainer.FilterItemChanged += FilterService_FilterItemChanged;
            editorPane.SelectedTabPageChanged += beidou_editorPane_SelectedTabPageChanged;
            // Added after the split container; WinForms docks later-added controls first, so this
            // top-docked strip sits above the fill-docked split container.
            this.Controls.Add(middlePanel);
            (beidouTreePanel.AdObjTree as BeidouObjectTree).LoadRootNodeInExclude(true);
            BindMenuComMand();
        }

        /// <summary>
        /// Handles a filter change from the exclude filter container by refiltering the editor
        /// pane. IsColumnFilter is true only during SetFilter. ignoreEvent stops a nested change
        /// from refiltering again.
        /// </summary>
        private void FilterService_FilterItemChanged(bool isNeedSwitchPage)
        {
            // Duplicate-keyword display is turned off on every filter change, even when the
            // refilter itself is skipped.
            this.sourceObject.IsShowDuplicateKeyword = false;
            if (!ignoreEvent)
            {
                sourceObject.IsColumnFilter = true;
                ignoreEvent = true;
                editorPane.SetFilter();
                ignoreEvent = false;
                sourceObject.IsColumnFilter = false;
            }
        }

        /// <summary>
        /// A tree selection updates the editor and also points the strip's navigation link at the
        /// new object.
        /// </summary>
        private void AdObjTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            OnSEMObjectTreeNodeChanged(semObject);
            middlePanel.SetNavigateLink(semObject);
        }

        /// <summary>
        /// Pushes a newly selected parent into the editor. It runs only in SingleView or
        /// Combination mode and is re-invoked synchronously on the UI thread when called from
        /// another thread.
        /// </summary>
        private void OnSEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.SingleView && QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Combination) return;
            if (InvokeRequired)
            {
                MethodInvoker callOnUiThread = () =>
                    {
                        OnSEMObjectTreeNodeChanged(semObject);
                    };
                Invoke(callOnUiThread);
            }
            else
            {
                // CurrentParent is stored even when ignoreEvent is set. Only the pane refresh
                // below is skipped in that case.
                sourceObject.CurrentParent = semObject;
                if (!ignoreEvent)
                {
                    ignoreEvent = true;
                    editorPane.SetParent();
                    ignoreEvent = false;
                    // After SetParent, the strip is enabled only when the source object does not
                    // report a locked parent.
                    middlePanel.setEnable(!sourceObject.LockedParent);
                    editorPane.SetTabControlStatus();

                    // A null parent clears the current page and stops here, before the detail type
                    // is read.
                    if (semObject == null)
                    {
                        editorPane.ClearCurrentAdPagePage();
                        return;
                    }
                    // Selecting the default exclude object clears the tree's selected node.
                    if (semObject.ObjectDetailType == SEMObjectDetailType.BeidouExcludeDefault)
                    {
                        beidouTreePanel.AdObjTree.SetSelectedTreeNodeNull();
                    }

                }
            }
        }

        /// <summary>
        /// A double click opens the page matching the current parent's type. An Ad parent opens the
        /// Ad page, except in Combination view, where it opens the Campaign page. For other types
        /// it returns early when the sender is not a TreeView or has no nodes.
        /// </summary>
        private void AdObjTree_NodeDoubleClicked(object sender, MouseEventArgs e)
        {
            if (QuickEditorSourceObject.Instance.CurrentParent == null)
            {
                return;
            }
            switch (QuickEditorSourceObject.Instance.CurrentParent.ObjectType)
            {
                case SEMObjectType.Campaign:
                    editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    break;
                case SEMObjectType.AdGroup:
                    editorPane.SwitchCurrentPage(SEMObjectType.AdGroup);
                    break;
                case SEMObjectType.Ad:
                    if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Combination)
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.Ad);
                    }
                    else
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    }
                    break;
                default:
                    TreeView tree = sender as TreeView;
                    if (tree == null || tree.Nodes.Count == 0)
                        return;
                    break;
            }
            // Outside Combination view, the open page's detail type is recorded in
            // PerformanceManagement before the parent is pushed to the editor again.
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Combination && editorPane.CurrentPage != null)
            {
                PerformanceManagement.Instance.CurrentSEMObjectDetailType = editorPane.CurrentPage.PageDetailType;
            }
            OnSEMObjectTreeNodeChanged(QuickEditorSourceObject.Instance.CurrentParent);
        }

        /// <summary>
        /// 左侧栏未隐藏时，将分割条位置限制在0到210之间，并记录到界面设置中
        /// </summary>
        private void SCMainLayout_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Nothing is clamped or saved while the left panel is hidden. For example, dragging to
            // 250 sets the distance to 210, and both FavoriteDistance and the saved SplitDistance
            // become 210.
            if (!splitMainLayout.IsHideLeftPanel)
            {
                if (0 > splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 0;
                }
                if (210 < splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 210;
                }
                this.splitMainLayout.FavoriteDistance = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance = splitMainLayout.SplitterDistance;
            }
        }

        /// <summary>
        /// Attached to the tree's NodeClicked event but has an empty body.
        /// </summary>
        private void AdObjTree_NodeClicked(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Raises this panel's own MouseDown first, then saves the splitter's current hide state to
        /// the user settings.
        /// </summary>
        private void splitMainLayout_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel = this.splitMainLayout.IsHideLeftPanel;
        }      

        /// <summary>
        /// Refreshes the strip's navigation link for each changed tree object. A null or empty
        /// sequence is ignored.
        /// </summary>
        private void AdObjTree_NodeValueChanged(IEnumerable<GarveRel.SEMObjects.SEMObjectBase> semObjs)
        {
            if (semObjs != null && semObjs.Count() > 0)
            {
                foreach (SEMObjectBase semObject in semObjs)
                {
                    middlePanel.RefreshNavigateLink(semObject);
                }
            }
        }
        
        /// <summary>
        /// Stores the new filter on the source object even while ignoreEvent is set. Only the pane
        /// refilter is skipped then.
        /// </summary>
        private void searchPane_FilterItemChanged(GarveRel.SEMObjectManagement.FilterExpression filter)
        {
            sourceObject.Filter = filter;
            if (!ignoreEvent)
            {
                ignoreEvent = true;
                editorPane.SetFilter();
                ignoreEvent = false;
            }
        }

        /// <summary>
        /// 切换了Tab页的事件处理
        /// </summary>
        /// <param name="pageType">新Tab页的对象类型</param>
        /// <param name="detailType">新Tab页的对象子类型</param>
        private void beidou_editorPane_SelectedTabPageChanged(SEMObjectType pageType, SEMObjectDetailType detailType)
        {
            // Does nothing without a current parent. Otherwise it clears the quick search text
            // under ignoreEvent, so the filter handlers in this class skip refiltering, and then
            // activates the new page's control.
            if (this.sourceObject.CurrentParent != null)
            {
                ignoreEvent = true;
                middlePanel.ResetQuickSearchText();
                ignoreEvent = false;
                this.editorPane.CurrentPage.ActiveControl();
            }
        }

        /// <summary>
        /// After the base reload, the tree's root is rebuilt and the previous current parent is
        /// selected again.
        /// </summary>
        public override void ReloadData()
        {
            base.ReloadData();
            beidouTreePanel.AdObjTree.LoadRootNode(true);
            beidouTreePanel.AdObjTree.SelectTreeNode(this.sourceObject.CurrentParent);
        }

        /// <summary>
        /// 判断是否可以进行切换账户
        /// </summary>
        /// <returns>能否切换</returns>
        public override bool CanDispose()
        {
            // No pending-state check is made, so this panel never blocks an account switch.
            return true;
        }
        #region MaterialPanelBase 函数重写，但目前为空实现

        public override void InitUserList()
        {

        }

        public override void LoadUserData()
        {
        }

        #endregion

        #region MaterialPanelBase 函数重写

        protected override void InitControl()
        {
        }

        /// <summary>
        /// Goes through Beidou_InitMenuImage. With SetMenuMargin empty here, the call has no
        /// visible effect.
        /// </summary>
        protected override void InitMenuImage()
        {
            Beidou_InitMenuImage();
        }

        protected override void SetMenuMargin()
        {
        }

        protected override void InitMenuRelate()
        {
        }

        protected override void BindMenuEvent()
        {
        }

        /// <summary>
        /// Registration happens here, and BeidouInitPanel calls this method as its last step.
        /// </summary>
        protected override void BindMenuComMand()
        {
            Beidou_InitializeCommandHandler();
        }

        protected override void InitEventHandler()
        {

        }

        /// <summary>
        /// Clears static state left by this panel: the tab-change hook, the event manager and the
        /// copy manager. It also detaches the filter handler, since the static ExcludeContainer
        /// would otherwise keep this panel referenced and keep calling into it.
        /// </summary>
        protected override void UnRegisterEvent()
        {
            BeidouMultiSubTabPage.changeTab = null;
            SEMObjectEventManager.OnClear();
            CopyManager.SetManagerNull();
            BeidouFilterServiceContainer.ExcludeContainer.FilterItemChanged -= FilterService_FilterItemChanged;
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer components container only on an explicit dispose, then passes on
            // to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets up the designer-built split container. FixedPanel.Panel1 keeps the tree's width
        /// fixed when the panel is resized, and the starting SplitterDistance of 200 matches
        /// FavoriteDistance.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMainLayout = new GarveRel.Search.AdManagement.Beidou.BeidouSplitContainer();
            this.splitMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMainLayout
            // 
            this.splitMainLayout.AccessibleDescription = "splitMainLayout";
            this.splitMainLayout.AccessibleName = "splitMainLayout";
            this.splitMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainLayout.FavoriteDistance = 200;
            this.splitMainLayout.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMainLayout.IsHideLeftPanel = false;
            this.splitMainLayout.Location = new System.Drawing.Point(0, 0);
            this.splitMainLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.splitMainLayout.Name = "splitMainLayout";
            this.splitMainLayout.Panel1MinSize = 1;
            this.splitMainLayout.Panel2MinSize = 0;
            this.splitMainLayout.Size = new System.Drawing.Size(900, 600);
            this.splitMainLayout.SplitterDistance = 200;
            this.splitMainLayout.SplitterWidth = 11;
            this.splitMainLayout.TabIndex = 10;
            // 
            // BeidouExcludeEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMainLayout);
            this.Name = "BeidouExcludeEditorPanel";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
