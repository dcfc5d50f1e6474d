/*
 * Shows an account's campaigns, and optionally their child objects, as a checkable two-level tree,
 * and keeps a list of the IDs the user has checked. LoadTree builds the tree and stores its filter
 * and child-loading flag, which SearchClick reuses to rebuild a text-filtered tree. Check events
 * from the tree feed selectIds through TreeCampaign_AfterCheck, and after every rebuild
 * SetCheckedNodes puts those checks back. GetCheckedNodes() answers from selectIds rather than
 * from the visible nodes, so objects hidden by a search stay selected. SelectChanged is raised
 * after selectIds is updated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;


namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public partial class TreeControl : SageUserControl
    {
        #region private fields
        /// <summary>
        /// Source of every tree rebuild; when null, LoadTree and SearchClick leave the tree empty.
        /// </summary>
        private SEMAccountBase _account;
        /// <summary>
        /// IDs of checked leaf nodes, without duplicates; it survives tree rebuilds and is the only
        /// input to GetCheckedNodes().
        /// </summary>
        private List<long> selectIds;
        /// <summary>
        /// Last filter passed to LoadTree, kept so a search rebuild applies the same child filter.
        /// </summary>
        private Func<SEMObjectBase, bool> loadCondition;
        /// <summary>
        /// Last loadChildren flag from LoadTree; SearchClick uses it to decide whether to build a
        /// second level.
        /// </summary>
        private bool ifLoadChildren = false;
        /// <summary>
        /// When true, LoadTree shows lblNonePrompt if no campaign node was added.
        /// </summary>
        private bool _needShowNone = false;
        #endregion
        /// <summary>
        /// 选中改变事件获取你选中的节点信息
        /// </summary>
        public event TreeViewEventHandler SelectChanged;

        #region CreateTreeNodeMessage
        /// <summary>
        /// The enable argument is not read here; title replaces the designer text of lblTitle.
        /// selectIds must exist before Init wires the check handler.
        /// </summary>
        public TreeControl(SEMAccountBase account,bool enable,string title,bool needShowNone)
        {
            InitializeComponent();
            this._account = account;
            this._needShowNone = needShowNone;
            this.lblTitle.Text = title;
            selectIds = new List<long>();
            Init();
        }
        #endregion

        #region public property
        /// <summary>
        /// Hides or shows only the tree view itself; the title, search box and prompt label keep
        /// their own visibility.
        /// </summary>
        public bool TreeVisible
        {
            get { return this.treeCampaign.Visible; }
            set { this.treeCampaign.Visible = value; }
        }
        #endregion

        #region Init Method
        private void Init()
        {
            treeCampaign.OnTreeNodeCheckedChange += TreeCampaign_AfterCheck;
            // The search image sits at the right edge of the text box and is centred vertically
            // for a 14-pixel-high image; with the designer height of 18 that puts it at y = (18 -
            // 14) / 2 = 2.
            txtSearch.SetConfig(true, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.搜索_111231], new Point(txtSearch.Width, (txtSearch.Height - 14) / 2));
            // Typing only matters when the text becomes empty (see TextBox_TextChanged); a filter
            // is applied by clicking the image.
            txtSearch.TextBox_TextChanged += TextBox_TextChanged;
            txtSearch.ImageClick += SearchClick;
        }
        #endregion
        #region Grid
        /// <summary>
        /// 节点选中状态改变
        /// </summary>
        /// <param name="e"></param>
        private void TreeCampaign_AfterCheck(TreeViewEventArgs e)
        {
            // Nodes without a SEMObjectBase tag are ignored and SelectChanged is not raised for
            // them.
            SEMObjectBase account = e.Node.Tag as SEMObjectBase;
            if (account == null)
            {
                return;
            }
            List<long> ids = new List<long>();
            // A leaf contributes its own ID; a node with children contributes only its children's
            // IDs and not its own. For example, checking a campaign node whose children have IDs
            // 11 and 12 adds 11 and 12 to selectIds, but not the campaign's ID.
            if (e.Node.Nodes.Count == 0)
            {
                ids.Add(account.ID);
            }
            else
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    ids.Add((node.Tag as SEMObjectBase).ID);
                }
            }
            // Runs before SelectChanged so handlers already see the updated list.
            UpdateCheckedIds(ids, e.Node.Checked);
            OnSelectChanged(e);
        }

        /// <summary>
        /// Checking adds each ID once, skipping ones already present; unchecking removes every
        /// occurrence of each ID in ids. An empty ids list changes nothing.
        /// </summary>
        private void UpdateCheckedIds(List<long> ids, bool isCheck)
        {
            if (isCheck)
            {
                foreach (var tempId in ids)
                {
                    if (!selectIds.Contains(tempId))
                    {
                        selectIds.Add(tempId);
                    }
                }
            }
            else
            {
                selectIds.RemoveAll(x => ids.Contains(x));
            }
        }

        /// <summary>
        /// Adds one node per child of parent, tagged with that child. The name sort followed by the
        /// deleted-status sort relies on LINQ's stable OrderBy, so non-deleted items come first and
        /// each group stays in name order: children C, A(deleted), B end up B, C, A. A null
        /// Children list adds nothing.
        /// </summary>
        private void LoadTreeNode(TreeNode parentNode, SEMObjectBase parent, Func<SEMObjectBase, bool> condition)
        {
            if (parent.Children != null)
            {
                List<SEMObjectBase> children = null;
                if (condition != null)
                {
                    children = parent.Children.Where(condition).OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                else
                {
                    children = parent.Children.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                foreach (var item in children)
                {
                    TreeNode campaignNode = new TreeNode(item.Name);
                    campaignNode.Tag = item;
                    parentNode.Nodes.Add(campaignNode);
                }
            }
        }


        /// <summary>
        /// Same as LoadTreeNode, but a child must pass both filters; a null filter is simply
        /// skipped, and with both null every child is added.
        /// </summary>
        private void LoadTreeNodeWithSearchCondition(TreeNode parentNode, SEMObjectBase parent, Func<SEMObjectBase, bool> condition, Func<SEMObjectBase, bool> searchCondtion)
        {
            if (parent.Children != null)
            {
                List<SEMObjectBase> children = null;
                if (condition != null && searchCondtion != null)
                {
                    children = parent.Children.Where(condition).Where(searchCondtion).OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                else if (condition == null && searchCondtion != null)
                {
                    children = parent.Children.Where(searchCondtion).OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                else if (condition != null && searchCondtion == null)
                {
                    children = parent.Children.Where(condition).OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                else
                {
                    children = parent.Children.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0).ToList();
                }
                foreach (var item in children)
                {
                    TreeNode campaignNode = new TreeNode(item.Name);
                    campaignNode.Tag = item;
                    parentNode.Nodes.Add(campaignNode);
                }
            }
        }
        #endregion
        #region Event Caller
        /// <summary>
        /// Raised only from the tree's check event, with the tree's own event arguments; this
        /// control is passed as sender.
        /// </summary>
        protected void OnSelectChanged(TreeViewEventArgs e)
        {
            if (SelectChanged != null)
            {
                SelectChanged(this, e);
            }
        }
        #endregion
        #region Private Method

        /// <summary>
        /// 获取所有选中节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="checkedNodes"></param>
        private void GetCheckedNodes(TreeNode parentNode, List<TreeNode> checkedNodes)
        {
            // Collects checked leaves at any depth. A checked parent is not added itself; the walk
            // goes on into its children instead, as it does for every unchecked node.
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Checked && node.Nodes.Count == 0)
                {
                    checkedNodes.Add(node);
                }
                else
                {
                    GetCheckedNodes(node, checkedNodes);
                }
            }
        }

        /// <summary>
        /// 设置所有的Node是否选中
        /// </summary>
        /// <param name="ids">计划或单元ID数组</param>
        private void SetChildrenNodesChecked(long[] ids)
        {
            // Makes each node's check state match membership in ids at every depth, unchecking
            // nodes that are not listed, unlike SetCheckedNodes which only adds checks.
            foreach (TreeNode node in this.treeCampaign.Nodes)
            {
                if (ids.Contains((node.Tag as SEMObjectBase).ID))
                {
                    node.Checked = true;
                }
                else
                {
                    node.Checked = false;
                }
                SetChildrenNodesChecked(node, ids);
            }

        }
        /// <summary>
        /// 设置所有孩子节点是否选中，取消选中
        /// </summary>
        /// <param name="ids"></param>
        private void SetChildrenNodesChecked(TreeNode pnode, long[] ids)
        {
            // Recursive part of the overload above; a node without children ends the recursion.
            if (pnode.Nodes != null && pnode.Nodes.Count > 0)
            {
                foreach (TreeNode node in pnode.Nodes)
                {
                    if (ids.Contains((node.Tag as SEMObjectBase).ID))
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                    SetChildrenNodesChecked(node, ids);
                }
            }
        }

        /// <summary>
        /// 设置所有父节点,和孩子节点的Color
        /// </summary>
        /// <param name="color"></param>
        private void SetChildrenNodesForColor(Color color)
        {
            // Recolours every node at every depth; check states are left as they are.
            foreach (TreeNode node in this.treeCampaign.Nodes)
            {
                node.ForeColor = color;
                SetChildrenNodesForColor(node, color);
            }
        }
        /// <summary>
        /// 递归方法，设置所有孩子节点的颜色
        /// </summary>
        /// <param name="color"></param>
        private void SetChildrenNodesForColor(TreeNode pnode, Color color)
        {
            if (pnode.Nodes != null && pnode.Nodes.Count > 0)
            {
                foreach (TreeNode node in pnode.Nodes)
                {
                    node.ForeColor = color;
                    SetChildrenNodesForColor(node, color);
                }
            }
        }

        private void BeforeSetNodesChecked()
        {
            // Clears a non-empty search box. If the text box raises its text-changed event for
            // this, TextBox_TextChanged reloads the unfiltered tree through SearchClick before the
            // checks below are changed.
            if (!string.IsNullOrEmpty(txtSearch.GetText().Trim()))
            {
                txtSearch.SetText(string.Empty);
            }
        }
        #endregion
        #region Public Method
        /// <summary>
        /// 修改树顶部显示文字内容
        /// </summary>
        /// <param name="title"></param>
        public void SetTitle(string title)
        {
            this.lblTitle.Text = title;
        }
        /// <summary>
        /// Gives the tree view a fixed name and accessible name depending on which side of the copy
        /// tool it is used on.
        /// </summary>
        public void SetAccessName(bool isLeft)
        {
            if (isLeft)
            {
                this.treeCampaign.Name = "leftTree";
                this.treeCampaign.AccessibleName = "leftTree";
            }
            else
            {
                this.treeCampaign.Name = "rightTree";
                this.treeCampaign.AccessibleName = "rightTree";
            }
        }
        /// <summary>
        /// 设置选中的（Checked）节点
        /// </summary>
        /// <param name="ids"></param>
        public void SetNodesChecked(long[] ids)
        {
            BeforeSetNodesChecked();
            // With no IDs, only top-level nodes that are checked or whose state image index is 2
            // are unchecked, and the whole tree is collapsed.
            if (ids == null || ids.Length == 0)
            {
                this.treeCampaign.BeginUpdate();
                foreach (TreeNode node in treeCampaign.Nodes)
                {
                    if (node.Checked || node.StateImageIndex == 2)
                    {
                        node.Checked = false;
                    }
                }
                this.treeCampaign.CollapseAll();
                this.treeCampaign.EndUpdate();
                return;
            }
            // This loop repeats GetCheckedNodes for the top level, so checkedNodes holds every
            // checked leaf in the tree.
            var checkedNodes = new List<TreeNode>();
            foreach(TreeNode node in treeCampaign.Nodes)
            {
                if(node.Checked&&node.Nodes.Count==0)
                {
                    checkedNodes.Add(node);
                }
                else
                {
                    GetCheckedNodes(node, checkedNodes);
                }
            }
            // Existing checks can only be removed here, never added. For example, with checked
            // leaves 11, 12 and 13 and ids {12}, exceptIds is {11, 13} and those two nodes are
            // unchecked while 12 stays checked.
            if (checkedNodes.Count>0)
            {
                var exceptIds = checkedNodes.Select(x=>(x.Tag as SEMObjectBase).ID).Except(ids).ToList();
                var tobeUnSelects = checkedNodes.Where(x => exceptIds.Contains((x.Tag as SEMObjectBase).ID)).ToList();
                if (tobeUnSelects!=null && tobeUnSelects.Count>0)
                {
                    treeCampaign.BeginUpdate();
                    // The parent is expanded before unchecking; when this control is disabled the
                    // parent is collapsed again afterwards, so the tree keeps its collapsed look.
                    if (this.Enabled)
                    {
                        tobeUnSelects.ForEach(x => {
                            if (x.Parent != null) x.Parent.Expand();
                            x.Checked = false;
                        });
                    }
                    else
                    {
                        tobeUnSelects.ForEach(x => {
                            if (x.Parent != null) x.Parent.Expand();
                            x.Checked = false;
                            if (x.Parent != null) x.Parent.Collapse();
                        });
                    }
                    treeCampaign.EndUpdate();
                } 
            }
        }
        /// <summary>
        /// 设置选中节点并设置节点为不可用(Checked/Unchecked,Enabled/Disabled)
        /// </summary>
        /// <param name="ids"></param>
        public void SetNodesCheckedAndDisabled(long[] ids)
        {
            // With IDs, every node's check state is set to whether its ID is listed. With no IDs,
            // every top-level node is checked and every node at every depth turns gray; ForeColor
            // is the only change made here.
            this.treeCampaign.BeginUpdate();
            if (ids != null && ids.Length > 0)
            {
                SetChildrenNodesChecked(ids);
            }
            else
            {
                foreach (TreeNode node in this.treeCampaign.Nodes)
                {
                    node.Checked = true;
                    node.ForeColor = Color.Gray;
                    SetChildrenNodesForColor(node, Color.Gray);
                }
            }
            this.treeCampaign.EndUpdate();
        }

        /// <summary>
        /// 设置左右树为Enabled/UnEnabled 并且显示Disabled/setDisabled颜色
        /// </summary>
        public void EnableTree(bool enable)
        {
            // Only node colours change here (black or gray); the Enabled property of the control
            // and the tree is not touched.
            this.treeCampaign.BeginUpdate();
            if (enable)
            {
                SetChildrenNodesForColor(Color.Black);
            }
            else
            {
                SetChildrenNodesForColor(Color.Gray);
            }
            this.treeCampaign.EndUpdate();
        }

        /// <summary>
        /// 加载数据时对数据集进行条件过滤
        /// </summary>
        /// <param name="condition"></param>
        public void LoadTree(Func<SEMObjectBase, bool> condition, bool loadChildren)
        {
            // Stored before any early return, so later searches use these settings even when the
            // account has no campaigns.
            this.loadCondition = condition;
            this.ifLoadChildren = loadChildren;
            lblNonePrompt.Visible = false;
            this.treeCampaign.BeginUpdate();
            this.treeCampaign.Nodes.Clear();
            if (_account == null || _account.Campaigns == null || _account.Campaigns.Count == 0)
            {
                this.treeCampaign.EndUpdate();
                return;
            }
            // Top-level campaigns use the same stable two-step ordering as children: non-deleted
            // first, each group by name.
            var campaigns = _account.Campaigns.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0);
            foreach (var campaign in campaigns)
            {
                TreeNode campaignNode = new TreeNode(campaign.Name);
                campaignNode.Tag = campaign;
                if (loadChildren) LoadTreeNode(campaignNode, campaign, condition);
                // When children are loaded, a campaign whose children all fail the filter is left
                // out of the tree; without children every campaign is shown.
                if (campaignNode.Nodes.Count > 0 || !loadChildren)
                {
                    treeCampaign.Nodes.Add(campaignNode);
                    campaignNode.Collapse();
                }
            }
            this.treeCampaign.EndUpdate();
            // The prompt is centred in the whole control; at the designer size of 200x200 with a
            // 101x12 label it lands at ((200 - 101) / 2, (200 - 12) / 2) = (49, 94).
            if (this._needShowNone && this.treeCampaign.Nodes.Count == 0)
            {
                lblNonePrompt.Location = new Point((this.Size.Width - lblNonePrompt.Size.Width) / 2, (this.Size.Height - lblNonePrompt.Size.Height) / 2);
                lblNonePrompt.Visible = true;
            }
        }
        /// <summary>
        /// 获取选中的节点
        /// </summary>
        /// <returns></returns>
        public SEMObjectBase[] GetCheckedNodes()
        {
            // Results come from selectIds and the account data, not from the tree, and follow
            // _account.Campaigns order; campaigns come before their children, and only two levels
            // are searched.
            List<SEMObjectBase> objs = new List<SEMObjectBase>();
            if (_account != null && _account.Campaigns != null)
            {
                foreach (var campaign in _account.Campaigns)
                {
                    if (selectIds.Contains(campaign.ID))
                    {
                        objs.Add(campaign);
                    }
                    if (campaign.Children != null)
                    {
                        foreach (var adgroup in campaign.Children)
                        {
                            if (selectIds.Contains(adgroup.ID))
                            {
                                objs.Add(adgroup);
                            }
                        }
                    }
                }
            }
            return objs.ToArray();
        }
        /// <summary>
        /// 将树展开，用於左右互相calling
        /// </summary>
        public void ExpandTree()
        {
            this.treeCampaign.ExpandAll();
        }

        /// <summary>
        /// Only forgets the stored IDs; check marks already drawn in the tree stay until the tree
        /// is rebuilt.
        /// </summary>
        public void ClearSelectIds()
        {
            this.selectIds.Clear();
        }
        #endregion
        #region Event Handler
        private void pnlSearch_Paint(object sender, PaintEventArgs e)
        {
            // Left and right widths are 0 and top and bottom widths are 1, so only horizontal
            // lines are drawn above and below the search box.
            ControlPaint.DrawBorder(e.Graphics, this.pnlSearch.ClientRectangle,
                     UIHelper.BorderColor, 0, ButtonBorderStyle.Solid, UIHelper.BorderColor, 1, ButtonBorderStyle.Solid, UIHelper.BorderColor,
                     0, ButtonBorderStyle.Solid, UIHelper.BorderColor, 1, ButtonBorderStyle.Solid);
        }


        private void SearchClick()
        {
            string searchText = this.txtSearch.GetText().Trim();
            // An empty search restores the full tree built from the stored LoadTree settings, puts
            // the stored checks back, collapses it and scrolls to the first node.
            if (string.IsNullOrEmpty(searchText) == true)
            {
                LoadTree(loadCondition, ifLoadChildren);
                SetCheckedNodes(selectIds.ToArray());
                treeCampaign.CollapseAll();
                if (treeCampaign.Nodes.Count > 0)
                {
                    treeCampaign.Nodes[0].EnsureVisible();
                }
                return;
            }
            this.treeCampaign.BeginUpdate();
            this.treeCampaign.Nodes.Clear();
            if (_account == null || _account.Campaigns == null || _account.Campaigns.Count == 0)
            {
                this.treeCampaign.EndUpdate();
                return;
            }
            var campaigns = _account.Campaigns.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.DELETE ? 1 : 0);
            foreach (var campaign in campaigns)
            {
                TreeNode campaignNode = new TreeNode(campaign.Name);
                campaignNode.Tag = campaign;
                if (ifLoadChildren)
                {
                    Func<SEMObjectBase, bool> subCondition = null;

                    // Matching is case-insensitive through ToLower. If the campaign name contains
                    // the text, all children passing loadCondition are kept; otherwise only
                    // children whose own names contain it. For "brand", campaign "Brand A" keeps
                    // all its children, while "Generic" keeps only children such as "brand-x".
                    if (campaign.Name.ToLower().Contains(searchText.ToLower()) == true)
                    {
                        LoadTreeNodeWithSearchCondition(campaignNode, campaign, loadCondition, subCondition);
                    }
                    else
                    {
                        subCondition = (x => x.Name.ToLower().Contains(searchText.ToLower()));
                        LoadTreeNodeWithSearchCondition(campaignNode, campaign, loadCondition, subCondition);
                    }
                    // A campaign is shown only if at least one child survived, even when its own
                    // name matched.
                    if (campaignNode.Nodes.Count > 0)
                    {
                        treeCampaign.Nodes.Add(campaignNode);
                    }
                }
                else
                {
                    // Without a second level, the campaign must match by its own name.
                    if (campaign.Name.ToLower().Contains(searchText.ToLower()) == true)
                    {
                        treeCampaign.Nodes.Add(campaignNode);
                    }
                }
            }
            // The rebuilt nodes start unchecked, so the stored selection is put back before the
            // tree is expanded to show every match.
            SetCheckedNodes(selectIds.ToArray());
            treeCampaign.ExpandAll();
            if (treeCampaign.Nodes.Count > 0)
            {
                treeCampaign.Nodes[0].EnsureVisible();
            }
            this.treeCampaign.EndUpdate();
        }

        /// <summary>
        /// Sets checks to true only and looks at two levels: top-level leaves, then the direct
        /// children of top-level nodes. A top-level node with children is never checked directly
        /// here.
        /// </summary>
        private void SetCheckedNodes(long[] ids)
        {
            this.treeCampaign.BeginUpdate();
            foreach (TreeNode node in treeCampaign.Nodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (ids.Contains((node.Tag as SEMObjectBase).ID))
                    {
                        node.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode assetNode in node.Nodes)
                    {
                        if (ids.Contains((assetNode.Tag as SEMObjectBase).ID))
                        {
                            assetNode.Checked = true;
                        }
                    }
                }
            }
            this.treeCampaign.EndUpdate();
        }


        /// <summary>
        /// Only reacts when the box becomes empty, which restores the full tree; other typing waits
        /// for the image click.
        /// </summary>
        private void TextBox_TextChanged()
        {
            if (string.IsNullOrEmpty(txtSearch.GetText()))
                SearchClick();
        }
        #endregion
    }
}
