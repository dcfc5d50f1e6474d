/*
 * Keeps the check state of two trees, static interests and custom interest groups, and translates
 * it to and from the callers' interest lists. A private loading flag, set through RunLoading,
 * separates ticks made by code from ticks made by the user. While it is set, disabled nodes may be
 * ticked and nothing is reported. While it is clear, the BeforeCheck handlers refuse disabled
 * nodes, and the change handlers turn each tick or untick into a callback. Interest nodes are
 * matched by the ID in their Tag, and group nodes by their text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Interest;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// Left pane of the interest editor: the tree of static interests (categories and their
    /// interests) and the list of the account's custom interest groups, both with check boxes.
    /// A tick shows that an interest is chosen, as selected or as excluded; the ones chosen on the
    /// other side are disabled (InterestEnable / InterestGroupEnable, applied by setEnableUI).
    /// Checking or unchecking by the user, or through DeleteInterestFromRight /
    /// DeleteGroupFromRight, is reported through OnSelectInterestChanged (the interests, with a
    /// category before its interests when adding and after them when removing) and
    /// OnSelectInterestGroupChanged; the setChecked* calls that load an ad group report nothing.
    /// </summary>
    public class BeidouInterestSelector : UserControl
    {
        /// <summary>
        /// Text colour of nodes that the enable dictionaries disable; enabled nodes keep their
        /// tree's own ForeColor.
        /// </summary>
        private readonly Color disabledColor = SystemColors.GrayText;

        /// <summary>
        /// (interests, added, expanded)
        /// </summary>
        public Action<List<BeidouStaticInterest>, bool, bool> OnSelectInterestChanged;

        /// <summary>
        /// (group name, added)
        /// </summary>
        public Action<string, bool> OnSelectInterestGroupChanged;

        /// <summary>
        /// The account's custom interest groups; LoadInterestGroupList shows them.
        /// </summary>
        public List<BeidouStaticInterest> allInterestGroupList = new List<BeidouStaticInterest>();

        /// <summary>
        /// Interest ID → whether it may be checked here; a missing ID is enabled.
        /// </summary>
        public Dictionary<long, bool> InterestEnable = new Dictionary<long, bool>();

        /// <summary>
        /// Group name → whether it may be checked here; a missing name is enabled.
        /// </summary>
        public Dictionary<string, bool> InterestGroupEnable = new Dictionary<string, bool>();

        private ThreeStateTreeView interestTree;
        private TreeView groupTree;
        private Label lblInterest;
        private Label lblGroup;
        private Panel paneGroup;
        /// <summary>
        /// True while ticks are being changed by code rather than by the user; see RunLoading.
        /// </summary>
        private bool loading;

        public BeidouInterestSelector()
        {
            InitializeComponent();
            this.interestTree.BeforeCheck += this.InterestTree_BeforeCheck;
            // The interest tree reports changes through its OnTreeNodeCheckedChange property, and
            // the group tree reports them through AfterCheck.
            this.interestTree.OnTreeNodeCheckedChange = this.InterestTree_CheckedChange;
            this.groupTree.BeforeCheck += this.GroupTree_BeforeCheck;
            this.groupTree.AfterCheck += this.GroupTree_AfterCheck;
            // The engine may not have its interests yet. In that case the tree stays empty, and
            // EnsureInterestTree tries again before the next load.
            LoadInterestTree();
        }

        #region loading an ad group

        /// <summary>
        /// Clears every tick, before the ticks of another ad group are set.
        /// </summary>
        public void InitSelectState()
        {
            EnsureInterestTree();
            RunLoading(() =>
            {
                foreach (TreeNode node in AllNodes(this.interestTree.Nodes))
                {
                    node.Checked = false;
                    // The state image is reset as well as Checked, so a category shown as mixed
                    // also loses that mark.
                    node.StateImageIndex = ThreeStateTreeView.UncheckedIndex;
                }
                foreach (TreeNode node in this.groupTree.Nodes)
                {
                    node.Checked = false;
                }
            });
        }

        public List<BeidouStaticInterest> setCheckedInterest(List<BeidouInterest> interests)
        {
            // A null list becomes an empty ID list, which ticks nothing and returns an empty list.
            // Ticks are only added here and never cleared, so InitSelectState has to run first for
            // a fresh ad group.
            return CheckInterests(interests == null ? new List<long>() : interests.Select(x => x.InterestID).ToList());
        }

        public List<BeidouStaticInterest> setCheckedExcludeInterest(List<BeidouExcludeInterest> interests)
        {
            // Excluded interests use the same tree and the same ticks as selected ones; the caller
            // tells them apart by which list it passed in.
            return CheckInterests(interests == null ? new List<long>() : interests.Select(x => x.InterestID).ToList());
        }

        public List<string> setCheckedInterestGroup(List<BeidouInterest> groups)
        {
            // Group IDs are matched against the Tag of the group nodes. If LoadInterestGroupList
            // has not run yet, nothing is ticked and the returned list is empty.
            return CheckGroups(groups == null ? new List<long>() : groups.Select(x => x.InterestID).ToList());
        }

        public List<string> setCheckedExcludeInterestGroup(List<BeidouExcludeInterest> groups)
        {
            return CheckGroups(groups == null ? new List<long>() : groups.Select(x => x.InterestID).ToList());
        }

        /// <summary>
        /// Shows allInterestGroupList, one check box per group.
        /// </summary>
        public void LoadInterestGroupList()
        {
            RunLoading(() =>
            {
                this.groupTree.BeginUpdate();
                this.groupTree.Nodes.Clear();
                // A null list shows no groups. Rebuilding the nodes drops every group tick, so the
                // setChecked*Group calls have to come after this one.
                foreach (BeidouStaticInterest group in this.allInterestGroupList ?? new List<BeidouStaticInterest>())
                {
                    this.groupTree.Nodes.Add(new TreeNode(group.Name) { Tag = group });
                }
                this.groupTree.EndUpdate();
            });
            // This runs after the nodes exist, because the greying is applied node by node.
            setEnableUI();
        }

        #endregion

        #region enable state

        /// <summary>
        /// Greys out the interests and groups that InterestEnable / InterestGroupEnable disable;
        /// they can no longer be checked or unchecked here.
        /// </summary>
        public void setEnableUI()
        {
            // Only the colour changes here. The BeforeCheck handlers do the refusing and read the
            // dictionaries on each click, so after a dictionary changes, this call only brings the
            // colours up to date.
            foreach (TreeNode node in AllNodes(this.interestTree.Nodes))
            {
                node.ForeColor = IsInterestEnabled(node) ? this.interestTree.ForeColor : this.disabledColor;
            }
            foreach (TreeNode node in this.groupTree.Nodes)
            {
                node.ForeColor = IsGroupEnabled(node) ? this.groupTree.ForeColor : this.disabledColor;
            }
        }

        public void UpdateUI(bool isEnable)
        {
            this.interestTree.Enabled = isEnable;
            this.groupTree.Enabled = isEnable;
            this.Enabled = isEnable;
        }

        #endregion

        #region removal from the right-hand list

        /// <summary>
        /// Unticks the interest (a category with all its interests); null unticks every interest
        /// that is enabled here.
        /// </summary>
        public void DeleteInterestFromRight(BeidouStaticInterest interest)
        {
            if (interest == null)
            {
                // Only leaf nodes are unticked, including a category that has no interests.
                // Because the loading flag is clear, each untick passes through BeforeCheck and is
                // reported through OnSelectInterestChanged, and disabled interests keep their
                // tick.
                foreach (TreeNode node in AllNodes(this.interestTree.Nodes).Where(x => x.Nodes.Count == 0).ToList())
                {
                    if (node.Checked && IsInterestEnabled(node))
                    {
                        node.Checked = false;
                    }
                }
                return;
            }
            TreeNode found = FindInterestNode(interest.ID);
            // An unknown ID, or a node that is neither ticked nor shown as mixed, leaves
            // everything unchanged. Example: category 10 with interest 11 ticked and interest 12
            // unticked is mixed, so only 11 is unticked and reported.
            if (found != null && (found.Checked || found.StateImageIndex == ThreeStateTreeView.MixedIndex))
            {
                if (found.Checked)
                {
                    found.Checked = false;
                }
                else
                {
                    // A mixed category: its ticked interests are unticked one by one.
                    foreach (TreeNode child in found.Nodes)
                    {
                        if (child.Checked && IsInterestEnabled(child))
                        {
                            child.Checked = false;
                        }
                    }
                }
            }
        }

        public void DeleteGroupFromRight(string name)
        {
            // Every ticked node with that text is unticked, and each one is reported through
            // GroupTree_AfterCheck, unless BeforeCheck refuses a disabled group.
            foreach (TreeNode node in this.groupTree.Nodes)
            {
                if (node.Text == name && node.Checked)
                {
                    node.Checked = false;
                }
            }
        }

        #endregion

        #region tree events

        private void InterestTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // During loading the enable state is ignored, so an ad group's saved ticks show even
            // on interests that were chosen on the other side.
            if (!this.loading && !IsInterestEnabled(e.Node))
            {
                e.Cancel = true;
            }
        }

        private void InterestTree_CheckedChange(TreeViewEventArgs e)
        {
            // Ticks made by code produce no report, and neither do changes when no listener is
            // attached; nodes without an interest Tag are skipped below.
            if (this.loading || this.OnSelectInterestChanged == null)
            {
                return;
            }
            TreeNode node = e.Node;
            BeidouStaticInterest interest = node.Tag as BeidouStaticInterest;
            if (interest == null)
            {
                return;
            }
            List<BeidouStaticInterest> changed = new List<BeidouStaticInterest>();
            bool added;
            if (node.Parent != null)
            {
                // One interest of a category: the category comes first when adding, last when
                // removing.
                added = node.Checked;
                // Example: unticking interest 11 of category 10 reports [11, 10] with added false,
                // and ticking it reports [10, 11] with added true.
                BeidouStaticInterest parent = node.Parent.Tag as BeidouStaticInterest;
                if (added && parent != null) changed.Add(parent);
                changed.Add(interest);
                if (!added && parent != null) changed.Add(parent);
            }
            else if (node.Nodes.Count == 0)
            {
                // A category with no interests reports only itself.
                added = node.Checked;
                changed.Add(interest);
            }
            else
            {
                // A category: its enabled interests followed the click, so they tell whether it
                // was a tick or an untick.
                List<TreeNode> enabledChildren = node.Nodes.Cast<TreeNode>().Where(IsInterestEnabled).ToList();
                // If the category has no enabled interests, added is false and the report holds
                // only the category. Every enabled interest is listed, whether or not its own tick
                // just changed.
                added = enabledChildren.Any(x => x.Checked);
                List<BeidouStaticInterest> children = enabledChildren
                    .Select(x => x.Tag as BeidouStaticInterest).Where(x => x != null).ToList();
                if (added) changed.Add(interest);
                changed.AddRange(children);
                if (!added) changed.Add(interest);
            }
            // The third argument says whether the clicked node is expanded at this moment.
            this.OnSelectInterestChanged(changed, added, node.IsExpanded);
        }

        private void GroupTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (!this.loading && !IsGroupEnabled(e.Node))
            {
                e.Cancel = true;
            }
        }

        private void GroupTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!this.loading && this.OnSelectInterestGroupChanged != null)
            {
                // The group is reported by its text, not by its ID.
                this.OnSelectInterestGroupChanged(e.Node.Text, e.Node.Checked);
            }
        }

        #endregion

        #region helpers

        private List<BeidouStaticInterest> CheckInterests(List<long> ids)
        {
            EnsureInterestTree();
            RunLoading(() =>
            {
                foreach (TreeNode node in AllNodes(this.interestTree.Nodes))
                {
                    BeidouStaticInterest interest = node.Tag as BeidouStaticInterest;
                    // Categories and interests are matched alike; nodes that are already ticked
                    // are skipped, so they are not set again.
                    if (interest != null && ids.Contains(interest.ID) && !node.Checked)
                    {
                        node.Checked = true;
                    }
                }
            });
            // In tree order: each category holding one of the IDs (or given itself), then its
            // ticked interests among them (all of them when the category itself was given).
            List<BeidouStaticInterest> result = new List<BeidouStaticInterest>();
            // Example: IDs {11, 12}, both interests of category 10, give [10, 11, 12]. ID {10}
            // alone gives 10 followed by whichever of its interests are ticked. An ID that is not
            // in the tree adds nothing.
            foreach (TreeNode root in this.interestTree.Nodes)
            {
                BeidouStaticInterest interest = root.Tag as BeidouStaticInterest;
                if (interest == null)
                {
                    continue;
                }
                bool rootGiven = ids.Contains(interest.ID);
                List<BeidouStaticInterest> children = root.Nodes.Cast<TreeNode>()
                    .Where(x => x.Checked)
                    .Select(x => x.Tag as BeidouStaticInterest)
                    .Where(x => x != null && (rootGiven || ids.Contains(x.ID)))
                    .ToList();
                if (rootGiven || children.Count > 0)
                {
                    result.Add(interest);
                    result.AddRange(children);
                }
            }
            return result;
        }

        private List<string> CheckGroups(List<long> ids)
        {
            List<string> names = new List<string>();
            RunLoading(() =>
            {
                foreach (TreeNode node in this.groupTree.Nodes)
                {
                    BeidouStaticInterest group = node.Tag as BeidouStaticInterest;
                    if (group != null && ids.Contains(group.ID))
                    {
                        node.Checked = true;
                        // Each name is kept once even if several groups share it, and names appear
                        // in tree order.
                        if (!names.Contains(group.Name)) names.Add(group.Name);
                    }
                }
            });
            return names;
        }

        private bool IsInterestEnabled(TreeNode node)
        {
            BeidouStaticInterest interest = node.Tag as BeidouStaticInterest;
            bool enabled;
            // A node without an interest Tag, or an ID missing from the dictionary, counts as
            // enabled; only an explicit false disables it.
            return interest == null || !this.InterestEnable.TryGetValue(interest.ID, out enabled) || enabled;
        }

        private bool IsGroupEnabled(TreeNode node)
        {
            bool enabled;
            // The lookup uses the node text, so two groups with the same name share one entry.
            return !this.InterestGroupEnable.TryGetValue(node.Text, out enabled) || enabled;
        }

        private TreeNode FindInterestNode(long id)
        {
            // Returns the first match in pre-order, so a category is found before its own
            // interests.
            return AllNodes(this.interestTree.Nodes).FirstOrDefault(x => x.Tag is BeidouStaticInterest && ((BeidouStaticInterest)x.Tag).ID == id);
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Pre-order, each parent before its children, to any depth.
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void RunLoading(Action action)
        {
            // The previous value is restored rather than cleared, so a loading call made inside
            // another keeps the flag set until the outer call ends. The finally block keeps the
            // flag from staying set after an exception.
            bool wasLoading = this.loading;
            this.loading = true;
            try
            {
                action();
            }
            finally
            {
                this.loading = wasLoading;
            }
        }

        /// <summary>
        /// The static interests are loaded by BeidouInterestEngine; the tree is filled once they
        /// are there.
        /// </summary>
        private void EnsureInterestTree()
        {
            if (this.interestTree.Nodes.Count == 0)
            {
                LoadInterestTree();
            }
        }

        private void LoadInterestTree()
        {
            // Called from both the constructor and EnsureInterestTree. When there are no roots
            // yet, the existing tree is left untouched.
            List<BeidouStaticInterest> roots = BeidouInterestEngine.Instance.RootStaticInterests;
            if (roots == null || roots.Count == 0)
            {
                return;
            }
            RunLoading(() =>
            {
                this.interestTree.BeginUpdate();
                this.interestTree.Nodes.Clear();
                foreach (BeidouStaticInterest root in roots)
                {
                    // Every node starts with the unchecked state image. The tree is built two
                    // levels deep: categories and their direct children.
                    TreeNode rootNode = new TreeNode(root.Name) { Tag = root, StateImageIndex = ThreeStateTreeView.UncheckedIndex };
                    if (root.Children != null)
                    {
                        foreach (BeidouStaticInterest child in root.Children)
                        {
                            rootNode.Nodes.Add(new TreeNode(child.Name) { Tag = child, StateImageIndex = ThreeStateTreeView.UncheckedIndex });
                        }
                    }
                    this.interestTree.Nodes.Add(rootNode);
                }
                this.interestTree.EndUpdate();
            });
        }

        #endregion

        /// <summary>
        /// Docking works in the reverse of the order controls are added. paneGroup takes the
        /// bottom, lblInterest takes the top, and interestTree, added first, fills what is left.
        /// Inside paneGroup, lblGroup sits on top and groupTree fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInterest = new Label();
            this.interestTree = new ThreeStateTreeView();
            this.paneGroup = new Panel();
            this.lblGroup = new Label();
            this.groupTree = new TreeView();
            this.paneGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInterest
            // 
            this.lblInterest.BackColor = Color.FromArgb(224, 224, 224);
            this.lblInterest.Dock = DockStyle.Top;
            this.lblInterest.Name = "lblInterest";
            this.lblInterest.Padding = new Padding(8, 6, 0, 0);
            this.lblInterest.Size = new Size(229, 26);
            this.lblInterest.Text = "兴趣点";
            // 
            // interestTree
            // 
            this.interestTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.interestTree.Dock = DockStyle.Fill;
            this.interestTree.Name = "interestTree";
            this.interestTree.ReadOnly = false;
            this.interestTree.TabIndex = 0;
            // 
            // lblGroup
            // 
            this.lblGroup.BackColor = Color.FromArgb(224, 224, 224);
            this.lblGroup.Dock = DockStyle.Top;
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Padding = new Padding(8, 6, 0, 0);
            this.lblGroup.Size = new Size(229, 26);
            this.lblGroup.Text = "兴趣组合";
            // 
            // groupTree
            // 
            this.groupTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.groupTree.CheckBoxes = true;
            this.groupTree.Dock = DockStyle.Fill;
            this.groupTree.Name = "groupTree";
            this.groupTree.ShowLines = false;
            this.groupTree.ShowRootLines = false;
            this.groupTree.TabIndex = 1;
            // 
            // paneGroup
            // 
            this.paneGroup.Controls.Add(this.groupTree);
            this.paneGroup.Controls.Add(this.lblGroup);
            this.paneGroup.Dock = DockStyle.Bottom;
            this.paneGroup.Name = "paneGroup";
            this.paneGroup.Size = new Size(229, 150);
            // 
            // BeidouInterestSelector
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.interestTree);
            this.Controls.Add(this.lblInterest);
            this.Controls.Add(this.paneGroup);
            this.Name = "BeidouInterestSelector";
            this.Size = new Size(229, 520);
            this.paneGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
