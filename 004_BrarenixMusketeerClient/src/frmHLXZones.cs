/*
 * Lets the operator edit an HLX panel's zone settings in a grid and save them back to the server.
 * The constructor casts the panel info and shows the columns that fit the panel type. OnShown
 * fills the combo columns, then loads the zone records from the server into one grid row per
 * record. OkClick copies each row back into the record at the same index and sends the whole array
 * in one update. Cross-zone cells are edited through a dialog that links two zones in both
 * directions, and swinger-trip and cross-time edits are checked by the zone objects, which reset a
 * bad value to the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Globalization;

namespace Brarenix.Musketeer.Client
{
    public partial class frmHLXZones : frmBaseForm
    {
        /// <summary>
        /// Set once from the constructor argument; its eHLXPanelType decides which of the two zone
        /// arrays below is used on every path.
        /// </summary>
        readonly AbstractHlxPanelInfo _HlxPanelInfo;
        /// <summary>
        /// Filled by OnShown for a 20-zone panel only; grid row i is read from and written back to
        /// element i.
        /// </summary>
        private HlxZone20Info[] _hlxZone20Infos;
        /// <summary>
        /// Filled by OnShown for a 40-zone panel only; CellValueChanged also uses it to validate
        /// edits by row index.
        /// </summary>
        private HlxZone40Info[] _hlxZone40Infos;


        /// <summary>
        /// The argument must be an AbstractHlxPanelInfo, or the cast below throws.
        /// </summary>
        public frmHLXZones(BaseEntityInfo HlxPanelInfo)
            : base(true)
        {
            InitializeComponent();
            // Any level below Full turns off both Ok and Upload, so the grid can be viewed but not
            // saved.
            if (Program.curOperator.Networks != eOperatorAuthorized.Full)
            {
                btnOk.Enabled = false;
                btnUpload.Enabled = false;
            }
            _HlxPanelInfo = (AbstractHlxPanelInfo)HlxPanelInfo;
            // Runs before any zone data is loaded, so it only sets column visibility.
            InitializeForm();

        }


        protected override void FillCombos()
        {
            try
            {

                // Any panel type other than HLX20Panel gets the "40" suffix.
                string HLXPanelType = _HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX20Panel ? "20" : "40";
                // The key is built from the suffix, for example "$BindToEnum$xmleZoneType20" for a
                // 20-zone panel.
                List<CompositeString> zoneTypes = MainGuiHelper.BindToArray("$BindToEnum$xmleZoneType" + HLXPanelType);
                List<CompositeString> chimeTypes = MainGuiHelper.BindToArray("$BindToEnum$xmleChimeType" + HLXPanelType);
                MainGuiHelper.CompositeStringsToComboBoxColumn(grdZone.Columns["colZoneType"] as DataGridViewComboBoxColumn, zoneTypes);

                // The panel's message info supplies the five custom description texts used below.
                HlxMessageInfo hlxMessageInfo = frmServerRequest.HlxMessage_GetHlxMessageInfo(_HlxPanelInfo.ID);
                List<CompositeString> zoneDesc = MainGuiHelper.BindToArray("$BindToEnum$xmleZoneDesc");

                // Only the five Custom entries get new display text, from CustomDescription[0] to
                // [4]; all other descriptions keep their list text.
                foreach (CompositeString compositeString in zoneDesc)
                {
                    switch ((eZoneDesc)compositeString.Index)
                    {
                        case eZoneDesc.Custom1:
                            compositeString.StringValue = hlxMessageInfo.CustomDescription[0];
                            break;
                        case eZoneDesc.Custom2:
                            compositeString.StringValue = hlxMessageInfo.CustomDescription[1];
                            break;
                        case eZoneDesc.Custom3:
                            compositeString.StringValue = hlxMessageInfo.CustomDescription[2];
                            break;
                        case eZoneDesc.Custom4:
                            compositeString.StringValue = hlxMessageInfo.CustomDescription[3];
                            break;
                        case eZoneDesc.Custom5:
                            compositeString.StringValue = hlxMessageInfo.CustomDescription[4];
                            break;
                    }
                }
                // Description and chime columns are filled only after the custom texts are in
                // place.
                MainGuiHelper.CompositeStringsToComboBoxColumn(grdZone.Columns["colZoneDescription"] as DataGridViewComboBoxColumn, zoneDesc);
                MainGuiHelper.CompositeStringsToComboBoxColumn(grdZone.Columns["colChimeType"] as DataGridViewComboBoxColumn, chimeTypes);
            }
            catch (Exception ee)
            {
                // Errors are only logged; any column not yet filled when the exception is thrown
                // stays empty.
                RILCommonDebug.ErrorLog(ee);
            }
        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // Combo items are set before the rows get their integer enum values.
                FillCombos();
                grdZone.Rows.Clear();
                switch (_HlxPanelInfo.eHLXPanelType)
                {
                    case eHLXPanelType.HLX20Panel:
                        // The row count follows the length of the returned array, not the 20
                        // passed in.
                        _hlxZone20Infos = frmServerRequest.HlxZone_GetHlxZoneInfosByPanelId<HlxZone20Info>(_HlxPanelInfo.ID,
                                                                                                           20);
                        for (int i = 0; i < _hlxZone20Infos.Length; i++)
                        {
                            grdZone.Rows.Add();
                            // Zone numbers are 1-based: row 0 shows "1".
                            grdZone.Rows[i].Cells["colNumber"].Value = (i + 1).ToString(CultureInfo.InvariantCulture);
                            grdZone.Rows[i].Cells["colZoneType"].Value = (int)_hlxZone20Infos[i].eZoneType;
                            grdZone.Rows[i].Cells["colZoneDescription"].Value = (int)_hlxZone20Infos[i].eZoneDesc;
                            grdZone.Rows[i].Cells["colChimeType"].Value = (int)_hlxZone20Infos[i].eChimeType;
                            // bActivity is shown unchanged in the colNoActivity column.
                            grdZone.Rows[i].Cells["colNoActivity"].Value = _hlxZone20Infos[i].bActivity;
                            grdZone.Rows[i].Cells["colCommon"].Value = _hlxZone20Infos[i].bCommon;
                            grdZone.Rows[i].Cells["colCamera"].Value = _hlxZone20Infos[i].bCamera;
                            // Partition entry j goes to column "colPartition" + (j + 1), so entry
                            // 0 goes to colPartition1.
                            for (int j = 0; j < _hlxZone20Infos[i].bPartition.Count; j++)
                            {
                                grdZone.Rows[i].Cells["colPartition" + (j + 1)].Value = _hlxZone20Infos[i].bPartition[j];
                            }
                        }
                        break;
                    case eHLXPanelType.HLX40Panel:
                        _hlxZone40Infos = frmServerRequest.HlxZone_GetHlxZoneInfosByPanelId<HlxZone40Info>(_HlxPanelInfo.ID,
                                                                                                           40);
                        for (int i = 0; i < _hlxZone40Infos.Length; i++)
                        {
                            grdZone.Rows.Add();
                            grdZone.Rows[i].Cells["colNumber"].Value = (i + 1).ToString(CultureInfo.InvariantCulture);
                            grdZone.Rows[i].Cells["colZoneType"].Value = (int)_hlxZone40Infos[i].eZoneType;
                            grdZone.Rows[i].Cells["colChimeType"].Value = (int)_hlxZone40Infos[i].eChimeType;
                            grdZone.Rows[i].Cells["colNoActivity"].Value = _hlxZone40Infos[i].bActivity;
                            grdZone.Rows[i].Cells["colZoneDescription"].Value = (int)_hlxZone40Infos[i].eZoneDesc;
                            // These four lines set the same visibility on every loop pass and
                            // replace the true set by InitializeForm with the panel's bWithCP01
                            // flag.
                            grdZone.Columns["colSwingerTrips"].Visible = ((HLX40PanelInfo)_HlxPanelInfo).bWithCP01;
                            grdZone.Columns["colCrossZone"].Visible = ((HLX40PanelInfo)_HlxPanelInfo).bWithCP01;
                            grdZone.Columns["colCrossTime"].Visible = ((HLX40PanelInfo)_HlxPanelInfo).bWithCP01;
                            grdZone.Columns["colAbortWindow"].Visible = ((HLX40PanelInfo)_HlxPanelInfo).bWithCP01;
                            if (((HLX40PanelInfo)_HlxPanelInfo).bWithCP01)
                            {
                                grdZone.Rows[i].Cells["colSwingerTrips"].Value = _hlxZone40Infos[i].wSwingerTrips;
                                // Only values from 1 to 40 are shown; any other value, such as
                                // 255, leaves the cell empty.
                                if (_hlxZone40Infos[i].wCrossZone > 0 && _hlxZone40Infos[i].wCrossZone <= 40)
                                {
                                    grdZone.Rows[i].Cells["colCrossZone"].Value = _hlxZone40Infos[i].wCrossZone;
                                }
                                
                                grdZone.Rows[i].Cells["colCrossTime"].Value = _hlxZone40Infos[i].wCrossTime;
                                grdZone.Rows[i].Cells["colAbortWindow"].Value = _hlxZone40Infos[i].bAbortWindow;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any rows added before the exception stay in the grid.
                RILCommonDebug.ErrorLog(exception);
                MessageBox.Show(Strings.strWrongConfiguration);
            }
        }
        /// <summary>
        /// The row order must still match the array loaded in OnShown, because row i is written
        /// into element i.
        /// </summary>
        protected override void OkClick()
        {
            try
            {

                switch (_HlxPanelInfo.eHLXPanelType)
                {
                    case eHLXPanelType.HLX20Panel:
                        for (int i = 0; i < grdZone.Rows.Count; i++)
                        {

                            // Each cell value is unboxed straight to its enum type; a null or
                            // non-integer cell throws and the catch keeps the form open.
                            _hlxZone20Infos[i].eZoneType = (eZoneType)grdZone.Rows[i].Cells["colZoneType"].Value;
                        _hlxZone20Infos[i].eZoneDesc = (eZoneDesc)grdZone.Rows[i].Cells["colZoneDescription"].Value;
                            _hlxZone20Infos[i].eChimeType = (eChimeType)grdZone.Rows[i].Cells["colChimeType"].Value;
                            _hlxZone20Infos[i].bActivity = (bool)grdZone.Rows[i].Cells["colNoActivity"].Value;
                            _hlxZone20Infos[i].bCommon = (bool)grdZone.Rows[i].Cells["colCommon"].Value;
                            _hlxZone20Infos[i].bCamera = (bool)grdZone.Rows[i].Cells["colCamera"].Value;
                            for (int j = 0; j < _hlxZone20Infos[i].bPartition.Count; j++)
                            {
                                _hlxZone20Infos[i].bPartition[j] = (bool)grdZone.Rows[i].Cells["colPartition" + (j + 1)].Value;
                            }

                        }
                        // The 20-zone records are sent as base HlxZoneInfo items in one call.
                        frmServerRequest.HlxZone_UpdateHlxZoneInfos(_hlxZone20Infos.Cast<HlxZoneInfo>().ToArray());

                        break;
                    case eHLXPanelType.HLX40Panel:
                        for (int i = 0; i < grdZone.Rows.Count; i++)
                        {
                            _hlxZone40Infos[i].eZoneType = (eZoneType)(int)grdZone.Rows[i].Cells["colZoneType"].Value;
                            _hlxZone40Infos[i].eChimeType = (eChimeType)grdZone.Rows[i].Cells["colChimeType"].Value;
                            _hlxZone40Infos[i].bActivity = (bool)grdZone.Rows[i].Cells["colNoActivity"].Value;
                            _hlxZone40Infos[i].eZoneDesc = (eZoneDesc)grdZone.Rows[i].Cells["colZoneDescription"].Value;
                            // Without CP01 these four fields keep the values loaded from the
                            // server.
                            if (((HLX40PanelInfo)_HlxPanelInfo).bWithCP01)
                            {
                                // byte.Parse throws on an empty value, a non-number or anything
                                // above 255, and that stops the save.
                                _hlxZone40Infos[i].wSwingerTrips = byte.Parse(grdZone.Rows[i].Cells["colSwingerTrips"].Value.ToString());
                                // An empty or non-numeric cross-zone cell is stored as 255: ""
                                // gives 255 and "7" gives 7.
                                _hlxZone40Infos[i].wCrossZone = (byte) (grdZone.Rows[i].Cells["colCrossZone"].Value != null && RegexHelper.IsNumeric(grdZone.Rows[i].Cells["colCrossZone"].Value.ToString()) ? byte.Parse(grdZone.Rows[i].Cells["colCrossZone"].Value.ToString()) : 255);
                                _hlxZone40Infos[i].wCrossTime = byte.Parse(grdZone.Rows[i].Cells["colCrossTime"].Value.ToString());
                                _hlxZone40Infos[i].bAbortWindow = (bool)grdZone.Rows[i].Cells["colAbortWindow"].Value;
                            }
                        }
                        frmServerRequest.HlxZone_UpdateHlxZoneInfos(_hlxZone40Infos.Cast<HlxZoneInfo>().ToArray());
                        break;
                }
                // Reached only if the update call returns without throwing.
                Close();
            }
            catch (Exception exception)
            {
                // The form stays open and shows the exception text after the configuration
                // message.
                MessageBox.Show(Strings.strWrongConfiguration + " " + exception.Message);
                RILCommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Shows the columns for the panel type; all other columns keep the visibility set in the
        /// resources.
        /// </summary>
        private void InitializeForm()
        {
            switch (_HlxPanelInfo.eHLXPanelType)
            {
                case eHLXPanelType.HLX20Panel:
                    // Runs for i = 1 to 4, that is colPartition1 to colPartition4.
                    for (int i = 1; i < 5; i++)
                    {
                        grdZone.Columns["colPartition" + i].Visible = true;
                    }
                    grdZone.Columns["colCommon"].Visible = true;
                    grdZone.Columns["colCamera"].Visible = true;
                    break;
                case eHLXPanelType.HLX40Panel:
                    grdZone.Columns["colSwingerTrips"].Visible = true;
                    grdZone.Columns["colCrossZone"].Visible = true;
                    grdZone.Columns["colCrossTime"].Visible = true;
                    grdZone.Columns["colAbortWindow"].Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Opens the cross-zone dialog for a clicked cross-zone cell and writes the chosen link
        /// into both rows.
        /// </summary>
        private void grdZone_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int crossZone = 0;
                // Clicks on the header row have RowIndex -1 and are ignored.
                if (e.RowIndex >= 0 && grdZone.Columns[e.ColumnIndex].Name == "colCrossZone")
                {
                    // Collects the 1-based numbers of zones whose cross-zone cell already holds a
                    // number.
                    List<int> list = new List<int>();
                    for (int i = 0; i < grdZone.Rows.Count; i++)
                    {
                        if (grdZone.Rows[i].Cells["colCrossZone"].Value != null && RegexHelper.IsNumeric(grdZone.Rows[i].Cells["colCrossZone"].Value.ToString()))
                        {
                            list.Add(i + 1);
                        }
                    }
                    if (grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                            && RegexHelper.IsNumeric(grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                    {
                        crossZone = int.Parse(grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        // The clicked zone's current partner is taken out of the list. For
                        // example, if zone 3 holds "7" and zone 7 holds 3, the list drops 7 and
                        // keeps 3.
                        list.Remove(crossZone);
                    }
                    frmCrossZone frmCrossZone = new frmCrossZone(e.RowIndex,
                                                                 grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, list);
                    if (frmCrossZone.ShowDialog() == DialogResult.OK)
                    {
                        // A dialog result of 0 or less empties the clicked cell.
                        grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frmCrossZone.CrossZone > 0
                                                                                  ? frmCrossZone.CrossZone.ToString(CultureInfo.InvariantCulture)
                                                                                  : "";

                        // The old partner's cell is emptied even when the same partner is chosen
                        // again; the line below sets it back.
                        if (crossZone != 0)
                        {
                            grdZone.Rows[crossZone - 1].Cells["colCrossZone"].Value = "";
                        }

                        if (frmCrossZone.CrossZone > 0)
                        {
                            // The partner row gets the clicked row's 1-based number. For example,
                            // picking 7 on row index 2 puts "7" in row 2 and 3 in row 6.
                            grdZone.Rows[frmCrossZone.CrossZone - 1].Cells["colCrossZone"].Value = e.RowIndex + 1;
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Also runs when OnShown writes cell values, because setting a cell value raises this
        /// event.
        /// </summary>
        private void grdZone_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grdZone.RowCount > 0)
                {
                    switch (grdZone.Columns[e.ColumnIndex].Name)
                    {
                        case "colSwingerTrips":
                            // SwingerTripsValid and CrossTimeValid signal a bad value by throwing,
                            // which sends control to the catch below.
                            _hlxZone40Infos[e.RowIndex].SwingerTripsValid(grdZone.Rows[e.RowIndex].Cells["colSwingerTrips"].Value.ToString());
                            break;
                        case "colCrossTime":
                            _hlxZone40Infos[e.RowIndex].CrossTimeValid(grdZone.Rows[e.RowIndex].Cells["colCrossTime"].Value.ToString());
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // The bad cell is selected and the error shown before the value is reset.
                grdZone.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                MessageBox.Show(exception.Message);
                switch (grdZone.Columns[e.ColumnIndex].Name)
                {
                    case "colSwingerTrips":
                        // The reset value comes from a new HlxZone40Info; setting it raises this
                        // event again, and that pass validates the default.
                        grdZone.Rows[e.RowIndex].Cells["colSwingerTrips"].Value = new HlxZone40Info().wSwingerTrips;
                        break;
                    case "colCrossTime":
                        grdZone.Rows[e.RowIndex].Cells["colCrossTime"].Value = new HlxZone40Info().wCrossTime;
                        break;
                }
            }

        }


    }
}
