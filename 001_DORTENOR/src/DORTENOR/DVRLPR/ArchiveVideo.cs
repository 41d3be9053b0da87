/*
 * Hosts a player for archived camera video. FindStoredStream looks up a stored stream for a camera
 * and a time. The play, pause and step buttons and the rate slider then drive that stream.
 * DVRKit_OnStoredStreamSample copies each played sample's time into the date picker and refits the
 * view when the frame size changes. _camera and _startTime remember the last lookup, so a user
 * edit of the picker can close the stream and reopen one at the new time; _playing and
 * _timeChangeDueToPlaying let the handlers tell user actions from effects of playback.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	///<summary>Представляет класс управления видеопотоком из архива. </summary>
	public partial class ArchiveVideo : System.Windows.Forms.UserControl
	{
		#region components
		private System.Windows.Forms.Panel pVideoControl;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Button btnPause;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.TrackBar trackBarPlayRate;
		private System.Windows.Forms.Label labelPlayRate;
		public AxDVRClientTools.AxCScreen axScreen;
		private System.Windows.Forms.DateTimePicker dtpTime;
		public TransparentPanel transparentPanel;
		public System.Windows.Forms.Panel videoPanel;
		private ProgressBar progressBar;

		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveVideo));
            this.pVideoControl = new System.Windows.Forms.Panel();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.labelPlayRate = new System.Windows.Forms.Label();
            this.trackBarPlayRate = new System.Windows.Forms.TrackBar();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.axScreen = new AxDVRClientTools.AxCScreen();
            this.videoPanel = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.transparentPanel = new DORTENOR.DVRLPR.TransparentPanel();
            this.pVideoControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlayRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axScreen)).BeginInit();
            this.videoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pVideoControl
            // 
            this.pVideoControl.Controls.Add(this.dtpTime);
            this.pVideoControl.Controls.Add(this.labelPlayRate);
            this.pVideoControl.Controls.Add(this.trackBarPlayRate);
            this.pVideoControl.Controls.Add(this.btnNext);
            this.pVideoControl.Controls.Add(this.btnPrevious);
            this.pVideoControl.Controls.Add(this.btnPause);
            this.pVideoControl.Controls.Add(this.btnPlay);
            resources.ApplyResources(this.pVideoControl, "pVideoControl");
            this.pVideoControl.Name = "pVideoControl";
            // 
            // dtpTime
            // 
            resources.ApplyResources(this.dtpTime, "dtpTime");
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // labelPlayRate
            // 
            resources.ApplyResources(this.labelPlayRate, "labelPlayRate");
            this.labelPlayRate.Name = "labelPlayRate";
            // 
            // trackBarPlayRate
            // 
            resources.ApplyResources(this.trackBarPlayRate, "trackBarPlayRate");
            this.trackBarPlayRate.Maximum = 16;
            this.trackBarPlayRate.Minimum = -16;
            this.trackBarPlayRate.MinimumSize = new System.Drawing.Size(73, 0);
            this.trackBarPlayRate.Name = "trackBarPlayRate";
            this.trackBarPlayRate.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPlayRate.ValueChanged += new System.EventHandler(this.trackBarPlayRate_ValueChanged);
            this.trackBarPlayRate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPlayRate_MouseUp);
            // 
            // btnNext
            // 
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnPause
            // 
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.FlatAppearance.BorderSize = 0;
            this.btnPause.Name = "btnPause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // axScreen
            // 
            resources.ApplyResources(this.axScreen, "axScreen");
            this.axScreen.Name = "axScreen";
            this.axScreen.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axScreen.OcxState")));
            this.axScreen.TabStop = false;
            // 
            // videoPanel
            // 
            resources.ApplyResources(this.videoPanel, "videoPanel");
            this.videoPanel.Controls.Add(this.progressBar);
            this.videoPanel.Controls.Add(this.transparentPanel);
            this.videoPanel.Controls.Add(this.axScreen);
            this.videoPanel.Name = "videoPanel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // transparentPanel
            // 
            resources.ApplyResources(this.transparentPanel, "transparentPanel");
            this.transparentPanel.Name = "transparentPanel";
            // 
            // ArchiveVideo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pVideoControl);
            this.Controls.Add(this.videoPanel);
            this.Name = "ArchiveVideo";
            this.ClientSizeChanged += new System.EventHandler(this.ArchiveVideo_ClientSizeChanged);
            this.pVideoControl.ResumeLayout(false);
            this.pVideoControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlayRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axScreen)).EndInit();
            this.videoPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public event EventHandler PlayStarted;
		public event EventHandler PlayFinished;

		///<summary>Предотвращает отображение экземпляра, вместо пустой картинки вставляeтся TransparentPanel.</summary>
		public ArchiveVideo()
		{
			InitializeComponent();
			
			// Images are added in the order Play, Pause, Previous, Next, so the ImageIndex values
			// 0 to 3 below depend on this sequence.
			ImageList imgListButtons = new ImageList();
			imgListButtons.Images.Add(DVRLPR.Properties.Resources.Play);
			imgListButtons.Images.Add(DVRLPR.Properties.Resources.Pause);
			imgListButtons.Images.Add(DVRLPR.Properties.Resources.Previous);
			imgListButtons.Images.Add(DVRLPR.Properties.Resources.Next);
			imgListButtons.TransparentColor = Color.Fuchsia;
			imgListButtons.ColorDepth = ColorDepth.Depth24Bit;

			btnPlay.ImageList = imgListButtons;
			btnPlay.ImageIndex = 0;

			btnPause.ImageList = imgListButtons;
			btnPause.ImageIndex = 1;

			btnPrevious.ImageList = imgListButtons;
			btnPrevious.ImageIndex = 2;

			btnNext.ImageList = imgListButtons;
			btnNext.ImageIndex = 3;

			// Every control starts disabled and the screen hidden, with the transparent panel
			// brought to the front in its place.
			btnPlay.Enabled = false;
			btnPause.Enabled = false;
			btnPrevious.Enabled = false;
			btnNext.Enabled = false;
			trackBarPlayRate.Enabled = false;
			dtpTime.Enabled = false;
			axScreen.Visible=false;

			videoPanel.AutoScrollPosition = new Point(0, 0);
			// Setting the value raises trackBarPlayRate_ValueChanged; with no stream yet it only
			// sets the label to "x1".
			trackBarPlayRate.Value = 1;
			transparentPanel.BringToFront();
			dtpTime.CustomFormat = MiscFuncs.DateTimeFormat;		
		}

		public event EventHandler ImageSizeChanged;

		private Size imageSize; //Размер фрагмента видеопотока из архива

		public Size ImageSize
		{
			get { return imageSize; }
			private set { imageSize = value; }
		}

		#region DVR Archive

		/// <summary>
		/// Current archive stream; null means none is open, which FindStoredStream requires before
		/// it opens another.
		/// </summary>
		public DVRClientKitModule.ICkStoredStream StoredStream;

		DateTime _startTime;
		DVRCameraEngine _camera;
		/// <summary>
		/// Set while the sample handler writes the picker, so dtpTime_ValueChanged does not treat
		/// that write as a user seek.
		/// </summary>
		bool _timeChangeDueToPlaying = false;
		bool _playing = false;
		bool _showing = false;

		void DVRKit_OnStoredStreamSample(DVRClientKitModule.ICkStoredStream storedStream, DateTime sampleTime)
		{
			// Must run on the UI thread; a call from any other thread throws instead of being
			// marshalled.
			if (this.InvokeRequired)
				throw new ApplicationException();
			// Sample time is turned into local time for display, the reverse of the
			// ToUniversalTime conversion in FindStoredStream.
			DateTime lst = sampleTime.ToLocalTime();
			Log.Trace(this, "sampleTime: " + lst.ToString("dd.MM.yyyy HH:mm:ss.fff"));


			// Samples from any other stream are ignored, with a warning only while
			// EnableWarningForUnknownStoredStream is set.
			if (storedStream == StoredStream)
			{
				_timeChangeDueToPlaying = true;
				dtpTime.Value = lst;	//Отображаем текущее время проигрывания видеопотока из архива

				// A change in decoded frame size refits the view and notifies subscribers; for
				// example, a switch from 704x576 to 1280x720 frames triggers one refit.
				if (axScreen.ImageWidth != ImageSize.Width || axScreen.ImageHeight != ImageSize.Height)
				{
					ImageSize = new Size(axScreen.ImageWidth, axScreen.ImageHeight);
					SetViewSize();
					if (ImageSizeChanged != null)
						ImageSizeChanged(this, null);
				}
				_timeChangeDueToPlaying = false;
			}
			else
				if (EnableWarningForUnknownStoredStream)
					Log.Warning(this, "Unknown storedStream");
		}

		public bool FindStoredStream(DVRCameraEngine camera, DateTime startTime, bool takeNearest)
		{
			// The caller must close the previous stream first, as dtpTime_ValueChanged does with
			// CloseStoredStream.
			if (StoredStream != null)
				throw new ApplicationException("Previous StoredStream not closed");

			_camera = camera;
			_startTime = startTime;

			// With no underlying camera object nothing is looked up and the method returns false,
			// though _camera and _startTime are still updated.
			if (camera.Camera != null)
			{
				StoredStream = camera.Camera.GetStoredStreamByTime(startTime.ToUniversalTime(), takeNearest);
				// If no stream covers the time and nearest is allowed, the first of all the
				// camera's streams is kept and every other one is passed to
				// MiscFuncs.ReleaseComObject.
				if (StoredStream == null && takeNearest)
				{
					var streams = (object[])camera.Camera.GetStoredStreams();
					if (streams != null && streams.Length > 0)
					{
						StoredStream = (DVRClientKitModule.ICkStoredStream)streams[0];
						for (int i = 1; i < streams.Length; i++)
							MiscFuncs.ReleaseComObject(streams[i]);
					}
					else
						MessageBox.Show(DVRLPR.Properties.Resources.NoArchiveStream, 
							DVRLPR.Properties.Resources.MsgCaptionWarning, 
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			return StoredStream != null;
		}

		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			if (StoredStream != null)
			{
				// Playing always restarts at normal speed; _playing is set before the slider moves
				// to 1, so its ValueChanged handler just reapplies rate 1.
				StoredStream.Rate = 1.0;
				StoredStream.Play();
				_playing = true;
				trackBarPlayRate.Value = 1;
				btnPlay.Enabled = false;
				btnPause.Enabled = true;
				btnPrevious.Enabled = false;
				btnNext.Enabled = false;
				dtpTime.Enabled = false;
				if (PlayStarted != null)
					PlayStarted(this, null);
			}
		}

		private void btnPause_Click(object sender, System.EventArgs e)
		{
			if (StoredStream != null)
			{
				// _playing is cleared before the slider goes to 0, so the resulting ValueChanged
				// does not call this handler again.
				StoredStream.Pause();
				_playing = false;
				trackBarPlayRate.Value = 0;
				btnPlay.Enabled = true;
				btnPause.Enabled = false;
				btnPrevious.Enabled = true;
				btnNext.Enabled = true;
				dtpTime.Enabled = true;
				if (PlayFinished != null)
					PlayFinished(this, null);
			}
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if (StoredStream != null)
			{
				// Play is disabled only for the step call, and both events fire back to back, so
				// listeners see a single-frame step as a start followed by a finish.
				btnPlay.Enabled = false;
				StoredStream.GetPreviousSample();
				btnPlay.Enabled = true;
				if (PlayStarted != null)
					PlayStarted(this, null);
				if (PlayFinished != null)
					PlayFinished(this, null);
			}
		}


		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (StoredStream != null)
			{
				btnPlay.Enabled = false;
				StoredStream.GetNextSample();
				btnPlay.Enabled = true;
				if (PlayStarted != null)
					PlayStarted(this, null);
				if (PlayFinished != null)
					PlayFinished(this, null);
			}
		}

		#endregion

		///<summary>Размер в пикселях панели videoPanel, на которую помещается изображение архивного видеопотока.</summary>
		public Size VideoPanelSize
		{
			get { return videoPanel.Size; }
		}

		///<summary>Устанавливает размер как панели videoPanel и наложенной на нее transparentPanel, так и
		///размер окна архивного видеоплеера пропорционально размеру всей панели.</summary>
		private void SetViewSize()
		{
			try
			{
				// The video panel takes the whole client area except the control strip's height,
				// and the overlay gets the same size so its coordinates line up with the panel.
				videoPanel.Width = this.ClientSize.Width;
				videoPanel.Height = this.ClientSize.Height - pVideoControl.Height;

				transparentPanel.Width = videoPanel.Width;
				transparentPanel.Height = videoPanel.Height;
				
				if (axScreen != null && axScreen.OcxState != null)
				{
					Size isize = new Size(axScreen.ImageWidth, axScreen.ImageHeight);

					// The screen is placed at the rectangle that GraphicFuncs.GetImageRectange
					// computes for the frame size inside the panel; the bounds are written only
					// when one of them differs.
					Rectangle r = GraphicFuncs.GetImageRectange(isize, videoPanel.Size);
					if (axScreen.Left != r.Left || 
						axScreen.Top != r.Top || 
						axScreen.Width != r.Width ||
						axScreen.Height != r.Height)
					{
						axScreen.Left = r.Left;
						axScreen.Top = r.Top;
						axScreen.Width = r.Width;
						axScreen.Height = r.Height;
					}
				}
			}
			catch (Exception exc)
			{
				// Any layout failure is logged and swallowed, so SetViewSize does not throw to its
				// callers.
				Log.Error(this, exc);
			}

		}

		private void trackBarPlayRate_ValueChanged(object sender, System.EventArgs e)
		{
			int rate = trackBarPlayRate.Value;

			// The label shows the signed rate; for example, 3 becomes "x3" and -3 becomes "−x3".
			labelPlayRate.Text = rate >= 0 ? "x" + rate : "−x" + (-rate);

			// Trace while paused: moving to 5 calls btnPlay_Click, which sets Rate to 1.0 and the
			// slider back to 1, so playback starts at x1. While playing, the value goes straight
			// to Rate; zero pauses only if playing.
			if (rate != 0)
			{
				if (StoredStream != null)
				{
					if (_playing)
						StoredStream.Rate = rate;
					else
						btnPlay_Click(btnPlay, EventArgs.Empty);

				}
			}
			else
			{
				if (_playing)
					btnPause_Click(btnPause, EventArgs.Empty);
			}
		}

		private void ArchiveVideo_ClientSizeChanged(object sender, System.EventArgs e)
		{
			SetViewSize();
		}

		private void dtpTime_ValueChanged(object sender, System.EventArgs e)
		{		
			// A user edit reopens the archive at the picked time, taking the nearest stream if
			// none covers it; edits made by the sample handler are skipped.
			if (!_timeChangeDueToPlaying)
			{
				CloseStoredStream();
				if (FindStoredStream(_camera, dtpTime.Value, true))
					ShowStoredStream();
			}		
		}

		///<summary>Возвращает коэффициент наложения панели transparentPanel по отношению к изображению
		///архивного видеопотока.</summary>
		///<returns>Структура содержит Dx, Kx по оси Х и Dy, Ky - по оси Y.</returns>
		public GraphicFuncs.Ratio GetRatio()
		{
			// A zero image size would divide by zero and a zero screen size gives no scale, so a
			// default Ratio is returned instead.
			if (axScreen.Width == 0 || axScreen.ImageWidth == 0 ||
				axScreen.Height == 0 || axScreen.ImageHeight == 0)
				return new GraphicFuncs.Ratio();

			// K is displayed pixels per image pixel and D is the screen's offset from the overlay;
			// a 640-wide screen showing a 1280-wide image at Left 20 over an overlay at Left 0
			// gives Kx 0.5 and Dx 20.
			return new GraphicFuncs.Ratio
			{
				Kx = (double)axScreen.Width / axScreen.ImageWidth,
				Dx = axScreen.Left - transparentPanel.Left,
				Ky = (double)axScreen.Height / axScreen.ImageHeight,
				Dy = axScreen.Top - transparentPanel.Top
			};
		}

		

		private void trackBarPlayRate_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the slider while playing sets it to 0, which pauses playback through
			// trackBarPlayRate_ValueChanged.
			if (_playing)
				trackBarPlayRate.Value = 0;
		}

		#region static

		///<summary>Включает показ сообщения в случае обнаружения неизвестных потоков видеополторяторов.</summary>
		public static bool EnableWarningForUnknownStoredStream = true;

		#endregion
	}
}
