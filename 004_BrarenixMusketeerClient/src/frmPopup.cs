using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base of the windows that events pop up. A popup is shown either as a dialog or, when
    /// Floating is set, as a floating window of the main window's docking manager; floating popups
    /// stand in lstFloatingPopups while they are open, so an event can find the one it updates.
    /// </summary>
    public class frmPopup : LocalizableForm
    {
        /// <summary>
        /// The floating popups that are open, in the order they opened.
        /// </summary>
        public static readonly List<frmPopup> lstFloatingPopups = new List<frmPopup>();

        /// <summary>
        /// What the event that raised the popup hands it.
        /// </summary>
        public Object parameter;

        /// <summary>
        /// True when the popup floats beside the main window instead of showing as a dialog.
        /// </summary>
        public bool Floating { get; set; }

        /// <summary>
        /// The colour the popup is shown in (an alarm's own colour).
        /// </summary>
        public Color ColorCustom
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// The popup's OK button: it closes the popup once the handlers the popup adds to it have
        /// run.
        /// </summary>
        protected Button btnOk;

        public frmPopup()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = Strings.strOK;
            btnOk.Size = new Size(75, 23);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(ClientSize.Width - btnOk.Width - 12, ClientSize.Height - btnOk.Height - 12);
            btnOk.Click += delegate
            {
                if (IsHandleCreated)
                    BeginInvoke((Action)delegate { if (!IsDisposed) Close(); });
            };
            Controls.Add(btnOk);
        }

        /// <summary>
        /// Sets the popup's texts again after the operator's language changed.
        /// </summary>
        public virtual void LocalizeForm()
        {
        }

        /// <summary>
        /// Shows the popup as a floating window of dock, and keeps it in lstFloatingPopups until
        /// it closes.
        /// </summary>
        public void ShowFloating(DockingManager dock)
        {
            Floating = true;
            lock (lstFloatingPopups)
            {
                if (!lstFloatingPopups.Contains(this))
                    lstFloatingPopups.Add(this);
            }
            if (dock != null)
                dock.ShowFloating(new Content(dock, this, Text));
            else
                Show();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            lock (lstFloatingPopups)
            {
                lstFloatingPopups.Remove(this);
            }
            base.OnFormClosed(e);
        }
    }
}
