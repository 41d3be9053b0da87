/*
 * Lets the user pick the text color and the horizontal and vertical text alignment for exported
 * images, and whether the exported file is opened afterwards. The constructor loads the four
 * values from AppSettings into the controls. OK writes them back, saves and closes, while Cancel
 * closes without saving anything.
 */
using System;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
    public partial class ExportImageSetupForm : Form
    {
        public ExportImageSetupForm()
        {
            InitializeComponent();

            comboBoxTextColor.Text = AppSettings.Default.ExportImage_TextColor;
            comboBoxTextHAlign.Text = AppSettings.Default.ExportImage_TextHAlign;
            comboBoxTextVAlign.Text = AppSettings.Default.ExportImage_TextVAlign;
            checkBoxOpenFile.Checked = AppSettings.Default.ExportImage_OpenFile;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            AppSettings.Default.ExportImage_TextColor = comboBoxTextColor.Text;
            AppSettings.Default.ExportImage_TextHAlign = comboBoxTextHAlign.Text;
            AppSettings.Default.ExportImage_TextVAlign = comboBoxTextVAlign.Text;
            AppSettings.Default.ExportImage_OpenFile = checkBoxOpenFile.Checked;
            AppSettings.Default.Save();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
