using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Keeps the main tree in step with the grids: the root node's entity list, and the entry of
    /// each entity added, renamed or removed.
    /// </summary>
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// Adds an entry for the entity under parent, tagged with the entity and its position.
        /// </summary>
        public static TreeNode AddNode(string text, BaseEntityInfo entity, TreeNode parent, int imageIndex)
        {
            if (parent == null)
                return null;
            var node = new TreeNode
                       {
                           Text = text,
                           Tag = new CompositeObject(entity, parent.Nodes.Count, entity.GetType().ToString()),
                           ImageIndex = imageIndex,
                           SelectedImageIndex = imageIndex,
                           Name = entity.GetType().ToString() + entity.ID
                       };
            RunOnTree(parent, () => parent.Nodes.Add(node));
            return node;
        }

        /// <summary>Removes the first entry under parent whose text is text.</summary>
        public static void DeleteNode(TreeNode parent, string text)
        {
            if (parent == null)
                return;
            RunOnTree(parent, () =>
            {
                var node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                if (node != null)
                    parent.Nodes.Remove(node);
            });
        }

        /// <summary>Shows the entity's field descField as the entry's text and tags the entry with it.</summary>
        public static void UpdateNode(BaseEntityInfo entity, TreeNode node, string descField)
        {
            if (node == null || entity == null)
                return;
            int index = node.Tag is CompositeObject ? ((CompositeObject)node.Tag).Index : node.Index;
            RunOnTree(node, () =>
            {
                node.Text = Convert.ToString(MainHelper.GetFieldValue(entity, descField));
                node.Tag = new CompositeObject(entity, index, entity.GetType().ToString());
            });
        }

        /// <summary>Shows the entity's field descField as the entry's text, leaving its tag.</summary>
        public static void UpdateNodeText(BaseEntityInfo entity, TreeNode node, string descField)
        {
            if (node == null || entity == null)
                return;
            RunOnTree(node, () => node.Text = Convert.ToString(MainHelper.GetFieldValue(entity, descField)));
        }

        /// <summary>Gives the root node the grid's entities as its list, keeping the list's kind.</summary>
        public static void UpdateRootNode(object[] entities, TreeNode root)
        {
            if (root == null)
                return;
            var old = root.Tag as CompositeObject;
            var infos = (entities ?? new object[0]).Select(e => e as BaseEntityInfo ?? (BaseEntityInfo)e.GetFieldValue("EntityInfo")).ToArray();
            // The list keeps the type of its entities (GroupInfo[]...), from which an empty grid
            // of the node makes its new ones.
            Type type = old != null && old.Object is BaseEntityInfo[] ? old.Object.GetType().GetElementType() : typeof(BaseEntityInfo);
            var list = Array.CreateInstance(infos.All(type.IsInstanceOfType) ? type : typeof(BaseEntityInfo), infos.Length);
            infos.CopyTo(list, 0);
            root.Tag = new CompositeObject(list, old == null ? null : old.ObjectType);
        }

        /// <summary>Checks or clears every box of the tree.</summary>
        public static void CheckBoxChecked(ref TreeView tree, bool isChecked)
        {
            foreach (TreeNode node in tree.Nodes)
                SetChecked(node, isChecked);
        }

        private static void SetChecked(TreeNode node, bool isChecked)
        {
            node.Checked = isChecked;
            foreach (TreeNode child in node.Nodes)
                SetChecked(child, isChecked);
        }

        private static void RunOnTree(TreeNode node, Action action)
        {
            var tree = node.TreeView;
            if (tree != null && tree.InvokeRequired)
                tree.Invoke(action);
            else
                action();
        }
    }
}
