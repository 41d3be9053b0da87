/*
 * Shows live video from one camera engine in an ActiveX screen, with a watermark picture in its
 * place while no engine is registered. RegisterView binds an engine and creates the screen
 * injector, and UnregisterView undoes this and clears all freeze state. InjectFrame and
 * InjectFrozenFrame share the freeze timer, frozen entry and injector under _injectLock, then post
 * UpdateScreenAfterFrameInject to the UI thread to resize the view. A frozen plate frame holds
 * back live frames for FreezeTimeMs while a transparent overlay draws the plate outline. Left
 * clicks on the overlay are relayed as this control's MouseDown, and a double click toggles the
 * main layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DORTENOR.DVRLPR.Properties;
using DVRClientKitModule;

namespace DORTENOR.DVRLPR {
    public class LiveVideoControl : UserControl {
        /// <summary>
        /// A new frozen frame of the same plate replaces the current one only if its area is at
        /// least this many times larger; for example, a frozen area of 1000 and a new area of 1800
        /// gives 1.8, so the new frame is dropped.
        /// </summary>
        private const double MinFrozenPlateAreaIncrease = 2.0;
        /// <summary>
        /// Within this many milliseconds of a freeze starting, every new frozen frame is ignored.
        /// </summary>
        private const int MinFreezeDurationMs = 2000;

        private IContainer components = null;
        private Panel panelScreen;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem originalSizeToolStripMenuItem;
        private ToolStripMenuItem keepAspectRatioToolStripMenuItem;
        public AxDVRClientTools.AxCScreen axScreen;
        private PictureBox pictureBox;
        private Label labelInfo;
        private Panel panelInfo;
        private PictureBox pictureBoxStatus;
        private ToolStripMenuItem freezeWhenPlateDetectedToolStripMenuItem;
        private ToolStripMenuItem freezeFor3SecondsToolStripMenuItem;
        private ToolStripMenuItem freezeFor7SecondsToolStripMenuItem;
        private ToolStripMenuItem freezeUntilNextPlateToolStripMenuItem;
        private ToolStripMenuItem freezeFor15SecondsToolStripMenuItem;
        private ToolStripMenuItem freezeNoToolStripMenuItem;
        private TransparentPanel transparentPanel;
        private Timer doubleClickTimer;

        /// <summary>
        /// Serializes the two inject methods, which may be called off the UI thread and share the
        /// timer, the frozen entry and the injector.
        /// </summary>
        private readonly object _injectLock = new object();
        /// <summary>
        /// Runs while a frozen frame is on screen; InjectFrame drops live frames until the elapsed
        /// time exceeds FreezeTimeMs and then resets it.
        /// </summary>
        private readonly Stopwatch _screenFreezeTimer = new Stopwatch();
        /// <summary>
        /// Plates that were frozen and later released; the same plate cannot freeze the screen
        /// again until its ToTime is older than PlateStayTimeoutSec.
        /// </summary>
        private readonly List<RecognitionEntry> _lastFrozenRecognitionEntries = new List<RecognitionEntry>();
        private readonly Pen _platePen = new Pen(Color.Red, 1f);
        private bool _isFirstClick = true;

        public DVRCameraEngine CameraEngine;
        /// <summary>
        /// Taken from the menu item Tag: 0 disables freezing, and int.MaxValue (tag MAX) never
        /// expires, so only a newer frozen frame ends the freeze.
        /// </summary>
        public int FreezeTimeMs;
        /// <summary>
        /// Source image size used by SetViewSize; it starts as the watermark size.
        /// </summary>
        private int _imageWidth;
        private int _imageHeight;
        private ICkScreenInjector _screenInjector;
        // Zinjectowany ostatnio klatke z informacja o tablicy
        private RecognitionEntry _frozenRecognitionEntry;
        /// <summary>
        /// Plate corners in source image pixels, scaled by GetRatio at paint time.
        /// </summary>
        private Point[] _platePolygon;
        private Rectangle _doubleClickRectangle;
        /// <summary>
        /// Counts time since the first click in 100 ms steps per tick, matching the timer's default
        /// interval.
        /// </summary>
        private int _milliseconds;

        /// <summary>
        /// The watermark size seeds the first layout, and the overlay is brought above axScreen so
        /// it paints over the video and receives the mouse.
        /// </summary>
        public LiveVideoControl() {
            InitializeComponent();
            _imageWidth = pictureBox.Image.Width;
            _imageHeight = pictureBox.Image.Height;
            transparentPanel.BringToFront();
            UpdateContextMenu();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(LiveVideoControl));
            labelInfo = new Label();
            panelScreen = new Panel();
            transparentPanel = new TransparentPanel();
            contextMenu = new ContextMenuStrip(components);
            originalSizeToolStripMenuItem = new ToolStripMenuItem();
            keepAspectRatioToolStripMenuItem = new ToolStripMenuItem();
            freezeWhenPlateDetectedToolStripMenuItem = new ToolStripMenuItem();
            freezeNoToolStripMenuItem = new ToolStripMenuItem();
            freezeFor3SecondsToolStripMenuItem = new ToolStripMenuItem();
            freezeFor7SecondsToolStripMenuItem = new ToolStripMenuItem();
            freezeFor15SecondsToolStripMenuItem = new ToolStripMenuItem();
            freezeUntilNextPlateToolStripMenuItem = new ToolStripMenuItem();
            panelInfo = new Panel();
            pictureBoxStatus = new PictureBox();
            axScreen = new AxDVRClientTools.AxCScreen();
            pictureBox = new PictureBox();
            doubleClickTimer = new Timer(components);
            var fitToWindowToolStripMenuItem = new ToolStripMenuItem();
            panelScreen.SuspendLayout();
            contextMenu.SuspendLayout();
            panelInfo.SuspendLayout();
            ((ISupportInitialize)pictureBoxStatus).BeginInit();
            ((ISupportInitialize)axScreen).BeginInit();
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();

            fitToWindowToolStripMenuItem.Name = "fitToWindowToolStripMenuItem";
            resources.ApplyResources(fitToWindowToolStripMenuItem, "fitToWindowToolStripMenuItem");
            fitToWindowToolStripMenuItem.Click += fitToWindowToolStripMenuItem_Click;

            resources.ApplyResources(labelInfo, "labelInfo");
            labelInfo.Name = "labelInfo";

            panelScreen.BackColor = Color.Transparent;
            resources.ApplyResources(panelScreen, "panelScreen");
            panelScreen.Controls.Add(transparentPanel);
            panelScreen.Controls.Add(panelInfo);
            panelScreen.Controls.Add(axScreen);
            panelScreen.Controls.Add(pictureBox);
            panelScreen.Name = "panelScreen";
            panelScreen.SizeChanged += pnlScreen_SizeChanged;

            transparentPanel.ContextMenuStrip = contextMenu;
            resources.ApplyResources(transparentPanel, "transparentPanel");
            transparentPanel.Name = "transparentPanel";
            transparentPanel.Paint += transparentPanel_Paint;
            transparentPanel.MouseDown += transparentPanel_MouseDown;

            contextMenu.Items.AddRange(new ToolStripItem[] {
                originalSizeToolStripMenuItem,
                fitToWindowToolStripMenuItem,
                keepAspectRatioToolStripMenuItem,
                freezeWhenPlateDetectedToolStripMenuItem
            });
            contextMenu.Name = "ctMenuVideo";
            resources.ApplyResources(contextMenu, "contextMenu");

            originalSizeToolStripMenuItem.Name = "originalSizeToolStripMenuItem";
            resources.ApplyResources(originalSizeToolStripMenuItem, "originalSizeToolStripMenuItem");
            originalSizeToolStripMenuItem.Click += originalSizeToolStripMenuItem_Click;

            keepAspectRatioToolStripMenuItem.Name = "keepAspectRatioToolStripMenuItem";
            resources.ApplyResources(keepAspectRatioToolStripMenuItem, "keepAspectRatioToolStripMenuItem");
            keepAspectRatioToolStripMenuItem.Click += keepAspectRatioToolStripMenuItem_Click;

            freezeWhenPlateDetectedToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                freezeNoToolStripMenuItem,
                freezeFor3SecondsToolStripMenuItem,
                freezeFor7SecondsToolStripMenuItem,
                freezeFor15SecondsToolStripMenuItem,
                freezeUntilNextPlateToolStripMenuItem
            });
            resources.ApplyResources(freezeWhenPlateDetectedToolStripMenuItem, "freezeWhenPlateDetectedToolStripMenuItem");
            freezeWhenPlateDetectedToolStripMenuItem.Name = "freezeWhenPlateDetectedToolStripMenuItem";

            freezeNoToolStripMenuItem.Name = "freezeNoToolStripMenuItem";
            resources.ApplyResources(freezeNoToolStripMenuItem, "freezeNoToolStripMenuItem");
            freezeNoToolStripMenuItem.Tag = "0";
            freezeNoToolStripMenuItem.Click += freezeToolStripMenuItem_Click;

            freezeFor3SecondsToolStripMenuItem.Name = "freezeFor3SecondsToolStripMenuItem";
            resources.ApplyResources(freezeFor3SecondsToolStripMenuItem, "freezeFor3SecondsToolStripMenuItem");
            freezeFor3SecondsToolStripMenuItem.Tag = "3000";
            freezeFor3SecondsToolStripMenuItem.Click += freezeToolStripMenuItem_Click;

            freezeFor7SecondsToolStripMenuItem.Name = "freezeFor7SecondsToolStripMenuItem";
            resources.ApplyResources(freezeFor7SecondsToolStripMenuItem, "freezeFor7SecondsToolStripMenuItem");
            freezeFor7SecondsToolStripMenuItem.Tag = "7000";
            freezeFor7SecondsToolStripMenuItem.Click += freezeToolStripMenuItem_Click;

            freezeFor15SecondsToolStripMenuItem.Name = "freezeFor15SecondsToolStripMenuItem";
            resources.ApplyResources(freezeFor15SecondsToolStripMenuItem, "freezeFor15SecondsToolStripMenuItem");
            freezeFor15SecondsToolStripMenuItem.Tag = "15000";
            freezeFor15SecondsToolStripMenuItem.Click += freezeToolStripMenuItem_Click;

            freezeUntilNextPlateToolStripMenuItem.Name = "freezeUntilNextPlateToolStripMenuItem";
            resources.ApplyResources(freezeUntilNextPlateToolStripMenuItem, "freezeUntilNextPlateToolStripMenuItem");
            freezeUntilNextPlateToolStripMenuItem.Tag = "MAX";
            freezeUntilNextPlateToolStripMenuItem.Click += freezeToolStripMenuItem_Click;

            resources.ApplyResources(panelInfo, "panelInfo");
            panelInfo.Controls.Add(pictureBoxStatus);
            panelInfo.Controls.Add(labelInfo);
            panelInfo.Name = "panelInfo";

            resources.ApplyResources(pictureBoxStatus, "pictureBoxStatus");
            pictureBoxStatus.Image = Resources.RecordingEnabled;
            pictureBoxStatus.InitialImage = null;
            pictureBoxStatus.Name = "pictureBoxStatus";
            pictureBoxStatus.TabStop = false;

            resources.ApplyResources(axScreen, "axScreen");
            axScreen.Name = "axScreen";
            axScreen.OcxState = (AxHost.State)resources.GetObject("axScreen.OcxState");

            resources.ApplyResources(pictureBox, "pictureBox");
            pictureBox.Image = Resources.ScreenWatermark;
            pictureBox.InitialImage = null;
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;

            doubleClickTimer.Tick += doubleClickTimer_Tick;

            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelScreen);
            Name = "LiveVideoControl";
            DragEnter += LiveVideoControl_DragEnter;
            panelScreen.ResumeLayout(false);
            contextMenu.ResumeLayout(false);
            panelInfo.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxStatus).EndInit();
            ((ISupportInitialize)axScreen).EndInit();
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Must run on the UI thread. Only the item whose Tag equals FreezeTimeMs gets a check, and
        /// the parent is checked only when that value is above 0; if no tag matches, nothing is
        /// checked and the parent keeps its earlier state.
        /// </summary>
        private void UpdateContextMenu() {
            if (InvokeRequired) throw new ApplicationException();
            if (CameraEngine == null) {
                contextMenu.Enabled = false;
            } else {
                contextMenu.Enabled = true;
                foreach (ToolStripMenuItem item in freezeWhenPlateDetectedToolStripMenuItem.DropDownItems) {
                    var val = (string)item.Tag == "MAX"
                        ? int.MaxValue
                        : int.Parse((string)item.Tag);
                    if (val == FreezeTimeMs) {
                        item.Checked = true;
                        freezeWhenPlateDetectedToolStripMenuItem.Checked = val > 0;
                    } else item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Needs _screenInjector from RegisterView. For example, with FreezeTimeMs 3000, live
        /// frames arriving within 3000 ms of a freeze are dropped, and the first one after that
        /// resets the timer and is shown.
        /// </summary>
        public void InjectFrame(ICkSample frame) {
            lock (_injectLock) {
                if (_screenFreezeTimer.ElapsedMilliseconds > FreezeTimeMs) _screenFreezeTimer.Reset();
                if (!_screenFreezeTimer.IsRunning) {
                    // The freeze has ended, so the released plate is remembered to stop it from
                    // freezing the screen again at once.
                    if (_frozenRecognitionEntry != null) {
                        _lastFrozenRecognitionEntries.Add(_frozenRecognitionEntry);
                        _frozenRecognitionEntry = null;
                    }
                    _screenInjector.InjectSample(frame);
                    MiscFuncs.SafeControlBeginInvoke(this, new MethodInvoker(UpdateScreenAfterFrameInject));
                }
            }
        }


        /// <summary>
        /// Does nothing while freezing is off. The frame is shown only if none of the veto rules
        /// below clear inject.
        /// </summary>
        public void InjectFrozenFrame(ICkSample frame, RecognitionEntry recognitionEntry) {
            lock (_injectLock) {
                if (FreezeTimeMs > 0) {
                    var inject = true;
                    if (_frozenRecognitionEntry != null) {
                        if (_screenFreezeTimer.IsRunning && _screenFreezeTimer.ElapsedMilliseconds < MinFreezeDurationMs) {
                            // Nie zaieksza sie wyswietlanych wspolrzedynych na ekranie zeby nie przeskakiwaly boxy, Trzeba skonczyc freeze i wyswietlic dany box 1 sample
                            inject = false;
                        } else {
                            // Past the minimum duration, the same plate replaces the frozen frame
                            // only when it appears markedly larger.
                            if (_frozenRecognitionEntry.NormalizedPlateNumber == recognitionEntry.NormalizedPlateNumber) {
                                var fa = _frozenRecognitionEntry.GetPlateArea();
                                var ca = recognitionEntry.GetPlateArea();
                                if (ca / fa < MinFrozenPlateAreaIncrease) inject = false;
                            }
                        }
                    }
                    // Expired entries are removed, and i is decremented after RemoveAt so the next
                    // entry is not skipped. Any entry left with the same plate number blocks the
                    // freeze; for example, with a 10 s timeout, an entry whose ToTime is 12 s old
                    // is dropped.
                    for (var i = 0; i < _lastFrozenRecognitionEntries.Count; i++) {
                        if (_lastFrozenRecognitionEntries[i].ToTime < DateTime.Now - new TimeSpan(0, 0, AppSettings.Default.PlateStayTimeoutSec)) {
                            _lastFrozenRecognitionEntries.RemoveAt(i--);
                        } else if (_lastFrozenRecognitionEntries[i].NormalizedPlateNumber == recognitionEntry.NormalizedPlateNumber) inject = false;
                    }
                    if (inject) {
                        _platePolygon = new[] {
                            new Point(recognitionEntry.Corner1X, recognitionEntry.Corner1Y),
                            new Point(recognitionEntry.Corner2X, recognitionEntry.Corner2Y),
                            new Point(recognitionEntry.Corner3X, recognitionEntry.Corner3Y),
                            new Point(recognitionEntry.Corner4X, recognitionEntry.Corner4Y)
                        };
                        // Keeps a clone with Frame cleared; later code reads only its plate
                        // number, area and ToTime from it.
                        _frozenRecognitionEntry = recognitionEntry.Clone();
                        _frozenRecognitionEntry.Frame = null;
                        // The freeze starts from zero for each accepted plate.
                        _screenFreezeTimer.Reset();
                        _screenFreezeTimer.Start();
                        // The injector is replaced with a new one bound to the same screen, and
                        // the frame is pushed straight to the screen OCX.
                        MiscFuncs.ReleaseComObject(_screenInjector);
                        _screenInjector = new CCkScreenInjector {
                            InjectMode =  CKSAMPLEINJECTMODE.CKSAMPLEINJECTMODE_REMOTE,
                            Screen = axScreen.GetOcx()
                        };
                        frame.Push(axScreen.GetOcx());
                        MiscFuncs.SafeControlBeginInvoke(this, new MethodInvoker(UpdateScreenAfterFrameInject));
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. It waits until the screen reports a non-zero
        /// image size, swaps the watermark for the video on the first frame after registration, and
        /// later resizes only when the image size changes. Refresh repaints the overlay while a
        /// plate is frozen.
        /// </summary>
        private void UpdateScreenAfterFrameInject() {
            if (InvokeRequired) throw new ApplicationException();
            if (axScreen.ImageWidth == 0 || axScreen.ImageHeight == 0) return;
            if (CameraEngine != null && !axScreen.Visible) {
                axScreen.Visible = true;
                pictureBox.Visible = false;
                _imageWidth = axScreen.ImageWidth;
                _imageHeight = axScreen.ImageHeight;
                SetViewSize();
            } else if (axScreen.ImageWidth != _imageWidth || axScreen.ImageHeight != _imageHeight) {
                _imageWidth = axScreen.ImageWidth;
                _imageHeight = axScreen.ImageHeight;
                SetViewSize();
            }
            if (_frozenRecognitionEntry != null) this.Refresh();
        }

        /// <summary>
        /// Registering the same engine again is a no-op, while a different engine throws until
        /// UnregisterView is called. The size comes from the engine's last frame if it is known,
        /// otherwise from the watermark. The watermark stays visible until the first frame arrives.
        /// </summary>
        public void RegisterView(DVRCameraEngine cameraEngine) {
            if (InvokeRequired) throw new ApplicationException();
            if (cameraEngine == null) throw new ArgumentNullException();
            if (cameraEngine == CameraEngine) return;
            if (CameraEngine != null) throw new ApplicationException();

            CameraEngine = cameraEngine;
            CameraEngine.RecognitionEnabledChanged += RecognitionEnabledChanged;
            _screenInjector = new CCkScreenInjector {
                InjectMode = CKSAMPLEINJECTMODE.CKSAMPLEINJECTMODE_REMOTE,
                Screen = axScreen.GetOcx()
            };
            CameraEngine.RegisterScreen(this);

            panelInfo.Visible = true;
            pictureBoxStatus.Visible = CameraEngine.RecognitionEnabled;
            labelInfo.Text = CameraEngine.CameraTitle;
            if (CameraEngine.LastFrameWidth > 0 && CameraEngine.LastFrameHeight > 0) {
                _imageWidth = CameraEngine.LastFrameWidth;
                _imageHeight = CameraEngine.LastFrameHeight;
            } else {
                _imageWidth = pictureBox.Image.Width;
                _imageHeight = pictureBox.Image.Height;
            }
            SetViewSize();
            UpdateContextMenu();
        }

        /// <summary>
        /// Reverses RegisterView and resets FreezeTimeMs to 0, so the freeze setting does not carry
        /// over to the next engine.
        /// </summary>
        public void UnregisterView() {
            if (InvokeRequired) throw new ApplicationException();
            if (CameraEngine == null) return;
            CameraEngine.RecognitionEnabledChanged -= RecognitionEnabledChanged;
            CameraEngine.UnregisterScreen(this);
            MiscFuncs.ReleaseComObject(_screenInjector);
            _screenInjector = null;
            CameraEngine = null;

            FreezeTimeMs = 0;
            _screenFreezeTimer.Reset();
            _frozenRecognitionEntry = null;
            _lastFrozenRecognitionEntries.Clear();
            pictureBox.Visible = true;
            axScreen.Visible = false;
            panelInfo.Visible = false;
            SetViewSize();
            UpdateContextMenu();
        }

        /// <summary>
        /// Can fire on any thread, so it re-posts itself to the UI thread; the guard covers
        /// disposal or unregistration before the posted call runs.
        /// </summary>
        private void RecognitionEnabledChanged(object sender, EventArgs e) {
            if (InvokeRequired) {
                MiscFuncs.SafeControlBeginInvoke(this, new EventHandler(RecognitionEnabledChanged));
            } else {
                if (IsDisposed || CameraEngine == null) return;
                pictureBoxStatus.Visible = CameraEngine.RecognitionEnabled;
            }
        }

        /// <summary>
        /// Leaves 5 px of margin on each side and room below for the info panel; for example, a
        /// 650x500 client area with a 20 px panel leaves 640x470 for the image. The panel spans the
        /// image width under it, and the overlay always follows axScreen.
        /// </summary>
        private void SetViewSize() {
            if (InvokeRequired) throw new ApplicationException();
            var contSize = panelScreen.ClientSize;
            contSize.Width -= 10;
            contSize.Height -= 10 + panelInfo.Height;
            Rectangle rc;
            if (pictureBox.Visible) {
                rc = GraphicFuncs.GetImageRectange(pictureBox.Image.Size, contSize);
                rc.X += 5; rc.Y += 5;
                pictureBox.Location = rc.Location;
                pictureBox.Size = rc.Size;
            } else {
                rc = GraphicFuncs.GetImageRectange(new Size(_imageWidth, _imageHeight), contSize);
                rc.X += 5; rc.Y += 5;
                axScreen.Location = rc.Location;
                axScreen.Size = rc.Size;
            }
            panelInfo.Top = rc.Y + rc.Height;
            panelInfo.Left = rc.X;
            panelInfo.Width = rc.Width;
            labelInfo.Width = panelInfo.Width;
            pictureBoxStatus.Left = panelInfo.Width - pictureBoxStatus.Width;
            transparentPanel.Location = axScreen.Location;
            transparentPanel.Size = axScreen.Size;
        }

        /// <summary>
        /// All three view items only re-run the layout.
        /// </summary>
        private void originalSizeToolStripMenuItem_Click(object sender, EventArgs e) {
            SetViewSize();
        }

        private void fitToWindowToolStripMenuItem_Click(object sender, EventArgs e) {
            SetViewSize();
        }

        private void keepAspectRatioToolStripMenuItem_Click(object sender, EventArgs e) {
            SetViewSize();
        }

        private void pnlScreen_SizeChanged(object sender, EventArgs e) {
            SetViewSize();
        }

        private void LiveVideoControl_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(DVRCameraEngine)) || e.Data.GetDataPresent(typeof(LiveVideoControl)))
                e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Parent must be a CameraVideoForm, or the cast throws. The layout config is saved before
        /// the menu checks are refreshed.
        /// </summary>
        private void freezeToolStripMenuItem_Click(object sender, EventArgs e) {
            var item = (ToolStripMenuItem)sender;
            var tag = (string)item.Tag;
            FreezeTimeMs = tag == "MAX" ? int.MaxValue : int.Parse(tag);
            ((CameraVideoForm)Parent).SaveCurrentLayoutConfig();
            UpdateContextMenu();
        }

        /// <summary>
        /// Draws only while a plate is frozen, using a ratio that is invalid when any size is zero.
        /// </summary>
        private void transparentPanel_Paint(object sender, PaintEventArgs e) {
            if (_frozenRecognitionEntry == null) return;
            using (var g = transparentPanel.CreateGraphics()) {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                var ratio = GetRatio();
                if (ratio.IsValid)
                    g.DrawPolygon(_platePen, GraphicFuncs.ConvertCoordinates(_platePolygon, ratio));
            }
        }

        /// <summary>
        /// The scale is displayed size over source size; for example, a 1920 px wide image shown at
        /// 960 px gives Kx 0.5. The offsets are 0 after SetViewSize, because the overlay shares
        /// axScreen's location.
        /// </summary>
        private GraphicFuncs.Ratio GetRatio() {
            if (axScreen.Width == 0 || axScreen.ImageWidth == 0 || axScreen.Height == 0 || axScreen.ImageHeight == 0) return new GraphicFuncs.Ratio();
            var ratio = new GraphicFuncs.Ratio {
                Kx = axScreen.Width / (double)axScreen.ImageWidth,
                Dx = axScreen.Left - transparentPanel.Left,
                Ky = axScreen.Height / (double)axScreen.ImageHeight,
                Dy = axScreen.Top - transparentPanel.Top
            };
            return ratio;
        }

        /// <summary>
        /// Click coordinates are shifted by the overlay's location inside panelScreen before being
        /// raised as this control's MouseDown, for every left click. A second click counts as a
        /// double click only if it falls inside the system double-click rectangle around the first
        /// and before DoubleClickTime; otherwise the state stays until the timer resets it.
        /// </summary>
        private void transparentPanel_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                var mea = new MouseEventArgs(e.Button, e.Clicks, e.X + transparentPanel.Location.X, e.Y + transparentPanel.Location.Y, e.Delta);
                if (_isFirstClick) {
                    _isFirstClick = false;
                    // Pobieranie prostokąta dla podwójnego kliknięcia
                    _doubleClickRectangle = new Rectangle(
                        mea.X - SystemInformation.DoubleClickSize.Width / 2, mea.Y - SystemInformation.DoubleClickSize.Height / 2,
                        SystemInformation.DoubleClickSize.Width, SystemInformation.DoubleClickSize.Height);
                    // Uruchomienie timera dla podwójnego kliknięcia
                    doubleClickTimer.Start();
                } else {
                    if (_doubleClickRectangle.Contains(mea.Location) && (_milliseconds < SystemInformation.DoubleClickTime)) {
                        ResetDoubleClickDetector();
                        DoubleClickHandler();
                    }
                }
                OnMouseDown(mea);
            }
        }

        /// <summary>
        /// For example, with a DoubleClickTime of 500 ms, the fifth tick resets the detector.
        /// </summary>
        private void doubleClickTimer_Tick(object sender, EventArgs e) {
            _milliseconds += 100;
            if (_milliseconds >= SystemInformation.DoubleClickTime) ResetDoubleClickDetector();
        }

        private void ResetDoubleClickDetector() {
            doubleClickTimer.Stop();
            _isFirstClick = true;
            _milliseconds = 0;
        }

        private void DoubleClickHandler() {
            // Does nothing when no engine is registered.
            if (CameraEngine != null) MainScreen.Instance.ToggleLayout(CameraEngine);
        }
    }
}
