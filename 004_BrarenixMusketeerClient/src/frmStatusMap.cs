using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The status map window: one map (StatusMapInfo) of the status maps grid, its items (SmItem*)
    /// on an SmControl over the map's background. In design mode the items are placed, styled and
    /// saved (items from the grids' "add to status map"); otherwise they show the live state that
    /// the event wrappers hand on (alarms, anti-passback, door/input/output status, recording).
    /// </summary>
    public class frmStatusMap : frmBaseForm
    {
        public SmControl smControl;
        private Panel pnlMap;
        private ToolStrip tsMap;
        private ToolStripButton tsbDesignMode;
        private ToolStripButton tsbSave;
        private ToolStripTextBox tstDesc;
        private bool isDirty;

        public frmStatusMap(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation, bool bFormInRunMode)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
            // A map opened by a double click shows its live state; one opened to be edited or
            // added starts in design mode.
            tsbDesignMode.Checked = !bFormInRunMode;
            tsbDesignMode.Enabled = Program.curOperator.Events == eOperatorAuthorized.Enable && !Program.curOperator.Limited;
            if (!tsbDesignMode.Enabled)
                tsbDesignMode.Checked = false;
            if (baseEntityInfo != null)
            {
                Text = Strings.strStatusMap + " - " + baseEntityInfo.tDesc;
                tstDesc.Text = baseEntityInfo.tDesc;
            }
            tstDesc.TextChanged += delegate { HasChanges(); };
        }

        /// <summary>
        /// True while the map is being laid out; the live state is not shown then.
        /// </summary>
        public bool MapDesignMode
        {
            get { return tsbDesignMode.Checked; }
        }

        public bool DesignModeChecked()
        {
            return MapDesignMode;
        }

        /// <summary>
        /// The map differs from what is saved.
        /// </summary>
        public void HasChanges()
        {
            isDirty = true;
            tsbSave.Enabled = true;
        }

        private IEnumerable<SmItemControl> Items
        {
            get { return smControl.Controls.OfType<SmItemControl>().ToList(); }
        }

        #region Load and save

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                LoadMap();
                RefreshGridButtons();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void LoadMap()
        {
            StatusMapInfo map = baseEntityInfo as StatusMapInfo;
            if (map == null || map.ID <= 0)
                return;
            // The maps of the grid and the tree come without their pictures: the map asks for its own.
            if (map.imgBytes == null || map.imgBytes.Length == 0)
                map.imgBytes = frmServerRequest.StatusMaps_GetStatusMapBackroundImage(map.ID);
            if (map.imgBytes != null && map.imgBytes.Length > 0)
            {
                using (MemoryStream ms = new MemoryStream(map.imgBytes))
                    smControl.BackgroundImage = new Bitmap(Image.FromStream(ms));
                smControl.Size = smControl.BackgroundImage.Size;
            }
            StatusMapItemInfo[] items = frmServerRequest.StatusMaps_GetStatusMapItemByStatusMapID(map.ID) ?? new StatusMapItemInfo[0];
            foreach (StatusMapItemInfo item in items)
                smControl.AddSmItem(item);
            foreach (SmItemStatusMap sub in Items.OfType<SmItemStatusMap>())
                sub.GetItems();
            isDirty = false;
            tsbSave.Enabled = false;
        }

        /// <summary>
        /// Writes the background and the items as they stand on the map.
        /// </summary>
        private void SaveMap()
        {
            StatusMapInfo map = baseEntityInfo as StatusMapInfo;
            if (map == null)
                return;
            map.tDesc = tstDesc.Text;
            if (!isUpdateOperation)
            {
                // A new map is added through its grid first (the grid gives it its ID, its row
                // and its tree node).
                if (frmGrid == null)
                    return;
                Save();
                isUpdateOperation = true;
                if (map.ID <= 0)
                    return;
            }
            if (smControl.BackgroundImage != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    new Bitmap(smControl.BackgroundImage).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    map.imgBytes = ms.ToArray();
                }
            }
            else
            {
                map.imgBytes = null;
            }
            // The grid of the map shows it in its row and tree node as it saves it.
            if (frmGrid != null && !frmGrid.IsDisposed)
                Save();
            else
                frmServerRequest.StatusMaps_UpdateStatusMap(map);

            List<StatusMapItemInfo> infos = new List<StatusMapItemInfo>();
            foreach (SmItemControl item in Items)
            {
                StatusMapItemInfo info = item.Info;
                info.StatusMapID = map.ID;
                info.EntityID = item.EntityID;
                info.tDesc = item.Text;
                info.Location = item.Location;
                info.iAngle = item.Angle;
                info.IconSize = item.ImageSize;
                info.iColor = item.lblDescription.ForeColor.ToArgb();
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, item.lblDescription.Font);
                    info.tFont = ms.ToArray();
                }
                infos.Add(info);
            }
            frmServerRequest.StatusMaps_DeleteStatusMapItemsByStatusMapID(map.ID);
            if (infos.Count > 0)
                frmServerRequest.StatusMaps_InsertStatusMapItems(infos.ToArray(), map.ID);
            isDirty = false;
            tsbSave.Enabled = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                if (isDirty)
                {
                    DialogResult answer = MessageBox.Show(this, Strings.strSave + "?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (answer == DialogResult.Cancel)
                        e.Cancel = true;
                    else if (answer == DialogResult.Yes)
                        SaveMap();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            RefreshGridButtons();
        }

        /// <summary>
        /// The shown grid's "add to status map" follows whether the map is open in design mode.
        /// </summary>
        private static void RefreshGridButtons()
        {
            if (frmMain.frm != null && !frmMain.frm.IsDisposed)
                frmMain.frm.SetStatusMap();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveMap();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void tsbDesignMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Leaving design mode starts the live view from a clean state.
                foreach (SmItemControl item in Items)
                    item.ClearView();
                if (!MapDesignMode)
                {
                    foreach (SmItemStatusMap sub in Items.OfType<SmItemStatusMap>())
                        sub.GetItems();
                }
                RefreshGridButtons();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Live state from the event wrappers

        /// <summary>
        /// Runs the action on the map's thread (the wrappers call from the event thread).
        /// </summary>
        private void OnUiThread(Action action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// The items showing the entity of that kind whose given display is set.
        /// </summary>
        private List<T> ItemsOf<T>(int entityId, Func<StatusMapItemInfo, ShowOnMapStatus> display) where T : SmItemControl
        {
            return Items.OfType<T>().Where(i => i.EntityID == entityId && display(i.Info) == ShowOnMapStatus.On).ToList();
        }

        /// <summary>
        /// Shows the alarm on the items of its door, reader, input, output or panel and on the
        /// nested maps that hold them; false when no item showed it.
        /// </summary>
        public bool ReceiveAlarm(AlarmInfo alarm)
        {
            bool shown = false;
            OnUiThread(() =>
            {
                if (MapDesignMode)
                    return;
                EventPanelInfo ev = alarm.EventInfo;
                List<SmItemControl> items = new List<SmItemControl>();
                if (ev.IsDoorEvent())
                    items.AddRange(ItemsOf<SmItemDoor>(ev.IdDoor, i => i.Alarm));
                if (ev.IsReaderEvent())
                    items.AddRange(ItemsOf<SmItemReader>(ev.IdReader, i => i.Alarm));
                if (ev.IsInputEvent())
                    items.AddRange(ItemsOf<SmItemInput>(ev.IdInput, i => i.Alarm));
                if (ev.IsOutputEvent())
                    items.AddRange(ItemsOf<SmItemOutput>(ev.IdOutput, i => i.Alarm));
                if (ev.IsPanelEvent())
                    items.AddRange(ItemsOf<SmItemPanel>(ev.IdPanel, i => i.Alarm));
                foreach (SmItemControl item in items)
                {
                    item.AddAlarm(alarm);
                    shown = true;
                }
                foreach (SmItemStatusMap sub in Items.OfType<SmItemStatusMap>().Where(s => s.Info.Alarm == ShowOnMapStatus.On))
                    shown |= sub.CheckAlarm(alarm);
            });
            return shown;
        }

        /// <summary>
        /// The alarm was handled: its items no longer show it.
        /// </summary>
        public void ReceiveAlarmUpdate(AlarmInfo alarm)
        {
            OnUiThread(() =>
            {
                foreach (SmItemControl item in Items)
                    item.RemoveAlarm(alarm);
            });
        }

        /// <summary>
        /// Shows the anti-passback event on its reader and on the nested maps that hold it.
        /// </summary>
        public void ReceiveAntipass(EventPanelInfo info)
        {
            OnUiThread(() =>
            {
                if (MapDesignMode)
                    return;
                foreach (SmItemReader reader in ItemsOf<SmItemReader>(info.IdReader, i => i.Antipassback))
                    reader.AddAntipass(info);
                foreach (SmItemStatusMap sub in Items.OfType<SmItemStatusMap>().Where(s => s.Info.Antipassback == ShowOnMapStatus.On))
                {
                    if (sub.CheckAntipass(info))
                        sub.AddAntipass(info);
                }
            });
        }

        /// <summary>
        /// The anti-passback event was forgiven: no item shows it any more.
        /// </summary>
        public void ReceiveAntipassUpdate(EventPanelInfo info)
        {
            OnUiThread(() =>
            {
                foreach (SmItemReader reader in Items.OfType<SmItemReader>())
                    reader.RemoveAntipass(info);
                foreach (SmItemStatusMap sub in Items.OfType<SmItemStatusMap>())
                    sub.RemoveAntipass(info);
            });
        }

        public void ChangeDoorStatus(DeviceEventArgs e)
        {
            OnUiThread(() =>
            {
                foreach (BaseEntityInfo door in e.EntityArr.OfType<DoorInfo>())
                    foreach (SmItemDoor item in ItemsOf<SmItemDoor>(door.ID, i => i.Status))
                        item.Status = (eInOutStatus)door.wStatus;
            });
        }

        public void ChangeInputStatus(DeviceEventArgs e)
        {
            OnUiThread(() =>
            {
                foreach (BaseEntityInfo input in e.EntityArr.OfType<InOutInfo>())
                    foreach (SmItemInput item in ItemsOf<SmItemInput>(input.ID, i => i.Status))
                        item.Status = (eInOutStatus)input.wStatus;
            });
        }

        public void ChangeOutputStatus(DeviceEventArgs e)
        {
            OnUiThread(() =>
            {
                foreach (BaseEntityInfo output in e.EntityArr.OfType<InOutInfo>())
                    foreach (SmItemOutput item in ItemsOf<SmItemOutput>(output.ID, i => i.Status))
                        item.Status = (eInOutStatus)output.wStatus;
            });
        }

        public void ChangeCameraStatus(RecordStatusReceivedEventArgs e)
        {
            OnUiThread(() =>
            {
                if (e.Camera == null)
                    return;
                foreach (SmItemCamera item in ItemsOf<SmItemCamera>(e.Camera.ID, i => i.Status))
                    item.Record = e.Record;
            });
        }

        #endregion

        private void InitializeComponent()
        {
            // The map has its own layout: the base form's OK/New/Cancel panels are not used.
            Controls.Remove(pnlMain);
            Controls.Remove(pnlButtons);
            smControl = new SmControl();
            smControl.Location = new Point(0, 0);
            smControl.BackgroundChanged += delegate { HasChanges(); };
            pnlMap = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "pnlMap" };
            pnlMap.Controls.Add(smControl);
            tsbDesignMode = new ToolStripButton(Strings.strEdit) { Name = "tsbDesignMode", CheckOnClick = true };
            tsbDesignMode.CheckedChanged += tsbDesignMode_CheckedChanged;
            tsbSave = new ToolStripButton(Strings.strSave) { Name = "tsbSave", Enabled = false };
            tsbSave.Click += tsbSave_Click;
            tsMap = new ToolStrip { Name = "tsMap", Dock = DockStyle.Top };
            tstDesc = new ToolStripTextBox { Name = "tstDesc", Width = 200 };
            // Under Mono the box is sized to its text (1 px when empty) unless its control keeps a minimum.
            tstDesc.TextBox.MinimumSize = new Size(200, 0);
            tsMap.Items.AddRange(new ToolStripItem[] { tsbDesignMode, tsbSave, new ToolStripLabel(Strings.strDescription), tstDesc });
            Controls.Add(pnlMap);
            Controls.Add(tsMap);
            ClientSize = new Size(800, 600);
            FormBorderStyle = FormBorderStyle.Sizable;
            Name = "frmStatusMap";
        }
    }
}
