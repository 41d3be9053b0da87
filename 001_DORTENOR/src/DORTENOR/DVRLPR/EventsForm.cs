/*
 * Three window classes for the main screen's docking panel and its setup. EventsForm joins the log
 * as a listener when it is built and leaves it in Dispose; each error or warning is added as a row
 * through BeginInvoke, newest first. DebugInfoForm rewrites its label each second from a Forms
 * timer that Dispose stops. FrameArchiveDiskSetupForm exposes its three input controls as public
 * fields, so the caller reads disk, quota and folder after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DORTENOR.DVRLPR
{
	/// <summary>Dock window listing the program's warnings and errors as the log reports them.</summary>
	public class EventsForm : DockContent
	{
		/// <summary>
		/// Row cap: each insert that takes the list past 1000 rows drops the oldest rows from the
		/// bottom.
		/// </summary>
		const int MaxItems = 1000;
		readonly ListView _list;

		/// <summary>Set once the window exists; until then errors are shown in message boxes.</summary>
		public static bool InstanceCreated { get; private set; }

		public EventsForm()
		{
			Text = "Events";
			_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
			_list.Columns.Add("Time", 140);
			_list.Columns.Add("Type", 70);
			_list.Columns.Add("Message", 600);
			Controls.Add(_list);
			HideOnClose = true;
			// The listener added here is removed in Dispose, so a disposed window gets no more log
			// calls.
			Log.AddListener(OnLog);
			InstanceCreated = true;
		}

		void OnLog(Log.MsgType msgType, DateTime time, string msg)
		{
			if (msgType != Log.MsgType.Error && msgType != Log.MsgType.Warning) return;
			// BeginInvoke needs a window handle, so messages that come before the handle exists or
			// after disposal are dropped, not queued.
			if (!IsHandleCreated || IsDisposed) return;
			BeginInvoke(new MethodInvoker(() =>
			{
				var item = new ListViewItem(new[] { time.ToString("yyyy-MM-dd HH:mm:ss"), msgType.ToString(), msg });
				if (msgType == Log.MsgType.Error) item.ForeColor = Color.Red;
				// Index 0 keeps the newest row on top; with 1000 rows present, one insert makes
				// 1001 and the loop removes the last, oldest row.
				_list.Items.Insert(0, item);
				while (_list.Items.Count > MaxItems) _list.Items.RemoveAt(_list.Items.Count - 1);
			}));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Log.RemoveListener(OnLog);
			base.Dispose(disposing);
		}
	}

	/// <summary>Dock window with the process's figures, refreshed each second.</summary>
	public class DebugInfoForm : DockContent
	{
		readonly Label _label;
		readonly Timer _timer;

		public DebugInfoForm()
		{
			Text = "Debug info";
			_label = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
			Controls.Add(_label);
			HideOnClose = true;
			// A Windows Forms timer ticks on the window's thread, so the handler sets the label
			// directly; Dispose disposes the timer with the window.
			_timer = new Timer { Interval = 1000 };
			_timer.Tick += (s, e) => _label.Text = GetProcessMemoryText();
			_timer.Start();
		}

		static string GetProcessMemoryText()
		{
			// The process object is disposed after reading; bytes are divided by 1024 with integer
			// division, e.g. 1,536,000 bytes shows as 1,500 KB, and GetTotalMemory(false) reads
			// the heap without forcing a collection.
			using (var p = System.Diagnostics.Process.GetCurrentProcess())
				return string.Format("Working set: {0:N0} KB\nPrivate bytes: {1:N0} KB\nManaged heap: {2:N0} KB\nThreads: {3}",
					p.WorkingSet64 / 1024, p.PrivateMemorySize64 / 1024, GC.GetTotalMemory(false) / 1024, p.Threads.Count);
		}

		/// <summary>Writes the process's memory figures to the log.</summary>
		public void LogProcessMemory()
		{
			// Newlines become commas so the figures stay on one log line.
			Log.Debug(this, GetProcessMemoryText().Replace('\n', ','));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _timer.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>Asks for an archive disk, its quota in percent and the archive folder on it.</summary>
	public class FrameArchiveDiskSetupForm : Form
	{
		public readonly ComboBox comboBoxName;
		public readonly NumericUpDown numericUpDownQuota;
		public readonly TextBox textBoxPath;

		/// <summary>
		/// With newDisk false the disk list is disabled, so an existing disk keeps its name; the
		/// first name is preselected when there is one, the quota is limited to 1–100 with 90 as
		/// default.
		/// </summary>
		public FrameArchiveDiskSetupForm(System.Collections.Generic.List<string> diskNames, bool newDisk)
		{
			Text = "Frame archive disk";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 150);
			comboBoxName = new ComboBox { Location = new Point(110, 12), Width = 235, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = newDisk };
			comboBoxName.Items.AddRange(diskNames.ToArray());
			if (comboBoxName.Items.Count > 0) comboBoxName.SelectedIndex = 0;
			numericUpDownQuota = new NumericUpDown { Location = new Point(110, 42), Width = 80, Minimum = 1, Maximum = 100, Value = 90 };
			textBoxPath = new TextBox { Location = new Point(110, 72), Width = 235, Text = @"\FrameArchive" };
			// The buttons' DialogResult closes the dialog with that result; AcceptButton and
			// CancelButton bind Enter and Esc to them.
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 112) };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(272, 112) };
			Controls.AddRange(new Control[] {
				new Label { Text = "Disk", Location = new Point(12, 15), AutoSize = true }, comboBoxName,
				new Label { Text = "Quota, %", Location = new Point(12, 45), AutoSize = true }, numericUpDownQuota,
				new Label { Text = "Folder", Location = new Point(12, 75), AutoSize = true }, textBoxPath,
				ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
