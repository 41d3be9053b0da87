/*
 * Buffers samples between a producer calling Enqueue and a consumer that waits on DataAvailable
 * and then calls Dequeue, all under one lock. When a key frame arrives and the queue already holds
 * more than the configured count, only that many of the oldest samples are kept. The rest are
 * released and counted in Lost. DataAvailable stays signalled while samples are queued.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DORTENOR;
using DVRClientKitModule;

namespace DORTENOR.DVRLPR {
	// Key frame and N following frames is guaranteed when transferring from queue to sink
	public class SampleQueue {
		private readonly int _framesToKeepAfterKeyFrame; // Including key frame
		private readonly Queue<ICkSample> _queue = new Queue<ICkSample>();
		public bool SupressFramesLostWarning;

		public SampleQueue(int framesToKeepAfterKeyFrame) {
			_framesToKeepAfterKeyFrame = framesToKeepAfterKeyFrame;
		}

		private readonly ManualResetEvent _dataAvailable = new ManualResetEvent(false);
		public WaitHandle DataAvailable {
			get { return _dataAvailable; }
		}

		private readonly object _thisLock = new object();

		public int Count {
			get {
				lock (_thisLock) {
					return _queue.Count;
				}
			}
		}
		private int _lost;
		public int Lost {
			get {
				lock (_thisLock) {
					return _lost;
				}
			}
		}

		public void Enqueue(ICkSample sample) {
			if (sample == null) throw new ArgumentNullException();
			Log.Trace(this, string.Format("Sample: size={0}{1}", sample.Size, sample.IsKeyFrame ? " key" : ""));
			
			lock (_thisLock) {
				// Example with 3: the queue holds K1,a,b,c,d when key frame K2 arrives. K1,a,b
				// stay, c and d are released, Lost grows by 2, and K2 is appended. Non-key frames
				// never trigger trimming.
				if (sample.IsKeyFrame && _queue.Count > _framesToKeepAfterKeyFrame) {
					// We can trim the queue - the key frame and N following frames are garantied to data sink
					// Though not promising no memory fragmentation...
					Queue<ICkSample> tmp = new Queue<ICkSample>();
					int prevLost = _lost;
					while (_queue.Count > 0) {
						if (tmp.Count < _framesToKeepAfterKeyFrame)
							tmp.Enqueue(_queue.Dequeue());
						else {
							MiscFuncs.FinalReleaseComObject(_queue.Dequeue());
							_lost++;
						}
					}
					if (_lost > prevLost && !SupressFramesLostWarning)
						Log.Warning(this, string.Format("Lost {0} frame(s)", _lost - prevLost));
					while (tmp.Count > 0)
						_queue.Enqueue(tmp.Dequeue());
				}
				_queue.Enqueue(sample);
				_dataAvailable.Set();
			}				
		}

		public ICkSample Dequeue() {
			ICkSample sample = null;
			lock (_thisLock) {
				if (_queue.Count > 0)
					sample = _queue.Dequeue();
				// Resetting under the same lock as Enqueue's Set keeps the event in step with the
				// count.
				if (_queue.Count == 0)
					_dataAvailable.Reset();
			}
			// Callers must wait on DataAvailable first; an empty queue throws.
			if (sample == null)
				throw new ApplicationException(/*Must never happen*/);
			return sample;
		}

		/// <summary>
		/// Cleared samples are released but not added to Lost.
		/// </summary>
		public void Clear() {
			lock (_thisLock) {
				Log.Trace(this, string.Format("Clear {0} frame(s)", _queue.Count));				
				while (_queue.Count > 0)
					MiscFuncs.FinalReleaseComObject(_queue.Dequeue());
				_dataAvailable.Reset();
			}
		}
	}
}
