/*
 * Lets the user choose an installed printer and a print resolution, and exposes the resulting
 * scale factor through printerResolutionEnlargedCoeff. The constructor records the card
 * orientation when design info is given. InitializeComponent then attaches the combo-box handlers
 * before InitControls fills the printer and resolution lists, so the initial selections already
 * run those handlers. Choosing a printer other than the remembered default asks for confirmation;
 * on Yes, the code makes that printer the system default through the Winspool SetDefaultPrinter
 * call. A No answer, a failed call or an exception all put the selection back.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Client.Properties;

#endregion

namespace Brarenix.Musketeer.Client
{
    public sealed class PreprintTemplates : UserControl
    {
        // провайдер для печати
        private System.Drawing.Printing.PrinterSettings m_printDoc;
        /// <summary>
        /// This is the index in InstalledPrintersCombo of the printer treated as default, and it
        /// stays 0 when no default is found. The selection handler compares against it.
        /// </summary>
        private int m_DefaultPrinterIndex;
        /// <summary>
        /// Set only by PrinterResolutionComboBox_SelectedIndexChanged: 1.5625 for 150 and 3.125 for
        /// 300.
        /// </summary>
        private double m_PrinterResolutionEnlargedCoeff;

        private readonly eCardDesignOrientation m_cardOrientation;
        /// <summary>
        /// True only when design info was passed in; m_cardOrientation holds a read value only in
        /// that case.
        /// </summary>
        private readonly bool m_bCardInfoStatus;

        private System.Windows.Forms.TextBox WizardMainDescriptionTextBox;
        private System.Windows.Forms.TextBox WizardAddDescriptionTextBox;
        private System.Windows.Forms.TextBox LayoutSelectDescriptionTB;

        public System.Windows.Forms.ComboBox ComboLayoutTemplatesSelect;
        private System.Windows.Forms.PictureBox PrintBtnPictureBox;
        private System.Windows.Forms.TextBox PrinterListTextBox;
        public System.Windows.Forms.ComboBox InstalledPrintersCombo;
        private System.Windows.Forms.TextBox PrinterResolutionTextBox;
        public System.Windows.Forms.ComboBox PrinterResolutionComboBox;

        [DllImport("Winspool.drv", EntryPoint = "SetDefaultPrinter")]
        static extern bool SetDefaultPrinter(string printerName);

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PreprintTemplates(CardClubDesignInfo cardClubDesignInfo)
        {
            if (cardClubDesignInfo != null)
            {
                m_cardOrientation = cardClubDesignInfo.eOrientation;                
                m_bCardInfoStatus = true;
            }
            else
            {
                m_bCardInfoStatus = false;
            }
            // InitializeComponent must run first because it creates the combo boxes and attaches
            // their handlers, which InitControls then triggers.
            InitializeComponent();
            InitControls();
        }

        private void InitControls()
        {
            PopulateInstalledPrintersCombo();
            InitPrinterResolution();
        }

        private void InitPrinterResolution()
        {
            PrinterResolutionComboBox.Items.Clear();

            PrinterResolutionComboBox.Items.Add("150");            
            // A 300 entry is offered when the primary screen exceeds 1000 pixels in both
            // directions, or exceeds 1550 wide and 850 high for a landscape card. Example:
            // 1920x1080 passes the first test, while 1600x900 fails it (900 is not over 1000) and
            // passes only with a landscape card.
            bool bHighResolutionAllowed = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height > 1000 && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > 1000) ||
                                         (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height > 850 && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > 1550 && m_bCardInfoStatus && m_cardOrientation == eCardDesignOrientation.rcdoLandscape);
            if (bHighResolutionAllowed)
            {
                PrinterResolutionComboBox.Items.Add("300");
                // Setting SelectedIndex raises the resolution handler, so the coefficient is set
                // here without any user click. Whenever 300 is offered, it is preselected.
                PrinterResolutionComboBox.SelectedIndex = 1;
            }
            else
            {
                PrinterResolutionComboBox.SelectedIndex = 0;
            }
        }
        //15.07.10 проинициализируем комбобокс с доступными принтерами
        private void PopulateInstalledPrintersCombo()
        {
            // Add list of installed printers found to the combo box.
            try
            {
                // Names go into both the combo and myarr so the second loop can test each one by
                // assigning PrinterName and reading IsDefaultPrinter. The loop stops at the first
                // default it finds.
                m_printDoc = new System.Drawing.Printing.PrinterSettings();
                int i = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
                String[] myarr = new String[i];
                for (int j = 0; j < i; j++)
                {
                    String myitem = System.Drawing.Printing.PrinterSettings.InstalledPrinters[j];
                    InstalledPrintersCombo.Items.Add(myitem);
                    myarr[j] = myitem;
                }
                //определим принтер по умолчанию и запомним его
                for (int j = 0; j < i; j++)
                {
                    m_printDoc.PrinterName = myarr[j];

                    if (m_printDoc.IsDefaultPrinter == true)
                    {
                        m_DefaultPrinterIndex = j;
                        break;
                    }
                }
                // This raises the selection handler, but the index equals m_DefaultPrinterIndex,
                // so no prompt appears. With no printers installed, selecting index 0 in an empty
                // list throws, and the catch reports that no printer was found.
                InstalledPrintersCombo.SelectedIndex = m_DefaultPrinterIndex;
            }
            catch (Exception ex)
            {
                if (InstalledPrintersCombo.Items.Count == 0)
                {
                    MessageBox.Show(Strings.strPrinter_not_found + " - " + ex.Message);
                } 
            }            
        }

        private void InstalledPrintersCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverting the selection below re-enters this handler with the default index, which
            // skips this block, so the revert does not prompt again.
            if (InstalledPrintersCombo.SelectedIndex != m_DefaultPrinterIndex)
            {
                // MessageBoxDefaultButton.Button2 makes No the preselected answer.
                DialogResult newDefaultDlgResult = MessageBox.Show(Strings.strDo_you_want_choose_another_printer_instead_default,
                                                                   Program.CompanySolution.tSoftwareName,
                                                                   MessageBoxButtons.YesNo,
                                                                   MessageBoxIcon.Question,
                                                                   MessageBoxDefaultButton.Button2);
                if (newDefaultDlgResult == DialogResult.Yes)
                {
                    //попробуем фокус-номер два-сменить принтер по умолчанию
                    try
                    {
                        // Changes the Windows default printer, not only this control's choice. The
                        // combo text is the selected printer's name.
                        bool bResult = SetDefaultPrinter(InstalledPrintersCombo.Text);
                        if (bResult)
                        {
                            // Only a successful change moves the remembered default, so later
                            // comparisons are made against the new printer.
                            m_printDoc.PrinterName = InstalledPrintersCombo.Text;
                            m_DefaultPrinterIndex = InstalledPrintersCombo.SelectedIndex;
                        }
                        else
                        {
                            MessageBox.Show(Strings.strChanging_of_default_printer_was_failed,
                                            Program.CompanySolution.tSoftwareName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            InstalledPrintersCombo.SelectedIndex = m_DefaultPrinterIndex;
                        }
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show(e1.Message, Strings.strChange_default_printer, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstalledPrintersCombo.SelectedIndex = m_DefaultPrinterIndex;
                    }
                }
                else
                {
                    InstalledPrintersCombo.SelectedIndex = m_DefaultPrinterIndex;
                }
            }
        }

        private void PrinterResolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (PrinterResolutionComboBox.SelectedIndex)
            {
                case 0:// 150
                    // 3.125 is exactly twice 1.5625, just as 300 is twice 150. Any other index
                    // falls back to the 150 value.
                    m_PrinterResolutionEnlargedCoeff = 1.5625;
                    break;
                case 1:// 300
                    m_PrinterResolutionEnlargedCoeff = 3.125;
                    break;
                default:
                    m_PrinterResolutionEnlargedCoeff = 1.5625;
                    break;
            }
        }

        public double printerResolutionEnlargedCoeff
        {
            get { return m_PrinterResolutionEnlargedCoeff; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreprintTemplates));
            this.WizardMainDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.WizardAddDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.ComboLayoutTemplatesSelect = new System.Windows.Forms.ComboBox();
            this.LayoutSelectDescriptionTB = new System.Windows.Forms.TextBox();
            this.PrintBtnPictureBox = new System.Windows.Forms.PictureBox();
            this.PrinterListTextBox = new System.Windows.Forms.TextBox();
            this.InstalledPrintersCombo = new System.Windows.Forms.ComboBox();
            this.PrinterResolutionTextBox = new System.Windows.Forms.TextBox();
            this.PrinterResolutionComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.PrintBtnPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // WizardMainDescriptionTextBox
            // 
            this.WizardMainDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.WizardMainDescriptionTextBox, "WizardMainDescriptionTextBox");
            this.WizardMainDescriptionTextBox.Name = "WizardMainDescriptionTextBox";
            this.WizardMainDescriptionTextBox.ReadOnly = true;
            // 
            // WizardAddDescriptionTextBox
            // 
            this.WizardAddDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.WizardAddDescriptionTextBox, "WizardAddDescriptionTextBox");
            this.WizardAddDescriptionTextBox.Name = "WizardAddDescriptionTextBox";
            this.WizardAddDescriptionTextBox.ReadOnly = true;
            // 
            // ComboLayoutTemplatesSelect
            // 
            this.ComboLayoutTemplatesSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ComboLayoutTemplatesSelect, "ComboLayoutTemplatesSelect");
            this.ComboLayoutTemplatesSelect.FormattingEnabled = true;
            this.ComboLayoutTemplatesSelect.Name = "ComboLayoutTemplatesSelect";
            // 
            // LayoutSelectDescriptionTB
            // 
            this.LayoutSelectDescriptionTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.LayoutSelectDescriptionTB, "LayoutSelectDescriptionTB");
            this.LayoutSelectDescriptionTB.Name = "LayoutSelectDescriptionTB";
            this.LayoutSelectDescriptionTB.ReadOnly = true;
            // 
            // PrintBtnPictureBox
            // 
            this.PrintBtnPictureBox.Image = global::Brarenix.Musketeer.Client.Properties.Resources.print_button_gray;
            resources.ApplyResources(this.PrintBtnPictureBox, "PrintBtnPictureBox");
            this.PrintBtnPictureBox.Name = "PrintBtnPictureBox";
            this.PrintBtnPictureBox.TabStop = false;
            // 
            // PrinterListTextBox
            // 
            this.PrinterListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.PrinterListTextBox, "PrinterListTextBox");
            this.PrinterListTextBox.Name = "PrinterListTextBox";
            this.PrinterListTextBox.ReadOnly = true;
            // 
            // InstalledPrintersCombo
            // 
            this.InstalledPrintersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.InstalledPrintersCombo, "InstalledPrintersCombo");
            this.InstalledPrintersCombo.FormattingEnabled = true;
            this.InstalledPrintersCombo.Name = "InstalledPrintersCombo";
            this.InstalledPrintersCombo.SelectedIndexChanged += new System.EventHandler(this.InstalledPrintersCombo_SelectedIndexChanged);
            // 
            // PrinterResolutionTextBox
            // 
            this.PrinterResolutionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.PrinterResolutionTextBox, "PrinterResolutionTextBox");
            this.PrinterResolutionTextBox.Name = "PrinterResolutionTextBox";
            this.PrinterResolutionTextBox.ReadOnly = true;
            // 
            // PrinterResolutionComboBox
            // 
            this.PrinterResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.PrinterResolutionComboBox, "PrinterResolutionComboBox");
            this.PrinterResolutionComboBox.FormattingEnabled = true;
            this.PrinterResolutionComboBox.Name = "PrinterResolutionComboBox";
            this.PrinterResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.PrinterResolutionComboBox_SelectedIndexChanged);
            // 
            // PreprintTemplates
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.PrintBtnPictureBox);
            this.Controls.Add(this.LayoutSelectDescriptionTB);
            this.Controls.Add(this.ComboLayoutTemplatesSelect);
            this.Controls.Add(this.WizardMainDescriptionTextBox);
            this.Controls.Add(this.PrinterResolutionComboBox);
            this.Controls.Add(this.PrinterResolutionTextBox);
            this.Controls.Add(this.InstalledPrintersCombo);
            this.Controls.Add(this.PrinterListTextBox);
            this.Controls.Add(this.WizardAddDescriptionTextBox);
            this.Name = "PreprintTemplates";
            ((System.ComponentModel.ISupportInitialize)(this.PrintBtnPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
