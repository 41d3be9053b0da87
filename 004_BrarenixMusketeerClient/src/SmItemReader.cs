/*
 * Draws a reader on the status map and tracks its pending anti-passback events, keyed by event ID.
 * Adding or removing an event redraws the picture, which reflects both whether any event is
 * pending and the Alarm flag. ShowAntipass lets an operator with full event rights open a forgive
 * form for one of them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for readers
    /// </summary>
    public class SmItemReader : SmItemControl
    {
        /// <summary>
        /// Keyed by EventPanelInfo.ID, so a second event with the same ID is ignored and the count
        /// measures distinct events.
        /// </summary>
        protected Dictionary<int, EventPanelInfo> dctAntipass = new Dictionary<int, EventPanelInfo>();

        public SmItemReader() : base(Resources.NewImages._78_reader)
        {
            InitializeComponent();

            AddImage(Resources.NewImages._79_reader_antip);
            AddImage(Resources.NewImages._80_readeralarm);
            AddImage(Resources.NewImages._81_readerantipalarm);
        }

        protected override void ShowCurrentView()
        {
            if (Alarm)
            {
                // Pictures 0 to 3 follow registration order: plain, anti-passback, alarm, both.
                // Alarm with one pending event therefore shows 3.
                ChangeImage(dctAntipass.Count > 0 ? 3 : 2);
            }
            else
            {
                ChangeImage(dctAntipass.Count > 0 ? 1 : 0);
            }

            base.ShowCurrentView();
        }

        public void AddAntipass(EventPanelInfo evnt)
        {
            if (!dctAntipass.ContainsKey(evnt.ID))
            {
                dctAntipass.Add(evnt.ID, evnt);
                ShowCurrentView();
            }
        }

        public bool RemoveAntipass(EventPanelInfo evnt)
        {
            if (dctAntipass.ContainsKey(evnt.ID))
            {
                dctAntipass.Remove(evnt.ID);
                ShowCurrentView();
                return true;
            }
            return false;
        }

        public bool ShowAntipass()
        {
            if (Program.curOperator.Events == eOperatorAuthorized.eFull)
            {
                // Select is lazy and the loop returns on its first pass, so only one form is built
                // and shown, for the first stored event; with none stored it falls through to
                // false.
                foreach (frmAntipassbackForgive frmTemp in dctAntipass.Values.Select(evnt => new frmAntipassbackForgive(evnt)))
                {
                    frmTemp.Show(this);
                    return true;
                }
            }
            return false;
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
            // SmItemReader
            // 
            Name = "SmItemReader";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
