/*
 * Fills a checkbox tree from the geo-target hierarchy, shows a stored region list on it, and reads
 * the choice back in the same stored form. SetSelectedItems checks nodes by code, pushes checks
 * down to children, then recomputes each parent from its leaves. All of this runs with ignoreCheck
 * set, so the AfterCheck handler stays quiet; user clicks go through that handler, which cascades
 * the same way. GetSelectedTargetings reads only leaf nodes, and OK refuses an empty result. The
 * account check box, shown only for campaigns, disables the tree and overrides what it holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.EditTool.Location;
using GarveRel.PhoenixManagementObjects.GeoTarget;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Picks the regions an account or campaign is shown in, on the region tree (checking a region
    /// checks all regions under it). Region codes follow the stored form: "0" all regions, "-1" a
    /// campaign that takes its account's regions, else the codes of the regions chosen.
    /// GetSelectedTargetings gives the choice back in that form.
    /// </summary>
    public class PhoenixLocationEditor : SageForm
    {
        private const string AllRegions = "0";
        private const string AccountRegions = "-1";

        private Label lblTip;
        private CheckBox chkUseAccount;
        private TreeView tvRegions;
        private SageButton btnOK;
        private SageButton btnCancel;
        /// <summary>
        /// Set while code changes Checked, so tvRegions_AfterCheck returns at once; without it,
        /// each assignment made inside the handler would re-enter it and cascade again.
        /// </summary>
        private bool ignoreCheck;

        public PhoenixLocationEditor()
        {
            InitializeComponent();
            // The tree is built only here; SetSelectedItems just changes check marks and relies on
            // the nodes already existing.
            this.BuildTree();
        }

        /// <summary>
        /// Shows the regions of an account or a campaign.
        /// </summary>
        public void SetSelectedItems(string[] regionTarget, SEMObjectDetailType detailType)
        {
            bool isCampaign = detailType == SEMObjectDetailType.PhoenixCampaign;
            this.chkUseAccount.Visible = isCampaign;
            // A null or empty list, or any list holding "-1", counts as taking the account's
            // regions, even when other codes are listed with it.
            bool useAccount = regionTarget == null || regionTarget.Length == 0 || regionTarget.Contains(AccountRegions);
            if (!isCampaign && useAccount)
            {
                // An account without regions is shown in all regions.
                regionTarget = new string[] { AllRegions };
                useAccount = false;
            }

            // A campaign given nothing or "-1" gets the box checked and the tree disabled, but its
            // check marks are still set below from the same codes.
            this.chkUseAccount.Checked = isCampaign && useAccount;
            this.tvRegions.Enabled = !this.chkUseAccount.Checked;
            // Any "0" checks every node; otherwise a node is checked when its Tag code is listed,
            // so a listed parent code checks that parent node itself.
            bool all = regionTarget != null && regionTarget.Contains(AllRegions);
            HashSet<string> codes = new HashSet<string>(regionTarget ?? new string[0]);

            this.ignoreCheck = true;
            foreach (TreeNode node in AllNodes(this.tvRegions.Nodes))
            {
                node.Checked = all || codes.Contains((string)node.Tag);
            }
            // A region whose parent is chosen is chosen too; a parent with all regions under it
            // chosen is shown chosen.
            foreach (TreeNode root in this.tvRegions.Nodes)
            {
                // Pushing down must come before SyncParent. Example: with codes { P }, where P has
                // leaves A and B, the first loop checks only P, this step checks A and B, and
                // SyncParent then keeps P. In the reverse order, the unchecked A and B would clear
                // P first.
                this.SyncChildren(root, root.Checked);
            }
            foreach (TreeNode root in this.tvRegions.Nodes)
            {
                SyncParent(root);
            }
            this.ignoreCheck = false;
        }

        /// <summary>
        /// Shows the regions of the selected campaigns: those all of them share.
        /// </summary>
        public void SetSelectedItems(SelectedObject selectedObject)
        {
            // No selection, no SEMObjects, or no PhoenixCampaign among them falls back to the null
            // list, which shows the account box checked.
            List<PhoenixCampaign> campaigns = selectedObject == null || selectedObject.SEMObjects == null
                ? new List<PhoenixCampaign>()
                : selectedObject.SEMObjects.OfType<PhoenixCampaign>().ToList();
            if (campaigns.Count == 0)
            {
                this.SetSelectedItems((string[])null, SEMObjectDetailType.PhoenixCampaign);
                return;
            }

            // The shared codes take the campaign path, so a shared "-1" checks the account box;
            // their order does not matter, since the other overload puts them in a HashSet.
            List<LocationEntity> entities = LocationUtility.CreateLocEntities(campaigns);
            HashSet<string> commonLocs = LocationUtility.GetCommonLocs(entities);
            this.SetSelectedItems(commonLocs.ToArray(), SEMObjectDetailType.PhoenixCampaign);
        }

        /// <summary>
        /// "-1" when the campaign takes its account's regions, "0" when every region is chosen,
        /// else the codes of the smallest regions chosen.
        /// </summary>
        public string[] GetSelectedTargetings()
        {
            // Only a campaign shows the box, so only a campaign can return "-1".
            if (this.chkUseAccount.Visible && this.chkUseAccount.Checked)
            {
                return new string[] { AccountRegions };
            }

            List<string> leaves = new List<string>();
            int leafCount = 0;
            // Only leaves are counted and returned; a checked parent adds no code of its own.
            // Example: with P over leaves A and B as the whole tree, checking only A returns { A
            // }. Checking both gives leafCount 2 and leaves.Count 2, so { "0" } is returned.
            foreach (TreeNode node in AllNodes(this.tvRegions.Nodes))
            {
                if (node.Nodes.Count == 0)
                {
                    leafCount++;
                    if (node.Checked)
                    {
                        leaves.Add((string)node.Tag);
                    }
                }
            }

            // An empty tree has leafCount 0 and gives an empty array rather than "0", which
            // btnOK_Click then refuses.
            if (leafCount > 0 && leaves.Count == leafCount)
            {
                return new string[] { AllRegions };
            }
            return leaves.ToArray();
        }

        private void BuildTree()
        {
            // The shared engine loads its region tree on first use; if it still has none, the tree
            // is left empty.
            GeoTargetEngine engine = GeoTargetEngine.Instance;
            if (engine.GeoTargets == null)
            {
                engine.LoadGeoTargetTree();
            }

            this.tvRegions.BeginUpdate();
            this.tvRegions.Nodes.Clear();
            if (engine.GeoTargets != null)
            {
                // Every level is sorted by Order: roots here, children in CreateNode. Each node's
                // Tag holds the region code that the select and read methods compare.
                foreach (GeoTarget.GeoTarget target in engine.GeoTargets.OrderBy(t => t.Order))
                {
                    this.tvRegions.Nodes.Add(CreateNode(target));
                }
            }
            this.tvRegions.EndUpdate();
        }

        private static TreeNode CreateNode(GeoTarget.GeoTarget target)
        {
            TreeNode node = new TreeNode(target.Text) { Tag = target.Code };
            if (target.Children != null)
            {
                foreach (GeoTarget.GeoTarget child in target.Children.OrderBy(t => t.Order))
                {
                    node.Nodes.Add(CreateNode(child));
                }
            }
            return node;
        }

        /// <summary>
        /// Yields every node depth-first, each node before its own descendants.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Only adds checks and never clears them: a checked node forces its children on, while an
        /// unchecked one leaves each child as it is, and recursion continues from the child's own
        /// state.
        /// </summary>
        private void SyncChildren(TreeNode node, bool parentChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (parentChecked)
                {
                    child.Checked = true;
                }
                this.SyncChildren(child, child.Checked);
            }
        }

        /// <summary>
        /// Marks a parent chosen exactly when all regions under it are chosen.
        /// </summary>
        private static bool SyncParent(TreeNode node)
        {
            // A childless node counts as a leaf and keeps its state. For other nodes, every child
            // is visited, since the right side of &= is always evaluated, so all deeper parents
            // are updated too.
            if (node.Nodes.Count == 0)
            {
                return node.Checked;
            }
            bool all = true;
            foreach (TreeNode child in node.Nodes)
            {
                all &= SyncParent(child);
            }
            node.Checked = all;
            return all;
        }

        private void tvRegions_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.ignoreCheck)
            {
                return;
            }

            // The click is copied to every descendant, then each ancestor is recomputed from its
            // direct children; ignoreCheck stops these assignments from re-entering this handler.
            this.ignoreCheck = true;
            foreach (TreeNode node in AllNodes(e.Node.Nodes))
            {
                node.Checked = e.Node.Checked;
            }
            for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
            {
                // Going from the nearest parent outward matters, because each ancestor reads its
                // children's states, including the parent just updated.
                parent.Checked = parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
            }
            this.ignoreCheck = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty choice (nothing checked, or an empty tree) shows an error and keeps the
            // dialog open; the account-region choice is never empty.
            if (this.GetSelectedTargetings().Length == 0)
            {
                SageMessageBox.Show(this, "请至少选择一个地域。", SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The account box's CheckedChanged handler disables the tree while the box is checked,
        /// both for user clicks and for SetSelectedItems.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.chkUseAccount = new CheckBox();
            this.tvRegions = new TreeView();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.SuspendLayout();

            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Text = SR.Campaign_Column_RegionTarget;

            this.chkUseAccount.AutoSize = true;
            this.chkUseAccount.Location = new Point(160, 8);
            this.chkUseAccount.Text = SR.ListDisplay_RegionTarget_Account;
            this.chkUseAccount.CheckedChanged += (s, e) => this.tvRegions.Enabled = !this.chkUseAccount.Checked;

            this.tvRegions.CheckBoxes = true;
            this.tvRegions.Location = new Point(12, 32);
            this.tvRegions.Size = new Size(336, 320);
            this.tvRegions.AfterCheck += new TreeViewEventHandler(this.tvRegions_AfterCheck);

            this.btnOK.Location = new Point(192, 364);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 364);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 401);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.chkUseAccount);
            this.Controls.Add(this.tvRegions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.Campaign_Column_RegionTarget;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
