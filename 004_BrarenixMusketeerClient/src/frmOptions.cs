/*
 * Implements the options dialog: it loads highlight colours, general and run settings,
 * user-defined fields, the periodic user-data import, company details and email notification
 * settings into tabbed controls, then writes them back when OK is pressed. Loading happens once in
 * the constructor through InitializeForm, which reads server records through frmServerRequest and
 * copies values from the main form's shared _runInfo. btnOK_Click validates first, then runs the
 * TimeKeeper step, which can stop the whole save. It then calls each Save method in turn, several
 * of which change _runInfo in place. Finally it writes _runInfo back for this computer and
 * refreshes the main form's events view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Reporting.Data;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Tabbed settings dialog; each tab has a Populate method run at construction and a Save method
    /// run from btnOK_Click.
    /// </summary>
    public sealed class frmOptions : LocalizableForm
    {
        /// <summary>
        /// Foreground colour shown in the known-user combo when its selected item has index 1, in
        /// place of the stored colour.
        /// </summary>
        readonly Color _defColor = SystemColors.ControlText;

        /// <summary>
        /// Holds the LPR server record; PopulateLprServer creates it, the LPR path handlers write
        /// MonitorPath into it, and SaveLpr sends it to the server.
        /// </summary>
        IModule _OptionModule;
        /// <summary>
        /// A last-action date whose year is at or below this counts as "never run": the last-import
        /// box stays empty, and the first save stamps the current time.
        /// </summary>
        private const int MIN_YEAR = 2001;
        /// <summary>
        /// Loaded in InitializeForm before PopulateHighlight reads it; SaveHighlight changes this
        /// same object and hands it to the main form.
        /// </summary>
        ColorInfo _colorInfo;
        /// <summary>
        /// The user fields as fetched at load; SaveUserFields compares the grid against this array
        /// to find which fields were deleted.
        /// </summary>
        UserFieldInfo[] _userFieldInfos;
        /// <summary>
        /// Import-user-data action record; SaveExtraAction compares it with the controls so it only
        /// writes when the path or period changed.
        /// </summary>
        private ExtraActionInfo _extraActionInfo;
        /// <summary>
        /// Company record as loaded; SaveCompany compares it with the text boxes and the hours
        /// limit to skip writes when nothing changed.
        /// </summary>
        private CompanyDetailsInfo _companyDetailsInfo;
        /// <summary>
        /// Set to the result of the manual TimeKeeper import; when true, SaveTimeKeeper does not
        /// prompt to create the database again.
        /// </summary>
        private bool _bImportTKDatabase;

        private IContainer components = null;

        private Button btnOK;
        private Button btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private TabPage tabUserFields;
        private GroupBox grpDefaultTime;
        public Label lblUntilTime;
        private DateTimePicker dtUntilTime;
        private DateTimePicker dtFromTime;
        public Label lblFromTime;
        private DataGridView grdUserFields;
        private DataGridViewComboBoxColumn colType;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewButtonColumn colList;
        private CheckBox checkBox1;
        private NumericUpDown numericUpDown1;
        private Button button1;
        private TabPage tabGeneral;
        private GroupBox grpEvents;
        public Label lblKnownKey;
        public Label lblHighlightUserUnknown;
        private Button btnHighlightUserKnown;
        public ComboBox cmbHighlightUserKnown;
        private Button btnHighlightUserUnknown;
        private GroupBox grpLanguage;
        public ComboBox cmbLanguage;
        private GroupBox grpStatus;
        private Button btnHighlightPanelNotResponding;
        public Label lblHighlightPanelNotResponding;
        private Button btnHighlightNetworkFailed;
        public Label lblHighlightNetworkFailed;
        private GroupBox grpSystemEvents;
        private CheckBox chkShowdownloadSucceed;
        private TabControl tabOption;
        private TabPage tabLprPage;
        private GroupBox grpUserPhoto;
        private Button btnExport;
        private RadioButton rdbFiles;
        private RadioButton rdbDb;
        private CheckBox chkHideForeign;
        private TabPage tabCustomOptions;
        private GroupBox grpImportUserData;
        private Button btnBrowseCustomOperation;
        private Label lblLocation;
        private TextBox lblLocationTexFile;
        public Label lblImportPeriod;
        private Label lblLastImport;
        private TextBox txtLastImport;
        public NumericUpDown numImportHours;
        public Label lblExportHours;
        public Label lblMeans;
        private CheckBox chkPanelsCommunicationProblems;
        private TabPage tabPage1;
        private GroupBox grpCompany;
        public Label lblAddress;
        public Label lblCompany;
        public TextBox txtCompany;
        public TextBox txtAddress;
        private GroupBox grpTimeKeeper;
        private GroupBox grpTimeKeeperImport;
        private CheckBox chkShareTimeKeeper;
        public Label lblTimeKeeperImport;
        private Button btnImportTimeKeeper;
        private GroupBox grpCardsPresentation;
        private CheckBox chkHEXA;
        private GroupBox grpLprConfiguration;
        private Label lblConfig;
        private Label lblRecognitionData;
        private TextBox txtConfigurationPath;
        private TextBox txtRecognitionPath;
        private Button btnLprConfig;
        private CheckBox chkPopupOnLostPanel;
        private GroupBox grpImmediateDateLimit;
        private Label lblImmesiateHours;
        private Label lblImmediateDate;
        private NumericUpDown numImmediateHours;
        private TabPage tabEmailNotifications;
        private CheckBox chkEmailNotificationsEnabled;
        private GroupBox grpEmailEvents;
        private Label lblSelectedUsers;
        private CheckBox chkAccessDeniedSelectedUser;
        private CheckBox chkAccessGrantedSelectedUser;
        private CheckBox chkAccessDeniedAnyUser;
        private CheckBox chkAccessGrantedAnyUser;
        private CheckBox chkPanelIssues;
        private CheckBox chkAlarms;
        private GroupBox grpEmailRecipients;
        public TextBox txtRecipients;

        /// <summary>
        /// Clean resources when done.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the LPR server record, or creates and stores a default one when the server returns
        /// none, then shows its two paths.
        /// </summary>
        private void PopulateLprServer()
        {
            if (_OptionModule == null) { _OptionModule = new MainOptionModule(); }

            _OptionModule.LprServerInfo = frmServerRequest.LprServer_GetLprServer();

            // No record exists yet: build defaults under the common and per-user application data
            // folders.
            if (_OptionModule.LprServerInfo == null)
            {
                //Default Values
                string path1 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                               @"\Brarenix Security Products\VallaFen License Plate Recognition\DVRLPR.config";
                string path2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                               @"\AxTrax\Data\PlateData.txt";

                _OptionModule.LprServerInfo = new LPRServerInfo
                {
                    DataPlatePath = path2,
                    MonitorPath = path1,
                };
                // The inserted record's ID is kept so that a later SaveLpr update targets this
                // same row.
                _OptionModule.LprServerInfo.ID = frmServerRequest.LPRServer_InsertLPRServer(_OptionModule.LprServerInfo);
            }
            txtRecognitionPath.Text = _OptionModule.LprServerInfo.DataPlatePath;
            txtConfigurationPath.Text = _OptionModule.LprServerInfo.MonitorPath;
        }

        /// <summary>
        /// Pushes the current LPR record to the server only when the path text is non-empty;
        /// exceptions are logged, not shown.
        /// </summary>
        private void SaveLpr()
        {
            try
            {
                if (txtRecognitionPath.Text != String.Empty && txtRecognitionPath.Text != String.Empty)
                {
                    frmServerRequest.LPRServer_UpdateLPRServer(_OptionModule.LprServerInfo);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Requires _OptionModule and its LprServerInfo to exist, which means PopulateLprServer
        /// must already have run.
        /// </summary>
        private void txtConfigurationPath_TextChanged(object sender, EventArgs e)
        {
            _OptionModule.LprServerInfo.MonitorPath = txtConfigurationPath.Text;
        }

        private void btnLprConfig_Click(object sender, EventArgs e)
        {
            var folderBrowser = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                RootFolder = Environment.SpecialFolder.MyComputer
            };
            // Cancelling the folder dialog leaves both the text box and the record unchanged.
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtConfigurationPath.Text = folderBrowser.SelectedPath;
                _OptionModule.LprServerInfo.MonitorPath = folderBrowser.SelectedPath;
            }
        }

        private void tabLprPage_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds a fresh option module and shows its paths; the empty catch means the result is
        /// null if construction throws, and a module with unset text boxes if the later lines
        /// throw.
        /// </summary>
        private IModule InitOptionModule()
        {
            IModule optionModule = null;
            try
            {
                optionModule = new MainOptionModule();
                txtRecognitionPath.Text = optionModule.LprServerInfo.DataPlatePath;
                txtConfigurationPath.Text = optionModule.LprServerInfo.MonitorPath;
            }
            catch { }
            return optionModule;
        }
        
        /// <summary>
        /// Shows the stored highlight colours. The colour labels' ForeColor serves as the only
        /// place the chosen colour is kept until SaveHighlight reads it back.
        /// </summary>
        private void PopulateHighlight()
        {
            try
            {
                // Fills the combo with composite strings from the enum; each item carries the enum
                // value as its Index.
                MainGuiHelper.CompositeStringsToCombo(cmbHighlightUserKnown,
                                                      MainHelper.BindToEnum("xmleUserKnownColor"),
                                                      null);
                // Selects the item whose Index equals the stored known-user mode, rather than
                // relying on list position.
                cmbHighlightUserKnown.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbHighlightUserKnown,
                                              (int) _colorInfo.eUserKnown);
                // Mode index 1 shows the default colour and disables the colour picker; any other
                // mode shows the stored colour. This is the same rule
                // cmbHighlightUserKnown_SelectedIndexChanged applies.
                cmbHighlightUserKnown.ForeColor = ((CompositeString)cmbHighlightUserKnown.SelectedItem).Index == 1
                                                      ?  _defColor
                                                      : _colorInfo.cUserKnownColor;
                btnHighlightUserKnown.Enabled = !(((CompositeString)cmbHighlightUserKnown.SelectedItem).Index == 1);
                lblHighlightUserUnknown.ForeColor = _colorInfo.cUserUnknownColor;
                lblHighlightPanelNotResponding.ForeColor = _colorInfo.cPanelFailedColor;
                lblHighlightNetworkFailed.ForeColor = _colorInfo.cNetworkFailedColor;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Copies general flags and the language from the main form's shared _runInfo into the
        /// General tab.
        /// </summary>
        private void PopulateGeneral()
        {
            try
            {
                chkShowdownloadSucceed.Checked = Program.frmMainObj._runInfo.bShowdownloadSucceed;
                chkHideForeign.Checked = Program.frmMainObj._runInfo.bHideForeignMessages;
                chkPanelsCommunicationProblems.Checked = Program.frmMainObj._runInfo.bSavePanelFailedMessages;
                chkPopupOnLostPanel.Visible = true;
                chkPopupOnLostPanel.Checked = Program.frmMainObj._runInfo.bPopupOnCommunicationLost; 
                // Clears the list first so that refilling cannot leave duplicate language entries.
                cmbLanguage.Items.Clear();
                MainGuiHelper.CompositeStringsToCombo(cmbLanguage,
                                                      MainHelper.BindToEnum("xmleLanguage"),
                                                      null);
                cmbLanguage.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbLanguage,
                                              (int) Program.frmMainObj._runInfo.iLanguage);
                chkHEXA.Checked = Program.frmMainObj._runInfo.bHEXACardsPresentation;
                

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Reads the colours back from the controls' ForeColor. When the known-user mode is index 1
        /// the combo shows _defColor, so that value is what gets stored as cUserKnownColor.
        /// </summary>
        private void SaveHighlight()
        {
            try
            {
                _colorInfo.cUserKnownColor = cmbHighlightUserKnown.ForeColor;
                _colorInfo.cUserUnknownColor = lblHighlightUserUnknown.ForeColor;
                _colorInfo.eUserKnown =
                    (eUserKnownColor) ((CompositeString) cmbHighlightUserKnown.SelectedItem).Index;
                _colorInfo.cPanelFailedColor = lblHighlightPanelNotResponding.ForeColor;
                _colorInfo.cNetworkFailedColor = lblHighlightNetworkFailed.ForeColor;
                // Hands the main form the updated object so it uses the new colours straight away,
                // then persists it.
                Program.frmMainObj.colorInfo = _colorInfo;
                frmServerRequest.Color_UpdateColor(_colorInfo);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Only changes the shared _runInfo in memory; btnOK_Click persists it later through
        /// Run_UpdateRun.
        /// </summary>
        private void SaveGeneral()
        {
            try
            {
                Program.frmMainObj._runInfo.bShowdownloadSucceed = chkShowdownloadSucceed.Checked;
                Program.frmMainObj._runInfo.bHideForeignMessages = chkHideForeign.Checked;
                Program.frmMainObj._runInfo.bSavePanelFailedMessages = chkPanelsCommunicationProblems.Checked;
                Program.frmMainObj._runInfo.bPopupOnCommunicationLost = chkPopupOnLostPanel.Checked;
                // The selected item's composite Index is the eLanguage value, as set up in
                // PopulateGeneral.
                Program.frmMainObj._runInfo.iLanguage = (eLanguage) ((CompositeString) cmbLanguage.SelectedItem).Index;
                Program.frmMainObj._runInfo.bHEXACardsPresentation = chkHEXA.Checked;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// The label is copied into a Control-typed local because a ref argument must match the
        /// parameter type exactly; the helper edits the control's colour through it.
        /// </summary>
        private void btnHighlightNetworkFailed_Click(object sender, EventArgs e)
        {
            Control lblHighlightNetworkFailedCtrl = lblHighlightNetworkFailed;
            MainGuiHelper.ColorForControl(ref lblHighlightNetworkFailedCtrl);
        }

        private void btnHighlightPanelNotResponding_Click(object sender, EventArgs e)
        {
            Control lblHighlightPanelNotRespondingCtrl = lblHighlightPanelNotResponding;
            MainGuiHelper.ColorForControl(ref lblHighlightPanelNotRespondingCtrl);
        }

        private void btnHighlightUserKnown_Click(object sender, EventArgs e)
        {
            Control cmbHighlightUserKnownCtrl = cmbHighlightUserKnown;
            MainGuiHelper.ColorForControl(ref cmbHighlightUserKnownCtrl);
        }

        private void btnHighlightUserUnknown_Click(object sender, EventArgs e)
        {
            Control lblHighlightUserUnknownCtrl = lblHighlightUserUnknown;
            MainGuiHelper.ColorForControl(ref lblHighlightUserUnknownCtrl);
        }

        /// <summary>
        /// Keeps the known-user colour and the picker's enabled state in step with the chosen mode
        /// while the dialog is open.
        /// </summary>
        private void cmbHighlightUserKnown_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbHighlightUserKnown.ForeColor = ((CompositeString)cmbHighlightUserKnown.SelectedItem).Index == 1
                                              ? _defColor
                                              : _colorInfo.cUserKnownColor;
            btnHighlightUserKnown.Enabled = !(((CompositeString)cmbHighlightUserKnown.SelectedItem).Index == 1);
        }

        /// <summary>
        /// Fills the user-field grid. Each existing field's row keeps its entity in Row.Tag so
        /// SaveUserFields can tell stored rows from new ones, and its type cell is made read-only
        /// so an existing field's type cannot change.
        /// </summary>
        private void PopulateUserFields()
        {
            try
            {
                MainGuiHelper.CompositeStringsToComboBoxColumn((DataGridViewComboBoxColumn) grdUserFields.Columns["colType"],
                                                               MainHelper.BindToEnum("xmleUserFields"),
                                                               null);
                _userFieldInfos = frmServerRequest.UserField_GetUserFields();
                if (_userFieldInfos.Length != 0)
                {
                    // Rows.Add(n) appends n blank rows ahead of the new-row placeholder, so row i
                    // matches _userFieldInfos[i].
                    grdUserFields.Rows.Add(_userFieldInfos.Length);
                    for (int i = 0; i < _userFieldInfos.Length; i++)
                    {
                        grdUserFields.Rows[i].Cells["colType"].Value = (int) _userFieldInfos[i].eUserFieldType;
                        grdUserFields.Rows[i].Cells["colDescription"].Value = _userFieldInfos[i].tDesc;
                        grdUserFields.Rows[i].Cells["colType"].ReadOnly = true;
                        grdUserFields.Rows[i].Tag = _userFieldInfos[i];
                        // Only list-type fields get the edit-list caption on their button cell.
                        if (_userFieldInfos[i].eUserFieldType == eUserFields.List)
                        {
                            grdUserFields.Rows[i].Cells["colList"].Value = Strings.strEditList;
                        }
                    }
                }
                // With adding allowed, the last row is the placeholder; giving it type 0 supplies
                // a default type for a field the user starts typing.
                if (grdUserFields.AllowUserToAddRows)
                {
                    grdUserFields.Rows[grdUserFields.Rows.Count - 1].Cells["colType"].Value = 0;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Copies default times and the photo storage choice from _runInfo, and the TimeKeeper flag
        /// from Program.
        /// </summary>
        private void PopulateRun()
        {
            try
            {
                dtFromTime.Value = Program.frmMainObj._runInfo.dtValidFromTime;
                dtUntilTime.Value = Program.frmMainObj._runInfo.dtValidUntilTime;
                // Checking rdbFiles unchecks rdbDb through radio grouping, and their
                // CheckedChanged handlers set btnExport's enabled state to match.
                rdbFiles.Checked = Program.frmMainObj._runInfo.bExternalPhotos;
                // Setting this to true fires chkShareTimeKeeper_CheckedChanged; because
                // Program.TimeKeeper is then true and the box is checked, no password prompt
                // appears and the import group is enabled.
                chkShareTimeKeeper.Checked = Program.TimeKeeper;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Writes default times and photo mode into _runInfo; the TimeKeeper checkbox is not
        /// handled here but by SaveTimeKeeper.
        /// </summary>
        private void SaveRun()
        {
            try
            {
                Program.frmMainObj._runInfo.dtValidFromTime = dtFromTime.Value;
                Program.frmMainObj._runInfo.dtValidUntilTime = dtUntilTime.Value;
                Program.frmMainObj._runInfo.bExternalPhotos = rdbFiles.Checked;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Checks the field count and that every row except the last has both a type (cell 0) and a
        /// description (cell 1). On the first gap it switches to the tab, selects the empty cell
        /// and returns false. Exceptions are logged and the result is true.
        /// </summary>
        private bool ValidateUserField()
        {
            try
            {
                // RowCount includes the new-row placeholder, so 17 rows means 16 real fields plus
                // the placeholder.
                if (grdUserFields.RowCount > 17)
                {
                    MessageBox.Show(Strings.strCantAddMoreThen + " 16 " + Strings.strFields);
                    return false;
                }
                for (int i = 0; i < grdUserFields.Rows.Count - 1; i++)
                {
                    if (grdUserFields.Rows[i].Cells[1].Value == null || grdUserFields.Rows[i].Cells[0].Value == null)
                    {
                        tabOption.SelectedTab = tabUserFields;
                        if (grdUserFields.Rows[i].Cells[1].Value == null)
                        {
                            grdUserFields.Rows[i].Cells[1].Selected = true;
                        }
                        else if (grdUserFields.Rows[i].Cells[0].Value == null)
                        {
                            grdUserFields.Rows[i].Cells[0].Selected = true;
                        }
                        MessageBox.Show(Strings.strCantBeEnpty);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return true;
        }

        /// <summary>
        /// Sorts grid rows into new, updated and deleted fields and sends all three in one mass
        /// update. Example: loaded IDs 3, 5 and 7, the row for 5 removed and one row added gives
        /// new = [added], update = [3, 7], delete = [5].
        /// </summary>
        private void SaveUserFields()
        {
            try
            {
                // A single row is just the placeholder, meaning the user removed every field, so
                // all fields are deleted.
                if (grdUserFields.Rows.Count == 1)
                {
                    frmServerRequest.UserField_DeleteUserFields();
                    return;
                }
                // Every loaded field starts out as a deletion candidate keyed by ID; rows still
                // present remove themselves from the dictionary below.
                Dictionary<int, BaseEntityInfo> dicUserField =
                    MainHelper.ArrayBaseEntitesToDictionary(_userFieldInfos.Cast<BaseEntityInfo>().ToArray());
                var userFieldInfoUpdateList = new List<UserFieldInfo>();
                var userFieldInfoNewList = new List<UserFieldInfo>();
                // The loop stops at the first new-row placeholder, so the placeholder is never
                // saved.
                for (int i = 0; i < grdUserFields.Rows.Count && !grdUserFields.Rows[i].IsNewRow; i++)
                {
                    UserFieldInfo userFieldInfo;
                    if (grdUserFields.Rows[i].Tag == null)
                    {
                        userFieldInfo = new UserFieldInfo
                        {
                            FieldList = new UserFieldListInfo[0],
                            eUserFieldType = (eUserFields)grdUserFields.Rows[i].Cells["colType"].Value
                        };
                    }
                    else
                    {
                        userFieldInfo = (UserFieldInfo)grdUserFields.Rows[i].Tag;
                    }
                    // Concatenating with "" turns a null cell value into an empty description.
                    userFieldInfo.tDesc = "" + grdUserFields.Rows[i].Cells["colDescription"].Value;
                    // List items for rows with no entity yet are staged in the type cell's Tag by
                    // grdUserFields_CellClick and are picked up here.
                    if ((eUserFields)grdUserFields.Rows[i].Cells["colType"].Value == eUserFields.List &&
                        grdUserFields.Rows[i].Cells[0].Tag != null)
                    {
                        userFieldInfo.FieldList = (UserFieldListInfo[]) grdUserFields.Rows[i].Cells[0].Tag;
                    }
                    if (grdUserFields.Rows[i].Tag == null)
                    {
                        userFieldInfoNewList.Add(userFieldInfo);
                    }
                    else
                    {
                        userFieldInfoUpdateList.Add(userFieldInfo);
                        dicUserField.Remove(userFieldInfo.ID);
                    }
                }

                frmServerRequest.UserField_MassUpdateUserFields(userFieldInfoNewList.ToArray(),
                                                                userFieldInfoUpdateList.ToArray(),
                                                                dicUserField.Values.Cast<UserFieldInfo>().ToArray());
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// When the user cannot add rows, the last remaining row's type is reset to 0 after a
        /// deletion.
        /// </summary>
        private void grdUserFields_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (!grdUserFields.AllowUserToAddRows)
            {
                grdUserFields.Rows[grdUserFields.Rows.Count - 1].Cells["colType"].Value = 0;
            }
        }

        /// <summary>
        /// Opens the list editor when the button column (index 2) is clicked on a list-type row.
        /// </summary>
        private void grdUserFields_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2 &&
                    grdUserFields.Rows[e.RowIndex].Cells["colType"].Value != null &&
                    (eUserFields)grdUserFields.Rows[e.RowIndex].Cells["colType"].Value == eUserFields.List)
                {
                    // A new row with staged items gets a temporary UserFieldInfo wrapping them;
                    // otherwise the row's Tag is passed, which is null for a new row with nothing
                    // staged.
                    frmOptionsUserList frmOptionsUserListObj = (grdUserFields.Rows[e.RowIndex].Tag == null &&
                                                                grdUserFields.Rows[e.RowIndex].Cells[0].Tag != null
                                                                    ? new frmOptionsUserList(new UserFieldInfo
                                                                    {
                                                                        FieldList =
                                                                            (UserFieldListInfo[])
                                                                            grdUserFields.Rows[e.RowIndex].Cells[0].Tag
                                                                    })
                                                                    : new frmOptionsUserList(
                                                                          grdUserFields.Rows[e.RowIndex].Tag));
                    if (frmOptionsUserListObj.ShowDialog(this) == DialogResult.OK)
                    {
                        // Edits to an existing field go straight into its entity; for a new row
                        // they are staged in the type cell's Tag until SaveUserFields builds the
                        // entity.
                        if (grdUserFields.Rows[e.RowIndex].Tag != null)
                        {
                            ((UserFieldInfo) grdUserFields.Rows[e.RowIndex].Tag).FieldList =
                                frmOptionsUserListObj.UserFieldListInfos;
                        }
                        else
                        {
                            grdUserFields.Rows[e.RowIndex].Cells[0].Tag = frmOptionsUserListObj.UserFieldListInfos;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// After the type cell (column 0) is edited, the button caption is refreshed to match.
        /// Exceeding 16 rows only shows a warning here; the limit is enforced by ValidateUserField
        /// at OK time.
        /// </summary>
        private void grdUserFields_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                grdUserFields.Rows[e.RowIndex].Cells["colList"].Value =
                    ((eUserFields) grdUserFields.Rows[e.RowIndex].Cells["colType"].Value == eUserFields.List
                         ? Strings.strEditList
                         : "");
            }
            if (grdUserFields.RowCount <= 16) return;
            MessageBox.Show(
                Strings.strCantAddMoreThen + " 16 " + Strings.strFields);
        }

        /// <summary>
        /// Runs the photo export on the server immediately, independent of OK or Cancel, and
        /// reports success or failure.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            MessageBox.Show(frmServerRequest.Employees_ExportPhotos()
                                ? Strings.strExpPhotosSuc
                                : Strings.strExpPhotoFail);
        }

        /// <summary>
        /// Export is only offered while photos are kept as files.
        /// </summary>
        private void rdbFiles_CheckedChanged(object sender, EventArgs e)
        {
            btnExport.Enabled = true;
        }

        private void rdbDb_CheckedChanged(object sender, EventArgs e)
        {
            btnExport.Enabled = false;
        }

        /// <summary>
        /// CustomFormat is set after InitializeComponent, which has already switched both pickers
        /// to the Custom format. InitializeForm runs last because it fills the controls created
        /// above.
        /// </summary>
        public frmOptions()
        {
            InitializeComponent();
            dtFromTime.CustomFormat = "HH:mm";
            dtUntilTime.CustomFormat = "HH:mm";
            InitializeForm();
        }

        /// <summary>
        /// Loads every tab's data. Any exception is logged and skips the remaining steps, so one
        /// failing load leaves the later tabs at their designer defaults.
        /// </summary>
        private void InitializeForm()
        {
            try
            {
                // Must come before PopulateHighlight, which reads _colorInfo without a null check.
                _colorInfo = frmServerRequest.Color_GetColor();

                PopulateHighlight();
                PopulateGeneral();
                PopulateUserFields();
                PopulateRun();
                PopulateExtraAction();
                PopulateCompany();
                PopulateEmailNotifications();
                // The LPR tab is built by the designer but removed before the dialog is shown.
                tabOption.TabPages.Remove(tabLprPage);
                var runInfo = frmServerRequest.Run_GetRun(Program._computerName);
                // Writes this computer's run record back under Program._computerName, the same
                // key OK saves it under.
                frmServerRequest.Run_UpdateRun(runInfo, Program._computerName);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Returns false with the offending control focused on the first failure. Empty recipients
        /// pass. An import period above 0 needs a folder, so a period of 0 with no folder is
        /// accepted.
        /// </summary>
        private bool ValidateData()
        {
            if (!String.IsNullOrEmpty(txtRecipients.Text) && !IsValidEmails(txtRecipients.Text))
            {
                MessageBox.Show(Strings.strInvalidEmail);
                txtRecipients.Focus();
                return false;
            }
            if (numImportHours.Value > 0 && string.IsNullOrEmpty(lblLocationTexFile.Text))
            {
                MessageBox.Show(Strings.strSelectValidDirectory);
                tabOption.SelectedTab = tabCustomOptions;
                btnBrowseCustomOperation.Focus();
                return false;
            }
            return ValidateUserField();
        }

        /// <summary>
        /// Saves in a fixed order: validation, then TimeKeeper, which may prompt and abort, then
        /// each section. The run record is written last because SaveTimeKeeper, SaveGeneral and
        /// SaveRun all change _runInfo first. On an abort or exception the dialog stays open, and
        /// sections already saved are not rolled back.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateData()) return;
                if (!(SaveTimeKeeper())) return;
                SaveHighlight();
                SaveGeneral();
                SaveUserFields();
                SaveRun();
                SaveExtraAction();
                SaveCompany();
                SaveEventsNotification();
                SaveLpr();
                // Persists the run settings under this computer's name, then has the events view
                // reload colours and events so the changes show.
                frmServerRequest.Run_UpdateRun(Program.frmMainObj._runInfo, Program._computerName);
                Program.frmMainObj.fEvents.EmployeeColorList();
                Program.frmMainObj.fEvents.GetEventsFromDB();
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Closes without saving; only actions already performed, such as a photo export or a
        /// TimeKeeper import, remain in effect.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the import-user-data settings. There is no try here, so a failure goes to
        /// InitializeForm's catch and skips the company and email tabs.
        /// </summary>
        private void PopulateExtraAction()
        {
            _extraActionInfo = frmServerRequest.ExtraAction_GetExtraAction(eExtraAction.ImportUserData);
            // The folder browser is enabled only when MainHelper.IsSameComputer returns true.
            btnBrowseCustomOperation.Enabled = MainHelper.IsSameComputer();
            if(!string.IsNullOrEmpty(_extraActionInfo.tPath))
            {
                lblLocationTexFile.Text = _extraActionInfo.tPath;
                // NumericUpDown throws when the stored period is outside 0–1000.
                numImportHours.Value = _extraActionInfo.iPeriodicHours;
                if(_extraActionInfo.dtLastAction.Year > MIN_YEAR)
                {
                    txtLastImport.Text = MainHelper.ToLocalDateString(_extraActionInfo.dtLastAction);
                }
            }
        }
        /// <summary>
        /// Writes the import action only when the path or period changed. The first save also
        /// stamps the current time as the last action. Exceptions are caught by btnOK_Click and
        /// stop the saves that follow.
        /// </summary>
        private void SaveExtraAction()
        {
            if(lblLocationTexFile.Text != _extraActionInfo.tPath ||
                numImportHours.Value != _extraActionInfo.iPeriodicHours)
            {
                _extraActionInfo.tPath = lblLocationTexFile.Text;
                _extraActionInfo.iPeriodicHours = (int)numImportHours.Value;
                if(_extraActionInfo.dtLastAction.Year <= MIN_YEAR)
                {
                    _extraActionInfo.dtLastAction = DateTime.Now;
                }
                frmServerRequest.ExtraAction_UpdateExtraAction(_extraActionInfo);
            }
        }

        /// <summary>
        /// Opens the folder picker at the current path and keeps the old path if the user cancels.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog
                {
                    SelectedPath = lblLocationTexFile.Text,
                };
                if(dialog.ShowDialog() == DialogResult.OK && dialog.SelectedPath != null)
                {
                    lblLocationTexFile.Text = dialog.SelectedPath;
                }
            }
            catch(Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        /// <summary>
        /// Turning sharing off while it is active requires the administrator password. A failed or
        /// cancelled prompt re-checks the box, which re-enters this handler without prompting
        /// because Checked is now true.
        /// </summary>
        private void chkShareTimeKeeper_CheckedChanged(object sender, EventArgs e)
        {
            if(Program.TimeKeeper && !chkShareTimeKeeper.Checked)
            {
                frmPasswordAdministrator frm = new frmPasswordAdministrator();
                if(frm.ShowDialog() != DialogResult.OK)
                {
                    chkShareTimeKeeper.Checked = true;
                }
            }
            // The manual import controls are usable only while sharing is checked.
            grpTimeKeeperImport.Enabled = chkShareTimeKeeper.Checked;
        }

        /// <summary>
        /// Runs the TimeKeeper import immediately after the administrator password and records the
        /// outcome in _bImportTKDatabase.
        /// </summary>
        private void btnImportTimeKeeper_Click(object sender, EventArgs e)
        {
            frmPasswordAdministrator frm = new frmPasswordAdministrator();
            if(frm.ShowDialog() == DialogResult.OK)
            {
                bool result = frmServerRequest.TimeKeeper_ImportToTimeKeeper(true, false);
                _bImportTKDatabase = result;
                string message = result ? Strings.strSucceed : Strings.strFailed;
                MessageBox.Show(lblTimeKeeperImport.Text + " " + message);
            }
        }

        /// <summary>
        /// Applies the sharing checkbox. Turning it on requires a successful database creation
        /// unless a manual import already succeeded. Turning it off just clears the flags. Returns
        /// false to stop btnOK_Click on a failure, a cancelled password or an exception.
        /// </summary>
        private bool SaveTimeKeeper()
        {
            try
            {
                if(!Program.TimeKeeper && chkShareTimeKeeper.Checked)
                {
                    if(!_bImportTKDatabase)
                    {
                        frmPasswordAdministrator frm = new frmPasswordAdministrator();
                        if(frm.ShowDialog() == DialogResult.OK)
                        {
                            bool result = frmServerRequest.TimeKeeper_ImportToTimeKeeper(true, true);
                            string message = result ? Strings.strSucceed : Strings.strFailed;
                            MessageBox.Show(grpTimeKeeper.Text + " - " + Strings.strCreating_Database + " " + message);
                            if(!result)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    Program.frmMainObj._runInfo.bTimeKeeper = chkShareTimeKeeper.Checked;
                    Program.TimeKeeper = chkShareTimeKeeper.Checked;
                }
                else if(Program.TimeKeeper && !chkShareTimeKeeper.Checked)
                {
                    Program.frmMainObj._runInfo.bTimeKeeper = chkShareTimeKeeper.Checked;
                    Program.TimeKeeper = chkShareTimeKeeper.Checked;
                }
                // Set on every successful path, including when the sharing state is unchanged.
                Program.frmMainObj._runInfo.bExternalDatabase = true; 
                return true;
            }
            catch(Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
                return false;
            }
        }

        #region Company Details

        /// <summary>
        /// Loads the company record. numImmediateHours accepts 1–48, so a stored value outside that
        /// range throws here after the text boxes are already filled.
        /// </summary>
        private void PopulateCompany()
        {
            try
            {
                _companyDetailsInfo = frmServerRequest.CompanyDetails_GetCompanyDetails();
                txtAddress.Text = _companyDetailsInfo.tAddress;
                txtCompany.Text = _companyDetailsInfo.tDesc;
                numImmediateHours.Value = _companyDetailsInfo.iImmediateReportsHoursLimit;
            }
            catch(Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        /// <summary>
        /// Sends the company record only when the address, name or hours limit differs from what
        /// was loaded.
        /// </summary>
        private void SaveCompany()
        {
            try
            {
                int hoursLimit = (int)numImmediateHours.Value;
                if(txtAddress.Text != _companyDetailsInfo.tAddress ||
                    txtCompany.Text != _companyDetailsInfo.tDesc ||
                    hoursLimit != _companyDetailsInfo.iImmediateReportsHoursLimit)
                {
                    _companyDetailsInfo.tAddress = txtAddress.Text;
                    _companyDetailsInfo.tDesc = txtCompany.Text;
                    _companyDetailsInfo.iImmediateReportsHoursLimit = hoursLimit;
                    frmServerRequest.CompanyDetails_UpdateCompanyDetails(_companyDetailsInfo);
                }
            }
            catch(Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        #endregion

        #region Mails Notifications

        /// <summary>
        /// LINQ's All is true for an empty sequence, so text from which no addresses are extracted
        /// is treated as valid.
        /// </summary>
        private bool IsValidEmails(string emails)
        {
            return EmailValidationHelper.ExtractEmails(emails).All(EmailValidationHelper.IsEmailValid);
        }
        
        private EventsNotificationInfo GetEventsNotificationInfo()
        {
            return frmServerRequest.EventsNotification_GetEventsNotifcation();
        }

        /// <summary>
        /// Loads the notification settings into the email tab.
        /// </summary>
        private void PopulateEmailNotifications()
        {
            try
            {
                var eventsNotificationInfo = GetEventsNotificationInfo();
                chkEmailNotificationsEnabled.Checked = eventsNotificationInfo.Enabled;
                txtRecipients.Text = eventsNotificationInfo.Emails;
                chkAccessGrantedAnyUser.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.AccessGrantedAnyUser);
                chkAccessGrantedSelectedUser.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.AccessGrantedSelectedUser);
                chkAccessDeniedAnyUser.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.AccessDeniedAnyUser);
                chkAccessDeniedSelectedUser.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.AccessDeniedSelectedUser);
                chkAlarms.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.Alarms);
                chkPanelIssues.Checked = eventsNotificationInfo.IsNotificationEnabled(EventsNotificationType.PanelIssues);
                // Called directly because CheckedChanged fires only when the value changes; if the
                // setting stays false, the groups would otherwise keep their designer enabled
                // state.
                chkEmailNotificationsEnabled_CheckedChanged(this, EventArgs.Empty);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        /// <summary>
        /// The recipients and event groups are editable only while notifications are enabled.
        /// </summary>
        private void chkEmailNotificationsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            grpEmailRecipients.Enabled = chkEmailNotificationsEnabled.Checked;
            grpEmailEvents.Enabled = chkEmailNotificationsEnabled.Checked;
        }

        private void EmailNotificationsEvents_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        private void txtRecipients_Validating(object sender, CancelEventArgs e)
        {
        }
        
        /// <summary>
        /// Builds a new record from the controls: only checked event types are enabled, and the
        /// recipient text is normalised before storing.
        /// </summary>
        private EventsNotificationInfo ReadEventsNotificationInfoFromUI()
        {
            EventsNotificationInfo eventsNotificationInfo = new EventsNotificationInfo
            {
                Enabled = chkEmailNotificationsEnabled.Checked,
                Emails = EmailValidationHelper.NormalizeEmails(txtRecipients.Text),
            };
            if (chkAccessGrantedAnyUser.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.AccessGrantedAnyUser);
            }
            if (chkAccessGrantedSelectedUser.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.AccessGrantedSelectedUser);
            }
            if (chkAccessDeniedAnyUser.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.AccessDeniedAnyUser);
            }
            if (chkAccessDeniedSelectedUser.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.AccessDeniedSelectedUser);
            }
            if (chkAlarms.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.Alarms);
            }
            if (chkPanelIssues.Checked)
            {
                eventsNotificationInfo.EnableNotification(EventsNotificationType.PanelIssues);
            }
            return eventsNotificationInfo;
        }

        /// <summary>
        /// Inserts the record built from the controls on every OK, whether or not anything changed;
        /// failures are logged.
        /// </summary>
        private void SaveEventsNotification()
        {
            try
            {
                EventsNotificationInfo eventsNotificationInfo = ReadEventsNotificationInfoFromUI();
                frmServerRequest.EventsNotification_InsertEventsNotifcation(eventsNotificationInfo);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }
        
        #endregion

        /// <summary>
        /// Resizes after the base handler so the form is already shown when
        /// FormResizeAfterMultilizer runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FormResizeAfterMultilizer(tabOption, 632, 339, null, null, null, 0, 0);
        }

        /// <summary>
        /// Designer layout: creates the controls, applies localised resources and wires the event
        /// handlers. Notable defaults are rdbDb checked, time pickers at 00:00 and 23:59, import
        /// hours up to 1000, and an immediate-report limit of 1–48 starting at 24.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmOptions));
            btnOK = new Button();
            btnCancel = new Button();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            tabUserFields = new TabPage();
            grpUserPhoto = new GroupBox();
            btnExport = new Button();
            rdbFiles = new RadioButton();
            rdbDb = new RadioButton();
            grpDefaultTime = new GroupBox();
            lblUntilTime = new Label();
            dtUntilTime = new DateTimePicker();
            dtFromTime = new DateTimePicker();
            lblFromTime = new Label();
            grdUserFields = new DataGridView();
            colType = new DataGridViewComboBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            colList = new DataGridViewButtonColumn();
            checkBox1 = new CheckBox();
            numericUpDown1 = new NumericUpDown();
            button1 = new Button();
            tabGeneral = new TabPage();
            grpCardsPresentation = new GroupBox();
            chkHEXA = new CheckBox();
            grpEvents = new GroupBox();
            lblKnownKey = new Label();
            lblHighlightUserUnknown = new Label();
            btnHighlightUserKnown = new Button();
            cmbHighlightUserKnown = new ComboBox();
            btnHighlightUserUnknown = new Button();
            grpLanguage = new GroupBox();
            cmbLanguage = new ComboBox();
            grpStatus = new GroupBox();
            btnHighlightPanelNotResponding = new Button();
            lblHighlightPanelNotResponding = new Label();
            btnHighlightNetworkFailed = new Button();
            lblHighlightNetworkFailed = new Label();
            grpSystemEvents = new GroupBox();
            chkPopupOnLostPanel = new CheckBox();
            chkPanelsCommunicationProblems = new CheckBox();
            chkHideForeign = new CheckBox();
            chkShowdownloadSucceed = new CheckBox();
            tabLprPage = new TabPage();
            grpLprConfiguration = new GroupBox();
            btnLprConfig = new Button();
            txtConfigurationPath = new TextBox();
            txtRecognitionPath = new TextBox();
            lblConfig = new Label();
            lblRecognitionData = new Label();
            tabOption = new TabControl();
            tabCustomOptions = new TabPage();
            grpTimeKeeper = new GroupBox();
            grpTimeKeeperImport = new GroupBox();
            lblTimeKeeperImport = new Label();
            btnImportTimeKeeper = new Button();
            chkShareTimeKeeper = new CheckBox();
            grpImportUserData = new GroupBox();
            lblMeans = new Label();
            lblExportHours = new Label();
            numImportHours = new NumericUpDown();
            lblLastImport = new Label();
            txtLastImport = new TextBox();
            lblImportPeriod = new Label();
            lblLocation = new Label();
            lblLocationTexFile = new TextBox();
            btnBrowseCustomOperation = new Button();
            tabEmailNotifications = new TabPage();
            grpEmailEvents = new GroupBox();
            lblSelectedUsers = new Label();
            chkAccessDeniedSelectedUser = new CheckBox();
            chkAccessGrantedSelectedUser = new CheckBox();
            chkAccessDeniedAnyUser = new CheckBox();
            chkAccessGrantedAnyUser = new CheckBox();
            chkPanelIssues = new CheckBox();
            chkAlarms = new CheckBox();
            grpEmailRecipients = new GroupBox();
            txtRecipients = new TextBox();
            chkEmailNotificationsEnabled = new CheckBox();
            tabPage1 = new TabPage();
            grpImmediateDateLimit = new GroupBox();
            lblImmesiateHours = new Label();
            lblImmediateDate = new Label();
            numImmediateHours = new NumericUpDown();
            grpCompany = new GroupBox();
            txtAddress = new TextBox();
            lblAddress = new Label();
            lblCompany = new Label();
            txtCompany = new TextBox();
            tabUserFields.SuspendLayout();
            grpUserPhoto.SuspendLayout();
            grpDefaultTime.SuspendLayout();
            ((ISupportInitialize)grdUserFields).BeginInit();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            tabGeneral.SuspendLayout();
            grpCardsPresentation.SuspendLayout();
            grpEvents.SuspendLayout();
            grpLanguage.SuspendLayout();
            grpStatus.SuspendLayout();
            grpSystemEvents.SuspendLayout();
            tabLprPage.SuspendLayout();
            grpLprConfiguration.SuspendLayout();
            tabOption.SuspendLayout();
            tabCustomOptions.SuspendLayout();
            grpTimeKeeper.SuspendLayout();
            grpTimeKeeperImport.SuspendLayout();
            grpImportUserData.SuspendLayout();
            ((ISupportInitialize)numImportHours).BeginInit();
            tabEmailNotifications.SuspendLayout();
            grpEmailEvents.SuspendLayout();
            grpEmailRecipients.SuspendLayout();
            tabPage1.SuspendLayout();
            grpImmediateDateLimit.SuspendLayout();
            ((ISupportInitialize)numImmediateHours).BeginInit();
            grpCompany.SuspendLayout();
            SuspendLayout();
            // btnOK
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // btnCancel
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // dataGridViewTextBoxColumn1
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            dataGridViewTextBoxColumn1.MaxInputLength = 50;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // tabUserFields
            tabUserFields.Controls.Add(grpUserPhoto);
            tabUserFields.Controls.Add(grpDefaultTime);
            tabUserFields.Controls.Add(grdUserFields);
            tabUserFields.Controls.Add(checkBox1);
            tabUserFields.Controls.Add(numericUpDown1);
            tabUserFields.Controls.Add(button1);
            resources.ApplyResources(tabUserFields, "tabUserFields");
            tabUserFields.Name = "tabUserFields";
            tabUserFields.UseVisualStyleBackColor = true;
            // grpUserPhoto
            grpUserPhoto.Controls.Add(btnExport);
            grpUserPhoto.Controls.Add(rdbFiles);
            grpUserPhoto.Controls.Add(rdbDb);
            resources.ApplyResources(grpUserPhoto, "grpUserPhoto");
            grpUserPhoto.Name = "grpUserPhoto";
            grpUserPhoto.TabStop = false;
            // btnExport
            resources.ApplyResources(btnExport, "btnExport");
            btnExport.Name = "btnExport";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // rdbFiles
            resources.ApplyResources(rdbFiles, "rdbFiles");
            rdbFiles.Name = "rdbFiles";
            rdbFiles.UseVisualStyleBackColor = true;
            rdbFiles.CheckedChanged += rdbFiles_CheckedChanged;
            // rdbDb
            resources.ApplyResources(rdbDb, "rdbDb");
            rdbDb.Checked = true;
            rdbDb.Name = "rdbDb";
            rdbDb.TabStop = true;
            rdbDb.UseVisualStyleBackColor = true;
            rdbDb.CheckedChanged += rdbDb_CheckedChanged;
            // grpDefaultTime
            grpDefaultTime.Controls.Add(lblUntilTime);
            grpDefaultTime.Controls.Add(dtUntilTime);
            grpDefaultTime.Controls.Add(dtFromTime);
            grpDefaultTime.Controls.Add(lblFromTime);
            resources.ApplyResources(grpDefaultTime, "grpDefaultTime");
            grpDefaultTime.Name = "grpDefaultTime";
            grpDefaultTime.TabStop = false;
            // lblUntilTime
            lblUntilTime.BackColor = Color.Transparent;
            lblUntilTime.Cursor = Cursors.Default;
            resources.ApplyResources(lblUntilTime, "lblUntilTime");
            lblUntilTime.ForeColor = SystemColors.ControlText;
            lblUntilTime.Name = "lblUntilTime";
            // dtUntilTime
            resources.ApplyResources(dtUntilTime, "dtUntilTime");
            dtUntilTime.Format = DateTimePickerFormat.Custom;
            dtUntilTime.Name = "dtUntilTime";
            dtUntilTime.ShowUpDown = true;
            dtUntilTime.Value = new DateTime(2010, 9, 16, 23, 59, 0, 0);
            // dtFromTime
            resources.ApplyResources(dtFromTime, "dtFromTime");
            dtFromTime.Format = DateTimePickerFormat.Custom;
            dtFromTime.Name = "dtFromTime";
            dtFromTime.ShowUpDown = true;
            dtFromTime.Value = new DateTime(2010, 9, 16, 0, 0, 0, 0);
            // lblFromTime
            lblFromTime.BackColor = Color.Transparent;
            lblFromTime.Cursor = Cursors.Default;
            resources.ApplyResources(lblFromTime, "lblFromTime");
            lblFromTime.ForeColor = SystemColors.ControlText;
            lblFromTime.Name = "lblFromTime";
            // grdUserFields
            grdUserFields.AllowUserToResizeRows = false;
            grdUserFields.BackgroundColor = SystemColors.Window;
            grdUserFields.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            grdUserFields.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            grdUserFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdUserFields.Columns.AddRange(new DataGridViewColumn[] { colType, colDescription, colList });
            grdUserFields.GridColor = SystemColors.Menu;
            resources.ApplyResources(grdUserFields, "grdUserFields");
            grdUserFields.MultiSelect = false;
            grdUserFields.Name = "grdUserFields";
            grdUserFields.CellClick += grdUserFields_CellClick;
            grdUserFields.CellEndEdit += grdUserFields_CellEndEdit;
            grdUserFields.UserDeletedRow += grdUserFields_UserDeletedRow;
            // colType
            resources.ApplyResources(colType, "colType");
            colType.Name = "colType";
            // colDescription
            colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.MaxInputLength = 50;
            colDescription.Name = "colDescription";
            // colList
            resources.ApplyResources(colList, "colList");
            colList.Name = "colList";
            // checkBox1
            resources.ApplyResources(checkBox1, "checkBox1");
            checkBox1.Name = "checkBox1";
            checkBox1.UseVisualStyleBackColor = true;
            // numericUpDown1
            resources.ApplyResources(numericUpDown1, "numericUpDown1");
            numericUpDown1.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            // button1
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            // tabGeneral
            tabGeneral.Controls.Add(grpCardsPresentation);
            tabGeneral.Controls.Add(grpEvents);
            tabGeneral.Controls.Add(grpLanguage);
            tabGeneral.Controls.Add(grpStatus);
            tabGeneral.Controls.Add(grpSystemEvents);
            resources.ApplyResources(tabGeneral, "tabGeneral");
            tabGeneral.Name = "tabGeneral";
            tabGeneral.UseVisualStyleBackColor = true;
            // grpCardsPresentation
            grpCardsPresentation.Controls.Add(chkHEXA);
            resources.ApplyResources(grpCardsPresentation, "grpCardsPresentation");
            grpCardsPresentation.Name = "grpCardsPresentation";
            grpCardsPresentation.TabStop = false;
            // chkHEXA
            resources.ApplyResources(chkHEXA, "chkHEXA");
            chkHEXA.Name = "chkHEXA";
            chkHEXA.UseVisualStyleBackColor = true;
            // grpEvents
            grpEvents.Controls.Add(lblKnownKey);
            grpEvents.Controls.Add(lblHighlightUserUnknown);
            grpEvents.Controls.Add(btnHighlightUserKnown);
            grpEvents.Controls.Add(cmbHighlightUserKnown);
            grpEvents.Controls.Add(btnHighlightUserUnknown);
            resources.ApplyResources(grpEvents, "grpEvents");
            grpEvents.Name = "grpEvents";
            grpEvents.TabStop = false;
            // lblKnownKey
            resources.ApplyResources(lblKnownKey, "lblKnownKey");
            lblKnownKey.BackColor = Color.Transparent;
            lblKnownKey.Cursor = Cursors.Default;
            lblKnownKey.ForeColor = SystemColors.ControlText;
            lblKnownKey.Name = "lblKnownKey";
            // lblHighlightUserUnknown
            resources.ApplyResources(lblHighlightUserUnknown, "lblHighlightUserUnknown");
            lblHighlightUserUnknown.BackColor = Color.Transparent;
            lblHighlightUserUnknown.Cursor = Cursors.Default;
            lblHighlightUserUnknown.ForeColor = SystemColors.ControlText;
            lblHighlightUserUnknown.Name = "lblHighlightUserUnknown";
            // btnHighlightUserKnown
            resources.ApplyResources(btnHighlightUserKnown, "btnHighlightUserKnown");
            btnHighlightUserKnown.Name = "btnHighlightUserKnown";
            btnHighlightUserKnown.UseVisualStyleBackColor = true;
            btnHighlightUserKnown.Click += btnHighlightUserKnown_Click;
            // cmbHighlightUserKnown
            cmbHighlightUserKnown.BackColor = SystemColors.Window;
            cmbHighlightUserKnown.Cursor = Cursors.Default;
            cmbHighlightUserKnown.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbHighlightUserKnown, "cmbHighlightUserKnown");
            cmbHighlightUserKnown.ForeColor = SystemColors.WindowText;
            cmbHighlightUserKnown.Name = "cmbHighlightUserKnown";
            cmbHighlightUserKnown.SelectedIndexChanged += cmbHighlightUserKnown_SelectedIndexChanged;
            // btnHighlightUserUnknown
            resources.ApplyResources(btnHighlightUserUnknown, "btnHighlightUserUnknown");
            btnHighlightUserUnknown.Name = "btnHighlightUserUnknown";
            btnHighlightUserUnknown.UseVisualStyleBackColor = true;
            btnHighlightUserUnknown.Click += btnHighlightUserUnknown_Click;
            // grpLanguage
            grpLanguage.Controls.Add(cmbLanguage);
            resources.ApplyResources(grpLanguage, "grpLanguage");
            grpLanguage.Name = "grpLanguage";
            grpLanguage.TabStop = false;
            // cmbLanguage
            cmbLanguage.BackColor = SystemColors.Window;
            cmbLanguage.Cursor = Cursors.Default;
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbLanguage, "cmbLanguage");
            cmbLanguage.ForeColor = SystemColors.WindowText;
            cmbLanguage.Name = "cmbLanguage";
            // grpStatus
            grpStatus.Controls.Add(btnHighlightPanelNotResponding);
            grpStatus.Controls.Add(lblHighlightPanelNotResponding);
            grpStatus.Controls.Add(btnHighlightNetworkFailed);
            grpStatus.Controls.Add(lblHighlightNetworkFailed);
            resources.ApplyResources(grpStatus, "grpStatus");
            grpStatus.Name = "grpStatus";
            grpStatus.TabStop = false;
            // btnHighlightPanelNotResponding
            resources.ApplyResources(btnHighlightPanelNotResponding, "btnHighlightPanelNotResponding");
            btnHighlightPanelNotResponding.Name = "btnHighlightPanelNotResponding";
            btnHighlightPanelNotResponding.UseVisualStyleBackColor = true;
            btnHighlightPanelNotResponding.Click += btnHighlightPanelNotResponding_Click;
            // lblHighlightPanelNotResponding
            resources.ApplyResources(lblHighlightPanelNotResponding, "lblHighlightPanelNotResponding");
            lblHighlightPanelNotResponding.BackColor = Color.Transparent;
            lblHighlightPanelNotResponding.Cursor = Cursors.Default;
            lblHighlightPanelNotResponding.ForeColor = SystemColors.ControlText;
            lblHighlightPanelNotResponding.Name = "lblHighlightPanelNotResponding";
            // btnHighlightNetworkFailed
            resources.ApplyResources(btnHighlightNetworkFailed, "btnHighlightNetworkFailed");
            btnHighlightNetworkFailed.Name = "btnHighlightNetworkFailed";
            btnHighlightNetworkFailed.UseVisualStyleBackColor = true;
            btnHighlightNetworkFailed.Click += btnHighlightNetworkFailed_Click;
            // lblHighlightNetworkFailed
            resources.ApplyResources(lblHighlightNetworkFailed, "lblHighlightNetworkFailed");
            lblHighlightNetworkFailed.BackColor = Color.Transparent;
            lblHighlightNetworkFailed.Cursor = Cursors.Default;
            lblHighlightNetworkFailed.ForeColor = SystemColors.ControlText;
            lblHighlightNetworkFailed.Name = "lblHighlightNetworkFailed";
            // grpSystemEvents
            grpSystemEvents.Controls.Add(chkPopupOnLostPanel);
            grpSystemEvents.Controls.Add(chkPanelsCommunicationProblems);
            grpSystemEvents.Controls.Add(chkHideForeign);
            grpSystemEvents.Controls.Add(chkShowdownloadSucceed);
            resources.ApplyResources(grpSystemEvents, "grpSystemEvents");
            grpSystemEvents.Name = "grpSystemEvents";
            grpSystemEvents.TabStop = false;
            // chkPopupOnLostPanel
            resources.ApplyResources(chkPopupOnLostPanel, "chkPopupOnLostPanel");
            chkPopupOnLostPanel.Name = "chkPopupOnLostPanel";
            chkPopupOnLostPanel.UseVisualStyleBackColor = true;
            // chkPanelsCommunicationProblems
            resources.ApplyResources(chkPanelsCommunicationProblems, "chkPanelsCommunicationProblems");
            chkPanelsCommunicationProblems.Name = "chkPanelsCommunicationProblems";
            chkPanelsCommunicationProblems.UseVisualStyleBackColor = true;
            // chkHideForeign
            resources.ApplyResources(chkHideForeign, "chkHideForeign");
            chkHideForeign.Name = "chkHideForeign";
            chkHideForeign.UseVisualStyleBackColor = true;
            // chkShowdownloadSucceed
            resources.ApplyResources(chkShowdownloadSucceed, "chkShowdownloadSucceed");
            chkShowdownloadSucceed.Name = "chkShowdownloadSucceed";
            chkShowdownloadSucceed.UseVisualStyleBackColor = true;
            // tabLprPage
            tabLprPage.Controls.Add(grpLprConfiguration);
            resources.ApplyResources(tabLprPage, "tabLprPage");
            tabLprPage.Name = "tabLprPage";
            tabLprPage.UseVisualStyleBackColor = true;
            // grpLprConfiguration
            grpLprConfiguration.Controls.Add(btnLprConfig);
            grpLprConfiguration.Controls.Add(txtConfigurationPath);
            grpLprConfiguration.Controls.Add(txtRecognitionPath);
            grpLprConfiguration.Controls.Add(lblConfig);
            grpLprConfiguration.Controls.Add(lblRecognitionData);
            resources.ApplyResources(grpLprConfiguration, "grpLprConfiguration");
            grpLprConfiguration.Name = "grpLprConfiguration";
            grpLprConfiguration.TabStop = false;
            // btnLprConfig
            resources.ApplyResources(btnLprConfig, "btnLprConfig");
            btnLprConfig.Name = "btnLprConfig";
            btnLprConfig.UseVisualStyleBackColor = true;
            // txtConfigurationPath
            resources.ApplyResources(txtConfigurationPath, "txtConfigurationPath");
            txtConfigurationPath.Name = "txtConfigurationPath";
            // txtRecognitionPath
            resources.ApplyResources(txtRecognitionPath, "txtRecognitionPath");
            txtRecognitionPath.Name = "txtRecognitionPath";
            // lblConfig
            resources.ApplyResources(lblConfig, "lblConfig");
            lblConfig.Name = "lblConfig";
            // lblRecognitionData
            resources.ApplyResources(lblRecognitionData, "lblRecognitionData");
            lblRecognitionData.Name = "lblRecognitionData";
            // tabOption
            tabOption.Controls.Add(tabGeneral);
            tabOption.Controls.Add(tabUserFields);
            tabOption.Controls.Add(tabCustomOptions);
            tabOption.Controls.Add(tabEmailNotifications);
            tabOption.Controls.Add(tabPage1);
            tabOption.Controls.Add(tabLprPage);
            resources.ApplyResources(tabOption, "tabOption");
            tabOption.Name = "tabOption";
            tabOption.SelectedIndex = 0;
            // tabCustomOptions
            tabCustomOptions.Controls.Add(grpTimeKeeper);
            tabCustomOptions.Controls.Add(grpImportUserData);
            resources.ApplyResources(tabCustomOptions, "tabCustomOptions");
            tabCustomOptions.Name = "tabCustomOptions";
            tabCustomOptions.UseVisualStyleBackColor = true;
            // grpTimeKeeper
            grpTimeKeeper.Controls.Add(grpTimeKeeperImport);
            grpTimeKeeper.Controls.Add(chkShareTimeKeeper);
            resources.ApplyResources(grpTimeKeeper, "grpTimeKeeper");
            grpTimeKeeper.Name = "grpTimeKeeper";
            grpTimeKeeper.TabStop = false;
            // grpTimeKeeperImport
            grpTimeKeeperImport.Controls.Add(lblTimeKeeperImport);
            grpTimeKeeperImport.Controls.Add(btnImportTimeKeeper);
            resources.ApplyResources(grpTimeKeeperImport, "grpTimeKeeperImport");
            grpTimeKeeperImport.Name = "grpTimeKeeperImport";
            grpTimeKeeperImport.TabStop = false;
            // lblTimeKeeperImport
            resources.ApplyResources(lblTimeKeeperImport, "lblTimeKeeperImport");
            lblTimeKeeperImport.BackColor = Color.Transparent;
            lblTimeKeeperImport.Cursor = Cursors.Default;
            lblTimeKeeperImport.ForeColor = SystemColors.ControlText;
            lblTimeKeeperImport.Name = "lblTimeKeeperImport";
            // btnImportTimeKeeper
            resources.ApplyResources(btnImportTimeKeeper, "btnImportTimeKeeper");
            btnImportTimeKeeper.Name = "btnImportTimeKeeper";
            btnImportTimeKeeper.UseVisualStyleBackColor = true;
            btnImportTimeKeeper.Click += btnImportTimeKeeper_Click;
            // chkShareTimeKeeper
            resources.ApplyResources(chkShareTimeKeeper, "chkShareTimeKeeper");
            chkShareTimeKeeper.Name = "chkShareTimeKeeper";
            chkShareTimeKeeper.UseVisualStyleBackColor = true;
            chkShareTimeKeeper.CheckedChanged += chkShareTimeKeeper_CheckedChanged;
            // grpImportUserData
            grpImportUserData.Controls.Add(lblMeans);
            grpImportUserData.Controls.Add(lblExportHours);
            grpImportUserData.Controls.Add(numImportHours);
            grpImportUserData.Controls.Add(lblLastImport);
            grpImportUserData.Controls.Add(txtLastImport);
            grpImportUserData.Controls.Add(lblImportPeriod);
            grpImportUserData.Controls.Add(lblLocation);
            grpImportUserData.Controls.Add(lblLocationTexFile);
            grpImportUserData.Controls.Add(btnBrowseCustomOperation);
            resources.ApplyResources(grpImportUserData, "grpImportUserData");
            grpImportUserData.Name = "grpImportUserData";
            grpImportUserData.TabStop = false;
            // lblMeans
            resources.ApplyResources(lblMeans, "lblMeans");
            lblMeans.BackColor = Color.Transparent;
            lblMeans.Cursor = Cursors.Default;
            lblMeans.ForeColor = SystemColors.ControlText;
            lblMeans.Name = "lblMeans";
            // lblExportHours
            resources.ApplyResources(lblExportHours, "lblExportHours");
            lblExportHours.BackColor = Color.Transparent;
            lblExportHours.Cursor = Cursors.Default;
            lblExportHours.ForeColor = SystemColors.ControlText;
            lblExportHours.Name = "lblExportHours";
            // numImportHours
            resources.ApplyResources(numImportHours, "numImportHours");
            numImportHours.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numImportHours.Name = "numImportHours";
            // lblLastImport
            resources.ApplyResources(lblLastImport, "lblLastImport");
            lblLastImport.Name = "lblLastImport";
            // txtLastImport
            resources.ApplyResources(txtLastImport, "txtLastImport");
            txtLastImport.Name = "txtLastImport";
            txtLastImport.ReadOnly = true;
            // lblImportPeriod
            resources.ApplyResources(lblImportPeriod, "lblImportPeriod");
            lblImportPeriod.BackColor = Color.Transparent;
            lblImportPeriod.Cursor = Cursors.Default;
            lblImportPeriod.ForeColor = SystemColors.ControlText;
            lblImportPeriod.Name = "lblImportPeriod";
            // lblLocation
            resources.ApplyResources(lblLocation, "lblLocation");
            lblLocation.Name = "lblLocation";
            // lblLocationTexFile
            resources.ApplyResources(lblLocationTexFile, "lblLocationTexFile");
            lblLocationTexFile.Name = "lblLocationTexFile";
            // btnBrowseCustomOperation
            resources.ApplyResources(btnBrowseCustomOperation, "btnBrowseCustomOperation");
            btnBrowseCustomOperation.Name = "btnBrowseCustomOperation";
            btnBrowseCustomOperation.UseVisualStyleBackColor = true;
            btnBrowseCustomOperation.Click += btnBrowse_Click;
            // tabEmailNotifications
            tabEmailNotifications.Controls.Add(grpEmailEvents);
            tabEmailNotifications.Controls.Add(grpEmailRecipients);
            tabEmailNotifications.Controls.Add(chkEmailNotificationsEnabled);
            resources.ApplyResources(tabEmailNotifications, "tabEmailNotifications");
            tabEmailNotifications.Name = "tabEmailNotifications";
            tabEmailNotifications.UseVisualStyleBackColor = true;
            // grpEmailEvents
            grpEmailEvents.Controls.Add(lblSelectedUsers);
            grpEmailEvents.Controls.Add(chkAccessDeniedSelectedUser);
            grpEmailEvents.Controls.Add(chkAccessGrantedSelectedUser);
            grpEmailEvents.Controls.Add(chkAccessDeniedAnyUser);
            grpEmailEvents.Controls.Add(chkAccessGrantedAnyUser);
            grpEmailEvents.Controls.Add(chkPanelIssues);
            grpEmailEvents.Controls.Add(chkAlarms);
            resources.ApplyResources(grpEmailEvents, "grpEmailEvents");
            grpEmailEvents.Name = "grpEmailEvents";
            grpEmailEvents.TabStop = false;
            // lblSelectedUsers
            resources.ApplyResources(lblSelectedUsers, "lblSelectedUsers");
            lblSelectedUsers.Name = "lblSelectedUsers";
            // chkAccessDeniedSelectedUser
            resources.ApplyResources(chkAccessDeniedSelectedUser, "chkAccessDeniedSelectedUser");
            chkAccessDeniedSelectedUser.Name = "chkAccessDeniedSelectedUser";
            chkAccessDeniedSelectedUser.UseVisualStyleBackColor = true;
            chkAccessDeniedSelectedUser.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // chkAccessGrantedSelectedUser
            resources.ApplyResources(chkAccessGrantedSelectedUser, "chkAccessGrantedSelectedUser");
            chkAccessGrantedSelectedUser.Name = "chkAccessGrantedSelectedUser";
            chkAccessGrantedSelectedUser.UseVisualStyleBackColor = true;
            chkAccessGrantedSelectedUser.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // chkAccessDeniedAnyUser
            resources.ApplyResources(chkAccessDeniedAnyUser, "chkAccessDeniedAnyUser");
            chkAccessDeniedAnyUser.Name = "chkAccessDeniedAnyUser";
            chkAccessDeniedAnyUser.UseVisualStyleBackColor = true;
            chkAccessDeniedAnyUser.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // chkAccessGrantedAnyUser
            resources.ApplyResources(chkAccessGrantedAnyUser, "chkAccessGrantedAnyUser");
            chkAccessGrantedAnyUser.Name = "chkAccessGrantedAnyUser";
            chkAccessGrantedAnyUser.UseVisualStyleBackColor = true;
            chkAccessGrantedAnyUser.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // chkPanelIssues
            resources.ApplyResources(chkPanelIssues, "chkPanelIssues");
            chkPanelIssues.Name = "chkPanelIssues";
            chkPanelIssues.UseVisualStyleBackColor = true;
            chkPanelIssues.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // chkAlarms
            resources.ApplyResources(chkAlarms, "chkAlarms");
            chkAlarms.Name = "chkAlarms";
            chkAlarms.UseVisualStyleBackColor = true;
            chkAlarms.CheckedChanged += EmailNotificationsEvents_CheckedChanged;
            // grpEmailRecipients
            grpEmailRecipients.Controls.Add(txtRecipients);
            resources.ApplyResources(grpEmailRecipients, "grpEmailRecipients");
            grpEmailRecipients.Name = "grpEmailRecipients";
            grpEmailRecipients.TabStop = false;
            // txtRecipients
            txtRecipients.AcceptsReturn = true;
            txtRecipients.BackColor = SystemColors.Window;
            txtRecipients.Cursor = Cursors.IBeam;
            resources.ApplyResources(txtRecipients, "txtRecipients");
            txtRecipients.ForeColor = SystemColors.WindowText;
            txtRecipients.Name = "txtRecipients";
            txtRecipients.Validating += txtRecipients_Validating;
            // chkEmailNotificationsEnabled
            resources.ApplyResources(chkEmailNotificationsEnabled, "chkEmailNotificationsEnabled");
            chkEmailNotificationsEnabled.Name = "chkEmailNotificationsEnabled";
            chkEmailNotificationsEnabled.UseVisualStyleBackColor = true;
            chkEmailNotificationsEnabled.CheckedChanged += chkEmailNotificationsEnabled_CheckedChanged;
            // tabPage1
            tabPage1.Controls.Add(grpImmediateDateLimit);
            tabPage1.Controls.Add(grpCompany);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // grpImmediateDateLimit
            grpImmediateDateLimit.Controls.Add(lblImmesiateHours);
            grpImmediateDateLimit.Controls.Add(lblImmediateDate);
            grpImmediateDateLimit.Controls.Add(numImmediateHours);
            resources.ApplyResources(grpImmediateDateLimit, "grpImmediateDateLimit");
            grpImmediateDateLimit.Name = "grpImmediateDateLimit";
            grpImmediateDateLimit.TabStop = false;
            // lblImmesiateHours
            resources.ApplyResources(lblImmesiateHours, "lblImmesiateHours");
            lblImmesiateHours.Name = "lblImmesiateHours";
            // lblImmediateDate
            resources.ApplyResources(lblImmediateDate, "lblImmediateDate");
            lblImmediateDate.Name = "lblImmediateDate";
            // numImmediateHours
            resources.ApplyResources(numImmediateHours, "numImmediateHours");
            numImmediateHours.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
            numImmediateHours.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numImmediateHours.Name = "numImmediateHours";
            numImmediateHours.Value = new decimal(new int[] { 24, 0, 0, 0 });
            // grpCompany
            grpCompany.Controls.Add(txtAddress);
            grpCompany.Controls.Add(lblAddress);
            grpCompany.Controls.Add(lblCompany);
            grpCompany.Controls.Add(txtCompany);
            resources.ApplyResources(grpCompany, "grpCompany");
            grpCompany.Name = "grpCompany";
            grpCompany.TabStop = false;
            // txtAddress
            txtAddress.AcceptsReturn = true;
            txtAddress.BackColor = SystemColors.Window;
            txtAddress.Cursor = Cursors.IBeam;
            resources.ApplyResources(txtAddress, "txtAddress");
            txtAddress.ForeColor = SystemColors.WindowText;
            txtAddress.Name = "txtAddress";
            // lblAddress
            lblAddress.BackColor = Color.Transparent;
            lblAddress.Cursor = Cursors.Default;
            resources.ApplyResources(lblAddress, "lblAddress");
            lblAddress.ForeColor = SystemColors.ControlText;
            lblAddress.Name = "lblAddress";
            // lblCompany
            lblCompany.BackColor = Color.Transparent;
            lblCompany.Cursor = Cursors.Default;
            resources.ApplyResources(lblCompany, "lblCompany");
            lblCompany.ForeColor = SystemColors.ControlText;
            lblCompany.Name = "lblCompany";
            // txtCompany
            txtCompany.AcceptsReturn = true;
            txtCompany.BackColor = SystemColors.Window;
            txtCompany.Cursor = Cursors.IBeam;
            resources.ApplyResources(txtCompany, "txtCompany");
            txtCompany.ForeColor = SystemColors.WindowText;
            txtCompany.Name = "txtCompany";
            // frmOptions
            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(tabOption);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmOptions";
            ShowIcon = false;
            ShowInTaskbar = false;
            tabUserFields.ResumeLayout(false);
            tabUserFields.PerformLayout();
            grpUserPhoto.ResumeLayout(false);
            grpUserPhoto.PerformLayout();
            grpDefaultTime.ResumeLayout(false);
            ((ISupportInitialize)grdUserFields).EndInit();
            ((ISupportInitialize)numericUpDown1).EndInit();
            tabGeneral.ResumeLayout(false);
            grpCardsPresentation.ResumeLayout(false);
            grpCardsPresentation.PerformLayout();
            grpEvents.ResumeLayout(false);
            grpEvents.PerformLayout();
            grpLanguage.ResumeLayout(false);
            grpStatus.ResumeLayout(false);
            grpStatus.PerformLayout();
            grpSystemEvents.ResumeLayout(false);
            grpSystemEvents.PerformLayout();
            tabLprPage.ResumeLayout(false);
            grpLprConfiguration.ResumeLayout(false);
            grpLprConfiguration.PerformLayout();
            tabOption.ResumeLayout(false);
            tabCustomOptions.ResumeLayout(false);
            grpTimeKeeper.ResumeLayout(false);
            grpTimeKeeper.PerformLayout();
            grpTimeKeeperImport.ResumeLayout(false);
            grpTimeKeeperImport.PerformLayout();
            grpImportUserData.ResumeLayout(false);
            grpImportUserData.PerformLayout();
            ((ISupportInitialize)numImportHours).EndInit();
            tabEmailNotifications.ResumeLayout(false);
            tabEmailNotifications.PerformLayout();
            grpEmailEvents.ResumeLayout(false);
            grpEmailEvents.PerformLayout();
            grpEmailRecipients.ResumeLayout(false);
            grpEmailRecipients.PerformLayout();
            tabPage1.ResumeLayout(false);
            grpImmediateDateLimit.ResumeLayout(false);
            grpImmediateDateLimit.PerformLayout();
            ((ISupportInitialize)numImmediateHours).EndInit();
            grpCompany.ResumeLayout(false);
            grpCompany.PerformLayout();
            ResumeLayout(false);
        }
    }
}
