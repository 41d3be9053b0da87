/*
 * Lets the user choose which columns an all-records HTML export contains and whether the file
 * opens afterwards, storing both in AppSettings. The constructor turns the saved comma-separated
 * column list into checkbox and radio-button states. OK rebuilds that list in a fixed order, saves
 * the settings and closes with DialogResult.OK. The image-link checkbox enables or disables the
 * two placement radio buttons.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace DORTENOR.DVRLPR {
	public partial class ExportAllHtmlSetupForm: Form {
		public ExportAllHtmlSetupForm() {
			InitializeComponent();
			// Any token other than the ten listed throws, and then the form is not constructed; an
			// empty setting or a stray comma yields an empty token and throws too.
			string[] columns = AppSettings.Default.ExportAllHtml_Columns.Split(',');
			foreach (string column in columns) {
				switch (column) {
				case "Index": checkBox_Index.Checked = true; break;
				case "Time": checkBox_Time.Checked = true; break;
				case "Plate": checkBox_Plate.Checked = true; break;
				// One combined token sets three controls: plate, image link and the
				// in-plate-column placement.
				case "PlateAndImageLink": checkBox_Plate.Checked = true; checkBox_Image.Checked = true; radioButton_ImagePlateLink.Checked = true; break;
				case "ImageLink": checkBox_Image.Checked = true; radioButton_SeparateImageLink.Checked = true; break;
				case "Duration": checkBox_Duration.Checked = true; break;
				case "Server": checkBox_Server.Checked = true; break;
				case "Camera": checkBox_Camera.Checked = true; break;
				case "CountryCode": checkBox_CountryCode.Checked = true; break;
				case "ConfidenceLevel": checkBox_ConfidenceLevel.Checked = true; break;
				default: throw new ApplicationException("Unknown column: " + column);
				}
			}

			checkBox_OpenFile.Checked = AppSettings.Default.ExportAllHtml_OpenFile;
			// Called directly so that the radio buttons' Enabled state matches the loaded
			// checkbox; the handler ignores its arguments, so passing nulls works.
			checkBox_Image_CheckedChanged(null, null);
		}

		void button_OK_Click(object sender, EventArgs e) {
			StringBuilder sb = new StringBuilder();
			if(checkBox_Index.Checked) sb.Append("Index,");
			if (checkBox_Time.Checked) sb.Append("Time,");

			// A plate token is written in every case, since its checkbox is disabled. Image link
			// with in-plate placement gives "PlateAndImageLink,", and with separate placement
			// gives "Plate,ImageLink,".
			if (checkBox_Image.Checked) {
				if (radioButton_ImagePlateLink.Checked) {
					sb.Append("PlateAndImageLink,");
				} else {
					sb.Append("Plate,");
					if (radioButton_SeparateImageLink.Checked) sb.Append("ImageLink,");
				}
			} else sb.Append("Plate,");

			if (checkBox_Duration.Checked) sb.Append("Duration,");
			if (checkBox_Server.Checked) sb.Append("Server,");
			if (checkBox_Camera.Checked) sb.Append("Camera,");
			if (checkBox_CountryCode.Checked) sb.Append("CountryCode,");
			if (checkBox_ConfidenceLevel.Checked) sb.Append("ConfidenceLevel,");

			// Drops the trailing comma, so "Index,Plate,Duration," is saved as
			// "Index,Plate,Duration".
			AppSettings.Default.ExportAllHtml_Columns = sb.ToString().TrimEnd(',');
			AppSettings.Default.ExportAllHtml_OpenFile = checkBox_OpenFile.Checked;
			AppSettings.Default.Save();

			DialogResult = DialogResult.OK;
			Close();
		}

		void checkBox_Image_CheckedChanged(object sender, EventArgs e) {
			radioButton_ImagePlateLink.Enabled = radioButton_SeparateImageLink.Enabled = checkBox_Image.Checked;
		}
	}
}
