/*
 * Reacts to panel status events raised by MessageHandler. It works in three steps. First, for each
 * panel in the event, it shows or closes the lost-communication pop-up when the run option for
 * that is on. Second, it pushes the changed panels into the panel grid when the WPF panels window
 * is hosted. Third, it refreshes the system-status column of the firmware form for 825 extension
 * panels on that form's network. The instance subscribes in its constructor and unsubscribes in
 * Dispose. Status handling runs under one static lock, so events that arrive together are
 * processed one at a time.
 */
using Brarenix.Musketeer.Client.PopUpForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class ChangePanelStatusWrapper : EventWrapper
    {
        #region Instance
        private static ChangePanelStatusWrapper inst;
        /// <summary>
        /// Serializes ChangeStatus, so pop-up and grid updates for one event finish before the next
        /// event's begin.
        /// </summary>
        private static readonly object objStatusLock = new object();
        private static Dictionary<int, BasePanelInfo> _dicPan = new Dictionary<int, BasePanelInfo>();

        public static ChangePanelStatusWrapper Instance
        {
            // The instance is created lazily on first access, and creating it also subscribes
            // Handler, so the first read of Instance is what starts listening.
            get { return inst ?? (inst = new ChangePanelStatusWrapper()); }
        }
        #endregion Instance
        private ChangePanelStatusWrapper()
        {
            MessageHandler.Instance.PanelStatusEventReceived += Handler;
        }
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.PanelStatusEventReceived -= Handler;
        }

        private static void ChangeStatus(DeviceEventArgs e)
        {
            try
            {
                lock (objStatusLock)
                {
                    // Only the pop-ups depend on this option; the grid updates further down run
                    // either way.
                    if (frmMain.frmMainObj._runInfo.bPopupOnCommunicationLost)
                    {
                        foreach (var panel in e.EntityArr.OfType<BasePanelInfo>())
                        {
                            // A disabled panel is forced to None, so it falls into the default
                            // branch and any open pop-up for it closes. This changes the entity
                            // inside the event, so the grid code below also sees None.
                            if (!panel.bEnabled)
                                panel.wStatus = (byte)ePanelStatus.None;

                            var wStatus = (ePanelStatus)panel.wStatus;
                            // For example, a panel with status Disconnected opens the pop-up,
                            // while any other status, including a forced None, closes it.
                            switch (wStatus)
                            {
                                case ePanelStatus.Disconnected:
                                    frmPanelLostCommunication.Show(panel, frmMain.myDockingManager);
                                    break;
                                default:
                                    frmPanelLostCommunication.Close(panel);
                                    break;
                            }
                        }
                    }

                    // The grid is touched only when a docked content hosts the WPF element host
                    // and the hosted form is the panels window.
                    if (frmMain.myDockingManager.Contents.OfType<Content>().Any(mngContent => mngContent.Control.Name == "_wpfGridElementHost"))
                    {
                        if (IsPanelsWindow(frmMain.frmMainObj.frmWpf))
                        {
                            ChangeStatusPanelsGrid(e);
                        }
                    }

                    // The panel groups view is checked on its own; each branch that matches calls
                    // ChangeStatusPanelsGrid.
                    if (frmMain.frmMainObj.userControlPanelGroupsView != null)
                    {
                        if (frmMain.frmMainObj.userControlPanelGroupsView.PanelsView != null)
                        {
                            if (IsPanelsWindow(frmMain.frmMainObj.userControlPanelGroupsView.PanelsView))
                            {
                                ChangeStatusPanelsGrid(e);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failing pop-up or grid update does not
                // propagate back into the event dispatch.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Whether the window is the panels' WPF grid window. Asked apart, so that the pop-ups
        /// above run where the WPF window's type cannot load (Mono).
        /// </summary>
        private static bool IsPanelsWindow(Form frm)
        {
            return frm is frmWpfPanels;
        }

        /// <summary>
        /// When no edit is in progress, it hands the entities to PanelDataManager at once and drops
        /// any queued copies. During an edit, it queues the latest entity per ID in
        /// EventHelper.UpdateItems and starts the main form's refresh timer, which applies them
        /// later. For example, two events for panel 7 during an edit leave only the second one
        /// queued.
        /// </summary>
        private static void ChangeStatusPanelsGrid(DeviceEventArgs e)
        {
            lock (Program.objPanelsLock)
            {
                try
                {
                    var frm = frmMain.frmMainObj.frmWpf as frmWpfPanels;
                    lock (Program.objPanelsLock)
                    {
                        if (!frmMain.isEditing)
                        {
                            PanelDataManager.Instance.HandleChangesInPanels(e.EntityArr);
                            frm.SetCameraLocationButton();
                        }
                        foreach (var entity in e.EntityArr)
                        {
                            if (!frmMain.isEditing)
                            {
                                // The fresh data was just applied, so any older queued update for
                                // this ID is discarded.
                                EventHelper.UpdateItems.Remove(entity.ID);
                            }
                            else
                            {
                                // Removing before adding keeps exactly one queued entry per ID,
                                // holding the newest entity.
                                if (EventHelper.UpdateItems.ContainsKey(entity.ID))
                                    EventHelper.UpdateItems.Remove(entity.ID);
                                EventHelper.UpdateItems.Add(entity.ID, entity);
                                Program.frmMainObj.tmrRefreshGrid.Start();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Returns the entry stored in _dicPan under the same ID when there is one; otherwise it
        /// returns the argument itself.
        /// </summary>
        private static BaseEntityInfo GetEntity(BaseEntityInfo entityInfo)
        {
            return _dicPan.ContainsKey(entityInfo.ID) ? _dicPan[entityInfo.ID] : entityInfo;
        }

        /// <summary>
        /// Acts only while Active. The cast assumes DeviceEventArgs; any other argument type throws
        /// InvalidCastException, which is logged. The pop-up and grid work runs before the firmware
        /// form update.
        /// </summary>
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    ChangeStatus((DeviceEventArgs)e);
                    AC825ExtensionsStatus((DeviceEventArgs)e);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }

        }

        /// <summary>
        /// Runs only when the firmware form is open. It selects PanelExt825Info entries whose
        /// IdNetwork matches the network of the form's panel. For each grid row whose colAddress
        /// equals a panel's IdHardware, it writes Enable or Disabled into colSystemStatus. For
        /// example, an extension with IdHardware 3 and bEnabled false turns the row at address 3 to
        /// Disabled.
        /// </summary>
        private static void AC825ExtensionsStatus(DeviceEventArgs e)
        {
            try
            {
                if (frmMain.childForms.ContainsKey("frmPanelFirmware"))
                {
                    var frm = (frmPanelFirmware)frmMain.childForms["frmPanelFirmware"][0];
                    // The query is lazy: Count() runs the filter once, and the foreach below runs
                    // it again.
                    var pnlQ = e.EntityArr.OfType<BasePanelInfo>().Where(p => ((BasePanelInfo)frm.baseEntityInfo).IdNetwork == p.IdNetwork && p is PanelExt825Info);
                    if (pnlQ == null || pnlQ.Count() == 0)
                        return;

                    if (frm.grdFoundPanels.InvokeRequired)
                    {
                        // Invoke re-enters this same method on the grid's UI thread and blocks
                        // until that call finishes.
                        frm.grdFoundPanels.Invoke(new DeviceEventArgsDelegate(AC825ExtensionsStatus), new object[] { e });
                    }
                    else
                    {
                        foreach (BasePanelInfo pnl in pnlQ)
                        {
                            foreach (var row in frm.grdFoundPanels.Rows.Cast<DataGridViewRow>().Where(row => (int)row.Cells["colAddress"].Value == pnl.IdHardware))
                            {
                                row.Cells["colSystemStatus"].Value = pnl.bEnabled ? Shared.SharedResources.Resources.Strings.strEnable : Shared.SharedResources.Resources.Strings.strDisabled;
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
    }
}
