/*
 * Shows a modal options dialog that loads every value from AppSettings.Default into tabbed
 * controls in the constructor and writes them back in buttonOk_Click. The settings cover plate
 * timing, history rows, colours, language, similar-character groups, log file limits, the
 * recognition action and the HTTP server. The similar-character grid is checked cell by cell in
 * dgvSimilarChars_CellValidating, so the save step can join its rows with ';' without further
 * checks. On OK the log limits and colours take effect at once, and the settings are saved. A
 * language change leads to a restart prompt that is queued onto MainScreen.
 */
using DTKANPRLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DORTENOR.DVRLPR.Properties;

namespace DORTENOR.DVRLPR
{
	public class OptionsForm : Form
	{
		private Button button_OK;

		private Button button_Cancel;

		private NumericUpDown numericUpDownPlateStayTimout;

		private Label label_PlateAbsenceTimout;

		private NumericUpDown numericUpDownHistoryPanelRows;

		private Label label_HistoryPanelRows;

		private TabControl tabControl_Options;

		private TabPage tabPage_General;

		private TabPage tabPage_SimilarChars;

		private TabPage tabPage_LogFile;

		private Label label_MaxLogFileSize;

		private Label label_FileLoggingLevel;

		private Label label_MaxLogFileCount;

		private NumericUpDown numericUpDownMaxLogSize;

		private NumericUpDown numericUpDownMaxLogCount;

		private ComboBox comboBoxLogFileLevel;

		private Button button_OpenCurrentLog;

		private DataGridView dgvSimilarChars;

		private DataGridViewTextBoxColumn Column1;

		private ComboBox comboBoxLanguage;

		private Label label_Language;

		private TabPage tabPage_RecognitionAction;

		private Label label2;

		private Label label1;

		private TextBox textBox_RecognitionActionProgramArgs;

		private TextBox textBox_RecognitionActionStartProgram;

		private Button button_TestRecognitionAction;

		private GroupBox groupBox1;

		private Button buttonBackColor;

		private Button buttonForeColor;

		private Label label4;

		private Label label3;

		private PictureBox pictureBoxForeColor;

		private PictureBox pictureBoxBackColor;

		private Button buttonResetColors;

		private Label labelSeparator1;

		private CheckBox checkBox_RecognitionActionInvokeForNonTriggeredOnly;

		private Button buttonSelectRecognitionActionSound;

		private TextBox textBox_RecognitionActionSound;

		private Label label5;

		private TabPage tabPage1_Http;

		private TextBox textBox_HttpdPassword;

		private Label label_HttpdPassword;

		private NumericUpDown numericUpDown_HttpdPort;

		private Label label_HttpdPort;

		private CheckBox checkBox_HttpdEnabled;

		private Label label_HttpdEnabled;

		private IContainer components = null;

		/// <summary>
		/// Culture codes that run in step with comboBoxLanguage.Items, so a combo index is also an
		/// index here. Entry 0 is always "en-US".
		/// </summary>
		private readonly List<string> _availableLanguages = new List<string>();

		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout, with texts and positions read through ComponentResourceManager. Input
		/// ranges are set here: plate stay 3–9999, history rows 3–999, log size 10–999999, log
		/// count 1–999 and port 0–65535. A stored value outside a range makes the constructor's
		/// Value assignment throw.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OptionsForm));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			this.numericUpDownPlateStayTimout = new NumericUpDown();
			this.label_PlateAbsenceTimout = new Label();
			this.numericUpDownHistoryPanelRows = new NumericUpDown();
			this.label_HistoryPanelRows = new Label();
			this.tabControl_Options = new TabControl();
			this.tabPage_General = new TabPage();
			this.labelSeparator1 = new Label();
			this.buttonResetColors = new Button();
			this.pictureBoxForeColor = new PictureBox();
			this.pictureBoxBackColor = new PictureBox();
			this.label4 = new Label();
			this.label3 = new Label();
			this.buttonForeColor = new Button();
			this.buttonBackColor = new Button();
			this.comboBoxLanguage = new ComboBox();
			this.label_Language = new Label();
			this.tabPage_SimilarChars = new TabPage();
			this.dgvSimilarChars = new DataGridView();
			this.Column1 = new DataGridViewTextBoxColumn();
			this.tabPage_LogFile = new TabPage();
			this.label_MaxLogFileSize = new Label();
			this.label_FileLoggingLevel = new Label();
			this.label_MaxLogFileCount = new Label();
			this.numericUpDownMaxLogSize = new NumericUpDown();
			this.numericUpDownMaxLogCount = new NumericUpDown();
			this.comboBoxLogFileLevel = new ComboBox();
			this.button_OpenCurrentLog = new Button();
			this.tabPage_RecognitionAction = new TabPage();
			this.buttonSelectRecognitionActionSound = new Button();
			this.textBox_RecognitionActionSound = new TextBox();
			this.label5 = new Label();
			this.groupBox1 = new GroupBox();
			this.checkBox_RecognitionActionInvokeForNonTriggeredOnly = new CheckBox();
			this.button_TestRecognitionAction = new Button();
			this.label2 = new Label();
			this.label1 = new Label();
			this.textBox_RecognitionActionProgramArgs = new TextBox();
			this.textBox_RecognitionActionStartProgram = new TextBox();
			this.tabPage1_Http = new TabPage();
			this.textBox_HttpdPassword = new TextBox();
			this.label_HttpdPassword = new Label();
			this.numericUpDown_HttpdPort = new NumericUpDown();
			this.label_HttpdPort = new Label();
			this.checkBox_HttpdEnabled = new CheckBox();
			this.label_HttpdEnabled = new Label();
			((ISupportInitialize)this.numericUpDownPlateStayTimout).BeginInit();
			((ISupportInitialize)this.numericUpDownHistoryPanelRows).BeginInit();
			this.tabControl_Options.SuspendLayout();
			this.tabPage_General.SuspendLayout();
			((ISupportInitialize)this.pictureBoxForeColor).BeginInit();
			((ISupportInitialize)this.pictureBoxBackColor).BeginInit();
			this.tabPage_SimilarChars.SuspendLayout();
			((ISupportInitialize)this.dgvSimilarChars).BeginInit();
			this.tabPage_LogFile.SuspendLayout();
			((ISupportInitialize)this.numericUpDownMaxLogSize).BeginInit();
			((ISupportInitialize)this.numericUpDownMaxLogCount).BeginInit();
			this.tabPage_RecognitionAction.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage1_Http.SuspendLayout();
			((ISupportInitialize)this.numericUpDown_HttpdPort).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.buttonOk_Click);
			componentResourceManager.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.numericUpDownPlateStayTimout, "numericUpDownPlateStayTimout");
			this.numericUpDownPlateStayTimout.Maximum = new decimal(new int[]
			{
				9999,
				0,
				0,
				0
			});
			this.numericUpDownPlateStayTimout.Minimum = new decimal(new int[]
			{
				3,
				0,
				0,
				0
			});
			this.numericUpDownPlateStayTimout.Name = "numericUpDownPlateStayTimout";
			this.numericUpDownPlateStayTimout.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.label_PlateAbsenceTimout, "label_PlateAbsenceTimout");
			this.label_PlateAbsenceTimout.Name = "label_PlateAbsenceTimout";
			componentResourceManager.ApplyResources(this.numericUpDownHistoryPanelRows, "numericUpDownHistoryPanelRows");
			this.numericUpDownHistoryPanelRows.Maximum = new decimal(new int[]
			{
				999,
				0,
				0,
				0
			});
			this.numericUpDownHistoryPanelRows.Minimum = new decimal(new int[]
			{
				3,
				0,
				0,
				0
			});
			this.numericUpDownHistoryPanelRows.Name = "numericUpDownHistoryPanelRows";
			this.numericUpDownHistoryPanelRows.Value = new decimal(new int[]
			{
				3,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.label_HistoryPanelRows, "label_HistoryPanelRows");
			this.label_HistoryPanelRows.Name = "label_HistoryPanelRows";
			componentResourceManager.ApplyResources(this.tabControl_Options, "tabControl_Options");
			this.tabControl_Options.Controls.Add(this.tabPage_General);
			this.tabControl_Options.Controls.Add(this.tabPage_SimilarChars);
			this.tabControl_Options.Controls.Add(this.tabPage_LogFile);
			this.tabControl_Options.Controls.Add(this.tabPage_RecognitionAction);
			this.tabControl_Options.Controls.Add(this.tabPage1_Http);
			this.tabControl_Options.Name = "tabControl_Options";
			this.tabControl_Options.SelectedIndex = 0;
			this.tabPage_General.Controls.Add(this.labelSeparator1);
			this.tabPage_General.Controls.Add(this.buttonResetColors);
			this.tabPage_General.Controls.Add(this.pictureBoxForeColor);
			this.tabPage_General.Controls.Add(this.pictureBoxBackColor);
			this.tabPage_General.Controls.Add(this.label4);
			this.tabPage_General.Controls.Add(this.label3);
			this.tabPage_General.Controls.Add(this.buttonForeColor);
			this.tabPage_General.Controls.Add(this.buttonBackColor);
			this.tabPage_General.Controls.Add(this.comboBoxLanguage);
			this.tabPage_General.Controls.Add(this.label_Language);
			this.tabPage_General.Controls.Add(this.label_HistoryPanelRows);
			this.tabPage_General.Controls.Add(this.numericUpDownPlateStayTimout);
			this.tabPage_General.Controls.Add(this.label_PlateAbsenceTimout);
			this.tabPage_General.Controls.Add(this.numericUpDownHistoryPanelRows);
			componentResourceManager.ApplyResources(this.tabPage_General, "tabPage_General");
			this.tabPage_General.Name = "tabPage_General";
			this.tabPage_General.UseVisualStyleBackColor = true;
			this.labelSeparator1.BorderStyle = BorderStyle.Fixed3D;
			componentResourceManager.ApplyResources(this.labelSeparator1, "labelSeparator1");
			this.labelSeparator1.Name = "labelSeparator1";
			componentResourceManager.ApplyResources(this.buttonResetColors, "buttonResetColors");
			this.buttonResetColors.Name = "buttonResetColors";
			this.buttonResetColors.UseVisualStyleBackColor = true;
			this.buttonResetColors.Click += new System.EventHandler(this.buttonResetColors_Click);
			this.pictureBoxForeColor.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(this.pictureBoxForeColor, "pictureBoxForeColor");
			this.pictureBoxForeColor.Name = "pictureBoxForeColor";
			this.pictureBoxForeColor.TabStop = false;
			this.pictureBoxBackColor.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(this.pictureBoxBackColor, "pictureBoxBackColor");
			this.pictureBoxBackColor.Name = "pictureBoxBackColor";
			this.pictureBoxBackColor.TabStop = false;
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			componentResourceManager.ApplyResources(this.buttonForeColor, "buttonForeColor");
			this.buttonForeColor.Name = "buttonForeColor";
			this.buttonForeColor.UseVisualStyleBackColor = true;
			this.buttonForeColor.Click += new System.EventHandler(this.buttonForeColor_Click);
			componentResourceManager.ApplyResources(this.buttonBackColor, "buttonBackColor");
			this.buttonBackColor.Name = "buttonBackColor";
			this.buttonBackColor.UseVisualStyleBackColor = true;
			this.buttonBackColor.Click += new System.EventHandler(this.buttonBackColor_Click);
			componentResourceManager.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
			this.comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.FormattingEnabled = true;
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			componentResourceManager.ApplyResources(this.label_Language, "label_Language");
			this.label_Language.Name = "label_Language";
			this.tabPage_SimilarChars.Controls.Add(this.dgvSimilarChars);
			componentResourceManager.ApplyResources(this.tabPage_SimilarChars, "tabPage_SimilarChars");
			this.tabPage_SimilarChars.Name = "tabPage_SimilarChars";
			this.tabPage_SimilarChars.UseVisualStyleBackColor = true;
			this.dgvSimilarChars.AllowUserToResizeColumns = false;
			this.dgvSimilarChars.AllowUserToResizeRows = false;
			this.dgvSimilarChars.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dgvSimilarChars.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dgvSimilarChars.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSimilarChars.ColumnHeadersVisible = false;
			this.dgvSimilarChars.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column1
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dgvSimilarChars.DefaultCellStyle = dataGridViewCellStyle2;
			componentResourceManager.ApplyResources(this.dgvSimilarChars, "dgvSimilarChars");
			this.dgvSimilarChars.MultiSelect = false;
			this.dgvSimilarChars.Name = "dgvSimilarChars";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dgvSimilarChars.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvSimilarChars.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvSimilarChars.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvSimilarChars_CellValidating);
			this.dgvSimilarChars.DataError += new DataGridViewDataErrorEventHandler(this.dgvSimilarChars_DataError);
			componentResourceManager.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.tabPage_LogFile.Controls.Add(this.label_MaxLogFileSize);
			this.tabPage_LogFile.Controls.Add(this.label_FileLoggingLevel);
			this.tabPage_LogFile.Controls.Add(this.label_MaxLogFileCount);
			this.tabPage_LogFile.Controls.Add(this.numericUpDownMaxLogSize);
			this.tabPage_LogFile.Controls.Add(this.numericUpDownMaxLogCount);
			this.tabPage_LogFile.Controls.Add(this.comboBoxLogFileLevel);
			this.tabPage_LogFile.Controls.Add(this.button_OpenCurrentLog);
			componentResourceManager.ApplyResources(this.tabPage_LogFile, "tabPage_LogFile");
			this.tabPage_LogFile.Name = "tabPage_LogFile";
			this.tabPage_LogFile.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.label_MaxLogFileSize, "label_MaxLogFileSize");
			this.label_MaxLogFileSize.Name = "label_MaxLogFileSize";
			this.label_MaxLogFileSize.Tag = "";
			componentResourceManager.ApplyResources(this.label_FileLoggingLevel, "label_FileLoggingLevel");
			this.label_FileLoggingLevel.Name = "label_FileLoggingLevel";
			componentResourceManager.ApplyResources(this.label_MaxLogFileCount, "label_MaxLogFileCount");
			this.label_MaxLogFileCount.Name = "label_MaxLogFileCount";
			this.label_MaxLogFileCount.Tag = "";
			componentResourceManager.ApplyResources(this.numericUpDownMaxLogSize, "numericUpDownMaxLogSize");
			this.numericUpDownMaxLogSize.Maximum = new decimal(new int[]
			{
				999999,
				0,
				0,
				0
			});
			this.numericUpDownMaxLogSize.Minimum = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			this.numericUpDownMaxLogSize.Name = "numericUpDownMaxLogSize";
			this.numericUpDownMaxLogSize.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.numericUpDownMaxLogCount, "numericUpDownMaxLogCount");
			this.numericUpDownMaxLogCount.Maximum = new decimal(new int[]
			{
				999,
				0,
				0,
				0
			});
			this.numericUpDownMaxLogCount.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numericUpDownMaxLogCount.Name = "numericUpDownMaxLogCount";
			this.numericUpDownMaxLogCount.Value = new decimal(new int[]
			{
				3,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.comboBoxLogFileLevel, "comboBoxLogFileLevel");
			this.comboBoxLogFileLevel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLogFileLevel.FormattingEnabled = true;
			this.comboBoxLogFileLevel.Name = "comboBoxLogFileLevel";
			componentResourceManager.ApplyResources(this.button_OpenCurrentLog, "button_OpenCurrentLog");
			this.button_OpenCurrentLog.Name = "button_OpenCurrentLog";
			this.button_OpenCurrentLog.UseVisualStyleBackColor = true;
			this.button_OpenCurrentLog.Click += new System.EventHandler(this.buttonOpenLog_Click);
			this.tabPage_RecognitionAction.Controls.Add(this.buttonSelectRecognitionActionSound);
			this.tabPage_RecognitionAction.Controls.Add(this.textBox_RecognitionActionSound);
			this.tabPage_RecognitionAction.Controls.Add(this.label5);
			this.tabPage_RecognitionAction.Controls.Add(this.groupBox1);
			componentResourceManager.ApplyResources(this.tabPage_RecognitionAction, "tabPage_RecognitionAction");
			this.tabPage_RecognitionAction.Name = "tabPage_RecognitionAction";
			this.tabPage_RecognitionAction.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.buttonSelectRecognitionActionSound, "buttonSelectRecognitionActionSound");
			this.buttonSelectRecognitionActionSound.Name = "buttonSelectRecognitionActionSound";
			this.buttonSelectRecognitionActionSound.UseVisualStyleBackColor = true;
			this.buttonSelectRecognitionActionSound.Click += new EventHandler(this.buttonSelectRecognitionActionSound_Click);
			componentResourceManager.ApplyResources(this.textBox_RecognitionActionSound, "textBox_RecognitionActionSound");
			this.textBox_RecognitionActionSound.Name = "textBox_RecognitionActionSound";
			this.textBox_RecognitionActionSound.ReadOnly = true;
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.groupBox1.Controls.Add(this.checkBox_RecognitionActionInvokeForNonTriggeredOnly);
			this.groupBox1.Controls.Add(this.button_TestRecognitionAction);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox_RecognitionActionProgramArgs);
			this.groupBox1.Controls.Add(this.textBox_RecognitionActionStartProgram);
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			componentResourceManager.ApplyResources(this.checkBox_RecognitionActionInvokeForNonTriggeredOnly, "checkBox_RecognitionActionInvokeForNonTriggeredOnly");
			this.checkBox_RecognitionActionInvokeForNonTriggeredOnly.Name = "checkBox_RecognitionActionInvokeForNonTriggeredOnly";
			this.checkBox_RecognitionActionInvokeForNonTriggeredOnly.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.button_TestRecognitionAction, "button_TestRecognitionAction");
			this.button_TestRecognitionAction.Name = "button_TestRecognitionAction";
			this.button_TestRecognitionAction.UseVisualStyleBackColor = true;
			this.button_TestRecognitionAction.Click += new System.EventHandler(this.button_TestRecognitionAction_Click);
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.textBox_RecognitionActionProgramArgs, "textBox_RecognitionActionProgramArgs");
			this.textBox_RecognitionActionProgramArgs.Name = "textBox_RecognitionActionProgramArgs";
			componentResourceManager.ApplyResources(this.textBox_RecognitionActionStartProgram, "textBox_RecognitionActionStartProgram");
			this.textBox_RecognitionActionStartProgram.Name = "textBox_RecognitionActionStartProgram";
			this.textBox_RecognitionActionStartProgram.TextChanged += new System.EventHandler(this.textBox_RecognitionActionStartProgram_TextChanged);
			this.tabPage1_Http.Controls.Add(this.textBox_HttpdPassword);
			this.tabPage1_Http.Controls.Add(this.label_HttpdPassword);
			this.tabPage1_Http.Controls.Add(this.numericUpDown_HttpdPort);
			this.tabPage1_Http.Controls.Add(this.label_HttpdPort);
			this.tabPage1_Http.Controls.Add(this.checkBox_HttpdEnabled);
			this.tabPage1_Http.Controls.Add(this.label_HttpdEnabled);
			componentResourceManager.ApplyResources(this.tabPage1_Http, "tabPage1_Http");
			this.tabPage1_Http.Name = "tabPage1_Http";
			this.tabPage1_Http.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.textBox_HttpdPassword, "textBox_HttpdPassword");
			this.textBox_HttpdPassword.Name = "textBox_HttpdPassword";
			this.textBox_HttpdPassword.UseSystemPasswordChar = true;
			componentResourceManager.ApplyResources(this.label_HttpdPassword, "label_HttpdPassword");
			this.label_HttpdPassword.Name = "label_HttpdPassword";
			componentResourceManager.ApplyResources(this.numericUpDown_HttpdPort, "numericUpDown_HttpdPort");
			this.numericUpDown_HttpdPort.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.numericUpDown_HttpdPort.Name = "numericUpDown_HttpdPort";
			this.numericUpDown_HttpdPort.Value = new decimal(new int[]
			{
				5550,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.label_HttpdPort, "label_HttpdPort");
			this.label_HttpdPort.Name = "label_HttpdPort";
			componentResourceManager.ApplyResources(this.checkBox_HttpdEnabled, "checkBox_HttpdEnabled");
			this.checkBox_HttpdEnabled.Name = "checkBox_HttpdEnabled";
			this.checkBox_HttpdEnabled.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.label_HttpdEnabled, "label_HttpdEnabled");
			this.label_HttpdEnabled.Name = "label_HttpdEnabled";
			base.AcceptButton = this.button_OK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.button_Cancel;
			base.Controls.Add(this.tabControl_Options);
			base.Controls.Add(this.button_Cancel);
			base.Controls.Add(this.button_OK);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "OptionsForm";
			((ISupportInitialize)this.numericUpDownPlateStayTimout).EndInit();
			((ISupportInitialize)this.numericUpDownHistoryPanelRows).EndInit();
			this.tabControl_Options.ResumeLayout(false);
			this.tabPage_General.ResumeLayout(false);
			this.tabPage_General.PerformLayout();
			((ISupportInitialize)this.pictureBoxForeColor).EndInit();
			((ISupportInitialize)this.pictureBoxBackColor).EndInit();
			this.tabPage_SimilarChars.ResumeLayout(false);
			((ISupportInitialize)this.dgvSimilarChars).EndInit();
			this.tabPage_LogFile.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDownMaxLogSize).EndInit();
			((ISupportInitialize)this.numericUpDownMaxLogCount).EndInit();
			this.tabPage_RecognitionAction.ResumeLayout(false);
			this.tabPage_RecognitionAction.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage1_Http.ResumeLayout(false);
			this.tabPage1_Http.PerformLayout();
			((ISupportInitialize)this.numericUpDown_HttpdPort).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Fills the controls from AppSettings.Default. InitializeComponent must run first so the
		/// controls exist.
		/// </summary>
		public OptionsForm()
		{
			this.InitializeComponent();
			this.numericUpDownPlateStayTimout.Value = AppSettings.Default.PlateStayTimeoutSec;
			this.numericUpDownHistoryPanelRows.Value = AppSettings.Default.HistoryPanelRows;
			// "a;bc" gives two rows. An empty setting gives one empty row, which buttonOk_Click
			// skips when it saves.
			string[] similarCharGroups = AppSettings.Default.SimilarChars.Split(new char[]
			{
				';'
			});
			foreach (string group in similarCharGroups)
			{
				this.dgvSimilarChars.Rows.Add(new object[]
				{
					group
				});
			}
			this.comboBoxLogFileLevel.Items.AddRange(Enum.GetNames(typeof(Log.Level)));
			this.comboBoxLogFileLevel.SelectedItem = AppSettings.Default.LogFileLevel.ToString();
			this.numericUpDownMaxLogSize.Value = AppSettings.Default.MaxLogFileSizeKBytes;
			this.numericUpDownMaxLogCount.Value = AppSettings.Default.MaxLogFileCount;
			this.textBox_RecognitionActionStartProgram.Text = AppSettings.Default.RecognitionActionStartProgram;
			this.textBox_RecognitionActionProgramArgs.Text = AppSettings.Default.RecognitionActionProgramArgs;
			// Assigning the same text does not raise TextChanged, so this direct call syncs the
			// enabled state even when the stored program is empty.
			this.textBox_RecognitionActionStartProgram_TextChanged(null, null);
			this.checkBox_RecognitionActionInvokeForNonTriggeredOnly.Checked = AppSettings.Default.RecognitionActionInvokeForNonTriggeredOnly;
			this.textBox_RecognitionActionSound.Text = AppSettings.Default.RecognitionActionSound;
			// A stored 0 means "not set" and falls back to Default. Any other value is an ARGB
			// integer from buttonOk_Click.
			this.pictureBoxBackColor.BackColor = ((AppSettings.Default.BaseBackColor == 0) ? Default.BackColor : Color.FromArgb(AppSettings.Default.BaseBackColor));
			this.pictureBoxForeColor.BackColor = ((AppSettings.Default.BaseForeColor == 0) ? Default.ForeColor : Color.FromArgb(AppSettings.Default.BaseForeColor));
			this._availableLanguages.Add("en-US");
			this.comboBoxLanguage.Items.Add("English (US)");
			// A language counts as installed only if a folder named like "xx-XX" holds the
			// satellite resource DLL. The folder name is the culture code.
			foreach (string path in Directory.GetDirectories(AppController.InstallDir, "??-??"))
			{
				if (File.Exists(Path.Combine(path, "DVRLPR.resources.dll")))
				{
					string name = Path.GetFileName(path);
					this._availableLanguages.Add(name);
					CultureInfo cultureInfo = new CultureInfo(name);
					// Upper-cases only the first letter of the native culture name, so "français
					// (France)" shows as "Français (France)".
					string languageName = cultureInfo.NativeName.Substring(0, 1).ToUpperInvariant() + cultureInfo.NativeName.Substring(1);
					this.comboBoxLanguage.Items.Add(languageName);
				}
			}
			string languageCode = string.IsNullOrEmpty(AppSettings.Default.Language) ? "en-US" : AppSettings.Default.Language;
			int languageIndex = this._availableLanguages.IndexOf(languageCode);
			// If the saved code is not among the installed ones, the combo falls back to English
			// (index 0), and this is logged.
			if (languageIndex < 0)
			{
				Log.Warning(this, string.Format("Language {0} is not installed, so {1} is used", AppSettings.Default.Language, this._availableLanguages[0]));
				languageIndex = 0;
			}
			this.comboBoxLanguage.SelectedIndex = languageIndex;
			// English is the only choice, so the combo is disabled.
			if (this._availableLanguages.Count == 1)
			{
				this.comboBoxLanguage.Enabled = false;
			}
			this.checkBox_HttpdEnabled.Checked = AppSettings.Default.HttpdEnabled;
			this.numericUpDown_HttpdPort.Value = AppSettings.Default.HttpdPort;
			// If decryption fails, the password box is left empty and the exception is traced
			// instead of stopping the dialog.
			try
			{
				this.textBox_HttpdPassword.Text = MiscFuncs.Decrypt(AppSettings.Default.HttpdPassword, "ENCRYPTION_KEY_PLACEHOLDER");
			}
			catch (Exception ex)
			{
				Log.Trace(this, ex.ToString());
				this.textBox_HttpdPassword.Text = string.Empty;
			}
		}

		/// <summary>
		/// Copies every control back into AppSettings.Default, applies some values to running
		/// objects, and then saves once.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			AppSettings.Default.PlateStayTimeoutSec = (int)this.numericUpDownPlateStayTimout.Value;
			AppSettings.Default.HistoryPanelRows = (int)this.numericUpDownHistoryPanelRows.Value;
			AppSettings.Default.BaseBackColor = this.pictureBoxBackColor.BackColor.ToArgb();
			AppSettings.Default.BaseForeColor = this.pictureBoxForeColor.BackColor.ToArgb();
			// Colours are pushed to the main screen at once, besides being stored.
			MainScreen.Instance.BaseBackColor = this.pictureBoxBackColor.BackColor;
			MainScreen.Instance.BaseForeColor = this.pictureBoxForeColor.BackColor;
			StringBuilder stringBuilder = new StringBuilder();
			foreach (DataGridViewRow dataGridViewRow in this.dgvSimilarChars.Rows)
			{
				if (dataGridViewRow.IsNewRow)
				{
					continue;
				}
				// Empty rows are dropped, so the saved string has no empty group between ';'
				// separators.
				string group = (string)dataGridViewRow.Cells[0].Value;
				if (string.IsNullOrEmpty(group))
				{
					continue;
				}
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append(';');
				}
				stringBuilder.Append(group);
			}
			AppSettings.Default.SimilarChars = stringBuilder.ToString();
			// SelectedItem is one of the Log.Level names added in the constructor, so the parse
			// matches a member.
			AppSettings.Default.LogFileLevel = (Log.Level)Enum.Parse(typeof(Log.Level), (string)this.comboBoxLogFileLevel.SelectedItem);
			AppSettings.Default.MaxLogFileSizeKBytes = (int)this.numericUpDownMaxLogSize.Value;
			AppSettings.Default.MaxLogFileCount = (int)this.numericUpDownMaxLogCount.Value;
			// The new log limits are applied to the live Log at once.
			Log.FileLevel = AppSettings.Default.LogFileLevel;
			Log.MaxFileSizeKbytes = AppSettings.Default.MaxLogFileSizeKBytes;
			Log.MaxFileCount = AppSettings.Default.MaxLogFileCount;
			AppSettings.Default.RecognitionActionStartProgram = this.textBox_RecognitionActionStartProgram.Text;
			AppSettings.Default.RecognitionActionProgramArgs = this.textBox_RecognitionActionProgramArgs.Text;
			AppSettings.Default.RecognitionActionInvokeForNonTriggeredOnly = this.checkBox_RecognitionActionInvokeForNonTriggeredOnly.Checked;
			AppSettings.Default.RecognitionActionSound = this.textBox_RecognitionActionSound.Text;
			bool askRestart = false;
			if (AppSettings.Default.Language != this._availableLanguages[this.comboBoxLanguage.SelectedIndex])
			{
				// An empty stored language already means English. Going from "" to "en-US" stores
				// the code, but askRestart stays false. Any other change asks for a restart.
				if (AppSettings.Default.Language != "" || this._availableLanguages[this.comboBoxLanguage.SelectedIndex] != "en-US")
				{
					Log.Debug(this, "Language switched to " + this._availableLanguages[this.comboBoxLanguage.SelectedIndex]);
					askRestart = true;
				}
				AppSettings.Default.Language = this._availableLanguages[this.comboBoxLanguage.SelectedIndex];
			}
			AppSettings.Default.HttpdEnabled = this.checkBox_HttpdEnabled.Checked;
			AppSettings.Default.HttpdPort = (int)this.numericUpDown_HttpdPort.Value;
			// The password is stored encrypted with the same key the constructor uses to decrypt
			// it.
			AppSettings.Default.HttpdPassword = MiscFuncs.Encrypt(this.textBox_HttpdPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER");
			AppSettings.Default.Save();
			if (askRestart)
			{
				// The prompt is posted to MainScreen's message queue, so it shows after this
				// handler returns and the dialog closes. If the user cancels, only the saved
				// setting changes.
				MainScreen.Instance.BeginInvoke(delegate()
				{
					if (MessageBox.Show(Resources.ConfirmRestartProgram, AppController.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.OK)
					{
						return;
					}
					// Skips the main screen's close confirmation before the app exits, and then
					// restarts it.
					MainScreen.SkipCloseConfirmation = true;
					Application.Exit();
					MiscFuncs.RestartApp(false);
				});
			}
			base.Close();
		}

		/// <summary>
		/// Passes the current log path to Process.Start.
		/// </summary>
		private void buttonOpenLog_Click(object sender, EventArgs e)
		{
			Process.Start(Log.FilePath);
		}

		/// <summary>
		/// Rejects an edit by keeping e.Cancel true and setting the row's ErrorText. Checks run in
		/// order: repeated character, empty, changed first character, ';', then a character used in
		/// another row.
		/// </summary>
		private void dgvSimilarChars_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			DataGridViewCell cell = this.dgvSimilarChars.Rows[e.RowIndex].Cells[e.ColumnIndex];
			// Validation also fires when focus only moves between cells. Cells not being edited
			// are let through.
			if (!cell.IsInEditMode)
			{
				return;
			}
			string oldValue = (string)cell.Value;
			string newValue = (string)cell.EditedFormattedValue;
			// Cancel is set first, so each early return below keeps the cell in edit mode. Only a
			// value that passes every check reaches the reset at the end.
			e.Cancel = true;
			foreach (char c in newValue)
			{
				// A character is repeated when its first and last positions differ. In "O0O", 'O'
				// is found at 0 and at 2.
				if (newValue.IndexOf(c) != newValue.LastIndexOf(c))
				{
					this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = "Symbol '" + c + "' already defined in this row";
					return;
				}
			}
			if (string.IsNullOrEmpty(newValue))
			{
				this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = "Empty value is not allowed";
				return;
			}
			// The first character of an existing group is fixed. A new row, whose old value is
			// empty, may start with any character.
			if (!string.IsNullOrEmpty(oldValue) && newValue[0] != oldValue[0])
			{
				this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = "First symbol '" + oldValue[0] + "' can't be changed";
				return;
			}
			// ';' separates groups in the saved setting, so it can't appear inside one.
			if (newValue.IndexOf(';') >= 0)
			{
				this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = "Symbol '" + ';' + "' is not allowed";
				return;
			}
			// Each character may belong to only one group. The cell being edited is skipped by
			// comparing cell references, and the new-row placeholder is skipped too.
			foreach (DataGridViewRow dataGridViewRow in this.dgvSimilarChars.Rows)
			{
				if (dataGridViewRow.IsNewRow)
				{
					continue;
				}
				if (dataGridViewRow.Cells[0] == cell)
				{
					continue;
				}
				string otherGroup = (string)dataGridViewRow.Cells[0].Value;
				foreach (char c in newValue)
				{
					if (otherGroup.IndexOf(c) != -1)
					{
						this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = "Symbol '" + c + "' already defined in another row";
						return;
					}
				}
			}
			e.Cancel = false;
			this.dgvSimilarChars.Rows[e.RowIndex].ErrorText = null;
		}

		/// <summary>
		/// The test button and the arguments box are enabled only when a program path is entered.
		/// </summary>
		private void textBox_RecognitionActionStartProgram_TextChanged(object sender, EventArgs e)
		{
			this.button_TestRecognitionAction.Enabled = (this.textBox_RecognitionActionStartProgram.Text != "");
			this.textBox_RecognitionActionProgramArgs.Enabled = this.button_TestRecognitionAction.Enabled;
		}

		/// <summary>
		/// Runs the configured program with a sample recognition entry. Any failure is logged and
		/// shown in a message box.
		/// </summary>
		private void button_TestRecognitionAction_Click(object sender, EventArgs e)
		{
			RecognitionEntry recognitionEntry = new RecognitionEntry
			{
				FromTime = DateTime.Now,
				ServerName = "TEST Server",
				CameraName = "TEST Camera",
				PlateNumber = "TE5TO123",
				ConfidenceLevel = ConfidenceLevelEnum.CL_Good
			};
			try
			{
				MiscFuncs.StartRecognitionActionProgram(recognitionEntry, this.textBox_RecognitionActionStartProgram.Text, this.textBox_RecognitionActionProgramArgs.Text);
			}
			catch (Exception ex)
			{
				Log.Warning(this, ex.ToString());
				MessageBox.Show(ex.Message, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Opens the colour picker on the current swatch colour, then copies the chosen colour back
		/// to the swatch.
		/// </summary>
		private void buttonBackColor_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog
			{
				FullOpen = true,
				Color = this.pictureBoxBackColor.BackColor
			};
			colorDialog.ShowDialog(this);
			this.pictureBoxBackColor.BackColor = colorDialog.Color;
		}

		/// <summary>
		/// Same as the background picker, but for the foreground swatch.
		/// </summary>
		private void buttonForeColor_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog
			{
				FullOpen = true,
				Color = this.pictureBoxForeColor.BackColor
			};
			colorDialog.ShowDialog(this);
			this.pictureBoxForeColor.BackColor = colorDialog.Color;
		}

		/// <summary>
		/// Shows the Default colours. The settings change only when OK is pressed.
		/// </summary>
		private void buttonResetColors_Click(object sender, EventArgs e)
		{
			this.pictureBoxBackColor.BackColor = Default.BackColor;
			this.pictureBoxForeColor.BackColor = Default.ForeColor;
		}

		/// <summary>
		/// The sound text box is read-only, so this dialog is the only way to change it. The value
		/// is taken only when the dialog returns OK.
		/// </summary>
		private void buttonSelectRecognitionActionSound_Click(object sender, EventArgs e)
		{
			SoundSelectionForm soundSelectionForm = new SoundSelectionForm(this.textBox_RecognitionActionSound.Text);
			if (soundSelectionForm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			this.textBox_RecognitionActionSound.Text = soundSelectionForm.Sound;
		}

		/// <summary>
		/// Logs grid data errors and sets ThrowException to false, so the exception is not thrown.
		/// </summary>
		private void dgvSimilarChars_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			Log.Warning(this, string.Format("DataError: Row={0}, column={1}, context={2}, exception={3}", new object[]
			{
				e.RowIndex,
				e.ColumnIndex,
				e.Context,
				e.Exception
			}));
			e.ThrowException = false;
		}
	}
}
