using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.Magic.Docking;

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

        public frmPopup()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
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
