/*
 * Shows the current user's categories as a tree with up to three levels: an all-categories root,
 * first-level categories under it, and second-level categories under those. Users add, rename,
 * delete and move categories from here. LoadFromCache builds the nodes from
 * KTObjectManagementManager's cached root. The context menu, the Delete key, drag and drop and the
 * placeholder link all lead into AddCategory, AddSecondCategory, UpdateCategory, DeleteCategory or
 * Move. The add and rename methods store the pending edit in editStatus, currentEditCategory and
 * currEditParentCategory, then start label editing. ValidateLabel and CategoryTree_AfterLabelEdit
 * then persist the change through KTDataService.CategoryServiceInstance and clear that state.
 * While currentEditCategory is set, every add, rename and delete entry point returns early, and
 * SyncCheckUtil.CategoryEditing reports the edit as in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Category
{
    public class CategoryObjectTree : SageUserControl
    {
        /// <summary>
        /// When true, OnSEMCategoryTreeNodeChanged stops raising SEMCategoryTreeNodeChanged. It
        /// starts false and nothing in this class sets it to true.
        /// </summary>
        protected bool ignoreEvent;
        private ALLKTCategory allCategory;
        protected SEMCategoryBase selectedCategory;
        protected LabelEditTreeView treeViewObject;
        protected TreeNode emptyNode;
        /// <summary>
        /// Node for allCategory, rebuilt on each LoadFromCache. All first-level category nodes and
        /// the placeholder node are its children.
        /// </summary>
        private TreeNode RootNode;
        /// <summary>
        /// Holds Add or Update while a label edit is pending, so CategoryTree_AfterLabelEdit knows
        /// whether to create or to update the category.
        /// </summary>
        private EditStatus editStatus;
        /// <summary>
        /// Non-null from the start of an add or rename until CategoryTree_AfterLabelEdit's finally
        /// block. Add, rename and delete all test it and return early while it is set.
        /// </summary>
        private SEMCategoryBase currentEditCategory;
        /// <summary>
        /// The parent whose Children IsDuplicateName checks. For a new first-level category it is
        /// the root category.
        /// </summary>
        private SEMCategoryBase currEditParentCategory;
        /// <summary>
        /// Label text captured by UpdateCategory. It is used to skip an unchanged rename and to
        /// restore the text if the update fails.
        /// </summary>
        private string prevCatName;
        /// <summary>
        /// Link drawn next to the placeholder node when the tree is empty. Clicking it starts
        /// AddCategory.
        /// </summary>
        private LinkLabel startEditLink;
        /// <summary>
        /// Maps a category's detail type to an image index in the theme's 16-pixel list. It is
        /// filled only when a runtime theme exists.
        /// </summary>
        protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;
        /// <summary>
        /// Node picked up at ItemDrag. DragOver and DragDrop read it later.
        /// </summary>
        private TreeNode sourceNode;

        public event Action<SEMCategoryBase> SEMCategoryTreeNodeChanged;

        /// <summary>
        /// Public delegate field called after a label edit finishes without a service error, with
        /// the edited category.
        /// </summary>
        public Action<SEMCategoryBase> NodeValueChanged;

        /// <summary>
        /// Receives true when at least one first-level node has child nodes; see
        /// OnEnableStructureExport.
        /// </summary>
        public Action<bool> EnableStructureExport;

        public bool AllowDrag
        {
            get { return this.treeViewObject.AllowDrop; }
            set { this.treeViewObject.AllowDrop = value; }
        }

        public SEMCategoryBase SelectedCategory
        {
            get
            {
                return this.selectedCategory;
            }
        }

        /// <summary>
        /// The tree and the image map must exist before LoadFromCache runs, so InitializeControl
        /// comes before the subscription. LoadFromCache unsubscribes itself, so only the first
        /// LoadDataCompleted rebuilds the tree automatically.
        /// </summary>
        public CategoryObjectTree()
        {
            InitializeComponent();
            this.InitializeControl();
            KTObjectManagementManager.Manager.LoadDataCompleted += this.LoadFromCache;
            // Lets SyncCheckUtil ask whether a category edit is in progress here.
            SyncCheckUtil.CategoryEditing = IsCategoryEditing;
        }

        /// <summary>
        /// create the category tree view and hook up its events
        /// </summary>
        private void InitializeTreeViewObject()
        {
            this.treeViewObject = new LabelEditTreeView();
            this.treeViewObject.Dock = DockStyle.Fill;
            this.treeViewObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewObject.Name = "CategoryTreeView";
            this.treeViewObject.ShowNodeToolTips = true;
            this.treeViewObject.AllowDrop = true;

            this.treeViewObject.MouseUp += new MouseEventHandler(TreeViewObject_MouseUp);
            treeViewObject.DragDrop += new DragEventHandler(this.TreeViewObject_DragDrop);
            treeViewObject.AfterSelect += new TreeViewEventHandler(this.TreeViewObject_AfterSelect);
            this.treeViewObject.DragEnter += new DragEventHandler(TreeViewObject_DragEnter);
            this.treeViewObject.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewObject_NodeMouseClick);
            this.treeViewObject.ItemDrag += new ItemDragEventHandler(TreeViewObject_ItemDrag);
            this.treeViewObject.DragOver += new DragEventHandler(TreeViewObject_DragOver);
            // ValidateLabel can reject a typed label by setting e.Cancel.
            this.treeViewObject.ValidateLabelEdit += ValidateLabel;
            this.treeViewObject.AfterLabelEdit += new NodeLabelEditEventHandler(CategoryTree_AfterLabelEdit);
            this.treeViewObject.KeyDown += new KeyEventHandler(this.OnKeyDown);
            // InitContextMenu assigns the menu to treeViewObject, so it must run after the tree is
            // created.
            this.InitContextMenu();
            this.Controls.Add(this.treeViewObject);
        }

        private void InitializeControl()
        {
            this.ignoreEvent = false;
            this.InitializeTreeViewObject();
            this.InitTreeViewNodeImageData();
        }

        /// <summary>
        /// Only the all-category, first-level and second-level detail types get entries.
        /// CreateCategoryTreeNode and UpdateTreeNodeStateImage look up indexes here by detail type.
        /// </summary>
        protected virtual void InitTreeViewNodeImageData()
        {
            this.dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
            Theme currentTheme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            if (currentTheme != null)
            {
                dicObjTypeImages.Add(SEMObjectDetailType.KTAllCategory, currentTheme.GetPixel16ImageIndex("display_all.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.KTCategory, currentTheme.GetPixel16ImageIndex("first_catalog.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.KTSecondCategory, currentTheme.GetPixel16ImageIndex("second_catalog.png"));
                this.treeViewObject.ImageList = currentTheme.Pixel16ImageList;
            }
        }

        /// <summary>
        /// drag begin
        /// </summary>
        protected virtual void TreeViewObject_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The node is recorded even when no drag starts. The all-categories root never starts
            // a drag.
            this.sourceNode = (TreeNode)e.Item;
            SEMCategoryBase cat = (this.sourceNode.Tag) as SEMCategoryBase;
            if (cat != null && cat.ObjectType != SEMObjectType.AllCategory)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// drag droped
        /// </summary>
        protected virtual void TreeViewObject_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates arrive in screen space and are converted to tree client space
            // before hit-testing. A drop on empty space does nothing.
            Point clientPoint = this.treeViewObject.PointToClient(new Point(e.X, e.Y));
            TreeNode target = this.treeViewObject.GetNodeAt(clientPoint);
            if (target == null)
            {
                return;
            }
            this.Move(sourceNode, target);
        }

        /// <summary>
        /// Only second-level categories are moved; a first-level source falls through without
        /// effect. Dropping a node onto its current parent returns at once.
        /// </summary>
        private void Move(TreeNode from, TreeNode to)
        {
            SEMCategoryBase fromcat = (from.Tag) as SEMCategoryBase;
            SEMCategoryBase tocat = (to.Tag) as SEMCategoryBase;
            if (from.Parent == to)
            {
                return;
            }

            if (fromcat.ObjectType == SEMObjectType.SecondCategory)
            {
                // The target's children are checked by trimmed name before the move. For example,
                // moving "B" under a category that already holds "B " sets sameCat.
                bool sameCat = ExistSameNameCategory(fromcat as KTSecondCategory, tocat as KTCategory);
                // The service move runs first; the tree nodes are re-parented afterwards to match
                // it.
                KTDataService.CategoryServiceInstance.MoveCategory(fromcat as KTSecondCategory, tocat as KTCategory);
                from.Parent.Nodes.Remove(from);
                to.Nodes.Add(from);
                this.treeViewObject.SelectedNode = from;
                // On a name clash, the moved node is already selected, so UpdateCategory opens it
                // for renaming straight after the message.
                if (sameCat)
                {
                    SageMessageBox.Show(SR.KT_CategoryName_Duplicated, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    UpdateCategory();
                }
            }
        }

        protected virtual void TreeViewObject_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Whatever the source type, the effect is Move only when the pointer is over a first-level
        /// category node. Over the root or a second-level node it is None. Outside any node the
        /// effect is left as it was.
        /// </summary>
        protected virtual void TreeViewObject_DragOver(object sender, DragEventArgs e)
        {
            Point clientPoint = this.treeViewObject.PointToClient(new Point(e.X, e.Y));
            TreeNode target = this.treeViewObject.GetNodeAt(clientPoint);
            if (target != null)
            {
                SEMCategoryBase toCat = (target.Tag) as SEMCategoryBase;
                SEMCategoryBase fromCat = (this.sourceNode.Tag) as SEMCategoryBase;
                if (fromCat.ObjectType==SEMObjectType.Category)
                {
                    if (toCat.ObjectType==SEMObjectType.Category)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    if(toCat.ObjectType==SEMObjectType.Category)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
        }

        /// <summary>
        /// tree node click event
        /// </summary>
        protected virtual void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting on right click fires AfterSelect, so selectedCategory is current before
            // MouseUp decides whether to show the menu.
            if (e.Button == MouseButtons.Right)
            {
                this.treeViewObject.SelectedNode = e.Node;
            }
        }

        protected virtual void TreeViewObject_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu is shown only for a single right click with a category selected. The point
            // is converted to screen coordinates for ContextMenuStrip.Show.
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                Point mousePosc = this.treeViewObject.PointToScreen(e.Location);
                if (this.selectedCategory != null)
                {
                    this.ShowContextMenu(mousePosc);
                }
            }
        }

        protected virtual void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The placeholder node has no category, so selecting it clears selectedCategory.
            // OnSEMCategoryTreeNodeChanged drops the null, so listeners hear nothing.
            if (e.Node != this.emptyNode)
            {
                this.selectedCategory = e.Node.Tag as SEMCategoryBase;
                this.OnSEMCategoryTreeNodeChanged(this.selectedCategory);

            }
            else
            {
                this.selectedCategory = null;
                this.OnSEMCategoryTreeNodeChanged(null);
            }
        }

        protected void OnNodeValueChanged(SEMCategoryBase cat)
        {
            if (this.NodeValueChanged != null)
            {
                this.NodeValueChanged(cat);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteCategory();
            }
        }

        /// <summary>
        /// The placeholder link is removed even when another edit is pending. The new category is
        /// only named and shown here; CategoryTree_AfterLabelEdit creates it through the service
        /// once the label is committed.
        /// </summary>
        public void AddCategory()
        {
            if (this.startEditLink != null)
            {
                this.startEditLink.Visible = false;
                this.treeViewObject.Controls.Remove(this.startEditLink);
                this.startEditLink = null;
            }
            if (this.currentEditCategory != null)
            {
                return;
            }

            KTCategory cat = new KTCategory();
            cat.Name = GetUniqueDefaultCategoryName();
            TreeNode catNode = this.CreateCategoryTreeNode(cat);
            // When present, the placeholder is the root's only child, so it is cleared before the
            // first real category is added.
            if (this.RootNode.Nodes.Count > 0 && this.RootNode.Nodes[0] == this.emptyNode)
            {
                this.RootNode.Nodes.Clear();
            }
            this.RootNode.Nodes.Add(catNode);
            this.treeViewObject.SelectedNode = catNode;

            this.editStatus=EditStatus.Add;
            this.currentEditCategory = cat;
            this.currEditParentCategory = this.RootNode.Tag as SEMCategoryBase;
            this.treeViewObject.StartLabelEdit();
        }

        /// <summary>
        /// The parent is the selected first-level node, or the parent of a selected second-level
        /// node. With the root or nothing selected there is no parent and nothing happens.
        /// </summary>
        public void AddSecondCategory()
        {
            if (this.currentEditCategory != null)
            {
                return;
            }

            TreeNode parentCatNode = GetCurrentFirstCategoryNode();
            if (parentCatNode == null)
            {
                return;
            }
            KTSecondCategory cat = new KTSecondCategory();
            cat.Name = GetUniqueDefaultCategoryName(parentCatNode.Tag as KTCategory);
            TreeNode catNode = this.CreateCategoryTreeNode(cat);

            if (parentCatNode != null)
            {
                parentCatNode.Nodes.Add(catNode);
                this.treeViewObject.SelectedNode = catNode;
                this.editStatus=EditStatus.Add;
                this.currentEditCategory = cat;
                this.currEditParentCategory = parentCatNode.Tag as SEMCategoryBase;
                this.treeViewObject.StartLabelEdit();
            }
        }

        /// <summary>
        /// Needs a selected node. The category's own Parent becomes the scope for duplicate-name
        /// checks.
        /// </summary>
        public void UpdateCategory()
        {
            if (this.currentEditCategory != null)
            {
                return;
            }

            this.prevCatName = this.treeViewObject.SelectedNode.Text;
            this.editStatus=EditStatus.Update;
            this.currentEditCategory = this.treeViewObject.SelectedNode.Tag as SEMCategoryBase;
            this.currEditParentCategory = this.currentEditCategory.Parent as SEMCategoryBase;
            this.treeViewObject.StartLabelEdit();
        }

        public void DeleteCategory()
        {
            if (this.currentEditCategory != null)
            {
                return;
            }
            if (this.selectedCategory != null)
            {
                string confirmMsg = string.Empty;
                // Deleting the all-categories root asks with a different message, because it
                // empties the whole tree.
                if (this.selectedCategory is ALLKTCategory)
                {
                    confirmMsg = SR.KT_Delete_All_Info;
                }
                else
                {
                    confirmMsg = SR.KT_Delete_Category_Info;
                }
                if (SageMessageBox.Show(confirmMsg, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return ;
                }

                // The progress run is split into a 0.3 share, ended at once, and a 0.7 share ended
                // after the delete action is handed to the task runner.
                TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Delete_Category);

                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));
                var pt = TaskRunner.TaskRunnerInstance.AddProgressTask(0.7);

                TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(() => KTDataService.CategoryServiceInstance.DeleteCategory(this.selectedCategory), false, true, "正在删除", 0, true);
                TaskRunner.TaskRunnerInstance.EndProgressTask(pt);
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunner.TaskRunnerInstance.EndAllProgressTasks();

                // The node for the deleted category is removed according to its type: the root
                // loses all children, a first-level node leaves the root, a second-level node
                // leaves its parent.
                if (this.selectedCategory is ALLKTCategory)
                {
                    this.RootNode.Nodes.Clear();
                }
                else if (this.selectedCategory is KTCategory)
                {
                    this.RootNode.Nodes.Remove(this.treeViewObject.SelectedNode);
                }
                else if (this.selectedCategory is KTSecondCategory)
                {
                    this.treeViewObject.SelectedNode.Parent.Nodes.Remove(this.treeViewObject.SelectedNode);
                }
                // An emptied root is reported to listeners, then the placeholder and its add link
                // are shown.
                if (this.RootNode.Nodes == null || this.RootNode.Nodes.Count == 0)
                {
                    this.OnSEMCategoryTreeNodeChanged(this.RootNode.Tag as SEMCategoryBase);
                    this.AddEmptyCategory();
                }
                this.OnEnableStructureExport();
            }
        }

        /// <summary>
        /// Resolves a duplicate by appending the first free "_n" suffix before ending the edit. For
        /// example, "Sales" with siblings "Sales" and "Sales_1" becomes "Sales_2". It relies on the
        /// edit state fields, so it only makes sense while an edit is pending.
        /// </summary>
        public void PerformEndEdit()
        {
            int i = 1;
            string label = this.treeViewObject.SelectedNode.Text;
            if (IsDuplicateName(label))
            {
                while (IsDuplicateName(label + "_" + i.ToString()))
                {
                    i++;
                }
                this.treeViewObject.SelectedNode.Text = label + "_" + i.ToString();
            }
            this.treeViewObject.EndEdit(this.treeViewObject.SelectedNode);
        }

        private void InitContextMenu()
        {
            SageContextMenuStrip contextMenuStrip = new SageContextMenuStrip();
            contextMenuStrip.StyleName = "ContextMenu";
            // Each item's Name is the key that ShowContextMenu uses to enable or disable it.
            ToolStripMenuItem addCategoryItem = new TraceToolStripMenuItem("CategoryObjectTree->addCategoryItem", SR.KT_Add_Parent_Category);
            addCategoryItem.Name = "AddCategory";
            addCategoryItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add_Category];
            addCategoryItem.Click += delegate { this.AddCategory(); };
            contextMenuStrip.Items.Add(addCategoryItem);

            ToolStripMenuItem addSecondCategoryItem = new TraceToolStripMenuItem("CategoryObjectTree->addSecondCategoryItem", SR.KT_Add_Second_Category);
            addSecondCategoryItem.Name = "AddSecondCategory";
            addSecondCategoryItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add_Second_Category];
            addSecondCategoryItem.Click += delegate { this.AddSecondCategory(); };
            contextMenuStrip.Items.Add(addSecondCategoryItem);

            ToolStripMenuItem toolStripMenuItemModify = new TraceToolStripMenuItem("CategoryObjectTree->modifyItem", SR.KT_Modify_Category);
            toolStripMenuItemModify.Name = "UpdateCategory";
            toolStripMenuItemModify.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Update_Category];

            toolStripMenuItemModify.Click += delegate { this.UpdateCategory(); };
            contextMenuStrip.Items.Add(toolStripMenuItemModify);
            ToolStripMenuItem toolStripMenuItemDeleteCategorie = new TraceToolStripMenuItem("CategoryObjectTree->deleteItem", SR.KT_Delete_Category);
            toolStripMenuItemDeleteCategorie.Name = "DeleteCategory";
            toolStripMenuItemDeleteCategorie.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete_Category];
            toolStripMenuItemDeleteCategorie.Click += delegate { this.DeleteCategory(); };
            contextMenuStrip.Items.Add(toolStripMenuItemDeleteCategorie);
            // Cancels the menu when no category is selected, for example when the placeholder is
            // selected.
            contextMenuStrip.Opening += delegate(object sender, CancelEventArgs e)
            {
                if (this.selectedCategory == null)
                {
                    e.Cancel = true;
                }
            };
            this.treeViewObject.ContextMenuStrip = contextMenuStrip;
        }

        /// <summary>
        /// With the root selected, only Add and Delete stay enabled. With a first-level node, all
        /// four items are enabled. With a second-level node, Add first-level is disabled. Delete is
        /// never disabled here.
        /// </summary>
        private void ShowContextMenu(Point p)
        {
            bool isAllCategory = this.selectedCategory.ObjectType == SEMObjectType.AllCategory;
            this.treeViewObject.ContextMenuStrip.Items["UpdateCategory"].Enabled = !isAllCategory;
            this.treeViewObject.ContextMenuStrip.Items["AddSecondCategory"].Enabled = !isAllCategory;
            
            bool isSecondCategory = this.selectedCategory.ObjectType == SEMObjectType.SecondCategory;
            this.treeViewObject.ContextMenuStrip.Items["AddCategory"].Enabled = !isSecondCategory;
            this.treeViewObject.ContextMenuStrip.Show(p);
        }

        /// <summary>
        /// Rebuilds the whole tree from the cache, which discards all existing nodes and the root
        /// reference.
        /// </summary>
        public void LoadFromCache()
        {
            this.treeViewObject.Nodes.Clear();
            this.allCategory = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
            this.RootNode = this.CreateCategoryTreeNode(this.allCategory);
            this.treeViewObject.Nodes.Add(this.RootNode);
            // The placeholder appears only once the cache has left its initial load state and
            // holds no children. A cache that has not loaded yet shows just the bare root.
            if (allCategory.LoadStatus != LoadStatus.Initial && allCategory.Children.Count == 0)
            {
                this.AddEmptyCategory();
            }
            this.LoadChildTree(this.RootNode, true);
            this.RootNode.Expand();

            // Selecting the root fires AfterSelect, which reports the root category to listeners.
            this.treeViewObject.SelectedNode = this.RootNode;
            this.OnEnableStructureExport();
            KTObjectManagementManager.Manager.LoadDataCompleted -= LoadFromCache;
        }

        /// <summary>
        /// select the specified category node
        /// </summary>      
        public void SelectTreeNode(SEMCategoryBase category)
        {
            // Finds only second-level categories, because FindCateogyTreeNode searches that level
            // alone.
            if (this.treeViewObject == null || this.treeViewObject.Nodes.Count <= 0)
            {
                return;
            }
            TreeNode selectNode = this.FindCateogyTreeNode(category);
            if (selectNode == null)
            {
                return;
            }

            this.treeViewObject.SelectedNode = selectNode;
            this.treeViewObject.Select();
            this.treeViewObject.SelectedNode.Expand();
        }

        public void UpdateCategoryTreeNodeStatus(SEMCategoryBase category)
        {
            if (this.treeViewObject == null || this.treeViewObject.Nodes.Count <= 0)
            {
                return;
            }
            TreeNode selectNode = this.FindCateogyTreeNode(category);
            this.UpdateTreeNodeStateImage(selectNode);
        }

        /// <summary>
        /// Walks each first-level node's children and matches on both ID and ObjectType. The root
        /// and first-level nodes themselves are never returned, and null means no match.
        /// </summary>
        private TreeNode FindCateogyTreeNode(SEMCategoryBase category)
        {
            foreach (TreeNode firstnode in this.RootNode.Nodes)
            {
                foreach (TreeNode secondNode in firstnode.Nodes)
                {
                    KTSecondCategory cat = secondNode.Tag as KTSecondCategory;
                    if (cat.ID == category.ID && cat.ObjectType == category.ObjectType)
                    {
                        return secondNode;
                    }
                }
            }
            return null;
        }

        private void OnSEMCategoryTreeNodeChanged(SEMCategoryBase catObj)
        {
            if (catObj == null)
            {
                return;
            }
            // Raises the event only when ignoreEvent is false and a handler is attached.
            if (this.ignoreEvent == false && this.SEMCategoryTreeNodeChanged != null)
            {
                this.SEMCategoryTreeNodeChanged(catObj);
            }
        }

        private void ValidateLabel(object sender, ValidateLabelEditEventArgs e)
        {
            // Null, empty and whitespace-only labels are rejected with an error, and the edit is
            // cancelled.
            if (string.IsNullOrEmpty(e.Label) || string.IsNullOrEmpty(e.Label.Trim()))
            {
                SageMessageBox.Show(SR.KT_CategoryName_IsEmpty, 
                            SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            else
            {
                // Duplicates are checked against siblings after trimming, with case-sensitive
                // comparison. " Sales " clashes with "Sales"; "sales" does not.
                if (IsDuplicateName(e.Label))
                {
                    SageMessageBox.Show(SR.KT_CategoryName_Duplicated, 
                            SR.MessageBox_Caption_Error,MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Skips the category being edited by ID, so keeping its own name is not a clash. Both edit
        /// state fields must be set, otherwise this dereferences null.
        /// </summary>
        private bool IsDuplicateName(string newEditCatName)
        {
            List<SEMCategoryBase> list = new List<SEMCategoryBase>();
            foreach (SEMObjectBase cat in this.currEditParentCategory.Children)
            {
                if (cat.ID != this.currentEditCategory.ID)
                {
                    list.Add(cat as SEMCategoryBase);
                }
            }
            foreach (var cat in list)
            {
                if (cat.Name.Trim().Equals(newEditCatName.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Persists the committed label. For an add, it creates the category and revalidates. For a
        /// rename, it updates the category only if the text changed. Either way the finally block
        /// clears the edit state, which re-enables add, rename and delete.
        /// </summary>
        private void CategoryTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                TreeNode seletedNode = this.treeViewObject.SelectedNode;
                seletedNode.Text = e.Label;
                
                if (this.editStatus == EditStatus.Add)
                {
                    currentEditCategory.Name = e.Label;
                    currentEditCategory.Status = CategoryStatus.Add;

                    try
                    {
                        KTDataService.CategoryServiceInstance.CreateCategory(this.currEditParentCategory, this.currentEditCategory);
                        this.OnEnableStructureExport();
                        KTObjectValidation.Validate();
                    }
                    catch (Exception ex)
                    {
                        // A failed create shows the exception and removes the unsaved node from
                        // the tree.
                        SageMessageBox.Show(ex.ToString(), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        seletedNode.Parent.Nodes.Remove(seletedNode);
                        this.currEditParentCategory = null;
                        this.currentEditCategory = null;
                        return;
                    }
                }
                else if (this.editStatus == EditStatus.Update)
                {
                    // An unchanged label (ordinal comparison) skips the service call. The node
                    // style is still refreshed and NodeValueChanged is still raised.
                    if (!this.prevCatName.Equals(e.Label))
                    {
                        currentEditCategory.Name = e.Label;
                        currentEditCategory.Status = CategoryStatus.Edit;

                        try
                        {
                            KTDataService.CategoryServiceInstance.UpdateCategory(this.currentEditCategory);               
                        }
                        catch (Exception ex)
                        {
                            SageMessageBox.Show(ex.ToString(), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // On a failed update, the old name, node text and None status are all
                            // restored.
                            this.currentEditCategory.Name = this.prevCatName;
                            seletedNode.Text = this.prevCatName;
                            currentEditCategory.Status = CategoryStatus.None;
                            this.currEditParentCategory = null;
                            this.currentEditCategory = null;
                            return ;
                        }
                    }
                }
                UpdateTreeNodeStateImage(seletedNode);
                this.OnNodeValueChanged(this.currentEditCategory);
            }
            finally
            {
                this.currEditParentCategory = null;
                this.currentEditCategory = null;
            }
        }

        /// <summary>
        /// A category with any status other than None is drawn bold. A changed second-level
        /// category also passes its status to a parent whose status is None and bolds the parent
        /// node.
        /// </summary>
        protected virtual void UpdateTreeNodeStateImage(TreeNode node)
        {
            SEMCategoryBase cat = node.Tag as SEMCategoryBase;
            if (cat != null && this.treeViewObject != null)
            {
                if (cat.Status != CategoryStatus.None)
                {
                    Font boldFont = new Font((this.treeViewObject).Font, FontStyle.Bold);
                    node.NodeFont = boldFont;
                    node.ForeColor = (this.treeViewObject).ForeColor;
                    if (cat.ObjectType == SEMObjectType.SecondCategory)
                    {
                        if (cat.ParentCategory.Status == CategoryStatus.None)
                        {
                            cat.ParentCategory.Status = cat.Status;
                            node.Parent.NodeFont = boldFont;
                        }
                    }
                }

                // The image index is reset from the map by detail type and written only when it
                // differs.
                int nodeImageIndex = this.dicObjTypeImages[cat.ObjectDetailType];
                if (nodeImageIndex != node.ImageIndex)
                {
                    node.ImageIndex = nodeImageIndex;
                }
            }
        }

        /// <summary>
        /// Recursion stops at second-level categories, so the tree never goes deeper than root,
        /// first level, second level.
        /// </summary>
        private void LoadChildTree(TreeNode node, bool isRecursiveLoad)
        {
            if (node == null || node.Tag is KTSecondCategory)
            {
                return;
            }
            SEMCategoryBase parentCategory = node.Tag as SEMCategoryBase;
            // Children are added in name order using the default string comparison. Each child is
            // styled right after it is added.
            foreach (SEMObjectBase childCategory in parentCategory.Children.Cast<SEMObjectBase>().OrderBy(c => c.Name))
            {
                TreeNode childNode = this.CreateCategoryTreeNode(childCategory as SEMCategoryBase);
                node.Nodes.Add(childNode);
                this.UpdateTreeNodeStateImage(childNode);
                if (isRecursiveLoad)
                {
                    this.LoadChildTree(childNode, isRecursiveLoad);
                }
            }
        }

        /// <summary>
        /// A null category produces the placeholder node, with no Tag and the first-level image,
        /// and stores it in emptyNode, replacing any earlier reference.
        /// </summary>
        private TreeNode CreateCategoryTreeNode(SEMCategoryBase cat)
        {
            if (cat == null)
            {
                TreeNode empty = new TreeNode(SR.KT_No_Category, this.dicObjTypeImages[SEMObjectDetailType.KTCategory],this.dicObjTypeImages[SEMObjectDetailType.KTCategory]);
                empty.Tag = null;
                this.emptyNode = empty;
                return empty;
            }

            TreeNode node = new TreeNode(cat.DisplayText, this.dicObjTypeImages[cat.ObjectDetailType],this.dicObjTypeImages[cat.ObjectDetailType]);
            node.Tag = cat;
            return node;
        }

        /// <summary>
        /// Returns null when the root or nothing is selected.
        /// </summary>
        private TreeNode GetCurrentFirstCategoryNode()
        {
            if (this.selectedCategory is KTCategory)
            {
                return this.treeViewObject.SelectedNode;
            }
            else if (this.selectedCategory is KTSecondCategory)
            {
                return this.treeViewObject.SelectedNode.Parent;
            }
            return null;
        }

        /// <summary>
        /// the category is empty, it will display "Add category"
        /// </summary>
        private void AddEmptyCategory()
        {
            // Selecting the placeholder clears selectedCategory through AfterSelect.
            TreeNode emptyNode = this.CreateCategoryTreeNode(null);
            this.RootNode.Nodes.Add(emptyNode);
            this.treeViewObject.SelectedNode = emptyNode;
            // The link is created only once; while the reference is kept, later calls reuse it.
            if (this.startEditLink == null)
            {
                this.startEditLink = new LinkLabel();
                this.startEditLink.Text = SR.KT_Add_Category_AtOnce;
                this.startEditLink.LinkBehavior = LinkBehavior.NeverUnderline;
                this.startEditLink.Padding = new Padding(0, 4, 0, 4);
                this.startEditLink.Click += delegate(object sender, EventArgs e) 
                {
                    this.startEditLink.Visible = false;
                    this.treeViewObject.Controls.Remove(this.startEditLink);
                    this.startEditLink = null;
                    this.AddCategory();
                };
                this.startEditLink.Font=emptyNode.NodeFont;
                // Placed just to the right of the placeholder's label. The node's Bounds are valid
                // because the node was added to the tree above.
                this.startEditLink.Location = new Point(emptyNode.Bounds.X + emptyNode.Bounds.Width, emptyNode.Bounds.Y);
                // Width comes from the measured link text; height is the link's current height
                // plus 2 pixels.
                this.startEditLink.Size = new Size(TextRenderer.MeasureText(this.startEditLink.Text, emptyNode.NodeFont).Width, this.startEditLink.Bounds.Height+2);
                this.treeViewObject.Controls.Add(startEditLink);
            }
        }

        /// <summary>
        /// Tries "_1", "_2", … in turn against top-level names by exact match and returns the first
        /// unused one. With "X_1" and "X_2" taken it returns "X_3"; with only "X_2" taken it
        /// returns "X_1".
        /// </summary>
        private string GetUniqueDefaultCategoryName()
        {
            string defaultName = SR.KT_Parent_Category;
            List<SEMCategoryBase> catList = new List<SEMCategoryBase>();
            catList.AddRange(this.allCategory.Children.Cast<SEMCategoryBase>());

            SEMCategoryBase category = null;
            int i = 0;
            do
            {
                i++;
                category = catList.Find(x => x.Name.Equals(defaultName + "_" + i.ToString()));
            } while (category != null);
            return defaultName + "_" + i;
        }

        /// <summary>
        /// Same scan as the overload above, but over the given first-level category's children,
        /// using the second-level default name.
        /// </summary>
        private string GetUniqueDefaultCategoryName(KTCategory category)
        {
            string defaultName = SR.KT_Second_Category;
            List<SEMCategoryBase> catList = new List<SEMCategoryBase>();
            catList.AddRange(category.Children.Cast<SEMCategoryBase>());

            SEMCategoryBase cat = null;
            int i = 0;
            do
            {
                i++;
                cat = catList.Find(x => x.Name.Equals(defaultName + "_" + i.ToString()));
            } while (cat != null);
            return defaultName + "_" + i;
        }

        /// <summary>
        /// Compares trimmed names of the moved category and each existing child of the target.
        /// </summary>
        private bool ExistSameNameCategory(KTSecondCategory sc, KTCategory cat)
        {
            foreach (SEMObjectBase scbase in cat.Children)
            {
                if (sc.Name.Trim().Equals(scbase.Name.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsCategoryEditing()
        {
            return this.currentEditCategory != null;
        }

        /// <summary>
        /// enable the structure export menu only when some first category has child categories
        /// </summary>
        private void OnEnableStructureExport()
        {
            // The tree's first top node is the root. The placeholder has no children, so an empty
            // tree yields false.
            TreeNode allnode = this.treeViewObject.Nodes[0];
            bool enable = false;
            foreach (TreeNode firstNode in allnode.Nodes)
            {
                if (firstNode.Nodes != null && firstNode.Nodes.Count > 0)
                {
                    enable = true;
                    break;
                }
            }
            if (EnableStructureExport != null)
            {
                this.EnableStructureExport(enable);
            }
        }

        /// <summary>
        /// A non-null category hides the placeholder link, then the whole tree is reloaded. The
        /// category's node, found only among second-level nodes, is styled as edited when its
        /// status was None, then selected and expanded.
        /// </summary>
        public void RefreshCategory(SEMCategoryBase category)
        {
            if(category!=null&&this.startEditLink!=null)
            {
                this.startEditLink.Visible = false;
                this.startEditLink = null;
            }
            this.LoadFromCache();
            if (category == null)
            {
                return;
            }
            TreeNode selectNode = this.FindCateogyTreeNode(category);
            if (selectNode == null)
            {
                return;
            }
            if (category.Status == CategoryStatus.None)
            {
                category.Status = CategoryStatus.Edit;
            }
            UpdateTreeNodeStateImage(selectNode);

            this.treeViewObject.SelectedNode = selectNode;
            this.treeViewObject.Select();
            selectNode.Expand();
        }

        /// <summary>
        /// Clears only the nodes. RootNode and the edit state fields keep their values.
        /// </summary>
        public void Clear()
        {
            this.treeViewObject.Nodes.Clear();
        }

        /// <summary>
        /// Records which kind of label edit is pending; only Add and Update are assigned in this
        /// class.
        /// </summary>
        private enum EditStatus
        {
            Unknown,
            Add,
            Update,
            Delete
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CategoryObjectTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CategoryObjectTree";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
