using System.Drawing;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Provides functionality to find the DockState of a specified container, 
    /// or the display rectangle of a specified container.
    /// Usually, this interface is implemented by FloatWindow and DockPanel
    /// </summary>
    public interface INestedPanesContainer
	{
		/// <summary>
		/// Get the DockState of the container.
		/// </summary>
		DockState DockState { get; }

        /// <summary>
        /// Get the display rectangle of the container.
        /// </summary>
        /// <remarks>Use Rectangle.Empty if the container is not visible</remarks>
        Rectangle DisplayingRectangle { get; }

        /// <summary>
        /// Get the NestedPaneCollection of the container.
        /// </summary>
        NestedPaneCollection NestedPanes { get; }

        /// <summary>
        /// Get the VisibleNestedPaneCollection of the container.
        /// </summary>
        VisibleNestedPaneCollection VisibleNestedPanes { get; }

        /// <summary>
        /// Indicates whether the container is a FloatWindow, it is implemented at this time because of DockPane.SetDocState
        /// </summary>
        bool IsFloat { get; }
    }
}
