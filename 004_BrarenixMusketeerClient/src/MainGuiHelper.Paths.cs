using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// The node at a full path (TreeNode.FullPath: the nodes' texts joined by the tree's path
        /// separator), or null where the tree has no such node.
        /// </summary>
        public static TreeNode GetNodeByPath(TreeNodeCollection nodes, string fullPath)
        {
            return NodeByPath(nodes, fullPath, int.MaxValue);
        }

        /// <summary>
        /// The network node on a full path: the node one level under the root (networks), or
        /// null where that network is no longer in the tree.
        /// </summary>
        public static TreeNode GetNetworkNodeByPath(TreeNodeCollection nodes, string fullPath)
        {
            return NodeByPath(nodes, fullPath, 2);
        }

        private static TreeNode NodeByPath(TreeNodeCollection nodes, string fullPath, int levels)
        {
            if (nodes == null || string.IsNullOrEmpty(fullPath))
                return null;
            string separator = nodes.Count > 0 && nodes[0].TreeView != null ? nodes[0].TreeView.PathSeparator : "\\";
            TreeNode node = null;
            foreach (string text in fullPath.Split(new[] { separator }, System.StringSplitOptions.None))
            {
                if (levels-- == 0)
                    break;
                TreeNode next = null;
                foreach (TreeNode child in nodes)
                {
                    if (child.Text == text)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                node = next;
                nodes = node.Nodes;
            }
            return node;
        }
    }
}
