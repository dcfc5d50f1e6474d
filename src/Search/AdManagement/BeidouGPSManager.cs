/*
 * Builds and drives a two-branch navigation tree in a WinForms TreeView. One branch is a fixed set
 * of recommended templates whose nodes filter items by local error or local edit state; the other
 * lists the saved named advanced-search filters. InitNodes wires it all up: it creates the nodes,
 * loads the saved filters, maps recommended nodes to search handlers in a dictionary, and
 * subscribes to selection, mouse, culture and filter-update events. Selecting or re-clicking a
 * recommended node builds a one-condition AdvancedFilter and passes it to the advanced filter
 * service, while clicking a saved-search node runs that named search. Context menus on the search
 * branch add, edit and delete saved filters, and one shared instance is reachable through Manager.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using ConditionObject = GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject;
using FilterNameObject = GarveRel.Search.AdManagement.Filter.Beidou.FilterNameObject;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Nodes and menus are held as fields and compared by reference throughout, so every handler
    /// assumes the node objects made by the latest InitNodes call.
    /// </summary>
    public class BeidouGPSManager
    {
        #region Image Keys
        /// <summary>
        /// Each constant is both the key registered in _imageList and the key assigned to nodes, so
        /// a key used on a node must also be added in InitImages or the node shows no image.
        /// </summary>
        private const string IMG_RECOMMEND_TEMPLATE_LEVEL_0 = "IMG_RECOMMEND_TEMPLATE_LEVEL_0";
        private const string IMG_RECOMMEND_TEMPLATE_LEVEL_1 = "IMG_RECOMMEND_TEMPLATE_LEVEL_1";
        private const string IMG_RECOMMEND_TEMPLATE_LEVEL_2 = "IMG_RECOMMEND_TEMPLATE_LEVEL_2";

        private const string IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0 = "IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0";
        private const string IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1 = "IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1";


        private const string IMG_WARNING_VALIDATION = "IMG_WARNING_VALIDATION";
        private const string IMG_ERROR_VALIDATION = "IMG_ERROR_VALIDATION";
        private const string IMG_ERROR_DOWNLOAD = "IMG_ERROR_DOWNLOAD";
        private const string IMG_ERROR_UPLOAD = "IMG_ERROR_UPLOAD";

        private const string IMG_EDITING_NEW = "IMG_EDITING_NEW";
        private const string IMG_EDITING_CHANGE = "IMG_EDITING_CHANGE";
        private const string IMG_EDITING_DELETE = "IMG_EDITING_DELETE";
        #endregion

        #region Private Variables
        /// <summary>
        /// UpdateMenuSearch disables the Add menu item when the saved-search branch holds exactly
        /// this many child nodes.
        /// </summary>
        private const int MaxSearchItemCount = 8;
        /// <summary>
        /// Assigned to the TreeView in InitNodes; node ImageKey values resolve against this list.
        /// </summary>
        private ImageList _imageList;

        /// <summary>
        /// Menu items take an Image rather than a key, so these are kept outside the image list;
        /// InitImages must run before InitContextMenu or the items get null images.
        /// </summary>
        private Image _img_search_add;
        private Image _img_search_edit;
        private Image _img_search_delete;

        /// <summary>
        /// _menu_Search is attached to the saved-search branch root and holds only Add;
        /// _menu_Search_Items is attached to each saved-search child and holds Edit and Delete.
        /// </summary>
        private SageContextMenuStrip _menu_Search;
        private SageContextMenuStrip _menu_Search_Items;
        private ToolStripMenuItem _mi_Search_Add;
        private ToolStripMenuItem _mi_Search_Edit;
        private ToolStripMenuItem _mi_Search_Delete;

        private TreeNode _nodeRecommendTemplate;
        private TreeNode _nodeAdvancedSearchTemplate;

        private TreeNode _nodeLocalErrors;
        private TreeNode _nodeLocalEditingStatus;
        /// <summary>
        /// These arrays fix the order in which child nodes are added to the tree and the sets of
        /// nodes that InitEventBind binds.
        /// </summary>
        private TreeNode[] _nodesRecommendTemplate;

        private TreeNode _nodeValidationWarning;
        private TreeNode _nodeValidationError;
        private TreeNode _nodeDownloadError;
        private TreeNode _nodeUploadError;
        private TreeNode[] _nodesLocalErrors;

        private TreeNode _nodeEditingNew;
        private TreeNode _nodeEditingChange;
        private TreeNode _nodeEditingDelete;
        private TreeNode[] _nodesEditing;

        /// <summary>
        /// While true, TheTreeView_NodeMouseClick returns without acting; SelectNodeForAdvanced
        /// sets it around its programmatic selection.
        /// </summary>
        private bool IgnoreSelectEvent;
        #endregion

        /// <summary>
        /// Lazily created shared instance returned by Manager.
        /// </summary>
        private static BeidouGPSManager s_instance = null;
        private static object instanceLock = new Object();

        public static BeidouGPSManager Manager
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops a
                // caller that waited on the lock from constructing a second instance.
                if (s_instance == null)
                    lock (instanceLock)
                        if (s_instance == null)
                        {
                            s_instance = new BeidouGPSManager();
                        }

                return s_instance;
            }
        }

        /// <summary>
        /// Keys are node references, so InitEventBind must run after CreateAllNodes has made the
        /// current node objects, which InitNodes does in that order.
        /// </summary>
        private System.Collections.Generic.Dictionary<TreeNode, Action<TreeNode>> _dicEventBind
            = new System.Collections.Generic.Dictionary<TreeNode, Action<TreeNode>>();

        /// <summary>
        /// Only images and menus are built here; node fields stay null until InitNodes runs, so the
        /// methods that touch nodes require InitNodes first.
        /// </summary>
        public BeidouGPSManager()
        {
            InitImages();
            InitContextMenu();
        }

        public TreeView TheTreeView { get; set; }
        /// <summary>
        /// Requires InitNodes to have created the root nodes; with no TreeView assigned it does
        /// nothing.
        /// </summary>
        public void SetTreeViewEnable(bool enabled)
        {
            if (TheTreeView != null)
            {
                TheTreeView.Enabled = enabled;
                if (enabled)
                {
                    // Collapse(false) also collapses every descendant, and Expand then opens only
                    // the root, so each root ends up showing just its direct children.
                    _nodeRecommendTemplate.Collapse(false);
                    _nodeAdvancedSearchTemplate.Collapse(false);

                    _nodeRecommendTemplate.Expand();
                    _nodeAdvancedSearchTemplate.Expand();

                    // Scrolls the tree so that the recommended branch is at the top.
                    TheTreeView.TopNode = _nodeRecommendTemplate;
                }
                else
                {
                    _nodeRecommendTemplate.Collapse();
                    _nodeAdvancedSearchTemplate.Collapse();
                }
            }
        }

        #region CultureChanger
        void AddCultureChangerEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        void RemoveCultureChangerEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Re-applies localized text to the nodes and menu items, so the nodes must already exist
        /// when the culture changes.
        /// </summary>
        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            SetNodesText();
            SetContextMenuText();
        }
        #endregion

        /// <summary>
        /// FullPath comparisons in InvokeNodeBindEventHandler depend on the texts assigned here.
        /// </summary>
        private void SetNodesText()
        {
            _nodeRecommendTemplate.Text = SR.GPS_Recommend_Template;
            _nodeAdvancedSearchTemplate.Text = SR.GPS_Advanced_Search_Template;
            _nodeLocalEditingStatus.Text = SR.GPS_Local_Editing_Status;
            _nodeLocalErrors.Text = SR.GPS_Local_Errors;

            _nodeValidationWarning.Text = "验证警告";
            _nodeValidationError.Text = SR.GPS_Validation_Error;
            _nodeDownloadError.Text = SR.GPS_Download_Error;
            _nodeUploadError.Text = SR.GPS_Update_Error;

            _nodeEditingNew.Text = SR.GPS_Editing_New;
            _nodeEditingChange.Text = SR.GPS_Editing_Change;
            _nodeEditingDelete.Text = SR.GPS_Editing_Delete;
        }
        private void SetContextMenuText()
        {
            _mi_Search_Add.Text = SR.GPS_Search_Add;
            _mi_Search_Edit.Text = SR.GPS_Search_Edit;
            _mi_Search_Delete.Text = SR.GPS_Search_Delete;
        }

        #region Init
        /// <summary>
        /// Each themed image is registered under its key constant; the three menu images are stored
        /// in fields instead of the list.
        /// </summary>
        private void InitImages()
        {
            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            Image img_level_0 = theme.GetPixel16Image("GPS_Recommend_Level_0.png");
            Image img_level_1 = theme.GetPixel16Image("GPS_Recommend_Level_1.png");
            Image img_level_2 = theme.GetPixel16Image("GPS_Recommend_Level_2.png");

            Image img_search_level_0 = theme.GetPixel16Image("GPS_Search_Level_0.png");
            Image img_search_level_1 = theme.GetPixel16Image("GPS_Search_Level_1.png");

            Image img_warning_validation = theme.GetNonstandardImage("Validation_Warning_15_14.png");
            Image img_error_validation = theme.GetPixel16Image("Error_16.png");
            Image img_error_download = theme.GetPixel16Image("Download_Error_16.png");
            Image img_error_upload = theme.GetPixel16Image("Upload_Error_16.png");

            Image img_new = theme.GetPixel16Image("New_16.png");
            Image img_changed = theme.GetPixel16Image("Changed_16.png");
            Image img_delete = theme.GetPixel16Image("Delete_16.png");

            _imageList = new ImageList();
            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_0, img_level_0);
            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_1, img_level_1);
            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_2, img_level_2);

            _imageList.Images.Add(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0, img_search_level_0);
            _imageList.Images.Add(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1, img_search_level_1);

            _imageList.Images.Add(IMG_WARNING_VALIDATION, img_warning_validation);
            _imageList.Images.Add(IMG_ERROR_VALIDATION, img_error_validation);
            _imageList.Images.Add(IMG_ERROR_DOWNLOAD, img_error_download);
            _imageList.Images.Add(IMG_ERROR_UPLOAD, img_error_upload);

            _imageList.Images.Add(IMG_EDITING_NEW, img_new);
            _imageList.Images.Add(IMG_EDITING_CHANGE, img_changed);
            _imageList.Images.Add(IMG_EDITING_DELETE, img_delete);


            _img_search_add = theme.GetPixel16Image("GPS_Search_Item_Add.png");
            _img_search_edit = theme.GetPixel16Image("GPS_Search_Item_Edit.png");
            _img_search_delete = theme.GetPixel16Image("GPS_Search_Item_Del.png");
        }

        /// <summary>
        /// Each call creates new strips and items and wires their Click handlers; InitNodes calls
        /// it again, so the nodes it builds reference the newest strips.
        /// </summary>
        private void InitContextMenu()
        {
            _menu_Search = new SageContextMenuStrip();
            _menu_Search.StyleName = "BeidouContextMenu";
            _menu_Search_Items = new SageContextMenuStrip();
            _menu_Search_Items.StyleName = "BeidouContextMenu";

            _mi_Search_Add = new ToolStripMenuItem();
            _mi_Search_Edit = new ToolStripMenuItem();
            _mi_Search_Delete = new ToolStripMenuItem();
            _mi_Search_Add.Image = _img_search_add;
            _mi_Search_Edit.Image = _img_search_edit;
            _mi_Search_Delete.Image = _img_search_delete;
            _mi_Search_Add.Click += Search_Add_Item_Click;
            _mi_Search_Edit.Click += Search_Edit_Item_Click;
            _mi_Search_Delete.Click += Search_Delete_Item_Click;
            // Sets the localized labels now; CultureChangedHandler refreshes them later.
            SetContextMenuText();

            _menu_Search.Items.Add(_mi_Search_Add);
            _menu_Search_Items.Items.Add(_mi_Search_Edit);
            _menu_Search_Items.Items.Add(_mi_Search_Delete);
        }
        #endregion

        /// <summary>
        /// Called on each right-click of the branch root, so the Add item's state reflects the
        /// current child count when the menu opens.
        /// </summary>
        private void UpdateMenuSearch()
        {
            _mi_Search_Add.Enabled = _nodeAdvancedSearchTemplate.Nodes.Count != MaxSearchItemCount;
        }

        /// <summary>
        /// Passes String.Empty as the single dialog argument, whereas Edit passes the clicked
        /// node's text.
        /// </summary>
        private void Search_Add_Item_Click(object sender, EventArgs e)
        {
            BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).BuildDlg(new object[] { String.Empty });
            TheTreeView.TopNode = _nodeAdvancedSearchTemplate;
        }

        /// <summary>
        /// Set by a right-click on a saved-search child in CheckAdvancedSearchRightButtonClick;
        /// Edit and Delete act on it and do nothing while it is null.
        /// </summary>
        private TreeNode _currentContextSearchItem;
        private void Search_Edit_Item_Click(object sender, EventArgs e)
        {
            if (_currentContextSearchItem != null)
            {
                BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).BuildDlg(new object[] { _currentContextSearchItem.Text });
                TheTreeView.TopNode = _nodeAdvancedSearchTemplate;
            }
        }
        /// <summary>
        /// After the user confirms, the entry is removed from the stored filters, the filters are
        /// saved, and the tree node is detached.
        /// </summary>
        private void Search_Delete_Item_Click(object sender, EventArgs e)
        {
            if (_currentContextSearchItem != null)
            {
                DialogResult result = SageMessageBox.Show(SR.GPS_Remove_Search_Template(_currentContextSearchItem.Text), SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    // If the target is the selected node, selection moves to the branch root
                    // first. That raises AfterSelect, which expands the root through
                    // DoAdvancedSearchTemplate.
                    if (TheTreeView.SelectedNode == _currentContextSearchItem)
                    {
                        // The active filter is cleared only when the service reports a filter with
                        // this name.
                        if (BeidouFilterServiceContainer.Intance.AdvancedService.Exists(_currentContextSearchItem.Text))
                        {
                            BeidouFilterServiceContainer.Intance.AdvancedService.ClearFilter(true);
                        }
                        TheTreeView.SelectedNode = _nodeAdvancedSearchTemplate;
                    }

                    // The entry is removed by name from the in-memory filter set and then
                    // persisted, before the node leaves the tree.
                    BeidouFilterHelper.CustomFilter.RemoveNamedFilter(_currentContextSearchItem.Text);
                    BeidouFilterHelper.SaveFilter();
                    _currentContextSearchItem.Remove();
                    _currentContextSearchItem = null;
                }
            }
        }

        /// <summary>
        /// Handler for the service's UpdateEditorGPS event: the saved-search children are rebuilt
        /// from the stored filters and the named one is selected again. A null or empty name leaves
        /// nothing selected by this call.
        /// </summary>
        private void UpdateSearchTreeNodes(String filterName)
        {
            _nodeAdvancedSearchTemplate.Nodes.Clear();
            InitAdvancedSearchTemplateNodes(_nodeAdvancedSearchTemplate);
            if (!String.IsNullOrEmpty(filterName))
            {
                SelectNodeForAdvanced(filterName);
            }
        }

        /// <summary>
        /// The same key is used for normal, selected and state images, so a node's icon does not
        /// change when it is selected.
        /// </summary>
        private void SetTreeNodeImageKey(TreeNode node, String imageKey)
        {
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
            node.StateImageKey = imageKey;
        }
        private TreeNode CreateTreeNode(String imageKey)
        {
            TreeNode result = new TreeNode();
            SetTreeNodeImageKey(result, imageKey);
            return result;
        }
        /// <summary>
        /// Levels map to depth: the two group nodes under the recommended root use the level-1
        /// image, while the roots use level 0.
        /// </summary>
        private TreeNode CreateRecommendTemplateItemsTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_1);
        }
        private TreeNode CreateStatusTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_2);
        }
        private TreeNode CreateLocalErrorTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_2);
        }
        private TreeNode CreateSearchItemTreeNode()
        {
            return CreateTreeNode(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1);
        }

        /// <summary>
        /// Builds fresh node objects with images only; their texts are set later by SetNodesText.
        /// </summary>
        void CreateAllNodes()
        {
            _nodeRecommendTemplate = CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_0);
            _nodeAdvancedSearchTemplate = CreateTreeNode(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0);

            _nodeLocalEditingStatus = CreateRecommendTemplateItemsTreeNode();
            _nodeLocalErrors = CreateRecommendTemplateItemsTreeNode();
            // Array order sets tree order, so the errors group appears above the editing-status
            // group.
            _nodesRecommendTemplate = new TreeNode[] { _nodeLocalErrors, _nodeLocalEditingStatus };

            _nodeValidationWarning = CreateTreeNode(IMG_WARNING_VALIDATION);
            _nodeValidationError = CreateTreeNode(IMG_ERROR_VALIDATION);
            _nodeDownloadError = CreateTreeNode(IMG_ERROR_DOWNLOAD);
            _nodeUploadError = CreateTreeNode(IMG_ERROR_UPLOAD);
            _nodesLocalErrors = new TreeNode[] { _nodeValidationWarning, _nodeValidationError, _nodeDownloadError, _nodeUploadError };

            _nodeEditingNew = CreateTreeNode(IMG_EDITING_NEW);
            _nodeEditingChange = CreateTreeNode(IMG_EDITING_CHANGE);
            _nodeEditingDelete = CreateTreeNode(IMG_EDITING_DELETE);
            _nodesEditing = new TreeNode[] { _nodeEditingNew, _nodeEditingChange, _nodeEditingDelete };
        }

        /// <summary>
        /// Order matters here. The nodes must exist before InitEventBind keys the dictionary.
        /// Filters are loaded in InitAdvancedSearch before InitAdvancedSearchTemplateNodes reads
        /// them. Menus are recreated before the child nodes attach them. The tree ends disabled and
        /// collapsed until a caller passes true to SetTreeViewEnable.
        /// </summary>
        public void InitNodes(TreeView treeView)
        {
            TheTreeView = treeView;
            if (TheTreeView != null)
            {
                TheTreeView.Nodes.Clear();
                AddCultureChangerEvent();
                CreateAllNodes();
                InitContextMenu();
                InitAdvancedSearch();
                InitEventHandler();

                // The image list is assigned before nodes are added, so their keys resolve.
                treeView.ImageList = _imageList;
                InitRecommendTemplateNodes(_nodeRecommendTemplate);
                InitAdvancedSearchTemplateNodes(_nodeAdvancedSearchTemplate);

                _nodeAdvancedSearchTemplate.ContextMenuStrip = _menu_Search;
                TheTreeView.Nodes.Add(_nodeRecommendTemplate);
                TheTreeView.Nodes.Add(_nodeAdvancedSearchTemplate);
                // Texts are applied after all nodes exist, because SetNodesText dereferences every
                // node field.
                SetNodesText();
                SetTreeViewEnable(false);
            }
        }
        private void InitRecommendTemplateNodes(TreeNode node)
        {
            InitErrorNodes(_nodeLocalErrors);
            InitEditingNodes(_nodeLocalEditingStatus);

            foreach (TreeNode child in _nodesRecommendTemplate)
            {
                node.Nodes.Add(child);
            }
        }
        private void InitEditingNodes(TreeNode node)
        {
            foreach (TreeNode child in _nodesEditing)
            {
                node.Nodes.Add(child);
            }
        }
        private void InitErrorNodes(TreeNode node)
        {
            foreach (TreeNode child in _nodesLocalErrors)
            {
                node.Nodes.Add(child);
            }
        }
        /// <summary>
        /// Adds one child per named filter, in dictionary key order, showing FilterName and
        /// carrying the Edit/Delete menu; with no stored filters the branch stays empty.
        /// </summary>
        private void InitAdvancedSearchTemplateNodes(TreeNode node)
        {
            System.Collections.Generic.Dictionary<FilterNameObject, System.Collections.Generic.IEnumerable<ConditionObject>> filters = BeidouFilterHelper.CustomFilter.GetNamedFilter();
            TreeNode itemNode;
            foreach (FilterNameObject filterName in filters.Keys)
            {
                itemNode = CreateSearchItemTreeNode();
                itemNode.Text = filterName.FilterName;
                itemNode.ContextMenuStrip = _menu_Search_Items;
                node.Nodes.Add(itemNode);
            }
        }
        /// <summary>
        /// Selects the first child whose text equals nodeName exactly; with no match the selection
        /// is left as it was.
        /// </summary>
        public void SelectNodeForAdvanced(String nodeName)
        {
            if (_nodeAdvancedSearchTemplate.Nodes == null || _nodeAdvancedSearchTemplate.Nodes.Count == 0)
            {
                return;
            }

            IgnoreSelectEvent = true;
            foreach (TreeNode item in _nodeAdvancedSearchTemplate.Nodes)
            {
                if (item.Text.Equals(nodeName))
                {
                    // This raises AfterSelect, but that handler skips saved-search children, so
                    // selecting by name does not run the search.
                    TheTreeView.SelectedNode = item;
                    break;
                }
            }
            IgnoreSelectEvent = false;
        }

        /// <summary>
        /// Bindings are built before the event handlers are attached, so no event can look up a
        /// node in an empty dictionary.
        /// </summary>
        private void InitEventHandler()
        {
            InitEventBind();

            TheTreeView.AfterSelect += TheTreeView_AfterSelect;
            TheTreeView.NodeMouseClick += TheTreeView_NodeMouseClick;
        }

        /// <summary>
        /// Any node outside the saved-search root and its direct children counts as a recommended
        /// node here.
        /// </summary>
        private bool IsRecommendTemplateItemTreeNode(TreeNode node)
        {
            return !IsAdvancedSearchTemplateItemTreeNode(node);
        }
        private bool IsAdvancedSearchTemplateItemTreeNode(TreeNode node)
        {
            return (node == _nodeAdvancedSearchTemplate || _nodeAdvancedSearchTemplate.Nodes.Contains(node));
        }
        private bool IsAdvancedSearchSubItemTreeNode(TreeNode node)
        {
            return (_nodeAdvancedSearchTemplate.Nodes.Contains(node));
        }

        /// <summary>
        /// On a first left-click on a recommended node, NodeMouseClick does nothing, since the node
        /// is not yet selected, and this handler runs its binding. Saved-search children are
        /// skipped here because NodeMouseClick already runs them, and programmatic or right-click
        /// selection of them would otherwise start a search.
        /// </summary>
        private void TheTreeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            if (!IsAdvancedSearchSubItemTreeNode(e.Node))
            {
                InvokeNodeBindEventHandler(e.Node);
            }
        }

        /// <summary>
        /// The recommended node whose handler ran last; it is reset to null when a saved search
        /// runs.
        /// </summary>
        private TreeNode _currentSelectedRecommendItem = null;

        /// <summary>
        /// Saved-search children run their named search. Other nodes run their dictionary handler
        /// if bound, such as the two group nodes, their children and the search root. Unbound
        /// nodes, such as the recommended root, do nothing.
        /// </summary>
        private void InvokeNodeBindEventHandler(TreeNode node)
        {
            if (_nodeAdvancedSearchTemplate.Nodes.Contains(node))
            {
                _currentSelectedRecommendItem = null;
                DoAdvanceSearch(node);
                return;
            }
            else if (_dicEventBind.ContainsKey(node))
            {
                _currentSelectedRecommendItem = node;
                _dicEventBind[node].Invoke(node);
                // FullPath joins node texts with the tree's PathSeparator, so these literals match
                // only when the node texts equal them; otherwise no trace call is made.
                String fullPath = node.FullPath;
                if (fullPath == "推荐模板\\有错误的物料\\验证警告")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2550);
                }
                else if (fullPath == "推荐模板\\有错误的物料\\验证错误")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2551);
                }
                else if (fullPath == "推荐模板\\有错误的物料\\下载错误")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2553);
                }
                else if (fullPath == "推荐模板\\有错误的物料\\上传错误")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2552);

                }
                // This chain is independent of the one above; a path can match at most one literal
                // across both.
                if (fullPath == "推荐模板\\本地未发布更改\\新增")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2554);
                }
                else if (fullPath == "推荐模板\\本地未发布更改\\更改")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2556);
                }
                else if (fullPath == "推荐模板\\本地未发布更改\\删除")
                {
                    TraceUtils.GetInstance().TraceClickActionMain(2555);
                }
            }
        }

        /// <summary>
        /// True only when the clicked node is already selected and is not one of the two roots.
        /// This lets a re-click rerun a search, because AfterSelect does not fire when the
        /// selection does not change.
        /// </summary>
        private bool CheckReSelectSameTreeNode(TreeNode node)
        {
            return TheTreeView.SelectedNode == node && node != _nodeRecommendTemplate && node != _nodeAdvancedSearchTemplate;
        }

        /// <summary>
        /// On the branch root it refreshes the Add item; on a saved-search child it records that
        /// node as the context target. It returns false for every other node, so their selection is
        /// left alone.
        /// </summary>
        private bool CheckAdvancedSearchRightButtonClick(TreeNode node)
        {
            if (node == _nodeAdvancedSearchTemplate)
            {
                UpdateMenuSearch();
            }
            else if (_nodeAdvancedSearchTemplate.Nodes.Contains(node))
            {
                _currentContextSearchItem = node;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Left-clicks rerun the already-selected node or run a saved search; right-clicks on the
        /// search branch select the node, which also routes the root through AfterSelect.
        /// </summary>
        private void TheTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (IgnoreSelectEvent)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (CheckReSelectSameTreeNode(e.Node))
                {
                    InvokeNodeBindEventHandler(e.Node);
                }
                else if (IsAdvancedSearchSubItemTreeNode(e.Node))
                {
                    InvokeNodeBindEventHandler(e.Node);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (CheckAdvancedSearchRightButtonClick(e.Node))
                {
                    TheTreeView.SelectedNode = e.Node;
                }
            }
        }

        /// <summary>
        /// Filters are loaded before the tree reads them. The subscription keeps the saved-search
        /// branch in sync when the advanced service reports an edit.
        /// </summary>
        private void InitAdvancedSearch()
        {
            BeidouFilterHelper.LoadFilter();
            BeidouFilterServiceContainer.Intance.AdvancedService.UpdateEditorGPS += UpdateSearchTreeNodes;
        }

        /// <summary>
        /// Clearing first lets InitNodes run again with new node objects; Dictionary.Add throws on
        /// a duplicate key, so stale keys would otherwise make rebinding fail.
        /// </summary>
        private void InitEventBind()
        {
            _dicEventBind.Clear();

            _dicEventBind.Add(_nodeLocalErrors, DoRecommendErrorsSearch);
            foreach (TreeNode item in _nodesLocalErrors)
            {
                _dicEventBind.Add(item, DoRecommendErrorsSearch);
            }

            _dicEventBind.Add(_nodeLocalEditingStatus, DoRecommendLocalStatusSearch);
            foreach (TreeNode item in _nodesEditing)
            {
                _dicEventBind.Add(item, DoRecommendLocalStatusSearch);
            }

            // The search root is bound so that selecting or re-clicking it expands it.
            _dicEventBind.Add(_nodeAdvancedSearchTemplate, DoAdvancedSearchTemplate);
      
        }

        /// <summary>
        /// Bound only to the saved-search root; any other node passed in throws. It expands the
        /// root only when it is collapsed and has children.
        /// </summary>
        void DoAdvancedSearchTemplate(TreeNode node)
        {
            if (node != _nodeAdvancedSearchTemplate)
            {
                throw new ArgumentException("高级搜索模板 节点的事件绑定出错");
            }
            if (!node.IsExpanded)
            {
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// Runs the named search through the advanced filter service, passing the node text and
        /// false as arguments.
        /// </summary>
        private void DoAdvanceSearch(TreeNode node)
        {
            BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).Search(new Object[] { node.Text,false });
        }

        /// <summary>
        /// Prefixes the given text with the localized status label.
        /// </summary>
        private String GenerateStatusText(String text)
        {
            return SR.FilterItem_Recommend_Status + text;
        }


        /// <summary>
        /// The group node gets one condition listing all four LocalState values, and each child
        /// gets a single one, for example the validation-error child gives LocalState MiddleLike
        /// [8]. The filter is named after the node's current text.
        /// </summary>
        private void DoRecommendErrorsSearch(TreeNode node)
        {
            String filterName = node.Text;

            FilterTemplateType templateType = FilterTemplateType.RecommendAll;

            System.Collections.Generic.List<ConditionObject> conditions = new System.Collections.Generic.List<ConditionObject>();
            ConditionObject condition = null;
            if (node == _nodeLocalErrors)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.DataType,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>()
                            {
                                4,
                                8,
                                16,
                                32
                            }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeValidationWarning)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.DataType,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                4
                            }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeValidationError)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.DataType,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                8
                            }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeDownloadError)
            {
                // Download and upload errors take their value type and property name from
                // BeidouConditionObject.ValidationStatus rather than from literals.
                condition = new ConditionObject()
                {
                    ValueObjectType = BeidouConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = BeidouConditionObject.ValidationStatus.FieldObject.Value,
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                16
                            }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeUploadError)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = BeidouConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = BeidouConditionObject.ValidationStatus.FieldObject.Value,
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                32
                            }
                };
                conditions.Add(condition);
            }
            // Only a node that produced a condition replaces the active filter; an unmatched node
            // leaves it unchanged.
            if (conditions.Count() > 0)
            {
                AdvancedFilter filter = new AdvancedFilter();
                filter.TemplateType = templateType;
                filter.Name = filterName;
                filter.Conditions = conditions;
                BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).Set(filter);
            }
        }
        /// <summary>
        /// The editing group node matches every item whose LocalStatus is not Unchanged, while each
        /// child matches one status. The filter is named after the node text and set only when a
        /// condition was built.
        /// </summary>
        private void DoRecommendLocalStatusSearch(TreeNode node)
        {
            String filterName = node.Text;

            FilterTemplateType templateType = FilterTemplateType.RecommendAll;

            System.Collections.Generic.List<ConditionObject> conditions = new System.Collections.Generic.List<ConditionObject>();
            ConditionObject condition = null;

            if (node == _nodeLocalEditingStatus)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Status,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.NotEqual,
                    Value = new System.Collections.Generic.List<object>(){
                                SEMObjectStatus.Unchanged
                            }
                };
            }
            else if (node == _nodeEditingNew)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Status,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                SEMObjectStatus.New
                            }
                };
            }
            else if (node == _nodeEditingChange)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Status,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                SEMObjectStatus.Changed
                            }
                };
            }
            else if (node == _nodeEditingDelete)
            {
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Status,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.MiddleLike,
                    Value = new System.Collections.Generic.List<object>(){
                                SEMObjectStatus.Deleted
                            }
                };
            }
            // Unlike DoRecommendErrorsSearch, the condition is added here once, after the
            // branches; it stays null for a node not listed.
            if (condition != null)
            {
                conditions.Add(condition);
            }
            if (conditions.Count() > 0)
            {
                AdvancedFilter filter = new AdvancedFilter();
                filter.TemplateType = templateType;
                filter.Name = filterName;
                filter.Conditions = conditions;
                BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).Set(filter);
            }
        }
    }
}
