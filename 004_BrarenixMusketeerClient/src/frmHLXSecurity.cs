/*
 * Edits one HLX alarm panel's security settings: general security, exit and entry delays, a
 * seven-day auto-arming table, the extended (ENCENELEC) event options and the sirens. The
 * constructor builds the grid rows for the panel's type. EntityToControls fetches the five setting
 * records from the server by the panel's ID and fills the controls. OkClick copies the controls
 * back into those same records and sends each one to the server before closing. The delay grid
 * works differently: its handler writes each accepted value straight into the delay record as it
 * is edited. Rows are tied to fields only by position, and combo items carry the stored enum or
 * number as their composite index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.CommonHelpers;



namespace Brarenix.Musketeer.Client
{
    public partial class frmHLXSecurity : frmBaseForm
    {
        #region members
        /// <summary>
        /// The panel being edited. Its ID keys every server fetch, its eHLXPanelType picks the
        /// delay rows and lists, and its Localization picks the languages.
        /// </summary>
        private readonly AbstractHlxPanelInfo _HlxPanelInfo;

        private AbstractHlxSecurityInfo _AbstractHlxSecurityInfo;
        /// <summary>
        /// Loaded in EntityToControls and written back in OkClick; it stays null until loading has
        /// run.
        /// </summary>
        private HlxGeneralSecurityInfo _HlxGeneralSecurityInfo;
        /// <summary>
        /// Receives the last valid duration parsed by grdAutoArming_CellValueChanged.
        /// </summary>
        private readonly HlxAutoArmingInfo _hlxAutoArmingInfo = new HlxAutoArmingInfo();

        /// <summary>
        /// The panel's seven auto-arming days (Sunday first), one per row of grdAutoArming.
        /// </summary>
        private HlxAutoArmingInfo[] _hlxAutoArmingInfos;

        /// <summary>
        /// Backs chkEnable, numEventFilterCounter and the ten rows of grdENCENELECSettings.
        /// </summary>
        private HlxExtendedOptionInfo _HlxExtendedOptionInfo;
        /// <summary>
        /// Both delay records start as new instances. EntityToControls replaces only the one
        /// matching the type the server returns, so the other keeps its defaults.
        /// </summary>
        private HlxDelays20Info _hlxDelays20Info = new HlxDelays20Info();
        private HlxDelays40Info _hlxDelays40Info = new HlxDelays40Info();

        
        /// <summary>
        /// Backs the controls in the Sirens group.
        /// </summary>
        private HlxSirensInfo _HlxSirensInfo;

        /// <summary>
        /// Shows only hours and minutes in the arm-time column; InitializeForm assigns it.
        /// </summary>
        readonly DataGridViewCellStyle _dataGridViewCellStyle;

        /// <summary>
        /// beg starts true and gates the CP01 clearing in chkStandardCP01_CheckedChanged; it is
        /// cleared once EntityToControls has shown the stored settings.
        /// </summary>
        private bool beg = true;
        #endregion

        #region C&D
        /// <summary>
        /// Takes the panel as a BaseEntityInfo and casts it to AbstractHlxPanelInfo, so passing any
        /// other entity type throws here.
        /// </summary>
        public frmHLXSecurity(BaseEntityInfo HlxPanelInfo)
            : base(true)
        {
            InitializeComponent();

            // Operators not authorized for networks can still view the settings, but they cannot
            // save or upload.
            if (Program.curOperator.Networks != eOperatorAuthorized.Authorized)
            {
                btnOk.Enabled = false;
                btnUpload.Enabled = false;
            }

            this._HlxPanelInfo = (AbstractHlxPanelInfo)HlxPanelInfo;
            // The style must exist before InitializeForm runs, because that method assigns it to
            // colArmTime.
            this._dataGridViewCellStyle = new DataGridViewCellStyle { Format = "HH:mm" };
            InitializeForm();   
        }

        #endregion


        /// <summary>
        /// Fills the combos whose lists come from enums, plus the arm-mode column. cmbLanguage and
        /// cmbSupervisionTime are not filled here; LanguageList and SupervisionTime build them
        /// during EntityToControls, because their lists depend on the panel.
        /// </summary>
        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();

                MainGuiHelper.CompositeStringsToCombo(cmbJammingDetection, MainHelper.BindToEnum("xmleJammingDetection"));
                MainGuiHelper.CompositeStringsToCombo(cmbNoActivityTimer, MainHelper.BindToEnum("xmleNoActivityTimer"));
                MainGuiHelper.CompositeStringsToCombo(cmbTroubleBeeps, MainHelper.BindToEnum("xmleTroubleBeeps"));
                MainGuiHelper.CompositeStringsToCombo(cmbBypassOption, MainHelper.BindToEnum("xmleBypassOption"));
                MainGuiHelper.CompositeStringsToCombo(cmbBacklightTime, MainHelper.BindToEnum("xmleBacklightTime"));
                MainGuiHelper.CompositeStringsToCombo(cmbPanicButton, MainHelper.BindToEnum("xmlePanicButton"));
                MainGuiHelper.CompositeStringsToCombo(cmbSirensMode, MainHelper.BindToEnum("xmleSirenMode"));
                MainGuiHelper.CompositeStringsToCombo(cmbWiredSirenRelayPolarity, MainHelper.BindToEnum("xmleSirenRelay"));
                
                MainGuiHelper.CompositeStringsToComboBoxColumn((DataGridViewComboBoxColumn)grdAutoArming.Columns["colArmMode"], MainGuiHelper.BindToArray("$BindToEnum$xmleArmMode"));

                // Alarm cancel offers 0 and 5 to 10 minutes. Each item's index is its ID, so the
                // value OkClick saves is the minute count itself: choosing "8" stores 8.
                MainGuiHelper.CompositeStringsToCombo(cmbAlarmCancelTime, MainHelper.BindToEntity(new List<BaseEntityInfo>
                                                                                    {
                                                                                        new BaseEntityInfo { ID = 0, tDesc = "0" }, 
                                                                                        new BaseEntityInfo { ID = 5, tDesc ="5" },
                                                                                        new BaseEntityInfo { ID = 6, tDesc ="6" },
                                                                                        new BaseEntityInfo { ID = 7, tDesc ="7" },
                                                                                        new BaseEntityInfo { ID = 8, tDesc ="8" },
                                                                                        new BaseEntityInfo { ID = 9, tDesc ="9" },
                                                                                        new BaseEntityInfo { ID = 10, tDesc ="10" },
                                                                                    }.ToArray(), 
                                                                                        "tDesc","ID"));
            }
            catch (Exception ex)
            {
                // Errors here are only logged, so a combo that failed to fill stays empty without
                // any message.
                RILCommonDebug.ErrorLog(ex);
            }
        }


        /// <summary>
        /// Builds the language list from the panel's localization letter. It offers the local
        /// language and English, with each item indexed by the value that OkClick saves into
        /// eLanguage.
        /// </summary>
        private void LanguageList()
            {
                List<CompositeString> compositeStrings = new List<CompositeString>();
                // Clears old items so that repeated calls do not duplicate entries.
                cmbLanguage.Items.Clear();

                // The letter matches in either case, and 'I' and 'T' both give Italian. For
                // example, 'r' yields Russian (11) and English (0), and choosing Russian saves 11.
                switch (_HlxPanelInfo.Localization)
                {
                    case 'I':
                    case 't':
                    case 'i':
                    case 'T':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strItalian, 5));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'R':
                    case 'r':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strRussian, 11));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'H':
                    case 'h':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strHebrew, 12));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'S':
                    case 's':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strSpanish, 1));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'P':
                    case 'p':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strPortuguese, 2));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'K':
                    case 'k':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strGreek, 3));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'G':
                    case 'g':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strGerman, 4));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    case 'C':
                    case 'c':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strChinese, 13));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    // 'N' is the only letter that offers three languages: French, Spanish and
                    // English.
                    case 'N':
                    case 'n':
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strFrench, 6));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strSpanish, 1));
                        compositeStrings.Add(new CompositeString(Shared.SharedResources.Resources.Strings.strEnglish, 0));
                        break;
                    // Any other letter lists every language in the enum and returns early,
                    // skipping the shared call below.
                    default: //show all
                        MainGuiHelper.CompositeStringsToCombo(cmbLanguage, MainHelper.BindToEnum("xmleHlxLanguage"));
                        return;
                }
                MainGuiHelper.CompositeStringsToCombo(cmbLanguage, compositeStrings);
            }

        /// <summary>
        /// Rebuilds the fixed rows of the grids. The row order set here is what EntityToControls
        /// and OkClick rely on when they address rows by index.
        /// </summary>
        private void InitializeForm()
        {
            // Clearing first keeps the row counts exact if this runs again.
            grdAutoArming.Rows.Clear();
            grdDelay.Rows.Clear();

            ((RILControlsEx.DateTimePickerColumn)grdAutoArming.Columns["colArmTime"]).Format = DateTimePickerFormat.Custom;
            // Together with the Custom picker format, the "HH:mm" cell style shows an arm time
            // such as 07:30 without its date.
            grdAutoArming.Columns["colArmTime"].DefaultCellStyle = _dataGridViewCellStyle;

            //Add Day rows
            MainGuiHelper.DataGridViewFillStringRows(new[] { Shared.SharedResources.Resources.Strings.strSunday ,
                                                             Shared.SharedResources.Resources.Strings.strMonday,
                                                             Shared.SharedResources.Resources.Strings.strTuesday,
                                                             Shared.SharedResources.Resources.Strings.strWednesday,
                                                             Shared.SharedResources.Resources.Strings.strThursday,
                                                             Shared.SharedResources.Resources.Strings.strFriday, 
                                                             Shared.SharedResources.Resources.Strings.strSaturday }, ref grdAutoArming, "colDay");
             //Add Delay rows
            switch (_HlxPanelInfo.eHLXPanelType)
            { 
                // An HLX20 gets an exit row plus four numbered entry rows. Row n (n ≥ 1) maps to
                // arrEntryDelay[n - 1] in grdDelay_CellValueChanged.
                case eHLXPanelType.HLX20:
                    MainGuiHelper.DataGridViewFillStringRows(new[] { Shared.SharedResources.Resources.Strings.strExit, 
                                                                     Shared.SharedResources.Resources.Strings.strEntry + " 1" ,
                                                                     Shared.SharedResources.Resources.Strings.strEntry + " 2",
                                                                     Shared.SharedResources.Resources.Strings.strEntry + " 3",
                                                                     Shared.SharedResources.Resources.Strings.strEntry + " 4" }, ref grdDelay, "colDescription");

                    // The partition number is used only for HLX20; loading and saving read or
                    // write iPartitionNumber only for that type.
                    numPartitionNumber.Visible = true;
                    lblPartitionNumber.Visible = true;
                    break;

                // An HLX40 has a single entry delay, so it gets just two rows. Other panel types
                // get no delay rows, which leaves the delay loops in EntityToControls with nothing
                // to fill.
                case eHLXPanelType.HLX40:
                    MainGuiHelper.DataGridViewFillStringRows(new[] { Shared.SharedResources.Resources.Strings.strExit, 
                                                                     Shared.SharedResources.Resources.Strings.strEntry }, ref grdDelay, "colDescription");
                    break;
            }

            
            grdENCENELECSettings.Rows.Clear();

            // These ten rows must stay in the order of the options array in EntityToControls and
            // of option(0) to option(9) in OkClick, which address them only by position.
            MainGuiHelper.DataGridViewFillStringRows(new[] { Shared.SharedResources.Resources.Strings.strAccessMemory, 
                                                             Shared.SharedResources.Resources.Strings.strAccessSystemStatus, 
                                                             Shared.SharedResources.Resources.Strings.strAccessArmInstant, 
                                                             Shared.SharedResources.Resources.Strings.strLowBattery, 
                                                             Shared.SharedResources.Resources.Strings.strPowerFail,
                                                             Shared.SharedResources.Resources.Strings.strTamper, 
                                                             Shared.SharedResources.Resources.Strings.strSupervision, 
                                                             Shared.SharedResources.Resources.Strings.strDailerFail, 
                                                             Shared.SharedResources.Resources.Strings.strLineFail, 
                                                             Shared.SharedResources.Resources.Strings.strPanic }, ref grdENCENELECSettings, "colOption");
        }

        /// <summary>
        /// Shows the panel's stored settings: its general security, delays, auto-arming days,
        /// extended options and sirens.
        /// </summary>
        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();
                // Every record below is fetched by this one panel ID.
                int id = _HlxPanelInfo.ID;
                _HlxGeneralSecurityInfo = frmServerRequest.HlxGeneralSecurity_GetHlxGeneralSecurityInfo(id);
                _HlxExtendedOptionInfo = frmServerRequest.HlxExtendedOption_GetHlxExtendedOptionInfo(id);
                _HlxSirensInfo = frmServerRequest.HlxSirens_GetHlxSirensInfo(id);
                _hlxAutoArmingInfos = frmServerRequest.HlxAutoArming_GetHlxAutoArmingInfos(id);
                HlxDelaysInfo delays = frmServerRequest.HlxDelays_GetHlxDelaysInfo(id);
                // The "as … ??" pair keeps the existing default instance when the returned delays
                // are of the other type. For example, an HLX40 result leaves _hlxDelays20Info as
                // it was.
                _hlxDelays20Info = delays as HlxDelays20Info ?? _hlxDelays20Info;
                _hlxDelays40Info = delays as HlxDelays40Info ?? _hlxDelays40Info;

                // The exit and entry checkboxes are loaded here; EntityToControls then fills the
                // delay and auto-arming grids before the general settings.
                chkRestartExit.Checked = _HlxGeneralSecurityInfo.bRestartExit;
                chkSilentExitEntry.Checked = _HlxGeneralSecurityInfo.bSilentExitEntry;
                // The Tag keeps the shown delay, which grdDelay_CellValueChanged restores on a wrong entry.
                List<byte> delayTimes = new List<byte> { delays.wExitDelay };
                // Builds the exit delay followed by the entry delays. For an HLX20 with exit 30
                // and entries 15, 20, 0, 0, the rows show 30, 15, 20, 0, 0. For an HLX40 the list
                // holds only exit and wEntryDelay.
                delayTimes.AddRange(delays is HlxDelays20Info ? _hlxDelays20Info.arrEntryDelay : new List<byte> { _hlxDelays40Info.wEntryDelay });
                // The loop stops at whichever is shorter, the values or the rows, so an entry list
                // longer than the four rows is cut off.
                for (int i = 0; i < delayTimes.Count && i < grdDelay.RowCount; i++)
                    grdDelay.Rows[i].Cells["colTime"].Tag = grdDelay.Rows[i].Cells["colTime"].Value = delayTimes[i];
                // Day i of the stored array fills row i, with Sunday first as InitializeForm adds
                // them. Arm mode is written as an int, and OkClick reads it back with
                // Convert.ToInt32.
                for (int i = 0; i < _hlxAutoArmingInfos.Length && i < grdAutoArming.RowCount; i++)
                {
                    grdAutoArming.Rows[i].Cells["colArmMode"].Value = (int)_hlxAutoArmingInfos[i].eArmMode;
                    grdAutoArming.Rows[i].Cells["colArmTime"].Value = _hlxAutoArmingInfos[i].dtArmTime;
                    grdAutoArming.Rows[i].Cells["colDuration"].Value = _hlxAutoArmingInfos[i].iArmDuration;
                }

                // The list must be rebuilt before the stored language is selected, because its
                // items depend on Localization.
                LanguageList();
                SelectItem(cmbLanguage, _HlxGeneralSecurityInfo.eLanguage);
                // Must precede SupervisionTime, which reads this checkbox to decide whether to
                // drop the first supervision item. The change event may also run; beg is still
                // true here, so it does not clear the CP01 values.
                chkStandardCP01.Checked = _HlxGeneralSecurityInfo.bStandardCPO1;
                // SupervisionTime resets the selection to index 0, so the stored value is selected
                // after it.
                SupervisionTime();
                SelectItem(cmbSupervisionTime, _HlxGeneralSecurityInfo.eSupervisionTime);
                SelectItem(cmbJammingDetection, _HlxGeneralSecurityInfo.eJammingDetection);
                SelectItem(cmbNoActivityTimer, _HlxGeneralSecurityInfo.eNoActivityTimer);
                SelectItem(cmbTroubleBeeps, _HlxGeneralSecurityInfo.eTroubleBeeps);
                SelectItem(cmbBypassOption, _HlxGeneralSecurityInfo.eBypassOption);
                SelectItem(cmbPanicButton, _HlxGeneralSecurityInfo.ePanicButton);
                SelectItem(cmbBacklightTime, _HlxGeneralSecurityInfo.eBacklightTime);
                // Selects by minute count; for example, a stored 7 picks the item "7".
                SelectItem(cmbAlarmCancelTime, _HlxGeneralSecurityInfo.iAlarmCancelMinutes);
                // NumericUpDown.Value throws on values outside its range (here 0–45, then 0–15 and
                // 0–8). Such a value ends loading in the catch below, and beg stays true.
                numAlarmAbortTime.Value = _HlxGeneralSecurityInfo.iAlarmAbortSeconds;
                numRecentToClose.Value = _HlxGeneralSecurityInfo.wRecentCloseTime;
                numSwingerShutdown.Value = _HlxGeneralSecurityInfo.wSwingerShutdownTime;
                txtDuressCode.Text = _HlxGeneralSecurityInfo.tDuressCode;
                // The partition number is read only for HLX20, matching the visibility set in
                // InitializeForm; its range is 1–4.
                if (_HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX20)
                    numPartitionNumber.Value = _HlxGeneralSecurityInfo.iPartitionNumber;

                chkPanelTamper.Checked = _HlxGeneralSecurityInfo.bPanelTamper;
                // Set before the counter and the option cells. If this change disables the section
                // and clears it, the stored values assigned next still appear.
                chkEnable.Checked = _HlxExtendedOptionInfo.bStandardCEN;
                // The counter accepts 0–10; a stored value outside that range throws and ends
                // loading in the catch.
                numEventFilterCounter.Value = _HlxExtendedOptionInfo.iEventFilterCount;
                // In the order of the rows that InitializeForm adds.
                bool[] options = { _HlxExtendedOptionInfo.bAccessMemory, _HlxExtendedOptionInfo.bAccessSystemStatus, _HlxExtendedOptionInfo.bAccessArmInstant,
                                   _HlxExtendedOptionInfo.bLowBattery, _HlxExtendedOptionInfo.bPowerFail, _HlxExtendedOptionInfo.bTamper, _HlxExtendedOptionInfo.bSupervision,
                                   _HlxExtendedOptionInfo.bDialerFail, _HlxExtendedOptionInfo.bLineFail, _HlxExtendedOptionInfo.bPanic };
                // There are ten options for the ten rows added in InitializeForm. If there were
                // fewer rows, the index would go out of range and end in the catch.
                for (int i = 0; i < options.Length; i++)
                    grdENCENELECSettings.Rows[i].Cells["colEnabled"].Value = options[i];
                chkWiredSiren.Checked = _HlxSirensInfo.bWiredSiren;
                chkInternalSiren.Checked = _HlxSirensInfo.bInternalSiren;
                SelectItem(cmbWiredSirenRelayPolarity, _HlxSirensInfo.eSirenRelay);
                SelectItem(cmbSirensMode, _HlxSirensInfo.eSirenMode);
                // A new panel's sirens hold 0 minutes, below the list's first (1).
                numSirenTime.Value = Math.Max(numSirenTime.Minimum, _HlxSirensInfo.iSirenMinutes);
                // Cleared only after every control has loaded. From then on, unchecking CP01
                // clears its related settings.
                beg = false;
            }
            catch (Exception ex)
            {
                // The controls keep whatever was filled before the failure, and the window stays
                // open.
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(Shared.SharedResources.Resources.Strings.strWrongConfiguration);
            }
        }

        /// <summary>
        /// Saves the settings shown (see EntityToControls), then closes. On an error the window
        /// stays open.
        /// </summary>
        protected override void OkClick()
        {
            // Copies the controls into the records loaded by EntityToControls, so it needs that
            // method to have succeeded. If loading failed, the null records throw here and the
            // catch shows the message.
            try
            {
                _HlxGeneralSecurityInfo.bRestartExit = chkRestartExit.Checked;
                _HlxGeneralSecurityInfo.bSilentExitEntry = chkSilentExitEntry.Checked;
                // Reads the grid back in row order into the same day objects that were loaded.
                for (int i = 0; i < _hlxAutoArmingInfos.Length && i < grdAutoArming.RowCount; i++)
                {
                    _hlxAutoArmingInfos[i].eArmMode = (eArmMode)Convert.ToInt32(grdAutoArming.Rows[i].Cells["colArmMode"].Value);
                    // Convert.ToDateTime also accepts a string cell value. A cell holding text
                    // that is not a date throws, and the save stops in the catch.
                    _hlxAutoArmingInfos[i].dtArmTime = Convert.ToDateTime(grdAutoArming.Rows[i].Cells["colArmTime"].Value);
                    _hlxAutoArmingInfos[i].iArmDuration = Convert.ToInt32(grdAutoArming.Rows[i].Cells["colDuration"].Value);
                }

                // Each combo goes back through SelectedItemIndex, so an empty list (for example
                // the supervision list on an HLX20) keeps the loaded value.
                _HlxGeneralSecurityInfo.eLanguage = (eHlxLanguage)SelectedItemIndex(cmbLanguage, _HlxGeneralSecurityInfo.eLanguage);
                _HlxGeneralSecurityInfo.bStandardCPO1 = chkStandardCP01.Checked;
                _HlxGeneralSecurityInfo.eSupervisionTime = (eSupervisionTime)SelectedItemIndex(cmbSupervisionTime, _HlxGeneralSecurityInfo.eSupervisionTime);
                _HlxGeneralSecurityInfo.eJammingDetection = (eJammingDetection)SelectedItemIndex(cmbJammingDetection, _HlxGeneralSecurityInfo.eJammingDetection);
                _HlxGeneralSecurityInfo.eNoActivityTimer = (eNoActivityTimer)SelectedItemIndex(cmbNoActivityTimer, _HlxGeneralSecurityInfo.eNoActivityTimer);
                _HlxGeneralSecurityInfo.eTroubleBeeps = (eTroubleBeeps)SelectedItemIndex(cmbTroubleBeeps, _HlxGeneralSecurityInfo.eTroubleBeeps);
                _HlxGeneralSecurityInfo.eBypassOption = (eBypassOption)SelectedItemIndex(cmbBypassOption, _HlxGeneralSecurityInfo.eBypassOption);
                _HlxGeneralSecurityInfo.ePanicButton = (ePanicButton)SelectedItemIndex(cmbPanicButton, _HlxGeneralSecurityInfo.ePanicButton);
                _HlxGeneralSecurityInfo.eBacklightTime = (eBacklightTime)SelectedItemIndex(cmbBacklightTime, _HlxGeneralSecurityInfo.eBacklightTime);
                // The item's index equals its minute count, so choosing "10" stores 10 in the
                // byte.
                _HlxGeneralSecurityInfo.iAlarmCancelMinutes = (byte)SelectedItemIndex(cmbAlarmCancelTime, _HlxGeneralSecurityInfo.iAlarmCancelMinutes);
                // The byte casts hold because each control's maximum (45, 15, 8) fits in a byte.
                _HlxGeneralSecurityInfo.iAlarmAbortSeconds = (byte)numAlarmAbortTime.Value;
                _HlxGeneralSecurityInfo.wRecentCloseTime = (byte)numRecentToClose.Value;
                _HlxGeneralSecurityInfo.wSwingerShutdownTime = (byte)numSwingerShutdown.Value;
                _HlxGeneralSecurityInfo.tDuressCode = txtDuressCode.Text;
                if (_HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX20)
                    _HlxGeneralSecurityInfo.iPartitionNumber = (int)numPartitionNumber.Value;

                _HlxGeneralSecurityInfo.bPanelTamper = chkPanelTamper.Checked;
                _HlxExtendedOptionInfo.bStandardCEN = chkEnable.Checked;
                _HlxExtendedOptionInfo.iEventFilterCount = (byte)numEventFilterCounter.Value;
                // A cell counts as on only when it holds a boxed true; a null or unset cell reads
                // as false.
                Func<int, bool> option = i => Equals(grdENCENELECSettings.Rows[i].Cells["colEnabled"].Value, true);
                _HlxExtendedOptionInfo.bAccessMemory = option(0);
                _HlxExtendedOptionInfo.bAccessSystemStatus = option(1);
                _HlxExtendedOptionInfo.bAccessArmInstant = option(2);
                _HlxExtendedOptionInfo.bLowBattery = option(3);
                _HlxExtendedOptionInfo.bPowerFail = option(4);
                _HlxExtendedOptionInfo.bTamper = option(5);
                _HlxExtendedOptionInfo.bSupervision = option(6);
                _HlxExtendedOptionInfo.bDialerFail = option(7);
                _HlxExtendedOptionInfo.bLineFail = option(8);
                _HlxExtendedOptionInfo.bPanic = option(9);
                _HlxSirensInfo.bWiredSiren = chkWiredSiren.Checked;
                _HlxSirensInfo.bInternalSiren = chkInternalSiren.Checked;
                _HlxSirensInfo.eSirenRelay = (eSirenRelay)SelectedItemIndex(cmbWiredSirenRelayPolarity, _HlxSirensInfo.eSirenRelay);
                _HlxSirensInfo.eSirenMode = (eSirenMode)SelectedItemIndex(cmbSirensMode, _HlxSirensInfo.eSirenMode);
                _HlxSirensInfo.iSirenMinutes = (byte)numSirenTime.Value;

                // Each record is sent in turn. If a later call throws, the earlier updates have
                // already run, and the window stays open through the catch.
                frmServerRequest.HlxGeneralSecurity_UpdateHlxGeneralSecurityInfo(_HlxGeneralSecurityInfo);
                // The delay record to send is chosen by the panel's type, not by the type the
                // server returned when loading.
                frmServerRequest.HlxDelays_UpdateHlxDelaysInfo(_HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX20 ? _hlxDelays20Info : _hlxDelays40Info);
                frmServerRequest.HlxAutoArming_UpdateHlxAutoArmingInfos(_hlxAutoArmingInfos);
                frmServerRequest.HlxExtendedOption_UpdateHlxExtendedOptionInfo(_HlxExtendedOptionInfo);
                frmServerRequest.HlxSirens_UpdateHlxSirensInfo(_HlxSirensInfo);
                MainHelper.MessageEdit(_HlxPanelInfo.tDesc, Text, "Security");
                // Closes only after all five updates and the edit message have completed without
                // an exception.
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                // Appends the exception text to the configuration message so the user sees why the
                // save failed.
                MessageBox.Show(Shared.SharedResources.Resources.Strings.strWrongConfiguration + " " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the combo's item whose index is the value (an enum's value, a number).
        /// </summary>
        private static void SelectItem(ComboBox combo, IConvertible value)
        {
            // Converts the enum or number with the invariant culture, then asks the helper for the
            // list position whose composite index matches. In cmbAlarmCancelTime (0, 5, 6, …, 10),
            // a stored 7 gives position 3.
            combo.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(combo, value.ToInt32(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The index of the combo's selected item; the current value when the combo has none (a
        /// list that the panel's type leaves empty).
        /// </summary>
        private static int SelectedItemIndex(ComboBox combo, IConvertible current)
        {
            // The "as" cast yields null both when nothing is selected and when the item is not a
            // CompositeString, and either case falls back to the current value.
            CompositeString item = combo.SelectedItem as CompositeString;
            return item != null ? item.Index : current.ToInt32(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns the extended options on or off. Only disabling changes values: it zeroes the
        /// counter and unchecks every row, while re-enabling leaves them at zero and unchecked.
        /// </summary>
        private void ENCENELECSettingsEnable(bool bEn)
        {
            if (!bEn)
            {
                // Values are reset before the controls are disabled, so a disabled section always
                // saves as all-off in OkClick.
                numEventFilterCounter.Value = 0;
                for (int i = 0; i < grdENCENELECSettings.Rows.Count; i++)
                    grdENCENELECSettings.Rows[i].Cells["colEnabled"].Value = false;
            }

            numEventFilterCounter.Enabled = bEn;
            grdENCENELECSettings.Enabled = bEn;
        }

        /// <summary>
        /// Rebuilds the supervision list for HLX40 panels only. Other types leave the list
        /// untouched, so after loading it stays empty and saving keeps the stored value.
        /// </summary>
        private void SupervisionTime()
        {
            if (_HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX40)
            {
                cmbSupervisionTime.Items.Clear();
                MainGuiHelper.CompositeStringsToCombo(cmbSupervisionTime, MainHelper.BindToEnum("xmleSupervisionTime"));

                // The first enum item is removed when the panel lacks CP01 or the standard is
                // unchecked. With CP01 checked on a CP01 panel, the full list remains.
                if (!((HLX40PanelInfo)_HlxPanelInfo).bWithCP01 || !chkStandardCP01.Checked)
                    cmbSupervisionTime.Items.RemoveAt(0);

                // The selection always returns to the first remaining item, so callers that need
                // the stored value must select it afterwards.
                cmbSupervisionTime.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Validates the duration column as it changes; the other columns pass through unchecked.
        /// </summary>
        private void grdAutoArming_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // An empty grid has nothing to validate.
                if (grdAutoArming.RowCount <= 0)
                    return;

                // Non-numeric text becomes 0, and text longer than four characters is cut to its
                // first four, e.g. "12345" becomes "1234". That reassignment raises this event
                // again, and on that pass the value is parsed. A null value throws on ToString and
                // ends in the catch.
                if (grdAutoArming.Columns[e.ColumnIndex].Name == "colDuration")
                {
                    //test if it is a number
                    if (!RegexHelper.IsNumeric(grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                        grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    else if (grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 4)//validate size: max 4 digits
                        grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Substring(0, 4);
                    else
                        _hlxAutoArmingInfo.iArmDuration = int.Parse(grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                // Switches to the tab holding the grid and selects the failing cell before showing
                // the error, then resets the cell to 0.
                tbSecur.SelectedTab = (TabPage)grdAutoArming.Parent;
                grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                MessageBox.Show(ex.Message);
                grdAutoArming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
            }
        }

        /// <summary>
        /// Accepts a delay of 0–255 and writes it into the delay record for the panel's type. A
        /// rejected value restores the cell's Tag, which EntityToControls sets to the loaded delay.
        /// </summary>
        private void grdDelay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // An empty grid has nothing to validate.
                if (grdDelay.RowCount <= 0)
                    return;

                // Only the time column is editable, so other columns are ignored.
                if (grdDelay.Columns[e.ColumnIndex].Name != "colTime")
                    return;

                // Rejects non-numeric text and values above 255. For example, "300" parses as 300
                // and is restored to the Tag. An empty (null) cell skips the first test, throws in
                // ToString, and is restored by the catch.
                if ((grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && !RegexHelper.IsNumeric(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())) || short.Parse(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) > 255)
                {
                    // Tag is set only when loading, so a rejected entry returns to the loaded
                    // delay, not the last accepted one. This assignment raises the event again,
                    // and the restored byte then passes.
                    grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                }
                else 
                    switch (_HlxPanelInfo.eHLXPanelType)
                    { 
                        // For example, editing row 3 ("Entry 3") to 45 sets arrEntryDelay[2] to
                        // 45. Rows past the list's length are ignored.
                        case eHLXPanelType.HLX20: 
                        {
                            // Row 0 is exit; the rows after it are the entry delays, as many
                            // as the delay info holds.
                            if (e.RowIndex == 0)
                                _hlxDelays20Info.wExitDelay = byte.Parse(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            else if (e.RowIndex <= _hlxDelays20Info.arrEntryDelay.Count)
                                _hlxDelays20Info.arrEntryDelay[e.RowIndex - 1] = byte.Parse(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            break;                        
                        }

                        case eHLXPanelType.HLX40:
                        {
                            // Row 0 is the exit delay and row 1 the single entry delay; any other
                            // row index changes nothing.
                            switch (e.RowIndex)
                            {
                                case 0:
                                    _hlxDelays40Info.wExitDelay = byte.Parse(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                                    break;
                                case 1:
                                    _hlxDelays40Info.wEntryDelay = byte.Parse(grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                                    break;
                            }
                            break;
                        }
                    }
            }
            catch (Exception ex)
            {
                // Switches to the grid's tab and selects the cell so the user sees which value
                // failed, then restores the loaded delay from the Tag.
                tbSecur.SelectedTab = (TabPage)grdDelay.Parent;
                grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                MessageBox.Show(ex.Message);
                grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = grdDelay.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
            }
        }       

        private void txtDuressCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Numeric input is kept as typed, so leading zeros stay. Non-numeric input clears
                // the box. Setting Text here raises TextChanged again, but the second pass
                // produces the same string.
                txtDuressCode.Text = (!RegexHelper.IsNumeric(txtDuressCode.Text)) ? "" : txtDuressCode.Text;   
            }
            catch
            {
                // Any exception from the check clears the box.
                txtDuressCode.Text = "";
            }
        }

        /// <summary>
        /// Copies the duress code into the record as soon as the box loses focus, ahead of OkClick,
        /// which copies it again.
        /// </summary>
        private void txtDuressCode_LostFocus(object sender, EventArgs e)
        {
            try
            {
                _HlxGeneralSecurityInfo.tDuressCode = txtDuressCode.Text;
            }
            catch (Exception ex)
            {
                // On failure it clears the box, brings the General Settings tab forward and
                // refocuses the box before showing the error.
                txtDuressCode.Text = "";
                tbSecur.SelectedTab = tabGeneralSettings;
                txtDuressCode.Focus();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enables or disables the extended options to match the checkbox; unchecking clears them.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            ENCENELECSettingsEnable(chkEnable.Checked);            
        }

        /// <summary>
        /// Unchecking the CP01 standard on an HLX40 with CP01, after loading, clears the CP01
        /// options and zeroes both CP01 timers. In every case it then rebuilds the supervision
        /// list.
        /// </summary>
        private void chkStandardCP01_CheckedChanged(object sender, EventArgs e)
        {
            // While beg is true (during loading), the clearing is skipped. The supervision list
            // below is still rebuilt.
            if (!beg) 
                if (_HlxPanelInfo.eHLXPanelType == eHLXPanelType.HLX40 && ((HLX40PanelInfo)_HlxPanelInfo).bWithCP01 && !chkStandardCP01.Checked)
                {
                    //if unchecked CP01, unchecked all grdGeneralSettingOptCP01 and set numSwingerShutdown & numRecentToClose to 0
                    for (int i = 0; i < grdGeneralSettingOptCP01.RowCount; i++)
                        grdGeneralSettingOptCP01.Rows[i].Cells["colCheckCP01"].Value = false;
                    // Zero is within both controls' ranges (0–8 and 0–15), so these assignments
                    // cannot throw.
                    numSwingerShutdown.Value = 0;
                    numRecentToClose.Value = 0;
                }
            // Runs on every change, so the first supervision item appears or disappears with the
            // checkbox, and the selection resets to the first item.
            SupervisionTime();
        }
    }
}
