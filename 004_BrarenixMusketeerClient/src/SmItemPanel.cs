using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for panels
    /// </summary>
    public class SmItemPanel : SmItemControl
    {
        public SmItemPanel() : base(Resources.NewImages._76_panel)
        {
            InitializeComponent();

            AddImage(Resources.NewImages._77_panel_alarm);
        }

        protected override void ShowCurrentView()
        {
            // Index 0 is the constructor image and 1 the alarm image added after it. A panel has
            // no open or closed state.
            ChangeImage(Alarm ? 1 : 0);
            base.ShowCurrentView();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // lblDescription
            // 
            lblDescription.Location = new Point(12, 24);
            lblDescription.TabIndex = 1;
            // 
            // pnlImage
            // 
            pnlImage.TabIndex = 0;
            // 
            // SmItemPanel
            // 
            Name = "SmItemPanel";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
