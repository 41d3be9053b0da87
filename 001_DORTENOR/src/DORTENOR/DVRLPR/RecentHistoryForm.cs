/*
 * Runs a docked pane that shows the newest plate recognition in two auto-scaled labels above a
 * virtual-mode grid of recent recognitions. The list `_history` backs the grid, and every access
 * to it takes `_historyLock`. Camera_PlateDetected handles each recognition in turn. It either
 * replaces a still-active row with the same RuntimeId or inserts a new row at the top. It then
 * decides whether to write the entry to the database now or later, using the camera's duration and
 * direction filters. The first database insert of an entry starts the sound and program actions
 * and an asynchronous trigger lookup. The lookup's callback, DoTriggerActions, applies the
 * matching trigger rules and raises the external event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using DORTENOR.DVRLPR.Core;
using DORTENOR.DVRLPR.Core.Helpers;
using DORTENOR.Pipes;

namespace DORTENOR.DVRLPR
{
	public class RecentHistoryForm : DockContent
	{
		public RecognitionEntry LastEntry { get; private set; }
		/// <summary>
		/// Newest first: index 0 is the entry shown in the labels, and grid row i is `_history[i]`.
		/// </summary>
		private List<RecognitionEntry> _history;
		private class ColorComponent
		{
			public static readonly int Alpha = 0, Red = 1, Green = 2, Blue = 3;
		}

		private System.Windows.Forms.DataGridView dgvHistory;
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lastPlateNumberLabel;
		private System.Windows.Forms.Label lastCameraAndTimeLabel;
		private System.Windows.Forms.DataGridViewLinkColumn columnFromTime;
		private System.Windows.Forms.DataGridViewLinkColumn columnPlateNumber;

		private readonly object _historyLock = new object();
		private readonly DBAdapter _dba = LocalHelpers.Static<DBAdapter>.Value;

		private System.ComponentModel.IContainer components = null;

		public RecentHistoryForm()
		{
			InitializeComponent();

			// In VirtualMode the grid asks CellValueNeeded for each cell value, so only the two
			// designer columns are used.
			dgvHistory.AutoGenerateColumns = false;
			columnFromTime.DefaultCellStyle.Format = MiscFuncs.TimeFormat;
		}

		private void RecentHistoryForm_Load(object sender, EventArgs e)
		{
			// The pane starts with the last recognitions of the database (the last 24 hours).
			var history = _dba.IsDatabaseOk() ? _dba.ReadLastEntries() : new List<RecognitionEntry>();
			lock (_historyLock)
				_history = history;
			// Only the newest entry goes to the labels; with an empty history they keep their
			// designer text.
			if (history.Count > 0)
				ShowLastNumber(history[0]);
		}

		private void dgvHistory_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (_dba.IsDatabaseOk())
			{
				RecognitionEntry entry;
				lock (_historyLock)
					entry = _history[e.RowIndex];
				// Id 0 means the entry was never stored, since DBInsertOrUpdate treats Id > 0 as
				// stored. In that case the investigation form opens without an entry. The flag is
				// true only for clicks on the plate-number column.
				if (entry.Id == 0)
					MainScreen.ShowInvestigationForm(null, false);
				else
					MainScreen.ShowInvestigationForm(entry, e.ColumnIndex == dgvHistory.Columns.IndexOf(columnPlateNumber));
			}
			dgvHistory.ClearSelection();
		}

		private void LastNumber_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// The camera/time label gets a fifth of the panel height; for example, a 100 px
				// panel gives it 20 px.
				lastCameraAndTimeLabel.Height = panel1.ClientSize.Height * 2 / 10;

				Graphics g = CreateGraphics();
				SizeF sizef = g.MeasureString(lastPlateNumberLabel.Text, panel1.Font);
				// Skips the resize when the label or the measured text has a zero dimension, which
				// would divide by zero or give a zero font size.
				if (lastPlateNumberLabel.ClientSize.Width > 0 && sizef.Width > 0 && lastPlateNumberLabel.ClientSize.Height > 0 && sizef.Height > 0)
				{
					float fsize;
					// The text is scaled to fill 90% of whichever label dimension limits it.
					// Example: base font 10 pt, label 200x50, text measured at 100x20. The label
					// ratio 0.25 is above the text ratio 0.2, so width limits: 10*0.9*200/100 = 18
					// pt, and the text height becomes 36 px, under 50.
					if ((lastPlateNumberLabel.ClientSize.Height / (float)lastPlateNumberLabel.ClientSize.Width) > (sizef.Height / sizef.Width))
						fsize = panel1.Font.SizeInPoints * 0.9f * lastPlateNumberLabel.ClientSize.Width / sizef.Width;
					else
						fsize = panel1.Font.SizeInPoints * 0.9f * lastPlateNumberLabel.ClientSize.Height / sizef.Height;
					lastPlateNumberLabel.Font = new Font(Font.Name, fsize, panel1.Font.Style);
				}
				// Same fitting as above, applied to the camera/time label.
				sizef = g.MeasureString(lastCameraAndTimeLabel.Text, panel1.Font);
				if (lastCameraAndTimeLabel.ClientSize.Width > 0 && sizef.Width > 0 && lastCameraAndTimeLabel.ClientSize.Height > 0 && sizef.Height > 0)
				{
					float fsize;
					if ((lastCameraAndTimeLabel.ClientSize.Height / (float)lastCameraAndTimeLabel.ClientSize.Width) > (sizef.Height / sizef.Width))
						fsize = panel1.Font.SizeInPoints * 0.9f * lastCameraAndTimeLabel.ClientSize.Width / sizef.Width;
					else
						fsize = panel1.Font.SizeInPoints * 0.9f * lastCameraAndTimeLabel.ClientSize.Height / sizef.Height;
					lastCameraAndTimeLabel.Font = new Font(Font.Name, fsize, panel1.Font.Style);
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, ex);
			}
		}

		/// <summary>
		/// Rescales whenever the plate text changes, because the fitted size depends on the text.
		/// </summary>
		private void label2_TextChanged(object sender, EventArgs e)
		{
			LastNumber_SizeChanged(this, e);
		}

		private void ShowLastNumber(RecognitionEntry entry)
		{
			// Calls from a non-UI thread are queued to the UI thread. The IsDisposed check covers
			// a queued call that runs after the pane is gone.
			if (InvokeRequired)
				this.SafeControlBeginInvoke(new Action<RecognitionEntry>(ShowLastNumber), entry);
			else
			{
				if (IsDisposed)
					return;
				lastCameraAndTimeLabel.Text = entry.FromTime.ToString(MiscFuncs.TimeFormat) + "   " + entry.CameraName;
				lastPlateNumberLabel.Text = entry.PlateNumber;
				// Setting RowCount makes the virtual grid request values for the rows again.
				lock (_historyLock)
					dgvHistory.RowCount = _history.Count;
				dgvHistory.Invalidate(true);
			}
		}

		/// <summary>
		/// Takes each recognition event, merges it into `_history`, refreshes the grid, and then
		/// inserts or updates the entry in the database. On the filtered path the write waits until
		/// recognition has ended and the duration and direction filters pass.
		/// </summary>
		public void Camera_PlateDetected(object sender, PlateDetectedEventArgs e)
		{
			RecognitionEntry entry = (RecognitionEntry)e.Entry;

			Log.Trace(this, "Begin: " + entry);

			try
			{
				RecognitionEntry existingEntry = null;
				lock (_historyLock)
				{
					int historyCount = _history.Count;
					int newRowIndex = -1;
					//Update timeout and last recognition value, if same number from same camera
					int i;
					// A row is replaced only if its RuntimeId matches and its ToTime plus
					// PlateStayTimeoutSec is later than the new FromTime. Example: ToTime 12:00:00
					// with a 30 s timeout takes FromTime 12:00:20 but not 12:00:40. The loop stops
					// at the first such row; expired matches are passed over.
					for (i = 0; i < historyCount; i++)
					{
						if (_history[i].RuntimeId == entry.RuntimeId)
						{
							DateTime ht = _history[i].ToTime;

							DateTime toTimeExpired =
								ht.AddSeconds(AppSettings.Default.PlateStayTimeoutSec);

							if (toTimeExpired > entry.FromTime)
							{//extend timeout if not expired
								existingEntry = _history[i];
								// The new object takes the row, and existingEntry keeps the old
								// one for the tick-time comparison below.
								_history[i] = entry;
								try
								{
									dgvHistory.InvalidateRow(i);
								}
								catch { }//old async call may reach already disposed control									
								newRowIndex = i;
								break;
							}
						}
					}//for(i ...)

					if (existingEntry == null)
					{//new number, add to list
						// Drops rows from the end (the oldest) whose ToTime is more than 24 h ago,
						// or while the list holds HistoryPanelRows or more. Example: with
						// HistoryPanelRows 50 and 50 rows, one is removed and the insert brings
						// the count back to 50. The break stops the loop at an empty list, where
						// the last index would be -1.
						if (_history.Count > 0)
							while (_history[_history.Count - 1].ToTime.AddHours(24) < DateTime.Now
								|| _history.Count > AppSettings.Default.HistoryPanelRows - 1)
							{ //remove last entries that are more than 24 hours past or has index not visible in dtgview
								_history.RemoveAt(_history.Count - 1);
								if (_history.Count == 0)
									break;
							}
						entry.Timestamp = DateTime.Now;
						_history.Insert(0, entry);
					}
				}//lock

				// Invoke runs this on the UI thread and waits for it to finish. It rebuilds the
				// list without entries that reached Timeout_Saved while their Id is still 0, then
				// resizes and repaints the grid.
				dgvHistory.Invoke((Action)delegate
				{
					lock (_historyLock)
					{
						_history = _history.Where(h => h.State != RecognitionEntry.ProcState.Timeout_Saved || h.Id != 0).ToList();
						dgvHistory.RowCount = _history.Count();
						dgvHistory.Refresh();
					}
				});

				// With SaveAllFrames the duration and direction filters are bypassed. Only an
				// entry not yet stored (Id 0) is shown and inserted here, and already stored
				// entries get no update on this path.
				if (entry.CameraConfig.SaveAllFrames)
				{
					LocalHelpers._g.Log(10, "Saving frame by short path");
					if (entry.Id == 0)
					{
						ShowLastNumber(entry);
						LastEntry = entry;
						DBInsertOrUpdate(entry);
					}
					return;
				}

				// A positive minimum duration or a nonzero direction setting on the camera stops
				// the entry from being saved on its first appearance.
				bool isTime =       entry.CameraConfig.Duration  > 0;
				bool isDir  = (int)(entry.CameraConfig.Direction)> 0;

				bool earlySaveInhibited = (isTime || isDir);

				if (existingEntry != null)
				{//Update old entry values in DB

					entry.Timestamp = DateTime.Now;

					// Carries the earliest RecognitionStartedTickTime forward through each
					// replacement of a row.
					if (existingEntry.RecognitionStartedTickTime < entry.RecognitionStartedTickTime)
						//give to facial recognition the early vehicle appearance
						entry.RecognitionStartedTickTime = existingEntry.RecognitionStartedTickTime;

					LocalHelpers._g.Assert(entry.State != RecognitionEntry.ProcState.Timeout).Invoke();
					// Saving waits until recognition has ended. The do/while(false) lets each
					// break skip the write. Example: an allowed-direction mask of 0b01 and an
					// entry direction of 0b10 give 0 when ANDed, so nothing is saved.
					if (entry.State >= RecognitionEntry.ProcState.RecognitionEnded)
					{
						do
						{
							if (earlySaveInhibited)
							{
								if (isTime && entry.Duration < entry.CameraConfig.Duration)
									break;

								if (isDir)
								{
									var dirs = MiscFuncs.DirectionFromKind(entry.CameraConfig.Direction);
									if (((int)dirs & entry.Direction) == 0)
										break;
								}
							}

							DBInsertOrUpdate(entry);
						} while (false);
					}
				}
				else
				{//First appearance of plate, add row to top of view
					// A new row becomes the labelled last entry. With a filter active, its first
					// write happens only on a later update that passes the filters.
					ShowLastNumber(entry);
					LastEntry = entry;

					if (earlySaveInhibited)
					{
						//Don't store initial entry - wait until it meets all criteria
						LocalHelpers._g.Log(10, "Do not store initial entry - late filter active");
					}
					else
						DBInsertOrUpdate(entry);
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, ex);
			}
		}

		/// <summary>
		/// Recognition and trigger actions run only after an insert, so each stored entry fires
		/// them once. Later calls only update the row.
		/// </summary>
		private void DBInsertOrUpdate(RecognitionEntry entry)
		{
			if (entry.Id > 0)
				//update old entry
				DBUpdate(entry);
			else
			{
				DBInsert(entry);
				PlateRecognized(entry);
			}
		}

		private void DBInsert(RecognitionEntry entry)
		{
			// An insert requires a frame. Afterwards the frame is released and
			// FrameSavedInDatabase is set, so later updates skip writing the image again.
			LocalHelpers._g.Assert(entry.Frame != null).Invoke();
			_dba.Insert(entry);
			entry.Frame = null;
			entry.FrameSavedInDatabase = true;
		}
		private void DBUpdate(RecognitionEntry entry)
		{
			// The frame is written on update only when no earlier insert or update has saved it.
			bool frameChanged = !entry.FrameSavedInDatabase;
			_dba.Update(entry, true, frameChanged, true);
			entry.Frame = null;
			entry.FrameSavedInDatabase = true;
		}

		private void PlateRecognized(RecognitionEntry entry)
		{
			// With InvokeForNonTriggeredOnly off, actions run at once. With it on, they run only
			// in DoTriggerActions, and only when no trigger plate matched. Without trigger rules
			// there is no lookup, and the external event is raised here.
			if (!AppSettings.Default.RecognitionActionInvokeForNonTriggeredOnly)
				DoRecognitionActions(entry);
			if (TriggerConfig.Current.TriggerActionRules.Count > 0)
				_dba.BeginFindTriggerNumbers(
					entry,
					new Action<RecognitionEntry, List<TriggerPlate>>(DoTriggerActions));
			else
				LocalHelpers.Static<DVRExternalEventSources>.Value.OnExternalEvent(
					entry.ServerName, "Plate:" + entry.PlateNumber + "\nCamera:" + entry.CameraName, entry.CameraName, entry.TriggerId, entry.FrameTime.ToUniversalTime());
		}

		private void DoRecognitionActions(RecognitionEntry entry)
		{
			if (!String.IsNullOrEmpty(AppSettings.Default.RecognitionActionSound))
				PlaySound(AppSettings.Default.RecognitionActionSound);

			if (!String.IsNullOrEmpty(AppSettings.Default.RecognitionActionStartProgram))
			{
				string programToLaunch, programArgs;
				// Reads the path and the arguments until a re-read of both settings gives the same
				// values, so the pair comes from one state of the settings.
				do
				{
					programToLaunch = AppSettings.Default.RecognitionActionStartProgram;
					programArgs = AppSettings.Default.RecognitionActionProgramArgs;

				} while (programToLaunch != AppSettings.Default.RecognitionActionStartProgram
					  || programArgs != AppSettings.Default.RecognitionActionProgramArgs);
				MiscFuncs.StartRecognitionActionProgram(entry, programToLaunch, programArgs);
			}
		}

		private void DoTriggerActions(RecognitionEntry entry, List<TriggerPlate> triggeredPlates)
		{
			// No matching trigger plates: the deferred recognition actions and one external event
			// run, and the entry is not updated in the database.
			if (triggeredPlates.Count == 0)
			{
				if (AppSettings.Default.RecognitionActionInvokeForNonTriggeredOnly)
					DoRecognitionActions(entry);
				LocalHelpers.Static<DVRExternalEventSources>.Value.OnExternalEvent(
					entry.ServerName, "Plate:" + entry.PlateNumber + "\nCamera:" + entry.CameraName, entry.CameraName, entry.TriggerId, entry.FrameTime.ToUniversalTime());
				return;
			}

			var colorSet = false;

			foreach (var plate in triggeredPlates)
			{
				string plateTag = plate.Tag ?? String.Empty;

				// A rule applies when its PlateTag is empty or is contained in the plate's tag.
				// Only the first applicable rule, while TriggerId is still null, sets TriggerId
				// and plays its sound. If that rule has a colour, it also repaints the grid and
				// raises the event. Every applicable rule starts its program.
				foreach (var rule in TriggerConfig.Current.TriggerActionRules)
				{
					if (!String.IsNullOrEmpty(rule.PlateTag) && plateTag.Contains(rule.PlateTag) == false)
						continue;
					if (!entry.TriggerId.HasValue)
					{
						entry.TriggerId = rule.Id;
						if (rule.ArgbColor.HasValue)
						{
							dgvHistory.SafeControlBeginInvoke(new Action(dgvHistory.Invalidate));

							LocalHelpers.Static<DVRExternalEventSources>.Value.OnExternalEvent(
								entry.ServerName, "Plate:" + entry.PlateNumber + "\nCamera:" + entry.CameraName, entry.CameraName, entry.TriggerId, entry.FrameTime.ToUniversalTime());
							colorSet = true;
						}
						if (!String.IsNullOrEmpty(rule.Sound))
							PlaySound(rule.Sound);
					}

					if (!String.IsNullOrEmpty(rule.StartProgram))
					{
						MiscFuncs.StartTriggerProgram(entry, triggeredPlates, rule);
					}
				}//foreach rule
			}//foreach plate

			// When no colour rule claimed the entry, the event is raised once here, with TriggerId
			// from a colourless rule or null.
			if (!colorSet)
			{
				LocalHelpers.Static<DVRExternalEventSources>.Value.OnExternalEvent(
								entry.ServerName, "Plate:" + entry.PlateNumber + "\nCamera:" + entry.CameraName, entry.CameraName, entry.TriggerId, entry.FrameTime.ToUniversalTime());
			}
			// Writes the entry back once rule processing is done.
			_dba.Update(entry, false, false, true);
		}

		private void PlaySound(string sound)
		{
			// Sound names with the SystemSounds. prefix pick a system sound, and an unlisted name
			// plays Beep. Any other string is loaded as a sound file, and a failure is only
			// logged.
			if (sound.StartsWith("SystemSounds."))
			{
				switch (sound)
				{
					case "SystemSounds.Asterik": System.Media.SystemSounds.Asterisk.Play(); break;
					case "SystemSounds.Exclamation": System.Media.SystemSounds.Exclamation.Play(); break;
					case "SystemSounds.Hand": System.Media.SystemSounds.Hand.Play(); break;
					case "SystemSounds.Question": System.Media.SystemSounds.Question.Play(); break;
					default: System.Media.SystemSounds.Beep.Play(); break;
				}
			}
			else
			{
				try
				{
					new System.Media.SoundPlayer(sound).Play();
				}
				catch (Exception ex)
				{
					Log.Error(this, ex.Message);
				}
			}
		}

		private void dgvHistory_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			lock (_historyLock)
			{
				// With an empty history the cell is left without a value.
				if (_history.Count == 0)
					return;

				switch (dgvHistory.Columns[e.ColumnIndex].DataPropertyName)
				{
					case "FromTime": e.Value = _history[e.RowIndex].FromTime; break;
					case "PlateNumber": e.Value = _history[e.RowIndex].PlateNumber; break;
				}

				var colorFade = false;
				if (colorFade)
				{
					try
					{
						int timeFactor;
						if ((DateTime.Now - _history[e.RowIndex].Timestamp).TotalDays < 1.0)
						{
							TimeSpan ts = DateTime.Now - _history[e.RowIndex].Timestamp;
							timeFactor = Math.Abs((int)(ts.TotalMilliseconds / 10.0));
						}
						else timeFactor = 99999;

						int[] baseColor = { -1, 128, 128, 192 };
						int[] fadedColor = { 255, 0, 0, 0 };
						switch (_history[e.RowIndex].State)
						{
							case RecognitionEntry.ProcState.Timeout: baseColor = new int[] { -1, 192, 128, 128 }; break;
							case RecognitionEntry.ProcState.RecognitionEnded: baseColor = new int[] { -1, 192, 192, 128 }; break;
							case RecognitionEntry.ProcState.InserttedIntoDb:
							case RecognitionEntry.ProcState.Timeout_Saved: baseColor = new int[] { -1, 128, 192, 128 }; break;
						}

						int colorFactor =
							_history[e.RowIndex].State < RecognitionEntry.ProcState.InserttedIntoDb
							? 255 : ((_history[e.RowIndex].Id == 0) ? 195 : 225);

						fadedColor[ColorComponent.Red] = (baseColor[ColorComponent.Red] + timeFactor) > colorFactor ? colorFactor : (baseColor[ColorComponent.Red] + timeFactor);
						fadedColor[ColorComponent.Green] = (baseColor[ColorComponent.Green] + timeFactor) > colorFactor ? colorFactor : (baseColor[ColorComponent.Green] + timeFactor);
						fadedColor[ColorComponent.Blue] = (baseColor[ColorComponent.Blue] + timeFactor) > colorFactor ? colorFactor : (baseColor[ColorComponent.Blue] + timeFactor);

						Color color = Color.FromArgb(
							fadedColor[ColorComponent.Alpha], fadedColor[ColorComponent.Red], fadedColor[ColorComponent.Green], fadedColor[ColorComponent.Blue]);

						dgvHistory[e.ColumnIndex, e.RowIndex].Style.BackColor = color;
						if (color.R < colorFactor || color.G < colorFactor || color.B < colorFactor)
						{
							dgvHistory.InvalidateRow(e.RowIndex);
						}
					}
					catch (Exception)
					{
					}
				}
				else
				{
					DataGridViewCell cl = dgvHistory[e.ColumnIndex, e.RowIndex];
					// The row background comes from the entry's TriggerId, which DoTriggerActions
					// sets from the first applicable rule.
					cl.Style.BackColor = MiscFuncs.GetTriggerColor(_history[e.RowIndex].TriggerId);
				}
			}
			dgvHistory.ClearSelection();
		}

		private void dgvHistory_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			lock (_historyLock)
				e.ToolTipText = _history[e.RowIndex].GetToolTipText();
		}

		private void lastNumberLabel_Click(object sender, EventArgs e)
		{
			// Opens the newest entry; the plate label passes true and the camera label passes
			// false, matching the grid's column rule.
			if (!String.IsNullOrEmpty(lastPlateNumberLabel.Text)
				&& _dba.IsDatabaseOk())
			{
				RecognitionEntry entry;
				lock (_historyLock)
					entry = _history[0];
				MainScreen.ShowInvestigationForm(entry, true);
			}
		}

		private void cameraAndTimeLabel_Click(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(lastCameraAndTimeLabel.Text)
				&& _dba.IsDatabaseOk())
			{
				RecognitionEntry entry;
				lock (_historyLock)
					entry = _history[0];
				MainScreen.ShowInvestigationForm(entry, false);
			}
		}

		private void dgvHistory_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			Log.Warning(this, String.Format("DataError: Row={0}, column={1}, context={2}, exception={3}", e.RowIndex, e.ColumnIndex, e.Context, e.Exception));
			// Logs the grid error as a warning and stops the grid from rethrowing it.
			e.ThrowException = false;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecentHistoryForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lastPlateNumberLabel = new System.Windows.Forms.Label();
			this.lastCameraAndTimeLabel = new System.Windows.Forms.Label();
			this.dgvHistory = new System.Windows.Forms.DataGridView();
			this.columnFromTime = new System.Windows.Forms.DataGridViewLinkColumn();
			this.columnPlateNumber = new System.Windows.Forms.DataGridViewLinkColumn();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dgvHistory);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lastPlateNumberLabel);
			this.panel1.Controls.Add(this.lastCameraAndTimeLabel);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.SizeChanged += new System.EventHandler(this.LastNumber_SizeChanged);
			// 
			// lastPlateNumberLabel
			// 
			resources.ApplyResources(this.lastPlateNumberLabel, "lastPlateNumberLabel");
			this.lastPlateNumberLabel.Name = "lastPlateNumberLabel";
			this.lastPlateNumberLabel.TextChanged += new System.EventHandler(this.label2_TextChanged);
			this.lastPlateNumberLabel.Click += new System.EventHandler(this.lastNumberLabel_Click);
			// 
			// lastCameraAndTimeLabel
			// 
			resources.ApplyResources(this.lastCameraAndTimeLabel, "lastCameraAndTimeLabel");
			this.lastCameraAndTimeLabel.Name = "lastCameraAndTimeLabel";
			this.lastCameraAndTimeLabel.Click += new System.EventHandler(this.cameraAndTimeLabel_Click);
			// 
			// dgvHistory
			// 
			this.dgvHistory.AllowUserToAddRows = false;
			this.dgvHistory.AllowUserToDeleteRows = false;
			this.dgvHistory.AllowUserToOrderColumns = true;
			this.dgvHistory.AllowUserToResizeRows = false;
			this.dgvHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvHistory.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvHistory.ColumnHeadersVisible = false;
			this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnFromTime,
			this.columnPlateNumber});
			resources.ApplyResources(this.dgvHistory, "dgvHistory");
			this.dgvHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvHistory.MultiSelect = false;
			this.dgvHistory.Name = "dgvHistory";
			this.dgvHistory.ReadOnly = true;
			this.dgvHistory.RowHeadersVisible = false;
			this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvHistory.VirtualMode = true;
			this.dgvHistory.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvHistory_CellValueNeeded);
			this.dgvHistory.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHistory_CellClick);
			this.dgvHistory.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvHistory_CellToolTipTextNeeded);
			this.dgvHistory.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvHistory_DataError);
			// 
			// columnFromTime
			// 
			this.columnFromTime.ActiveLinkColor = System.Drawing.SystemColors.WindowText;
			this.columnFromTime.DataPropertyName = "FromTime";
			dataGridViewCellStyle1.NullValue = null;
			this.columnFromTime.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.columnFromTime, "columnFromTime");
			this.columnFromTime.LinkColor = System.Drawing.SystemColors.WindowText;
			this.columnFromTime.Name = "columnFromTime";
			this.columnFromTime.ReadOnly = true;
			this.columnFromTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnFromTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.columnFromTime.TrackVisitedState = false;
			this.columnFromTime.VisitedLinkColor = System.Drawing.SystemColors.WindowText;
			// 
			// columnPlateNumber
			// 
			this.columnPlateNumber.ActiveLinkColor = System.Drawing.SystemColors.WindowText;
			this.columnPlateNumber.DataPropertyName = "PlateNumber";
			resources.ApplyResources(this.columnPlateNumber, "columnPlateNumber");
			this.columnPlateNumber.LinkColor = System.Drawing.SystemColors.WindowText;
			this.columnPlateNumber.Name = "columnPlateNumber";
			this.columnPlateNumber.ReadOnly = true;
			this.columnPlateNumber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnPlateNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.columnPlateNumber.VisitedLinkColor = System.Drawing.SystemColors.WindowText;
			// 
			// RecentHistoryForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.HideOnClose = true;
			this.Name = "RecentHistoryForm";
			this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
			this.Load += new System.EventHandler(this.RecentHistoryForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}//class RecentHistoryForm
}//namespace DORTENOR.DVRLPR
