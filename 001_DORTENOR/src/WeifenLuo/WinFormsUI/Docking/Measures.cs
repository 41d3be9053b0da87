/*
 * Fixed layout constants for docking: splitter size 4 and minimum pane size 24.
 */
namespace WeifenLuo.WinFormsUI.Docking
{
    internal static class Measures
	{
		public const int SplitterSize = 4;
    }

    internal static class MeasurePane
	{
        public const int MinSize = 24;
    }

}
