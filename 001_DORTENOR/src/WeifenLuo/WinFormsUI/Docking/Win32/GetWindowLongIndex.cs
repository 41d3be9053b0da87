/*
 * Win32 GetWindowLong indexes for the window style (-16) and extended style (-20).
 */
namespace WeifenLuo.WinFormsUI.Docking.Win32
{
	internal enum GetWindowLongIndex
	{
		GWL_STYLE		= -16,
		GWL_EXSTYLE		= -20
	}
}
