/*
 * A user control that puts a category tree under a toolbar with a split "add" button, a modify
 * button and a delete button, all built in the constructor inside panels that the designer partial
 * lays out. Each toolbar action forwards to the matching operation on the CategoryObjectTree and
 * then records a click trace with a fixed action code. ResetToolStripState reads the tree's
 * selected category and enables or disables the buttons and the two add menu entries to suit it.
 * It relies on the tree and the toolbar items existing, which the constructor ensures before any
 * caller can reach it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.Drawing.Configuration;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Search.Presentation;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Category
{
    public partial class CategoryLibCtrl : UserControl
    {
        private SageToolStrip toolStrip;
        private ToolStripButton updateButton;
        private ToolStripButton deleteButton;
        private ToolStripSplitButton addButton;
        /// <summary>
        /// Created by InitializeCategoryTree and null until then, so every member that reads the
        /// selection depends on the constructor having finished.
        /// </summary>
        private CategoryObjectTree catObjTree;

		public CategoryObjectTree CategoryTree
        {
            get { return this.catObjTree; }
        }
        public CategoryLibCtrl()
        {
            // InitializeComponent has to run first, because the later setup adds the toolbar to
            // panelCategoryMngBar and the tree to panelCategoryTree, and both panels are created
            // there.
            InitializeComponent();
            this.InitializeControl();
        }
        //重置菜单项的属性，使之符合当前选择的客体的类型
        public void ResetToolStripState()
        {
            SEMCategoryBase lastSelectObject = this.catObjTree.SelectedCategory;
            // These lookups go by the Name values set in InitializeToolStrip; if a name no longer
            // matches, the indexer returns null and the Enabled assignments below throw.
            ToolStripItem newAddMenu = this.addButton.DropDownItems["AddCategory"];
            ToolStripItem addSecondMenu = this.addButton.DropDownItems["AddSecondCategory"];
            // With no selection the else branch applies: only adding a top-level category stays
            // available.
            if (lastSelectObject != null)
            {   
                // On the root, modify and second-level add are off while top-level add stays on.
                // Delete is switched off only when the root has no children; otherwise it keeps
                // whatever state it had before.
                if (lastSelectObject.ObjectDetailType == SEMObjectDetailType.OptionalNegativeKeywordRoot)
                {
                    this.updateButton.Enabled = false;
                    newAddMenu.Enabled = true;
                    addSecondMenu.Enabled = false;
                    if (lastSelectObject.Children.Count == 0)
                    {
                        this.deleteButton.Enabled = false;
                    }
                }
                else //two level catefory
                {
                    this.updateButton.Enabled = true;
                    // KTSecondCategory is tested before KTCategory, so a selection that matches
                    // both types gets the second-level settings. A non-root selection that matches
                    // neither type only gets modify enabled, and the other items keep their
                    // previous state.
                    if (lastSelectObject is KTSecondCategory)
                    {
                        if (this.deleteButton.Enabled == false)
                        {
                            deleteButton.Enabled = true;
                        }
                        newAddMenu.Enabled = false;
                        addSecondMenu.Enabled = true;
                    }
                    else if( lastSelectObject is KTCategory)
                    {
                        if (this.deleteButton.Enabled == false)
                        {
                            deleteButton.Enabled = true;
                        }
                        newAddMenu.Enabled = true;
                        addSecondMenu.Enabled = true;

                    }
                }
            }
            else
            {
                this.updateButton.Enabled = false;
                this.deleteButton.Enabled = false;
                newAddMenu.Enabled = true;
                addSecondMenu.Enabled = false;
            }
        }
        /// <summary>
        /// 初始化该控件
        /// 创建toolStrip、
        /// </summary>
        private void InitializeControl()
        {
            this.InitializeToolStrip();
            this.InitializeCategoryTree();
        }


        private void InitializeToolStrip()
        {
            this.toolStrip = new SageToolStrip();
            this.toolStrip.Dock = DockStyle.Fill;
            this.panelCategoryMngBar.Controls.Add(this.toolStrip);
            #region 实例化“添加”按钮
            this.addButton = new ToolStripSplitButton(SR.KT_Add_Category);
            this.addButton.ToolTipText = SR.KT_Add_Category_Tip;
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddCategory];
            this.addButton.Margin = new Padding(10, 4, 4, 4);
            // ButtonClick fires for the button face, not the drop-down arrow. It picks the
            // operation by ObjectType rather than by the runtime type used in ResetToolStripState:
            // a null selection, Category or AllCategory adds a top-level category, and any other
            // type adds a second-level one.
            this.addButton.ButtonClick += delegate
            {
                SEMCategoryBase lastSelectedObject = this.catObjTree.SelectedCategory;
                if (lastSelectedObject == null || lastSelectedObject.ObjectType == SEMObjectType.Category || lastSelectedObject.ObjectType == SEMObjectType.AllCategory)
                {
                    this.AddCategory();
                }
                else
                {
                    this.AddSecondCategory();
                }
            };
            TraceToolStripMenuItem addCategoryMenuItem = new TraceToolStripMenuItem("CategoryLibCtrl->addCategoryItem");
            addCategoryMenuItem.Text = SR.KT_Add_Parent_Category;
            addCategoryMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddParentCategory];
            // ResetToolStripState finds this entry by this exact name, so the name must stay in
            // step with the lookup there.
            addCategoryMenuItem.Name = "AddCategory";
            addCategoryMenuItem.Click += delegate
            {
                this.AddCategory();
            };
            TraceToolStripMenuItem addSecondCategoryMenuItem = new TraceToolStripMenuItem("CategoryLibCtrl->addSecondCategoryItem");
            addSecondCategoryMenuItem.Text = SR.KT_Add_Second_Category;
            addSecondCategoryMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddChildCategory];
            // Must match the "AddSecondCategory" lookup key in ResetToolStripState.
            addSecondCategoryMenuItem.Name = "AddSecondCategory";
            addSecondCategoryMenuItem.Click += delegate
            {
                this.AddSecondCategory();
            };
            this.addButton.DropDownItems.AddRange(new ToolStripItem[] { addCategoryMenuItem, addSecondCategoryMenuItem });
            #endregion
            #region 实例化“修改”按钮
            this.updateButton = new TraceToolStripButton("CategoryLibCtrl->updateButton");
            this.updateButton.Text = SR.KT_Modify_Category;
            this.updateButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.UpdateCategory];
            this.updateButton.ToolTipText = SR.KT_Modify_Category_Tip;
            this.updateButton.Margin = new Padding(4, 4, 4, 4);
            this.updateButton.Click += delegate
            {
                this.UpdateCategory();
            };
            #endregion
            #region 实例化“删除”按钮
            this.deleteButton = new TraceToolStripButton("CategoryLibCtrl->deleteButton");
            this.deleteButton.Text = SR.KT_Delete_Category;
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DelCategory];
            this.deleteButton.ToolTipText = SR.KT_Delete_Category_Tip;
            this.deleteButton.Margin = new Padding(4, 4, 4, 4);
            this.deleteButton.Click += delegate
            {
                this.DeleteCategory();
            };
            #endregion
            // The order in this array sets the order on the toolbar, left to right: add, modify,
            // delete.
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.addButton, this.updateButton, this.deleteButton });
        }
        //初始化树
        private void InitializeCategoryTree()
        {
            this.catObjTree = new CategoryObjectTree();
            this.catObjTree.Dock = DockStyle.Fill;
            this.panelCategoryTree.Controls.Add(this.catObjTree);
        }

        /// <summary>
        /// The tree does the work on its current selection, and the trace call comes second, so no
        /// click is recorded if the tree call throws.
        /// </summary>
        private void AddCategory()
        {
            this.catObjTree.AddCategory();
            TraceUtils.GetInstance().TraceClickActionMain(2243);
        }
        /// <summary>
        /// Same pattern as AddCategory, with its own trace action code.
        /// </summary>
        private void AddSecondCategory()
        {
            this.catObjTree.AddSecondCategory();
            TraceUtils.GetInstance().TraceClickActionMain(2244);
        }
        /// <summary>
        /// Forwards to the tree and then records a trace; ResetToolStripState disables this button
        /// when the selection is null or the root.
        /// </summary>
        private void UpdateCategory()
        {
            this.catObjTree.UpdateCategory();
            TraceUtils.GetInstance().TraceClickActionMain(2245);
        }
        /// <summary>
        /// Forwards to the tree and then records a trace; any confirmation or check on the
        /// selection is left to the tree's DeleteCategory.
        /// </summary>
        private void DeleteCategory()
        {
            this.catObjTree.DeleteCategory();
            TraceUtils.GetInstance().TraceClickActionMain(2246);
        }
    }
}
