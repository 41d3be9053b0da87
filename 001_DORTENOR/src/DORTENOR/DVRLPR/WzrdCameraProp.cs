/*
 * Implements a wizard page for editing a camera's recognition settings in a property grid, with an
 * optional archive video preview opened beside the page. On activation the page binds the grid to
 * a copy of the camera engine's config. The copy is written back, and EnsureRecognition is called,
 * only when the user leaves with Next. The test button works in two steps: the first press opens
 * stored video and hooks the overlay panel's paint and mouse events. Later presses decode the
 * shown frame, run the recognition engine with the grid's current values and outline the accepted
 * plates. Paint fills the screen-space handle positions that MouseDown hit-tests, MouseDown sets
 * _mouseAction for MouseMove, and MouseMove writes the dragged geometry back into the grid's
 * config object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DTKANPRLib;
using DVRClientKitModule;
using DORTENOR.DVRLPR.Properties;
using RALBETO.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	public class WzrdCameraProp : InteriorWizardPage
	{
		private IContainer components = null;
		private ErrorProvider errorProvider1;
		/// <summary>
		/// Half of a handle dot's size; each dot is drawn starting this far left of and above its
		/// point, so the dot is centred on it.
		/// </summary>
		const int CursorHeadSize = 5;
		/// <summary>
		/// Handle dot diameter (10 px). It is also the screen-pixel hit radius in MouseDown and the
		/// gap left under the preview, and it is converted to image units for the character-height
		/// marker spacing.
		/// </summary>
		const int MouseActionPointSize = 2 * CursorHeadSize;
		/// <summary>
		/// Plate outlines in image coordinates from the last recognition test. They are cleared
		/// when playback starts, when geometry-related settings change and on every drag, so stale
		/// outlines are not drawn over a different frame or layout.
		/// </summary>
		private readonly System.Collections.Generic.List<Point[]> _platePolygons =
			new System.Collections.Generic.List<Point[]>();
		/// <summary>
		/// Drawing resources kept for the page's lifetime: red for plate outlines, tomato for the
		/// character-height and angle marker, light blue for the scan area, light green for the
		/// scan and deviation lines.
		/// </summary>
		private readonly Pen _platePen = new Pen(Color.Red);
		private readonly Pen _minMaxPlatePen = new Pen(Color.Tomato);
		private readonly SolidBrush _minMaxPlateBrush = new SolidBrush(Color.Tomato);
		private readonly Pen _scanAreaPen = new Pen(Color.LightBlue, 3);
		private readonly SolidBrush _scanAreaBrush = new SolidBrush(Color.LightBlue);
		private readonly Pen _scanLinePen = new Pen(Color.LightGreen) { DashPattern = new float[] { 10, 10 } };
		private readonly Pen _rotatePen = new Pen(Color.LightGreen);
		private readonly SolidBrush _rotateBrush = new SolidBrush(Color.LightGreen);
		private WzrdCamera _wizardCamera;
		/// <summary>
		/// Screen-space handle positions filled by TransparentPanelPaint and read by
		/// TransparentPanelMouseDown. They stay null until the first paint, and MouseDown ignores
		/// clicks until then.
		/// </summary>
		private Point[] _screenScanRectangle;
		/// <summary>
		/// Also the pivot for the rotate and deviate angle calculations in
		/// TransparentPanelMouseMove, which work in screen pixels.
		/// </summary>
		private Point _screenScanRectangleCenter;
		private Point[] _rotatedScreenScanLine;
		private Point[] _rotatedScreenDeviationLine1;
		private Point[] _rotatedScreenDeviationLine0;
		private Point _screenMinMaxPlateCenter;
		/// <summary>
		/// Marker centre in image coordinates; X == -100 means not yet placed, and the first paint
		/// then positions it. MouseMove rejects points with negative X, so a drag can never return
		/// the marker to this value.
		/// </summary>
		private Point _minMaxPlateCenter = new Point(-100, -100);
		/// <summary>
		/// Set by MouseDown to the handle under the cursor and reset to None by MouseUp and
		/// MouseLeave; MouseMove does nothing while it is None.
		/// </summary>
		private MouseAction _mouseAction = MouseAction.None;
        /// <summary>
        /// Non-null only while the preview is open; btnTest_Click chooses between opening the
        /// preview and running a test based on this.
        /// </summary>
        private ArchiveVideo _archiveVideo;

		private enum MouseAction
		{
			None,
			MoveCenter,
			ResizeCorner0,
			ResizeCorner1,
			ResizeCorner2,
			ResizeCorner3,
			Rotate0,
			Rotate1,
			Deviate0,
			Deviate1,
			MoveMinMaxPlate
		}

		public WzrdCameraProp()
		{
			InitializeComponent();
			// The page is not anchored on the right, so its width stays fixed when the wizard is
			// widened and the preview takes the added space.
			Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
		}

		/// <summary>
		/// Disposes the preview if one is open; unlike OnKillActive, this leaves the field set and
		/// the control in the wizard.
		/// </summary>
		public void DisposeArchiveVideo()
		{
			if (_archiveVideo != null)
				_archiveVideo.Dispose();
		}

		#region Windows Forms designer stuff

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdCameraProp));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.button_ViewTest = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            // 
            // m_subtitleLabel
            // 
            resources.ApplyResources(this.m_subtitleLabel, "m_subtitleLabel");
            // 
            // m_headerPicture
            // 
            this.m_headerPicture.Image = global::DORTENOR.DVRLPR.Properties.Resources.WizardHeader01;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // button_ViewTest
            // 
            resources.ApplyResources(this.button_ViewTest, "button_ViewTest");
            this.button_ViewTest.Name = "button_ViewTest";
            this.button_ViewTest.UseVisualStyleBackColor = true;
            this.button_ViewTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // WzrdCameraProp
            // 
            this.Controls.Add(this.button_ViewTest);
            this.Controls.Add(this.propertyGrid);
            this.Name = "WzrdCameraProp";
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            this.Controls.SetChildIndex(this.propertyGrid, 0);
            this.Controls.SetChildIndex(this.button_ViewTest, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

		}

        private PropertyGrid propertyGrid;
		private Button button_ViewTest;
		#endregion

		#region Overridden methods

		/// <summary>
		/// Refuses activation when no server or camera is selected. On the first visit it creates
		/// the camera engine with a default config titled after the camera; later visits reuse the
		/// engine's config.
		/// </summary>
		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			_wizardCamera = (WzrdCamera)(Wizard);
			if (_wizardCamera.SelectedServWrap == null ||
				_wizardCamera.SelectedCam == null)
				return false;

			var cameraConfig = new DVRCameraConfig();
			if (_wizardCamera.SelectedCamEngine == null)
			{
				cameraConfig.CameraTitle = _wizardCamera.SelectedCam.Title;
				_wizardCamera.SelectedCamEngine = new DVRCameraEngine(
					_wizardCamera.SelectedServWrap, cameraConfig);
			}
			else
			{
				cameraConfig = _wizardCamera.SelectedCamEngine.Config;
			}
			// The grid edits a copy, so changes made here reach the engine only through
			// OnKillActive with next set; Back discards them.
			var newState = new DVRCameraConfig();
			newState.CopyFrom(cameraConfig);
			propertyGrid.SelectedObject = newState;
			// A test can only run against an engine that has a camera.
			button_ViewTest.Enabled = _wizardCamera.SelectedCamEngine.Camera != null;

			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			return true;
		}
		
		/// <summary>
		/// Returns the wizard to a fixed, non-maximizable dialog at its minimum size, because
		/// opening the preview made it sizable.
		/// </summary>
		protected internal override bool OnKillActive(bool next)
		{
			if (!base.OnKillActive(next))
				return false;

			Wizard.WindowState = FormWindowState.Normal;
			Wizard.MaximizeBox = false;
			Wizard.FormBorderStyle = FormBorderStyle.FixedDialog;
			Wizard.Size = Wizard.MinimumSize;
			if (next)
			{
				// The grid object is the copy made in OnSetActive, so the user's edits are copied
				// into the engine's own config object here.
				var newState = (DVRCameraConfig)propertyGrid.SelectedObject;
				_wizardCamera.SelectedCamEngine.Config.CopyFrom(newState);
                _wizardCamera.SelectedCamEngine.EnsureRecognition();
			}

			// If the preview is open, this halves the wizard width, removes and disposes the
			// control, clears the field and restores the button caption, so the next visit starts
			// closed.
			if (_archiveVideo != null)
			{
				_wizardCamera.Width /= 2;
				_wizardCamera.Controls.Remove(_archiveVideo);
				_archiveVideo.Dispose();
				_archiveVideo = null;
				button_ViewTest.Text = Resources.ViewArchiveTestButton;
			}

			return true;
		}
		#endregion

		/// <summary>
		/// With no preview open, a press opens stored video near the current time. With the preview
		/// open, a press runs a recognition test on the frame currently shown.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			if (_archiveVideo == null)
			{
				_archiveVideo = new ArchiveVideo();
			    // If no stored stream is found, the field is reset to null, so the next press
			    // tries to open the preview again.
			    if (!_archiveVideo.FindStoredStream(_wizardCamera.SelectedCamEngine, DateTime.Now, true))
			    {
			        _archiveVideo = null;
			        return;
			    }

			    button_ViewTest.Text = Resources.CameraPropertiesTest;
				Wizard.FormBorderStyle = FormBorderStyle.Sizable;
				Wizard.MaximizeBox = true;
				_platePolygons.Clear();
				_wizardCamera.Controls.Add(_archiveVideo);
				// The wizard width doubles, and the preview starts just right of this page and
				// fills the rest of the client width. It stops MouseActionPointSize pixels short
				// of the bottom.
				_wizardCamera.Width *= 2;
				_archiveVideo.Left = Right + 1;
				_archiveVideo.Width = _wizardCamera.ClientSize.Width - _archiveVideo.Left;
				_archiveVideo.Height = _wizardCamera.ClientSize.Height - MouseActionPointSize;
				_archiveVideo.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
				// Overlay drawing and handle dragging happen on the panel laid over the video, not
				// on the video control itself.
				_archiveVideo.transparentPanel.Paint += TransparentPanelPaint;
				_archiveVideo.transparentPanel.MouseDown += TransparentPanelMouseDown;
				_archiveVideo.transparentPanel.MouseUp += TransparentPanelMouseUp;
				_archiveVideo.transparentPanel.MouseMove += TransparentPanelMouseMove;
				_archiveVideo.transparentPanel.MouseLeave += TransparentPanelMouseLeave;
				// While video plays, the test button is disabled and outlines are cleared, because
				// they belong to a single frame.
				_archiveVideo.PlayStarted += ArchiveVideoPlayStarted;
				_archiveVideo.PlayFinished += ArchiveVideoPlayFinished;
				_archiveVideo.ImageSizeChanged += ImageSizeChanged;
				_archiveVideo.ShowStoredStream();
			}
			else
			{
				// Disabling the button blocks a second test during this long step. Refresh plus
				// DoEvents lets the cleared outlines disappear from the screen before decoding
				// starts.
				button_ViewTest.Enabled = false;
				_platePolygons.Clear();
				_archiveVideo.Refresh();
				Application.DoEvents();
				
                var controller = (ICkStoredStreamInternalController)_archiveVideo.StoredStream;
                ArchivedSample archivedSample;
                int seeks = 0;
                // Steps back from the shown sample to the nearest key frame and counts the steps.
                // For example, a frame three samples past a key frame ends with seeks = 3 and the
                // stream positioned on that key frame.
                for (;;)
                {
                    archivedSample = new ArchivedSample();
                    controller.GetSampleData(out archivedSample.Time, out archivedSample.nFlags, out archivedSample.oFormat, out archivedSample.oData);
                    if ((archivedSample.nFlags & 1) != 0) break; // key frame
                    controller.SeekPrev();
                    seeks++;
                }
                Log.Debug(this, "seeks: " + seeks);
                
                // Decodes forward from the key frame back to the starting sample, so the decoder
                // has the data earlier frames depend on. With seeks = 3, four samples are decoded
                // and uncompressedSample holds the last one; with seeks = 0, only the key frame is
                // decoded.
                var decoder = new CCkVideoDecoder();
                CCkVideoSample compressedSample = new CCkVideoSample();
                var uncompressedSample = new CCkVideoSample();
                try
                {
                    for (;;)
                    {
                        controller.GetSample(compressedSample);
                        decoder.Decode(CKMEDIATYPE.CKMEDIATYPE_YV12, compressedSample, uncompressedSample);
                        if (seeks == 0) break;
                        controller.SeekNext();
                        seeks--;
                    }
                }
                finally
                {
                    // The decoder and compressed sample are released even if decoding throws;
                    // uncompressedSample is released separately on the later exit paths.
                    MiscFuncs.FinalReleaseComObject(decoder);
                    MiscFuncs.FinalReleaseComObject(compressedSample);
                }

				// A zero-size output is treated as a failed decode: a message is shown and the
				// button is re-enabled before returning.
				if (uncompressedSample.Size == 0) // decompression failed
				{
					MessageBox.Show("Frame decoding failed", Resources.RecognitionTest);
					button_ViewTest.Enabled = true;
				    MiscFuncs.FinalReleaseComObject(uncompressedSample);
                    return;
				}
                
				// Stays "not found" unless at least one plate passes both filters below.
				string title = Resources.CameraPropertiesNotFound;
				ANPREngine recogEng = null;
				PlateCollection plates = null;
				try
				{
					// The engine is configured from the grid's copy, so the test uses the current,
					// still unsaved edits.
					recogEng = RecognitionEngineHelpers.CreateRecognitionEngine();
					recogEng.Init(false);
					plates = recogEng.Plates;
					var cameraConfigInternal = (DVRCameraConfig)propertyGrid.SelectedObject;
					recogEng.ContrastLevel = cameraConfigInternal.RawContrastLevel;
					recogEng.HistogramEqualization = cameraConfigInternal.HistogramEqualization;
					recogEng.MaxCharHeight = cameraConfigInternal.MaxCharHeight;
					recogEng.MinCharHeight = cameraConfigInternal.MinCharHeight;
					recogEng.MotionDetectionTriggering = cameraConfigInternal.MotionDetectionTriggering;
					recogEng.PlateColorSchema = cameraConfigInternal.RawPlateColorSchema;
					recogEng.PreciseMode = cameraConfigInternal.RawPreciseMode;
					recogEng.RotateAngle = cameraConfigInternal.RotateAngle;
					recogEng.DeviationAngle = cameraConfigInternal.DeviationAngle;
					recogEng.SetCountryCode(cameraConfigInternal.CountryCode);
					foreach (var xOption in cameraConfigInternal.XOptionList)
						recogEng.SetXOption(xOption.Key, xOption.Value);
					// Without a stored scan rectangle the engine's own scan area is left as is;
					// the overlay then shows the whole image.
					if (cameraConfigInternal.ScanRectangle.HasValue)
					{
						var rectangle = cameraConfigInternal.ScanRectangle.Value;
						recogEng.SetScanRectangle(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
					}

					int stride = -(int)uncompressedSample.Width;
					recogEng.ReadFromBuffer((int)uncompressedSample.Data, (int)uncompressedSample.Width,
						(int)uncompressedSample.Height, stride, 8, 0);
					// A plate is skipped if its confidence is below MinConfidenceLevel, or if
					// country filtering is on, the list is non-empty and the plate's code is not
					// in it. Each plate object is released whether it is kept or skipped.
					if (plates.Count > 0)
					{
						string pList = "";
						for (int i = 0; i < plates.Count; ++i)
						{
							var plate = plates[i];
							// A country code that is not two letters long is only logged; the
							// plate still goes through the filters.
							if (!string.IsNullOrEmpty(plate.countryCode) && plate.countryCode.Length != 2)
								Log.Warning(this, "Bad plate country code: " + plate.countryCode); 
							if (DVRCameraConfig.GetConfidenceLevel(plate.ConfidenceLevel) <
								cameraConfigInternal.MinConfidenceLevel)
							{
								MiscFuncs.ReleaseComObject(plate);
								continue;
							}
                            if (cameraConfigInternal.CountryCodeAsFilter && cameraConfigInternal.CountryCodeList.Count > 0 &&
                                !cameraConfigInternal.CountryCodeList.Contains(plate.countryCode))
							{
								MiscFuncs.ReleaseComObject(plate);
								continue;
							}

							// Builds a comma-separated list, for example "AB123, CD456". The
							// corner points are kept in image coordinates for Paint to scale.
							if (pList != "") pList += ", ";
							pList += plate.Text;
							_platePolygons.Add(new[]
								{
									new Point(plate.Corner1X, plate.Corner1Y),
									new Point(plate.Corner2X, plate.Corner2Y),
									new Point(plate.Corner3X, plate.Corner3Y),
									new Point(plate.Corner4X, plate.Corner4Y)
								});
							MiscFuncs.ReleaseComObject(plate);
						}
						// If every plate was filtered out, the title remains "not found".
						if (pList != "")
						{
							title = Resources.CameraPropertiesFound + ": " + pList;
						}
					}
					// The recognition time is appended whether or not plates were found.
					title += "\n" + string.Format(Resources.RecognitionTime, recogEng.RecognitionTime);
				}
				catch (Exception ex)
				{
				    // On failure the error is logged and the method returns without showing a
				    // result message.
				    Log.Error(this, RecognitionEngineHelpers.ConvertIfEngineException(ex));
					return;
				}
				finally
				{
					// The engine and its plate collection are released on every path, including
					// after an exception.
					if (recogEng != null)
					{
						RecognitionEngineHelpers.ReleaseRecognitionEngine(ref recogEng);
					    if (plates != null) MiscFuncs.ReleaseComObject(plates);
					}
				}

                // Repaints so the accepted outlines are drawn before the modal message box
                // appears.
                _archiveVideo.Refresh();
				MessageBox.Show(title, Resources.RecognitionTest);
				button_ViewTest.Enabled = true;
                MiscFuncs.FinalReleaseComObject(uncompressedSample);
			}
		}

		/// <summary>
		/// Stores the new frame size in the grid's config under a lock on that object, then
		/// refreshes the grid to show it.
		/// </summary>
		private void ImageSizeChanged(object sender, EventArgs e)
		{
			var cameraConfigInternal = (DVRCameraConfig)propertyGrid.SelectedObject;
			lock(cameraConfigInternal)
				cameraConfigInternal.FrameSize = _archiveVideo.ImageSize;
			propertyGrid.Refresh();
		}

		private void ArchiveVideoPlayStarted(object sender, EventArgs e)
		{
			_platePolygons.Clear();
			button_ViewTest.Enabled = false;
		}

		private void ArchiveVideoPlayFinished(object sender, EventArgs e)
		{
			button_ViewTest.Enabled = true;
			_archiveVideo.Refresh();
		}

		/// <summary>
		/// Items are matched by their localized display label, so these resource strings must equal
		/// the property display names. A change to the fps limit only refreshes the grid.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (e.ChangedItem.Label == Resources.DisplayNameCameraFpsLimit)
			{
				propertyGrid.Refresh();
				return;
			}

			if (_archiveVideo == null)
				return;
			// Scan rectangle, angle or character-height changes clear the outlines and repaint,
			// because the overlay geometry depends on them.
			if (e.ChangedItem.Label == Resources.DisplayNameScanRectangle ||
				e.ChangedItem.Parent.Label == Resources.DisplayNameScanRectangle ||
				e.ChangedItem.Label == Resources.DisplayNameDeviationAngle ||
				e.ChangedItem.Label == Resources.DisplayNameRotateAngle ||
				e.ChangedItem.Label == Resources.DisplayNameMinCharHeight ||
				e.ChangedItem.Label == Resources.DisplayNameMaxCharHeight)
			{
				_platePolygons.Clear();
				_archiveVideo.Refresh();
			}
		}

		#region Transparent panel handlers
		/// <summary>
		/// Draws the overlay in image coordinates converted to screen by the video's ratio, and
		/// returns if the ratio is invalid. It draws on a Graphics from CreateGraphics, not on
		/// e.Graphics. Every call recomputes the cached screen-space handle positions.
		/// </summary>
		private void TransparentPanelPaint(object sender, PaintEventArgs e)
		{
			if (_archiveVideo == null)
				return;

			var ratio = _archiveVideo.GetRatio();
			if (!ratio.IsValid)
				return;

			using (Graphics graphics = _archiveVideo.transparentPanel.CreateGraphics())
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				var cameraConfigInternal = (DVRCameraConfig)propertyGrid.SelectedObject;
				Point[] scanRectangle;
				if (cameraConfigInternal.ScanRectangle != null)
				{
					var rectangle = cameraConfigInternal.ScanRectangle.Value;
					scanRectangle = new[]
						{
							new Point(rectangle.Left, rectangle.Top),
							new Point(rectangle.Right, rectangle.Top),
							new Point(rectangle.Right, rectangle.Bottom),
							new Point(rectangle.Left, rectangle.Bottom)
						};
				}
				else
					scanRectangle = new[]
						{
							new Point(0, 0),
							new Point(_archiveVideo.ImageSize.Width, 0),
							new Point(_archiveVideo.ImageSize.Width, _archiveVideo.ImageSize.Height),
							new Point(0, _archiveVideo.ImageSize.Height)
						};

				// Cached for the corner hit tests in MouseDown.
				_screenScanRectangle = GraphicFuncs.ConvertCoordinates(scanRectangle, ratio);
				graphics.DrawPolygon(_scanAreaPen, _screenScanRectangle);

				// Integer midpoint of the rectangle; for corners (100,50) to (500,350) it is
				// (300,200).
				var scanRectangleCenter = new Point(
					(scanRectangle[0].X + scanRectangle[1].X) / 2,
					(scanRectangle[1].Y + scanRectangle[2].Y) / 2);
				_screenScanRectangleCenter = GraphicFuncs.ConvertCoordinates(scanRectangleCenter, ratio);

				// The scan line is half the rectangle's width and centred on it. For a width of
				// 400 the offset is 100, giving X 200 to 400. The deviation line uses width/13 =
				// 30, giving X 130 to 470.
				int scanLineOffsetX = (scanRectangle[1].X - scanRectangle[0].X) / 4;
				var scanLine = new[]
					{
						new Point(
							scanRectangle[0].X + scanLineOffsetX,
							(scanRectangle[0].Y + scanRectangle[2].Y) / 2),
						new Point(
							scanRectangle[1].X - scanLineOffsetX,
							(scanRectangle[0].Y + scanRectangle[2].Y) / 2),
					};

				int deviationLineOffsetX = (scanRectangle[1].X - scanRectangle[0].X) / 13;

				_rotatedScreenScanLine = GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(scanLine, scanRectangleCenter,
					cameraConfigInternal.RotateAngle), ratio);
				graphics.DrawPolygon(_scanLinePen, _rotatedScreenScanLine);

				var deviationLine = new[]
					{
						new Point(
							scanRectangle[0].X + deviationLineOffsetX,
							(scanRectangle[0].Y + scanRectangle[2].Y) / 2),
						new Point(
							scanRectangle[1].X - deviationLineOffsetX,
							(scanRectangle[0].Y + scanRectangle[2].Y) / 2),
					};
				// The two deviation lines sit DeviationAngle either side of the scan line's
				// rotation: with RotateAngle 10 and DeviationAngle 20 they are turned by -10 and
				// 30.
				_rotatedScreenDeviationLine0 = GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(deviationLine, scanRectangleCenter,
					cameraConfigInternal.RotateAngle - cameraConfigInternal.DeviationAngle), ratio);
				graphics.DrawPolygon(_rotatePen, _rotatedScreenDeviationLine0);
				_rotatedScreenDeviationLine1 = GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(deviationLine, scanRectangleCenter,
					cameraConfigInternal.RotateAngle + cameraConfigInternal.DeviationAngle), ratio);
				graphics.DrawPolygon(_rotatePen, _rotatedScreenDeviationLine1);

				// Plate outlines are converted on every paint, so they follow resizing of the
				// preview.
				foreach (var platePolygon in _platePolygons)
					graphics.DrawPolygon(_platePen, GraphicFuncs.ConvertCoordinates(platePolygon, ratio));

				graphics.FillEllipse(_scanAreaBrush, _screenScanRectangleCenter.X - CursorHeadSize,
					_screenScanRectangleCenter.Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_scanAreaBrush, _screenScanRectangle[0].X - CursorHeadSize,
					_screenScanRectangle[0].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_scanAreaBrush, _screenScanRectangle[1].X - CursorHeadSize,
					_screenScanRectangle[1].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_scanAreaBrush, _screenScanRectangle[2].X - CursorHeadSize,
					_screenScanRectangle[2].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_scanAreaBrush, _screenScanRectangle[3].X - CursorHeadSize,
					_screenScanRectangle[3].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_rotateBrush, _rotatedScreenScanLine[0].X - CursorHeadSize,
					_rotatedScreenScanLine[0].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_rotateBrush, _rotatedScreenScanLine[1].X - CursorHeadSize,
					_rotatedScreenScanLine[1].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_rotateBrush, _rotatedScreenDeviationLine0[0].X - CursorHeadSize,
					_rotatedScreenDeviationLine0[0].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);
				graphics.FillEllipse(_rotateBrush, _rotatedScreenDeviationLine1[1].X - CursorHeadSize,
					_rotatedScreenDeviationLine1[1].Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);

				// On first paint the marker is placed a quarter of the rectangle's height above
				// the centre and turned with RotateAngle. For centre (300,200) and height 160 that
				// gives (300,160) before rotation.
				if (_minMaxPlateCenter.X == -100)
				{
					_minMaxPlateCenter.X = scanRectangleCenter.X;
					_minMaxPlateCenter.Y =
						scanRectangleCenter.Y - (scanRectangle[2].Y - scanRectangle[1].Y) / 4;
					_minMaxPlateCenter = GraphicFuncs.Rotate(_minMaxPlateCenter, scanRectangleCenter,
						cameraConfigInternal.RotateAngle);
				}
				_screenMinMaxPlateCenter = GraphicFuncs.ConvertCoordinates(_minMaxPlateCenter, ratio);
				graphics.FillEllipse(_minMaxPlateBrush, _screenMinMaxPlateCenter.X - CursorHeadSize,
					_screenMinMaxPlateCenter.Y - CursorHeadSize, MouseActionPointSize, MouseActionPointSize);

				// Ten screen pixels converted to image units, so the marker's parts keep the same
				// on-screen spacing at any zoom.
				int charPosWidth = GraphicFuncs.ConvertWidthBack(MouseActionPointSize, ratio);
				// The left bar is MaxCharHeight tall and centred on the marker; with MaxCharHeight
				// 60 and centre Y 160 it runs from 130 to 190. It gets short end ticks
				// CursorHeadSize/2 = 2 image units either side.
				var minCharPositionLeft = new[]
					{
						new Point(
							_minMaxPlateCenter.X - charPosWidth, 
							_minMaxPlateCenter.Y - cameraConfigInternal.MaxCharHeight / 2),
						new Point(_minMaxPlateCenter.X - charPosWidth, 
							_minMaxPlateCenter.Y + cameraConfigInternal.MaxCharHeight/2)
					};
				var minCharPositionLeftTopLine = new[]
				   {
						new Point(
						   _minMaxPlateCenter.X - charPosWidth - (CursorHeadSize / 2), 
						   _minMaxPlateCenter.Y - cameraConfigInternal.MaxCharHeight / 2),
						   new Point(
						   _minMaxPlateCenter.X - charPosWidth + (CursorHeadSize / 2), 
						   _minMaxPlateCenter.Y - cameraConfigInternal.MaxCharHeight/2)
				   };
				var minCharPositionLeftBottomLine = new[]
				   {
						   new Point(
						   _minMaxPlateCenter.X - charPosWidth - (CursorHeadSize / 2),
						   _minMaxPlateCenter.Y + cameraConfigInternal.MaxCharHeight/2),
						new Point(
						   _minMaxPlateCenter.X - charPosWidth + (CursorHeadSize / 2), 
						   _minMaxPlateCenter.Y + cameraConfigInternal.MaxCharHeight / 2)
				   };
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minCharPositionLeft, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minCharPositionLeftTopLine, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minCharPositionLeftBottomLine, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));

				// The right bar is built the same way but is MinCharHeight tall. All bars and
				// ticks are rotated about the marker by RotateAngle.
				var maxCharPositionRight = new[]
					{
						new Point(
							_minMaxPlateCenter.X + charPosWidth, 
							_minMaxPlateCenter.Y - cameraConfigInternal.MinCharHeight / 2),
						new Point(
							_minMaxPlateCenter.X + charPosWidth,
							_minMaxPlateCenter.Y + cameraConfigInternal.MinCharHeight / 2)
					};
				var maxCharPositionRightTopLine = new[]
				   {
						new Point(
						    _minMaxPlateCenter.X + charPosWidth - (CursorHeadSize / 2),
						    _minMaxPlateCenter.Y - cameraConfigInternal.MinCharHeight / 2),
						new Point(
							_minMaxPlateCenter.X + charPosWidth + (CursorHeadSize / 2), 
							_minMaxPlateCenter.Y - cameraConfigInternal.MinCharHeight / 2)
				   };
				var maxCharPositionRightBottomLine = new[]
				   {
						new Point(
							_minMaxPlateCenter.X + charPosWidth - (CursorHeadSize / 2), 
							_minMaxPlateCenter.Y + cameraConfigInternal.MinCharHeight/2),
						new Point(
						    _minMaxPlateCenter.X + charPosWidth + (CursorHeadSize / 2), 
						    _minMaxPlateCenter.Y + cameraConfigInternal.MinCharHeight/2)
				   };
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(maxCharPositionRight, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
					graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(maxCharPositionRightTopLine, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(maxCharPositionRightBottomLine, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));

				// Angle indicator: a horizontal segment from 1.5 to 6 charPosWidth right of the
				// marker (X+15 to X+60 when charPosWidth is 10). Copies are turned by
				// ±DeviationAngle about its left end, and all three are then rotated by
				// RotateAngle about the marker.
				var minAngle = new[]
					{
						new Point(
							_minMaxPlateCenter.X + (int)(charPosWidth*1.5),
							_minMaxPlateCenter.Y),
						new Point(
							_minMaxPlateCenter.X + charPosWidth*6,
							_minMaxPlateCenter.Y)
					};
				var minAngleMinus =
					GraphicFuncs.Rotate(minAngle, minAngle[0], -cameraConfigInternal.DeviationAngle);
				var minAnglePlus =
					GraphicFuncs.Rotate(minAngle, minAngle[0], cameraConfigInternal.DeviationAngle);
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minAngleMinus, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minAnglePlus, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
				graphics.DrawPolygon(_minMaxPlatePen, GraphicFuncs.ConvertCoordinates(
					GraphicFuncs.Rotate(minAngle, _minMaxPlateCenter,
					cameraConfigInternal.RotateAngle), ratio));
			}
		}

		/// <summary>
		/// Tests run in a fixed order, so where handles overlap the earlier one wins: centre,
		/// corners, scan line ends, deviation ends, then the marker. A hit means a distance under
		/// 10 screen pixels.
		/// </summary>
		private void TransparentPanelMouseDown(object sender, MouseEventArgs e)
		{
			if (_screenScanRectangle == null || _rotatedScreenScanLine == null ||
				_rotatedScreenDeviationLine0 == null || _rotatedScreenDeviationLine1 == null)
			{
				_mouseAction = MouseAction.None;
				return;
			}
			if (GraphicFuncs.GetDistance(e.Location, _screenScanRectangleCenter) < MouseActionPointSize)
				_mouseAction = MouseAction.MoveCenter;
			else if (GraphicFuncs.GetDistance(e.Location, _screenScanRectangle[0]) < MouseActionPointSize)
				_mouseAction = MouseAction.ResizeCorner0;
			else if (GraphicFuncs.GetDistance(e.Location, _screenScanRectangle[1]) < MouseActionPointSize)
				_mouseAction = MouseAction.ResizeCorner1;
			else if (GraphicFuncs.GetDistance(e.Location, _screenScanRectangle[2]) < MouseActionPointSize)
				_mouseAction = MouseAction.ResizeCorner2;
			else if (GraphicFuncs.GetDistance(e.Location, _screenScanRectangle[3]) < MouseActionPointSize)
				_mouseAction = MouseAction.ResizeCorner3;
			else if (GraphicFuncs.GetDistance(e.Location, _rotatedScreenScanLine[0]) < MouseActionPointSize)
				_mouseAction = MouseAction.Rotate0;
			else if (GraphicFuncs.GetDistance(e.Location, _rotatedScreenScanLine[1]) < MouseActionPointSize)
				_mouseAction = MouseAction.Rotate1;
			else if (GraphicFuncs.GetDistance(e.Location, _rotatedScreenDeviationLine0[0]) < MouseActionPointSize)
				_mouseAction = MouseAction.Deviate0;
			else if (GraphicFuncs.GetDistance(e.Location, _rotatedScreenDeviationLine1[1]) < MouseActionPointSize)
				_mouseAction = MouseAction.Deviate1;
			else if (GraphicFuncs.GetDistance(e.Location, _screenMinMaxPlateCenter) < MouseActionPointSize)
				_mouseAction = MouseAction.MoveMinMaxPlate;
			else
				_mouseAction = MouseAction.None;
		}

		/// <summary>
		/// Ends the drag and refreshes the grid so it shows the values changed while dragging.
		/// </summary>
		private void TransparentPanelMouseUp(object sender, MouseEventArgs e)
		{
			_mouseAction = MouseAction.None;
			propertyGrid.Refresh();
		}

		/// <summary>
		/// Leaving the panel also ends the drag, so returning without a button press does not
		/// resume it.
		/// </summary>
		private void TransparentPanelMouseLeave(object sender, EventArgs e)
		{
			_mouseAction = MouseAction.None;
			propertyGrid.Refresh();
		}

		/// <summary>
		/// Works in image coordinates and ignores cursor positions outside the image. It starts
		/// from the stored scan rectangle, or the whole image when none is set.
		/// </summary>
		private void TransparentPanelMouseMove(object sender, MouseEventArgs e)
		{
			if (_mouseAction == MouseAction.None)
				return;

			var ratio = _archiveVideo.GetRatio();
			if (!ratio.IsValid)
				return;
			var currentPoint = GraphicFuncs.ConvertCoordinatesBack(e.Location, ratio);
			int imageWidth = _archiveVideo.ImageSize.Width;
			int imageHeight = _archiveVideo.ImageSize.Height;
			if (currentPoint.X < 0 || currentPoint.X >= imageWidth ||
				currentPoint.Y < 0 || currentPoint.Y >= imageHeight)
				return;

			var cameraConfigInternal = (DVRCameraConfig)propertyGrid.SelectedObject;
			Rectangle scanRectangle = cameraConfigInternal.ScanRectangle == null ?
				new Rectangle(0, 0, imageWidth, imageHeight) : cameraConfigInternal.ScanRectangle.Value;

			switch (_mouseAction)
			{
				// Moves the rectangle so its centre lands on the cursor: rectangle
				// (100,50,400,300) has centre (300,200), and a cursor at (320,210) shifts it to
				// (120,60).
				case MouseAction.MoveCenter:
					var oldCenter = new Point(scanRectangle.X + scanRectangle.Width / 2,
						scanRectangle.Y + scanRectangle.Height / 2);
					int offsetX = currentPoint.X - oldCenter.X;
					int offsetY = currentPoint.Y - oldCenter.Y;
					scanRectangle.Offset(offsetX, offsetY);
					break;
				// Moves the top-left corner while the right and bottom edges stay put: X 100,
				// width 400 with the cursor at X 150 gives width 350 and X 150, so the right edge
				// stays at 500.
				case MouseAction.ResizeCorner0:
					scanRectangle.Width -= currentPoint.X - scanRectangle.X;
					scanRectangle.X = currentPoint.X;
					scanRectangle.Height -= currentPoint.Y - scanRectangle.Y;
					scanRectangle.Y = currentPoint.Y;
					break;
				// The right edge follows the cursor's X and the top edge its Y; the left and
				// bottom edges stay.
				case MouseAction.ResizeCorner1:
					scanRectangle.Width = currentPoint.X - scanRectangle.X;
					scanRectangle.Height -= currentPoint.Y - scanRectangle.Y;
					scanRectangle.Y = currentPoint.Y;
					break;
				// The right and bottom edges follow the cursor; the top-left corner stays.
				case MouseAction.ResizeCorner2:
					scanRectangle.Width = currentPoint.X - scanRectangle.X;
					scanRectangle.Height += currentPoint.Y - (scanRectangle.Y + scanRectangle.Height);
					break;
				// The left and bottom edges follow the cursor; the right and top edges stay.
				case MouseAction.ResizeCorner3:
					scanRectangle.Width -= currentPoint.X - scanRectangle.X;
					scanRectangle.X = currentPoint.X;
					scanRectangle.Height += currentPoint.Y - (scanRectangle.Y + scanRectangle.Height);
					break;
				// The angle comes from screen offsets to the centre and applies only while the
				// cursor is left of it (right of it for Rotate1). It is negated because screen Y
				// grows downward: a Rotate1 cursor 100 px right of and 100 px above centre gives
				// atan(-1) = -45°, so RotateAngle becomes 45.
				case MouseAction.Rotate0:
					offsetX = _screenScanRectangleCenter.X - e.X;
					offsetY = _screenScanRectangleCenter.Y - e.Y;
					if(offsetX > 0)
						cameraConfigInternal.RotateAngle = - GraphicFuncs.RadiansToDegrees(Math.Atan((double)offsetY / offsetX));
					break;
				case MouseAction.Rotate1:
					offsetX = e.X - _screenScanRectangleCenter.X;
					offsetY = e.Y - _screenScanRectangleCenter.Y;
					if (offsetX > 0)
						cameraConfigInternal.RotateAngle = -GraphicFuncs.RadiansToDegrees(Math.Atan((double)offsetY / offsetX));
					break;
				// The left handle's angle plus RotateAngle becomes the deviation, accepted only
				// strictly between 0 and 90. A cursor 100 px left of and above centre with
				// RotateAngle 0 gives 45.
				case MouseAction.Deviate0:
					offsetX = _screenScanRectangleCenter.X - e.X;
					offsetY = _screenScanRectangleCenter.Y - e.Y;
					if (offsetX > 0)
					{
						int newRotateAngle = GraphicFuncs.RadiansToDegrees(Math.Atan((double)offsetY / offsetX))
							+ cameraConfigInternal.RotateAngle;
						if (newRotateAngle > 0 && newRotateAngle < 90)
							cameraConfigInternal.DeviationAngle = newRotateAngle;
					}
					break;
				// Mirror of Deviate0 for the right handle: the negated angle minus RotateAngle,
				// with the same 0 to 90 bound.
				case MouseAction.Deviate1:
					offsetX = e.X - _screenScanRectangleCenter.X;
					offsetY = e.Y - _screenScanRectangleCenter.Y;
					if (offsetX > 0)
					{
						int newRotateAngle = -GraphicFuncs.RadiansToDegrees(Math.Atan((double)offsetY / offsetX))
							- cameraConfigInternal.RotateAngle;
						if (newRotateAngle > 0 && newRotateAngle < 90)
							cameraConfigInternal.DeviationAngle = newRotateAngle;
					}
					break;
				// Only the marker moves, but the unchanged rectangle still passes through the
				// limits below and is written back.
				case MouseAction.MoveMinMaxPlate:
					offsetX = currentPoint.X - _minMaxPlateCenter.X;
					offsetY = currentPoint.Y - _minMaxPlateCenter.Y;
					_minMaxPlateCenter.Offset(offsetX, offsetY);
					break;
			}

            // the rectangle is allowed to be set outside an actual image so workaround it
			if (scanRectangle.Width < 40)
				scanRectangle.Width = 40;
			if (scanRectangle.X + scanRectangle.Width > imageWidth) //clip inside image
				scanRectangle.Width = imageWidth - scanRectangle.X;
			// The 40-unit minimum is applied before the clip, so the clip wins at the image edge.
			// X 620 and width 10 in a 640-wide image become width 40, then 20.
			if (scanRectangle.Height < 40)
				scanRectangle.Height = 40;
			if (scanRectangle.Y + scanRectangle.Height > imageHeight) //clip inside image
				scanRectangle.Height = imageHeight - scanRectangle.Y;
			// Always written back, so any drag, even a rotation, turns an unset scan rectangle
			// into an explicit one.
			cameraConfigInternal.ScanRectangle = scanRectangle;

			// Repaints the grid and the overlay. The outlines are dropped because they were found
			// with the old geometry.
			propertyGrid.Invalidate(true);
			_archiveVideo.Invalidate(true);
			_platePolygons.Clear();
		}
		#endregion
	}
}
