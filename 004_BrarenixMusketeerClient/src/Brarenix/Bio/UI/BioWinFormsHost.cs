using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Brarenix.Bio.Core;
using Brarenix.Bio.Service;

namespace Brarenix.Bio.UI
{
    /// <summary>
    /// The biometric screen inside a WinForms window: a WPF panel whose toolbar serves the door
    /// button through the IBioToolbarService the host registered with BioServiceLocator, and
    /// which names the signed-in operator.
    /// </summary>
    public class BioWinFormsHost : ElementHost
    {
        public BioWinFormsHost()
        {
            var service = BioServiceLocator.Instance.Resolve<IBioToolbarService>();

            var openDoor = new Button { Content = "Open door", Margin = new Thickness(2), Padding = new Thickness(8, 2, 8, 2) };
            openDoor.Click += (s, e) => BioServiceLocator.Instance.Resolve<IBioToolbarService>()?.OpenDoor();

            var toolbar = new ToolBar();
            toolbar.Items.Add(openDoor);

            var root = new DockPanel();
            DockPanel.SetDock(toolbar, System.Windows.Controls.Dock.Top);
            root.Children.Add(toolbar);
            root.Children.Add(new TextBlock
            {
                Text = service != null && service.BioOperatorInfo != null ? service.BioOperatorInfo.Name : string.Empty,
                Margin = new Thickness(8)
            });
            Child = root;
        }
    }
}
