/*
 * Groups successive plate readings from one camera into a single evaluation and reports one
 * evolving result for them. MaybeAdd decides whether a reading belongs: it must come from the same
 * server and camera, and then be the same plate, a substring, or within a small
 * Damerau-Levenshtein distance. Related readings are buffered as reference entries, while a more
 * confident or longer reading replaces the reported result through UpdateEvalResult, which keeps
 * the earlier Id and start time. A 2.5 s timer steps the state from new to in progress to closed,
 * and sends the result to the handler only when the version counter has moved since the last send.
 * A one-shot 7 s timer, pushed back by every added entry, ends the evaluation: it sends a final
 * expired update, disposes both timers and clears the buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DORTENOR.DVRLPR
{
    using _g = LocalHelpers._g;

    public class RecognitionEntryEvaluation
    {
        // Record will be deleted if not changed in 7 seconds
        static int _timeout = 7000;

        // Need a timer to Send an update containing the current width/height every 2.5 seconds
        Timer _result_timer = null;
        /// <summary>
        /// One-shot timer; AddRefEntry pushes it back to a full _timeout on every added entry, so
        /// the evaluation expires 7 s after its last entry.
        /// </summary>
        Timer _expiration_timer = null;
        /// <summary>
        /// Set only at the end of OnExpire; once it is true, OnTime and MaybeAdd return without
        /// doing anything.
        /// </summary>
        bool _expired = false;
        object _sync_obj = new object();
        /// <summary>
        /// Camera settings captured by the first MaybeAdd; they are stamped onto every entry and
        /// decide whether AddRefEntry keeps and forwards frames.
        /// </summary>
        DVRCameraConfig _cf = null;
        DateTime _initial_frame_time;

        // List of just about everything this instance has buffered
        List<RecognitionEntry> _entries = null;

        // Max result
        RecognitionEntry _eval_result = null;

        /// <summary>States of an evaluation; an entry's State takes them over.</summary>
        static class EvaluationState_t
        {
            public const int EVAL_NEW = RecognitionEntry.ProcState.New;
            public const int EVAL_IN_PROGRESS = RecognitionEntry.ProcState.InProgress;
            public const int EVAL_CLOSED = RecognitionEntry.ProcState.RecognitionEnded;
            public const int EVAL_EXPIRED = RecognitionEntry.ProcState.Timeout;
        }

        // See EvaluationState_t
        int _state;
        /// <summary>
        /// Receives the start notification, the timer updates and, when SaveAllFrames is set, each
        /// reference entry on its own.
        /// </summary>
        PlateDetectedEventHandler _handler;

        public bool Expired
        {
            get
            {
                lock (_sync_obj)
                {
                    return _expired;
                }
            }
        }

        // Unique id of the evaluation
        Guid _eval_id = Guid.NewGuid();
        public Guid EvalId { get { return _eval_id; } }

        /// <summary>
        /// version is bumped by each added entry and by expiry; OnTime reports only when version
        /// exceeds last_version, so the 1-versus-0 start makes the first tick report.
        /// </summary>
        int last_version = 0;
        int version = 1;

        public RecognitionEntryEvaluation(PlateDetectedEventHandler handler)
        {
            lock (_sync_obj)
            {
                _entries = new List<RecognitionEntry>();
                _eval_result = null;
                _handler = handler;
                _state = EvaluationState_t.EVAL_NEW;

                // Both timers start at construction: updates every 2500 ms beginning at 2.5 s, and
                // expiry once after _timeout unless it is pushed back.
                _result_timer = new Timer(this.OnTime, this,
                    (2500), (2500));
                _expiration_timer = new Timer(this.OnExpire, this,
                    (_timeout), Timeout.Infinite);
            }
        }

        void OnExpire(Object ctx)
        {
            var inst = (RecognitionEntryEvaluation)ctx;

            // Both timers are created with this instance as their state object, so ctx is this
            // instance.
            _g.Assert(inst.EvalId == this.EvalId)();

            lock (_sync_obj)
            {
                _g.Assert(!_expired)();
                if (_expired) return;

                // Change State -> Expired
                _g.Assert(_eval_result != null)();

                // Bumping the version makes the OnTime call below report the expired state even if
                // no entry arrived since the last tick; OnTime leaves an expired state unchanged.
                _state = EvaluationState_t.EVAL_EXPIRED;
                version++;
            }
            // Must run before _expired is set, because OnTime returns early once _expired is true;
            // OnTime takes the lock itself and calls the handler outside it.
            OnTime(this);

            lock (_sync_obj)
            {
                try
                {
                    // A timer callback that still runs after disposal finds _expired set and
                    // returns early.
                    _result_timer.Dispose();
                    _result_timer = null;

                    _expiration_timer.Dispose();
                    _expiration_timer = null;

                    _expired = true;

                    _g.Log(10, "[0x{0:X08}] Expired", GetHashCode());

                    // Just some memory cleanup. These lists can be expected to be fairly small, so keeping them
                    // around wouldn't be a real problem.
                    _entries.Clear();
                    _eval_result = null;
                }
                catch (Exception e)
                {
                    Log.Error(this, e);
                }
            }
        }

        void OnTime(Object ctx)
        {
            try
            {
                var inst = (RecognitionEntryEvaluation)ctx;
                bool version_changed = false;

                lock (_sync_obj)
                {
                    _g.Assert(inst.EvalId == this.EvalId)();
                    if (_expired) return;

                    _g.Assert(_handler != null)();
                    _g.Assert(_eval_result != null)();

                    // Each tick advances the state one step: the first tick makes it in progress
                    // and the second closes it. After about 5 s, matching entries are therefore
                    // only buffered and no longer replace the result.
                    if (_state == EvaluationState_t.EVAL_NEW)
                        _state = EvaluationState_t.EVAL_IN_PROGRESS;
                    else if (_state == EvaluationState_t.EVAL_IN_PROGRESS)
                        _state = EvaluationState_t.EVAL_CLOSED;

                    // The result is refreshed on every tick, even when nothing is sent, so the
                    // next update carries the current state and duration.
                    _eval_result.State = _state;
                    _eval_result.Duration = GetDuration();

                    // Direction is derived only on the tick that enters the in-progress state.
                    if (_state == EvaluationState_t.EVAL_IN_PROGRESS)
                        _eval_result.Direction = GetDirection(true);

                    // Only the version comparison happens under the lock; the handler is called
                    // after the lock is released.
                    if (version > last_version)
                    {
                        version_changed = true;
                        last_version = version;
                    }
                }

                if (_handler != null)
                {
                    if (version_changed)
                    {
                        _g.Log(10, "[0x{0:X08}] Call update", GetHashCode());
                        // The tooltip text is rebuilt, with logging on, each time an update is
                        // actually sent.
                        _eval_result.TooltipText = GetStatusString(true);
                        _handler(this, new PlateDetectedEventArgs(_eval_result));
                    }
                    else
                    {
                        _g.Log(10, "[0x{0:X08}] Nothing changed since last update", GetHashCode());
                    }
                }
                else
                {
                    // Shouldn't happen
                    _g.Assert(false)();
                }
            }
            catch (Exception e)
            {
                Log.Error(this, e);
            }
        }

        /// <summary>
        /// Builds a multi-line summary of the state, buffered plate numbers, consecutive area
        /// changes, frame time gaps, base direction and duration. When log is set, it also writes
        /// the entry list, and for more than one entry the changes and gaps.
        /// </summary>
        public string GetStatusString(bool log)
        {
            lock (_sync_obj)
            {
                int sz = _entries.Count;
                List<String> changes = new List<string>();
                List<TimeSpan> time_diffs = new List<TimeSpan>();

                double last_area = 0;
                DateTime last_frame_time = _initial_frame_time;

                for (int i = 0; i < sz; i++)
                {
                    double area = _entries[i].GetPlateArea();
                    if (i > 0)
                    {
                        // Percent change relative to the previous area: 100 then 120 gives 20, and
                        // 120 then 90 gives 25, before the sign step below.
                        double value = Math.Abs(last_area - area) / last_area * 100;

                        // Equal or shrinking areas become negative, so those pairs read +20.00%
                        // and -25.00%; the plus sign is added only for strictly positive values.
                        if (last_area >= area) value *= -1;

                        changes.Add(_g.W("{0}{1:0.00}%",
                            Math.Sign(value) == 1 ? "+" : String.Empty, value));

                        // Gap between consecutive frame times, listed later in milliseconds.
                        time_diffs.Add(_entries[i].FrameTime - last_frame_time);
                    }

                    last_area = area;
                    last_frame_time = _entries[i].FrameTime;
                }

                String changes_str = String.Join(", ", changes.ToArray());
                String time_diffs_str = String.Join(", ",
                    time_diffs.ToArray<TimeSpan>().Select(x => _g.W("{0}", x.TotalMilliseconds)).ToArray());
                String entries_str = String.Join(", ",
                    _entries.Select(r => r.NormalizedPlateNumber).ToArray());

                if (log)
                {
                    _g.Log(10, "[0x{0:X08}] Entries({1}): '{2}'",
                        GetHashCode(), _entries.Count, entries_str);

                    if (_entries.Count > 1)
                    {
                        _g.Log(10, "[0x{0:X08}] Area changes: {1}",
                            GetHashCode(), changes_str);

                        _g.Log(10, "[0x{0:X08}] Time diffs: {1}",
                            GetHashCode(), time_diffs_str);
                    }
                }

                // Direction is computed here with verbose off, so building this text writes no
                // direction log lines.
                return _g.W("State: {0}\nEntries({1}): {2}\nArea changes: {3}\nTime diffs: {4}\nBase direction: {5}\nDuration: {6}",
                    _state,
                    _entries.Count,
                    entries_str,
                    changes_str,
                    time_diffs_str,
                    MiscFuncs.StringFromDirection((MiscFuncs.Direction)GetDirection(false)),
                    GetDuration());
            }
        }
        /// <summary>
        /// Reads _eval_result, which is why callers use it only after UpdateEvalResult has set the
        /// result.
        /// </summary>
        string LogPrefix()
        {
            return _g.W("[0x{0:X08}, {1}]", GetHashCode(), _eval_result.PlateDesc);
        }

        /// <summary>
        /// Returns a MiscFuncs.Direction value as an int. It uses area growth when at least three
        /// entries are buffered, otherwise the trend of the current result, and returns 0 if
        /// anything throws.
        /// </summary>
        public int GetDirection(bool verbose)
        {
            lock (_sync_obj)
            {
                try
                {
                    if (_entries.Count >= 3)
                    {
                        Dictionary<int, int> counts = new Dictionary<int, int>();
                        double total_change = 0;
                        for (int i = 1; i < _entries.Count; i++)
                        {
                            var previous = _entries[i - 1];
                            var current = _entries[i];
                            var currentArea = current.GetPlateArea();
                            var previousArea = previous.GetPlateArea();
                            // Signed percent area change per pair of entries; for example, 100 to
                            // 110 is +10 and 110 to 99 is -10.
                            double area_diff = Math.Abs(previousArea - currentArea) / previousArea * 100;
                            // A change in plate-number length is turned into a signed percentage
                            // and subtracted. Going from 6 to 5 characters gives -16.67, which
                            // adds 16.67 to that pair; going from 5 to 6 gives +20, which takes 20
                            // off; equal lengths change nothing.
                            double pn_change = Math.Abs(
                                previous.NormalizedPlateNumber.Length - current.NormalizedPlateNumber.Length)
                                / (double)previous.NormalizedPlateNumber.Length * 100;
                            if (previous.NormalizedPlateNumber.Length >= current.NormalizedPlateNumber.Length)
                                pn_change *= -1;

                            if (previousArea >= currentArea) area_diff *= -1;
                            if (pn_change != 0)
                            {
                                area_diff -= pn_change;
                            }

                            total_change += area_diff;
                        }

                        // The sum is divided by the entry count, not the pair count. Areas 100,
                        // 110 and 121 with equal lengths sum to +20, giving 6.67, which is at
                        // least 5 and yields DIR_CLOSE.
                        var normalized = total_change/ _entries.Count;

                        if (verbose)
                            _g.Log(10, "[0x{0:X08}] Area tendency: {1}", GetHashCode(), normalized);

                        int res = (int)MiscFuncs.Direction.DIR_ANY;

                        if (normalized >= 5)
                        {
                            res = (int)MiscFuncs.Direction.DIR_CLOSE;
                        }
                        else if (normalized <= -5)
                        {
                            res = (int)MiscFuncs.Direction.DIR_FAR;
                        }
                        else
                        {
                            // Inside the band between -5 and 5 the result is a vote: each entry's
                            // normalized trend is mapped to a direction and counted.
                            for (int i = 0; i < _entries.Count; i++)
                            {
                                double dx, dy, angle;
                                MiscFuncs.NormalizeTrend(_entries[i].TrendX, _entries[i].TrendY, out dx, out dy);
                                int direction = (int)MiscFuncs.GetDirection(dx, dy, out angle);

                                if (!counts.ContainsKey(direction)) counts.Add(direction, 1);
                                else ++counts[direction];
                            }

                            // Find Max value entry
                            var maxdir = counts.OrderByDescending(d => d.Value).First();

                            res = maxdir.Key;
                        }

                        if (verbose)
                            _g.Log(10, "[0x{0:X08}] Direction: {1}", GetHashCode(),
                                MiscFuncs.StringFromDirection((MiscFuncs.Direction)res));

                        return res;
                    }
                    else
                    {
                        // With fewer than three entries, the trend of the current result decides;
                        // with no result, a zero trend is passed on.
                        double dx = 0, dy = 0, angle;

                        if (_eval_result != null)
                            MiscFuncs.NormalizeTrend(_eval_result.TrendX, _eval_result.TrendY, out dx, out dy);

                        int res = (int)MiscFuncs.GetDirection(dx, dy, out angle);

                        return res;
                    }
                    
                }
                catch (Exception e)
                {
                    Log.Error(this, e);
                }

                // Reached only after an exception, in which case the caller receives 0.
                return 0;
            }
        }

        // Milliseconds
        public int GetDuration()
        {
            lock (_sync_obj)
            {
                // A single entry has no span, so it reports 0 ms.
                if (_entries.Count < 2)
                    return 0;

                var first = _entries.OrderBy(x => x.FrameTime).First();
                var last = _entries.OrderBy(x => x.FrameTime).Last();

                // Span from the FromTime of the earliest frame to the ToTime of the latest frame,
                // in milliseconds.
                return (int)(last.ToTime - first.FromTime).TotalMilliseconds;                
            }
        }

        /// <summary>
        /// Makes a clone of entry the reported result and also buffers the original entry; it runs
        /// under the caller's lock, which the same thread can take again.
        /// </summary>
        void UpdateEvalResult(RecognitionEntry entry)
        {
            lock (_sync_obj)
            {
                _g.Assert(entry != null)();

                // Any state at or above closed counts as finished: the existing result stays, and
                // the entry is only buffered.
                if (_state >= EvaluationState_t.EVAL_CLOSED)
                {
                    // At the point EvalResult is in closed/expired state already
                    // Ignore the entry -- the chance is that it's a late frame.
                    AddRefEntry(entry, "late top entry");
                    return;
                }

                int last_id = 0;
                // These defaults are used only when has_id is set, and both are then overwritten
                // from the previous result.
                DateTime last_fromtime = DateTime.Now;
                bool has_id = false;

                if (_eval_result != null)
                {
                    has_id = true;

                    // An exception to well-formed transitions
                    // Duration tracking and direction detection aren't enabled
                    if (_state > EvaluationState_t.EVAL_NEW)
                    {
                        if (_eval_result.CameraConfig.Duration == 0 && _eval_result.CameraConfig.Direction == DirectionKind.Any)
                        {
                            _g.Assert(_eval_result.Id != 0)();
                        }
                    }

                    last_id = _eval_result.Id;
                    last_fromtime = _eval_result.FromTime;
                }

                _eval_result = null;
                // The result is built from entry.Clone() and tagged with this evaluation's id,
                // camera config and current state.
                _eval_result = entry.Clone();
                _eval_result.SetRuntimeId(_eval_id);
                _eval_result.CameraConfig = this._cf;
                _eval_result.State = _state;

                // A replacement keeps the previous Id and the earlier FromTime, so consumers see
                // one record whose span grows; a previous start of 10 s and a new start of 12 s
                // keeps 10 s.
                if(has_id)
                {
                    _eval_result.Id = last_id;
                    if (_eval_result.FromTime > last_fromtime)
                        _eval_result.FromTime = last_fromtime;
                }

                // Must come after _eval_result is set, because AddRefEntry writes its ToTime and
                // logs through LogPrefix.
                AddRefEntry(entry, "New top entry");
            }
        }

        /// <summary>
        /// Buffers entry as evidence for this evaluation and marks the change for the next timer
        /// tick.
        /// </summary>
        void AddRefEntry(RecognitionEntry entry, string reason)
        {
            lock (_sync_obj)
            {
                _g.Log(10, "{0} Add ref frame {1}{2}", LogPrefix(), entry.PlateDesc,
                    String.IsNullOrEmpty(reason) ? String.Empty : _g.W("({0})", reason));

                // Keep it somewhere for further evaluation
                entry.SetRuntimeId(_eval_id);
                entry.CameraConfig = this._cf;
                entry.State = _state;
                _entries.Add(entry);

                // Pushes expiry back to a full 7 s after this entry.
                _expiration_timer.Change(_timeout, Timeout.Infinite);

                // The result's end time follows the start of the newest entry, whatever that
                // entry's confidence.
                _eval_result.ToTime = entry.FromTime;

                // For saving bandwidth, we no longer send frames for any of the updates
                if (!_cf.SaveAllFrames) entry.Frame = null;

                // Makes the next OnTime tick send an update.
                version++;
            }

            // With SaveAllFrames, each buffered entry is also sent on its own with its frame; this
            // call is outside this method's lock, but still inside the caller's lock when reached
            // from MaybeAdd.
            if (_cf.SaveAllFrames)
            {
                _handler(this, new PlateDetectedEventArgs(entry));
            }
        }

        void AddRefEntry(RecognitionEntry entry)
        {
            AddRefEntry(entry, null);
        }

        // Return True if this entry was added
        // Returns false otherwise
        public bool MaybeAdd(DVRCameraConfig cf, RecognitionEntry entry)
        {
            // Null input is flagged by the assertion and then rejected with false.
            _g.Assert(entry != null)();

            if (entry == null)
            {
                Log.Trace(this, "Warning: null entry");
                return false;
            }

            lock (_sync_obj)
            {
                // An expired evaluation rejects every entry.
                if (_expired)
                {
                    // Some sort of a "late event", again 
                    return false;
                }

                // The first entry starts the evaluation: it fixes the camera config, becomes the
                // result and is announced to the handler at once, before any timer tick.
                if (_eval_result == null)
                {
                    // Starting new evaluation
                    _initial_frame_time = entry.FrameTime;
                    _cf = cf;
                    _state = EvaluationState_t.EVAL_NEW;

                    UpdateEvalResult(entry);

                    _g.Log(10, "{0} Started", LogPrefix());
                    if (_handler != null) _handler(this, new PlateDetectedEventArgs(_eval_result));

                    return true;
                }

                // Make sure this event is by the same "reality"
                if (_eval_result.ServerName != entry.ServerName || _eval_result.CameraName != entry.CameraName)
                    return false;

                string this_pn = _eval_result.NormalizedPlateNumber;
                int this_len = this_pn.Length;

                int len = entry.NormalizedPlateNumber.Length;
                // A positive cc means the new reading is more confident (the engine's levels count
                // down from CL_Poor = 5 to CL_Excellent = 1); a break out of the loop then makes it
                // the new reported result through UpdateEvalResult.
                int cc = (int)_eval_result.ConfidenceLevel - (int)entry.ConfidenceLevel;
                // The loop body runs at most once. A break makes the entry the new result below
                // the loop, and a return ends with the entry either buffered or rejected.
                while (true)
                {
                    // The same normalized plate at equal or lower confidence is only buffered; at
                    // higher confidence it becomes the result.
                    if (entry.NormalizedPlateNumber == this_pn)
                    {
                        if (cc > 0) break;

                        // Identical copy
                        AddRefEntry(entry, "same or lower confidence");
                        return true;
                    }

                    // At least 2 characters in both strings, and at least 3 in one of the two
                    if (Math.Max(this_len, len) >= 3 &&
                        Math.Min(this_len, len) >= 2)
                    {
                        // A shorter reading contained in the current plate, such as 'B123' inside
                        // 'AB1234', is buffered regardless of confidence.
                        if (len < this_len)
                        {
                            var idx = this_pn.IndexOf(entry.NormalizedPlateNumber);
                            if (idx >= 0)
                            {
                                _g.Log(10, "{0} <- part of eval <- {1}", LogPrefix(), entry.PlateDesc);
                                AddRefEntry(entry, "is a substring");
                                return true;
                            }
                        }
                        else if (len > this_len)
                        {
                            // A longer reading that contains the current plate replaces the result
                            // regardless of confidence, such as 'AB12' growing to 'AB1234'.
                            var idx = entry.NormalizedPlateNumber.IndexOf(this_pn);
                            if (idx >= 0)
                            {
                                _g.Log(10, "{0} -> eval part of -> {1}", LogPrefix(), entry.PlateDesc);
                                break;
                            }
                        }

                        // Readings that matched neither substring case, including every
                        // equal-length one, are compared here. Tolerance is 1, or 2 when the
                        // current normalized plate and the entry's PlateNumber both have at least
                        // six characters.
                        int diff_threshold = 1;
                        if (this_pn.Length >= 6 && entry.PlateNumber.Length >= 6)
                            diff_threshold = 2;

                        if (diff_threshold > 0)
                        {
                            // Try LD distance
                            int dist = MiscFuncs.StringDistance(this_pn, entry.NormalizedPlateNumber);
                            _g.Log(10, "[0x{0:X08}] D-L distance: {1} (tolerance {2})",
                                 GetHashCode(), dist, diff_threshold);

                            // Within tolerance the entry is related; for example, 'AB1234' against
                            // 'AB1284' is distance 1. It replaces the result only when more
                            // confident, otherwise it is buffered.
                            if (dist <= diff_threshold )
                            {
                                if (cc > 0) break;

                                AddRefEntry(entry, _g.W("Damerau-Levenshtein value of {0}", dist));
                                return true;
                            }
                        }
                    }

                    // Readings too short to compare, such as one character against 'AB', or too
                    // far apart end here and are rejected.
                    _g.Log(10, "[0x{0:X08}] Plate is not related: '{1}'", GetHashCode(),
                        entry.PlateDesc);
                    return false;
                }

                // Reached only through a break above: the entry becomes the reported result,
                // unless the evaluation is already closed, in which case it is only buffered.
                UpdateEvalResult(entry);

                _g.Log(10, "{0} Updated", LogPrefix());

                return true;
            }
        }
    }
}
