using System.Windows.Forms;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The networks' WPF grid window (frmMain.frmWpf while the networks node is shown); the
    /// network status wrapper updates the networks it shows through NetworkDataManager.
    /// </summary>
    public class frmWpfNetworks : Form
    {
        public frmWpfNetworks()
        {
            Name = "frmWpfNetworks";
        }
    }
}
