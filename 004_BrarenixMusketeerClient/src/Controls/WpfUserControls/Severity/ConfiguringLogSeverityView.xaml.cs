/*
 * Code-behind for the log severity window; it only loads its XAML.
 */
using System.Windows;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls.Severity
{
    /// <summary>
    /// Interaction logic for ConfiguringLogSeverityView.xaml
    /// </summary>
    public partial class ConfiguringLogSeverityView : Window
    {
        public ConfiguringLogSeverityView()
        {
            InitializeComponent();
        }
    }
}
