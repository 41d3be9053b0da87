/*
 * Turns one camera's compressed video into live display frames and licence plate recognition
 * results. EnqueueSample queues raw samples only while something needs frames, meaning registered
 * screens or enabled recognition. A decoding thread runs while a camera is connected and such a
 * client exists. It decodes samples to YV12, injects them into the screens and passes frames
 * spaced by an adjustable frame-rate limit to a recognition thread. That thread stores each frame
 * in a 100-slot buffer, feeds it to the ANPR engine with its slot index and queues the plates
 * found. A single thread-pool worker filters those plates, builds RecognitionEntry objects and
 * frees each frame once no queued plate refers to it.
 */
using System;
using LocalHelpers;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Diagnostics;
using DORTENOR.DVRLPR.Properties;
using DTKANPRLib;
using System.Collections;
using DVRClientKitModule;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace DORTENOR.DVRLPR
{
	[Serializable]
	public partial class DVRCameraEngine : IDisposable
	{
		/// <summary>
		/// Capacity of the recognition frame buffer: slot indices handed to the engine run from 0
		/// to 99, and a frame arriving while all 100 slots are taken is dropped.
		/// </summary>
		private const int RecognitionBufSize = 100;
		private const int MaxAllowedFrameAgeMs = 60000;
		/// <summary>
		/// Passed as the constructor argument of both sample queues.
		/// </summary>
		private const int FramesToKeepAfterKeyFrame = 10;

		//////////////////////////////////////////////////////////////////////

		public readonly DVRCameraConfig Config;
		/// <summary>
		/// Its Title becomes the ServerName of every RecognitionEntry.
		/// </summary>
		public readonly DVRServerWrapper ServerWrapper;
		/// <summary>
		/// Set and cleared under _decodingThreadLock by OnConnected and OnDisconnected; the
		/// decoding thread is only started while this is non-null.
		/// </summary>
		public ICkMediaDevice Camera;
		public object  Tag;

		/// <summary>
		/// Not invoked here directly: ProcessPlate builds an entry only when this has subscribers
		/// and hands the handler with the entry to the shared RecognitionEntryFilter.
		/// </summary>
		public event PlateDetectedEventHandler PlateDetected;

		/// <summary>
		/// Updated from every sample given to EnqueueSample, including samples that are then
		/// discarded.
		/// </summary>
		public int LastFrameWidth { get; private set; }
		public int LastFrameHeight { get; private set; }
		
		//////////////////////////////////////////////////////////////////////

		private int _recognitionCameraFpsLimit = 5;
		/// <summary>
		/// Added to the limit when spacing recognition frames, moved by half the gap between
		/// measured and target fps. Example: limit 5, measured 3.0 gives +1.0, so frames are sent
		/// at least 1000/6 ≈ 167 ms apart.
		/// </summary>
		private float _recognitionCameraFpsLimitAdjustment;
		/// <summary>
		/// Set by the recognition thread after each new fps measurement and cleared by the decoding
		/// thread when it applies a correction, so each measurement drives at most one correction.
		/// </summary>
		private bool _recognitionCameraFpsLimitAdjustmentChangeEnabled;

		/// <summary>
		/// Raw samples waiting for the decoding thread.
		/// </summary>
		private readonly SampleQueue _sampleQueue = new SampleQueue(FramesToKeepAfterKeyFrame);

		private bool _disposed;

		private readonly object _decodingThreadLock = new object();
		/// <summary>
		/// One client for all screens together plus one while recognition is enabled; read and
		/// written under _decodingThreadLock except the unlocked reads in EnqueueSample and
		/// GetDebugInfo.
		/// </summary>
		private int _decodingClients;
		private Thread _decodingThread;
		/// <summary>
		/// Setting it makes the decoding thread's WaitAny return 0 and leave its loop; being
		/// auto-reset, that wait consumes it, so a later thread starts unsignalled.
		/// </summary>
		private readonly AutoResetEvent _stopDecodingThread = new AutoResetEvent(false);

		/// <summary>
		/// Injection of a frame happens under _liveVideoControlsLock, so registering or removing a
		/// screen waits for the current frame's injection to finish.
		/// </summary>
		private readonly List<LiveVideoControl> _liveVideoControls = new List<LiveVideoControl>();
		private readonly object _liveVideoControlsLock = new object();

		//////////////////////////////////////////////////////////////////////

		private readonly ICkSample _recognitionJpegFrame = new CCkVideoSample();
		private readonly ICkVideoDecoder _recognitionDecoder = new CCkVideoDecoder();
		/// <summary>
		/// Created and released by the recognition thread; it is null outside that thread's life,
		/// and the decoding thread queues recognition frames only while it is non-null.
		/// </summary>
		private ANPREngine _recognitionEngine;

		private int _recognitionBufCount;
		/// <summary>
		/// Slot where the next search for a free slot begins.
		/// </summary>
		private int _recognitionBufIndex;
		/// <summary>
		/// A slot stays filled from the moment its frame is handed to the engine until it is
		/// deleted after no queued plate refers to it; the slot index is the custom data the engine
		/// reports with plates.
		/// </summary>
		private readonly FrameInfo[] _recognitionBuf = new FrameInfo[RecognitionBufSize];
		/// <summary>
		/// Indices the engine reported as plate-free during the current ReadFromBuffer call; only
		/// the recognition thread touches it, and it is emptied after each frame.
		/// </summary>
		private readonly List<long> _recognitionBufDeleteIndexes = new List<long>();
		private readonly object _recognitionBufLock = new object();

		/// <summary>
		/// Decoded frames chosen for recognition, passed from the decoding thread to the
		/// recognition thread, which then owns them.
		/// </summary>
		private readonly SampleQueue _recognitionSampleQueue = new SampleQueue(FramesToKeepAfterKeyFrame);

		/// <summary>
		/// Number of ProcessPlate workers inside their body; a worker that raises it above 1
		/// returns without doing anything.
		/// </summary>
		private int _processFramePlatesThreads;
		private Thread _recognitionThread;
		/// <summary>
		/// Manual reset: it stays set after a stop until StartRecognitionThread resets it.
		/// </summary>
		private readonly ManualResetEvent _stopRecognitionThread = new ManualResetEvent(false);

		/// <summary>
		/// Started after the first real detection when SimulateAfterFirstRecognition is on; while
		/// it runs, frames go to SimulateDetectedPlate instead of the engine.
		/// </summary>
		private readonly Stopwatch _plateSimulationStopwatch = new Stopwatch();
		private PlateCollection _recognitionEnginePlates;
		/// <summary>
		/// A plate stays at the head while ProcessPlate handles it, so FramePlatesPending still
		/// counts it until it is dequeued.
		/// </summary>
		private readonly Queue<PlateInternal> _plateQueue = new Queue<PlateInternal>();
		private readonly object _plateQueueLock = new object();
		/// <summary>
		/// True from queuing a worker until that worker ends; changed only under _plateQueueLock,
		/// so at most one worker is queued at a time.
		/// </summary>
		private bool _processingPlate;

		public event EventHandler RecognitionEnabledChanged;
		/// <summary>
		/// Follows Config.RecognitionEnabled only when EnsureRecognition is called.
		/// </summary>
		public bool RecognitionEnabled { get; private set; }
		
		private readonly Stopwatch _recognitionFpsTimer = new Stopwatch();
		/// <summary>
		/// Recognition frames per second, measured over windows of at least 1000 ms; 7 frames in
		/// 1400 ms give 5.0.
		/// </summary>
		private float _recognitionFps;
		private int _recognitionFpsRounded;
		private int _recognitionFpsCounter;
		/// <summary>
		/// Milliseconds from storing the frame in the buffer to the end of the engine read.
		/// </summary>
		private int _recognitionEngineFrameDelay;
		private int _recognitionEngineReadFrameDuration;
		/// <summary>
		/// Milliseconds from storing the frame to converting the plate, for the last plate
		/// processed.
		/// </summary>
		private int _totalRecognitionDurationMs;
		
		//////////////////////////////////////////////////////////////////////

		public DVRCameraEngine(DVRServerWrapper serverWrapper, DVRCameraConfig config)
		{
			this.ServerWrapper = serverWrapper;
			this.Config = config;
		}

		//////////////////////////////////////////////////////////////////////

		public string CameraTitle { get; private set; }

		/// <summary>
		/// Holding the lock, setting the camera lets EnsureDecodingThread start decoding and live
		/// view at once if a client already waits.
		/// </summary>
		public void OnConnected(ICkMediaDevice camera)
		{
			lock (_decodingThreadLock)
			{
				this.Camera = camera;
				EnsureDecodingThread();
				CameraTitle = camera.Title;
			}
		}

		/// <summary>
		/// With Camera cleared, EnsureDecodingThread stops and joins any running decoding thread
		/// while the lock is held.
		/// </summary>
		public void OnDisconnected()
		{
			lock (_decodingThreadLock)
			{
				this.Camera = null;
				EnsureDecodingThread();
			}
		}

		/// <summary>
		/// Only the first screen adds a decoding client, so all screens together count as one; the
		/// counter change happens after the list lock is released.
		/// </summary>
		public void RegisterScreen(LiveVideoControl liveVideoControl)
		{
			if (liveVideoControl == null)
				throw new ArgumentNullException();
			bool increase;
			lock (_liveVideoControlsLock)
			{
				_liveVideoControls.Add(liveVideoControl);
				increase = _liveVideoControls.Count == 1;
			}
			if (increase)
				IncreaseDecodingClients();
		}

		/// <summary>
		/// The decoding client is removed when the list becomes empty.
		/// </summary>
		public void UnregisterScreen(LiveVideoControl liveVideoControl)
		{
			bool decrease;
			lock (_liveVideoControlsLock)
			{
				_liveVideoControls.Remove(liveVideoControl);
				decrease = _liveVideoControls.Count == 0;
			}
			if (decrease)
				DecreaseDecodingClients();
		}

		/// <summary>
		/// Changes the state only when it differs from the configuration, so repeated calls add or
		/// remove at most one client; the recognition thread itself is started or stopped by the
		/// decoding thread on its next decoded frame.
		/// </summary>
		public void EnsureRecognition()
		{
			if (Config.RecognitionEnabled == RecognitionEnabled)
				return;
			RecognitionEnabled = !RecognitionEnabled;
			if (RecognitionEnabled)
				IncreaseDecodingClients();
			else
				DecreaseDecodingClients();
			if (RecognitionEnabledChanged != null)
				RecognitionEnabledChanged(this, null);

		}

		/// <summary>
		/// The casts require video samples; samples are cleared instead of queued when no client
		/// needs them.
		/// </summary>
		public void EnqueueSample(ICkSample frame)
		{
			LastFrameWidth = (int)((ICkVideoSample)frame).Width;
			LastFrameHeight = (int)((ICkVideoSample)frame).Height;
			if (_decodingClients > 0)
				_sampleQueue.Enqueue(frame);
			else
				_sampleQueue.Clear();
		}

		/// <summary>
		/// Returns an empty string when there are no decoding clients; counters are read without
		/// locks, and an exception is logged while the text built so far is returned.
		/// </summary>
		public string GetDebugInfo()
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				if (_decodingClients > 0)
				{
					sb.Append(Config.CameraTitle);
					sb.Append("\n");
					sb.AppendFormat("  sampleQueue.Count = {0}\n", _sampleQueue.Count);
					sb.AppendFormat("  sampleQueue.Lost = {0}\n", _sampleQueue.Lost);
					sb.AppendFormat("  recognitionSampleQueue.Count = {0}\n", _recognitionSampleQueue.Count);
					sb.AppendFormat("  recognitionSampleQueue.Lost = {0}\n", _recognitionSampleQueue.Lost);
					sb.AppendFormat("  recognitionBuf.Count = {0}\n", _recognitionBufCount);
					sb.AppendFormat("  recognitionFps = {0:0.00}\n", _recognitionFps);
					sb.AppendFormat("  recognitionCameraFpsLimit = {0}\n", _recognitionCameraFpsLimit);
					sb.AppendFormat("  recognitionCameraFpsLimitAdjustment = {0:0.00}\n", _recognitionCameraFpsLimitAdjustment);
					sb.AppendFormat("  platesQueue.Count = {0}\n", _plateQueue.Count);
					sb.AppendFormat("  recognitionEngineFrameDelay = {0} ms\n", _recognitionEngineFrameDelay);
					sb.AppendFormat("  recognitionEngineReadFrameDuration = {0} ms\n", _recognitionEngineReadFrameDuration);
					sb.AppendFormat("  totalRecognitionDuration = {0} ms\n", _totalRecognitionDurationMs);
					sb.Append("\n");
				}
			}
			catch (Exception ex)
			{
				Log.Warning(this, ex.ToString());
			}
			return sb.ToString();
		}


		/// <summary>
		/// A repeated call only logs a warning. OnDisconnected joins the decoding thread, whose
		/// cleanup stops and joins the recognition thread, before the COM objects they share are
		/// released.
		/// </summary>
		public void Dispose()
		{
			if (_disposed)
			{
				Log.Warning(this, "Already disposed");
			}
			else
			{
				_disposed = true;
				OnDisconnected();
				MiscFuncs.ReleaseComObject(_recognitionJpegFrame);
				MiscFuncs.ReleaseComObject(_recognitionDecoder);
			}
		}
		
		/// <summary>
		/// Counter and thread changes share _decodingThreadLock with OnConnected and
		/// OnDisconnected.
		/// </summary>
		private void IncreaseDecodingClients()
		{
			lock (_decodingThreadLock)
			{
				_decodingClients++;
				EnsureDecodingThread();
			}
		}

		private void DecreaseDecodingClients()
		{
			lock (_decodingThreadLock)
			{
				_decodingClients--;
				EnsureDecodingThread();
			}
		}

		/// <summary>
		/// Starts a thread when none exists, a camera is set and clients exist, and stops it when
		/// one exists and clients or camera are gone. The stop joins while the caller holds
		/// _decodingThreadLock, so the caller returns only after decoding cleanup, including the
		/// recognition thread's stop, is done.
		/// </summary>
		private void EnsureDecodingThread()
		{
			if (_decodingThread == null && Camera != null && _decodingClients > 0)
			{
				if (_decodingThread != null)
					Log.Warning(this, "_decodingThread != null");
				_decodingThread = new Thread(DecodingThreadProc) { Name = "Decoding", IsBackground = true };
				_decodingThread.Start();
				Camera.StartLiveView();
			}
			else if (_decodingThread != null && (_decodingClients == 0 || Camera == null))
			{
				if (Camera != null)
					Camera.StopLiveView();
				_stopDecodingThread.Set();
				_decodingThread.Join();
				_decodingThread = null;
			}
		}

		/// <summary>
		/// Engine callback checked to run on the recognition thread, because
		/// _recognitionBufDeleteIndexes has no lock. A frame reported without plates is marked for
		/// deletion after the current read; a later report with plates for the same index removes
		/// the mark.
		/// </summary>
		private void RecognitionEngineFrameProcessingCompleted(long frameIndex, bool plateDetected)
		{
			Log.Trace(this, string.Format("frameIndex={0}, plateDetected={1}", frameIndex, plateDetected));
			if (Thread.CurrentThread != _recognitionThread)
			{
				Log.Error(this, "Invalid FrameProcessingCompleted thread");
			}
			else
			{
				if (!plateDetected)
				{
					if (!_recognitionBufDeleteIndexes.Contains(frameIndex))
					{
						Log.Trace(this, "Frame marked for deletion");
						_recognitionBufDeleteIndexes.Add(frameIndex);
					}
					else
						Log.Warning(this, "Frame already marked for deletion");
				}
				else
				{
					if (_recognitionBufDeleteIndexes.Contains(frameIndex))
					{
						Log.Trace(this, "Undo frame marking for deletion");
						_recognitionBufDeleteIndexes.Remove(frameIndex);
					}
				}
			}
		}

		/// <summary>
		/// Copies each engine plate into a PlateInternal, using customData as the buffer slot and
		/// stamping the current tick. Plates whose slot is empty are skipped and not released;
		/// copied plates are released at once.
		/// </summary>
		private void PreprocessDetectedPlates()
		{
			if (AppSettings.Default.SimulateAfterFirstRecognition)
				_plateSimulationStopwatch.Start();
			List<PlateInternal> plates = new List<PlateInternal>(_recognitionEnginePlates.Count);
			for (int i = 0; i < _recognitionEnginePlates.Count; i++)
			{
				Plate p = _recognitionEnginePlates[i];
				if (_recognitionBuf[p.customData] == null)
				{
					Log.Warning(this,
						string.Format("Plate={0} is ignored because frame info missing in buffer at index={1}",
							p.Text, p.customData));
				}
				else
				{
					Log.Debug(this, "Plate: " + p.Text);
					plates.Add(new PlateInternal()
							   {
								   Text = p.Text,
								   CountryCode = p.countryCode,
								   CountryStateCodes = p.State,
								   ConfidenceLevel = p.ConfidenceLevel,
								   Corner1X = p.Corner1X,
								   Corner1Y = p.Corner1Y,
								   Corner2X = p.Corner2X,
								   Corner2Y = p.Corner2Y,
								   Corner3X = p.Corner3X,
								   Corner3Y = p.Corner3Y,
								   Corner4X = p.Corner4X,
								   Corner4Y = p.Corner4Y,
								   TrendX = p.TrendX,
								   TrendY = p.TrendY,
								   FrameIndex = p.customData,
								   RecognitionTickTime = MiscFuncs.GetCurrentTickTime()
							   });
					MiscFuncs.ReleaseComObject(p);
				}
			}
			AddToPlateQueue(plates);
		}

		/// <summary>
		/// Creates frameIndex % 4 fake plates: index 6 gives TEST0 and TEST1, index 4 gives none.
		/// RecognitionTickTime is left at 0.
		/// </summary>
		private void SimulateDetectedPlate(int frameIndex)
		{
			if (_recognitionBuf[frameIndex] == null)
			{
				Log.Warning(this,
					string.Format("Frame missing at index=" + frameIndex));
			}
			else
			{
				List<PlateInternal> plates = new List<PlateInternal>();
				for (int i = 0; i < frameIndex % 4; i++)
					plates.Add(new PlateInternal()
							   {
								   Text = "TEST" + i,
								   CountryCode = "",
								   CountryStateCodes = "",
								   ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent,
								   Corner1X = 0,
								   Corner1Y = 0,
								   Corner2X = RecognitionBufSize,
								   Corner2Y = 0,
								   Corner3X = RecognitionBufSize,
								   Corner3Y = RecognitionBufSize,
								   Corner4X = 0,
								   Corner4Y = RecognitionBufSize,
								   FrameIndex = frameIndex
							   });
				if (plates.Count > 0)
					Log.Debug(this, "Plate: " + plates[0].Text);
				AddToPlateQueue(plates);
			}
		}

		/// <summary>
		/// An empty list starts no worker; otherwise a worker is queued only if none is pending,
		/// with the flag set under the same lock as the enqueue.
		/// </summary>
		private void AddToPlateQueue(List<PlateInternal> plates)
		{
			if (plates.Count == 0)
				return;
			lock (_plateQueueLock)
			{
				foreach (PlateInternal plate in plates)
					_plateQueue.Enqueue(plate);
				if (!_processingPlate)
				{
					ThreadPool.QueueUserWorkItem(ProcessPlate);
					_processingPlate = true;
				}
			}
		}

		/// <summary>
		/// Handles queued plates in order until the queue is empty. Each plate is peeked, not
		/// removed, so its frame counts as pending until a decision is made. The inner loop runs
		/// once: each outcome leaves it by break.
		/// </summary>
		private void ProcessPlate(object unused)
		{
			// Guard against a second concurrent worker; the counter is always decremented when the
			// worker ends.
			if (Interlocked.Increment(ref _processFramePlatesThreads) > 1)
			{
				Log.Warning(this, "Invoked on another thread");
			}
			else
			{
				PlateInternal plate = null;
				bool released = false;
				try
				{
					for (; ; ) // processing loop
					{
						lock (_plateQueueLock)
						{
							// The worker starts only after plates were queued and ends when the
							// queue is empty, so a head plate is expected here; Peek throws on an
							// empty queue, which the catch below logs.
							plate = _plateQueue.Peek();
						}

						Log.Trace(this, string.Format("Processing frameIndex={0}, Plate={1}", plate.FrameIndex, plate.Text));
						FrameInfo frameInfo = _recognitionBuf[plate.FrameIndex];
						for (; ; )
						{
							if (frameInfo == null)
							{
								Log.Warning(this, string.Format("Frame missed at processing. Plate={0} ignored because time unknown.", plate.Text));
								Dequeue(plate);
								break;
							}
							// Example: frame stored at tick 1000 and plate converted at tick 1350
							// give 350.
							_totalRecognitionDurationMs = MiscFuncs.GetIntervalMs(frameInfo.TickTime, plate.RecognitionTickTime);
							// CL_Unknown is always rejected; other levels are mapped through
							// GetConfidenceLevel and compared with the configured minimum.
							if (plate.ConfidenceLevel == ConfidenceLevelEnum.CL_Unknown ||
								DVRCameraConfig.GetConfidenceLevel(plate.ConfidenceLevel) < Config.MinConfidenceLevel)
							{
								Log.Debug(this, string.Format("Plate={0} ignored due to low confidence level ({1})",
									plate.Text, plate.ConfidenceLevel));
								Dequeue(plate);
								TryDeleteFrame(plate.FrameIndex);
								break;
							}
							// The country filter applies only when enabled and the list is
							// non-empty.
							if (Config.CountryCodeAsFilter && Config.CountryCodeList.Count > 0 &&
								!Config.CountryCodeList.Contains(plate.CountryCode))
							{
								Log.Debug(this, string.Format("Plate={0} ignored due to non-matching country code ({1})",
									plate.Text, plate.CountryCode));
								Dequeue(plate);
								TryDeleteFrame(plate.FrameIndex);
								break;
							}
							// Applied only for a non-empty pattern; IsMatch succeeds on a match
							// anywhere in the text unless the pattern is anchored.
							if (Config.ReFilter != null && Config.ReFilter.Length > 0 && !Regex.IsMatch(plate.Text, Config.ReFilter))
							{
								Log.Warning(this, string.Format("Plate={0} ignored due to non-matching regex filter ({1})",
									plate.Text, plate.CountryCode));
								Dequeue(plate);
								TryDeleteFrame(plate.FrameIndex);
								break;
							}

							byte[] jpgBytes = null;
							// A failed JPEG encoding is logged and the entry is sent without an
							// image.
							if (Config.SaveImage && frameInfo.Frame != null)
							{
								try
								{
									_recognitionDecoder.Encode(CKMEDIATYPE.CKMEDIATYPE_JPEG, frameInfo.Frame, _recognitionJpegFrame);
									jpgBytes = new byte[_recognitionJpegFrame.Size];
									Marshal.Copy(_recognitionJpegFrame.Data, jpgBytes, 0, jpgBytes.Length);
								}
								catch (Exception ex)
								{
									Log.Error(this, ex);
									jpgBytes = null;
								}
							}

							// Removed before the frame is freed below, so FramePlatesPending no
							// longer counts this plate.
							Dequeue(plate);
							RecognitionEntry recognitionEntry = new RecognitionEntry()
													{
														ServerName = ServerWrapper.Title,
														CameraName = Config.CameraTitle,
														FromTime = frameInfo.Time,
														ToTime = frameInfo.Time,
														PlateNumber = plate.Text,
														ConfidenceLevel = plate.ConfidenceLevel,
														CountryCode = plate.CountryCode,
														CountryStateCodes = plate.CountryStateCodes,
														FrameTime = frameInfo.Time,
														Corner1X = plate.Corner1X,
														Corner1Y = plate.Corner1Y,
														Corner2X = plate.Corner2X,
														Corner2Y = plate.Corner2Y,
														Corner3X = plate.Corner3X,
														Corner3Y = plate.Corner3Y,
														Corner4X = plate.Corner4X,
														Corner4Y = plate.Corner4Y,
														TrendX = plate.TrendX,
														TrendY = plate.TrendY,
														Direction = 0,
														Frame = jpgBytes,
														NormalizedPlateNumber = MiscFuncs.NormalizePlateNumber(plate.Text),
														RecognitionStartedTickTime = frameInfo.TickTime,
														RecognitionFinishedTickTime = plate.RecognitionTickTime
													};
							if (PlateDetected != null)
							{
								Static<RecognitionEntryFilter>.Value.Add(Config, recognitionEntry, PlateDetected);
							}

							// The frame is freed only if no other queued plate refers to it, so
							// the last plate of a frame releases it.
							TryDeleteFrame(plate.FrameIndex);
							break;
						}

						// go to next plate or end thread
						lock (_plateQueueLock)
						{
							// The empty check and clearing _processingPlate share the lock with
							// AddToPlateQueue, so a plate added now either is seen here or starts
							// a new worker. The counter is released first, so that worker is not
							// rejected.
							if (_plateQueue.Count == 0)
							{
								Interlocked.Decrement(ref _processFramePlatesThreads);
								released = true;
								_processingPlate = false;
								break;
							}
						}
					} // processing loop
				}
				catch (Exception ex)
				{
					Log.Error(this, Resources.MsgCaptionApplicationError, ex);
					// Drops the failed plate if it is still at the head, so a later worker does
					// not handle it again.
					lock (_plateQueueLock)
					{
						if (_plateQueue.Count > 0 && plate == _plateQueue.Peek())
							_plateQueue.Dequeue();
					}
				}
				finally
				{
					// The normal exit already released the counter; this covers exits by
					// exception.
					if (!released)
					{
						Interlocked.Decrement(ref _processFramePlatesThreads);
						// Cleared only after the counter is released, under the queue lock, so a
						// worker started by AddToPlateQueue afterwards is not rejected.
						lock (_plateQueueLock)
						{
							_processingPlate = false;
						}
					}
					Log.Trace(this, string.Format("End"));
				}
			}
		}

		/// <summary>
		/// Throws if the queue is empty or its head is not the plate being handled; ProcessPlate's
		/// catch logs it.
		/// </summary>
		private void Dequeue(PlateInternal plate)
		{
			lock (_plateQueueLock)
			{
				if (_plateQueue.Count == 0)
					throw new ApplicationException("_plateQueue is empty");
				if (_plateQueue.Dequeue() != plate)
					throw new ApplicationException("_plateQueue.Dequeue != plate");
			}
		}

		/// <summary>
		/// Called inside _recognitionBufLock by TryDeleteFrame, so the locks are taken in the order
		/// buffer then plate queue.
		/// </summary>
		private bool FramePlatesPending(long frameIndex)
		{
			lock (_plateQueueLock)
			{
				return _plateQueue.Any(plate => plate.FrameIndex == frameIndex);
			}
		}

		/// <summary>
		/// Returns true only when it frees the slot; a frame with queued plates stays, and an empty
		/// slot logs a warning.
		/// </summary>
		private bool TryDeleteFrame(long frameIndex)
		{
			Log.Trace(this, "frameIndex=" + frameIndex);
			bool frameIsMissing = false;
			bool frameDeleted = false;
			lock (_recognitionBufLock)
			{
				if (!FramePlatesPending(frameIndex))
				{
					if (_recognitionBuf[frameIndex] != null)
					{
						DeleteFrameInRecognitionBuf(frameIndex);
						frameDeleted = true;
					}
					else
						frameIsMissing = true;
				}
			}
			if (frameIsMissing)
				Log.Warning(this, "Frame to delete is missing");
			else if (frameDeleted)
				Log.Trace(this, "Frame deleted");
			else
				Log.Trace(this, "Frame remains due pending plates");
			return frameDeleted;
		}

		/// <summary>
		/// Runs under a lock on Config. The engine Fps is set only at the first configuration.
		/// Character heights and the scan rectangle are rescaled from Config.FrameSize to the
		/// actual frame size when they differ; without a configured frame size the rectangle is
		/// fitted to the frame. Config.Changed is cleared at the end.
		/// </summary>
		private void UpdateEngineConfig(Size frameSize, bool initial)
		{
			lock (Config)
			{
				Log.Debug(this, "Begin");
				if (_recognitionCameraFpsLimit != Config.CameraFpsLimit)
				{
					_recognitionCameraFpsLimit = Config.CameraFpsLimit;
					_recognitionCameraFpsLimitAdjustment = 0.0f;
				}
				if (initial)
					_recognitionEngine.Fps = Config.CameraFpsLimit;
				_recognitionEngine.PlatePresenceTime = Config.GetPlatePresenceTimeForEngine();
				_recognitionEngine.ContrastLevel = Config.RawContrastLevel;
				_recognitionEngine.HistogramEqualization = Config.HistogramEqualization;
				if (Config.FrameSize != null && Config.FrameSize != frameSize)
				{
					_recognitionEngine.MaxCharHeight = GraphicFuncs.ResizeHeight(Config.MaxCharHeight, Config.FrameSize.Value, frameSize);
					_recognitionEngine.MinCharHeight = GraphicFuncs.ResizeHeight(Config.MinCharHeight, Config.FrameSize.Value, frameSize);
				}
				else
				{
					_recognitionEngine.MaxCharHeight = Config.MaxCharHeight;
					_recognitionEngine.MinCharHeight = Config.MinCharHeight;
				}
				_recognitionEngine.MotionDetectionTriggering = Config.MotionDetectionTriggering;
				_recognitionEngine.PlateColorSchema = Config.RawPlateColorSchema;
				_recognitionEngine.PreciseMode = Config.RawPreciseMode;
				_recognitionEngine.RotateAngle = Config.RotateAngle;
				_recognitionEngine.DeviationAngle = Config.DeviationAngle;
				_recognitionEngine.SetCountryCode(Config.CountryCode);
				foreach (var kvp in Config.XOptionList)
					_recognitionEngine.SetXOption(kvp.Key, kvp.Value);
				if (Config.ScanRectangle != null)
				{
					Rectangle scanRectangle = Config.ScanRectangle.Value;
					if (Config.FrameSize != null)
					{
						if (Config.FrameSize != frameSize)
							scanRectangle = GraphicFuncs.ResizeRectange(scanRectangle, Config.FrameSize.Value, frameSize);
					}
					else
						scanRectangle = GraphicFuncs.FitRectange(scanRectangle, frameSize);
					_recognitionEngine.SetScanRectangle(scanRectangle.Left, scanRectangle.Top, scanRectangle.Right, scanRectangle.Bottom);
				}
				else
					_recognitionEngine.SetScanRectangle(0, 0, frameSize.Width, frameSize.Height);
				Config.Changed = false;
			}
			Log.Debug(this, "End");
		}

		/// <summary>
		/// MPEG-4 and H.264 frames are always decoded, since these codecs predict frames from
		/// earlier ones.
		/// </summary>
		private static bool CanSkipFramesDecoding(CKMEDIATYPE mediaType)
		{
			return mediaType != CKMEDIATYPE.CKMEDIATYPE_MPEG4 && mediaType != CKMEDIATYPE.CKMEDIATYPE_H264;
		}


		private void DecodingThreadProc()
		{
			Log.Debug(this, "Decoding thread started");
			ICkVideoDecoder decoder = null;
			try
			{
				MiscFuncs.SetAppCultureForCurrentThread();
				decoder = new CCkVideoDecoder();
				// WaitAny returns the lowest signalled index, so a stop request wins over waiting
				// data and ends the loop.
				WaitHandle[] waitHandles = { _stopDecodingThread, _sampleQueue.DataAvailable };
				DateTime lastTime = DateTime.MinValue;

				while (WaitHandle.WaitAny(waitHandles) != 0)
				{
					try
					{
						ICkSample sample = _sampleQueue.Dequeue();
						
						// Example: limit 5, measured 3.4 (rounded 3) gives an adjustment of +0.8.
						// It is raised only while below the limit and lowered only while positive.
						if (_recognitionCameraFpsLimitAdjustmentChangeEnabled &&
							_recognitionFps > 0.0f)
						{
							if (_recognitionFpsRounded < _recognitionCameraFpsLimit &&
								_recognitionCameraFpsLimitAdjustment < _recognitionCameraFpsLimit)
							{
								_recognitionCameraFpsLimitAdjustment += (_recognitionCameraFpsLimit - _recognitionFps)/2.0f;
								_recognitionCameraFpsLimitAdjustmentChangeEnabled = false;
							}
							else if (_recognitionFpsRounded > _recognitionCameraFpsLimit &&
								_recognitionCameraFpsLimitAdjustment > 0.0f)
							{
								_recognitionCameraFpsLimitAdjustment -= (_recognitionFps - _recognitionCameraFpsLimit)/2.0f;
								_recognitionCameraFpsLimitAdjustmentChangeEnabled = false;
							}
						}

						// lastTime starts at DateTime.MinValue, so the first frame qualifies; with
						// limit 5 and adjustment 0 later frames must be at least 200 ms after the
						// last one sent.
						bool doRecognition = RecognitionEnabled &&
							(sample.Time - lastTime).TotalMilliseconds >= 1000.0 / (_recognitionCameraFpsLimit + _recognitionCameraFpsLimitAdjustment);
						// A frame needed by neither screens nor recognition is released undecoded.
						if (CanSkipFramesDecoding(sample.MediaType) && _liveVideoControls.Count == 0 && !doRecognition)
						{
							Log.Trace(this, "Frame decoding skipped");
							MiscFuncs.ReleaseComObject(sample, true);
							continue;
						}

						ICkSample decodedFrame = new CCkVideoSample();
						try
						{
							Stopwatch sw = new Stopwatch();
							sw.Start();
							// The compressed sample is released in the finally block whether
							// decoding succeeds or fails.
							decoder.Decode(CKMEDIATYPE.CKMEDIATYPE_YV12, sample, decodedFrame);
							if (decodedFrame.Time != sample.Time)
								Log.Warning(this, "decodedFrame.Time != sample.Time");
							sw.Stop();
							Log.Trace(this, string.Format("Decode duration: {0:0.0}ms", sw.Elapsed.TotalMilliseconds));
						}
						catch (Exception ex)
						{
							Log.Warning(this, "Sample decoding failed: " + ex);
							MiscFuncs.FinalReleaseComObject(decodedFrame);
							continue;
						}
						finally
						{
							MiscFuncs.FinalReleaseComObject(sample);
						}
						if (decodedFrame.Size == 0)
						{
							Log.Warning(this, "Decoded frame is empty");
							MiscFuncs.FinalReleaseComObject(decodedFrame);
							continue;
						}

						lock (_liveVideoControlsLock)
						{
							if (_liveVideoControls.Count > 0)
							{
								Stopwatch sw = new Stopwatch();
								sw.Start();
								foreach (LiveVideoControl c in _liveVideoControls)
									c.InjectFrame(decodedFrame);
								sw.Stop();
								Log.Trace(this, string.Format("Inject duration: {0:0.0}ms", sw.Elapsed.TotalMilliseconds));
							}
						}

						// if recognition mode turned on start/stop recognition thread
						if (RecognitionEnabled && (_recognitionThread == null || !_recognitionThread.IsAlive))
						{
							StartRecognitionThread();
						}
						else if (!RecognitionEnabled && _recognitionThread != null && _recognitionThread.IsAlive)
						{
							StopRecognitionThread();
						}

						// do recognition
						if (doRecognition && _recognitionEngine != null)
						{
							lastTime = decodedFrame.Time;
							_recognitionSampleQueue.Enqueue(decodedFrame);
						}
						else
                			MiscFuncs.FinalReleaseComObject(decodedFrame);
					}
					catch (Exception ex)
					{
						Log.Error(this, ex);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, ex);
			}
			finally
			{
				try
				{
					// clear all types of buffers
					_sampleQueue.Clear();
					// Stopping the decoding thread always stops and joins the recognition thread.
					if (_recognitionThread != null)
					{
						StopRecognitionThread();
						_recognitionThread.Join();
						_recognitionThread = null;
					}
					MiscFuncs.ReleaseComObject(decoder);
				}
				catch (Exception ex)
				{
					Log.Error(this, "Cleanup error", ex);
				}
			}
			Log.Debug(this, "Decoding thread stopped");
		}

		/// <summary>
		/// Runs the recognition engine over the decoded frames: each frame goes into the ring
		/// buffer under a free index, which the engine gets as its custom data, and the plates
		/// the engine reads from it are queued for ProcessPlate. Frames without plates are freed
		/// after each read. Ends when _stopRecognitionThread is set or the engine fails.
		/// </summary>
		private void RecognitionThreadProc()
		{
			Log.Debug(this, "Recognition thread started");
			_IANPREngineEvents_EventProvider engineEvents = null;
			try
			{
				MiscFuncs.SetAppCultureForCurrentThread();
				// The engine is created on this thread, and
				// RecognitionEngineFrameProcessingCompleted accepts callbacks only from it.
				_recognitionEngine = RecognitionEngineHelpers.CreateRecognitionEngine();
				_recognitionEngine.Init(true);
				_recognitionEnginePlates = _recognitionEngine.Plates;
				engineEvents = new _IANPREngineEvents_EventProvider(_recognitionEngine);
				engineEvents.add_FrameProcessingCompleted(RecognitionEngineFrameProcessingCompleted);
				bool configured = false;
				_recognitionFpsTimer.Restart();
				WaitHandle[] waitHandles = { _stopRecognitionThread, _recognitionSampleQueue.DataAvailable };
				while (WaitHandle.WaitAny(waitHandles) != 0)
				{
					ICkSample frame = _recognitionSampleQueue.Dequeue();
					var frameSize = new Size((int)((ICkVideoSample)frame).Width, (int)((ICkVideoSample)frame).Height);
					// Checked on every frame, so configuration changes apply from the next frame,
					// with its actual size.
					if (!configured || Config.Changed)
					{
						UpdateEngineConfig(frameSize, !configured);
						configured = true;
					}

					long frameIndex;
					int tickTime = MiscFuncs.GetCurrentTickTime();
					// Example: index at 98, slots 98 and 99 full, slot 0 free: the probe passes 98
					// and 99, stores the frame in 0 and leaves the index at 1. The count check
					// ensures a free slot exists, so the probe ends.
					lock (_recognitionBufLock)
					{
						if (_recognitionBufCount >= RecognitionBufSize)
						{
							Log.Warning(this, "Recognition buffer is full, frame dropped");
							MiscFuncs.FinalReleaseComObject(frame);
							// A dropped frame is not counted for fps.
							continue;
						}
						while (_recognitionBuf[_recognitionBufIndex] != null)
							_recognitionBufIndex = (_recognitionBufIndex + 1) % RecognitionBufSize;
						frameIndex = _recognitionBufIndex;
						_recognitionBuf[frameIndex] = new FrameInfo { Time = frame.Time.ToLocalTime(), Frame = frame, TickTime = tickTime };
						_recognitionBufCount++;
						_recognitionBufIndex = (_recognitionBufIndex + 1) % RecognitionBufSize;
					}

					if (_plateSimulationStopwatch.IsRunning)
						SimulateDetectedPlate((int)frameIndex);
					else
					{
						var sw = Stopwatch.StartNew();
						// The luma plane of the YV12 frame, rows bottom-up (negative stride).
						_recognitionEngine.ReadFromBuffer((long)frame.Data, frameSize.Width, frameSize.Height, -frameSize.Width, 8, frameIndex);
						sw.Stop();
						_recognitionEngineReadFrameDuration = (int)sw.ElapsedMilliseconds;
						// Includes any waiting for the buffer lock plus the engine read.
						_recognitionEngineFrameDelay = MiscFuncs.GetIntervalMs(tickTime, MiscFuncs.GetCurrentTickTime());
						if (_recognitionEnginePlates.Count > 0)
							PreprocessDetectedPlates();
					}

					// Frees the frames the engine reported without plates during this read.
					CleanupRecognitionBuf();
					_recognitionBufDeleteIndexes.Clear();

					_recognitionFpsCounter++;
					// Example: 12 frames after 2000 ms give 6.0 fps; the counter and timer then
					// restart.
					if (_recognitionFpsTimer.ElapsedMilliseconds >= 1000)
					{
						_recognitionFps = _recognitionFpsCounter * 1000.0f / _recognitionFpsTimer.ElapsedMilliseconds;
						_recognitionFpsRounded = (int)Math.Round(_recognitionFps);
						_recognitionFpsCounter = 0;
						_recognitionFpsTimer.Restart();
						_recognitionCameraFpsLimitAdjustmentChangeEnabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, RecognitionEngineHelpers.ConvertIfEngineException(ex));
			}
			finally
			{
				// The engine field is cleared before release, so the decoding thread stops
				// queueing recognition frames. Clearing the buffer also frees frames that queued
				// plates still refer to; ProcessPlate then logs them as missing.
				if (engineEvents != null)
					engineEvents.remove_FrameProcessingCompleted(RecognitionEngineFrameProcessingCompleted);
				var engine = _recognitionEngine;
				_recognitionEngine = null;
				if (engine != null)
					RecognitionEngineHelpers.ReleaseRecognitionEngine(ref engine);
				_recognitionSampleQueue.Clear();
				ClearRecognitionBuf();
			}
			Log.Debug(this, "Recognition thread stopped");
		}

		/// <summary>
		/// Resetting the event first keeps the new thread from stopping at once after an earlier
		/// stop.
		/// </summary>
		private void StartRecognitionThread()
		{
			if (_recognitionThread != null && _recognitionThread.IsAlive)
				throw new ApplicationException();
			_stopRecognitionThread.Reset();
			_recognitionThread = new Thread(RecognitionThreadProc) { Name = "Recognition", IsBackground = true };
			_recognitionThread.Start();
		}

		/// <summary>
		/// Only signals; callers that need the thread finished must Join it.
		/// </summary>
		private void StopRecognitionThread()
		{
			_stopRecognitionThread.Set();
		}

		/// <summary>
		/// Frees the marked slots under the buffer lock; warnings for slots already empty are
		/// logged after the lock is released.
		/// </summary>
		private void CleanupRecognitionBuf()
		{
			long index;
			foreach (long i in _recognitionBufDeleteIndexes)
			{
				index = i;
				Log.Trace(this, string.Format("Deleting frame with index={0}", index));
			}

			List<long> missedIndexes = new List<long>();
			lock (_recognitionBufLock)
			{
				foreach (long i in _recognitionBufDeleteIndexes)
				{
					index = i;
					if (_recognitionBuf[index] != null)
					{
						DeleteFrameInRecognitionBuf(index);
					}
					else
						missedIndexes.Add(index);
				}
			}
			foreach (long i in missedIndexes)
			{
				index = i;
				Log.Warning(this, string.Format("Frame with index={0} was missed", index));
			}
		}

		/// <summary>
		/// Callers hold _recognitionBufLock and pass an occupied slot; a count below zero throws.
		/// </summary>
		private void DeleteFrameInRecognitionBuf(long frameIndex)
		{
			FrameInfo frameInfo = _recognitionBuf[frameIndex];
			if (frameInfo.Frame != null)
				MiscFuncs.ReleaseComObject(frameInfo.Frame);
			_recognitionBuf[frameIndex] = null;
			_recognitionBufCount--;
			if (_recognitionBufCount < 0) 
				throw new ApplicationException("_recognitionBufCount = " + _recognitionBufCount);
		}

		/// <summary>
		/// Frees every occupied slot, whether or not plates are still queued for it.
		/// </summary>
		private void ClearRecognitionBuf()
		{
			Log.Debug(this, "Clearing recognition buf");
			lock (_recognitionBufLock)
			{
				for (int i = 0; i < _recognitionBuf.Length; i++)
				{
					if (_recognitionBuf[i] != null)
						DeleteFrameInRecognitionBuf(i);
				}
				if (_recognitionBufCount != 0)
					Log.Warning(this, "_recognitionBufCount is not zero: " + _recognitionBufCount);
			}
		}

		/// <summary>
		/// Time is the sample time in local time; TickTime is the tick at which the frame was
		/// stored in the buffer.
		/// </summary>
		private class FrameInfo
		{
			public DateTime Time;
			public ICkSample Frame;
			public int TickTime;
		}

		/// <summary>
		/// Plain copy of an engine plate plus its buffer slot, holding no COM reference, so the
		/// engine plate can be released at once.
		/// </summary>
		private class PlateInternal
		{
			public String Text;
			public string CountryCode;
			public string CountryStateCodes;
			public ConfidenceLevelEnum ConfidenceLevel;
			public int Corner1X;
			public int Corner1Y;
			public int Corner2X;
			public int Corner2Y;
			public int Corner3X;
			public int Corner3Y;
			public int Corner4X;
			public int Corner4Y;
			public int TrendX;
			public int TrendY;
			public long FrameIndex;
			public int RecognitionTickTime;
		}
	}
}
