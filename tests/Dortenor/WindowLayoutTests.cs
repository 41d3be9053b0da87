using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DORTENOR.DVRLPR;
using Xunit;
using static DTKANPRLib.ConfidenceLevelEnum;

namespace Brarenix.Tests.Dortenor
{
	/// <summary>
	/// The licence-plate program's windows read their layout from their view resources: each
	/// checked by the client's layout rules (fields in reach, labels beside their boxes, no control
	/// over another, buttons with text), opened as the program opens them.
	/// </summary>
	public class WindowLayoutTests
	{
		[Fact]
		public void EachWindowsFields_AreInReach_EachLabelBesideItsBox_AndNoControlOverAnother()
		{
			var dba = HistoryTests.OnNewDatabase(() => LocalHelpers.Static<DBAdapter>.Value);
			dba.Insert(Dortenor.Reading("AB5123", CL_Good, DateTime.Now.AddMinutes(-5)));
			dba.Insert(Dortenor.Reading("CD7456", CL_Good, DateTime.Now.AddMinutes(-2)));
			var faults = new List<string>();

			// Live video: a camera's info strip below its picture.
			using (var video = new CameraVideoForm { ClientSize = new Size(640, 480) })
			{
				video.Show();
				video.Controls.OfType<LiveVideoControl>().First(c => c.Visible).RegisterView(new DVRCameraEngine(null, new DVRCameraConfig()));
				Check(video, faults);
			}

			// Recent history: the last plate and its camera and time fill the panel, the plate's text scaled up, the camera and time no smaller than the pane's.
			using (var pane = new RecentHistoryForm { ClientSize = new Size(250, 450) })
			{
				Check(pane, faults);
				if (pane.Controls.Find("lastPlateNumberLabel", true)[0].Font.Size <= pane.Font.Size)
					faults.Add(pane.Name + ": the last plate's text is no larger than the pane's");
				if (pane.Controls.Find("lastCameraAndTimeLabel", true)[0].Font.Size < pane.Font.Size)
					faults.Add(pane.Name + ": the last camera and time are smaller than the pane's text");
			}

			// Options: on each tab the labels beside their boxes.
			using (var options = new OptionsForm())
			{
				var tabs = (TabControl)options.Controls.Find("tabControl_Options", true)[0];
				options.Show();
				tabs.SelectedTab = tabs.TabPages["tabPage_General"];
				Check(options, faults, "label_PlateAbsenceTimout", "numericUpDownPlateStayTimout", "label_HistoryPanelRows", "numericUpDownHistoryPanelRows",
					"label_Language", "comboBoxLanguage", "label3", "pictureBoxForeColor", "label4", "pictureBoxBackColor");
				tabs.SelectedTab = tabs.TabPages["tabPage_LogFile"];
				Check(options, faults, "label_MaxLogFileSize", "numericUpDownMaxLogSize", "label_FileLoggingLevel", "comboBoxLogFileLevel",
					"label_MaxLogFileCount", "numericUpDownMaxLogCount");
				tabs.SelectedTab = tabs.TabPages["tabPage_RecognitionAction"];
				Check(options, faults, "label5", "textBox_RecognitionActionSound", "label2", "textBox_RecognitionActionStartProgram",
					"label1", "textBox_RecognitionActionProgramArgs");
				tabs.SelectedTab = tabs.TabPages["tabPage1_Http"];
				Check(options, faults, "label_HttpdPassword", "textBox_HttpdPassword", "label_HttpdPort", "numericUpDown_HttpdPort",
					"label_HttpdEnabled", "checkBox_HttpdEnabled");
			}

			// Trigger setup: the database page's labels beside their boxes, the actions page's grid within the page.
			using (var trigger = new WzrdTrigger())
			{
				trigger.Show();
				Check(trigger.Controls.OfType<WzrdTriggerExternDB>().Single(), faults, "label_OledbConnString", "tbConnectionString",
					"label_SqlSelect", "tbSelect", "label_RefreshInterval", "comboBox_RefreshInterval");
				Check(trigger.Controls.OfType<WzrdTriggerAction>().Single(), faults);
			}

			// Frame archive setup: its choices and buttons one below the other, none over the next; each disk's values within their columns.
			using (var archive = new FrameArchiveSetupForm())
			{
				Check(archive, faults);
				var disks = (ListView)archive.Controls.Find("lvDisks", true)[0];
				foreach (ListViewItem disk in disks.Items)
					for (int i = 0; i < disk.SubItems.Count; i++)
						if (TextRenderer.MeasureText(disk.SubItems[i].Text, disks.Font).Width > disks.Columns[i].Width)
							faults.Add(archive.Name + ": " + disk.SubItems[i].Text + " is wider than its column");
			}

			// Investigation: its time and order choices apart, the read's details beside their captions, the archive video's
			// play-rate bar within the video's button bar.
			using (var investigation = new InvestigationForm(null, false))
				Check(investigation, faults, "label_SearchPlateNumber", "tbNumberMask", "label_SearchCountryCode", "comboBoxCountryCode",
					"label_SearchServerCamera", "cmbServerCamera", "label_SearchFromTime", "dtpFromTime", "label_SearchToTime", "dtpToTime",
					"label_RecordsFound", "lblTotalCount", "label_Plate", "labelPlate", "label_Time", "labelTime", "label_Duration", "labelDuration",
					"label_Server", "labelServer", "label_Camera", "labelCamera", "label_CountryCode", "labelCountry", "label_ConfidenceLevel", "labelConfidenceLevel");

			// The wizards' pages: activation, SQLite database, server properties.
			using (var activation = new WizardActivation())
			{
				activation.Show();
				Check(activation.Controls.OfType<WizardActivationSelect>().Single(), faults, "label_LicenseKey", "textBox_LicenseKey",
					"label_InstallationCode", "textBox_InstallationCode", "label_ActivationCode", "textBox_ActivationCode");
			}
			using (var database = new WzrdDBSetup())
			{
				database.Show();
				Check(database.SQLitePage, faults, "label_Folder", "textBox_Folder");
			}
			using (var server = new WzrdServer())
			{
				server.Show();
				Check(server.Controls.OfType<WzrdServerProp>().Single(), faults, "label_ServerTitle", "tbServerTitle", "label_ServerIpAddress", "ServerLocationTextBox",
					"label_ServerPort", "ServerPortTextBox", "label_Username", "ServerUserNameTextBox", "label_Password", "ServerPasswordTextBox",
					"ExternalEventSourceGuidLabel", "ExternalEventSourceGuidTextBox", "ExternalEventSourceTitleLabel", "ExternalEventSourceTitleTextBox");
			}
			// A server's properties dialog: the address's and the port's hints within the dialog.
			using (var dialog = new ServerPropertiesDlg(CameraTests.Server()))
			{
				dialog.Show();
				var properties = dialog.Controls.OfType<ServerProperties>().Single();
				foreach (var hint in new[] { "label_LocalhostForLocal", "label_EmptyForDefaultPort" })
					if (properties.Controls[hint].Right > properties.ClientSize.Width)
						faults.Add(dialog.Text + ": " + hint + " ends past the window's width " + properties.ClientSize.Width);
			}

			Assert.True(faults.Count == 0, string.Join("\n", faults));
		}

		/// <summary>
		/// Adds the window's layout faults. A wizard page's title, subtitle and picture lie on their
		/// header band (m_headerPanel), and a video's see-through overlay (transparentPanel) on the
		/// picture it draws the plate's outline on, as the code places them.
		/// </summary>
		private static void Check(Control window, List<string> faults, params string[] labelsAndBoxes)
		{
			if (!window.Visible && window is Form)
				((Form)window).Show();
			Application.DoEvents();
			faults.AddRange(Client.WindowLayoutTests.LayoutFaults(window, labelsAndBoxes)
				.Where(f => !f.Contains(" lies over m_headerPanel ") && !(f.StartsWith("transparentPanel ") && f.Contains(" lies over ")))
				.Select(f => window.Name + ": " + f));
		}
	}
}
