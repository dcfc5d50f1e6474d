using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Tree with a three-state check box on every node, kept in the node's state image:
    /// 0 unchecked, 1 checked, 2 mixed (some children checked; the node itself counts as unchecked).
    /// Checking a node checks or unchecks all its descendants, and each ancestor then shows
    /// checked, unchecked or mixed after its children. A change made by the user or by code
    /// setting TreeNode.Checked is reported once, for the node changed, through
    /// OnTreeNodeCheckedChange.
    /// </summary>
    public class ThreeStateTreeView : SageTreeView
    {
        public const int UncheckedIndex = 0;
        public const int CheckedIndex = 1;
        public const int MixedIndex = 2;

        private const int StateImageSize = 16;

        /// <summary>
        /// Called after a node's check state changed and its children and parents were updated.
        /// </summary>
        public Action<TreeViewEventArgs> OnTreeNodeCheckedChange;

        private bool readOnly;
        private int updatingChecks;

        public ThreeStateTreeView()
        {
            this.CheckBoxes = false;
            this.StateImageList = CreateStateImages();
        }

        /// <summary>
        /// When true, clicks and the space key no longer change the check state.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (this.updatingChecks > 0)
            {
                return;
            }
            this.updatingChecks++;
            try
            {
                e.Node.StateImageIndex = e.Node.Checked ? CheckedIndex : UncheckedIndex;
                SetChildrenChecked(e.Node, e.Node.Checked);
                if (e.Node.Nodes.Count > 0)
                {
                    // Children whose BeforeCheck refused the change leave the node mixed.
                    UpdateNodeFromChildren(e.Node);
                }
                UpdateParents(e.Node.Parent);
            }
            finally
            {
                this.updatingChecks--;
            }
            base.OnAfterCheck(e);
            if (this.OnTreeNodeCheckedChange != null)
            {
                this.OnTreeNodeCheckedChange(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.readOnly || e.Button != MouseButtons.Left)
            {
                return;
            }
            TreeViewHitTestInfo info = this.HitTest(e.Location);
            if (info.Node != null && (info.Location == TreeViewHitTestLocations.StateImage || IsInStateImage(info.Node, e.X)))
            {
                ToggleNode(info.Node);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!this.readOnly && e.KeyCode == Keys.Space && this.SelectedNode != null)
            {
                ToggleNode(this.SelectedNode);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A mixed node counts as unchecked, so a click on it checks the whole branch.
        /// </summary>
        private static void ToggleNode(TreeNode node)
        {
            node.Checked = !node.Checked;
        }

        private void SetChildrenChecked(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Checked != isChecked)
                {
                    child.Checked = isChecked;
                }
                // A child whose BeforeCheck cancelled the change keeps its own state.
                child.StateImageIndex = child.Checked ? CheckedIndex : UncheckedIndex;
                SetChildrenChecked(child, isChecked);
                if (child.Nodes.Count > 0)
                {
                    UpdateNodeFromChildren(child);
                }
            }
        }

        private void UpdateParents(TreeNode parent)
        {
            while (parent != null)
            {
                UpdateNodeFromChildren(parent);
                parent = parent.Parent;
            }
        }

        private static void UpdateNodeFromChildren(TreeNode node)
        {
            int checkedCount = 0;
            bool anyMarked = false;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Checked)
                {
                    checkedCount++;
                    anyMarked = true;
                }
                else if (child.StateImageIndex == MixedIndex)
                {
                    anyMarked = true;
                }
            }
            if (node.Nodes.Count > 0 && checkedCount == node.Nodes.Count)
            {
                if (!node.Checked)
                {
                    node.Checked = true;
                }
                node.StateImageIndex = node.Checked ? CheckedIndex : UncheckedIndex;
            }
            else
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }
                node.StateImageIndex = anyMarked ? MixedIndex : UncheckedIndex;
            }
        }

        /// <summary>
        /// The state image stands just left of the node's image (if any) and text.
        /// </summary>
        private bool IsInStateImage(TreeNode node, int x)
        {
            int right = node.Bounds.Left;
            if (this.ImageList != null)
            {
                right -= this.ImageList.ImageSize.Width + 3;
            }
            return x < right && x >= right - StateImageSize - 3;
        }

        private static ImageList CreateStateImages()
        {
            ImageList images = new ImageList();
            images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images.ImageSize = new Size(StateImageSize, StateImageSize);
            images.Images.Add(DrawCheckBox(CheckBoxState.UncheckedNormal));
            images.Images.Add(DrawCheckBox(CheckBoxState.CheckedNormal));
            images.Images.Add(DrawCheckBox(CheckBoxState.MixedNormal));
            return images;
        }

        private static Bitmap DrawCheckBox(CheckBoxState state)
        {
            Bitmap bitmap = new Bitmap(StateImageSize, StateImageSize);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                Rectangle box = new Rectangle(2, 2, 12, 12);
                using (Brush back = new SolidBrush(Color.White))
                {
                    g.FillRectangle(back, box);
                }
                using (Pen border = new Pen(Color.FromArgb(112, 112, 112)))
                {
                    g.DrawRectangle(border, box.X, box.Y, box.Width - 1, box.Height - 1);
                }
                if (state == CheckBoxState.CheckedNormal)
                {
                    using (Pen tick = new Pen(Color.FromArgb(33, 33, 33), 2f))
                    {
                        g.DrawLines(tick, new[] { new Point(4, 8), new Point(7, 11), new Point(12, 5) });
                    }
                }
                else if (state == CheckBoxState.MixedNormal)
                {
                    using (Brush mark = new SolidBrush(Color.FromArgb(33, 33, 33)))
                    {
                        g.FillRectangle(mark, 5, 5, 6, 6);
                    }
                }
            }
            return bitmap;
        }
    }
}
