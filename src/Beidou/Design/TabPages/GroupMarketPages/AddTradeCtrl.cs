/*
 * Shows a two-level checklist of trades built from a flat list, lets the user check entries, and
 * turns the checked set into change lists for an ad group. The constructor splits the list into
 * top-level trades (no ParentID) and their direct children, and the Load handler builds the tree
 * from those two maps, gathering top-level trades that the trade engine flags into one extra node
 * with ID -1. UpdateTreeViewState copies a group's non-deleted trades onto the checkboxes and
 * remembers that group. The out-parameter GetResultTrade later compares the checked result with
 * the remembered group, or with one passed in, to produce add, delete, update and revert lists.
 * SelectChanged is invoked for every checkbox change the tree reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages
{
    public partial class AddTradeCtrl : UserControl
    {
        //我修改后保存的触发事件
        public Action SelectChanged = null;

        /// <summary>
        /// The flat trade list exactly as passed to the constructor; it may be null.
        /// </summary>
        private IEnumerable<BeidouStaticTrade> Trades = null;
        /// <summary>
        /// Maps each top-level trade ID to its direct children. The list can be empty, and there is
        /// one entry for every key in firstTrade.
        /// </summary>
        private Dictionary<Int64, IEnumerable<BeidouStaticTrade>> secTrade = null;
        /// <summary>
        /// Maps each top-level trade ID to its trade; Load adds tree nodes in this dictionary's
        /// enumeration order.
        /// </summary>
        private Dictionary<Int64, BeidouStaticTrade> firstTrade = null;
        //当前选择改变的推广组
        private BeidouAdGroup AdGroup = null;
        //百度自有流量
        private BeidouStaticTrade baiduOwn = new BeidouStaticTrade() { ID = -1, Name = "百度自有流量" };
        
        /// <summary>
        /// Lookup cost is top-level count times total count. A null list leaves both maps empty. A
        /// duplicate top-level ID throws from Dictionary.Add, and trades whose parent is not
        /// top-level never appear in the maps.
        /// </summary>
        public AddTradeCtrl(IEnumerable<BeidouStaticTrade> trades)
        {
            InitializeComponent();
            // Subscribes before any nodes exist, so checks made later by code, as well as by the
            // user, reach SelectChanged.
            threeStateTreeView1.OnTreeNodeCheckedChange += new Action<TreeViewEventArgs>(OnSelectChanged);
            //处理行业数据
            Trades = trades;
            secTrade = new Dictionary<long, IEnumerable<BeidouStaticTrade>>();
            firstTrade = new Dictionary<long, BeidouStaticTrade>();
            if (Trades != null)
            {
                // A trade with no ParentID value counts as top-level.
                IEnumerable<BeidouStaticTrade> result = from item in Trades where item.ParentID.HasValue == false select item;
                List<BeidouStaticTrade> subTrades = null;
                foreach (BeidouStaticTrade d in result)
                {
                    firstTrade.Add(d.ID, d);
                    subTrades = new List<BeidouStaticTrade>();
                    foreach (BeidouStaticTrade trade in Trades)
                    {
                        // This is a lifted nullable comparison, so a trade with no ParentID is
                        // never its own child.
                        if (trade.ParentID == d.ID)
                        {
                            subTrades.Add(trade);
                        }
                    }
                    secTrade.Add(d.ID, subTrades);
                }
            }
        }

        /// <summary>
        /// The tree's event arguments are dropped; listeners only learn that something changed.
        /// </summary>
        private void OnSelectChanged(TreeViewEventArgs e)
        {
            if (SelectChanged != null)
            {
                SelectChanged();
            }
        }

        /// <summary>
        /// Example: top-level trades 1 (A) and 2 (B), with B flagged by the engine. The tree gets A
        /// with A's children, then the ID -1 node with B as a leaf child; children of B are not
        /// shown.
        /// </summary>
        private void AddTradeCtrl_Load(object sender, EventArgs e)
        {
            TreeNode tn = null; ;
            BeidouStaticTrade topTrade = null;
            if (firstTrade == null)
            {
                return;
            }
            foreach (KeyValuePair<Int64, BeidouStaticTrade> kvp in firstTrade)
            {
                if (BeidouTradeEngine.Instance.IsBaiduOwnTrade(kvp.Key) == false)
                {
                    topTrade = kvp.Value;
                    // The key is always present because the constructor adds each ID to both maps
                    // together.
                    tn = new TreeNode(topTrade.Name, ProduceTreeNode(secTrade[topTrade.ID]));
                    tn.Tag = topTrade;
                    threeStateTreeView1.Nodes.Add(tn);
                }
            }
            // The ID -1 node is added even when no trade is flagged. It then has no children and
            // is treated as a leaf by the other methods.
            tn = new TreeNode(baiduOwn.Name, ProduceTreeNode(from x in firstTrade.Values
                where BeidouTradeEngine.Instance.IsBaiduOwnTrade(x.ID)
                select x));
            tn.Tag = baiduOwn;
            threeStateTreeView1.Nodes.Add(tn);
        }

        /// <summary>
        /// A null group clears every check and also sets AdGroup to null. Otherwise a node is
        /// checked exactly when its trade ID is among the group's non-deleted trades. Only leaf top
        /// nodes and child nodes are set; the parent's own Checked is left to the tree control.
        /// </summary>
        public void UpdateTreeViewState(BeidouAdGroup group)
        {
            AdGroup = group;
            List<Int64> ids = null;
            Boolean disableAll = false;
            if (group != null)
            {
                // Trades marked Deleted are excluded, so they appear unchecked.
                ids = (from j in @group.AdgroupTrade where j.LocalStatus != SEMObjectStatus.Deleted select j.TradeID).ToList();
                disableAll = false;
            }
            else
            {
                disableAll = true;
            }
            if (disableAll == false)
            {
                // For a null group the caller (UpdateUIView) already wraps this call in
                // BeginUpdate/EndUpdate.
                threeStateTreeView1.BeginUpdate();
            }
            TreeNode temp = null;
            for (int i = threeStateTreeView1.Nodes.Count - 1; i >= 0; i--)
            {
                temp = threeStateTreeView1.Nodes[i];
                if (temp.Nodes == null || temp.Nodes.Count == 0)
                {
                    if (disableAll == true)
                    {
                        if (temp.Checked == true)
                        {
                            temp.Checked = false;
                        }
                    }
                    else
                    {
                        // Tags come from Load, so the as-cast yields a BeidouStaticTrade.
                        if (temp.Tag != null && ids.Contains((temp.Tag as BeidouStaticTrade).ID))
                        {
                            temp.Checked = true;
                        }
                        else
                        {
                            temp.Checked = false;
                        }
                    }
                }
                else
                {
                    TreeNode item = null;
                    for (int j = temp.Nodes.Count - 1; j >= 0; j--)
                    {
                        item = temp.Nodes[j];
                        if (disableAll == true)
                        {
                            if (item.Checked == true)
                            {
                                item.Checked = false;
                            }

                        }
                        else
                        {
                            if (item.Tag != null && ids.Contains((item.Tag as BeidouStaticTrade).ID))
                            {
                                item.Checked = true;
                            }
                            else
                            {
                                item.Checked = false;
                            }
                        }
                    }
                    // Passing true collapses the node's descendants as well as the node itself.
                    temp.Collapse(true);
                }
            }
            if (disableAll == false)
            {
                threeStateTreeView1.EndUpdate();
            }
        }

        /// <summary>
        /// For each top node, checked children are added first, then the top node itself if it or
        /// any child is checked. The ID -1 node is skipped, so its flagged trades appear only as
        /// children. Example: A has a1 checked and a2 unchecked, which gives [a1, A].
        /// </summary>
        public List<SEMObjectBase> GetResultTrade()
        {
            List<SEMObjectBase> result = new List<SEMObjectBase>();
            Boolean isChildDetect = false;
            foreach (TreeNode node in threeStateTreeView1.Nodes)
            {
                isChildDetect = false;
                foreach (TreeNode i in node.Nodes)
                {
                    if (i.Checked == true)
                    {
                        result.Add(BeidouObjectUtils.CreateTrade(i.Tag as BeidouStaticTrade));
                        isChildDetect = true;
                    }
                }
                if (isChildDetect == true || node.Checked == true)
                {
                    if ((node.Tag as BeidouStaticTrade).ID != baiduOwn.ID)
                    {
                        result.Add(BeidouObjectUtils.CreateTrade(node.Tag as BeidouStaticTrade));
                    }
                }
            }
            return result;
        }

        //根据当前wiget和推广组设计对应的添加 修改 删除，删除撤消的触发队列
        public void GetResultTrade(out List<SEMObjectBase> TobeAdded, out List<SEMObjectBase> TobeDel,
                                                      out List<SEMObjectBase> TobeUpdate, out List<SEMObjectBase> TobeRevert,
                                                      BeidouAdGroup group)
        {
            // When group is null, AdGroup must have been set by UpdateTreeViewState with a
            // non-null group.
            List<SEMObjectBase> selectedAll = GetResultTrade();
            List<SEMObjectBase> tempAll = ((group == null ? AdGroup : group).AdgroupTrade.Where(j => (j.LocalStatus != SEMObjectStatus.Deleted)).Cast<SEMObjectBase>()).ToList();
            // tempAllIds holds the selected IDs, while tempDelIds below holds the IDs of the
            // group's live trades.
            List<Int64> tempAllIds = (from j in selectedAll select (j as BeidouTrade).TradeID).ToList();
            List<Int64> tempDelIds = (from j in tempAll select (j as BeidouTrade).TradeID).ToList();
            List<SEMObjectBase> tempTopLevel =
                ((from j in tempAll where (j as BeidouTrade).ParentCategoryID.HasValue == false select j)).ToList();
            // These are IDs the group still holds with Deleted status; re-selecting one of them
            // restores it instead of adding it.
            List<Int64> groupDelTrades = ((group == null ? AdGroup : group).AdgroupTrade.Where(j => (j.LocalStatus == SEMObjectStatus.Deleted)).Select(j => j.TradeID)).ToList();
            TobeAdded = new List<SEMObjectBase>();
            TobeDel = new List<SEMObjectBase>();
            TobeUpdate = new List<SEMObjectBase>();
            TobeRevert = new List<SEMObjectBase>();
            foreach (SEMObjectBase item in selectedAll)
            {
                // A selected trade not among the live ones is a candidate addition.
                if (tempDelIds.Contains((item as BeidouTrade).TradeID) == false)
                {
                    TobeAdded.Add(item);
                }
            }

            foreach (SEMObjectBase item in tempAll)
            {
                // A live trade that is no longer selected is scheduled for deletion.
                if (tempAllIds.Contains((item as BeidouTrade).TradeID) == false)
                {
                    TobeDel.Add(item);
                }
            }
            List<Int64> tempIds = new List<Int64>();
            List<Int64> subIds = new List<Int64>();
            // Candidates whose ID is held as Deleted are moved from TobeAdded into TobeRevert.
            TobeRevert = TobeAdded.Where(j => groupDelTrades.Contains((j as BeidouTrade).TradeID)).ToList();
            TobeAdded = TobeAdded.Where(j => !groupDelTrades.Contains((j as BeidouTrade).TradeID)).ToList();
            // An added child whose parent is not also being added marks the existing top-level
            // parent for update. Example: the group holds live A (ID 1) and the user checks a1
            // (parent 1), which gives TobeAdded [a1] and TobeUpdate [A].
            if (TobeAdded.Count > 0)
            {
                tempIds = (from j in TobeAdded where (j as BeidouTrade).ParentCategoryID.HasValue == false select (j as BeidouTrade).TradeID).ToList();
                subIds = (from j in TobeAdded where (j as BeidouTrade).ParentCategoryID.HasValue == true && tempIds.Contains((j as BeidouTrade).ParentCategoryID.Value) == false select (j as BeidouTrade).ParentCategoryID.Value).ToList();
                TobeUpdate.AddRange(from j in tempTopLevel where subIds.Contains((j as BeidouTrade).TradeID) == true select j);
            }


            // This mirrors the addition rule: a removed child whose parent stays marks that parent
            // for update.
            if (TobeDel.Count > 0)
            {
                tempIds = (from j in TobeDel where (j as BeidouTrade).ParentCategoryID.HasValue == false select (j as BeidouTrade).TradeID).ToList();
                subIds = (from j in TobeDel where (j as BeidouTrade).ParentCategoryID.HasValue == true && tempIds.Contains((j as BeidouTrade).ParentCategoryID.Value) == false select (j as BeidouTrade).ParentCategoryID.Value).ToList();
                TobeUpdate.AddRange(from j in tempTopLevel where (subIds.Contains((j as BeidouTrade).TradeID)) == true select j);
            }
            List<Int64> toRevertIds = (from j in TobeRevert select (j as BeidouTrade).TradeID).ToList();
            if (TobeRevert.Count > 0)
            {

                // Each part finds reverted top-level trades that have a child not itself being
                // reverted, and adds that parent, taken from the group, to TobeUpdate.
                List<SEMObjectBase> parentTrades;
                //已存在数据的情况 存在另一种情况，添加的情况会被删除的status覆盖
                IEnumerable<Int64> parentIds = (from j in (@group == null ? AdGroup : @group).AdgroupTrade where j.ParentCategoryID.HasValue == true && toRevertIds.Contains(j.ParentCategoryID.Value) == true && toRevertIds.Contains(j.TradeID) == false select j.ParentCategoryID.Value);
                // parentIds is a deferred query, so Count() and the later Contains calls each
                // re-run it.
                if (parentIds.Count() > 0)
                {
                    parentTrades = (from j in (@group == null ? AdGroup : @group).AdgroupTrade.Cast<SEMObjectBase>() where (j as BeidouTrade).ParentCategoryID.HasValue == false && parentIds.Contains((j as BeidouTrade).TradeID) == true select j).ToList();
                    TobeUpdate.AddRange(parentTrades);
                }

                //将要保存的情况
                parentIds = (from j in selectedAll where (j as BeidouTrade).ParentCategoryID.HasValue == true && toRevertIds.Contains((j as BeidouTrade).ParentCategoryID.Value) == true && toRevertIds.Contains((j as BeidouTrade).TradeID) == false select (j as BeidouTrade).ParentCategoryID.Value);
                if (parentIds.Count() > 0)
                {
                    parentTrades = (from j in (@group == null ? AdGroup : @group).AdgroupTrade.Cast<SEMObjectBase>() where (j as BeidouTrade).ParentCategoryID.HasValue == false && parentIds.Contains((j as BeidouTrade).TradeID) == true select j).ToList();
                    TobeUpdate.AddRange(parentTrades);
                }
            }
            // Runs after all three sources have filled TobeUpdate and removes entries whose
            // LocalStatus is New.
            TobeUpdate = TobeUpdate.Where(j=>j.LocalStatus!=SEMObjectStatus.New).ToList();
        }

        /// <summary>
        /// A null sequence yields an empty array, and each node is tagged with its trade for later
        /// ID lookups.
        /// </summary>
        private TreeNode[] ProduceTreeNode(IEnumerable<BeidouStaticTrade> tr)
        {
            List<TreeNode> result = new List<TreeNode>();
            if (tr != null)
            {
                TreeNode tn = null;
                foreach (BeidouStaticTrade t in tr)
                {
                    tn = new TreeNode(t.Name);
                    tn.Tag = t;
                    result.Add(tn);
                }
            }
            return result.ToArray();
        }

        //同时展开你下边的情况
        private void Alllbl_Click(object sender, EventArgs e)
        {
            // This checks every leaf top node and every child; parents are not set directly. Each
            // parent is expanded before its children are touched, and everything is collapsed at
            // the end. All of this sits inside BeginUpdate/EndUpdate.
            threeStateTreeView1.BeginUpdate();
            foreach (TreeNode tn in threeStateTreeView1.Nodes)
            {
                if (tn.Nodes == null || tn.Nodes.Count == 0)
                {
                    tn.Checked = true;
                }
                else
                {
                    if (tn.IsExpanded == false)
                    {
                        tn.Expand();
                    }
                    foreach (TreeNode childNode in tn.Nodes)
                    {
                        if (childNode.Checked == false)
                        {
                            childNode.Checked = true;
                        }
                    }
                }
            }
            threeStateTreeView1.CollapseAll();
            threeStateTreeView1.EndUpdate();
        }

        /// <summary>
        /// Inverts each leaf top node and each child, using the same expand-then-collapse pattern
        /// as select-all.
        /// </summary>
        private void converselbl_Click(object sender, EventArgs e)
        {
            threeStateTreeView1.BeginUpdate();
            foreach (TreeNode tn in threeStateTreeView1.Nodes)
            {
                if (tn.Nodes == null || tn.Nodes.Count == 0)
                {
                    tn.Checked = !tn.Checked;
                }
                else
                {
                    if (tn.IsExpanded == false)
                    {
                        tn.Expand();
                    }
                    foreach (TreeNode childNode in tn.Nodes)
                    {
                        childNode.Checked = !childNode.Checked;
                    }
                }
            }
            threeStateTreeView1.CollapseAll();
            threeStateTreeView1.EndUpdate();
        }

        /// <summary>
        /// Clears each leaf top node and each checked child, using the same expand-then-collapse
        /// pattern.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            threeStateTreeView1.BeginUpdate();
            foreach (TreeNode tn in threeStateTreeView1.Nodes)
            {
                if (tn.Nodes == null || tn.Nodes.Count == 0)
                {
                    tn.Checked = false;
                }
                else
                {
                    if (tn.IsExpanded == false)
                    {
                        tn.Expand();
                    }
                    foreach (TreeNode childNode in tn.Nodes)
                    {
                        if (childNode.Checked == true)
                        {
                            childNode.Checked = false;
                        }
                    }
                }
            }
            threeStateTreeView1.CollapseAll();
            threeStateTreeView1.EndUpdate();
        }

        //进入指名行业状态和全实时行业状态
        public void UpdateUIView(Boolean isSpecifyView)
        {
            // True enables the tree and the three labels. False clears all checks and disables
            // them. The clearing call also sets AdGroup to null, so a later out-parameter
            // GetResultTrade call must pass a group.
            if (isSpecifyView)
            {
                threeStateTreeView1.BeginUpdate();
                threeStateTreeView1.Enabled = true;
                threeStateTreeView1.StyleName = "TreeView";
                threeStateTreeView1.EndUpdate();
                Alllbl.Enabled = true;
                label2.Enabled = true;
                converselbl.Enabled = true;
            }
            else
            {
                threeStateTreeView1.BeginUpdate();
                UpdateTreeViewState(null);//删除掉已选的检测
                threeStateTreeView1.Enabled = false;
                threeStateTreeView1.StyleName = "DisibleTreeView";
                threeStateTreeView1.EndUpdate();
                Alllbl.Enabled = false;
                label2.Enabled = false;
                converselbl.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the label row and reduces the layout to one row; the second RowStyle stays in the
        /// collection.
        /// </summary>
        public void DisalbeLabel()
        {
            panel1.Visible = false;
            tableLayoutPanel1.RowCount = 1;
        }

        //获取当前选中的行业数
        public int GetCheckedCount()
        {
            // Counts checked leaves only: leaf top nodes and children, never parent nodes.
            // Example: A with a1 and a2 checked, plus leaf C checked, gives 3.
            int count = 0;
            foreach (TreeNode temp in threeStateTreeView1.Nodes)
            {
                if (temp.Nodes.Count == 0)
                {
                    if (temp.Checked == true)
                    {
                        count++;
                    }
                }
                else
                {
                    foreach (TreeNode t in temp.Nodes)
                    {
                        if (t.Checked == true)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Expands and collapses only the first top node that has children, then stops.
        /// </summary>
        public void UpdateBar()
        {
            threeStateTreeView1.BeginUpdate();
            foreach (TreeNode tn in threeStateTreeView1.Nodes)
            {
                if (tn.Nodes.Count > 0)
                {
                    tn.Expand();
                    tn.Collapse();
                    break;
                }
            }
            threeStateTreeView1.EndUpdate();
        }
    }
}
