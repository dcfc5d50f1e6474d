/*
 * Adds a temporary root node with one child to a TreeView, expands it, removes it again, then
 * restores the node that was at the top of the view.
 */
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    internal static class TreeViewBugResolver
    {
        public static void ResolveBug(TreeView treeView)
        {
            if (treeView != null)
            {
                TreeNode topNode = treeView.TopNode;
                useNewTreeNodeToFixBug(treeView);
                treeView.TopNode = topNode;
            }
        }

        private static void useNewTreeNodeToFixBug(TreeView treeView)
        {
            TreeNode dummyNode = new TreeNode();
            dummyNode.Nodes.Add(new TreeNode());
            treeView.Nodes.Add(dummyNode);
            dummyNode.Expand();
            // The dummy node was appended last, so removing the last index removes it.
            treeView.Nodes.RemoveAt(treeView.Nodes.Count - 1);
        }
    }
}
