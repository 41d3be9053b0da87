using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainGuiHelper
    {
        private const string BindToEnumPrefix = "$BindToEnum$";

        /// <summary>
        /// The items a binding string names: "$BindToEnum$xmleName" gives the XML enumeration's items.
        /// </summary>
        public static List<CompositeString> BindToArray(string binding)
        {
            if (binding != null && binding.StartsWith(BindToEnumPrefix))
                return MainHelper.BindToEnum(binding.Substring(BindToEnumPrefix.Length));
            return new List<CompositeString>();
        }

        /// <summary>
        /// Adds one row per text, the text in the named column.
        /// </summary>
        public static void DataGridViewFillStringRows(string[] texts, ref DataGridView grid, string columnName)
        {
            foreach (string text in texts)
            {
                int row = grid.Rows.Add();
                grid.Rows[row].Cells[columnName].Value = text;
            }
        }

        /// <summary>
        /// Checks the first button when the value is true, the second when false.
        /// </summary>
        public static void RadioButtonCheck(bool value, RadioButton[] buttons)
        {
            buttons[value ? 0 : 1].Checked = true;
        }

        /// <summary>
        /// The node's index at each level, from the root down.
        /// </summary>
        public static int[] GetPathByNode(TreeNode node)
        {
            var path = new List<int>();
            for (; node != null; node = node.Parent)
                path.Insert(0, node.Index);
            return path.ToArray();
        }

        /// <summary>
        /// The node at the path of indexes (GetPathByNode), or null where the tree has no such node.
        /// </summary>
        public static TreeNode GetNodeByPath(TreeView tree, int[] path)
        {
            TreeNode node = null;
            TreeNodeCollection nodes = tree.Nodes;
            foreach (int index in path)
            {
                if (index < 0 || index >= nodes.Count)
                    return null;
                node = nodes[index];
                nodes = node.Nodes;
            }
            return node;
        }
        /// <summary>
        /// The text colour of a network in the grids and the tree: the colours the operator chose
        /// for a failed network and for failed panels, grey while disabled.
        /// </summary>
        public static Color NetworkColor(eNetworkStatus status, ColorInfo colors)
        {
            switch (status)
            {
                case eNetworkStatus.Disabled:
                    return SystemColors.GrayText;
                case eNetworkStatus.PanelsFailed:
                    return colors != null ? colors.cPanelFailedColor : Color.Red;
                case eNetworkStatus.TotalFail:
                case eNetworkStatus.Disconnected:
                case eNetworkStatus.NetworkProblem:
                    return colors != null ? colors.cNetworkFailedColor : Color.Red;
                default:
                    return SystemColors.WindowText;
            }
        }

        /// <summary>
        /// NetworkColor of a status kept as a byte (wStatus).
        /// </summary>
        public static Color NetworkColor(this byte status, ColorInfo colors)
        {
            return NetworkColor((eNetworkStatus)status, colors);
        }
    }
}
