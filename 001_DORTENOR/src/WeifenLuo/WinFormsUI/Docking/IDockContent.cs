using System;

namespace WeifenLuo.WinFormsUI.Docking {
	/// <summary>
	/// The interface identifies a dockable content. All dockable windows should implement this interface
	/// </summary>
	public interface IDockContent {
	  /// <summary>
	  /// Get the DockHandler for this content
	  /// </summary>
	  DockContentHandler DockHandler { get; }
	
		/// <summary>
		/// Inheriting class should call DockContentHandler.OnActivated
		/// </summary>
		/// <param name="e"></param>
		void OnActivated(EventArgs e);

		/// <summary>
		/// Inheriting form should call DockContentHandler.OnDeactivate
		/// </summary>
		/// <param name="e"></param>
		void OnDeactivate(EventArgs e);
	}
}
