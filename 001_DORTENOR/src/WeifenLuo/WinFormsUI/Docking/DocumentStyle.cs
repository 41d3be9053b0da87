namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// The layout style for document region
	/// </summary>
	public enum DocumentStyle
	{
		/// <summary>
		/// Dock the document inside the DockPanel
		/// </summary>
		DockingMdi = 0,

		/// <summary>
		/// Use the new DockingWindow style (dockable workspace)
		/// </summary>
		DockingWindow = 1,

		/// <summary>
		/// Dock the document inside the DockPanel, almost the same as DockingMdi, except for
		/// that when the DocumentTabStripLocation is set to the Left or Right, it'll show three separate tab strips.
		/// </summary>
		DockingSdi = 2,

		/// <summary>
		/// Use the current MDI parent to layout the document
		/// </summary>
		SystemMdi = 3
	}
}
