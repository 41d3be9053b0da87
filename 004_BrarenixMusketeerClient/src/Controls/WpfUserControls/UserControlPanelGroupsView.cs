using System.Windows.Forms;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The panel groups view of the main window: the panels' grid window of the chosen group
    /// (PanelsView) beside the groups; the panel status wrapper updates that grid too.
    /// </summary>
    public class UserControlPanelGroupsView : UserControl
    {
        public Form PanelsView { get; set; }
    }
}
