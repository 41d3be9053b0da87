/*
 * Keeps one shared listener for device events and uses them to refresh the grid of an open
 * frmUserCounterPanels window. MessageHandler raises DeviceEventReceived, which calls Handler;
 * that runs the base handling and then, while Active, passes the event to EditRow. EditRow looks
 * the window up in frmMain.childForms, where frmBase registers open windows under their type name.
 * It then moves onto the grid's UI thread and rewrites the status cells of the panels that belong
 * to the window's user.
 */
using System;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    public class UserCounterWrapper : EventWrapper
    {
        #region FIELDS

        private static UserCounterWrapper inst;

        #endregion

        #region PROPERTIES

        public static UserCounterWrapper Instance
        {
            get
            {
                // Created on first access; since the constructor subscribes to device events, this
                // first access also starts the listening.
                return inst ?? (inst = new UserCounterWrapper());
            }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        private UserCounterWrapper()
            : base()
        {
            MessageHandler.Instance.DeviceEventReceived += Handler;
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // Unsubscribing drops MessageHandler's reference to this handler, so later device
            // events no longer reach it.
            MessageHandler.Instance.DeviceEventReceived -= Handler;
        }

        #endregion

        #region IMPLEMENTATION
        #region EventHandlerIml
        /// <summary>
        /// Handles events that were received. 
        /// </summary>
        /// <param name="sndr"></param>
        /// <param name="e"></param>
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            if (Active)
            {
                try
                {
                    // A non-DeviceEventArgs argument makes the cast throw; the exception is logged
                    // here instead of propagating to MessageHandler.
                    EditRow((DeviceEventArgs)e);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }

        }
        #endregion

        #region FUNCTION

        /// <summary>
        /// edit row of relevant user on grid according to command.
        /// </summary>
        private static void EditRow(DeviceEventArgs e)
        {
            try
            {
                // Acts only when the panels window is open and the command value is 231; every
                // other event is ignored.
                if (frmMain.childForms.ContainsKey("frmUserCounterPanels") && (int)e.ACCommand == 231)
                {
                    // Uses the first window registered under that type name.
                    frmUserCounterPanels currForm = (frmUserCounterPanels)frmMain.childForms["frmUserCounterPanels"][0];
                    if (currForm.grdPanels.InvokeRequired)
                    {
                        // Invoke runs EditRow again, synchronously, on the grid's thread, where
                        // InvokeRequired is false, so the else branch does the work.
                        currForm.grdPanels.Invoke(new DeviceEventArgsDelegate(EditRow), new object[] { e });
                    }
                    else
                    {
                        // Keeps only the statuses whose employee ID matches the window's UserID.
                        List<UserStatusInfo> lstItems = e.EntityArr.Cast<UserStatusInfo>().ToList();
                        IEnumerable<UserStatusInfo> usrQry = from userStatusInfo in lstItems
                                                             where userStatusInfo.IdEmp == currForm.UserID
                                                             select userStatusInfo;

                        foreach (UserStatusInfo userStatus in usrQry)
                        {
                            int iPanelId = userStatus.PanelId;
                            currForm.PanelDelite(iPanelId, e.Succeed);
                            // Each row's Tag is cast to BasePanelInfo to match its ID against the
                            // status's panel.
                            IEnumerable<DataGridViewRow> gidQry = from row in currForm.grdPanels.Rows.Cast<DataGridViewRow>()
                                                                  where ((BasePanelInfo)row.Tag).ID == iPanelId
                                                                  select row;

                            foreach (DataGridViewRow gridRow in gidQry)
                            {
                                gridRow.Cells["colPanelStatus"].Value = e.Succeed ? Strings.strConnected : Strings.strDisconnected;
                                gridRow.Cells["colCounterStatus"].Value = userStatus.bCounter ? Strings.strEnable : Strings.strDisabled;
                                // Uses the invariant culture, so the counter text does not depend
                                // on the user's regional settings.
                                gridRow.Cells["coCounterValue"].Value = userStatus.iCounter.ToString(CultureInfo.InvariantCulture);
                                gridRow.Cells["coNote"].Value = userStatus.UserCounerInvalid() ? Strings.strInvalid_value : "";
                                gridRow.Cells["coCounterValue"].Style.ForeColor = (userStatus.UserCounerInvalid() ? Color.Red : Color.Black);
                                // Only the first row with this panel ID is updated.
                                break;
                            }

                        }
                   }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion
        #endregion
    }
}
