/*
 * Small dialog that edits the Text of a given control. The constructor keeps the control and its
 * current text, and Load shows that text as the window title and in the box. OK writes the box
 * text back to the control, and Cancel closes without changing it.
 */
using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
	public sealed class StaticFieldEditForm : LocalizableForm
	{
        private readonly string m_fieldName;
        private readonly Control m_Parent;

        private Button OkBtn;
        private Button CancelBtn;
        private Label EnterTextLbl;
        private TextBox EnterTextTextBox;
        private System.ComponentModel.IContainer components = null;

		public StaticFieldEditForm(Control aParent)
		{
			this.InitializeComponent();
			this.m_fieldName = aParent.Text;
			this.m_Parent = aParent;
		}

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void StaticFieldEditForm_Load(object sender, EventArgs e)
        {
            this.Text = this.m_fieldName;
            this.EnterTextTextBox.Text = this.m_fieldName;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            this.m_Parent.Text  = this.EnterTextTextBox.Text;
            this.Close();
        }

        private void EnterTextTextBox_TextChanged(object sender, EventArgs e)
		{
			// OK is usable only while the box holds at least one character.
			this.OkBtn.Enabled = !string.IsNullOrEmpty(this.EnterTextTextBox.Text);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticFieldEditForm));
            this.OkBtn = new Button();
            this.CancelBtn = new Button();
            this.EnterTextLbl = new Label();
            this.EnterTextTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // EnterTextLbl
            // 
            resources.ApplyResources(this.EnterTextLbl, "EnterTextLbl");
            this.EnterTextLbl.Name = "EnterTextLbl";
            // 
            // EnterTextTextBox
            // 
            resources.ApplyResources(this.EnterTextTextBox, "EnterTextTextBox");
            this.EnterTextTextBox.Name = "EnterTextTextBox";
            this.EnterTextTextBox.TextChanged += new EventHandler(this.EnterTextTextBox_TextChanged);
            // 
            // StaticFieldEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.EnterTextTextBox);
            this.Controls.Add(this.EnterTextLbl);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "StaticFieldEditForm";
            this.Load += new EventHandler(this.StaticFieldEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
