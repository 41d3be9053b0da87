using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Brarenix.Musketeer.Shared.RILShared
{
    /// <summary>
    /// The programs' debug and error log: one line per entry, with time, thread and the current
    /// tracking id, written to the trace listeners and appended to Logs/&lt;process name&gt;.log
    /// beside the program. A log that cannot be written never stops the caller.
    /// </summary>
    public static class RILCommonDebug
    {
        private static readonly object _lock = new object();
        private static readonly AsyncLocal<string> _trackingId = new AsyncLocal<string>();

        /// <summary>
        /// The file the entries go to; set it to another path to move the log.
        /// </summary>
        public static string LogFile { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs",
            Process.GetCurrentProcess().ProcessName + ".log");

        public static void DBG(string msg)
        {
            Write("DBG", msg);
        }

        /// <summary>
        /// Logs msg like DBG(msg); an important entry (a connection made or lost, a limit
        /// reached) is tagged INF so it stands out in the log.
        /// </summary>
        public static void DBG(string msg, bool important)
        {
            Write(important ? "INF" : "DBG", msg);
        }

        /// <summary>
        /// Logs the exception's message with its inner exceptions; withStack adds the stack trace,
        /// and function names the place it was caught.
        /// </summary>
        public static void ErrorLog(this Exception ex, bool withStack = false, string function = null)
        {
            if (ex == null)
                return;
            string text = (function != null ? function + ": " : "") + ex.GetType().Name + ": " + ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                text += " ---> " + inner.GetType().Name + ": " + inner.Message;
            if (withStack && ex.StackTrace != null)
                text += Environment.NewLine + ex.StackTrace;
            Write("ERR", text);
        }

        /// <summary>
        /// The name of the method depth frames above the caller (1 = the caller's caller), or an
        /// empty string past the top of the stack.
        /// </summary>
        public static string GetCallerFunction(int depth)
        {
            var frame = new StackTrace().GetFrame(depth + 1);
            var method = frame?.GetMethod();
            return method == null ? string.Empty : method.DeclaringType?.FullName + "." + method.Name;
        }

        /// <summary>
        /// Tags the entries of the current flow with trackingId (a new one when null) until the
        /// returned scope is disposed, which brings the previous id back.
        /// </summary>
        public static IDisposable SetTrackingId(string trackingId = null)
        {
            return new TrackingScope(trackingId ?? Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        private static void Write(string level, string msg)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3} {4}",
                DateTime.Now, Thread.CurrentThread.ManagedThreadId, level,
                _trackingId.Value == null ? "" : " (" + _trackingId.Value + ")", msg);
            Trace.WriteLine(line);
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                    File.AppendAllText(LogFile, line + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A read-only or missing folder leaves only the trace output.
            }
        }

        private sealed class TrackingScope : IDisposable
        {
            private readonly string _previous;
            private bool _disposed;

            public TrackingScope(string id)
            {
                _previous = _trackingId.Value;
                _trackingId.Value = id;
            }

            public void Dispose()
            {
                if (_disposed)
                    return;
                _disposed = true;
                _trackingId.Value = _previous;
            }
        }
    }
}
