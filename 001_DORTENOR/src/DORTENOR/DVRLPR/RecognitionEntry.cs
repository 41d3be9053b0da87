namespace DORTENOR.DVRLPR
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// This class holds recognition data about plate number.
    /// </summary>
    public class RecognitionEntry
    {
        /// <summary>
        /// ConfidenceLevel and the other public fields and auto-properties are not guarded by
        /// _sync_object; only RuntimeId, Direction, TooltipText, State, CameraConfig and Duration
        /// take the lock.
        /// </summary>
        public DTKANPRLib.ConfidenceLevelEnum ConfidenceLevel;

        /// <summary>
        /// True if source frame was saved in DB
        /// </summary>
        public bool FrameSavedInDatabase;

        /// <summary>
        /// Id of defined plate tag trigger event
        /// </summary>
        public int? TriggerId;

        /// <summary>
        /// Lock shared by the synchronised members below. Clone copies this reference, so a clone
        /// and its original lock on the same object.
        /// </summary>
        private readonly object _sync_object = new object();

        /// <summary>
        /// Guid.Empty means no runtime id has been assigned yet. SetRuntimeId asserts on this
        /// value.
        /// </summary>
        private Guid _RuntimeId = Guid.Empty;

        /// <summary>
        /// Id in HistoryPlateNumbers table. 0 if it was not yet saved.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id of the camera on the server
        /// </summary>
        public int ServerCameraId { get; set; }

        /// <summary>
        /// The name of the Server
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// The name of the camera
        /// </summary>
        public string CameraName { get; set; }

        /// <summary>
        /// The start time of the detection
        /// </summary>
        public DateTime FromTime { get; set; }
        /// <summary>
        /// The end time of the detection
        /// </summary>
        public DateTime ToTime { get; set; }

        /// <summary>
        /// The recognized number
        /// </summary>
        public string PlateNumber { get; set; }
        /// <summary>
        /// The country code of issue state for plate
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Country states code
        /// </summary>
        public string CountryStateCodes { get; set; }

        /// <summary>
        /// Normalized plate number
        /// </summary>
        public string NormalizedPlateNumber { get; set; }

        /// <summary>
        /// Time of the frame in which the plate number was recognized
        /// </summary>
        public DateTime FrameTime { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner1X { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner1Y { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner2X { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner2Y { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner3X { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner3Y { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner4X { get; set; }

        /// <summary>
        /// Coordinate of a corner of the number plate.
        /// </summary>
        public int Corner4Y { get; set; }

        /// <summary>
        /// Plate angle
        /// </summary>
        public int TrendX { get; set; }

        /// <summary>
        /// Plate angle
        /// </summary>
        public int TrendY { get; set; }

        /// <summary>
        /// Dynamic array of bytes, which contain picture in JPEG format with recognized number.  Can be null.
        /// </summary>
        public Byte[] Frame { get; set; }


        /// <summary>
        /// Tick count when the recognition started and finished.
        /// </summary>
        public int RecognitionStartedTickTime { get; set; }
        /// <summary>
        /// GetToolTipText treats a value of 0 in either tick count as "not recorded" and then
        /// leaves out the recognition duration line.
        /// </summary>
        public int RecognitionFinishedTickTime { get; set; }

        public string PlateDesc {
            get {
                return
                    LocalHelpers._g.W("'{0}'/'{1}'", this.PlateNumber, this.NormalizedPlateNumber);
            }
        }

        public Guid RuntimeId {
            get {
                lock (_sync_object) {
                    return _RuntimeId;
                }
            }
        }

        /// <summary>
        /// The runtime id is meant to be set once. The assertion requires it to still be
        /// Guid.Empty, so a second call fails the check. This also applies to a clone made after
        /// the id was set.
        /// </summary>
        public void SetRuntimeId(Guid guid) {
            lock (_sync_object) {
                LocalHelpers._g.Assert(_RuntimeId == Guid.Empty).Invoke();
                _RuntimeId = guid;
            }
        }


        /// <summary>
        /// The timestamp of this entry
        /// </summary>
        public DateTime Timestamp { get; set; }

        private int _Direction = 0;
        public int Direction {
            get {
                lock (_sync_object) {
                    return _Direction;
                }
            }
            set {
                lock (_sync_object) {
                    _Direction = value;
                }
            }
        }

        private string _tooltip_text;
        public string TooltipText {
            get {
                lock (_sync_object) {
                    return _tooltip_text;
                }
            }
            set {
                lock (_sync_object) {
                    // The value is stored through a template that puts a dashed separator line
                    // before it. Reading TooltipText back therefore does not return the value that
                    // was assigned.
                    _tooltip_text = LocalHelpers._g.W("\n----------\n{0}", value);
                }
            }
        }

        /// <summary>
        /// Values of State: the evaluation states (RecognitionEntryEvaluation.EvaluationState_t)
        /// up to Timeout, then the states after the entry was stored.
        /// </summary>
        public static class ProcState {
            public const int New = 0;
            public const int InProgress = 1;
            public const int RecognitionEnded = 2;
            public const int Timeout = 3;
            public const int InserttedIntoDb = 4;
            public const int Timeout_Saved = 5;
        }

        private int _state;
        public int State {
            get {
                lock (_sync_object) {
                    return _state;
                }
            }
            set {
                lock (_sync_object) {
                    _state = value;
                }
            }
        }

        private DVRCameraConfig _cf;
        public DVRCameraConfig CameraConfig {
            get {
                lock (_sync_object) {
                    return _cf;
                }
            }
            set {
                lock (_sync_object) {
                    _cf = value;
                }
            }
        }

        private int _duration;
        public int Duration {
            get {
                lock (_sync_object) {
                    return _duration;
                }
            }
            set {
                lock (_sync_object) {
                    _duration = value;
                }
            }
        }

        /// <summary>
        /// Log text only. It leaves out the names, corners and normalised number. For Frame it
        /// gives only the byte count, and it shows TriggerId only when set.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(" Id=");
            sb.Append(this.Id);
            sb.Append(", ServerCameraId=");
            sb.Append(this.ServerCameraId);
            sb.Append(", FromTime=");
            sb.Append(this.FromTime);
            sb.Append(", ToTime=");
            sb.Append(this.ToTime);
            sb.Append(", PlateNumber=");
            sb.Append(this.PlateNumber);
            sb.Append(", ConfidenceLevel=");
            sb.Append(this.ConfidenceLevel);
            sb.Append(", CountryCode=");
            sb.Append(this.CountryCode);
            sb.Append(", CountryStateCodes=");
            sb.Append(this.CountryStateCodes);
            sb.Append(", FrameTime=");
            sb.Append(this.FrameTime);
            sb.Append(", TrendX=");
            sb.Append(this.TrendX);
            sb.Append(", TrendY=");
            sb.Append(this.TrendY);
            if (this.Frame != null) {
                sb.Append(", Frame=");
                sb.Append(this.Frame.Length + "bytes");
            }
            if (this.TriggerId.HasValue) {
                sb.Append(", TriggerId=");
                sb.Append(this.TriggerId);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a multi-line tooltip with no trailing newline. Server and camera lines are always
        /// present. The confidence line appears only below CL_Excellent, and the country line only
        /// for a non-empty code.
        /// </summary>
        public string GetToolTipText()
        {
            StringBuilder s = new StringBuilder();
            s.Append(Properties.Resources.Server);
            s.Append(": ");
            s.AppendLine(this.ServerName);
            s.Append(Properties.Resources.CameraString);
            s.Append(": ");
            s.Append(this.CameraName);
            if (ConfidenceLevel != DTKANPRLib.ConfidenceLevelEnum.CL_Excellent) {
                s.AppendLine();
                s.Append("Confidence level: ");
                s.Append(this.ConfidenceLevel.ToLocalizedString());
            }
            if (!string.IsNullOrEmpty(this.CountryCode)) {
                s.AppendLine();
                s.Append("Country code: ");
                s.Append(this.CountryCode);
            }
            // The duration appears only when ToTime is after FromTime, and it is printed without a
            // unit. For example, 10:00:00.000 to 10:00:01.250 gives "Duration: 1250".
            var dur = this.ToTime - this.FromTime;
            if (dur.TotalMilliseconds > 0) {
                s.AppendLine();
                s.Append("Duration: ");
                s.Append(dur.TotalMilliseconds.ToString());
            }

            // Both tick counts must be positive. For example, started 5000 and finished 5120 gives
            // "Recognition duration: 120 ms".
            if (this.RecognitionStartedTickTime > 0 && this.RecognitionFinishedTickTime > 0) {
                s.AppendLine();
                s.Append("Recognition duration: ");
                s.Append(this.RecognitionFinishedTickTime - this.RecognitionStartedTickTime);
                s.Append(" ms");
            }
            return s.ToString();
        }

        /// <summary>
        /// Shoelace area of the quadrilateral Corner1..Corner4, taken in that order. The sign
        /// depends on the winding direction. For example, (0,0),(10,0),(10,5),(0,5) gives 50. The
        /// products are computed in int before the result becomes double.
        /// </summary>
        public double GetPlateArea()
        {
            return 0.5 * (
                Corner1X * Corner2Y - Corner2X * Corner1Y +
                Corner2X * Corner3Y - Corner3X * Corner2Y +
                Corner3X * Corner4Y - Corner4X * Corner3Y +
                Corner4X * Corner1Y - Corner1X * Corner4Y
            );
        }

        /// <summary>
        /// Shallow copy. Frame, CameraConfig and the lock object are shared with the original, and
        /// RuntimeId is copied as it stands.
        /// </summary>
        public RecognitionEntry Clone()
        {
            return (RecognitionEntry)this.MemberwiseClone();
        }
    }
}
