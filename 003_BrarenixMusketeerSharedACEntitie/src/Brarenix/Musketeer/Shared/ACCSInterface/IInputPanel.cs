/*
 * Declares the InOutPanelInfo links between input groups and panels. It can read them by group, by
 * panel and group, or all at once, and can insert links.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by InputPanelDB.
    /// </summary>
    public interface IInputPanel
    {
        InOutPanelInfo[] GetInputPanelByGroup(int idInputGroup);
        InOutPanelInfo[] GetInputPanelByGroupPanel(int idPanel, int idInputGroup);
        void InsertInputPanel(InOutPanelInfo inputPanel);
        /// <summary>
        /// Takes the links to add and the links to remove as two arrays in a single call.
        /// </summary>
        void ChangeInputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete);
        InOutPanelInfo[] GetInputPanel();
    }
}
