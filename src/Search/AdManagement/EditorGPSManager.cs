/*
 * Builds and drives a two-root navigation tree for an editor. The first root holds a fixed set of
 * recommended filter templates, and the second holds the user's saved advanced-search templates.
 * InitNodes creates every node and binds each recommended node to a handler that turns the
 * selection into ConditionObject lists for FilterManager.Instance.SetAdvanceFilter. It then fills
 * the second root from FilterHelper's named filters. AfterSelect and NodeMouseClick both route
 * into InvokeNodeBindEventHandler, and right-clicks on the search root or its items open menus to
 * add, edit or delete templates. A culture-change subscription rewrites all texts, and
 * FilterManager's UpdateEditorGPS event rebuilds the saved-template list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;
using TraceManage = GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 管理回显GPS树菜单
    /// </summary>
    public class EditorGPSManager
    {
        #region 单例

        /// <summary>
        /// InitImages runs first because InitContextMenu assigns the loaded icons to the menu
        /// items; the node tree itself is not built until InitNodes receives a TreeView.
        /// </summary>
        public EditorGPSManager() { InitImages(); InitContextMenu(); }

        /// <summary>
        /// Lazily creates the shared instance with double-checked locking: the outer null test
        /// skips the lock once the instance exists, and the inner test under instanceLock stops two
        /// threads that both saw null from each constructing one.
        /// </summary>
        public static EditorGPSManager Manager
        {
            get
            {
                if (s_instance == null)
                {
                    lock (instanceLock)
                    {
                        if (s_instance == null)
                            s_instance = new EditorGPSManager();
                    }
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Holds the instance handed out by Manager; instanceLock is only used to serialise its
        /// first creation.
        /// </summary>
        private static EditorGPSManager s_instance = null;
        private static object instanceLock = new object();
        #endregion

        #region 图标Key
        /// <summary>
        /// Keys under which InitImages stores the icons in _imageList; nodes keep only these keys,
        /// so the strings here and in InitImages must stay identical.
        /// </summary>
        const string IMG_RECOMMEND_TEMPLATE_LEVEL_0 = "IMG_RECOMMEND_TEMPLATE_LEVEL_0";
        const string IMG_RECOMMEND_TEMPLATE_LEVEL_1 = "IMG_RECOMMEND_TEMPLATE_LEVEL_1";
        const string IMG_RECOMMEND_TEMPLATE_LEVEL_2 = "IMG_RECOMMEND_TEMPLATE_LEVEL_2";

        const string IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0 = "IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0";
        const string IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1 = "IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1";

        const string IMG_ERROR_VALIDATION = "IMG_ERROR_VALIDATION";
        const string IMG_ERROR_DOWNLOAD = "IMG_ERROR_DOWNLOAD";
        const string IMG_ERROR_UPLOAD = "IMG_ERROR_UPLOAD";
        const string IMG_EDITING_NEW = "IMG_EDITING_NEW";
        const string IMG_EDITING_CHANGE = "IMG_EDITING_CHANGE";
        const string IMG_EDITING_DELETE = "IMG_EDITING_DELETE";

        /// <summary>
        /// Number of saved advanced-search templates at which UpdateMenuSearch disables the Add
        /// item; the test is inequality, so with 7 children Add stays enabled and with 8 it is
        /// disabled.
        /// </summary>
        const int MaxSearchItemCount = 8;

        /// <summary>
        /// Built once in InitImages and assigned to the TreeView in InitNodes; the three
        /// search-item images are kept apart because they go on menu items, not nodes.
        /// </summary>
        ImageList _imageList;
        Image _img_search_add = null;
        Image _img_search_edit = null;
        Image _img_search_delete = null;

        #endregion

        #region 菜单属性
        /// <summary>
        /// _menu_Search is attached to the advanced-search root and holds only Add;
        /// _menu_Search_Items is attached to every saved template node and holds Edit and Delete.
        /// </summary>
        SageContextMenuStrip _menu_Search = null;   //高级搜索的菜单 
        SageContextMenuStrip _menu_Search_Items = null;   //高级搜索项的菜单 

        ToolStripMenuItem _mi_Search_Add = null;
        ToolStripMenuItem _mi_Search_Edit = null;
        ToolStripMenuItem _mi_Search_Delete = null;
        #endregion

        #region 回显树属性

        /// <summary>
        /// Set by InitNodes; most members dereference it without a check, so they rely on InitNodes
        /// having received a non-null view, while SetTreeViewEnable and SelectDuplicateKeywords
        /// test for null themselves.
        /// </summary>
        public TreeView TheTreeView { get; set; }

        TreeNode _nodeRecommendTemplate = null;         //推荐模板 节点
        TreeNode _nodeAdvancedSearchTemplate = null;     //搜索模板 节点


        TreeNode _nodeQualityScore = null;      //质量度 节点
        TreeNode _nodeStatus = null;            //状态节点
        TreeNode _nodeLocalErrors = null;       //有错误的物料 节点
        TreeNode _nodeLocalEditingStatus = null;    //本地未发布的更改 
        TreeNode _nodeDuplicateKeywords = null;     //重复关键词
        TreeNode _nodeCreativesWithoutWildcards = null; //不含通配符的创意

        /// <summary>
        /// Array order is display order under the recommend root, which is not the order in which
        /// CreateAllNodes creates these nodes.
        /// </summary>
        TreeNode[] _nodesRecommendTemplate = null;

        TreeNode _nodeStar_1 = null;            //1星节点
        TreeNode _nodeStar_2 = null;            //2星节点
        TreeNode _nodeStar_3 = null;            //3星节点
        TreeNode _nodeMobileStar_1 = null;      //移动1星节点
        TreeNode _nodeMobileStar_2 = null;      //移动2星节点
        TreeNode _nodeMobileStar_3 = null;      //移动3星节点

        /// <summary>
        /// Besides giving display order, UpdateFilterName checks membership here to decide whether
        /// the quality prefix applies to the active filter name.
        /// </summary>
        TreeNode[] _nodesQuality = null;


        TreeNode _nodePaused = null;
        TreeNode _nodeDisapproved = null;
        TreeNode _nodeMobileURLDisapproved = null;
        TreeNode _nodeUnderReview = null;
        TreeNode _nodeLowSearchVolume = null;
        TreeNode _nodePCInvalidSearch = null;
        TreeNode _nodeMobileInvalidSearch = null;
        TreeNode _nodeInvalidSearch = null;
        TreeNode _nodePending = null;
        TreeNode _nodeBudgetLimited = null;

        /// <summary>
        /// Display order of the status leaves; UpdateFilterName also checks membership here to
        /// decide whether the status prefix applies.
        /// </summary>
        TreeNode[] _nodesStatus = null;

        TreeNode _nodeValidationError = null;
        TreeNode _nodeDownloadError = null;
        TreeNode _nodeUploadError = null;

        /// <summary>
        /// Leaves under _nodeLocalErrors, in display order; InitEventBind binds each of them to
        /// DoRecommendErrorsSearch.
        /// </summary>
        TreeNode[] _nodesLocalErrors = null;

        TreeNode _nodeEditingNew = null;
        TreeNode _nodeEditingChange = null;
        TreeNode _nodeEditingDelete = null;

        /// <summary>
        /// Leaves under _nodeLocalEditingStatus, in display order; InitEventBind binds each of them
        /// to DoRecommendLocalStatusSearch.
        /// </summary>
        TreeNode[] _nodesEditing = null;


        /// <summary>
        /// Maps each clickable recommend node, plus the advanced-search root, to the method that
        /// runs its search. It is keyed by node reference, so InitEventBind must refill it whenever
        /// CreateAllNodes replaces the nodes. Nodes absent from it, such as the recommend root and
        /// the quality and status category nodes, run nothing when selected.
        /// </summary>
        private Dictionary<TreeNode,Action< TreeNode>> _nodeSearchHandlers = new Dictionary<TreeNode, Action<TreeNode>>();

        /// <summary>
        /// Set when a registered node's handler runs and cleared when a saved template runs, so
        /// that UpdateFilterName knows which name to re-localise after a culture change.
        /// </summary>
        TreeNode _currentSelectedRecommendItem = null;          //记录当前用户的选择
        /// <summary>
        /// Set on a right-click of a saved template node; Edit and Delete act on it, and Delete
        /// resets it to null after removing the node.
        /// </summary>
        TreeNode _currentContextSearchItem = null;       //记录当前右键的搜索项
        #endregion
        #region 初始化

        /// <summary>
        /// Called from InitNodes just before CreateAllNodes, so the nodes that
        /// CultureChangedHandler rewrites are created within the same call.
        /// </summary>
        private void AddCultureChangerEvent()
        {
            GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        private void RemoveCultureChangerEvent()
        {
            GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Re-reads every visible string from SR in the new culture: node texts, menu texts, then
        /// the filter name shown at the top. UpdateFilterName must come after SetNodesText because
        /// it builds the name from the node's refreshed Text.
        /// </summary>
        private void CultureChangedHandler(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            SetNodesText();
            SetContextMenuText();
            UpdateFilterName();
        }

        /// <summary>
        /// 设置节点文本
        /// </summary>
        private void SetNodesText()
        {
            // Every node field is dereferenced, so CreateAllNodes must have run first. Saved
            // advanced-search items are not touched, since their text is the stored filter name.
            _nodeRecommendTemplate.Text = SR.GPS_Recommend_Template;
            _nodeAdvancedSearchTemplate.Text = SR.GPS_Advanced_Search_Template;
            _nodeQualityScore.Text = SR.GPS_Quality_Score;
            _nodeStatus.Text = SR.GPS_Status;
            _nodeLocalEditingStatus.Text = SR.GPS_Local_Editing_Status;
            _nodeLocalErrors.Text = SR.GPS_Local_Errors;
            _nodeDuplicateKeywords.Text = SR.GPS_Duplicate_Keywords; 
            _nodeCreativesWithoutWildcards.Text = SR.GPS_CreativesWithoutWildcards;

            _nodeStar_1.Text = SR.GPS_PC_QUALITY_1;
            _nodeStar_2.Text = SR.GPS_PC_QUALITY_2;
            _nodeStar_3.Text = SR.GPS_PC_QUALITY_3;
            _nodeMobileStar_1.Text = SR.GPS_MOBILE_QUALITY_1;
            _nodeMobileStar_2.Text = SR.GPS_MOBILE_QUALITY_2;
            _nodeMobileStar_3.Text = SR.GPS_MOBILE_QUALITY_3;

            _nodeDisapproved.Text = SR.GPS_Status_Disapproved;
            _nodePaused.Text = SR.GPS_Status_Paused;
            _nodePCInvalidSearch.Text = SR.GPS_Status_PC_Invalid_Search;
            _nodeMobileInvalidSearch.Text = SR.GPS_Status_Mobile_Invalid_Search;
            _nodeInvalidSearch.Text = SR.GPS_Status_Invalid_Search;
            _nodeUnderReview.Text = SR.GPS_Status_Under_Review;
            _nodePending.Text = SR.GPS_Status_Pending;
            _nodeLowSearchVolume.Text = SR.GPS_Status_Low_Search_Volum;
            _nodeBudgetLimited.Text = SR.GPS_Status_Buget_Limited;
            _nodeMobileURLDisapproved.Text = SR.GPS_Status_MobileURLDisapproved;

            _nodeValidationError.Text = SR.GPS_Validation_Error;
            _nodeDownloadError.Text = SR.GPS_Download_Error;
            _nodeUploadError.Text = SR.GPS_Update_Error;


            _nodeEditingNew.Text = SR.GPS_Editing_New;
            _nodeEditingChange.Text = SR.GPS_Editing_Change;
            _nodeEditingDelete.Text = SR.GPS_Editing_Delete;
        }

        /// <summary>
        /// 设置上下文菜单文本
        /// </summary>
        private void SetContextMenuText()
        {
            // Also called from CultureChangedHandler, so menu items follow the current culture
            // like the nodes do.
            _mi_Search_Add.Text = SR.GPS_Search_Add;
            _mi_Search_Edit.Text = SR.GPS_Search_Edit;
            _mi_Search_Delete.Text = SR.GPS_Search_Delete;

        }

        /// <summary>
        /// 更新顶部Filter菜单的名字
        /// </summary>
        private void UpdateFilterName()
        {
            // Rebuilds the name the same way the handler built it at selection time. Quality and
            // status nodes get their prefix through GenerateQualityText or GenerateStatusText, and
            // all other nodes use the bare text, as their handlers do. Nothing is renamed when a
            // saved template ran last, because InvokeNodeBindEventHandler cleared the field then.
            if (_currentSelectedRecommendItem != null)
            {
                string name = _currentSelectedRecommendItem.Text;
                if (_nodesQuality.Contains(_currentSelectedRecommendItem))
                {
                    name = GenerateQualityText(name);
                }
                else if (_nodesStatus.Contains(_currentSelectedRecommendItem))
                {
                    name = GenerateStatusText(name);
                }

                FilterManager.Instance.SetRecommendTemplateName(name);
            }
        }


        /// <summary>
        /// 初始化图片
        /// </summary>
        private void InitImages()
        {
            //加载图片资源  0：一级  1：二级  2：三级
            //推荐模板图片
            var theme = PresentationServiceContainer.GetService<GarveRel.Search.Presentation.ThemeService>().RuntimeTheme;
            // Every icon comes from the runtime theme at 16 pixels. Level 0 goes to the two roots
            // and level 1 to recommend categories and saved templates. Level 2 goes to the quality
            // and status leaves, as the Create*TreeNode helpers apply them.
            Image img_recommend_template_0 = theme.GetPixel16Image("GPS_Recommend_Level_0.png");
            Image img_recommend_template_1 = theme.GetPixel16Image("GPS_Recommend_Level_1.png");
            Image img_recommend_template_2 = theme.GetPixel16Image("GPS_Recommend_Level_2.png");
            //搜索模板图片
            Image img_search_template_0 = theme.GetPixel16Image("GPS_Search_Level_0.png");
            Image img_search_template_1 = theme.GetPixel16Image("GPS_Search_Level_1.png"); 
            //错误图片
            Image img_error_validation = theme.GetPixel16Image("Error_16.png");
            Image img_error_download = theme.GetPixel16Image("Download_Error_16.png"); 
            Image img_error_upload = theme.GetPixel16Image("Upload_Error_16.png"); 
            //本地编辑图片
            Image img_new = theme.GetPixel16Image("New_16.png"); 
            Image img_changed = theme.GetPixel16Image("Changed_16.png"); 
            Image img_delete = theme.GetPixel16Image("Delete_16.png"); 


            // Keyed adds let nodes refer to icons by ImageKey, so the add order below has no
            // effect on which icon a node shows.
            _imageList = new ImageList();

            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_0, img_recommend_template_0);
            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_1, img_recommend_template_1);
            _imageList.Images.Add(IMG_RECOMMEND_TEMPLATE_LEVEL_2, img_recommend_template_2);

            _imageList.Images.Add(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0, img_search_template_0);
            _imageList.Images.Add(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1, img_search_template_1);

            _imageList.Images.Add(IMG_ERROR_VALIDATION, img_error_validation);
            _imageList.Images.Add(IMG_ERROR_DOWNLOAD, img_error_download);
            _imageList.Images.Add(IMG_ERROR_UPLOAD, img_error_upload);

            _imageList.Images.Add(IMG_EDITING_NEW, img_new);
            _imageList.Images.Add(IMG_EDITING_CHANGE, img_changed);
            _imageList.Images.Add(IMG_EDITING_DELETE, img_delete);

            //搜索项菜单图片
            _img_search_add = theme.GetPixel16Image("GPS_Search_Item_Add.png");
            _img_search_edit = theme.GetPixel16Image("GPS_Search_Item_Edit.png");
            _img_search_delete = theme.GetPixel16Image("GPS_Search_Item_Del.png");
        }

        /// <summary>
        /// 初始化上下文菜单
        /// </summary>
        private void InitContextMenu()
        {
            // Creates fresh menus and items on each call. InitNodes calls this again after the
            // constructor has, and the menus created by that later call are the ones attached to
            // nodes.
            _menu_Search = new SageContextMenuStrip();
            _menu_Search.StyleName = "EditorContextMenu";
            _menu_Search_Items = new SageContextMenuStrip();
            _menu_Search_Items.StyleName = "EditorContextMenu";

            _mi_Search_Add = new ToolStripMenuItem();
            _mi_Search_Edit = new ToolStripMenuItem();
            _mi_Search_Delete = new ToolStripMenuItem();

            _mi_Search_Add.Image = _img_search_add; 
            _mi_Search_Edit.Image = _img_search_edit; 
            _mi_Search_Delete.Image = _img_search_delete; 
          

            _mi_Search_Add.Click += new EventHandler(Search_Add_Item_Click);
            _mi_Search_Edit.Click += new EventHandler(Search_Edit_Item_Click);
            _mi_Search_Delete.Click += new EventHandler(Search_Delete_Item_Click);

            // Fills item texts before the items are added to the menus; the same method reruns on
            // culture change.
            SetContextMenuText();

            _menu_Search.Items.Add(_mi_Search_Add);
            _menu_Search_Items.Items.Add(_mi_Search_Edit);
            _menu_Search_Items.Items.Add(_mi_Search_Delete);

        }

        /// <summary>
        /// 根据当前高级搜索模板的数量调整菜单状态
        /// </summary>
        private void UpdateMenuSearch()
        {
            // Refreshed on each right-click of the advanced-search root, so the state reflects the
            // current child count. For example, after a template is added elsewhere and the list
            // is rebuilt to 8, the next right-click shows Add disabled.
            _mi_Search_Add.Enabled = _nodeAdvancedSearchTemplate.Nodes.Count != MaxSearchItemCount;
        }

        private void Search_Add_Item_Click(object sender, EventArgs e)
        {
            // An empty name starts a new advanced search rather than opening an existing one; the
            // tree then scrolls so the advanced-search root is the top visible node.
            FilterManager.Instance.Begin_AdvancedSearch(string.Empty);
            TheTreeView.TopNode = _nodeAdvancedSearchTemplate;


        }

        private void Search_Edit_Item_Click(object sender, EventArgs e)
        {
            if (_currentContextSearchItem != null)
            {
                // The template is identified to FilterManager by the node text, which
                // InitAdvancedSearchTemplateNodes set from the saved filter name.
                FilterManager.Instance.Begin_AdvancedSearch(_currentContextSearchItem.Text);
                TheTreeView.TopNode = _nodeAdvancedSearchTemplate;
            }
        }

        private void Search_Delete_Item_Click(object sender, EventArgs e)
        {
            if (_currentContextSearchItem != null)
            {
                // Nothing happens unless the user answers Yes; the prompt text is built from the
                // template name.
                if (SageMessageBox.Show(SR.GPS_Remove_Search_Template(_currentContextSearchItem.Text), SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // Runs only when the deleted template is the selected node. If it is also the
                    // named template FilterManager reports as current, the advanced filter is
                    // cleared first. Selection then moves to the root, which raises AfterSelect
                    // and runs DoAdvancedSearchTemplate on the root.
                    if (_currentContextSearchItem == TheTreeView.SelectedNode)
                    {
                        string filterName = string.Empty;
                        if (FilterManager.Instance.TryGetNamedTemplateName(out filterName))
                        {
                            if (_currentContextSearchItem.Text == filterName)
                            {
                                FilterManager.Instance.ClearAdvanceFilter(true);
                            }
                        }

                        TheTreeView.SelectedNode = _nodeAdvancedSearchTemplate;
                    }

                    // The stored filter is found by the node text and removed and saved before the
                    // node is detached, so the saved set and the tree list the same names
                    // afterwards.
                    FilterHelper.CustomFilter.RemoveNamedFilter(_currentContextSearchItem.Text);
                    FilterHelper.SaveFilter();
                    _currentContextSearchItem.Remove();
                    _currentContextSearchItem = null;
                }
            }
        }

        /// <summary>
        /// 更新高级搜索的树节点
        /// 目前没做其他的优化，全部清除，重新生成
        /// </summary>
        private void UpdateSearchTreeNodes()
        {
            // Clearing first stops names from being listed twice, since
            // InitAdvancedSearchTemplateNodes adds one node per saved filter without checking what
            // is already there.
            _nodeAdvancedSearchTemplate.Nodes.Clear();
            InitAdvancedSearchTemplateNodes(_nodeAdvancedSearchTemplate);
        }

        /// <summary>
        /// Giving the selected key the same value keeps the icon unchanged when the node is
        /// selected.
        /// </summary>
        private void SetTreeNodeImageKey(TreeNode node, string imageKey)
        {
            //全部设置成与ImageKey相同
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
            node.StateImageKey = imageKey;
        }

        private TreeNode CreateTreeNode(string imageKey)
        {
            TreeNode node = new TreeNode();
            SetTreeNodeImageKey(node, imageKey);
            return node;
        }

        /// <summary>
        /// Recommend category nodes such as quality, status, local errors and local editing all
        /// share the level-1 recommend icon.
        /// </summary>
        private TreeNode CreateRecommendTemplateItemsTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_1);
        }

        /// <summary>
        /// Status and quality leaves share the level-2 icon; the error and editing leaves get their
        /// own icons, set directly in CreateAllNodes.
        /// </summary>
        private TreeNode CreateStatusTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_2);
        }

        private TreeNode CreateQualityTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_2);
        }

        private TreeNode CreateLocalErrorTreeNode()
        {
            return CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_2);
        }

        /// <summary>
        /// Used for every saved advanced-search template in InitAdvancedSearchTemplateNodes.
        /// </summary>
        private TreeNode CreateSearchItemTreeNode()
        {
            return CreateTreeNode(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_1);
        }

        /// <summary>
        /// Creates new node objects on every call and groups them into the arrays later steps read.
        /// InitRecommendTemplateNodes attaches them, InitEventBind keys handlers by them, and
        /// UpdateFilterName checks membership. Texts stay empty here until SetNodesText fills them.
        /// </summary>
        private void CreateAllNodes()
        {
            _nodeRecommendTemplate = CreateTreeNode(IMG_RECOMMEND_TEMPLATE_LEVEL_0);
            _nodeAdvancedSearchTemplate = CreateTreeNode(IMG_ADVANCED_SEARCH_TAMPLATE_LEVEL_0);

            _nodeQualityScore = CreateRecommendTemplateItemsTreeNode();
            _nodeStatus = CreateRecommendTemplateItemsTreeNode();
            _nodeLocalEditingStatus = CreateRecommendTemplateItemsTreeNode();
            _nodeLocalErrors = CreateRecommendTemplateItemsTreeNode();
            _nodeDuplicateKeywords = CreateRecommendTemplateItemsTreeNode();
            _nodeCreativesWithoutWildcards = CreateRecommendTemplateItemsTreeNode();

            // _nodeLocalErrors comes before _nodeLocalEditingStatus in this array, so the tree
            // shows them in that order although their fields are created the other way round.
            _nodesRecommendTemplate = new TreeNode[] { _nodeQualityScore, _nodeStatus, _nodeLocalErrors, _nodeLocalEditingStatus, _nodeDuplicateKeywords, _nodeCreativesWithoutWildcards };

            _nodeStar_1 = CreateQualityTreeNode();
            _nodeStar_2 = CreateQualityTreeNode();
            _nodeStar_3 = CreateQualityTreeNode();
            _nodeMobileStar_1 = CreateQualityTreeNode();
            _nodeMobileStar_2 = CreateQualityTreeNode();
            _nodeMobileStar_3 = CreateQualityTreeNode();


            _nodesQuality = new TreeNode[] { _nodeStar_1, _nodeStar_2, _nodeStar_3, _nodeMobileStar_1, _nodeMobileStar_2, _nodeMobileStar_3 };

            _nodeDisapproved = CreateStatusTreeNode();
            _nodePaused = CreateStatusTreeNode();
            _nodeInvalidSearch = CreateStatusTreeNode();
            _nodePCInvalidSearch = CreateStatusTreeNode();
            _nodeMobileInvalidSearch = CreateStatusTreeNode();
            _nodeUnderReview = CreateStatusTreeNode();
            _nodePending = CreateStatusTreeNode();
            _nodeLowSearchVolume = CreateStatusTreeNode();
            _nodeBudgetLimited = CreateStatusTreeNode();
            _nodeMobileURLDisapproved = CreateStatusTreeNode();

            // Paused is listed first here although Disapproved is created first; this array, not
            // creation order, decides the order shown under the status category.
            _nodesStatus = new TreeNode[] { _nodePaused, _nodeDisapproved, _nodeMobileURLDisapproved, _nodeUnderReview, _nodeLowSearchVolume, _nodePCInvalidSearch, _nodeMobileInvalidSearch, _nodeInvalidSearch, _nodePending, _nodeBudgetLimited };


            _nodeValidationError = CreateTreeNode(IMG_ERROR_VALIDATION);
            _nodeDownloadError = CreateTreeNode(IMG_ERROR_DOWNLOAD);
            _nodeUploadError = CreateTreeNode(IMG_ERROR_UPLOAD);

            _nodesLocalErrors = new TreeNode[] { _nodeValidationError, _nodeDownloadError, _nodeUploadError };


            _nodeEditingNew = CreateTreeNode(IMG_EDITING_NEW);
            _nodeEditingChange = CreateTreeNode(IMG_EDITING_CHANGE);
            _nodeEditingDelete = CreateTreeNode(IMG_EDITING_DELETE);

            _nodesEditing = new TreeNode[] { _nodeEditingNew, _nodeEditingChange, _nodeEditingDelete };
        }

        /// <summary>
        /// 初始化节点树
        /// </summary>
        public void InitNodes(TreeView treeView)
        {
            // A null view leaves TheTreeView null and builds nothing, so the later calls that
            // guard on TheTreeView also do nothing.
            TheTreeView = treeView;
            if (TheTreeView != null)
            {
                // Existing roots are dropped before the fresh set from CreateAllNodes is added, so
                // the tree is rebuilt rather than appended to.
                TheTreeView.Nodes.Clear();

                AddCultureChangerEvent();
                // CreateAllNodes must precede InitEventHandler, which keys handlers by these node
                // objects. InitContextMenu must precede InitAdvancedSearchTemplateNodes, which
                // attaches _menu_Search_Items to each saved template.
                CreateAllNodes();
                InitContextMenu();

                //高级搜索
                InitAdvancedSearch();

                //事件
                InitEventHandler();

                // Nodes carry only ImageKey strings; this list is where the tree looks those keys
                // up.
                treeView.ImageList = _imageList;


                //设置节点

                InitRecommendTemplateNodes(_nodeRecommendTemplate);
                InitAdvancedSearchTemplateNodes(_nodeAdvancedSearchTemplate);


                // Only the root gets the Add menu; its children already received the Edit and
                // Delete menu in InitAdvancedSearchTemplateNodes.
                _nodeAdvancedSearchTemplate.ContextMenuStrip = _menu_Search;

                TheTreeView.Nodes.Add(_nodeRecommendTemplate);
                TheTreeView.Nodes.Add(_nodeAdvancedSearchTemplate);

                // Saved template nodes already have their filter names, so only the fixed
                // recommend nodes and the roots need text here.
                SetNodesText();


                // The tree starts disabled and collapsed; a caller has to enable it with
                // SetTreeViewEnable(true) before the user can click anything.
                SetTreeViewEnable(false);


            }
        }

        /// <summary>
        /// 设置回显树是否为可点击状态
        /// </summary>
        /// <param name="enabled"></param>
        public void SetTreeViewEnable(bool enabled)
        {
            if (TheTreeView != null)
            {
                // Disabling the view also blocks clicks, so no handler runs while it is off.
                TheTreeView.Enabled = enabled;
                if (enabled)
                {
                    // Collapse(false) also collapses every descendant, so after the two Expand
                    // calls only the category level is visible, with each category folded. The
                    // recommend root is then scrolled to the top.
                    _nodeRecommendTemplate.Collapse(false);
                    _nodeAdvancedSearchTemplate.Collapse(false);
                    _nodeRecommendTemplate.Expand();
                    _nodeAdvancedSearchTemplate.Expand();
                    TheTreeView.TopNode = _nodeRecommendTemplate;
                }
                else
                {
                    _nodeRecommendTemplate.Collapse();
                    _nodeAdvancedSearchTemplate.Collapse();
                }
            }
        }

        /// <summary>
        /// 选择并触发搜索重复关键字
        /// </summary>
        public void SelectDuplicateKeywords()
        {
            if (TheTreeView != null && _nodeDuplicateKeywords!=null)
            {
                // Clearing first makes the next assignment a real change, so AfterSelect fires and
                // runs DoRecommendKeywordSearch even when the node was already selected.
                TheTreeView.SelectedNode = null;
                TheTreeView.SelectedNode = _nodeDuplicateKeywords;
            }
        }

        /// <summary>
        /// Each category is filled with its leaves before the categories are added to the recommend
        /// root. The parameter is used only as that parent; the categories come from fields.
        /// </summary>
        private void InitRecommendTemplateNodes(TreeNode node)
        {
            InitQualityScoreNodes(_nodeQualityScore);
            InitStatusNodes(_nodeStatus);
            InitErrorNodes(_nodeLocalErrors);
            InitEditingNodes(_nodeLocalEditingStatus);

            foreach (var item in _nodesRecommendTemplate)
            {
                node.Nodes.Add(item);
            }
        }

        private void InitQualityScoreNodes(TreeNode node)
        {
            foreach (var item in _nodesQuality)
            {
                node.Nodes.Add(item);
            }
        }

        private void InitStatusNodes(TreeNode node)
        {
            foreach (var item in _nodesStatus)
            {
                node.Nodes.Add(item);
            }
        }

        private void InitEditingNodes(TreeNode node)
        {
            foreach (var item in _nodesEditing)
            {
                node.Nodes.Add(item);
            }
        }

        private void InitErrorNodes(TreeNode node)
        {
            foreach (var item in _nodesLocalErrors)
            {
                node.Nodes.Add(item);
            }
        }

        /// <summary>
        /// Adds one level-1 node per key returned by GetNamedFilter, in the dictionary's
        /// enumeration order. Only the name is used, and conditions are left to FilterManager when
        /// the template runs. With no saved filters the root has no children, and
        /// DoAdvancedSearchTemplate then skips expanding it.
        /// </summary>
        private void InitAdvancedSearchTemplateNodes(TreeNode node)
        {
            Dictionary<FilterNameObject, IEnumerable<ConditionObject>> filters = FilterHelper.CustomFilter.GetNamedFilter();
            foreach (FilterNameObject filterName in filters.Keys)
            {
                TreeNode itemNode = CreateSearchItemTreeNode();

                itemNode.Text = filterName.FilterName;
             
                itemNode.ContextMenuStrip = _menu_Search_Items;

         
                node.Nodes.Add(itemNode);
            }
        }

        private void InitEventHandler()
        {
            // _nodeSearchHandlers is filled before the TreeView events are hooked, because both
            // event handlers look nodes up in it.
            InitEventBind();
            TheTreeView.AfterSelect += new TreeViewEventHandler(TheTreeView_AfterSelect);
            TheTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TheTreeView_NodeMouseClick);
        }

        #endregion

        #region 查询所有
        /// <summary>
        /// Anything outside the advanced-search root and its direct children counts as recommend,
        /// including the recommend root itself.
        /// </summary>
        private bool IsRecommendTemplateItemTreeNode(TreeNode node)
        {
            return !IsAdvancedSearchTemplateItemTreeNode(node);
        }

        private bool IsAdvancedSearchTemplateItemTreeNode(TreeNode node)
        {
            // Includes the root itself, whereas IsAdvancedSearchSubItemTreeNode below checks only
            // direct children.
            return node == _nodeAdvancedSearchTemplate || _nodeAdvancedSearchTemplate.Nodes.Contains(node);
        }

        private bool IsAdvancedSearchSubItemTreeNode(TreeNode node)
        {
            return _nodeAdvancedSearchTemplate.Nodes.Contains(node);
        }


        void TheTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Saved template items are skipped here and run from NodeMouseClick on a left click.
            // This way the right-click path, which selects the node to show its menu, does not
            // also start a search.
            if (!IsAdvancedSearchSubItemTreeNode(e.Node))
            {
                InvokeNodeBindEventHandler(e.Node);
            }
        }

        /// <summary>
        /// 调用绑定的事件
        /// </summary>
        /// <param name="node"></param>
        private void InvokeNodeBindEventHandler(TreeNode node)
        {
            // Saved templates are checked first; they run by name and clear the recommend
            // selection. Any other node must have a registered handler. Nodes without one, such as
            // the recommend root or the quality and status categories, do nothing here and are not
            // traced.
            if (_nodeAdvancedSearchTemplate.Nodes.Contains(node))
            {
                _currentSelectedRecommendItem = null;

                DoAdvanceSearch(node);
            }
            else if (_nodeSearchHandlers.ContainsKey(node))
            {
                // Recorded before the handler runs so UpdateFilterName can rename the active
                // filter after a culture change; the advanced-search root is registered too and so
                // is recorded here when selected.
                _currentSelectedRecommendItem = node;

                _nodeSearchHandlers[node].Invoke(node);

                #region 推荐高级搜索模板埋点
                // Matches on FullPath, the chain of node texts joined by the tree's path
                // separator. These literal paths match only while the node texts are exactly these
                // strings; any other text falls to default and is not traced. The mobile quality
                // nodes have no case here.
                switch (node.FullPath)
                {
                    case "推荐模板\\质量度\\1星":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2400);
                        break;
                    case "推荐模板\\质量度\\2星":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2401);
                        break;
                    case "推荐模板\\质量度\\3星":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2402);
                        break;
                    case "推荐模板\\状态\\不宜推广":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2403);
                        break;
                    case "推荐模板\\状态\\暂停推广":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2404);
                        break;
                    case "推荐模板\\状态\\搜索无效":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2405);
                        break;
                    case "推荐模板\\状态\\计算机搜索无效":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2505);
                        break;
                    case "推荐模板\\状态\\移动搜索无效":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2506);
                        break;
                    case "推荐模板\\状态\\部分无效":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2507);
                        break;
                    case "推荐模板\\状态\\审核中":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2406);
                        break;
                    case "推荐模板\\状态\\待激活":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2407);
                        break;
                    case "推荐模板\\状态\\搜索量过低":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2408);
                        break;
                    case "推荐模板\\状态\\预算不足":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2409);
                        break;
                    case "推荐模板\\有错误的物料\\验证错误":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2410);
                        break;
                    case "推荐模板\\有错误的物料\\下载错误":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2411);
                        break;
                    case "推荐模板\\有错误的物料\\上传错误":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2412);
                        break;
                    case "推荐模板\\本地未发布更改\\新增":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2413);
                        break;
                    case "推荐模板\\本地未发布更改\\更改":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2414);
                        break;
                    case "推荐模板\\本地未发布更改\\删除":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2415);
                        break;
                    case "推荐模板\\重复关键词":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2418);
                        break;
                    case "推荐模板\\不含通配符的创意":
                        TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2419);
                        break;
                    default:
                        break;
                }
                #endregion
            }
        }


        /// <summary>
        /// True when the clicked node is already selected and is not a root. Clicking the selected
        /// node again does not change the selection, so no AfterSelect fires, and NodeMouseClick
        /// uses this to rerun its search. Roots are excluded, so re-clicking them does nothing.
        /// </summary>
        private bool CheckReSelectSameTreeNode(TreeNode node)
        {
            return (TheTreeView.SelectedNode == node && node != _nodeRecommendTemplate && node != _nodeAdvancedSearchTemplate);
        }

        /// <summary>
        /// 检查右键点击的
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool CheckAdvancedSearchRightButtonClick(TreeNode node)
        {
            // Returns true for the advanced-search root after refreshing the Add item's state, or
            // for one of its direct children after recording it as the context item. Any other
            // node returns false and the right-click changes nothing.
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
        /// Handles clicks that AfterSelect cannot see: a repeat click on the selected node, a left
        /// click on a saved template, and right-clicks on the advanced-search branch.
        /// </summary>
        void TheTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            #region 左键
            // The else-if means a node matching both cases, such as a re-clicked saved template,
            // still runs its search once.
            if (e.Button == MouseButtons.Left)
            {
                //重新选择当前选择的节点
                if (CheckReSelectSameTreeNode(e.Node))
                {
                    InvokeNodeBindEventHandler(e.Node);
                }
                //不过是高级搜索和高级搜索的项
                else if (IsAdvancedSearchSubItemTreeNode(e.Node))
                {
                    //平时通过AfterSelect完成，但是选择当前高级搜索模板的某一项，并没有出发AfterSelect事件
                    InvokeNodeBindEventHandler(e.Node);
                }
            }
            #endregion
            #region 右键
            else if (e.Button == MouseButtons.Right)
            {
                if (CheckAdvancedSearchRightButtonClick(e.Node))
                {
                    // Selection follows the right-clicked node so the highlight matches the menu
                    // target. For a saved template AfterSelect skips it, and for the root
                    // AfterSelect runs DoAdvancedSearchTemplate.
                    TheTreeView.SelectedNode = e.Node;
                }
            }
            #endregion
        }

        /// <summary>
        /// 加载已有的高级模板
        /// </summary>
        private void InitAdvancedSearch()
        {
            // Saved filters are loaded before InitNodes calls InitAdvancedSearchTemplateNodes to
            // read them. The template list is rebuilt whenever FilterManager raises
            // UpdateEditorGPS.
            FilterHelper.LoadFilter();
            FilterManager.Instance.UpdateEditorGPS+=UpdateSearchTreeNodes;
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void InitEventBind()
        {
            // Cleared first because Dictionary.Add throws on a key already present. After
            // CreateAllNodes replaces the nodes, old entries would otherwise keep handlers for
            // nodes no longer in the tree.
            _nodeSearchHandlers.Clear();

            //质量度
            foreach (var item in _nodesQuality)
            {
                _nodeSearchHandlers.Add(item, DoRecommendQualitySearch);
            }

            //状态
            foreach (var item in _nodesStatus)
            {
                _nodeSearchHandlers.Add(item, DoRecommendStatusSearch);
            }

            //有错误的物料
            _nodeSearchHandlers.Add(_nodeLocalErrors, DoRecommendErrorsSearch);
            foreach (var item in _nodesLocalErrors)
            {
                _nodeSearchHandlers.Add(item, DoRecommendErrorsSearch);
            }

            //本地编辑状态
            _nodeSearchHandlers.Add(_nodeLocalEditingStatus, DoRecommendLocalStatusSearch);
            foreach (var item in _nodesEditing)
            {
                _nodeSearchHandlers.Add(item, DoRecommendLocalStatusSearch);
            }

            //重复关键词
            _nodeSearchHandlers.Add(_nodeDuplicateKeywords, DoRecommendKeywordSearch);

            //不含通配符的创意
            _nodeSearchHandlers.Add(_nodeCreativesWithoutWildcards, DoRecommendCreativeSearch);

            //高级搜索  
            _nodeSearchHandlers.Add(_nodeAdvancedSearchTemplate, DoAdvancedSearchTemplate);

 
        }

        /// <summary>
        /// 搜索模板的节点，应该不会被事件触发
        /// </summary>
        /// <param name="node"></param>
        private void DoAdvancedSearchTemplate(TreeNode node)
        {
            // Only the advanced-search root may be bound here, and any other node throws
            // ArgumentException. The root has no search of its own, so selecting it just expands
            // it when it is collapsed and has children.
            if (node != _nodeAdvancedSearchTemplate)
            {
                throw new ArgumentException("高级搜索模板 节点的事件绑定出错");
            }
            else
            {
                if (!node.IsExpanded && node.Nodes != null && node.Nodes.Count>0)
                {
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// 执行高级搜索
        /// </summary>
        /// <param name="node"></param>
        private void DoAdvanceSearch(TreeNode node)
        {
            // Runs the saved template whose name is the node text, passing false as the second
            // argument.
            FilterManager.Instance.advancedFilterDialog_ExecuteSearch(node.Text, false);
        }
        #endregion

        #region 推荐模板：状态
        private string GenerateStatusText(string text)
        {
            // Prefix and text are joined with no separator; UpdateFilterName calls this same
            // method so the shown name matches the one set when the node was selected.
            return SR.FilterItem_Recommend_Status + text;
        }

        private void DoRecommendStatusSearch(TreeNode node)
        {
            // Each status leaf maps to one or more equality conditions on status fields from
            // PhoenixConditionObject, with the values given as strings. Within a branch,
            // conditions are added for keyword, then ad and sublink, then campaign and ad group
            // where present. A node matching no branch leaves the list empty and no filter is set.
            string filterName = GenerateStatusText(node.Text);

            FilterTemplateType type = FilterTemplateType.RecommendAll;
            List<ConditionObject> conditions = new List<ConditionObject>();
            // condition is reused for every new object; each object is added to the list before
            // the variable is reassigned, so none is lost.
            ConditionObject condition = null;

            //添加条件
            if (node == _nodeDisapproved)
            {
                //审核拒绝 2
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "2" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "2" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.SublinkAdStatus.ValueObject.ValueType,
                    PropertyName=PhoenixConditionObject.SublinkAdStatus.FieldObject.Value,
                    Operator=FilterComparer.Equal,
                    Value=new List<object>(){ "2" }
                };
                conditions.Add(condition);
                
            }
            else if (node == _nodePaused)
            {
                //计划状态 3. 暂停推广
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "3" }
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "3" }
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.SublinkAdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.SublinkAdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "3" }
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.CampaignStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.CampaignStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "2" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdGroupStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdGroupStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "2" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodeInvalidSearch)
            {
                //黄金展位搜索条件无效 : 4. 搜索内容无效（=4，数据中心黄金展位搜索无效）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "4" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodePCInvalidSearch)
            {
                //黄金展位PC搜索条件无效 : 11. PC搜索内容无效（=11，数据中心黄金展位PC搜索无效）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "11" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodeMobileInvalidSearch)
            {
                //移动搜索内容无效 : 12. 移动搜索内容无效（=12，数据中心黄金展位移动搜索无效）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "12" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodeUnderReview)
            {
                //审核中 6. 审核中（=6，数据中心审核中）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "6" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "5" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.SublinkAdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.SublinkAdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "4" }
                };
                conditions.Add(condition);

            }
            else if (node == _nodePending)
            {
                //待激活 5. 待激活（=5，数据中心待激活）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "5" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "4" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodeLowSearchVolume)
            {
                //搜索量过低 8. 搜索量过低（=8，数据中心搜索量过低）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "8" },
                };
                conditions.Add(condition);
            }
            else if (node == _nodeBudgetLimited)
            {
                //预算不足  5. 系统暂停 （=5 数据中心日限额不足）|（=4 数据中心推广计划暂停）
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.CampaignStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.CampaignStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { 
                        "4",
                        "5"
                    },
                };
                // Unlike the other branches, which add one condition per field, this branch adds a
                // single condition on CampaignStatus whose value list holds both values.
                conditions.Add(condition);
            }
            else if (node == _nodeMobileURLDisapproved)
            {
                //移动创意URL拒绝:MobileURLDisapproved
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.KeywordStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.KeywordStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "10" },
                };
                conditions.Add(condition);

                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.AdStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.AdStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { "8" },
                };
                conditions.Add(condition);
            }

            // The type is always RecommendAll here and no object type is passed, unlike the
            // quality and keyword searches, which pass SEMObjectType.OrderItem.
            if (conditions.Count() > 0)
            {
                FilterManager.Instance.SetAdvanceFilter(type, filterName, conditions);
            }
        }
        #endregion

        #region 推荐模板：错误
        //有错误的物料
        private void DoRecommendErrorsSearch(TreeNode node)
        {
            // The filter name is the bare node text with no prefix, which is why UpdateFilterName
            // leaves these names as they are. The conditions compare against SEMObjectStates
            // values cast to int.
            string filterName = node.Text;

            FilterTemplateType type = FilterTemplateType.RecommendAll;
            List<ConditionObject> conditions = new List<ConditionObject>();
            // The category node puts all three error states into one condition, while each leaf
            // puts in only its own state.
            ConditionObject condition = null;

            //添加条件
            if (node == _nodeLocalErrors)
            {
                //本地状态：错误
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { 
                    (int)SEMObjectStates.ValidationError,
                    (int)SEMObjectStates.DownloadError,
                    (int)SEMObjectStates.UploadError
                    }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeValidationError)
            {
                //有验证错误
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>(){(int)SEMObjectStates.ValidationError}
                };
                // The category and validation branches use the literal property name "LocalState",
                // while the download and upload branches below take it from
                // ValidationStatus.FieldObject.Value.
                conditions.Add(condition);
            }
            else if (node == _nodeDownloadError)
            {
                //有下载错误
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.ValidationStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { (int)SEMObjectStates.DownloadError }
                };
                conditions.Add(condition);
            }
            else if (node == _nodeUploadError)
            {
                //有上传错误 
                condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.ValidationStatus.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.ValidationStatus.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { (int)SEMObjectStates.UploadError }
                };
                conditions.Add(condition);
            }

            if (conditions.Count() > 0)
            {
                FilterManager.Instance.SetAdvanceFilter(type, filterName, conditions);
            }
        }
        #endregion

        #region 推荐模板：质量度
        private string GenerateQualityText(string text)
        {
            return SR.FilterItem_Recommend_Quality + text;
        }

        //质量度搜索
        private void DoRecommendQualitySearch(TreeNode node)
        {
            // Builds at most one condition. PC star nodes filter the Quality field and mobile star
            // nodes the MobileQuality field, with int values. For example, _nodeStar_1 yields one
            // condition whose value list is 11, 12, 13, and _nodeMobileStar_2 yields one on
            // MobileQuality with 2.
            string filterName = GenerateQualityText(node.Text);

            FilterTemplateType type = FilterTemplateType.RecommendQuality;
            List<ConditionObject> conditions = new List<ConditionObject>();

            //添加条件
            List<object> qualityValues = new List<object>();
            // qualityValues is shared by the branches, but only one branch runs, so it ends up
            // holding just that node's values.
            if (node == _nodeStar_1)
            {
                qualityValues.Add(11);
                qualityValues.Add(12);
                qualityValues.Add(13);

                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.Quality.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.Quality.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = qualityValues
                };
                conditions.Add(condition);
            }
            else if (node == _nodeStar_2)
            {
                qualityValues.Add(21);
                qualityValues.Add(22);
                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.Quality.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.Quality.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = qualityValues
                };
                conditions.Add(condition);
            }
            else if (node == _nodeStar_3)
            {
                qualityValues.Add(3);
                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.Quality.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.Quality.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = qualityValues
                };
                conditions.Add(condition);
            }
            else if (node == _nodeMobileStar_1 || node == _nodeMobileStar_2 || node == _nodeMobileStar_3)
            {
                if (node == _nodeMobileStar_1)
                {
                    qualityValues.Add(1);
                }
                else if (node == _nodeMobileStar_2)
                {
                    qualityValues.Add(2);
                }
                else
                {
                    qualityValues.Add(3);
                }

                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = PhoenixConditionObject.MobileQuality.ValueObject.ValueType,
                    PropertyName = PhoenixConditionObject.MobileQuality.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = qualityValues
                };
                conditions.Add(condition);
            }

            if (conditions.Count() > 0)
            {
                // Unlike the status and error searches, this one uses
                // FilterTemplateType.RecommendQuality and passes SEMObjectType.OrderItem.
                FilterManager.Instance.SetAdvanceFilter(type, filterName, conditions, SEMObjectType.OrderItem);
            }
        }
        #endregion

        #region 推荐模板：本地编辑状态
        private void DoRecommendLocalStatusSearch(TreeNode node)
        {
            string filterName = node.Text;

            FilterTemplateType type = FilterTemplateType.RecommendAll;
            List<ConditionObject> conditions = new List<ConditionObject>();

            // Values are SEMObjectStatus members themselves, not cast to int as in the error
            // search. The category node uses NotEqual with None so it matches any local edit, and
            // each leaf uses Equal on its own status.
            ConditionObject condition = null;
            //添加条件
            if (node == _nodeLocalEditingStatus)
            {
                //本地有编辑
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Enum,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.NotEqual,
                    Value = new List<object>() { SEMObjectStatus.None }
                };
            }
            else if (node == _nodeEditingNew)
            {
                //新增
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Enum,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { SEMObjectStatus.New }
                };
            }
            else if (node == _nodeEditingChange)
            {
                //更改
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Enum,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { SEMObjectStatus.Changed }
                };
            }
            else if (node == _nodeEditingDelete)
            {
                //删除
                condition = new ConditionObject()
                {
                    ValueObjectType = ValueObjectType.Enum,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { SEMObjectStatus.Delete }
                };
            }

            // At most one condition is built, so this null check is what decides whether a filter
            // is set at all.
            if (condition != null)
            {
                conditions.Add(condition);
            }

            if (conditions.Count() > 0)
            {
                FilterManager.Instance.SetAdvanceFilter(type, filterName, conditions);
            }
        }

        #endregion

        #region 推荐模板：重复关键词
        private void DoRecommendKeywordSearch(TreeNode node)
        {
            string filterName = node.Text;

            // No conditions are passed; the RecommendKeyword template type alone marks this
            // search, which is applied to SEMObjectType.OrderItem.
            FilterManager.Instance.SetAdvanceFilter(FilterTemplateType.RecommendKeyword, filterName, null, SEMObjectType.OrderItem);
        }
        #endregion

        #region 推荐模板：不含通配符的创意


        /// <summary>
        /// 创意中是否含有变量
        /// </summary>
        /// <param name="node"></param>
        private void DoRecommendCreativeSearch(TreeNode node)
        {
            // The filter name is the bare node text, so UpdateFilterName leaves it unprefixed as
            // well.
            string filterName = node.Text;

            FilterTemplateType type = FilterTemplateType.RecommendCreative;
            IEnumerable<ConditionObject> conditions = new ConditionObject[] 
            {
                new ConditionObject()
                {
                    // The pattern matches a brace pair with no closing brace between them; for a
                    // Title of "Buy {Shoes} now" it matches "{Shoes}", and an empty "{}" also
                    // matches. The same pattern is applied to Title, Description1 and
                    // Description2, and Value is a plain string here rather than a list.
                    ValueObjectType=ValueObjectType.Regex,
                    PropertyName="Title",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                },
                new ConditionObject()
                {
                    ValueObjectType=ValueObjectType.Regex,
                    PropertyName="Description1",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                },
                new ConditionObject()
                {
                    ValueObjectType=ValueObjectType.Regex,
                    PropertyName="Description2",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                }
            };

            // The array always has three entries, so this test always passes; the filter is
            // applied to SEMObjectType.Ad.
            if (conditions.Count() > 0)
            {
                FilterManager.Instance.SetAdvanceFilter(type, filterName, conditions, SEMObjectType.Ad);
            }
        }
        #endregion

    }
}
