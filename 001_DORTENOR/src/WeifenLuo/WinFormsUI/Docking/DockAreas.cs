using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// Defines flags to determine all the possible areas a DockPane can dock to
	/// </summary>
	[Flags, Serializable]
	[Editor(typeof(DockAreasEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public enum DockAreas
	{
		/// <summary>
		/// A DockPane can be on its own floating window
		/// </summary>
		Float = 1,

		/// <summary>
		/// A DockPane can be a left dockable window
		/// </summary>
		DockLeft = 2,

		/// <summary>
		/// A DockPane can be a right dockable window
		/// </summary>
		DockRight = 4,

		/// <summary>
		/// A DockPane can be a top dockable window
		/// </summary>
		DockTop = 8,

		/// <summary>
		/// A DockPane can be a bottom dockable window
		/// </summary>
		DockBottom = 16,

		/// <summary>
		/// A DockPane can be a dockable window inside the DockPanel's Document region
		/// </summary>
		Document = 32
	}
}
