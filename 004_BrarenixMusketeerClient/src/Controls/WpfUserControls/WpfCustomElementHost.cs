/*
 * Hosts a WpfGridContainer inside a Windows Forms ElementHost that fills its parent control. The
 * constructor makes sure a WPF Application exists before the WPF content is created, then attaches
 * the grid container as the hosted child.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{

    [Designer("System.Windows.Forms.Design.ControlDesigner, System.Design")]
    [DesignerSerializer("System.ComponentModel.Design.Serialization.TypeCodeDomSerializer " +
        ", System.Design", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
    public class WpfCustomElementHost : ElementHost
    {

        public WpfGridContainer WpfContentGridContainer { get; set; }

        public WpfCustomElementHost()
        {
            //this is for consuming the local application assembly resources, 
            if (Application.Current == null)
            {
                // Creating an Application makes Application.Current non-null, so application-level
                // resources can resolve; OnExplicitShutdown keeps it alive when WPF windows close.
                var application = new Application();
                application.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }
            
            //Add Grid to ElementHost
            WpfContentGridContainer = new WpfGridContainer();
            Name = "WpfGridContainerHost";
            Dock = System.Windows.Forms.DockStyle.Fill;
            Child = WpfContentGridContainer;
        }

    }
}
