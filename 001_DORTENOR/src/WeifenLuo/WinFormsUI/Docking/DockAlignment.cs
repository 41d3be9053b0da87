namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Defines the alignment on how a <see cref="DockPane"/> will be displayed relative to its <see cref="DockPanel"/>
    /// </summary>
    public enum DockAlignment
	{
		/// <summary>
		/// Blocks out the left part of the <see cref="DockPanel"/> for docking
		/// </summary>
		Left = 0,

		/// <summary>
		/// Blocks out the right part of the <see cref="DockPanel"/> for docking
		/// </summary>
		Right = 1,

		/// <summary>
		/// Blocks out the top part of the <see cref="DockPanel"/> for docking
		/// </summary>
		Top = 2,

		/// <summary>
		/// Blocks out the bottom part of the <see cref="DockPanel"/> for docking
		/// </summary>
		Bottom = 3
	}
}
