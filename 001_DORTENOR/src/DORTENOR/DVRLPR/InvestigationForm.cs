/*
 * Searches the recognized plate reads held in the database and lets the user view and export them,
 * inside a dockable Windows Forms window. The filter controls feed RefreshGrid, which asks the
 * database only for a row count. The virtual grid then pulls rows a page at a time through
 * dgvDBHistory_CellValueNeeded into _entriesList, the cache that every later step reads. On a
 * selection change, dgvDBHistory_SelectionChanged loads the chosen read into _entry, _image and
 * the plate geometry; the overlay painter and the single-read exports draw on that state. Window
 * bounds, splitter and column weights are saved on closing and restored in the constructor.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Web;
using DORTENOR.DVRLPR.Properties;
using DVRClientKitModule;
using WeifenLuo.WinFormsUI.Docking;
using Point = System.Drawing.Point;

namespace DORTENOR.DVRLPR
{
    public class InvestigationForm : DockContent
    {
        System.ComponentModel.IContainer components = null;
        SplitContainer splitContainer1;
        DataGridView dgvDBHistory;
        Button button_Search;
        Panel panel1;
        /// <summary>
        /// Plays the DVR archive around the selected read; its transparentPanel is the overlay that
        /// TransparentPanelPaint draws on.
        /// </summary>
        ArchiveVideo _archiveVideo;
        DateTimePicker dtpToTime;
        DateTimePicker dtpFromTime;
        Label label_RecordsFound;
        RadioButton radioButton_SearchThisMonth;
        RadioButton radioButton_SearchThisWeek;
        RadioButton radioButton_SearchToday;
        /// <summary>
        /// Plate text filter, passed unchanged to both the count query and the page query.
        /// </summary>
        TextBox tbNumberMask;
        /// <summary>
        /// Item 0 is the "all" entry, and the rest are ServerCameraDBRow objects; the queries pass
        /// null as the camera ID when index 0 or a non-row item is selected.
        /// </summary>
        ComboBox cmbServerCamera;
        Label label_SearchToTime;
        Label label_SearchFromTime;
        Label label_SearchPlateNumber;
        Label label_SearchServerCamera;
        Label lblTotalCount;
        Button button_Close;
        Label labelSeparatorLine1;
        RadioButton radioButton_DVRArchive;
        RadioButton radioButton_SavedImage;
        Label label_SearchCountryCode;
        Label label_Server;
        Panel panel3;
        Label labelCamera;
        Label label_Camera;
        Label labelServer;
        Label label_Time;
        Label labelTime;
        Label labelPlate;
        Label label_Plate;
        Label labelConfidenceLevel;
        Label label_ConfidenceLevel;
        Label label_CountryCode;
        Label labelCountry;
        ContextMenuStrip contextMenuExport;
        ToolStripMenuItem saveImageMenuItem;
        Label label_Duration;
        Label labelSeparatorLine2;
        Label labelDuration;
        GroupBox groupBox1;
        Button button_Save;
        CheckBox checkBoxToTime;
        CheckBox checkBoxFromTime;
        Button button_ExportAll;
        GroupBox groupBoxOrder;
        RadioButton radioButtonDescending;
        RadioButton radioButtonAscending;
        /// <summary>
        /// Free-text country filter, upper-cased invariantly before it reaches the queries; its
        /// list comes from GetUsedCountryCodes.
        /// </summary>
        ComboBox comboBoxCountryCode;
        DataGridViewTextBoxColumn colFrom;
        DataGridViewTextBoxColumn colServer;
        DataGridViewTextBoxColumn colCamera;
        DataGridViewTextBoxColumn colNumber;
        DataGridViewTextBoxColumn colCountry;
        /// <summary>
        /// Its value, cast to int, and comboBox1's text form the two-element object array handed to
        /// both history queries; the designer limits it to 0–99.
        /// </summary>
        NumericUpDown numericUpDown1;
        GroupBox groupBox2;
        ComboBox comboBox1;
        /// <summary>
        /// Its text is turned into an int array by MiscFuncs.DirectionsFromString and passed as the
        /// directions filter.
        /// </summary>
        ComboBox comboBox2;
        GroupBox groupBox3;

        /// <summary>
        /// Builds the controls, with texts and positions taken from the form's resources. The grid
        /// runs in VirtualMode, so it stores no data: each column's DataPropertyName is the key
        /// that dgvDBHistory_CellValueNeeded switches on to pick the RecognitionEntry field. Column
        /// headers and row headers are hidden, and rows are read-only with single full-row
        /// selection.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvestigationForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.comboBoxCountryCode = new System.Windows.Forms.ComboBox();
            this.groupBoxOrder = new System.Windows.Forms.GroupBox();
            this.radioButtonDescending = new System.Windows.Forms.RadioButton();
            this.radioButtonAscending = new System.Windows.Forms.RadioButton();
            this.button_ExportAll = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxToTime = new System.Windows.Forms.CheckBox();
            this.checkBoxFromTime = new System.Windows.Forms.CheckBox();
            this.label_SearchFromTime = new System.Windows.Forms.Label();
            this.dtpFromTime = new System.Windows.Forms.DateTimePicker();
            this.dtpToTime = new System.Windows.Forms.DateTimePicker();
            this.label_SearchToTime = new System.Windows.Forms.Label();
            this.radioButton_SearchToday = new System.Windows.Forms.RadioButton();
            this.radioButton_SearchThisWeek = new System.Windows.Forms.RadioButton();
            this.radioButton_SearchThisMonth = new System.Windows.Forms.RadioButton();
            this.label_SearchCountryCode = new System.Windows.Forms.Label();
            this.labelSeparatorLine1 = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.lblTotalCount = new System.Windows.Forms.Label();
            this.label_SearchPlateNumber = new System.Windows.Forms.Label();
            this.label_SearchServerCamera = new System.Windows.Forms.Label();
            this.label_RecordsFound = new System.Windows.Forms.Label();
            this.tbNumberMask = new System.Windows.Forms.TextBox();
            this.cmbServerCamera = new System.Windows.Forms.ComboBox();
            this.button_Search = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button_Save = new System.Windows.Forms.Button();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelSeparatorLine2 = new System.Windows.Forms.Label();
            this.radioButton_SavedImage = new System.Windows.Forms.RadioButton();
            this.label_Duration = new System.Windows.Forms.Label();
            this.radioButton_DVRArchive = new System.Windows.Forms.RadioButton();
            this.labelCountry = new System.Windows.Forms.Label();
            this.label_CountryCode = new System.Windows.Forms.Label();
            this.labelConfidenceLevel = new System.Windows.Forms.Label();
            this.label_ConfidenceLevel = new System.Windows.Forms.Label();
            this.labelPlate = new System.Windows.Forms.Label();
            this.label_Plate = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.label_Time = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.label_Camera = new System.Windows.Forms.Label();
            this.labelCamera = new System.Windows.Forms.Label();
            this.label_Server = new System.Windows.Forms.Label();
            this.dgvDBHistory = new System.Windows.Forms.DataGridView();
            this.colFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCamera = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._archiveVideo = new ArchiveVideo();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBoxOrder.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDBHistory)).BeginInit();
            this.contextMenuExport.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._archiveVideo);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.dgvDBHistory);
            this.splitContainer1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.comboBoxCountryCode);
            this.panel1.Controls.Add(this.groupBoxOrder);
            this.panel1.Controls.Add(this.button_ExportAll);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label_SearchCountryCode);
            this.panel1.Controls.Add(this.labelSeparatorLine1);
            this.panel1.Controls.Add(this.button_Close);
            this.panel1.Controls.Add(this.lblTotalCount);
            this.panel1.Controls.Add(this.label_SearchPlateNumber);
            this.panel1.Controls.Add(this.label_SearchServerCamera);
            this.panel1.Controls.Add(this.label_RecordsFound);
            this.panel1.Controls.Add(this.tbNumberMask);
            this.panel1.Controls.Add(this.cmbServerCamera);
            this.panel1.Controls.Add(this.button_Search);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.numericUpDown1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            // 
            // comboBoxCountryCode
            // 
            this.comboBoxCountryCode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCountryCode, "comboBoxCountryCode");
            this.comboBoxCountryCode.Name = "comboBoxCountryCode";
            // 
            // groupBoxOrder
            // 
            this.groupBoxOrder.Controls.Add(this.radioButtonDescending);
            this.groupBoxOrder.Controls.Add(this.radioButtonAscending);
            resources.ApplyResources(this.groupBoxOrder, "groupBoxOrder");
            this.groupBoxOrder.Name = "groupBoxOrder";
            this.groupBoxOrder.TabStop = false;
            // 
            // radioButtonDescending
            // 
            resources.ApplyResources(this.radioButtonDescending, "radioButtonDescending");
            this.radioButtonDescending.Checked = true;
            this.radioButtonDescending.Name = "radioButtonDescending";
            this.radioButtonDescending.TabStop = true;
            this.radioButtonDescending.UseVisualStyleBackColor = true;
            // 
            // radioButtonAscending
            // 
            resources.ApplyResources(this.radioButtonAscending, "radioButtonAscending");
            this.radioButtonAscending.Name = "radioButtonAscending";
            this.radioButtonAscending.UseVisualStyleBackColor = true;
            // 
            // button_ExportAll
            // 
            this.button_ExportAll.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.button_ExportAll, "button_ExportAll");
            this.button_ExportAll.Name = "button_ExportAll";
            this.button_ExportAll.UseVisualStyleBackColor = true;
            this.button_ExportAll.Click += new System.EventHandler(this.button_ExportAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxToTime);
            this.groupBox1.Controls.Add(this.checkBoxFromTime);
            this.groupBox1.Controls.Add(this.label_SearchFromTime);
            this.groupBox1.Controls.Add(this.dtpFromTime);
            this.groupBox1.Controls.Add(this.dtpToTime);
            this.groupBox1.Controls.Add(this.label_SearchToTime);
            this.groupBox1.Controls.Add(this.radioButton_SearchToday);
            this.groupBox1.Controls.Add(this.radioButton_SearchThisWeek);
            this.groupBox1.Controls.Add(this.radioButton_SearchThisMonth);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxToTime
            // 
            resources.ApplyResources(this.checkBoxToTime, "checkBoxToTime");
            this.checkBoxToTime.Checked = true;
            this.checkBoxToTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxToTime.Name = "checkBoxToTime";
            this.checkBoxToTime.UseVisualStyleBackColor = true;
            this.checkBoxToTime.CheckedChanged += new System.EventHandler(this.checkBoxToTime_CheckedChanged);
            // 
            // checkBoxFromTime
            // 
            resources.ApplyResources(this.checkBoxFromTime, "checkBoxFromTime");
            this.checkBoxFromTime.Checked = true;
            this.checkBoxFromTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFromTime.Name = "checkBoxFromTime";
            this.checkBoxFromTime.UseVisualStyleBackColor = true;
            this.checkBoxFromTime.CheckedChanged += new System.EventHandler(this.checkBoxFromTime_CheckedChanged);
            // 
            // label_SearchFromTime
            // 
            resources.ApplyResources(this.label_SearchFromTime, "label_SearchFromTime");
            this.label_SearchFromTime.Name = "label_SearchFromTime";
            // 
            // dtpFromTime
            // 
            resources.ApplyResources(this.dtpFromTime, "dtpFromTime");
            this.dtpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromTime.Name = "dtpFromTime";
            this.dtpFromTime.ValueChanged += new System.EventHandler(this.dtpFromTime_ValueChanged);
            // 
            // dtpToTime
            // 
            resources.ApplyResources(this.dtpToTime, "dtpToTime");
            this.dtpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.ValueChanged += new System.EventHandler(this.dtpToTime_ValueChanged);
            // 
            // label_SearchToTime
            // 
            resources.ApplyResources(this.label_SearchToTime, "label_SearchToTime");
            this.label_SearchToTime.Name = "label_SearchToTime";
            // 
            // radioButton_SearchToday
            // 
            resources.ApplyResources(this.radioButton_SearchToday, "radioButton_SearchToday");
            this.radioButton_SearchToday.Name = "radioButton_SearchToday";
            this.radioButton_SearchToday.TabStop = true;
            this.radioButton_SearchToday.UseVisualStyleBackColor = true;
            this.radioButton_SearchToday.CheckedChanged += new System.EventHandler(this.rbToday_CheckedChanged);
            // 
            // radioButton_SearchThisWeek
            // 
            resources.ApplyResources(this.radioButton_SearchThisWeek, "radioButton_SearchThisWeek");
            this.radioButton_SearchThisWeek.Name = "radioButton_SearchThisWeek";
            this.radioButton_SearchThisWeek.TabStop = true;
            this.radioButton_SearchThisWeek.UseVisualStyleBackColor = true;
            this.radioButton_SearchThisWeek.CheckedChanged += new System.EventHandler(this.rbThisWeek_CheckedChanged);
            // 
            // radioButton_SearchThisMonth
            // 
            resources.ApplyResources(this.radioButton_SearchThisMonth, "radioButton_SearchThisMonth");
            this.radioButton_SearchThisMonth.Name = "radioButton_SearchThisMonth";
            this.radioButton_SearchThisMonth.TabStop = true;
            this.radioButton_SearchThisMonth.UseVisualStyleBackColor = true;
            this.radioButton_SearchThisMonth.CheckedChanged += new System.EventHandler(this.rbThisMonth_CheckedChanged);
            // 
            // label_SearchCountryCode
            // 
            resources.ApplyResources(this.label_SearchCountryCode, "label_SearchCountryCode");
            this.label_SearchCountryCode.Name = "label_SearchCountryCode";
            // 
            // labelSeparatorLine1
            // 
            resources.ApplyResources(this.labelSeparatorLine1, "labelSeparatorLine1");
            this.labelSeparatorLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparatorLine1.Name = "labelSeparatorLine1";
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // lblTotalCount
            // 
            resources.ApplyResources(this.lblTotalCount, "lblTotalCount");
            this.lblTotalCount.Name = "lblTotalCount";
            // 
            // label_SearchPlateNumber
            // 
            resources.ApplyResources(this.label_SearchPlateNumber, "label_SearchPlateNumber");
            this.label_SearchPlateNumber.Name = "label_SearchPlateNumber";
            // 
            // label_SearchServerCamera
            // 
            resources.ApplyResources(this.label_SearchServerCamera, "label_SearchServerCamera");
            this.label_SearchServerCamera.Name = "label_SearchServerCamera";
            // 
            // label_RecordsFound
            // 
            resources.ApplyResources(this.label_RecordsFound, "label_RecordsFound");
            this.label_RecordsFound.Name = "label_RecordsFound";
            // 
            // tbNumberMask
            // 
            resources.ApplyResources(this.tbNumberMask, "tbNumberMask");
            this.tbNumberMask.Name = "tbNumberMask";
            // 
            // cmbServerCamera
            // 
            this.cmbServerCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServerCamera.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServerCamera, "cmbServerCamera");
            this.cmbServerCamera.Name = "cmbServerCamera";
            // 
            // button_Search
            // 
            resources.ApplyResources(this.button_Search, "button_Search");
            this.button_Search.Name = "button_Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            this.panel3.Controls.Add(this.button_Save);
            this.panel3.Controls.Add(this.labelDuration);
            this.panel3.Controls.Add(this.labelSeparatorLine2);
            this.panel3.Controls.Add(this.radioButton_SavedImage);
            this.panel3.Controls.Add(this.label_Duration);
            this.panel3.Controls.Add(this.radioButton_DVRArchive);
            this.panel3.Controls.Add(this.labelCountry);
            this.panel3.Controls.Add(this.label_CountryCode);
            this.panel3.Controls.Add(this.labelConfidenceLevel);
            this.panel3.Controls.Add(this.label_ConfidenceLevel);
            this.panel3.Controls.Add(this.labelPlate);
            this.panel3.Controls.Add(this.label_Plate);
            this.panel3.Controls.Add(this.labelTime);
            this.panel3.Controls.Add(this.label_Time);
            this.panel3.Controls.Add(this.labelServer);
            this.panel3.Controls.Add(this.label_Camera);
            this.panel3.Controls.Add(this.labelCamera);
            this.panel3.Controls.Add(this.label_Server);
            this.panel3.Name = "panel3";
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.BackColor = System.Drawing.SystemColors.Control;
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelDuration
            // 
            resources.ApplyResources(this.labelDuration, "labelDuration");
            this.labelDuration.Name = "labelDuration";
            // 
            // labelSeparatorLine2
            // 
            resources.ApplyResources(this.labelSeparatorLine2, "labelSeparatorLine2");
            this.labelSeparatorLine2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparatorLine2.Name = "labelSeparatorLine2";
            // 
            // radioButton_SavedImage
            // 
            resources.ApplyResources(this.radioButton_SavedImage, "radioButton_SavedImage");
            this.radioButton_SavedImage.Name = "radioButton_SavedImage";
            this.radioButton_SavedImage.TabStop = true;
            this.radioButton_SavedImage.UseVisualStyleBackColor = true;
            this.radioButton_SavedImage.CheckedChanged += new System.EventHandler(this.radioButtonSavedImage_CheckedChanged);
            // 
            // label_Duration
            // 
            resources.ApplyResources(this.label_Duration, "label_Duration");
            this.label_Duration.Name = "label_Duration";
            // 
            // radioButton_DVRArchive
            // 
            resources.ApplyResources(this.radioButton_DVRArchive, "radioButton_DVRArchive");
            this.radioButton_DVRArchive.Name = "radioButton_DVRArchive";
            this.radioButton_DVRArchive.TabStop = true;
            this.radioButton_DVRArchive.UseVisualStyleBackColor = true;
            this.radioButton_DVRArchive.CheckedChanged += new System.EventHandler(this.radioButtonDVRArchive_CheckedChanged);
            // 
            // labelCountry
            // 
            resources.ApplyResources(this.labelCountry, "labelCountry");
            this.labelCountry.Name = "labelCountry";
            // 
            // label_CountryCode
            // 
            resources.ApplyResources(this.label_CountryCode, "label_CountryCode");
            this.label_CountryCode.Name = "label_CountryCode";
            // 
            // labelConfidenceLevel
            // 
            resources.ApplyResources(this.labelConfidenceLevel, "labelConfidenceLevel");
            this.labelConfidenceLevel.Name = "labelConfidenceLevel";
            // 
            // label_ConfidenceLevel
            // 
            resources.ApplyResources(this.label_ConfidenceLevel, "label_ConfidenceLevel");
            this.label_ConfidenceLevel.Name = "label_ConfidenceLevel";
            // 
            // labelPlate
            // 
            resources.ApplyResources(this.labelPlate, "labelPlate");
            this.labelPlate.Name = "labelPlate";
            // 
            // label_Plate
            // 
            resources.ApplyResources(this.label_Plate, "label_Plate");
            this.label_Plate.Name = "label_Plate";
            // 
            // labelTime
            // 
            resources.ApplyResources(this.labelTime, "labelTime");
            this.labelTime.Name = "labelTime";
            // 
            // label_Time
            // 
            resources.ApplyResources(this.label_Time, "label_Time");
            this.label_Time.Name = "label_Time";
            // 
            // labelServer
            // 
            resources.ApplyResources(this.labelServer, "labelServer");
            this.labelServer.Name = "labelServer";
            // 
            // label_Camera
            // 
            resources.ApplyResources(this.label_Camera, "label_Camera");
            this.label_Camera.Name = "label_Camera";
            // 
            // labelCamera
            // 
            resources.ApplyResources(this.labelCamera, "labelCamera");
            this.labelCamera.Name = "labelCamera";
            // 
            // label_Server
            // 
            resources.ApplyResources(this.label_Server, "label_Server");
            this.label_Server.Name = "label_Server";
            // 
            // dgvDBHistory
            // 
            this.dgvDBHistory.AllowUserToAddRows = false;
            this.dgvDBHistory.AllowUserToDeleteRows = false;
            this.dgvDBHistory.AllowUserToOrderColumns = true;
            this.dgvDBHistory.AllowUserToResizeRows = false;
            this.dgvDBHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDBHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDBHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDBHistory.ColumnHeadersVisible = false;
            this.dgvDBHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFrom,
            this.colServer,
            this.colCamera,
            this.colNumber,
            this.colCountry});
            resources.ApplyResources(this.dgvDBHistory, "dgvDBHistory");
            this.dgvDBHistory.MultiSelect = false;
            this.dgvDBHistory.Name = "dgvDBHistory";
            this.dgvDBHistory.ReadOnly = true;
            this.dgvDBHistory.RowHeadersVisible = false;
            this.dgvDBHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDBHistory.StandardTab = true;
            this.dgvDBHistory.VirtualMode = true;
            this.dgvDBHistory.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDBHistory_CellValueNeeded);
            this.dgvDBHistory.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvDBHistory_CellToolTipTextNeeded);
            this.dgvDBHistory.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDBHistory_DataError);
            this.dgvDBHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDBHistory_KeyDown);
            this.dgvDBHistory.SelectionChanged += new System.EventHandler(this.dgvDBHistory_SelectionChanged);
            // 
            // colFrom
            // 
            this.colFrom.DataPropertyName = "FromTime";
            dataGridViewCellStyle1.NullValue = null;
            this.colFrom.DefaultCellStyle = dataGridViewCellStyle1;
            this.colFrom.FillWeight = 117.1643F;
            resources.ApplyResources(this.colFrom, "colFrom");
            this.colFrom.Name = "colFrom";
            this.colFrom.ReadOnly = true;
            // 
            // colServer
            // 
            this.colServer.DataPropertyName = "ServerName";
            resources.ApplyResources(this.colServer, "colServer");
            this.colServer.Name = "colServer";
            this.colServer.ReadOnly = true;
            // 
            // colCamera
            // 
            this.colCamera.DataPropertyName = "CameraName";
            resources.ApplyResources(this.colCamera, "colCamera");
            this.colCamera.Name = "colCamera";
            this.colCamera.ReadOnly = true;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "PlateNumber";
            this.colNumber.FillWeight = 51.31284F;
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            // 
            // colCountry
            // 
            this.colCountry.DataPropertyName = "CountryCode";
            resources.ApplyResources(this.colCountry, "colCountry");
            this.colCountry.Name = "colCountry";
            this.colCountry.ReadOnly = true;
            // 
            // contextMenuExport
            // 
            this.contextMenuExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveImageMenuItem});
            this.contextMenuExport.Name = "contextMenuExport";
            resources.ApplyResources(this.contextMenuExport, "contextMenuExport");
            // 
            // saveImageMenuItem
            // 
            this.saveImageMenuItem.Name = "saveImageMenuItem";
            resources.ApplyResources(this.saveImageMenuItem, "saveImageMenuItem");
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            resources.GetString("comboBox2.Items"),
            resources.GetString("comboBox2.Items1"),
            resources.GetString("comboBox2.Items2")});
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // _archiveVideo
            // 
            resources.ApplyResources(this._archiveVideo, "_archiveVideo");
            this._archiveVideo.BackColor = System.Drawing.SystemColors.Window;
            this._archiveVideo.Name = "_archiveVideo";
            // 
            // InvestigationForm
            // 
            this.AcceptButton = this.button_Search;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.splitContainer1);
            this.Name = "InvestigationForm";
            this.Load += new System.EventHandler(this.InvestigationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DBHistoryView_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBoxOrder.ResumeLayout(false);
            this.groupBoxOrder.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDBHistory)).EndInit();
            this.contextMenuExport.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Brings a minimized window back to its normal size.</summary>
        public void Restore()
        {
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Restores the saved layout and fills the camera list. Then either shows everything from
        /// the oldest stored read up to the end of today, or, when an entry is given, jumps to that
        /// entry through SetFilterByEntry.
        /// </summary>
        public InvestigationForm(RecognitionEntry entry, bool plateFilter)
        {
            Log.Trace(this, "Begin");
            InitializeComponent();

            Bounds = Settings.Default.InvestigationFormBounds;
            WindowState = Settings.Default.InvestigationFormWindowState;

            // A double-click on a column divider throws Program.DataGridWorkaroundException from
            // the event handler.
            dgvDBHistory.ColumnDividerDoubleClick += (s, e) => { throw new Program.DataGridWorkaroundException(); };

            // Fill mode is turned off while the saved weights are assigned and turned back on
            // afterwards, so widths are computed from the complete set.
            dgvDBHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // The setting is a comma-separated list of invariant-culture floats, one per column in
            // grid order, as written by DBHistoryView_FormClosing. Extra entries are ignored,
            // missing ones keep the designer weight, and unparsable ones are skipped.
            string[] fillWeights = Settings.Default.InvestigationFormColumnFillWeights.Split(',');
            for (int i = 0; i < dgvDBHistory.Columns.Count; ++i)
            {
                if (i >= fillWeights.Length) break;

                float f;
                if (float.TryParse(fillWeights[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    dgvDBHistory.Columns[i].FillWeight = f;
            }
            dgvDBHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            _archiveVideo.transparentPanel.Paint += TransparentPanelPaint;
            dgvDBHistory.Columns[0].DefaultCellStyle.Format = MiscFuncs.DateTimeFormat;
            dtpFromTime.CustomFormat = dtpToTime.CustomFormat = MiscFuncs.DateTimeFormat;

            cmbServerCamera.Items.Add(Resources.FilterServerCameraAll);
            // Item 0 is the "all" entry; the queries test for it by index or by type.
            cmbServerCamera.Items.AddRange(_dba.ReadServerCameras().ToArray());

            if (entry == null)
            {
                cmbServerCamera.SelectedIndex = 0;
                dtpFromTime.Value = _dba.FindMinFromTime();
                // Tomorrow at midnight minus one second, the last second of today.
                dtpToTime.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
                RefreshGrid();
                // Loads the first page, so row 0 has data before anything reads _entriesList.
                if (dgvDBHistory.RowCount > 0)
                {
                    var arg = new DataGridViewCellValueEventArgs(0, 0);
                    dgvDBHistory_CellValueNeeded(dgvDBHistory, arg);
                }
            }
            else
            {
                SetFilterByEntry(entry, plateFilter);
            }

            tbNumberMask.Select();

            // This runs after SetFilterByEntry, so the entry path queries with an empty country
            // list but whatever text the box holds.
            comboBoxCountryCode.Items.AddRange(GetUsedCountryCodes());

            // Each search label is right-aligned 5 px to the left of its input and set 2 px lower,
            // whatever width the translated text gives it.
            label_SearchPlateNumber.Location = new Point(tbNumberMask.Location.X - 5 - label_SearchPlateNumber.Size.Width, tbNumberMask.Location.Y + 2);
            label_SearchServerCamera.Location = new Point(cmbServerCamera.Location.X - 5 - label_SearchServerCamera.Size.Width, cmbServerCamera.Location.Y + 2);
            label_SearchCountryCode.Location = new Point(comboBoxCountryCode.Location.X - 5 - label_SearchCountryCode.Size.Width, comboBoxCountryCode.Location.Y + 2);

            Log.Trace(this, "End");
        }

        void InvestigationForm_Load(object sender, EventArgs e)
        {
            // Set at Load rather than in the constructor, after the splitter has its final size.
            splitContainer1.SplitterDistance = Settings.Default.InvestigationFormSplitterDistance;
        }

        void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        void DBHistoryView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Trace(this, "Invoke");
            // RestoreBounds is stored when the window is maximized or minimized, so the
            // normal-state rectangle is what comes back next time.
            Settings.Default.InvestigationFormBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            Settings.Default.InvestigationFormWindowState = WindowState;
            Settings.Default.InvestigationFormSplitterDistance = splitContainer1.SplitterDistance;
            // Builds e.g. "117.1643,100,100,51.31284,100", in the invariant format that the
            // constructor parses back.
            var sb = new StringBuilder();
            foreach (DataGridViewColumn c in dgvDBHistory.Columns)
            {
                if (sb.Length > 0) sb.Append(',');
                sb.Append(c.FillWeight.ToString(CultureInfo.InvariantCulture));
            }
            Settings.Default.InvestigationFormColumnFillWeights = sb.ToString();
            Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            // The archive control is disposed on every call, whether or not disposing is true.
            _archiveVideo.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collects the country codes configured on every camera of every server. Each camera's
        /// value is split on commas, empty pieces are dropped, duplicates are removed by
        /// case-sensitive match, and the result is sorted. Example: "CZ,SK," and "SK" give { "CZ",
        /// "SK" }.
        /// </summary>
        string[] GetUsedCountryCodes()
        {
            var countryCodes = new List<string>();
            foreach (DVRServerWrapper serverWrapper in MainScreen.ServerWrappers)
            {
                foreach (DVRCameraEngine cameraEngine in serverWrapper.CameraEngines)
                {
                    string[] codes = cameraEngine.Config.CountryCode.Split(',');
                    foreach (var code in codes)
                    {
                        if (code.Length != 0 && !countryCodes.Contains(code))
                            countryCodes.Add(code);
                    }
                }
            }
            countryCodes.Sort();
            return countryCodes.ToArray();
        }

        /// <summary>
        /// Resets the filters to all cameras and the full time span, optionally filtered by the
        /// entry's plate. It then pages through the results until the row with the entry's Id is
        /// found, and scrolls to and selects that row.
        /// </summary>
        public void SetFilterByEntry(RecognitionEntry entry, bool plateFilter)
        {
            Log.Trace(this, "Begin");
            cmbServerCamera.SelectedIndex = 0;
            tbNumberMask.Text = plateFilter ? entry.PlateNumber : "";
            dtpFromTime.Value = _dba.FindMinFromTime();
            dtpToTime.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            // The reload would otherwise fire SelectionChanged and load a frame for a row that is
            // about to be replaced.
            _ignoreSelect = true;
            RefreshGrid();
            _ignoreSelect = false;
            for (int i = 0; i < dgvDBHistory.RowCount; i++)
            {
                // Each call pages in data up to row i if it is not cached yet, so _entriesList[i]
                // exists for the Id check. Finding a late entry can therefore read many pages.
                var arg = new DataGridViewCellValueEventArgs(0, i);
                dgvDBHistory_CellValueNeeded(dgvDBHistory, arg);
                if (_entriesList[i].Id == entry.Id)
                {
                    Log.Trace(this, "Select RowIndex=" + i);
                    // Scrolling to row 0 cannot move the selection, so the guard is needed only
                    // for i > 0.
                    if (i > 0) _ignoreSelect = true;
                    dgvDBHistory.FirstDisplayedScrollingRowIndex = i;
                    _ignoreSelect = false;
                    // Cleared first so that setting the cell is a real change even when that cell
                    // was already current.
                    dgvDBHistory.CurrentCell = null;
                    dgvDBHistory.CurrentCell = dgvDBHistory.Rows[i].Cells[0];
                    dgvDBHistory.Rows[i].Selected = true;
                    return;
                }
            }
            Log.Warning(this, "Entry not yet found in database");
            dgvDBHistory.FirstDisplayedScrollingRowIndex = 0;
        }

        /// <summary>
        /// Redraws the overlay on top of the video area. In saved-image mode it draws the frame
        /// fitted to the panel, the plate outline and a lime trend arrow. In archive mode it draws
        /// only the plate outline, mapped through the archive's current ratio.
        /// </summary>
        void TransparentPanelPaint(object sender, PaintEventArgs e)
        {
            using (Graphics gr = _archiveVideo.transparentPanel.CreateGraphics())
            {
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The panel paints no background of its own: what the archive does not cover (the
                // letterbox strips, a read without a frame) is cleared here.
                if (!radioButton_DVRArchive.Checked) gr.Clear(_archiveVideo.videoPanel.BackColor);
                if (radioButton_SavedImage.Checked && _image != null)
                {
                    // The fitted rectangle gives the mapping from image pixels to panel pixels:
                    // offset (r.Left, r.Top) and scale r.Width / image width. For example, a 1000
                    // px-wide image fitted into 500 px gives Kx = 0.5.
                    Rectangle r = GraphicFuncs.GetImageRectange(_image.Size, _archiveVideo.VideoPanelSize);
                    gr.DrawImage(_image, r);
                    var ratio = new GraphicFuncs.Ratio { Dx = r.Left, Dy = r.Top, Kx = (double)r.Width / _image.Width, Ky = (double)r.Height / _image.Height };
                    gr.DrawPolygon(_platePen, GraphicFuncs.ConvertCoordinates(_platePolygon, ratio));
                    // The arrow tip lies 125 image pixels from the plate center along the
                    // normalized trend, so its larger component is always exactly 125 px.
                    var trend = new Point(_center.X + (int)(_Xnorm * 125), _center.Y + (int)(_Ynorm * 125));
                    gr.DrawLine(new Pen(Color.Lime, 1), GraphicFuncs.ConvertCoordinates(_center, ratio), GraphicFuncs.ConvertCoordinates(trend, ratio));
                    // The head's two points are the tip rotated by +195 and −195 about the center.
                    // Each is then moved 1/1.75 of the way back toward the tip, which shortens the
                    // barbs.
                    Point p1 = MiscFuncs.RotatePoint(trend, 195, _center);
                    Point p2 = MiscFuncs.RotatePoint(trend, -195, _center);
                    p1.X += (int)((trend.X - p1.X) / 1.75);
                    p1.Y += (int)((trend.Y - p1.Y) / 1.75);
                    p2.X += (int)((trend.X - p2.X) / 1.75);
                    p2.Y += (int)((trend.Y - p2.Y) / 1.75);
                    gr.DrawLine(new Pen(Color.Lime, 1), GraphicFuncs.ConvertCoordinates(trend, ratio), GraphicFuncs.ConvertCoordinates(p1, ratio));
                    gr.DrawLine(new Pen(Color.Lime, 1), GraphicFuncs.ConvertCoordinates(trend, ratio), GraphicFuncs.ConvertCoordinates(p2, ratio));
                }
                else if (radioButton_DVRArchive.Checked && _archiveVideo.StoredStream != null && _archiveVideo.axScreen.Visible)
                {
                    // An invalid ratio means no usable frame geometry yet, so nothing is drawn
                    // over the archive.
                    GraphicFuncs.Ratio ratio = _archiveVideo.GetRatio();
                    if (ratio.IsValid)
                        gr.DrawPolygon(_platePen, GraphicFuncs.ConvertCoordinates(_platePolygon, ratio));
                }
            }
        }

        /// <summary>
        /// Clears the cache and asks the database only for the number of matching rows. That number
        /// becomes the grid's RowCount; the rows themselves are fetched lazily by
        /// dgvDBHistory_CellValueNeeded.
        /// </summary>
        void RefreshGrid()
        {
            Log.Trace(this, "Begin");
            dgvDBHistory.Rows.Clear();
            _entriesList.Clear();

            int[] directions = MiscFuncs.DirectionsFromString(comboBox2.Text);
            // The camera ID is null for the "all" entry. A start or end time whose checkbox is
            // cleared is passed as null, leaving that side of the range open.
            int rowCount = _dba.ReadHistoryCount(
                cmbServerCamera.SelectedItem is ServerCameraDBRow ? ((ServerCameraDBRow)cmbServerCamera.SelectedItem).ID : null,
                tbNumberMask.Text, comboBoxCountryCode.Text.ToUpperInvariant(),
                checkBoxFromTime.Checked ? dtpFromTime.Value : null,
                checkBoxToTime.Checked ? dtpToTime.Value : null,
                new object[] { (int)numericUpDown1.Value, comboBox1.Text },
                directions);
            // Changing RowCount can move the selection; the guard keeps SelectionChanged from
            // loading a frame for a row not yet fetched.
            _ignoreSelect = true;
            dgvDBHistory.RowCount = rowCount;
            _ignoreSelect = false;
            // A count of 5001 or more is not taken as exact: the label shows "> 5000" in dark red,
            // and the true end is found while paging. For example, 120 gives "120", and 6000 gives
            // "> 5000".
            _rowCountFinal = rowCount < 5000 + 1;

            if (_rowCountFinal)
            {
                lblTotalCount.Text = rowCount.ToString();
                lblTotalCount.ForeColor = SystemColors.ControlText;
            }
            else
            {
                lblTotalCount.Text = "> " + 5000;
                lblTotalCount.ForeColor = Color.DarkRed;
            }

            // Export stays disabled until the paging code has seen the end of the result set.
            button_ExportAll.Enabled = false;
            if (rowCount > 0)
            {
                panel3.Visible = true;
                _archiveVideo.Visible = true;
                // Called directly because setting RowCount under the guard suppressed the event;
                // this loads the first page and the selected read.
                dgvDBHistory_SelectionChanged(dgvDBHistory, EventArgs.Empty);
            }
            else
            {
                panel3.Visible = false;
                _archiveVideo.Visible = false;
                _entry = null;
            }

            Log.Trace(this, "End");
        }

        /// <summary>
        /// A page is 100 rows plus one. While the total is not final, the extra row is the last
        /// grid row, and requesting it is what triggers the next page.
        /// </summary>
        const int DbPageSize = 100 + 1;
        /// <summary>
        /// Cache of fetched reads; index i is grid row i, and the cache only grows until
        /// RefreshGrid clears it.
        /// </summary>
        readonly List<RecognitionEntry> _entriesList = new List<RecognitionEntry>();
        readonly DBAdapter _dba = LocalHelpers.Static<DBAdapter>.Value;
        readonly Pen _platePen = new Pen(Color.Red, 1);

        /// <summary>
        /// The read shown in panel3 and used by the exports; null when the result set is empty.
        /// </summary>
        RecognitionEntry _entry;
        Image _image;
        /// <summary>
        /// Pixel size of the decoded saved frame, reported to the report templates; 0 when there is
        /// no saved frame.
        /// </summary>
        int _imageWidth;
        int _imageHeight;
        /// <summary>
        /// The plate's four corners in image coordinates, in the order Corner1–Corner4.
        /// </summary>
        Point[] _platePolygon;
        /// <summary>
        /// Center of the plate's bounding box, where the trend arrow starts.
        /// </summary>
        Point _center;
        double _Xnorm;
        double _Ynorm;
        /// <summary>
        /// While true, dgvDBHistory_SelectionChanged returns at once; set around RowCount changes
        /// and scrolling.
        /// </summary>
        bool _ignoreSelect;
        /// <summary>
        /// True once the exact number of matching rows is known; export is allowed only then.
        /// </summary>
        bool _rowCountFinal;
        /// <summary>
        /// Re-entry guard: changing RowCount inside the fetch can raise CellValueNeeded again, and
        /// that nested call is skipped.
        /// </summary>
        bool _dbHistoryReadingInProgress;
        /// <summary>
        /// Set while a date preset changes pickers and checkboxes, so their change handlers do not
        /// uncheck the preset that caused it.
        /// </summary>
        bool _skipRadioButtonChange;

        /// <summary>
        /// Supplies one cell's value, fetching pages from the database when needed. The grid calls
        /// it, and so do other methods of this form that pass column 0 of a row just to force that
        /// row to be loaded.
        /// </summary>
        void dgvDBHistory_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_dbHistoryReadingInProgress)
            {
                Log.Trace(this, "Skipped due to reentry");
                return;
            }
            _dbHistoryReadingInProgress = true;
            try
            {
                Log.Trace(this, string.Format("Begin: RowIndex={0}, ColumnIndex={1}", e.RowIndex, e.ColumnIndex));
                // A fetch is needed when the row is past the cache, or when the row is the last
                // cached one while the total is still open (the sentinel row).
                if (e.RowIndex >= _entriesList.Count ||
                    !_rowCountFinal && e.RowIndex == _entriesList.Count - 1)
                {
                    try
                    {
                        // Reads enough rows to reach past the requested row by one page. With 101
                        // cached and row 100 requested: count = 100 + 101 − 101 = 100, read from
                        // offset 101. With an empty cache and row 0: 101 rows from offset 0.
                        // Requesting the last row reads everything that remains in one call.
                        int count = e.RowIndex + DbPageSize - _entriesList.Count;
                        List<RecognitionEntry> records = _dba.ReadHistory(
                            cmbServerCamera.SelectedIndex > 0 ? ((ServerCameraDBRow)cmbServerCamera.SelectedItem).ID : null,
                            tbNumberMask.Text, comboBoxCountryCode.Text.ToUpperInvariant(),
                            checkBoxFromTime.Checked ? dtpFromTime.Value : null,
                            checkBoxToTime.Checked ? dtpToTime.Value : null,
                            new object[] { (int)numericUpDown1.Value, comboBox1.Text },
                            MiscFuncs.DirectionsFromString(comboBox2.Text),
                            _entriesList.Count, count,
                            "from_time " + (radioButtonDescending.Checked ? "desc" : "asc"));
                        Log.Trace(this, string.Format("Fetched {0} entries", records.Count));
                        _entriesList.AddRange(records);
                        bool wasIgnoreSelect = _ignoreSelect;
                        _ignoreSelect = true;
                        // A short page means the end was reached: the grid shrinks to exactly the
                        // cached rows, and the count becomes final.
                        if (records.Count < count)
                        {
                            _rowCountFinal = true;
                            dgvDBHistory.RowCount = _entriesList.Count;
                            lblTotalCount.Text = dgvDBHistory.RowCount.ToString();
                            lblTotalCount.ForeColor = SystemColors.ControlText;
                        }
                        // A full page while the count is open grows the grid so the new sentinel
                        // row is reachable. The label shows one less than the row count, because
                        // that last row is the unconfirmed extra one.
                        if (dgvDBHistory.RowCount < _entriesList.Count)
                        {
                            dgvDBHistory.RowCount = _entriesList.Count;
                            if (_rowCountFinal)
                            {
                                lblTotalCount.Text = dgvDBHistory.RowCount.ToString();
                                lblTotalCount.ForeColor = SystemColors.ControlText;
                            }
                            else
                            {
                                lblTotalCount.Text = "> " + (dgvDBHistory.RowCount - 1);
                                lblTotalCount.ForeColor = Color.DarkRed;
                            }
                        }
                        button_ExportAll.Enabled = _rowCountFinal;
                        _ignoreSelect = wasIgnoreSelect;
                    }
                    catch (Exception ex)
                    {
                        // A database failure is logged and the row falls through to the error text
                        // below; the grid is not left in an exception state.
                        Log.Error(this, Resources.MsgCaptionDatabaseError, ex);
                    }
                }
                if (e.RowIndex < _entriesList.Count)
                {
                    if (e.ColumnIndex < 0 || e.ColumnIndex >= dgvDBHistory.Columns.Count)
                        throw new ApplicationException("Invalid ColumnIndex: " + e.ColumnIndex);
                    switch (dgvDBHistory.Columns[e.ColumnIndex].DataPropertyName)
                    {
                        case "ServerName":
                            e.Value = _entriesList[e.RowIndex].ServerName;
                            break;
                        case "CameraName":
                            e.Value = _entriesList[e.RowIndex].CameraName;
                            break;
                        case "FromTime":
                            e.Value = _entriesList[e.RowIndex].FromTime;
                            break;
                        case "ToTime":
                            e.Value = _entriesList[e.RowIndex].ToTime;
                            break;
                        case "PlateNumber":
                            e.Value = _entriesList[e.RowIndex].PlateNumber;
                            break;
                        case "CountryCode":
                            e.Value = _entriesList[e.RowIndex].CountryCode;
                            break;
                    }
                    // Each cell is colored by the read's trigger, through
                    // MiscFuncs.GetTriggerColor.
                    dgvDBHistory[e.ColumnIndex, e.RowIndex].Style.BackColor = MiscFuncs.GetTriggerColor(_entriesList[e.RowIndex].TriggerId);
                }
                else
                {
                    // Shown for rows the fetch could not supply, such as after a database error.
                    e.Value = Resources.ErrorStr;
                }
                Log.Trace(this, "End");
            }
            finally
            {
                _dbHistoryReadingInProgress = false;
            }
        }

        /// <summary>
        /// Also reached by F5 in the grid. After reloading, it selects row 0 so the first read is
        /// shown.
        /// </summary>
        void btnSearch_Click(object sender, EventArgs e)
        {
            if (_dba.IsMainGuiThreadReentry)
            {
                Log.Trace(this, "Skip main thread reentry");
                return;
            }

            dgvDBHistory.Select(); // otherwise dgvDBHistory.CurrentCell below doesn't work
            RefreshGrid();
            if (dgvDBHistory.Rows.Count > 0 && dgvDBHistory.Rows[0].Cells.Count > 0)
            {
                // Cleared first so that the assignment counts as a change even when row 0 was
                // already current, which shows the new row 0's read.
                dgvDBHistory.CurrentCell = null;
                dgvDBHistory.CurrentCell = dgvDBHistory.Rows[0].Cells[0];
            }
        }

        /// <summary>
        /// Loads everything about the selected row: the frame and reloaded entry from the database,
        /// the plate outline and trend, the saved image, and the archive stream near the frame
        /// time. It then updates the labels in panel3.
        /// </summary>
        void dgvDBHistory_SelectionChanged(object sender, EventArgs e)
        {
            if (_ignoreSelect || dgvDBHistory.SelectedRows.Count == 0) return;

            Log.Trace(this, "Begin: SelectedRowIndex=" + dgvDBHistory.SelectedRows[0].Index);
            // Populate row cells - in case virtual mode is on - otherwise we can get outdated entry
            var arg = new DataGridViewCellValueEventArgs(0, dgvDBHistory.SelectedRows[0].Index);
            dgvDBHistory_CellValueNeeded(dgvDBHistory, arg);
            // The forced fetch can fail or find fewer rows, and then there is no entry to show.
            if (dgvDBHistory.SelectedRows[0].Index >= _entriesList.Count) return;
            // Drops the previous read's frame bytes, so only the current read's frame stays
            // referenced.
            if (_entry != null) _entry.Frame = null;
            _entry = _entriesList[dgvDBHistory.SelectedRows[0].Index];
            _entry.Frame = _dba.ReadFrameAndReloadEntry(_entry);
            _platePolygon = new Point[]
            {
                new Point(_entry.Corner1X, _entry.Corner1Y),
                new Point(_entry.Corner2X, _entry.Corner2Y),
                new Point(_entry.Corner3X, _entry.Corner3Y),
                new Point(_entry.Corner4X, _entry.Corner4Y)
            };
            // The trend is scaled so its larger component has magnitude 1. TrendX = -4 and TrendY
            // = 2 give m = 4, _Xnorm = -1 and _Ynorm = 0.5. A read without a trend gets 0 and 0
            // (no arrow) rather than keeping the previous read's.
            double tx = Math.Abs(_entry.TrendX);
            double ty = Math.Abs(_entry.TrendY);
            double m = tx >= ty ? tx : ty;
            _Xnorm = _Ynorm = 0;
            if (m != 0)
            {
                _Xnorm = _entry.TrendX / m;
                _Ynorm = _entry.TrendY / m;
            }
            int[] x = { _entry.Corner1X, _entry.Corner2X, _entry.Corner3X, _entry.Corner4X };
            int[] y = { _entry.Corner1Y, _entry.Corner2Y, _entry.Corner3Y, _entry.Corner4Y };

            // Bounding box of the four corners: ax/ay are the maxima and bx/by the minima. Corners
            // x = 10, 50, 52, 12 give ax = 52, bx = 10, w = 42 and px = 10 + 21 = 31.
            int ax = x[0], bx = x[3], ay = y[0], by = y[3];

            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] > ax) ax = x[i];
                if (x[i] < bx) bx = x[i];
            }
            for (int i = 0; i < x.Length; i++)
            {
                if (y[i] > ay) ay = y[i];
                if (y[i] < by) by = y[i];
            }
            int w = Math.Abs(ax - bx);
            int h = Math.Abs(ay - by);
            int px = bx + w / 2;
            int py = by + h / 2;
            _center = new Point(px, py);


            if (_entry.Frame != null && _entry.Frame.Length != 0)
            {
                // Checking the saved-image radio here runs its CheckedChanged handler, which
                // disables the archive's playback controls.
                _image = new Bitmap(new MemoryStream(_entry.Frame));
                _imageWidth = _image.Width;
                _imageHeight = _image.Height;
                radioButton_SavedImage.Enabled = true;
                radioButton_SavedImage.Checked = true;
                saveImageMenuItem.Enabled = true;
            }
            else
            {
                _image = null;
                _imageWidth = 0;
                _imageHeight = 0;
                radioButton_SavedImage.Enabled = false;
                radioButton_SavedImage.Checked = false;
                saveImageMenuItem.Enabled = false;
            }

            // The previous read's stream is closed before a new one is looked up, so at most one
            // stream is open.
            _archiveVideo.CloseStoredStream();
            // Cameras are matched by server title and camera title; a read from a camera that is
            // no longer configured gets no archive.
            DVRCameraEngine camera = FindCamera(_entry.ServerName, _entry.CameraName);
            if (camera != null)
                _archiveVideo.FindStoredStream(camera, _entry.FrameTime, false);

            radioButton_DVRArchive.Enabled = _archiveVideo.StoredStream != null;
            bool wasDVRstate = radioButton_DVRArchive.Checked;
            // The archive is preferred only when there is no saved image.
            radioButton_DVRArchive.Checked = radioButton_DVRArchive.Enabled && !radioButton_SavedImage.Checked;
            // When the radio was already checked and stays checked, CheckedChanged does not fire,
            // so the handler is called directly to show the new stream.
            if (wasDVRstate && radioButton_DVRArchive.Checked) radioButtonDVRArchive_CheckedChanged(null, null);
            _archiveVideo.Invalidate(true);
            // Under Mono Invalidate(true) reaches only the control's own children, not the overlay
            // panel inside its video panel.
            _archiveVideo.transparentPanel.Invalidate();

            labelServer.Text = _entry.ServerName;
            labelCamera.Text = _entry.CameraName;
            labelPlate.Text = _entry.PlateNumber;
            labelConfidenceLevel.Text = _entry.ConfidenceLevel.ToLocalizedString();
            labelCountry.Text = _entry.CountryCode;
            labelTime.Text = _entry.FromTime.ToString(MiscFuncs.DateTimeFormat);
            // Empty when ToTime is not after FromTime.
            labelDuration.Text = _entry.ToTime > _entry.FromTime ? (_entry.ToTime - _entry.FromTime).ToLocalizedString() : "";
            panel3.Invalidate(true);
            Log.Trace(this, "End");
        }

        /// <summary>
        /// Returns the first camera whose CameraTitle matches, searched in servers whose Title
        /// matches. Servers sharing a title are all searched, and null is returned when nothing
        /// matches.
        /// </summary>
        static DVRCameraEngine FindCamera(string serverName, string cameraName)
        {
            foreach (DVRServerWrapper serverWrapper in MainScreen.ServerWrappers)
                if (serverWrapper.Title == serverName)
                {
                    foreach (DVRCameraEngine cameraEngine in serverWrapper.CameraEngines)
                        if (cameraEngine.Config.CameraTitle == cameraName)
                            return cameraEngine;
                }
            return null;
        }

        /// <summary>
        /// Sets the range from today 00:00 to today 23:59:59 and enables both ends.
        /// </summary>
        void rbToday_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SearchToday.Checked)
            {
                _skipRadioButtonChange = true;
                dtpFromTime.Value = DateTime.Today;
                dtpToTime.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
                checkBoxFromTime.Checked = true;
                checkBoxToTime.Checked = true;
                _skipRadioButtonChange = false;
            }
        }

        void rbThisWeek_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SearchThisWeek.Checked)
            {
                _skipRadioButtonChange = true;
                // Monday gives 0 and Sunday gives 6 (DayOfWeek has Sunday = 0). On a Wednesday the
                // value is 2, so the range runs from Monday 00:00 to Sunday 23:59:59 (today + 5
                // days − 1 s).
                int daysSinceMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
                dtpFromTime.Value = DateTime.Today.AddDays(-daysSinceMonday);
                dtpToTime.Value = DateTime.Today.AddDays(7 - daysSinceMonday).AddSeconds(-1);
                checkBoxFromTime.Checked = true;
                checkBoxToTime.Checked = true;
                _skipRadioButtonChange = false;
            }
        }

        void rbThisMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SearchThisMonth.Checked)
            {
                _skipRadioButtonChange = true;
                // Today minus (Day − 1) days is the first of the month. On the 15th of a 31-day
                // month, the range is the 1st 00:00 to the 31st 23:59:59.
                dtpFromTime.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                dtpToTime.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).AddSeconds(-1);
                checkBoxFromTime.Checked = true;
                checkBoxToTime.Checked = true;
                _skipRadioButtonChange = false;
            }
        }

        /// <summary>
        /// The checkbox enables its picker. A manual change also clears whichever date preset is
        /// checked, since the range no longer matches it.
        /// </summary>
        void checkBoxFromTime_CheckedChanged(object sender, EventArgs e)
        {
            dtpFromTime.Enabled = checkBoxFromTime.Checked;
            if (_skipRadioButtonChange) return;
            radioButton_SearchToday.Checked = false;
            radioButton_SearchThisWeek.Checked = false;
            radioButton_SearchThisMonth.Checked = false;
        }

        void checkBoxToTime_CheckedChanged(object sender, EventArgs e)
        {
            dtpToTime.Enabled = checkBoxToTime.Checked;
            if (_skipRadioButtonChange) return;
            radioButton_SearchToday.Checked = false;
            radioButton_SearchThisWeek.Checked = false;
            radioButton_SearchThisMonth.Checked = false;
        }
        void dtpFromTime_ValueChanged(object sender, EventArgs e)
        {
            if (_skipRadioButtonChange) return;
            radioButton_SearchToday.Checked = false;
            radioButton_SearchThisWeek.Checked = false;
            radioButton_SearchThisMonth.Checked = false;
        }

        void dtpToTime_ValueChanged(object sender, EventArgs e)
        {
            if (_skipRadioButtonChange) return;
            radioButton_SearchToday.Checked = false;
            radioButton_SearchThisWeek.Checked = false;
            radioButton_SearchThisMonth.Checked = false;
        }

        /// <summary>
        /// Archive mode re-enables the archive's own controls and starts showing the stored stream
        /// if its screen is hidden.
        /// </summary>
        void radioButtonDVRArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_DVRArchive.Checked)
            {
                foreach (Control c in _archiveVideo.Controls)
                    c.Enabled = true;
                _archiveVideo.Refresh();
                if (!_archiveVideo.axScreen.Visible)
                    _archiveVideo.ShowStoredStream();
            }
        }

        /// <summary>
        /// Saved-image mode disables the playback controls but keeps the video and overlay panels
        /// enabled.
        /// </summary>
        void radioButtonSavedImage_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SavedImage.Checked)
            {
                foreach (Control c in _archiveVideo.Controls)
                    c.Enabled = false;
                _archiveVideo.videoPanel.Enabled = true;
                _archiveVideo.transparentPanel.Enabled = true;
            }
        }

        void dgvDBHistory_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Rows not yet fetched get no tooltip, instead of triggering a database read.
            if (e.RowIndex < _entriesList.Count)
                e.ToolTipText = _entriesList[e.RowIndex].GetToolTipText();
        }

        void dgvDBHistory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5) btnSearch_Click(sender, null);
        }

        /// <summary>
        /// Asks for a file name and type, then writes the selected read. The dialog's FilterIndex
        /// is 1-based: 1 is the PDF report, 2 the JPEG report and 3 the bare JPEG. The two JPEG
        /// types are offered only when an image source is selected. The chosen type is saved only
        /// when it differs from the stored one.
        /// </summary>
        void buttonSave_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
                {
                    FileName = "LPR_" + labelPlate.Text,
                    Filter = "PDF Report|*.pdf",
                    RestoreDirectory = true,
                    FilterIndex = AppSettings.Default.ExportType
                };
            if (radioButton_SavedImage.Checked || radioButton_DVRArchive.Checked)
                saveFileDialog.Filter += "|JPEG Report|*.jpg|JPEG Image only|*.jpg";

            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;

            switch (saveFileDialog.FilterIndex)
            {
                case 1:
                    SaveReportPdf(saveFileDialog.FileName);
                    break;
                case 2:
                    SaveReportJpeg(saveFileDialog.FileName);
                    break;
                case 3:
                    SaveImageJpeg(saveFileDialog.FileName);
                    break;
                default:
                    throw new ApplicationException("Unknown file type");
            }
            if (AppSettings.Default.ExportType != saveFileDialog.FilterIndex)
            {
                AppSettings.Default.ExportType = saveFileDialog.FilterIndex;
                AppSettings.Default.Save();
            }
        }

        /// <summary>
        /// Wraps a value in double quotes after deleting any quotes and backslashes from it, so it
        /// stays a single argument. A null value gives "" (two quote marks); A4" becomes "A4".
        /// </summary>
        static string QuoteArgument(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "").Replace("\\", "") + "\"";
        }

        /// <summary>
        /// The converter shipped beside the program (wkhtml\name.exe), else the system's own of
        /// that name on the PATH (Debian's wkhtmltopdf package holds wkhtmltopdf and wkhtmltoimage).
        /// </summary>
        static string WkHtmlTool(string name)
        {
            string shipped = Path.Combine(AppController.InstallDir, "wkhtml", name + ".exe");
            return File.Exists(shipped) ? shipped : name;
        }

        /// <summary>
        /// Renders a template to report.html in the working directory and converts it with
        /// wkhtmltopdf, which may read the files of that directory (--allow .). It moves the result to the chosen path and deletes the temporary files. The
        /// relative file names resolve against WorkingDirectory.
        /// </summary>
        void SaveReportPdf(string filePath)
        {
            var exportForm = new ExportPdfSetupForm();
            // The setup dialog stores its choices in AppSettings, which the argument string below
            // reads.
            if (exportForm.ShowDialog(this) == DialogResult.Cancel) return;
            new ThreadJobHelper("html2pdf").DoJobWaitResult(new Action(() =>
                {
                    int width, height;
                    // A false return means the archive frame was outside the read's time window;
                    // the warning has already been shown.
                    if (!SaveCurrentImage("image.jpg", true, out width, out height)) return;
                    // A custom template in the install's template folder takes precedence over the
                    // stock one.
                    if (TemplateExists("pdf_custom.html"))
                        GenerateFileFromTemplate("pdf_custom.html", "image.jpg", width, height, false, "report.html");
                    else
                        GenerateFileFromTemplate("pdf.html", "image.jpg", width, height, false, "report.html");
                    ProcessStartInfo wkHtmlInfo = new ProcessStartInfo(WkHtmlTool("wkhtmltopdf"))
                        {
                            WindowStyle = ProcessWindowStyle.Hidden,
                            UseShellExecute = true,
                            WorkingDirectory = AppController.WrkDir,
                            Arguments =
                                "--encoding UTF8 --allow ." +
                                " --orientation " + QuoteArgument(AppSettings.Default.ExportPdf_Orientation) +
                                " --page-size " + QuoteArgument(AppSettings.Default.ExportPdf_PageSize) +
                                " --zoom " + AppSettings.Default.ExportPdf_Zoom +
                                " --margin-left " + AppSettings.Default.ExportPdf_MarginLeft +
                                " --margin-right " + AppSettings.Default.ExportPdf_MarginRight +
                                " --margin-top " + AppSettings.Default.ExportPdf_MarginTop +
                                " --margin-bottom " + AppSettings.Default.ExportPdf_MarginBottom +
                                " report.html report.pdf"
                        };
                    var wkHtmlProcess = Process.Start(wkHtmlInfo);
                    wkHtmlProcess.WaitForExit();
                    // A nonzero exit throws before the move, so the target path is not touched.
                    if (wkHtmlProcess.ExitCode != 0)
                        throw new ApplicationException("PDF creation failed with exit code: " + wkHtmlProcess.ExitCode);
                    // File.Move does not overwrite, so an existing target is deleted first.
                    if (File.Exists(filePath)) File.Delete(filePath);
                    File.Move("report.pdf", filePath);
                    File.Delete("image.jpg");
                    File.Delete("report.html");
                    if (AppSettings.Default.ExportPdf_OpenFile) Process.Start(filePath);
                }));
        }

        /// <summary>
        /// Like SaveReportPdf, but it renders the image template with the text placement settings
        /// and converts it with wkhtmltoimage.
        /// </summary>
        void SaveReportJpeg(string filePath)
        {
            var exportForm = new ExportImageSetupForm();
            if (exportForm.ShowDialog(this) == DialogResult.Cancel) return;
            new ThreadJobHelper("html2jpg").DoJobWaitResult(new Action(() =>
                {
                    int width, height;
                    if (!SaveCurrentImage("image.jpg", true, out width, out height)) return;
                    if (TemplateExists("image_custom.html"))
                        GenerateFileFromTemplate("image_custom.html", "image.jpg", width, height, true, "report.html");
                    else
                        GenerateFileFromTemplate("image.html", "image.jpg", width, height, true, "report.html");
                    ProcessStartInfo wkHtmlInfo = new ProcessStartInfo(WkHtmlTool("wkhtmltoimage"))
                        {
                            WindowStyle = ProcessWindowStyle.Hidden,
                            UseShellExecute = true,
                            WorkingDirectory = AppController.WrkDir,
                            Arguments =
                                "--encoding UTF8 --allow . --crop-x 8 --crop-y 8 --crop-w " + width + " --crop-h " + height +
                                " report.html report.jpg"
                        };
                    var wkHtmlProcess = Process.Start(wkHtmlInfo);
                    wkHtmlProcess.WaitForExit();
                    if (wkHtmlProcess.ExitCode != 0)
                        throw new ApplicationException("JPEG creation failed with exit code: " + wkHtmlProcess.ExitCode);
                    if (File.Exists(filePath)) File.Delete(filePath);
                    File.Move("report.jpg", filePath);
                    File.Delete("image.jpg");
                    File.Delete("report.html");
                    if (AppSettings.Default.ExportImage_OpenFile) Process.Start(filePath);
                }));
        }

        /// <summary>
        /// Writes the current frame straight to the chosen path, without the time-window check, and
        /// opens the file.
        /// </summary>
        void SaveImageJpeg(string filePath)
        {
            new ThreadJobHelper("savejpg").DoJobWaitResult(new Action(() =>
                {
                    int width, height;
                    SaveCurrentImage(filePath, false, out width, out height);
                    Process.Start(filePath);
                }));
        }

        /// <summary>
        /// Writes the frame currently on show to filePath and reports its size. Saved-image mode
        /// writes the stored JPEG bytes. Archive mode decodes and re-encodes the archive frame, and
        /// with checkArchiveTime it rejects frames more than 5 s outside the read. Example: for a
        /// read from 10:00:00 to 10:00:03, a frame at 10:00:07 passes and one at 10:00:09 is
        /// refused.
        /// </summary>
        bool SaveCurrentImage(string filePath, bool checkArchiveTime, out int width, out int height)
        {
            width = height = 0;
            if (radioButton_SavedImage.Checked)
            {
                File.WriteAllBytes(filePath, _entry.Frame);
                width = _imageWidth;
                height = _imageHeight;
                return true;
            }
            if (radioButton_DVRArchive.Checked)
            {
                byte[] encodedFrameData;
                DateTime frameTime;
                ReadCurrentImageFromArchive(_archiveVideo.StoredStream, out encodedFrameData, out frameTime, out width, out height);
                if (checkArchiveTime && (frameTime < _entry.FromTime.AddSeconds(-5) || frameTime > _entry.ToTime.AddSeconds(5)))
                {
                    MessageBox.Show(Resources.InvestigationForm_Error_ArchiveTimeIsOut, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                File.WriteAllBytes(filePath, encodedFrameData);
                return true;
            }
            throw new ApplicationException("Image missing");
        }

        /// <summary>
        /// Returns the stream's current frame as JPEG bytes, its local-time timestamp and its size.
        /// Because a frame can only be decoded starting from a key frame, the method steps back to
        /// the nearest I-frame and then decodes forward to the starting position.
        /// </summary>
        static void ReadCurrentImageFromArchive(ICkStoredStream storedStream, out byte[] jpegImageData, out DateTime imageTime, out int width, out int height)
        {
            jpegImageData = null;
            imageTime = DateTime.MinValue;
            width = height = 0;
            var internalController = (ICkStoredStreamInternalController)storedStream;
            // Find nearest I-frame
            int seekPrevCounter = 0;
            ArchivedSample archivedSample;
            while (true)
            {
                archivedSample = new ArchivedSample();
                internalController.GetSampleData(
                    out archivedSample.Time,
                    out archivedSample.nFlags,
                    out archivedSample.oFormat,
                    out archivedSample.oData);
                // The timestamp is taken from the first sample read, the one at the starting
                // position, not from the I-frame.
                if (seekPrevCounter == 0)
                    imageTime = archivedSample.Time.ToLocalTime();
                if ((archivedSample.nFlags & (uint)CKSAMPLEFLAG.CKSAMPLEFLAG_IFRAME) != 0)
                    break;
                internalController.SeekPrev();
                seekPrevCounter++;
            }
            var decoder = new CCkVideoDecoder();
            var roughImage = new CCkVideoSample();
            var decodedImage = new CCkVideoSample();
            var encodedImage = new CCkVideoSample();
            try
            {
                // Decodes the I-frame and each following sample until the counter is back at 0.
                // The stream ends where it started, and decodedImage holds the wanted frame.
                // Starting 3 samples after an I-frame, 4 samples are decoded.
                while (true)
                {
                    internalController.GetSample(roughImage);
                    decoder.Decode(CKMEDIATYPE.CKMEDIATYPE_YV12, roughImage, decodedImage);
                    if (seekPrevCounter == 0)
                        break;
                    internalController.SeekNext();
                    seekPrevCounter--;
                }
                decoder.Encode(CKMEDIATYPE.CKMEDIATYPE_JPEG, decodedImage, encodedImage);
                jpegImageData = new byte[encodedImage.Size];
                Marshal.Copy(encodedImage.Data, jpegImageData, 0, jpegImageData.Length);
                width = (int)encodedImage.Width;
                height = (int)encodedImage.Height;
            }
            finally
            {
                // The decoder and samples are released in finally, so a failed decode does not
                // keep them alive.
                MiscFuncs.FinalReleaseComObject(decoder);
                MiscFuncs.FinalReleaseComObject(roughImage);
                MiscFuncs.FinalReleaseComObject(decodedImage);
                MiscFuncs.FinalReleaseComObject(encodedImage);
            }
        }

        static bool TemplateExists(string templateFileName)
        {
            return File.Exists(Path.Combine(AppController.InstallDir, "htmlTemplates", templateFileName));
        }

        void GenerateFileFromTemplate(string templateFileName, string imageFilePath, int imageWidth, int imageHeight, bool useText, string dstFilePath)
        {
            var content = new StringBuilder(File.ReadAllText(Path.Combine(AppController.InstallDir, "htmlTemplates", templateFileName)));
            content.Replace("@PlateMsg", label_Plate.Text);
            content.Replace("@ServerMsg", label_Server.Text);
            content.Replace("@CameraMsg", label_Camera.Text);
            content.Replace("@TimeMsg", label_Time.Text);
            content.Replace("@DurationMsg", label_Duration.Text);
            content.Replace("@CountryCodeMsg", label_CountryCode.Text);
            content.Replace("@ConfidenceLevelMsg", label_ConfidenceLevel.Text);
            content.Replace("@Product", "VallaFen License Plate Recognition");
            content.Replace("@VersionFull", ProductInfo.GetFullVersionName());
            content.Replace("@Version", "1.9.1");
            content.Replace("@Now", DateTime.Now.ToString(MiscFuncs.DateTimeFormat));
            content.Replace("@Plate", _entry.PlateNumber);
            content.Replace("@Server", _entry.ServerName);
            content.Replace("@Camera", _entry.CameraName);
            content.Replace("@Time", _entry.FromTime.ToString(MiscFuncs.DateTimeFormat));
            content.Replace("@Duration", _entry.ToTime > _entry.FromTime ? (_entry.ToTime - _entry.FromTime).ToLocalizedString() : "");
            content.Replace("@CountryCode", _entry.CountryCode);
            content.Replace("@ConfidenceLevel", _entry.ConfidenceLevel.ToLocalizedString());
            content.Replace("@ImageWidth", imageWidth.ToString());
            content.Replace("@ImageHeight", imageHeight.ToString());
            content.Replace("@Image", imageFilePath);
            // The text color and alignment placeholders are filled only for the image report.
            if (useText)
            {
                content.Replace("@TextHAlign", AppSettings.Default.ExportImage_TextHAlign);
                content.Replace("@TextVAlign", AppSettings.Default.ExportImage_TextVAlign);
                content.Replace("@TextColor", AppSettings.Default.ExportImage_TextColor);
            }
            File.WriteAllText(dstFilePath, content.ToString());
        }

        /// <summary>
        /// Exports every matching read; the button is enabled only once the total is final.
        /// FilterIndex 1 is HTML and 2 is CSV, and the choice is remembered like in
        /// buttonSave_Click.
        /// </summary>
        void button_ExportAll_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
                {
                FileName = "Investigation",
                Filter = "HTML Report|*.html|CSV File|*.csv",
                    RestoreDirectory = true,
                    FilterIndex = AppSettings.Default.ExportAllType
                };

            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;

            switch (saveFileDialog.FilterIndex)
            {
                case 1:
                    ExportAllHtml(saveFileDialog.FileName);
                    break;
                case 2:
                    ExportAllCsv(saveFileDialog.FileName);
                    break;
                default:
                    throw new ApplicationException("Unknown file type");
            }
            if (AppSettings.Default.ExportAllType != saveFileDialog.FilterIndex)
            {
                AppSettings.Default.ExportAllType = saveFileDialog.FilterIndex;
                AppSettings.Default.Save();
            }
        }

        void ExportAllCsv(string filePath)
        {
            // Requesting the last row makes CellValueNeeded fetch all remaining rows in one read,
            // so _entriesList holds the full result set.
            var arg = new DataGridViewCellValueEventArgs(0, dgvDBHistory.RowCount - 1);
            dgvDBHistory_CellValueNeeded(dgvDBHistory, arg);
            using (var file = new StreamWriter(filePath))
            {
                for (int i = 0; i < _entriesList.Count; i++)
                {
                    var entry = _entriesList[i];
                    // One line per read: index, start and end in the sortable yyyy-MM-ddTHH:mm:ss
                    // pattern, then quoted plate, server and camera, then country and confidence.
                    WriteCsvField(file, (i + 1).ToString(), false, true);
                    WriteCsvField(file, entry.FromTime.ToString("s"), false, true);
                    WriteCsvField(file, entry.ToTime.ToString("s"), false, true);
                    WriteCsvField(file, entry.PlateNumber, true, true);
                    WriteCsvField(file, entry.ServerName, true, true);
                    WriteCsvField(file, entry.CameraName, true, true);
                    WriteCsvField(file, entry.CountryCode, false, true);
                    WriteCsvField(file, entry.ConfidenceLevel.ToLocalizedString(), false, false);
                    file.WriteLine();
                }
            }
        }

        /// <summary>
        /// Writes one field. Embedded quotes are always doubled, and the separator is the current
        /// culture's list separator, so a locale with ';' gets ';'-separated files. A value He"llo
        /// with quotes is written as "He""llo".
        /// </summary>
        static void WriteCsvField(TextWriter file, string value, bool useQuotes, bool appendSeparator)
        {
            if (useQuotes) file.Write('"');
            file.Write(value.Replace("\"", "\"\""));
            if (useQuotes) file.Write('"');
            if (appendSeparator) file.Write(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
        }

        /// <summary>
        /// Builds the HTML table from the ExportAll template in the column order configured in
        /// settings. For image columns it saves each read's frame into a folder next to the report
        /// and links to it. Reads without a frame get the no-image text.
        /// </summary>
        void ExportAllHtml(string filePath)
        {
            var exportForm = new ExportAllHtmlSetupForm();
            if (exportForm.ShowDialog(this) == DialogResult.Cancel) return;
            // Loads every remaining row before the background job reads _entriesList.
            var arg = new DataGridViewCellValueEventArgs(0, dgvDBHistory.RowCount - 1);
            dgvDBHistory_CellValueNeeded(dgvDBHistory, arg);
            new ThreadJobHelper("ExportAllHtml").DoJobWaitResult(new Action(() =>
                {
                    string imagesDir = null;
                    string imagesDirName = null;

                    var content = new StringBuilder(File.ReadAllText(Path.Combine(AppController.InstallDir, "htmlTemplates", "ExportAll.html")));
                    content.Replace("@Report", Resources.Investigation_ExportAll_Report);
                    content.Replace("@Product", "VallaFen License Plate Recognition");
                    content.Replace("@VersionFull", ProductInfo.GetFullVersionName());
                    content.Replace("@Version", "1.9.1");
                    content.Replace("@Now", DateTime.Now.ToString(MiscFuncs.DateTimeFormat));
                    // Comma-separated column IDs; an unknown ID throws, in the header loop and
                    // again in the row loop.
                    string[] order = AppSettings.Default.ExportAllHtml_Columns.Split(',');
                    var table = new StringBuilder();
                    table.Append("<table>\n");
                    table.Append("  <thead>\n");
                    table.Append("    <tr>\n");
                    foreach (var id in order)
                    {
                        table.Append("      <th>");
                        switch (id)
                        {
                            case "Index": table.Append(Resources.Investigation_ExportAll_IndexColumnName); break;
                            case "Time": table.Append(label_Time.Text.TrimEnd(':')); break;
                            case "Plate": table.Append(label_Plate.Text.TrimEnd(':')); break;
                            case "Duration": table.Append(label_Duration.Text.TrimEnd(':')); break;
                            case "Server": table.Append(label_Server.Text.TrimEnd(':')); break;
                            case "Camera": table.Append(label_Camera.Text.TrimEnd(':')); break;
                            case "CountryCode": table.Append(label_CountryCode.Text.TrimEnd(':')); break;
                            case "ConfidenceLevel": table.Append(label_ConfidenceLevel.Text.TrimEnd(':')); break;
                            case "PlateAndImageLink": table.Append(label_Plate.Text.TrimEnd(':')); break;
                            // The image column's link text is a read's index, time, plate, server, camera,
                            // country and confidence: its header names them.
                            case "ImageLink": table.AppendFormat(Resources.Investigation_ExportAllHtml_NoImage,
                                Resources.Investigation_ExportAll_IndexColumnName, label_Time.Text.TrimEnd(':'), label_Plate.Text.TrimEnd(':'),
                                label_Server.Text.TrimEnd(':'), label_Camera.Text.TrimEnd(':'), label_CountryCode.Text.TrimEnd(':'),
                                label_ConfidenceLevel.Text.TrimEnd(':')); break;
                            default: throw new ApplicationException("Unknown column: " + id);
                        }
                        table.Append("</th>\n");
                    }
                    table.Append("    </tr>\n");
                    table.Append("  </thead>\n");
                    for (int entry_i = 0; entry_i < _entriesList.Count; entry_i++)
                    {
                        var entry = _entriesList[entry_i];
                        table.Append("  <tr>\n");
                        foreach (var id in order)
                        {
                            table.Append("    <td>");
                            switch (id)
                            {
                                case "Index": table.Append(entry_i + 1); break;
                                case "Time": table.Append(entry.FromTime.ToString(MiscFuncs.DateTimeFormat)); break;
                                case "Plate": table.Append(HttpUtility.HtmlEncode(entry.PlateNumber)); break;
                                case "Duration": table.Append(entry.ToTime > entry.FromTime ? (entry.ToTime - entry.FromTime).ToLocalizedString() : ""); break;
                                case "Server": table.Append(HttpUtility.HtmlEncode(entry.ServerName)); break;
                                case "Camera": table.Append(HttpUtility.HtmlEncode(entry.CameraName)); break;
                                case "CountryCode": table.Append(entry.CountryCode); break;
                                case "ConfidenceLevel": table.Append(entry.ConfidenceLevel.ToLocalizedString()); break;
                                case "PlateAndImageLink":
                                case "ImageLink":
                                    // The stored frame is used first. Without one, the frame is
                                    // read from the camera's DVR archive at the read's FrameTime,
                                    // in UTC as GetStoredStreamByTime is given it.
                                    byte[] encodedFrameData = _dba.ReadFrameAndReloadEntry(entry);
                                    if (encodedFrameData == null)
                                    {
                                        DVRCameraEngine camera = FindCamera(entry.ServerName, entry.CameraName);
                                        if (camera != null && camera.Camera != null)
                                        {
                                            DateTime frameTime = entry.FrameTime.ToUniversalTime();
                                            ICkStoredStream storedStream = camera.Camera.GetStoredStreamByTime(frameTime, false);
                                            if (storedStream != null)
                                            {
                                                // The unknown-stream warning is off only while this
                                                // stream is read, and the flag is restored after
                                                // release.
                                                ArchiveVideo.EnableWarningForUnknownStoredStream = false;
                                                storedStream.PlaybackTime = frameTime;
                                                int width;
                                                int height;
                                                DateTime imageTime;
                                                ReadCurrentImageFromArchive(storedStream, out encodedFrameData, out imageTime, out width, out height);
                                                // Unlike the single-read export, a frame outside the
                                                // 5 s window is still used, and only a warning is
                                                // logged.
                                                if (imageTime < entry.FromTime.AddSeconds(-5) || imageTime > entry.ToTime.AddSeconds(5))
                                                    Log.Warning(this, "Time of frame found in DVR archive is out of interval");
                                                MiscFuncs.ReleaseComObject(storedStream);
                                                ArchiveVideo.EnableWarningForUnknownStoredStream = true;
                                            }
                                        }
                                    }
                                    // Arguments for the image and no-image format strings: index,
                                    // time, encoded plate, server, camera, country, confidence,
                                    // and in slot 7 the image path relative to the picture text.
                                    var details = new object[] { entry_i + 1, entry.FromTime.ToString(MiscFuncs.DateTimeFormat),
                                        HttpUtility.HtmlEncode(entry.PlateNumber), HttpUtility.HtmlEncode(entry.ServerName), HttpUtility.HtmlEncode(entry.CameraName),
                                        entry.CountryCode, entry.ConfidenceLevel.ToLocalizedString(), null };
                                    if (encodedFrameData != null)
                                    {
                                        // The folder "<report name>(images)" is created next to
                                        // the report on the first frame only; a report without any
                                        // frames creates no folder. Inv.html gives Inv(images).
                                        if (imagesDir == null)
                                        {
                                            imagesDirName = Path.GetFileNameWithoutExtension(filePath) + "(images)";
                                            imagesDir = Path.Combine(Path.GetDirectoryName(filePath) ?? "", imagesDirName);
                                            Directory.CreateDirectory(imagesDir);
                                        }
                                        // Named from the read's start time and plate, e.g.
                                        // <yyyyMMddHHmmss>_ABC123.jpg. Two reads of the same plate
                                        // in the same second share a name.
                                        string fileName = entry.FromTime.ToString("yyyyMMddHHmmss") + "_" + entry.PlateNumber + ".jpg";
                                        File.WriteAllBytes(Path.Combine(imagesDir, fileName), encodedFrameData);
                                        string fileRef = "./" + imagesDirName + "/" + fileName;
                                        // The text's picture is under "images/", so its path climbs back out of that first.
                                        details[7] = HttpUtility.HtmlEncode("../" + imagesDirName + "/" + fileName);
                                        table.AppendFormat("<a href=\"{0}\">{1}</a>", HttpUtility.HtmlEncode(fileRef), id == "ImageLink" ? string.Format(Resources.Investigation_ExportAllHtml_Image, details) : HttpUtility.HtmlEncode(entry.PlateNumber));
                                    }
                                    else
                                    {
                                        table.Append(id == "ImageLink" ? string.Format(Resources.Investigation_ExportAllHtml_NoImage, details) : HttpUtility.HtmlEncode(entry.PlateNumber));
                                    }
                                    break;
                                default: throw new ApplicationException("Unknown column: " + id);
                            }
                            table.Append("</td>\n");
                        }
                        table.Append("  </tr>\n");
                    }
                    table.Append("</table>\n");
                    // The template holds @TABLE, and its closing body and html tags are appended
                    // here.
                    content.Replace("@TABLE", table.ToString());
                    content.Append("</body>\n");
                    content.Append("</html>");
                    File.WriteAllText(filePath, content.ToString());
                    if (AppSettings.Default.ExportAllHtml_OpenFile) Process.Start(filePath);
                }));
        }

        /// <summary>
        /// Cell formatting errors are logged and swallowed, so the grid does not throw or show a
        /// dialog for them.
        /// </summary>
        void dgvDBHistory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Log.Warning(this, string.Format("DataError: Row={0}, column={1}, context={2}, exception={3}",
                e.RowIndex, e.ColumnIndex, e.Context, e.Exception));
            e.ThrowException = false;
        }

        void panel1_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
