/*
 * A form that fills the database through Static<DBAdapter>.Value with a user-chosen number of
 * generated recognition entries, spaced evenly between two picked times. Start validates the
 * inputs and runs Run on a worker thread. Run reads control values through Invoke and reports its
 * state with SetOperation and SetProgress, which marshal to the UI thread and redraw the status
 * label. Stop sets _cancel, which the insert loop polls once per record. The form refuses to close
 * while _thread is set, and Run clears _thread and posts Close in its finally block. Counts above
 * 10000 put the adapter into batch-inserting mode, which is ended after the loop.
 */
using System;
using LocalHelpers;
using System.Collections.Generic;
using System.Windows.Forms;
using DTKANPRLib;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;

namespace DORTENOR.DVRLPR
{
  public class FillDatabase: Form
  {
    private Button buttonStart;
    private Button buttonStop;
    private Label labelOperationProgress;
    private TextBox textBoxRecordCount;
    private Label labelCount;
    private System.Windows.Forms.Timer progressTimer;
    private DateTimePicker dtpFromTime;
    private DateTimePicker dtpToTime;
    private TextBox tbImagePath;
    private Button buttonBrowse;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label labelSeparator;
    /// <summary>
    /// Owns the timer, and Dispose releases it along with the form.
    /// </summary>
    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(FillDatabase));
      buttonStart = new Button();
      buttonStop = new Button();
      labelOperationProgress = new Label();
      textBoxRecordCount = new TextBox();
      labelCount = new Label();
      progressTimer = new System.Windows.Forms.Timer(components);
      dtpFromTime = new DateTimePicker();
      dtpToTime = new DateTimePicker();
      tbImagePath = new TextBox();
      buttonBrowse = new Button();
      label1 = new Label();
      label2 = new Label();
      label3 = new Label();
      labelSeparator = new Label();
      SuspendLayout();
      //
      // buttonStart
      //
      resources.ApplyResources(buttonStart, "buttonStart");
      buttonStart.Name = "buttonStart";
      buttonStart.UseVisualStyleBackColor = true;
      buttonStart.Click += new EventHandler(buttonStart_Click);
      //
      // buttonStop
      //
      resources.ApplyResources(buttonStop, "buttonStop");
      buttonStop.DialogResult = DialogResult.Cancel;
      buttonStop.Name = "buttonStop";
      buttonStop.UseVisualStyleBackColor = true;
      buttonStop.Click += new EventHandler(buttonStop_Click);
      //
      // labelOperationProgress
      //
      resources.ApplyResources(labelOperationProgress, "labelOperationProgress");
      labelOperationProgress.Name = "labelOperationProgress";
      //
      // textBoxRecordCount
      //
      resources.ApplyResources(textBoxRecordCount, "textBoxRecordCount");
      textBoxRecordCount.Name = "textBoxRecordCount";
      textBoxRecordCount.TextChanged += new EventHandler(textBoxRecordCount_TextChanged);
      //
      // labelCount
      //
      resources.ApplyResources(labelCount, "labelCount");
      labelCount.Name = "labelCount";
      //
      // progressTimer
      //
      progressTimer.Interval = 333;
      progressTimer.Tick += new EventHandler(progressTimer_Tick);
      //
      // dtpFromTime
      //
      dtpFromTime.Format = DateTimePickerFormat.Custom;
      resources.ApplyResources(dtpFromTime, "dtpFromTime");
      dtpFromTime.Name = "dtpFromTime";
      //
      // dtpToTime
      //
      dtpToTime.Format = DateTimePickerFormat.Custom;
      resources.ApplyResources(dtpToTime, "dtpToTime");
      dtpToTime.Name = "dtpToTime";
      //
      // tbImagePath
      //
      resources.ApplyResources(tbImagePath, "tbImagePath");
      tbImagePath.Name = "tbImagePath";
      //
      // buttonBrowse
      //
      resources.ApplyResources(buttonBrowse, "buttonBrowse");
      buttonBrowse.Name = "buttonBrowse";
      buttonBrowse.UseVisualStyleBackColor = true;
      buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
      //
      // label1
      //
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      //
      // label2
      //
      resources.ApplyResources(label2, "label2");
      label2.Name = "label2";
      //
      // label3
      //
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      //
      // labelSeparator
      //
      labelSeparator.BorderStyle = BorderStyle.Fixed3D;
      resources.ApplyResources(labelSeparator, "labelSeparator");
      labelSeparator.Name = "labelSeparator";
      //
      // FillDatabase
      //
      AcceptButton = buttonStart;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonStop;
      Controls.Add(labelSeparator);
      Controls.Add(label3);
      Controls.Add(label2);
      Controls.Add(label1);
      Controls.Add(buttonBrowse);
      Controls.Add(tbImagePath);
      Controls.Add(dtpToTime);
      Controls.Add(dtpFromTime);
      Controls.Add(labelCount);
      Controls.Add(textBoxRecordCount);
      Controls.Add(labelOperationProgress);
      Controls.Add(buttonStop);
      Controls.Add(buttonStart);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FillDatabase";
      Load += new EventHandler(FillDatabase_Load);
      FormClosing += new FormClosingEventHandler(FillDatabase_FormClosing);
      ResumeLayout(false);
      PerformLayout();
    }

    public FillDatabase()
    {
      InitializeComponent();

      labelOperationProgress.Text = "";
      dtpFromTime.CustomFormat = MiscFuncs.DateTimeFormat;
      dtpToTime.CustomFormat = MiscFuncs.DateTimeFormat;

      // By default the range runs from two years ago to now.
      dtpFromTime.Value = DateTime.Now.AddYears(-2);
      dtpToTime.Value = DateTime.Now;
    }

    private void SetOperation(string s)
    {
      if (InvokeRequired) {
        // Calls from the worker thread are re-posted to the UI thread, because only that thread
        // may touch the label.
        BeginInvoke(new Action<string>(SetOperation), s);
      }
      else {
        _operation = s;
        // Clearing the progress makes the label show "..." until the next SetProgress.
        _progress = null;

        Log.Debug(this, _operation);
        RefreshOperationProgress();
      }
    }

    private void SetProgress(string p)
    {
      if (InvokeRequired) {
        BeginInvoke(new Action<string>(SetProgress), p);
      }
      else {
        _progress = p;
        Log.Trace(this, _operation);
        RefreshOperationProgress();
      }
    }

    private void RefreshOperationProgress()
    {
      // Builds text such as "Inserting - 40%  100", or "Inserting..." when there is no progress
      // yet; Refresh repaints at once, without waiting for the message loop.
      labelOperationProgress.Text = (_operation);
      if (_progress != null)
        labelOperationProgress.Text += " - "+_progress;
      else
        labelOperationProgress.Text += "...";

      labelOperationProgress.Refresh();
    }

    private void buttonStart_Click(object sender, EventArgs e)
    {
      // Equal times are rejected as well, since Run divides the range by the count to space the
      // entries.
      if (dtpFromTime.Value >= dtpToTime.Value) {
        MessageBox.Show(this, "FromTime must be less then ToTime"); return;
      }

      // An empty path is allowed and means the entries carry no frame.
      if (!String.IsNullOrEmpty(tbImagePath.Text) && !File.Exists(tbImagePath.Text)) {
        MessageBox.Show(this, "File not exists: " + tbImagePath.Text); return;
      }

      buttonStart.Enabled = false;
      // The count box is locked because the worker reads it after starting.
      textBoxRecordCount.Enabled = false;
      _thread = new Thread(Run);
      _thread.Start();
      progressTimer.Start();
    }

    /// <summary>
    /// Worker thread body; reads control values on the UI thread and closes the form when done or on error.
    /// </summary>
    private void Run()
    {
      try {
        // TextChanged enables Start only for a positive integer, so this parse succeeds.
        int count = (int)Invoke(new Func<int>(() => Int32.Parse(textBoxRecordCount.Text)));

        bool batchMode = count > 10000;
        if (batchMode) {
          SetOperation("Starting");
          Static<DBAdapter>.Value.StartBatchInserting(SetProgress);
        }

        long ft = (long)Invoke(new Func<long>(() => dtpFromTime.Value.Ticks));
        long tt = (long)Invoke(new Func<long>(() => dtpToTime.Value.Ticks));
        // Integer tick step. For example, two years (about 6.3e14 ticks) over 1000 records gives
        // about 6.3e11 ticks, or roughly 17.5 hours, between entries.
        long deltat = (tt - ft) / count;

        string imagePath = (string)Invoke(new Func<string>(() => tbImagePath.Text));
        byte[] im = null;
        if (!String.IsNullOrEmpty(imagePath))
          im = File.ReadAllBytes(imagePath);

        // One entry object is reused for every record; the batch stores clones, so later changes
        // do not alter queued items.
        var entry = new RecognitionEntry();

        var r = new Random(Environment.TickCount);

        SetOperation("Inserting");

        var batch = new List<RecognitionEntry>();
        for (int i = 0; i < count; ++i) {
          if (_cancel) {
            break;
          }

          entry.ServerName = "SERVER1";
          entry.CameraName = "CAMERA1";
          entry.FromTime = new DateTime(ft);
          entry.ToTime = entry.FromTime;
          if (im != null) {
            entry.FrameTime = entry.FromTime;
            entry.Frame = im;
          }
          ft += deltat;

          // Two capital letters A–Z followed by a number from 0 to 9999 with no padding, for
          // example "QK7" or "QK4821".
          entry.PlateNumber = "{0}{1}{2}".FormatWith((char)r.Next(65, 91), (char)r.Next(65, 91), r.Next(0, 10000));
          entry.NormalizedPlateNumber = MiscFuncs.NormalizePlateNumber(entry.PlateNumber);
          entry.ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent;
          // About nine records in ten get a two-letter code; the rest get an empty string.
          entry.CountryCode = r.Next(10) > 0 ? "{0}{1}".FormatWith((char)r.Next(65, 91), (char)r.Next(65, 91)) : "";
          // Next excludes its upper bound, so X stays in 0..1918 and Y in 0..1078.
          entry.Corner1X = r.Next(0, 1920 - 1);
          entry.Corner1Y = r.Next(0, 1080 - 1);
          entry.Corner2X = r.Next(0, 1920 - 1);
          entry.Corner2Y = r.Next(0, 1080 - 1);
          entry.Corner3X = r.Next(0, 1920 - 1);
          entry.Corner3Y = r.Next(0, 1080 - 1);
          entry.Corner4X = r.Next(0, 1920 - 1);
          entry.Corner4Y = r.Next(0, 1080 - 1);
          // About nine records in ten have no trigger; the rest get an id from 1 to 5.
          entry.TriggerId = r.Next(10) != 0 ? null : r.Next(1, 6);

          // The first record is inserted alone, and the loop waits until the adapter is no longer
          // Busy.
          if (i == 0) {
            Static<DBAdapter>.Value.Insert(entry);
            while (Static<DBAdapter>.Value.Busy)
              Thread.Sleep(10);
          }
          else {
            // Each later record's Id is the previous value plus one, counting on from whatever
            // entry holds after the first Insert.
            entry.Id = entry.Id + 1;
            batch.Add(entry.Clone());

            int batchsize = (batchMode ? 1000 : 100);
            // Flushes when the batch is full or at the last index. With count 250 in normal mode,
            // batches go out at i=100, at i=200, and at i=249 with 49 entries; the first flush
            // reports "40%  100".
            if (batch.Count == batchsize || i == count - 1) {
              Static<DBAdapter>.Value.InsertBatch(batch);
              batch.Clear();
              SetProgress(100 * i / count + "%  " + i);
            }
          }
        }

        if (batchMode) {
          // Stop is disabled while finalising, since _cancel is no longer checked after the loop.
          BeginInvoke(new Action(() => {
            buttonStop.Enabled = false;
          }));

          SetOperation("Finalizing (don't kill!)");
          Static<DBAdapter>.Value.StopBatchInserting(SetProgress);
        }

      }
      catch (Exception ex) {
        MessageBox.Show(ex.ToString(), AppController.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        Log.Error(this, ex);
      }
      finally {
        // _thread is cleared before Close is posted, so FormClosing lets the close through.
        _thread = null;
        BeginInvoke(new Action(Close));
      }
    }

    private void textBoxRecordCount_TextChanged(object sender, EventArgs e)
    {
      // An empty box disables Start without marking it red; text that is not a number, or is below
      // 1, is marked light coral.
      if (String.IsNullOrEmpty(textBoxRecordCount.Text)) {
        textBoxRecordCount.BackColor = SystemColors.Window;
        buttonStart.Enabled = false;
        return;
      }

      int val;
      if (!Int32.TryParse(textBoxRecordCount.Text, out val) ||
          Int32.Parse(textBoxRecordCount.Text) < 1) {
        textBoxRecordCount.BackColor = Color.LightCoral;
        buttonStart.Enabled = false;
        return;
      }

      textBoxRecordCount.BackColor = SystemColors.Window;
      buttonStart.Enabled = true;
    }

    private void FillDatabase_Load(object sender, EventArgs e)
    {
      // A failed database check aborts the form's Load.
      if (!Static<DBAdapter>.Value.CheckDatabase())
        throw new ApplicationException("Database problem");

      // Sets Start's initial state from the box's starting text.
      textBoxRecordCount_TextChanged(this, null);
    }

    private void buttonStop_Click(object sender, EventArgs e)
    {
      // Stop is also the form's CancelButton, so Esc comes here too; the worker sees the flag at
      // its next record.
      _cancel = true;
      buttonStop.Enabled = false;
    }

    private bool _cancel;
    private Thread _thread;
    private string _operation;
    private string _progress;

    private void FillDatabase_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Closing is blocked while the worker runs; Run's finally clears _thread and then closes the
      // form.
      if (_thread != null)
        e.Cancel = true;
    }

    private void progressTimer_Tick(object sender, EventArgs e)
    {
      // Fires every 333 ms and alternates the label between ControlText and DarkGray; any other
      // colour is left unchanged.
      if (labelOperationProgress.ForeColor == SystemColors.ControlText)
        labelOperationProgress.ForeColor = Color.DarkGray;
      else if (labelOperationProgress.ForeColor == Color.DarkGray)
        labelOperationProgress.ForeColor = SystemColors.ControlText;
    }

    private void buttonBrowse_Click(object sender, EventArgs e)
    {
      var d = new OpenFileDialog();
      d.Filter = "JPEG files|*.jpg";
      d.RestoreDirectory = true;

      DialogResult res = d.ShowDialog(this);
      // The path changes only when the dialog returns OK.
      if (res != DialogResult.OK)
        return;

      tbImagePath.Text = d.FileName;
    }
  }
}
