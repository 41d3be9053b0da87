/*
 * Dialog that edits one trigger action rule: the constructor copies the rule's fields into the
 * controls, the handlers keep control states linked, and OK checks the input before writing it
 * back into the same rule object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DORTENOR.DVRLPR.Properties;

namespace DORTENOR.DVRLPR {
	public class TriggerActionRuleForm : Form {
		/// <summary>
		/// Used only to reject a rule number already taken, and it may hold the edited rule itself.
		/// </summary>
		readonly List<TriggerActionRule> _existingRules;

		/// <summary>
		/// Changed in place only when OK passes validation, so Cancel leaves the caller's object
		/// untouched.
		/// </summary>
		public readonly TriggerActionRule Rule;
		public TriggerActionRuleForm(TriggerActionRule rule, List<TriggerActionRule> existingRules) {
			InitializeComponent();

			Rule = rule;
			_existingRules = existingRules;

			numericUpDownNo.Value = Rule.Id;
			textBoxPlateTag.Text = Rule.PlateTag;
			textBoxName.Text = Rule.Name;

			if(Rule.ArgbColor.HasValue) {
				checkBoxColor.Checked = true;
				pictureBoxColor.BackColor = Color.FromArgb(Rule.ArgbColor.Value);
			} else
				checkBoxColor.Checked = false;

			textBoxSound.Text = Rule.Sound;
			textBox_StartProgram.Text = Rule.StartProgram;
			textBox_ProgramArgs.Text = Rule.ProgramArgs;

			// Called directly with null arguments so the Test button and arguments box start
			// enabled to match the loaded program path.
			textBox_StartProgram_TextChanged();
		}

		void button_Test_Click(object sender, EventArgs e) {
			// Works on a clone so a test run never writes unsaved program text into the real rule.
			var dummy_rule = Rule.Clone();
			dummy_rule.StartProgram = textBox_StartProgram.Text;
			dummy_rule.ProgramArgs = textBox_ProgramArgs.Text;

			var test_re = new RecognitionEntry() {
				FromTime = DateTime.Now,
				ServerName = "TEST Server",
				CameraName = "TEST Camera",
				PlateNumber = "TE5TO123",
				ConfidenceLevel = DTKANPRLib.ConfidenceLevelEnum.CL_Good
			};
			var test_plates = new List<TriggerPlate> { new TriggerPlate {
				Number = "TEST0123",
				Tag = "TEST Info"
			} };

			// A failing launch is logged and shown rather than thrown, so the dialog stays open
			// for correction.
			try {
				MiscFuncs.StartTriggerProgram(test_re, test_plates, dummy_rule);
			} catch(Exception ex) {
				Log.Warning(this, ex.ToString());
				MessageBox.Show(ex.Message, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		void textBox_StartProgram_TextChanged(object sender=null, EventArgs e=null) {
			button_Test.Enabled = textBox_StartProgram.Text != "";
			textBox_ProgramArgs.Enabled = button_Test.Enabled;
		}

		void buttonOk_Click(object sender, EventArgs e) {
			foreach(var existing_rule in _existingRules) {
				// Reference comparison skips the rule being edited, so keeping its own number is
				// not a conflict.
				if(!ReferenceEquals(Rule, existing_rule) && numericUpDownNo.Value == existing_rule.Id) {
					MessageBox.Show(Resources.TriggerRuleWithSuchNumberAlreadyExists, AppController.AppName);
					return;
				}
			}

			var start_program = textBox_StartProgram.Text.Trim();
			// Only a non-empty path is checked, so an empty field means no program; the check uses
			// trimmed text while the untrimmed text is stored below.
			if(!string.IsNullOrEmpty(start_program) && !File.Exists(start_program)) {
				MessageBox.Show(string.Format(Resources.ExternalProgramNotFound, start_program), AppController.AppName);
				return;
			}

			// The spinner's range is 1 to 1000, so the cast cannot overflow.
			Rule.Id = (int)numericUpDownNo.Value;
			Rule.PlateTag = textBoxPlateTag.Text;
			Rule.Name = textBoxName.Text;
			// Null records that no color change applies.
			Rule.ArgbColor = !checkBoxColor.Checked ? null : pictureBoxColor.BackColor.ToArgb();
			Rule.Sound = textBoxSound.Text;
			Rule.StartProgram = textBox_StartProgram.Text;
			Rule.ProgramArgs = textBox_ProgramArgs.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		void checkBoxColor_CheckedChanged(object sender, EventArgs e) {
			buttonColor.Enabled = checkBoxColor.Checked;
			pictureBoxColor.Enabled = checkBoxColor.Checked;
			// Clearing the swatch keeps the display in step with the null color that OK will
			// store.
			if(!checkBoxColor.Checked) pictureBoxColor.BackColor = Color.Transparent;
		}

		void buttonColor_Click(object sender, EventArgs e) {
			var cd = new ColorDialog {
				FullOpen = true,
				Color = pictureBoxColor.BackColor
			};
			cd.ShowDialog(this);
			pictureBoxColor.BackColor = cd.Color;
		}

		private void buttonSelectSound_Click(object sender, EventArgs e) {
			var ssf = new SoundSelectionForm(textBoxSound.Text);
			if(ssf.ShowDialog(this) != DialogResult.OK) return;
			textBoxSound.Text = ssf.Sound;
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label1 = new Label();
			this.label2 = new Label();
			this.textBoxPlateTag = new TextBox();
			this.pictureBoxColor = new PictureBox();
			this.label3 = new Label();
			this.buttonColor = new Button();
			this.label4 = new Label();
			this.label5 = new Label();
			this.textBoxName = new TextBox();
			this.label6 = new Label();
			this.textBox_StartProgram = new TextBox();
			this.button_Test = new Button();
			this.textBox_ProgramArgs = new TextBox();
			this.groupBox1 = new GroupBox();
			this.checkBoxColor = new CheckBox();
			this.label7 = new Label();
			this.buttonSelectSound = new Button();
			this.textBoxSound = new TextBox();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.numericUpDownNo = new NumericUpDown();
			this.label8 = new Label();
			((ISupportInitialize)(this.pictureBoxColor)).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.numericUpDownNo)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(31, 11);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Rule number:";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new Point(31, 65);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Plate tag to match:";
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBoxPlateTag
			// 
			this.textBoxPlateTag.Location = new Point(137, 65);
			this.textBoxPlateTag.Name = "textBoxPlateTag";
			this.textBoxPlateTag.Size = new Size(111, 20);
			this.textBoxPlateTag.TabIndex = 2;
			// 
			// pictureBoxColor
			// 
			this.pictureBoxColor.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxColor.ImeMode = ImeMode.NoControl;
			this.pictureBoxColor.Location = new Point(143, 21);
			this.pictureBoxColor.Name = "pictureBoxColor";
			this.pictureBoxColor.Size = new Size(50, 21);
			this.pictureBoxColor.TabIndex = 17;
			this.pictureBoxColor.TabStop = false;
			// 
			// label3
			// 
			this.label3.ImeMode = ImeMode.NoControl;
			this.label3.Location = new Point(22, 22);
			this.label3.Name = "label3";
			this.label3.Size = new Size(94, 21);
			this.label3.TabIndex = 16;
			this.label3.Text = "Change color:";
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			// 
			// buttonColor
			// 
			this.buttonColor.ImeMode = ImeMode.NoControl;
			this.buttonColor.Location = new Point(199, 20);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new Size(65, 23);
			this.buttonColor.TabIndex = 0;
			this.buttonColor.Text = "Select...";
			this.buttonColor.UseVisualStyleBackColor = true;
			this.buttonColor.Click += new EventHandler(this.buttonColor_Click);
			// 
			// label4
			// 
			this.label4.Location = new Point(16, 49);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 20);
			this.label4.TabIndex = 19;
			this.label4.Text = "Play sound:";
			this.label4.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new Point(31, 38);
			this.label5.Name = "label5";
			this.label5.Size = new Size(100, 20);
			this.label5.TabIndex = 21;
			this.label5.Text = "Rule name:";
			this.label5.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new Point(137, 39);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(209, 20);
			this.textBoxName.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.ImeMode = ImeMode.NoControl;
			this.label6.Location = new Point(22, 91);
			this.label6.Name = "label6";
			this.label6.Size = new Size(94, 21);
			this.label6.TabIndex = 22;
			this.label6.Text = "Start program:";
			this.label6.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBox_StartProgram
			// 
			this.textBox_StartProgram.Location = new Point(122, 91);
			this.textBox_StartProgram.Name = "textBox_StartProgram";
			this.textBox_StartProgram.Size = new Size(209, 20);
			this.textBox_StartProgram.TabIndex = 2;
			this.textBox_StartProgram.TextChanged += new EventHandler(this.textBox_StartProgram_TextChanged);
			// 
			// button_Test
			// 
			this.button_Test.Location = new Point(337, 89);
			this.button_Test.Name = "button_Test";
			this.button_Test.Size = new Size(65, 23);
			this.button_Test.TabIndex = 3;
			this.button_Test.Text = "Test";
			this.button_Test.UseVisualStyleBackColor = true;
			this.button_Test.Click += new EventHandler(this.button_Test_Click);
			// 
			// textBox_ProgramArgs
			// 
			this.textBox_ProgramArgs.Location = new Point(122, 117);
			this.textBox_ProgramArgs.Name = "textBox_ProgramArgs";
			this.textBox_ProgramArgs.Size = new Size(280, 20);
			this.textBox_ProgramArgs.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxColor);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.buttonSelectSound);
			this.groupBox1.Controls.Add(this.textBoxSound);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBox_ProgramArgs);
			this.groupBox1.Controls.Add(this.buttonColor);
			this.groupBox1.Controls.Add(this.button_Test);
			this.groupBox1.Controls.Add(this.pictureBoxColor);
			this.groupBox1.Controls.Add(this.textBox_StartProgram);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new Point(15, 95);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(411, 150);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Actions";
			// 
			// checkBoxColor
			// 
			this.checkBoxColor.AutoSize = true;
			this.checkBoxColor.Location = new Point(122, 26);
			this.checkBoxColor.Name = "checkBoxColor";
			this.checkBoxColor.Size = new Size(15, 14);
			this.checkBoxColor.TabIndex = 30;
			this.checkBoxColor.UseVisualStyleBackColor = true;
			this.checkBoxColor.CheckedChanged += new EventHandler(this.checkBoxColor_CheckedChanged);
			// 
			// label7
			// 
			this.label7.ImeMode = ImeMode.NoControl;
			this.label7.Location = new Point(6, 116);
			this.label7.Name = "label7";
			this.label7.Size = new Size(110, 21);
			this.label7.TabIndex = 28;
			this.label7.Text = "Program arguments:";
			this.label7.TextAlign = ContentAlignment.MiddleRight;
			// 
			// buttonSelectSound
			// 
			this.buttonSelectSound.ImeMode = ImeMode.NoControl;
			this.buttonSelectSound.Location = new Point(337, 46);
			this.buttonSelectSound.Name = "buttonSelectSound";
			this.buttonSelectSound.Size = new Size(65, 23);
			this.buttonSelectSound.TabIndex = 1;
			this.buttonSelectSound.Text = "Select...";
			this.buttonSelectSound.UseVisualStyleBackColor = true;
			this.buttonSelectSound.Click += new EventHandler(this.buttonSelectSound_Click);
			// 
			// textBoxSound
			// 
			this.textBoxSound.Location = new Point(122, 49);
			this.textBoxSound.Name = "textBoxSound";
			this.textBoxSound.ReadOnly = true;
			this.textBoxSound.Size = new Size(209, 20);
			this.textBoxSound.TabIndex = 26;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOk.Location = new Point(271, 256);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new Size(75, 23);
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(352, 256);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// numericUpDownNo
			// 
			this.numericUpDownNo.Location = new Point(137, 13);
			this.numericUpDownNo.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericUpDownNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownNo.Name = "numericUpDownNo";
			this.numericUpDownNo.Size = new Size(43, 20);
			this.numericUpDownNo.TabIndex = 0;
			this.numericUpDownNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(254, 69);
			this.label8.Name = "label8";
			this.label8.Size = new Size(152, 13);
			this.label8.TabIndex = 30;
			this.label8.Text = "(leave empty to match any tag)";
			// 
			// TriggerActionRuleForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(439, 291);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.numericUpDownNo);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxPlateTag);
			this.Name = "TriggerActionRuleForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Trigger Action Rule";
			((ISupportInitialize)(this.pictureBoxColor)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.numericUpDownNo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Label label1;
		private Label label2;
		private TextBox textBoxPlateTag;
		private PictureBox pictureBoxColor;
		private Label label3;
		private Button buttonColor;
		private Label label4;
		private Label label5;
		private TextBox textBoxName;
		private Label label6;
		private TextBox textBox_StartProgram;
		private Button button_Test;
		private TextBox textBox_ProgramArgs;
		private GroupBox groupBox1;
		private Button buttonOk;
		private Button buttonCancel;
		private Label label7;
		private Button buttonSelectSound;
		private TextBox textBoxSound;
		private NumericUpDown numericUpDownNo;
		private CheckBox checkBoxColor;
		private Label label8;
	}
}
