/*
 * Three small dialogs built in code: a sound chooser, a read-only list of sample OLE DB connection
 * strings, and a PDF page setup. The sound chooser returns its choice in a property that is set
 * only when OK is clicked. The PDF setup writes straight into the shared application settings and
 * saves them on OK, while Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Picks the sound of an action: a system sound ("SystemSounds.Name", as PlaySound reads it)
	/// or a .wav file. Sound holds the choice after OK.
	/// </summary>
	public class SoundSelectionForm : Form
	{
		/// <summary>
		/// Order matters here: the item at index 1, SystemSounds.Beep, is the selection used when
		/// the given sound is not in this list.
		/// </summary>
		static readonly string[] SystemSounds = { "SystemSounds.Asterik", "SystemSounds.Beep", "SystemSounds.Exclamation", "SystemSounds.Hand", "SystemSounds.Question" };

		readonly RadioButton _system = new RadioButton { Text = "System sound", Location = new Point(12, 12), AutoSize = true };
		readonly ComboBox _systemSound = new ComboBox { Location = new Point(130, 10), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
		readonly RadioButton _file = new RadioButton { Text = "Sound file", Location = new Point(12, 44), AutoSize = true };
		readonly TextBox _fileName = new TextBox { Location = new Point(130, 42), Width = 190 };
		readonly Button _browse = new Button { Text = "...", Location = new Point(324, 41), Width = 26 };

		public string Sound { get; private set; }

		public SoundSelectionForm(string sound)
		{
			Text = "Sound";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(362, 112);
			_systemSound.Items.AddRange(SystemSounds);
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 78) };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 78) };
			Controls.AddRange(new Control[] { _system, _systemSound, _file, _fileName, _browse, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;

			// A null input counts as a file sound. A sound that starts with the prefix but is not
			// listed keeps the system option checked, yet it selects SystemSounds.Beep, so OK
			// would return Beep.
			bool isSystem = sound != null && sound.StartsWith("SystemSounds.");
			_system.Checked = isSystem;
			_file.Checked = !isSystem;
			_systemSound.SelectedItem = isSystem && Array.IndexOf(SystemSounds, sound) >= 0 ? sound : SystemSounds[1];
			// For a null file sound the text box shows empty text.
			_fileName.Text = isSystem ? "" : sound;
			_browse.Click += (s, e) =>
			{
				// The dialog opens on the file name currently typed. Choosing a file also moves
				// the radio choice to the file option.
				using (var dlg = new OpenFileDialog { Filter = "Sound files (*.wav)|*.wav|All files (*.*)|*.*", FileName = _fileName.Text })
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						_fileName.Text = dlg.FileName;
						_file.Checked = true;
					}
			};
			// Sound starts as null, not as the passed value, and is set only here, so after Cancel
			// it stays null. With the file option checked, it returns the text as typed, even if
			// that text is empty.
			ok.Click += (s, e) => Sound = _system.Checked ? (string)_systemSound.SelectedItem : _fileName.Text;
		}
	}

	/// <summary>Shows connection strings for the databases the program can use through OLE DB.</summary>
	public class ConnectionStringExamples : Form
	{
		public ConnectionStringExamples()
		{
			Text = "Connection string examples";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(600, 220);
			// WordWrap is off so that each connection string stays on one line and is read with
			// the horizontal scroll bar.
			Controls.Add(new TextBox
			{
				Dock = DockStyle.Fill,
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Text = string.Join(Environment.NewLine, new[]
				{
					"Microsoft SQL Server:",
					"  Provider=SQLOLEDB;Data Source=127.0.0.1;Initial Catalog=DVRLPR;User ID=user;Password=password",
					"",
					"Microsoft Access:",
					@"  Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\Data\DVRLPR.mdb",
					"",
					"Oracle:",
					"  Provider=OraOLEDB.Oracle;Data Source=DVRLPR;User Id=user;Password=password",
				}),
			});
		}
	}

	/// <summary>Page and file settings of the PDF report, kept in the settings on OK.</summary>
	public class ExportPdfSetupForm : Form
	{
		public ExportPdfSetupForm()
		{
			Text = "PDF export";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 260);
			var s = AppSettings.Default;
			// The combo box is editable, so a page size outside the list can be typed and is
			// stored as typed.
			var pageSize = new ComboBox { Location = new Point(130, 12), Width = 150, DropDownStyle = ComboBoxStyle.DropDown };
			pageSize.Items.AddRange(new object[] { "A3", "A4", "A5", "Letter", "Legal" });
			pageSize.Text = s.ExportPdf_PageSize;
			var orientation = new ComboBox { Location = new Point(130, 42), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
			orientation.Items.AddRange(new object[] { "Portrait", "Landscape" });
			orientation.SelectedItem = s.ExportPdf_Orientation == "Landscape" ? "Landscape" : "Portrait";
			var top = new TextBox { Location = new Point(130, 72), Width = 70, Text = s.ExportPdf_MarginTop };
			var bottom = new TextBox { Location = new Point(130, 100), Width = 70, Text = s.ExportPdf_MarginBottom };
			var left = new TextBox { Location = new Point(130, 128), Width = 70, Text = s.ExportPdf_MarginLeft };
			var right = new TextBox { Location = new Point(130, 156), Width = 70, Text = s.ExportPdf_MarginRight };
			var zoom = new TextBox { Location = new Point(130, 184), Width = 70, Text = s.ExportPdf_Zoom };
			var open = new CheckBox { Text = "Open the file when done", Location = new Point(12, 210), AutoSize = true, Checked = s.ExportPdf_OpenFile };
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(124, 230) };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(206, 230) };
			// Each field is copied back without checks, and Save then persists the whole settings
			// object at once. The Cancel path never touches the settings.
			ok.Click += (o, e) =>
			{
				s.ExportPdf_PageSize = pageSize.Text;
				s.ExportPdf_Orientation = (string)orientation.SelectedItem;
				s.ExportPdf_MarginTop = top.Text;
				s.ExportPdf_MarginBottom = bottom.Text;
				s.ExportPdf_MarginLeft = left.Text;
				s.ExportPdf_MarginRight = right.Text;
				s.ExportPdf_Zoom = zoom.Text;
				s.ExportPdf_OpenFile = open.Checked;
				s.Save();
			};
			int y = 15;
			// Labels are spaced to line up with the inputs. The first label sits at y 15 and the
			// step is 30, giving 45; after that the step is 28, giving 73, 101, 129, 157 and 185.
			// Each label is three pixels below its input at 12, 42, 72 and so on.
			foreach (var text in new[] { "Page size", "Orientation", "Top margin", "Bottom margin", "Left margin", "Right margin", "Zoom" })
			{
				Controls.Add(new Label { Text = text, Location = new Point(12, y), AutoSize = true });
				y += y < 45 ? 30 : 28;
			}
			Controls.AddRange(new Control[] { pageSize, orientation, top, bottom, left, right, zoom, open, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
