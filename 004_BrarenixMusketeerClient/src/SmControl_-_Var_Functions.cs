/*
 * Builds, places and removes the item controls on the map. The AddSmItem taking a BaseEntityInfo
 * is the interactive path. It skips duplicates and creates a StatusMapItemInfo whose options are
 * None where the entity type lacks them and Off where they apply. It then cascades the control's
 * position and marks the parent frmStatusMap dirty. The overload taking a StatusMapItemInfo
 * rebuilds a saved item from its stored font, color, position, angle and icon size, and marks
 * nothing dirty. RemoveSmItem drops a control and marks the map dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using RILShared = Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// This class holds all the Variable functions of SmControl class
    /// </summary>
    partial class SmControl
    {
        #region Var Functions

        /// <summary>
        /// This function add to the panel.being used when the pressing on the status map
        /// </summary>
        /// <param name="baseEntityInfo"></param>
        public void AddSmItem(BaseEntityInfo baseEntityInfo)
        {
            try
            {
                //if this entity not added on the map
                if (IsAbleToAdd(baseEntityInfo))
                {
                    SmItemControl smItemControl = null;

                    // All three options start at None, which frmShowOnMap treats as not offered.
                    // The branches below switch an option to Off where it applies to that entity
                    // type.
                    StatusMapItemInfo item = new StatusMapItemInfo
                    {
                        Alarm = ShowOnMapStatus.None,
                        Antipassback = ShowOnMapStatus.None,
                        Status = ShowOnMapStatus.None,
                        EntityID = baseEntityInfo.ID
                    };
                    //adding data , delegate and visualizes the control
                    

                    if (baseEntityInfo is CameraVallaFenInfo)
                    {
                        item.eType = eEntityType.etCAMERA;
                        smItemControl = new SmItemCamera();
                        item.Status = ShowOnMapStatus.Off;// status was not available in the default of camera
                    }
                    else if (baseEntityInfo is DoorInfo)
                    {
                        item.eType = eEntityType.etDOOR;
                        smItemControl = new SmItemDoor();
                        item.Status = ShowOnMapStatus.Off;
                        // The alarm option is offered only when the server reports that this door
                        // has alarms.
                        if (frmServerRequest.Doors_HasAlarms(baseEntityInfo.ID))
                        {
                            item.Alarm = ShowOnMapStatus.Off;
                        }
                    }
                    else if (baseEntityInfo is InOutInfo)
                    {
                        item.Status = ShowOnMapStatus.Off;
                        // Inputs and outputs both get a status option. The alarm option depends on
                        // the server query for the matching direction.
                        if (((InOutInfo) baseEntityInfo).eInfType == eInfoType.ieINPUT)
                        {
                            item.eType = eEntityType.etINPUT;
                            if (frmServerRequest.Input_HasAlarms(baseEntityInfo.ID))
                            {
                                item.Alarm = ShowOnMapStatus.Off;
                            }
                            smItemControl = new SmItemInput();

                        }
                        else
                        {
                            item.eType = eEntityType.etOUTPUT;
                            if (frmServerRequest.Output_HasAlarms(baseEntityInfo.ID))
                            {
                                item.Alarm = ShowOnMapStatus.Off;
                            }
                            smItemControl = new SmItemOutput();

                        }

                    }
                    else if (baseEntityInfo is BasePanelInfo)
                    {
                        item.eType = eEntityType.etPANEL;
                        // Panels get no status option, only an alarm option when the server
                        // reports alarms.
                        if (frmServerRequest.Panels_HasAlarms(baseEntityInfo.ID))
                        {
                            item.Alarm = ShowOnMapStatus.Off;
                        }
                        smItemControl = new SmItemPanel();
                    }
                    else if (baseEntityInfo is ReaderInfo)
                    {
                        item.eType = eEntityType.etREADER;

                        // The returned byte carries flags: bit 0 (value 1) for alarms and bit 1
                        // (value 2) for antipassback. For example, 3 turns on both options, 2 only
                        // antipassback, and 0 neither.
                        byte intChnis_eAlert = frmServerRequest.Readers_HasAlarmsOrAntipass(baseEntityInfo.ID);
                        
                        if ((intChnis_eAlert & (1 << 1)) != 0) // checking antipassback flag
                        {
                            item.Antipassback = ShowOnMapStatus.Off;
                        }


                        if ((intChnis_eAlert & 1) != 0)// checking alarms flag
                        {
                            item.Alarm = ShowOnMapStatus.Off;
                        }
                        
                        smItemControl = new SmItemReader();
                    }
                    else if (baseEntityInfo is StatusMapInfo)
                    {
                        item.eType = eEntityType.etSTATUS_MAP;

                        // Nested status maps always offer the alarm option, without a server
                        // query.
                        item.Alarm = ShowOnMapStatus.Off;
                        smItemControl = new SmItemStatusMap();
                    }
                    
                    
                    // If no branch above matched, smItemControl is still null. This line then
                    // throws and the catch logs it, so nothing is added.
                    smItemControl.Info = item;

                    smItemControl.EntityID = baseEntityInfo.ID;
                    smItemControl.Text = baseEntityInfo.tDesc;
                    // Each new item is offset 10 pixels per existing child. With 3 children it
                    // lands at (40, 40), so new items cascade instead of landing exactly on top of
                    // each other.
                    smItemControl.Location = new Point(10 + Controls.Count * 10, 10 + Controls.Count * 10);
                    Controls.Add(smItemControl);
                    // BringToFront puts the new item above the existing ones so it is not hidden.
                    smItemControl.BringToFront();
                    // Adding interactively marks the map as changed; the loading overload does
                    // not.
                    HasChanges();
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// This function has the map dirty , and will be recheck if the app wants to unload to context
        /// </summary>
        private void HasChanges()
        {
            // Nothing happens when the control is hosted by another kind of form or has no parent
            // form.
            var form = ParentForm as frmStatusMap;

            if (form != null)
            {
                form.HasChanges();
            }
        }

        /// <summary>
        /// This function add to the panel. being used when loading the map from the database
        /// </summary>
        /// <param name="statusMapItemInfo"></param>
        public void AddSmItem(StatusMapItemInfo statusMapItemInfo)
        {
            try
            {
                SmItemControl smItemControl = null;

                #region Controls by type

                // An eType without a case leaves smItemControl null. The first use below then
                // throws, and the catch logs it.
                switch (statusMapItemInfo.eType)
                {
                    case eEntityType.etCAMERA:
                        smItemControl = new SmItemCamera();

                        break;

                    case eEntityType.etDOOR:
                        smItemControl = new SmItemDoor();

                        break;

                    case eEntityType.etINPUT:
                        smItemControl = new SmItemInput();

                        break;

                    case eEntityType.etOUTPUT:
                        smItemControl = new SmItemOutput();

                        break;

                    case eEntityType.etPANEL:
                        smItemControl = new SmItemPanel();

                        break;

                    case eEntityType.etREADER:
                        smItemControl = new SmItemReader();

                        break;

                    case eEntityType.etSTATUS_MAP:
                        smItemControl = new SmItemStatusMap();

                        break;
                }

                #endregion

                #region Prepare the item control and add

                smItemControl.Text = statusMapItemInfo.tDesc;
                // The font is stored serialized and the color as an ARGB integer, so both are
                // rebuilt here for the label.
                smItemControl.lblDescription.Font = (Font) BinarySerializerHelper.Deserialize(statusMapItemInfo.tFont);
                smItemControl.lblDescription.ForeColor = Color.FromArgb(statusMapItemInfo.iColor);
                smItemControl.EntityID = statusMapItemInfo.EntityID;
                smItemControl.Info = statusMapItemInfo;
                // Saved items keep their stored position instead of the cascade used for new
                // items.
                smItemControl.Location = new Point(statusMapItemInfo.Location.X, statusMapItemInfo.Location.Y);
                Controls.Add(smItemControl);
                // Rotation and icon size are applied after the control joins the map's Controls.
                smItemControl.Rotate(statusMapItemInfo.iAngle);
                smItemControl.ChangeSize(statusMapItemInfo.IconSize);
                smItemControl.BringToFront();

                #endregion
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// This function remove a sm control and set that the map dirty
        /// </summary>
        /// <param name="control"></param>
        public void RemoveSmItem(Control control)
        {
            try
            {
                // The map is marked changed after removal, so the parent form knows there are
                // unsaved edits.
                Controls.Remove(control);
                HasChanges();
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

    }
}
