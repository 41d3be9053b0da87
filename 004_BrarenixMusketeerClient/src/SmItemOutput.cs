using System.Drawing;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for set of Output
    /// </summary>
    public class SmItemOutput : SmItemControl
    {
        private eInOutStatus eStatus = eInOutStatus.eClosed;

        /// <summary>
        /// Indices 0 and 1 are the normal pictures and 2 and 3 the alarm ones, in the order the
        /// images are added here. Open maps to 0 or 2, closed to 1 or 3.
        /// </summary>
        public SmItemOutput() : base(Resources.NewImages._72_out_open)
        {
            InitializeComponent();

            AddImage(Resources.NewImages._73_out_close);
            AddImage(Resources.NewImages._74_output_open_alarm);
            AddImage(Resources.NewImages._75_output_close_alarm);
        }

        public eInOutStatus Status
        {
            get { return eStatus; }
            set
            {
                eStatus = value;
                ShowCurrentView();
            }
        }

        /// <summary>
        /// Init the control
        /// </summary>
        public override void ClearView()
        {
            // The field is set directly, not through Status, so no redraw happens before the base
            // reset.
            eStatus = eInOutStatus.eClosed;
            base.ClearView();
        }

        protected override void ShowCurrentView()
        {
            if (Alarm)
            {
                // Status values other than eClosed and eOpen leave the current image unchanged.
                switch (eStatus)
                {
                    case eInOutStatus.eClosed:
                        ChangeImage(3);
                        break;
                    case eInOutStatus.eOpen:
                        ChangeImage(2);
                        break;
                }
            }
            else
            {
                switch (eStatus)
                {
                    case eInOutStatus.eClosed:
                        ChangeImage(1);
                        break;
                    case eInOutStatus.eOpen:
                        ChangeImage(0);
                        break;
                }
            }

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
            // SmItemOutput
            // 
            Name = "SmItemOutput";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
