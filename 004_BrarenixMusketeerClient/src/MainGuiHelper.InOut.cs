using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The input and output group screens' tree: networks, their panels and each panel's inputs
    /// ("in") or outputs ("out"), checked when they belong to the group; saving sends the server
    /// the members added and removed.
    /// </summary>
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// Fills the tree with every network's panels and their inputs or outputs, checking the
        /// group's members (current); members maps each input's or output's ID to its entry.
        /// </summary>
        public static void AddNetPanelForInputOutput(InOutPanelInfo[] current, string kind, ref TreeView tree, ref Dictionary<int, TreeNode> members, int groupId)
        {
            members = new Dictionary<int, TreeNode>();
            current = current ?? new InOutPanelInfo[0];
            tree.CheckBoxes = true;
            tree.BeginUpdate();
            try
            {
                tree.Nodes.Clear();
                foreach (var network in frmServerRequest.Networks_GetNetworks() ?? new BaseNetworkInfo[0])
                {
                    var networkNode = new TreeNode(network.tDesc) { Tag = new CompositeObject(network, network.GetType().ToString()) };
                    foreach (var panel in frmServerRequest.Panels_GetPanelsByNet(network.ID) ?? new BasePanelInfo[0])
                    {
                        var items = kind == "in" ? frmServerRequest.Input_GetInputsByPanel(panel.ID) : frmServerRequest.Output_GetOutputsByPanel(panel.ID);
                        if (items == null || items.Length == 0)
                            continue;
                        var panelNode = new TreeNode(panel.tDesc) { Tag = new CompositeObject(panel, panel.GetType().ToString()) };
                        foreach (var item in items)
                        {
                            var member = new InOutPanelInfo { IdInOutGroup = groupId, IdInOut = item.ID, IdPanel = panel.ID };
                            var node = new TreeNode(item.tDesc)
                                       {
                                           Tag = member,
                                           Checked = current.Any(c => c.IdInOut == item.ID && c.IdPanel == panel.ID)
                                       };
                            panelNode.Nodes.Add(node);
                            members[item.ID] = node;
                        }
                        networkNode.Nodes.Add(panelNode);
                    }
                    if (networkNode.Nodes.Count > 0)
                        tree.Nodes.Add(networkNode);
                }
                tree.ExpandAll();
            }
            finally
            {
                tree.EndUpdate();
            }
        }

        /// <summary>
        /// Sends the server the group's inputs or outputs checked in the tree that it does not
        /// hold yet, and the ones it holds that are no longer checked. note is not used by the save.
        /// </summary>
        public static void SaveInputOutputGroup(string kind, ref TreeView tree, BaseEntityInfo group, ref Dictionary<int, TreeNode> members, string note)
        {
            if (members == null)
                return;
            var current = (kind == "in" ? frmServerRequest.InputPanel_GetInputPanelByGroup(group.ID) : frmServerRequest.OutputPanel_GetOutputPanelByGroup(group.ID))
                          ?? new InOutPanelInfo[0];
            var chosen = members.Values.Where(n => n.Checked).Select(n => (InOutPanelInfo)n.Tag).ToList();
            foreach (var member in chosen)
                member.IdInOutGroup = group.ID;

            var insert = chosen.Where(m => !current.Any(c => c.IdInOut == m.IdInOut && c.IdPanel == m.IdPanel)).ToArray();
            var delete = current.Where(c => !chosen.Any(m => m.IdInOut == c.IdInOut && m.IdPanel == c.IdPanel)).ToArray();
            if (insert.Length == 0 && delete.Length == 0)
                return;
            if (kind == "in")
                frmServerRequest.InputPanel_ChangeInputPanels(insert, delete);
            else
                frmServerRequest.OutputPanel_ChangeOutputPanels(insert, delete);
        }
    }
}
