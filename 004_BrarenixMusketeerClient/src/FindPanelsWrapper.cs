/*
 * Fills the find-panels form while a panel search runs. Each idle message from a panel adds a grid
 * row for it, or refreshes the row it already has. Rows are matched by hardware ID, which is kept
 * in the first cell's Tag. A null entity, a panel from a different network, or any exception ends
 * the search: StopFind sets the grid Tag to "s" and removes this wrapper from EventManager.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class FindPanelsWrapper : EventWrapper
    {
        #region Instance
        private static FindPanelsWrapper inst;
        public static FindPanelsWrapper Instance
        {
            get { return inst ?? (inst = new FindPanelsWrapper()); }
        }
        #endregion Instance

        private FindPanelsWrapper()
        {
            MessageHandler.Instance.DeviceEventReceived += Handler;
        }
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.DeviceEventReceived -= Handler;
        }

        /// <summary>
        /// Marshals onto the grid's UI thread first, so every grid change below happens on that
        /// thread. A null entity is the signal that the search has ended.
        /// </summary>
        private static void AddRow(BaseEntityInfo baseEntityInfo)
        {
            if (frmMain.childForms.ContainsKey("frmFindPanels"))
            {
                var Frm = (frmFindPanels)frmMain.childForms["frmFindPanels"][0];
                if (Frm.grdFoundPanels.InvokeRequired)
                {
                    Frm.grdFoundPanels.Invoke(new BaseEntityInfoDelegate(AddRow), new object[] { baseEntityInfo });
                }
                else
                {
                    if (baseEntityInfo == null)
                    {
                        StopFind(); 
                        return;
                    }
                    var entity = (BasePanelInfo)baseEntityInfo;
                    // Only panels on the network being searched are shown; a reply from any other
                    // network stops the search.
                    if (Frm.baseEntityInfo.ID == entity.IdNetwork)
                    {
                        int ix = IsPanelInList(Frm.grdFoundPanels.Rows, entity.IdHardware);
                        int intType = (int)entity.wACType;
                        if (ix == -1)
                        {
                            Frm.grdFoundPanels.Rows.Add();
                            var dr = Frm.grdFoundPanels.Rows[Frm.grdFoundPanels.Rows.Count - 1];
                            dr.Tag = entity;
                            dr.Cells["colCheck"].Value = false;
                            if (string.IsNullOrEmpty(entity.tDesc))
                            {
                                // Builds a default description, so network 2 with hardware 5
                                // becomes "2\" plus the panel string plus " 5".
                                entity.tDesc = entity.IdNetwork + @"\" + Strings.strPanel + " " + entity.IdHardware;
                            }
                            // A newly found panel starts enabled only when its firmware version is
                            // reported as OK.
                            entity.bEnabled = entity.bVersionOK;
                            dr.Cells["colDescription"].Value = entity.tDesc;
                            dr.Cells["colPanel"].Value = Frm.ACType(intType);
                            // A new row always reads New. Later idle messages for the same panel
                            // show Connected when wStatus is 1 and Not responding otherwise.
                            dr.Cells["colNetwork"].Value = Strings.strNew;
                            dr.Cells["colFirmware"].Value = entity.tFirmware;
                            // Image 0 marks a double panel and image 1 a single one.
                            dr.Cells["colImage"].Value = entity.bDoublePanel ? Frm.imageList1.Images[0] : Frm.imageList1.Images[1];
                            // This Tag is the key that IsPanelInList compares on later messages.
                            dr.Cells[0].Tag = entity.IdHardware;
                        }
                        else
                        {
                            var dr = Frm.grdFoundPanels.Rows[ix];
                            dr.Tag = entity;
                            dr.Cells["colPanel"].Value = Frm.ACType(intType);
                            dr.Cells["colNetwork"].Value = entity.wStatus == 1 ? Strings.strConnected : Strings.strNotResponding;
                            dr.Cells["colFirmware"].Value = entity.tFirmware;
                            dr.Cells["colImage"].Value = entity.bDoublePanel ? Frm.imageList1.Images[0] : Frm.imageList1.Images[1];
                        }
                    }
                    else
                        StopFind();
                }
            }
        }

        /// <summary>
        /// Scans the rows linearly and returns the index of the first row whose first-cell Tag
        /// equals HardwareID, or -1 if none does. The int cast relies on every row having that Tag
        /// set by AddRow.
        /// </summary>
        private static int IsPanelInList(DataGridViewRowCollection rows, int HardwareID)
        {
            for (int i = 0; i < rows.Count; i++)
                if ((int)rows[i].Cells[0].Tag == HardwareID)
                    return i;
            return -1;
        }
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    // Only panel idle messages are handled, and only the first entity of each
                    // message is used.
                    if ((int)((DeviceEventArgs)e).ACCommand == (int)AC215Commands.f_Msg_Panel_Idle)
                    {
                        AddRow(((DeviceEventArgs)e).EntityArr[0]);
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                    // Any failure while adding a row also ends the search.
                    StopFind();
                }
            }
        }
        /// <summary>
        /// Reads the form from childForms without checking that it is there, then marks its grid
        /// with "s" and unregisters this wrapper by name.
        /// </summary>
        private static void StopFind()
        {
            var frm = (frmFindPanels)frmMain.childForms["frmFindPanels"][0];
            frm.grdFoundPanels.Tag = "s";
            EventManager.Instance.RemoveWrapper("FindPanelsWrapper");
        }
    }
}
