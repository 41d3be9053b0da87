/*
 * Declares the InOutPanelInfo links between output groups and panels. They can be read by panel
 * and group, by group, by panel, or all at once.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by OutputPanelDB.
    /// </summary>
    public interface IOutputPanel
    {
        InOutPanelInfo[] GetOutputPanelByGroupPanel(int IdPanel, int idOutputGroup);
        InOutPanelInfo[] GetOutputPanelByGroup(int idOutputGroup);
        /// <summary>
        /// Takes the links to add and the links to remove as two arrays in one call, the same shape
        /// as ChangeInputPanels.
        /// </summary>
        void ChangeOutputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete);
        InOutPanelInfo[] GetOutputPanel();
        InOutPanelInfo[] GetOutputPanelByPanel(int idPanel);
    }
}
