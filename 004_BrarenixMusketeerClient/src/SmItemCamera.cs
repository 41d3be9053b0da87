/*
 * Camera map item whose icon switches between two images: the default at index 0 and the recording
 * image at index 1, chosen from Record on each redraw.
 */
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    public class SmItemCamera : SmItemControl
    {
        #region Constructors

        public SmItemCamera()
            : base(Brarenix.Musketeer.Client.Resources.NewImages._61_camera)
        {
            InitializeComponent();

            // Added after the base constructor stores the default image, so it lands at index 1.
            AddImage(Brarenix.Musketeer.Client.Resources.NewImages._62_camera_record);
        }

        #endregion

        #region Public Properties

        public bool Record
        {
            get { return _record; }
            set
            {
                // Redraws immediately so the icon follows the new state.
                _record = value;
                ShowCurrentView();
            }
        }

        #endregion

        #region Private Fields

        private bool _record;

        #endregion

        #region Public and Protected Methods

        protected override void ShowCurrentView()
        {
            //show camera recording icon
            ChangeImage(Record ? 1 : 0);

            base.ShowCurrentView();
        }

        public override void ClearView()
        {
            // This setter redraws once; the base then clears alarms and redraws again.
            Record = false;

            base.ClearView();
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 24);
            this.lblDescription.TabIndex = 1;
            // 
            // pnlImage
            // 
            this.pnlImage.TabIndex = 0;
            // 
            // SmItemCamera
            // 
            this.Name = "SmItemCamera";
            this.Size = new System.Drawing.Size(24, 37);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
