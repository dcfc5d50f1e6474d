using System;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A node label the user has typed, before it is taken; set Cancel to refuse it.
    /// </summary>
    public class ValidateLabelEditEventArgs : EventArgs
    {
        public ValidateLabelEditEventArgs(TreeNode node, string label)
        {
            this.Node = node;
            this.Label = label;
        }

        public TreeNode Node { get; private set; }

        public string Label { get; private set; }

        public bool Cancel { get; set; }
    }
}
