/*
 * Shows the results of panel clock commands in the set-time form's grid. Every device event is
 * handled on the grid's UI thread, and the row is found by the first entity's ID. A success marks
 * the row editable and connected with status Tag "d". A failure marks it read-only and
 * disconnected, sets the date to unknown, and sets the Tag to "n". A get also displays the panel
 * clock, flagging an unknown date in red with a note. A successful set removes the panel from the
 * form's list.
 */
using System;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class PanelDateTimeWrapper : EventWrapper
    {
        #region Instance
        private static PanelDateTimeWrapper inst;
        public static PanelDateTimeWrapper Instance
        {
            get { return inst ?? (inst = new PanelDateTimeWrapper()); }
        }
        #endregion Instance

        private PanelDateTimeWrapper()
        {
            MessageHandler.Instance.DeviceEventReceived += Handler;
        }

		public override void Dispose()
		{
			base.Dispose();
			MessageHandler.Instance.DeviceEventReceived -= Handler;
		}

		/// <summary>
		/// Does nothing unless the set-time form is open, and then marshals itself onto the grid's
		/// UI thread.
		/// </summary>
		private static void SetPanelDateTime(EventArgs e)
        {
            if (frmMain.childForms.ContainsKey("frmSetTime"))
            {
                var Frm = (frmSetTime)frmMain.childForms["frmSetTime"][0];
                if (Frm.grdSetTime.InvokeRequired)
                {
                    // Invoke re-runs this method on the grid's thread and waits until it finishes.
                    Frm.grdSetTime.Invoke(new DeviceEventArgsDelegate(SetPanelDateTime), new object[] { e });
                }
                else
                {
                    var ix = Frm.GetRowIndexByTagID(((DeviceEventArgs)e).EntityArr[0].ID);
                    // A negative index means the panel has no row in the grid, so the event is
                    // ignored.
                    if (ix < 0)
                        return;
					// The note and red colour from an earlier read are reset first. This also
					// happens for commands that match neither case below.
					Frm.grdSetTime.Rows[ix].Cells["colNote"].Value = "";
					Frm.grdSetTime.Rows[ix].Cells["colDateTime"].Style.ForeColor = System.Drawing.Color.Black;
					switch (((DeviceEventArgs)e).ACCommand)
                    {
                        case AC215Commands.f_Msg_Device_GetPanelTime:
                            if (((DeviceEventArgs)e).Succeed)
                            {
                                Frm.grdSetTime.Rows[ix].ReadOnly = false;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Value = Shared.SharedResources.Resources.Strings.strConnected;
                                // The clock is formatted as a local date before it is shown.
                                Frm.grdSetTime.Rows[ix].Cells["colDateTime"].Value = MainHelper.ToLocalDateString(((BasePanelInfo)((DeviceEventArgs)e).EntityArr[0]).dtPanelClock);
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Tag = "d";
								// An unknown clock still counts as connected, but the date turns
								// red and a note explains that the real-time clock is invalid.
								if(((BasePanelInfo)((DeviceEventArgs)e).EntityArr[0]).dtPanelClock == EventPanelInfo.UNKNOWN_DATE)
								{
									Frm.grdSetTime.Rows[ix].Cells["colNote"].Value = Shared.SharedResources.Resources.Strings.strInvalidRealTimeClock;
									Frm.grdSetTime.Rows[ix].Cells["colDateTime"].Style.ForeColor = System.Drawing.Color.Red;
								}
							}
                            else
                            {
                                Frm.grdSetTime.Rows[ix].ReadOnly = true;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Value = Shared.SharedResources.Resources.Strings.strDisconnected;
                                Frm.grdSetTime.Rows[ix].Cells["colDateTime"].Value = Shared.SharedResources.Resources.Strings.strUnknown;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Tag = "n";
                            }
                            break;
                        case AC215Commands.f_Msg_Device_SetPanelTime:
                            if (((DeviceEventArgs)e).Succeed)
                            {
                                Frm.grdSetTime.Rows[ix].ReadOnly = false;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Value = Shared.SharedResources.Resources.Strings.strConnected;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Tag = "d";
                                // After a successful set, the form removes this panel from its
                                // list of panels still to set.
                                Frm.RemovePanelsFromList(((DeviceEventArgs)e).EntityArr[0].ID);
                            }
                            else
                            {
                                Frm.grdSetTime.Rows[ix].ReadOnly = true;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Value = Shared.SharedResources.Resources.Strings.strDisconnected;
                                // A failed set also replaces the shown date with Unknown, because
                                // the panel's clock can no longer be confirmed.
                                Frm.grdSetTime.Rows[ix].Cells["colDateTime"].Value = Shared.SharedResources.Resources.Strings.strUnknown;
                                Frm.grdSetTime.Rows[ix].Cells["colStatus"].Tag = "n";
                            }
                            break;                        
                    }
                }
            }
        }

        /// <summary>
        /// Every device event reaches this method, whatever its command. Errors such as an empty
        /// entity array are logged and swallowed.
        /// </summary>
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    SetPanelDateTime(e);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }
    }
}
