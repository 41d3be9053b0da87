/*
 * Static logger that formats each message into one line of time, thread, caller and type. That
 * line goes to a rotating file, to System.Diagnostics.Trace and to listeners, with the file and
 * Trace output each filtered by its own level. Initialize must run first; until then every logging
 * call throws, while later failures inside WriteMsg are swallowed. ConstInfo messages are also
 * collected into a header that is rewritten at the top of each rotated file. The TRACE define
 * keeps the Trace.WriteLine call compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace DORTENOR {
	public class Log {
		/// <summary>
		/// Day, month, year, then time with milliseconds; used for line stamps and the header.
		/// </summary>
		public const string DateTimeFormat = "dd.MM.yyyy HH:mm:ss.fff";

		public enum Level {
			None = 0,
			Error = 1,
			Warning = 2,
			Debug = 3,
			Trace = 4,
		}

		/// <summary>
		/// Values match Level so a message type casts straight to its level; ConstInfo, which would
		/// cast to None, is filtered as Debug instead.
		/// </summary>
		public enum MsgType {
			ConstInfo = 0,
			Error = 1,
			Warning = 2,
			Debug = 3,
			Trace = 4,
		}

		public delegate void Listener(MsgType msgType, DateTime time, string msg);

		/// <summary>
		/// Every key found in the line prefix or the message text is replaced by its value before
		/// output; ReplaceWithDictionary applies the same table to other text.
		/// </summary>
		public static readonly Dictionary<string, string> ReplaceDictionary = new Dictionary<string, string>();

		private static readonly object LogFileLock = new object();
		private static readonly object LockObj = new object();
		private static readonly char[] EolChars = new char[] { '\r', '\n' };

		private static bool _initialized;
		private static StreamWriter _logFile;
		private static Listener _listeners;
		private static int _mainThreadId;
		private static string _header = "";
		private static bool _headerSaved;
		private static int _allMessageCount;
		private static int _errorMessageCount;
		private static int _warningMessageCount;

		/// <summary>
		/// With the default None nothing reaches the file; Trace output (default level Trace) and
		/// listeners still get messages.
		/// </summary>
		private static Level _fileLevel = Level.None;
		public static Level FileLevel {
			get { return _fileLevel; }
			set {
				if (_fileLevel == value) return;
				_fileLevel = value;
				if (_initialized)
					Debug(null, "FileLevel = " + value);
			}
		}

		private static Level _debugOutputLevel = Level.Trace;
		public static Level DebugOutputLevel {
			get { return _debugOutputLevel; }
			set {
				if (_debugOutputLevel == value) return;
				_debugOutputLevel = value;
				if (_initialized)
					Debug(null, "DebugOutputLevel = " + value);
			}
		}

		private static int _maxFileSizeKbytes = 1024;
		public static int MaxFileSizeKbytes {
			get { return _maxFileSizeKbytes; }
			set {
				if (_maxFileSizeKbytes == value) return;
				if (_maxFileSizeKbytes < 1) throw new ArgumentOutOfRangeException();
				_maxFileSizeKbytes = value;
				if (_initialized)
					Debug(null, "MaxFileSizeKbytes = " + value);
			}
		}

		private static int _maxFileCount = 10;
		public static int MaxFileCount {
			get { return _maxFileCount; }
			set {
				if (_maxFileCount == value) return;
				if (_maxFileCount < 1) throw new ArgumentOutOfRangeException();
				_maxFileCount = value;
				if (_initialized)
					Debug(null, "MaxFileCount = " + value);
			}
		}

		public static string FilePath { get; private set; }

		public static bool Initialized {
			get { return _initialized; }
		}

		public static void AddListener(Listener listener) {
			if (listener == null) throw new ArgumentNullException();
			if (_listeners != null) {
				// The same delegate may be registered only once; a duplicate throws.
				List<Delegate> registered = new List<Delegate>(_listeners.GetInvocationList());
				if (registered.Contains(listener))
					throw new ApplicationException("Such listener already registered");
			}
			Trace(null, string.Format("Adding listener: {0}.{1}", listener.Method.DeclaringType.Name, listener.Method.Name));
			_listeners += listener;
		}

		public static void RemoveListener(Listener listener) {
			if (listener == null) throw new ArgumentNullException();
			Trace(null, string.Format("Removing listener: {0}.{1}", listener.Method.DeclaringType.Name, listener.Method.Name));
			_listeners -= listener;
		}

		public static void ConstInfo(object from, string msg) {
			WriteMsg(MsgType.ConstInfo, from, msg, null);
		}

		public static void Error(object from, string msg) {
			WriteMsg(MsgType.Error, from, msg, null);
		}

		public static void Error(object from, Exception ex) {
			WriteMsg(MsgType.Error, from, ex.Message, ex.ToString());
		}

		public static void Error(object from, string msg, Exception ex) {
			WriteMsg(MsgType.Error, from, msg + ": " + ex.Message, ex.ToString());
		}

		public static void Warning(object from, string msg) {
			WriteMsg(MsgType.Warning, from, msg, null);
		}

		public static void WarningWithStackTrace(object from, string msg) {
			WriteMsg(MsgType.Warning, from, msg, new System.Diagnostics.StackTrace(true).ToString());
		}

		public static void Debug(object from, string msg) {
			WriteMsg(MsgType.Debug, from, msg, null);
		}

		public static void Trace(object from, string msg) {
			WriteMsg(MsgType.Trace, from, msg, null);
		}

		public static string ReplaceWithDictionary(string text) {
			if (!_initialized) throw new ApplicationException();
			StringBuilder sb = new StringBuilder(text);
			foreach (string key in ReplaceDictionary.Keys)
				sb.Replace(key, ReplaceDictionary[key]);
			return sb.ToString();
		}

		private static void WriteMsg(MsgType msgType, object from, string msg, string extraInfo) {
			if (!_initialized) throw new ApplicationException();
			try {
				DateTime now = DateTime.Now;
				// Rough initial size: 140 for the padded prefix plus the message and extra info.
				int capacity = 140 + msg.Length + (string.IsNullOrEmpty(extraInfo) ? 0 : extraInfo.Length + 10);
				StringBuilder line = new StringBuilder(capacity);
				line.Append(now.ToString(DateTimeFormat));

				line.Append(" Thread=");
				Thread thread = Thread.CurrentThread;
				// The thread that called Initialize prints as Main. Others print as name~id, as
				// TP~id for unnamed pool threads, or as ~id.
				if (thread.ManagedThreadId == _mainThreadId) {
					line.Append("Main");
				} else {
					string threadName = thread.Name ?? "";
					if (threadName.Length > 0)
						line.Append(threadName);
					else if (thread.IsThreadPoolThread)
						line.Append("TP");
					line.Append("~");
					line.Append(thread.ManagedThreadId);
				}
				if (line.Length < 45)
					line.Append(' ', 45 - line.Length);

				line.Append(" From=");
				// Frame 1 is the public Log method that called WriteMsg, so the caller one level
				// up is used instead.
				MethodBase method = new System.Diagnostics.StackFrame(1, true).GetMethod();
				if (method.DeclaringType == typeof(Log))
					method = new System.Diagnostics.StackFrame(2, true).GetMethod();
				// With an object or Type given, the prefix shows its type name and its hash code
				// as eight hex digits; otherwise it shows the calling method's class.
				if (from != null) {
					line.Append(from is Type ? ((Type)from).Name : from.GetType().Name);
					line.Append("[");
					line.Append(from.GetHashCode().ToString("X8"));
					line.Append("]");
				} else {
					line.Append(method.DeclaringType.Name);
				}
				line.Append(".");
				line.Append(method.Name);
				if (line.Length < 120)
					line.Append(' ', 120 - line.Length);

				switch (msgType) {
					case MsgType.ConstInfo:
						line.Append(" Info    : ");
						break;
					case MsgType.Error:
						line.Append(" Error   : ");
						break;
					case MsgType.Warning:
						line.Append(" Warning : ");
						break;
					case MsgType.Debug:
						line.Append(" Debug   : ");
						break;
					case MsgType.Trace:
						line.Append(" Trace   : ");
						break;
				}
				foreach (string key in ReplaceDictionary.Keys)
					line.Replace(key, ReplaceDictionary[key]);

				// extraInfo, such as an exception's ToString, follows the message directly with no
				// separator.
				StringBuilder text = new StringBuilder(msg);
				text.Append(extraInfo);
				ClassExtensions.NormalizeNewLines(text);
				foreach (string key in ReplaceDictionary.Keys)
					text.Replace(key, ReplaceDictionary[key]);
				msg = text.ToString();
				line.Append(msg);
				string fullLine = line.ToString();

				lock (LockObj) {
					// The header starts with the time of the first message and gathers every
					// ConstInfo text.
					if (_header.Length == 0)
						_header = string.Format("Started at {0}\n", now.ToString(DateTimeFormat));
					if (msgType == MsgType.ConstInfo)
						_header = _header + msg + "\n";
				}

				Level level = msgType == MsgType.ConstInfo ? Level.Debug : (Level)msgType;

				if (level <= FileLevel) {
					lock (LogFileLock) {
						bool rotated = false;
						if (_logFile == null) {
							// The first open appends, keeping an earlier run's content; files
							// opened after rotation start empty.
							_logFile = new StreamWriter(FilePath, true) { AutoFlush = true };
						} else if (_logFile.BaseStream.Length + fullLine.Length > MaxFileSizeKbytes * 1024) {
							_logFile.Close();
							_logFile = null;
							List<string> existing = new List<string>();
							string archivePath = null;
							// Example with app.log and MaxFileCount 10: the first missing name
							// from app.1.log to app.9.log becomes the archive name. If all nine
							// exist, app.1.log is deleted, each other file is renamed one number
							// down, and app.log becomes app.9.log, so higher numbers are newer.
							for (int i = 1; i < MaxFileCount; i++) {
								archivePath = FilePath.Insert(FilePath.LastIndexOf('.'), "." + i);
								if (!File.Exists(archivePath))
									break;
								existing.Add(archivePath);
							}
							// With MaxFileCount 1 no archive name exists, and the writer below
							// overwrites the current file.
							if (archivePath != null) {
								if (existing.Contains(archivePath)) {
									File.Delete(existing[0]);
									for (int i = 1; i < existing.Count; i++)
										File.Move(existing[i], existing[i - 1]);
								}
								File.Move(FilePath, archivePath);
							}
							_logFile = new StreamWriter(FilePath) { AutoFlush = true };
							rotated = true;
						}

						// A blank line separates this run's first entry from what the appended
						// file already holds.
						if (_allMessageCount == 0 && !rotated)
							_logFile.WriteLine();

						// A rotated file always gets the header; at Error or Warning file level it
						// is also written once before the first entry.
						if (rotated || (!_headerSaved && (FileLevel == Level.Error || FileLevel == Level.Warning))) {
							string separator = new string('-', FindHeaderWidth());
							_logFile.WriteLine(separator);
							_logFile.Write(_header);
							_logFile.WriteLine(separator);
							if (rotated)
								_logFile.WriteLine("... ({0} errors, {1} warnings)", _errorMessageCount, _warningMessageCount);
							_headerSaved = true;
						}

						_logFile.WriteLine(fullLine);
						_allMessageCount++;
						if (msgType == MsgType.Error) _errorMessageCount++;
						if (msgType == MsgType.Warning) _warningMessageCount++;
					}
				}

				if (level <= DebugOutputLevel)
					System.Diagnostics.Trace.WriteLine(fullLine);

				int eol = msg.IndexOfAny(EolChars);
				string firstLine = eol < 0 ? msg : msg.Substring(0, eol);
				// Listeners receive only the first line of the message and are called outside the
				// locks; an exception they throw ends up in the empty catch.
				if (_listeners != null)
					_listeners(msgType, now, firstLine);
			} catch {
			}
		}

		public static void Initialize() {
			using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess()) {
				string name = process.MainModule.ModuleName;
				// Example: module App.exe gives App.log, relative to the current directory;
				// my.app.exe gives my.log.
				name = name.Substring(0, name.IndexOf(".")) + ".log";
				Initialize(name);
			}
		}

		public static void Initialize(string logFilePath) {
			if (_initialized) throw new ApplicationException("Already initialized");
			FilePath = logFilePath;
			_mainThreadId = Thread.CurrentThread.ManagedThreadId;
			_initialized = true;
			Debug(null, "<<< Logging started >>>");
		}

		/// <summary>
		/// Gives the length of the longest header line, used for the dash separators. Every header
		/// line ends with \n, so the last one is counted.
		/// </summary>
		private static int FindHeaderWidth() {
			int maxWidth = 0;
			int width = 0;
			foreach (char ch in _header) {
				if (ch == '\n' || ch == '\r') {
					if (width > maxWidth) maxWidth = width;
					width = 0;
				} else {
					width++;
				}
			}
			return maxWidth;
		}
	}
}
