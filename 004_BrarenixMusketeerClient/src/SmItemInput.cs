/*
 * Draws one input on the status map, picking among six pictures from its open, closed or trouble
 * state and the Alarm flag kept by SmItemControl. Writing Status redraws at once, and ClearView
 * resets the state to closed before the base class clears.
 */
using System.Drawing;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for set of input
    /// </summary>
    public class SmItemInput : SmItemControl
    {
        private eInOutStatus eStatus = eInOutStatus.eClosed;

        public SmItemInput() : base(Resources.NewImages._67_inp_open)
        {
            InitializeComponent();

            // Registration order fixes the indices: open 0, closed 1, trouble 2, then the alarm
            // versions of the same three at 3, 4 and 5.
            AddImage(Resources.NewImages._68_inp_close);
            AddImage(Resources.NewImages._69_inp_trbl);
            AddImage(Resources.NewImages._69_input_open_alarm);
            AddImage(Resources.NewImages._70_input_close_alarm);
            AddImage(Resources.NewImages._71_input_trouble_alarm);
        }

        /// <summary>
        /// Setting the value always triggers a redraw, even when it equals the current status.
        /// </summary>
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
            eStatus = eInOutStatus.eClosed;
            base.ClearView();
        }

        protected override void ShowCurrentView()
        {
            // In alarm every state is shifted by 3, so a closed input in alarm shows 1 + 3 = 4. A
            // status with no case keeps whatever image was shown last.
            if (Alarm)
            {
                switch (eStatus)
                {
                    case eInOutStatus.eOpen:
                        ChangeImage(3);
                        break;
                    case eInOutStatus.eClosed:
                        ChangeImage(4);
                        break;
                    case eInOutStatus.eTroubleAlarm:
                        ChangeImage(5);
                        break;
                }
            }
            else
            {
                switch (eStatus)
                {
                    case eInOutStatus.eOpen:
                        ChangeImage(0);
                        break;
                    case eInOutStatus.eClosed:
                        ChangeImage(1);
                        break;
                    case eInOutStatus.eTroubleAlarm:
                        ChangeImage(2);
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
            // SmItemInput
            // 
            Name = "SmItemInput";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
