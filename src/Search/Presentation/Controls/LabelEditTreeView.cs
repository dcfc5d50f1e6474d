using System;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Tree whose node labels are edited only on request (StartLabelEdit); a typed label is
    /// offered to ValidateLabelEdit first, and a refused one keeps the node in edit mode.
    /// </summary>
    public class LabelEditTreeView : TreeView
    {
        /// <summary>
        /// Raised with the typed label before AfterLabelEdit; Cancel keeps the old label and
        /// reopens the edit.
        /// </summary>
        public event EventHandler<ValidateLabelEditEventArgs> ValidateLabelEdit;

        /// <summary>
        /// Starts editing the label of the selected node.
        /// </summary>
        public void StartLabelEdit()
        {
            TreeNode node = this.SelectedNode;
            if (node == null)
            {
                return;
            }
            this.LabelEdit = true;
            if (!node.IsEditing)
            {
                node.BeginEdit();
            }
        }

        /// <summary>
        /// Ends the edit of the node, keeping what was typed.
        /// </summary>
        public void EndEdit(TreeNode node)
        {
            if (node != null && node.IsEditing)
            {
                node.EndEdit(false);
            }
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            // A null label means the edit was left without change.
            if (e.Label != null && this.ValidateLabelEdit != null)
            {
                ValidateLabelEditEventArgs args = new ValidateLabelEditEventArgs(e.Node, e.Label);
                this.ValidateLabelEdit(this, args);
                if (args.Cancel)
                {
                    e.CancelEdit = true;
                    // The node goes back into edit mode once this edit has closed.
                    TreeNode node = e.Node;
                    this.BeginInvoke(new MethodInvoker(delegate { node.BeginEdit(); }));
                    return;
                }
            }
            this.LabelEdit = false;
            base.OnAfterLabelEdit(e);
        }
    }
}
