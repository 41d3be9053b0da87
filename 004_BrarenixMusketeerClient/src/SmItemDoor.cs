/*
 * Draws one door on the status map as one of four pictures, chosen from its open or closed state
 * and the Alarm flag kept by SmItemControl. Setting Status or clearing the view stores the state
 * and then redraws, so the picture follows each change.
 */
using System.Drawing;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for set of doors
    /// </summary>
    public class SmItemDoor : SmItemControl
    {
        private eInOutStatus eStatus = eInOutStatus.eClosed;

        public SmItemDoor() : base(Resources.NewImages._63_door)
        {
            InitializeComponent();

            // Images are indexed in the order they are registered: the base door picture is 0,
            // then opened 1, alarm 2, and opened with alarm 3. ShowCurrentView relies on this
            // order.
            AddImage(Resources.NewImages._64_door_opened);
            AddImage(Resources.NewImages._65_door_alarm);
            AddImage(Resources.NewImages._66_door_opened_alarm);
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
            eStatus = eInOutStatus.eClosed;
            base.ClearView();
        }

        protected override void ShowCurrentView()
        {
            // Alarm adds 2 to the index, so an open door in alarm picks 1 + 2 = 3. Any status
            // other than closed or open matches no case and leaves the previous image in place.
            if (Alarm)
            {
                switch (eStatus)
                {
                    case eInOutStatus.eClosed:
                        ChangeImage(2);
                        break;
                    case eInOutStatus.eOpen:
                        ChangeImage(3);
                        break;
                }
            }
            else
            {
                switch (eStatus)
                {
                    case eInOutStatus.eClosed:
                        ChangeImage(0);
                        break;
                    case eInOutStatus.eOpen:
                        ChangeImage(1);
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
            // SmItemDoor
            // 
            Name = "SmItemDoor";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
