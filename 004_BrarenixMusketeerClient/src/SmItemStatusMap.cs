/*
 * Stands for a nested status map on a parent map and decides whether alarms and anti-passback
 * events concern the items inside it. GetItems loads that map's items from the server into
 * smiInfos. CheckAlarm and CheckAntipass then match incoming events against the items flagged
 * eStatusFull. The picture combines the inherited Alarm flag with whether dctAntipass holds any
 * event, and AddAntipass, RemoveAntipass and ShowAntipass keep that set the same way the reader
 * item does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// SmItem that is used in status map for another status maps
    /// </summary>
    public class SmItemStatusMap : SmItemControl
    {
        /// <summary>
        /// Stays null until GetItems runs; a Check method called before that hits a null reference,
        /// logs it and returns false.
        /// </summary>
        private StatusMapItemInfo[] smiInfos = null;
        protected Dictionary<int, EventPanelInfo> dctAntipass = new Dictionary<int, EventPanelInfo>();

        public SmItemStatusMap() : base(Resources.NewImages._82_statusmap)
        {
            InitializeComponent();

            AddImage(Resources.NewImages._83_map_alarm);
            AddImage(Resources.NewImages._84_map_antip);
            AddImage(Resources.NewImages._85_map_antip_alarm);
        }

        public void GetItems()
        {
            // Each call replaces the whole array with the server's reply for Info.EntityID.
            smiInfos = frmServerRequest.StatusMaps_GetStatusMapItemRecursive(Info.EntityID);
        }

        public bool CheckAlarm(AlarmInfo alarm)
        {
            bool blnRet = false;
            try
            {
                // Only items whose Alarm setting is eStatusFull are tested, and the loop continues
                // after a match, so every matching item is visited.
                foreach (StatusMapItemInfo info in smiInfos.Where(info => info.Alarm == ShowOnMapStatus.eStatusFull))
                {
                    if (info.eType == eEntityType.ePanel && alarm.EventInfo.IsPanelEvent() && alarm.EventInfo.IdPanel == info.EntityID)
                    {
                        blnRet = true;
                    }
                    else if (info.eType == eEntityType.eInOutDoor && alarm.EventInfo.IsDoorEvent() && alarm.EventInfo.IdDoor == info.EntityID)
                    {
                        // Only a door match also passes the alarm to AddAlarm; the other kinds
                        // just set the result.
                        AddAlarm(alarm);
                        blnRet = true;
                    }
                    else if (info.eType == eEntityType.eInOutReader && alarm.EventInfo.IsReaderEvent() && alarm.EventInfo.IdReader == info.EntityID)
                    {
                        blnRet = true;
                    }
                    else if (info.eType == eEntityType.eInOutInput && alarm.EventInfo.IsInputEvent() && alarm.EventInfo.IdInput == info.EntityID)
                    {
                        blnRet = true;
                    }
                    else if (info.eType == eEntityType.eInOutOutput && alarm.EventInfo.IsOutputEvent() && alarm.EventInfo.IdOutput == info.EntityID)
                    {
                        blnRet = true;
                    }
                    else if (info.eType == eEntityType.eCamera && (alarm.EventInfo.IsCameraOutputEvent() || alarm.EventInfo.IsDvrRecordingEvent()))
                    {
                        // A camera item matches any camera output or DVR recording event; no
                        // entity ID is compared.
                        blnRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return blnRet;
        }

        public bool CheckAntipass(EventPanelInfo evnt)
        {
            try
            {
                // True when at least one reader item with Antipassback set to eStatusFull has the
                // event's reader ID. The event itself is not stored here.
                return smiInfos.Any(info => info.Antipassback == ShowOnMapStatus.eStatusFull && info.eType == eEntityType.eInOutReader && evnt.IdReader == info.EntityID);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }

        protected override void ShowCurrentView()
        {
            if (Alarm)
            {
                // Index order differs from the reader item: 1 is alarm and 2 is anti-passback, so
                // alarm alone shows 1 and alarm with pending events shows 3.
                ChangeImage(dctAntipass.Count > 0 ? 3 : 1);
            }
            else
            {
                ChangeImage(dctAntipass.Count > 0 ? 2 : 0);
            }
            base.ShowCurrentView();
        }

        public void AddAntipass(EventPanelInfo evnt)
        {
            // A repeated event ID is ignored, so neither the set nor the picture changes.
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
                // As with readers, only the first stored event gets a form, and only when the
                // operator's Events right is eFull.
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
            // SmItemStatusMap
            // 
            Name = "SmItemStatusMap";
            Size = new Size(24, 37);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
