/*
 * Fills a check-box tree from GeoTargetEngine.Instance.GeoTargets, tagging each node with its
 * region code, and starts in all-regions mode with the tree disabled. SetSelectedItems switches to
 * custom mode and ticks the matching nodes. AfterCheck pushes each tick down to a node's
 * descendants and recomputes its ancestors. GetSelectedTargetings reduces the ticks to the
 * top-most ticked nodes, and OK refuses a custom choice that yields none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.GeoTarget;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits an ad group's regions on the tree of GeoTargetEngine. Ticking a region ticks the
    /// regions under it; GetSelectedTargetings gives the codes of the ticked regions whose parent
    /// is not ticked, an empty array when "all regions" is chosen.
    /// </summary>
    public class BeidouLocationEditor : SageForm
    {
        private RadioButton rbAll;
        private RadioButton rbCustom;
        private TreeView tvRegions;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set while tvRegions_AfterCheck changes other nodes, so the AfterCheck events raised by
        /// those changes return at once instead of recursing.
        /// </summary>
        private bool checking;

        public BeidouLocationEditor()
        {
            InitializeComponent();
            FillTree(this.tvRegions.Nodes, GeoTargetEngine.Instance.GeoTargets);
            this.rbAll.Checked = true;
            this.tvRegions.Enabled = false;
            this.rbCustom.CheckedChanged += (sender, e) => this.tvRegions.Enabled = this.rbCustom.Checked;
            this.tvRegions.AfterCheck += new TreeViewEventHandler(this.tvRegions_AfterCheck);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// Opens with these region codes ticked; null or empty means all regions.
        /// </summary>
        public void SetSelectedItems(int[] regionTargets)
        {
            // Null or empty selects all regions and leaves any existing ticks as they are. The
            // rbCustom handler enables the tree only in custom mode.
            bool custom = regionTargets != null && regionTargets.Length > 0;
            this.rbCustom.Checked = custom;
            this.rbAll.Checked = !custom;
            if (custom)
            {
                foreach (TreeNode node in AllNodes(this.tvRegions.Nodes))
                {
                    // Each tick raises AfterCheck, which also ticks the node's subtree and may
                    // tick its parent once all its siblings are ticked; a parent's code therefore
                    // ticks everything under it.
                    if (regionTargets.Contains((int)node.Tag))
                    {
                        node.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens with the regions of the selected ad groups when they all have the same ones, else
        /// with all regions.
        /// </summary>
        public void SetSelectedItems(SelectedObject selectedObject)
        {
            if (selectedObject == null || selectedObject.SEMObjects == null)
            {
                return;
            }
            List<BeidouAdGroup> groups = selectedObject.SEMObjects.OfType<BeidouAdGroup>().ToList();
            if (groups.Count == 0)
            {
                return;
            }
            // A group without a RegionTarget counts as an empty list, and order is ignored, so
            // {3,1} matches {1,3}. When the groups differ, nothing is set and the all-regions
            // state from the constructor stays.
            int[] first = groups[0].RegionTarget ?? new int[0];
            if (groups.All(g => (g.RegionTarget ?? new int[0]).OrderBy(x => x).SequenceEqual(first.OrderBy(x => x))))
            {
                SetSelectedItems(first);
            }
        }

        /// <summary>
        /// The region codes chosen (empty: all regions).
        /// </summary>
        public int[] GetSelectedTargetings()
        {
            if (this.rbAll.Checked)
            {
                return new int[0];
            }
            // Keeps a ticked node only when its parent is not ticked. For example, parent 10 with
            // children 11 and 12 all ticked gives [10], while only 11 ticked gives [11].
            return AllNodes(this.tvRegions.Nodes)
                .Where(n => n.Checked && (n.Parent == null || !n.Parent.Checked))
                .Select(n => (int)n.Tag)
                .ToArray();
        }

        private static void FillTree(TreeNodeCollection nodes, IEnumerable<GeoTarget.GeoTarget> targets)
        {
            if (targets == null)
            {
                return;
            }
            foreach (GeoTarget.GeoTarget target in targets)
            {
                TreeNode node = new TreeNode(target.Text);
                node.Tag = target.Code;
                nodes.Add(node);
                // A null Children ends the branch through the null check at the top of this
                // method.
                FillTree(node.Nodes, target.Children);
            }
        }

        /// <summary>
        /// Walks the tree depth-first, yielding a parent before its children; SetSelectedItems,
        /// GetSelectedTargetings and AfterCheck all use this order.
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

        private void tvRegions_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.checking)
            {
                return;
            }
            this.checking = true;
            // Descendants take the node's new state, so unticking a node clears its whole subtree.
            foreach (TreeNode child in AllNodes(e.Node.Nodes))
            {
                child.Checked = e.Node.Checked;
            }
            // A parent stays ticked only while all its children are.
            for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
            {
                parent.Checked = parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
            }
            this.checking = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty array would mean all regions, so custom mode with nothing ticked warns and
            // keeps the dialog open.
            if (this.rbCustom.Checked && GetSelectedTargetings().Length == 0)
            {
                SageMessageBox.Show(this, "请至少选择一个地域。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.rbAll = new RadioButton();
            this.rbCustom = new RadioButton();
            this.tvRegions = new TreeView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new Point(12, 10);
            this.rbAll.Name = "rbAll";
            this.rbAll.TabIndex = 0;
            this.rbAll.Text = "全部地域";
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new Point(120, 10);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.TabIndex = 1;
            this.rbCustom.Text = "自选地域";
            // 
            // tvRegions
            // 
            this.tvRegions.CheckBoxes = true;
            this.tvRegions.Location = new Point(12, 36);
            this.tvRegions.Name = "tvRegions";
            this.tvRegions.Size = new Size(296, 300);
            this.tvRegions.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(152, 348);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // BeidouLocationEditor
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 385);
            this.Controls.Add(this.rbAll);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.tvRegions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouLocationEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "投放地域";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
