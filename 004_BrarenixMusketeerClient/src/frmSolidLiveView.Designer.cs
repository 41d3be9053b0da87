using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    partial class frmSolidLiveView
    {
        private LiveViewControl lvcScreen;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSolidLiveView));
            lvcScreen = new LiveViewControl();
            SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            // 
            // lvcScreen
            // 
            lvcScreen.BackColor = Color.Transparent;
            lvcScreen.Camera = null;
            lvcScreen.CameraVallaFenInfo = null;
            resources.ApplyResources(lvcScreen, "lvcScreen");
            lvcScreen.Name = "lvcScreen";
            // 
            // frmSolidLiveView
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(lvcScreen);
            Name = "frmSolidLiveView";
            ShowInTaskbar = false;
            Controls.SetChildIndex(lvcScreen, 0);
            Controls.SetChildIndex(btnOk, 0);
            ResumeLayout(false);
        }
    }
}
