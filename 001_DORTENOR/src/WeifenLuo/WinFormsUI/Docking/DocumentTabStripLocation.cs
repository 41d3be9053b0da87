namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// Defines where the location of document tabs.
	/// This only effects when the DockPanel.DocumentStyle is set to DockingMdi or DockingSdi.
	/// </summary>
	public enum DocumentTabStripLocation
	{
		/// <summary>
		/// The document tab strip is located at the top.
		/// </summary>
		Top = 0,

		/// <summary>
		/// The document tab strip is located at the bottom.
		/// </summary>
		Bottom = 1
	}
}
