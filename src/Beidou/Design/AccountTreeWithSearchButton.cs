/*
 * Shows an account's campaigns and their child objects in a checkable two-level tree, with a
 * search box above it. SetAccount stores the account and filter, wires the tree and search events,
 * and builds the full tree, so it must run before a search or a selection read. Check changes feed
 * selectIds, which outlives every rebuild. SearchClick therefore rebuilds the tree from the
 * account and then reapplies those IDs. GetCheckedNodes matches selectIds against the account
 * rather than the tree, so it also returns objects hidden by the current search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design
{
    public partial class AccountTreeWithSearchButton : UserControl
    {
        private SEMAccountBase _account;
        /// <summary>
        /// IDs of checked objects, kept across tree rebuilds. SetAccount creates it, so it is null
        /// until that call.
        /// </summary>
        private List<long> selectIds;
        /// <summary>
        /// Filter for child objects. Search results also apply it, so children it rejects never
        /// appear.
        /// </summary>
        private Func<SEMObjectBase, bool> defaultCondition;
        /// <summary>
        /// While true, a LoadTree that lists no campaign shows lblNoResult.
        /// </summary>
        private bool isInit = true;
        /// <summary>
        /// Invoked after selectIds has been updated for a check change.
        /// </summary>
        public Action SelectChanged;
        /// <summary>
        /// Thickness in pixels of the top border drawn by paneSearch_Paint.
        /// </summary>
        public int TopLineWidth = 1;
        private Color _borderColor = Color.FromArgb(198, 210, 223);

        public AccountTreeWithSearchButton()
        {
            InitializeComponent();
        }

        #region 初始化数据

        /// <summary>
        /// A later call replaces the account and clears earlier selections. A null condition
        /// accepts every child. Each call runs InitControl, which subscribes the tree and text box
        /// handlers once more.
        /// </summary>
        public void SetAccount(SEMAccountBase account, Func<SEMObjectBase, bool> condition)
        {
            _account = account;
            defaultCondition = condition == null
                                   ? new Func<SEMObjectBase, bool>(x => true)
                                   : condition;
            selectIds = new List<long>();
            InitControl();
            LoadTree(defaultCondition, true);
        }

        private void InitControl()
        {
            accountTree.OnTreeNodeCheckedChange += AccountTreeSelectChanged;

            // The image sits at the text box's right edge, offset vertically by (Height - 14) / 2;
            // with the designer height of 20 that is y = 3.
            txtSearch.SetConfig(true, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Search],
                new Point(txtSearch.Width, (txtSearch.Height - 14) / 2));
            txtSearch.ImageClick += SearchClick;
            txtSearch.TextBox_TextChanged += TextBox_TextChanged;
        }

        private void AccountTreeSelectChanged(TreeViewEventArgs e)
        {
            OnSelectChanged(e);
        }

        /// <summary>
        /// 根据选择状态更新序列
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isCheck"></param>
        private void UpdateCheckedIds(List<long> ids, bool isCheck)
        {
            // Example: with selectIds {1, 2}, checking {2, 3} gives {1, 2, 3}, and unchecking {1,
            // 3} afterwards leaves {2}.
            if (isCheck)
            {
                foreach (var id in ids)
                {
                    if (!selectIds.Contains(id))
                    {
                        selectIds.Add(id);
                    }
                }
                return;
            }
            selectIds.RemoveAll(x => ids.Contains(x));
        }

        /// <summary>
        /// A checked leaf adds its own ID. A checked parent adds only its children's IDs, not its
        /// own. Nodes without an SEMObjectBase tag are ignored.
        /// </summary>
        protected void OnSelectChanged(TreeViewEventArgs e)
        {
            var t = e.Node.Tag as SEMObjectBase;
            if (t == null)
                return;

            List<long> ids = new List<long>();
            if (e.Node.Nodes.Count == 0)
            {
                ids.Add(t.ID);
            }
            else
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    ids.Add((node.Tag as SEMObjectBase).ID);
                }
            }
            UpdateCheckedIds(ids, e.Node.Checked);

            if (SelectChanged != null)
            {
                SelectChanged();
            }
        }

        /// <summary>
        /// An empty or whitespace query restores the full tree, collapsed. Otherwise the query is a
        /// case-insensitive substring match on Name. A campaign whose name matches keeps all
        /// children that pass defaultCondition. Any other campaign keeps only the children whose
        /// own name also matches. Example: query "ab" keeps every child of campaign "Lab", but
        /// under campaign "X" it keeps only children such as "Tab".
        /// </summary>
        private void SearchClick()
        {
            var searchText = txtSearch.GetText().Trim();

            if (string.IsNullOrEmpty(searchText))
            {
                LoadTree(defaultCondition, true);
                SetCheckedNodes(selectIds.ToArray());
                accountTree.CollapseAll();
                if (accountTree.Nodes.Count > 0)
                {
                    accountTree.Nodes[0].EnsureVisible();
                }
                return;
            }

            accountTree.BeginUpdate();
            accountTree.Nodes.Clear();

            if (_account == null || _account.Campaigns == null || _account.Campaigns.Count == 0)
            {
                accountTree.EndUpdate();
                return;
            }

            // Enumerable.OrderBy is stable, so the second sort puts non-deleted campaigns first
            // and keeps name order within each group.
            var semObjectInternals =
                _account.Campaigns.OrderBy(c => c.Name).OrderBy(
                    c => c.LocalStatus != SEMObjectStatus.Deleted ? 0 : 1);
            foreach (var tc in semObjectInternals)
            {
                var campaignNode = new TreeNode(tc.Name);
                campaignNode.Tag = tc;
                if (tc.Name.ToLower().Contains(searchText.ToLower()))
                {
                    LoadTreeNode(campaignNode, tc, defaultCondition);
                }
                else
                {
                    Func<SEMObjectBase, bool> condition = x => defaultCondition(x) && (x.Name.ToLower().Contains(searchText.ToLower()));
                    LoadTreeNode(campaignNode, tc, condition);
                }
                //如果推广计划下没有符合条件的推广组，则不显示
                if (campaignNode.Nodes.Count > 0)
                {
                    accountTree.Nodes.Add(campaignNode);
                }
            }

            // Nodes.Clear discarded the check states, so they are restored from selectIds.
            SetCheckedNodes(selectIds.ToArray());

            accountTree.ExpandAll();
            if (accountTree.Nodes.Count > 0)
            {
                accountTree.Nodes[0].EnsureVisible();
            }
            accountTree.EndUpdate();
        }

        /// <summary>
        /// Only clearing the box to empty triggers a rebuild. Typing does not filter until the
        /// search image is clicked.
        /// </summary>
        private void TextBox_TextChanged()
        {
            if (string.IsNullOrEmpty(txtSearch.GetText()))
            {
                SearchClick();
            }
        }

        /// <summary>
        /// 加载推广组信息
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="parent"></param>
        /// <param name="condition">加载数据条件</param>
        private void LoadTreeNode(TreeNode parentNode, SEMObjectBase parent,
            Func<SEMObjectBase, bool> condition)
        {
            // Adds exactly one level of child nodes; null Children adds nothing. Children use the
            // same stable sort as campaigns: non-deleted first, then by name.
            if (parent.Children != null)
            {
                List<SEMObjectBase> objList = null;
                if (condition != null)
                {
                    objList =
                        parent.Children.Where(condition).OrderBy(
                            c => c.Name
                        ).OrderBy(
                            c => c.LocalStatus != SEMObjectStatus.Deleted ? 0 : 1).ToList();
                }
                else
                {
                    objList = parent.Children.OrderBy(
                        c => c.Name
                    ).OrderBy(
                        c => c.LocalStatus != SEMObjectStatus.Deleted ? 0 : 1).ToList();
                }
                foreach (var ti in objList)
                {
                    var node = new TreeNode(ti.Name);
                    node.Tag = ti;
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// 加载树菜单
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <param name="loadChildren">是否加载子节点</param>
        private void LoadTree(Func<SEMObjectBase, bool> condition, bool loadChildren)
        {
            // With loadChildren true, a campaign with no child passing condition is left out. With
            // false, every campaign is added as a childless node.
            accountTree.BeginUpdate();
            accountTree.Nodes.Clear();

            if (_account == null || _account.Campaigns == null || _account.Campaigns.Count == 0)
            {
                accountTree.EndUpdate();
                return;
            }

            var campaigns =
                _account.Campaigns.OrderBy(c => c.Name).OrderBy(
                    c => c.LocalStatus != SEMObjectStatus.Deleted ? 0 : 1);
            foreach (var tc in campaigns)
            {
                var campaignNode = new TreeNode(tc.Name);
                campaignNode.Tag = tc;
                if (loadChildren)
                {
                    LoadTreeNode(campaignNode, tc, condition);
                }
                //如果推广计划下没有符合条件的推广组，则不显示
                if (campaignNode.Nodes.Count > 0 || !loadChildren)
                {
                    accountTree.Nodes.Add(campaignNode);
                    campaignNode.Collapse();
                }
            }

            accountTree.EndUpdate();
            // lblNoResult lies over the tree when nothing is listed.
            if (isInit && accountTree.Nodes.Count == 0)
            {
                lblNoResult.Visible = true;
                return;
            }
            lblNoResult.Visible = false;
        }

        /// <summary>
        /// 设置树节点选中状态
        /// </summary>
        /// <param name="ids"></param>
        public void SetCheckedNodes(long[] ids)
        {
            // This only ever sets Checked to true, so nodes already checked stay checked. It looks
            // two levels deep and matches a campaign's own ID only when that campaign has no child
            // nodes.
            accountTree.BeginUpdate();
            foreach (TreeNode node in accountTree.Nodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (ids.Contains((node.Tag as SEMObjectBase).ID))
                    {
                        node.Checked = true;
                    }
                    continue;
                }

                foreach (TreeNode childNode in node.Nodes)
                {
                    if (ids.Contains((childNode.Tag as SEMObjectBase).ID))
                    {
                        childNode.Checked = true;
                    }
                }
            }
            accountTree.EndUpdate();
        }

        /// <summary>
        /// 获取选择对象
        /// </summary>
        /// <returns></returns>
        public List<SEMObjectBase> GetCheckedNodes()
        {
            // Walks the account, not the tree. Each campaign is followed by its selected children,
            // in account order.
            List<SEMObjectBase> creativeList = new List<SEMObjectBase>();
            if (_account != null && _account.Campaigns != null)
            {
                foreach (var c in _account.Campaigns)
                {
                    if (selectIds.Contains(c.ID))
                    {
                        creativeList.Add(c);
                    }
                    if (c.Children != null)
                    {
                        foreach (var adgroup in c.Children)
                        {
                            if (selectIds.Contains(adgroup.ID))
                            {
                                creativeList.Add(adgroup);
                            }
                        }
                    }
                }
            }

            return creativeList;
        }

        #endregion 加载树菜单

        #region 外观

        /// <summary>
        /// Draws a TopLineWidth-pixel top line and a 1-pixel bottom line in _borderColor, with no
        /// side borders.
        /// </summary>
        private void paneSearch_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics,
                this.paneSearch.ClientRectangle,
                _borderColor, 0, ButtonBorderStyle.None,
                _borderColor, TopLineWidth, ButtonBorderStyle.Solid,   //上
                _borderColor, 0, ButtonBorderStyle.None,
                _borderColor, 1, ButtonBorderStyle.Solid);      //下
        }

        #endregion 外观
    }
}
