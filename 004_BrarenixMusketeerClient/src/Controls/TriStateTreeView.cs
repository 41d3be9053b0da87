using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Brarenix.Musketeer.Client.Controls
{
    /// <summary>
    /// A tree whose check boxes have three states: a parent shows checked when all its children
    /// are, unchecked when none is, mixed otherwise. The state is kept in each node's state image
    /// index (see TriStateTreeViewExtentions.NodeCheckedState). While an update runs
    /// (StartUpdating) the handlers that follow the user's checks do nothing.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public enum CheckedState
        {
            UnChecked = 0,
            Checked = 1,
            Mixed = 2
        }

        public enum TriStateStyles
        {
            Standard = 0,
            Installer = 1
        }

        private int updateDepth;
        private bool cascading;

        public TriStateTreeView()
        {
            StateImageList = new ImageList();
            StateImageList.Images.Add(CheckBoxState.UncheckedNormal.ToCheckBoxStateImage());
            StateImageList.Images.Add(CheckBoxState.CheckedNormal.ToCheckBoxStateImage());
            StateImageList.Images.Add(CheckBoxState.MixedNormal.ToCheckBoxStateImage());
        }

        public TriStateStyles TriStateStyleProperty { get; set; }

        /// <summary>True while an update started by StartUpdating runs.</summary>
        public bool IsUpdating
        {
            get { return updateDepth > 0; }
            set { updateDepth = value ? Math.Max(updateDepth, 1) : 0; }
        }

        /// <summary>Raised after a click on a node has been handled.</summary>
        public event TreeNodeMouseClickEventHandler AfterNodeMouseClick;

        /// <summary>
        /// The node whose check the tree is passing on to its subtree and parents; null outside
        /// that cascade (a click on a node's "+" or label sets nothing).
        /// </summary>
        public TreeNode LastClickedNode { get; private set; }

        /// <summary>Marks the tree as updating until the returned object is disposed.</summary>
        public IDisposable StartUpdating()
        {
            updateDepth++;
            BeginUpdate();
            return new UpdateScope(this);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            AfterNodeMouseClick?.Invoke(this, e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (IsUpdating || cascading || e.Node == null)
                return;
            // Not an update: each node checked in the cascade passes through BeforeCheck, so the
            // tree's owner follows (or cancels) it.
            cascading = true;
            LastClickedNode = e.Node;
            try
            {
                SetSubtree(e.Node, e.Node.Checked);
                UpdateParents(e.Node.Parent);
            }
            finally
            {
                cascading = false;
                LastClickedNode = null;
            }
        }

        private static void SetSubtree(TreeNode node, bool isChecked)
        {
            if (node.Checked != isChecked)
                node.Checked = isChecked;
            node.StateImageIndex = (int)(isChecked ? CheckedState.Checked : CheckedState.UnChecked);
            foreach (TreeNode child in node.Nodes)
                SetSubtree(child, isChecked);
        }

        private static void UpdateParents(TreeNode node)
        {
            for (; node != null; node = node.Parent)
            {
                int checkedCount = 0, mixed = 0;
                foreach (TreeNode child in node.Nodes)
                {
                    var state = child.NodeCheckedState();
                    if (state == CheckedState.Checked) checkedCount++;
                    else if (state == CheckedState.Mixed) mixed++;
                }
                var newState = checkedCount == node.Nodes.Count ? CheckedState.Checked
                    : (checkedCount + mixed == 0 ? CheckedState.UnChecked : CheckedState.Mixed);
                node.StateImageIndex = (int)newState;
                node.Checked = newState == CheckedState.Checked;
            }
        }

        private sealed class UpdateScope : IDisposable
        {
            private TriStateTreeView tree;

            public UpdateScope(TriStateTreeView tree)
            {
                this.tree = tree;
            }

            public void Dispose()
            {
                if (tree == null)
                    return;
                tree.EndUpdate();
                tree.updateDepth = Math.Max(0, tree.updateDepth - 1);
                tree = null;
            }
        }
    }
}
