// Stand-in for Microsoft Enterprise Library (Logging, Logging.Configuration, Logging.Formatters,
// Logging.TraceListeners), written from its callers in this tree (DssEntlib.cs,
// DssTraceFormatter.cs); it is not the real library. Members that are extension methods in the
// real library are instance members here. A rolling file listener rolls when an entry is written
// to a file last written in an earlier day (or hour, as RollEvery asks): the file is moved aside
// as name.yyyy-MM-dd.ext (name.yyyy-MM-dd-HH.ext hourly) after that last write, replacing a roll
// file of that name with Overwrite, and a new file is started.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One message to log.
    /// </summary>
    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Categories = new List<string>();
            Severity = TraceEventType.Information;
        }

        public string Message { get; set; }
        public ICollection<string> Categories { get; set; }
        public TraceEventType Severity { get; set; }
    }

    /// <summary>
    /// Sends entries to the listeners of their categories.
    /// </summary>
    public class LogWriter
    {
        private readonly Dictionary<string, List<RollingFlatFileTraceListener>> _categories;
        private readonly string _defaultCategory;

        internal LogWriter(LoggingSettings settings)
        {
            _categories = new Dictionary<string, List<RollingFlatFileTraceListener>>();
            foreach (var category in settings.Categories)
            {
                foreach (var listener in category.Value)
                {
                    listener.Open();
                }
                _categories[category.Key] = new List<RollingFlatFileTraceListener>(category.Value);
            }
            _defaultCategory = settings.DefaultCategory;
        }

        /// <summary>
        /// Writes the message in the default category with Information severity.
        /// </summary>
        public void Write(string message)
        {
            Write(new LogEntry { Message = message });
        }

        /// <summary>
        /// An entry without categories goes to the default category. Unknown categories are skipped.
        /// </summary>
        public void Write(LogEntry log)
        {
            var names = log.Categories.Count > 0 ? (IEnumerable<string>)log.Categories : new[] { _defaultCategory };
            var written = new HashSet<RollingFlatFileTraceListener>();
            List<RollingFlatFileTraceListener> listeners;
            foreach (var name in names)
            {
                if (name != null && _categories.TryGetValue(name, out listeners))
                {
                    foreach (var listener in listeners)
                    {
                        if (written.Add(listener))
                        {
                            listener.Write(log);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Obtained from the container. Traces are started with new Tracer(category).
    /// </summary>
    public class TraceManager
    {
        internal TraceManager()
        {
        }
    }

    /// <summary>
    /// Logs a Start entry when created and a Stop entry with the elapsed time when disposed, in the
    /// category named by the operation, through the current container's LogWriter.
    /// </summary>
    public class Tracer : IDisposable
    {
        private readonly LogWriter _writer;
        private readonly string _operation;
        private readonly Stopwatch _stopwatch;
        private bool _disposed;

        public Tracer(string operation)
        {
            _writer = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            _operation = operation;
            _stopwatch = Stopwatch.StartNew();
            _Write(TraceEventType.Start, "Start Trace: Activity '" + operation + "'");
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _stopwatch.Stop();
                _Write(TraceEventType.Stop, "End Trace: Activity '" + _operation + "' (elapsed time: "
                    + _stopwatch.Elapsed.TotalSeconds.ToString("0.000") + " seconds)");
            }
        }

        private void _Write(TraceEventType severity, string message)
        {
            var entry = new LogEntry { Message = message, Severity = severity };
            entry.Categories.Add(_operation);
            _writer.Write(entry);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>
    /// Turns an entry into the text a listener writes.
    /// </summary>
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    public enum RollFileExistsBehavior
    {
        Overwrite
    }

    public enum RollInterval
    {
        None,
        Hour,
        Day
    }

    /// <summary>
    /// Appends formatted entries, between header and footer lines, to a file. Entries whose
    /// severity the filter excludes are dropped. The file is rolled as the top comment says.
    /// </summary>
    internal sealed class RollingFlatFileTraceListener
    {
        /// <summary>
        /// One lock for every file write in the process.
        /// </summary>
        private static readonly object _fileLock = new object();

        private ILogFormatter _formatter;

        public RollingFlatFileTraceListener()
        {
            Filter = SourceLevels.All;
        }

        public string FileName { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public SourceLevels Filter { get; set; }
        public RollInterval RollInterval { get; set; }
        public RollFileExistsBehavior RollFileExistsBehavior { get; set; }
        public CustomFormatterData Formatter { get; set; }

        /// <summary>
        /// Creates the formatter; called when a LogWriter is built.
        /// </summary>
        public void Open()
        {
            if (_formatter == null && Formatter != null)
            {
                _formatter = Formatter.CreateFormatter();
            }
        }

        public void Write(LogEntry log)
        {
            if (((int)Filter & (int)log.Severity) == 0 || string.IsNullOrEmpty(FileName))
            {
                return;
            }
            var text = _formatter != null ? _formatter.Format(log) : log.Message;
            lock (_fileLock)
            {
                var path = Path.GetFullPath(FileName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                _Roll(path);
                using (var writer = new StreamWriter(path, true))
                {
                    if (!string.IsNullOrEmpty(Header))
                    {
                        writer.WriteLine(Header);
                    }
                    writer.WriteLine(text);
                    if (!string.IsNullOrEmpty(Footer))
                    {
                        writer.WriteLine(Footer);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the file aside when its last write was before the current day (or hour).
        /// </summary>
        private void _Roll(string path)
        {
            if (RollInterval == RollInterval.None || !File.Exists(path))
            {
                return;
            }
            var now = DateTime.Now;
            var start = RollInterval == RollInterval.Day ? now.Date : now.Date.AddHours(now.Hour);
            var last = File.GetLastWriteTime(path);
            if (last >= start)
            {
                return;
            }
            var roll = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "."
                + last.ToString(RollInterval == RollInterval.Day ? "yyyy-MM-dd" : "yyyy-MM-dd-HH") + Path.GetExtension(path));
            if (RollFileExistsBehavior == RollFileExistsBehavior.Overwrite && File.Exists(roll))
            {
                File.Delete(roll);
            }
            File.Move(path, roll);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// A custom formatter: its type and constructor attributes.
    /// </summary>
    public class CustomFormatterData
    {
        private readonly Type _type;
        private readonly NameValueCollection _attributes;

        internal CustomFormatterData(Type type, NameValueCollection attributes)
        {
            _type = type;
            _attributes = attributes ?? new NameValueCollection();
        }

        internal ILogFormatter CreateFormatter()
        {
            return (ILogFormatter)Activator.CreateInstance(_type, new NameValueCollection(_attributes));
        }
    }

    /// <summary>
    /// The logging section: categories in the order configured, each with its listeners. The
    /// first category is the default one.
    /// </summary>
    internal sealed class LoggingSettings
    {
        public const string SectionName = "loggingConfiguration";

        public LoggingSettings()
        {
            Categories = new List<KeyValuePair<string, List<RollingFlatFileTraceListener>>>();
        }

        public List<KeyValuePair<string, List<RollingFlatFileTraceListener>>> Categories { get; private set; }

        public string DefaultCategory
        {
            get { return Categories.Count > 0 ? Categories[0].Key : null; }
        }

        public List<RollingFlatFileTraceListener> Category(string name)
        {
            var found = Categories.Find(c => c.Key == name);
            if (found.Value == null)
            {
                found = new KeyValuePair<string, List<RollingFlatFileTraceListener>>(name, new List<RollingFlatFileTraceListener>());
                Categories.Add(found);
            }
            return found.Value;
        }
    }

    /// <summary>
    /// Start of the fluent logging setup.
    /// </summary>
    public class LoggingSettingsBuilder
    {
        internal LoggingSettingsBuilder(LoggingSettings settings)
        {
            Settings = settings;
        }

        internal LoggingSettings Settings { get; private set; }

        public LoggingOptionsBuilder WithOptions
        {
            get { return new LoggingOptionsBuilder(Settings); }
        }

        public LoggingCategoryBuilder LogToCategoryNamed(string categoryName)
        {
            return new LoggingCategoryBuilder(Settings, Settings.Category(categoryName));
        }

        public SpecialSourcesBuilder SpecialSources
        {
            get { return new SpecialSourcesBuilder(Settings); }
        }
    }

    /// <summary>
    /// Logging options. Impersonation does not apply to the stand-in.
    /// </summary>
    public class LoggingOptionsBuilder
    {
        private readonly LoggingSettings _settings;

        internal LoggingOptionsBuilder(LoggingSettings settings)
        {
            _settings = settings;
        }

        public LoggingSettingsBuilder DoNotRevertImpersonation()
        {
            return new LoggingSettingsBuilder(_settings);
        }
    }

    /// <summary>
    /// A category being configured.
    /// </summary>
    public class LoggingCategoryBuilder
    {
        private readonly LoggingSettings _settings;
        private readonly List<RollingFlatFileTraceListener> _listeners;

        internal LoggingCategoryBuilder(LoggingSettings settings, List<RollingFlatFileTraceListener> listeners)
        {
            _settings = settings;
            _listeners = listeners;
        }

        public LoggingCategoryBuilder SendTo
        {
            get { return this; }
        }

        /// <summary>
        /// Adds a rolling flat file listener to the category. The stand-in does not need its name.
        /// </summary>
        public RollingFileBuilder RollingFile(string listenerName)
        {
            var listener = new RollingFlatFileTraceListener();
            _listeners.Add(listener);
            return new RollingFileBuilder(_settings, listener);
        }
    }

    /// <summary>
    /// A rolling flat file listener being configured. It goes on to further categories.
    /// </summary>
    public class RollingFileBuilder : LoggingSettingsBuilder
    {
        private readonly RollingFlatFileTraceListener _listener;

        internal RollingFileBuilder(LoggingSettings settings, RollingFlatFileTraceListener listener)
            : base(settings)
        {
            _listener = listener;
        }

        public RollingFileBuilder WhenRollFileExists(RollFileExistsBehavior behavior)
        {
            _listener.RollFileExistsBehavior = behavior;
            return this;
        }

        public RollingFileBuilder WithHeader(string header)
        {
            _listener.Header = header;
            return this;
        }

        public RollingFileBuilder WithFooter(string footer)
        {
            _listener.Footer = footer;
            return this;
        }

        public RollingFileBuilder RollEvery(RollInterval interval)
        {
            _listener.RollInterval = interval;
            return this;
        }

        /// <summary>
        /// Entries pass when their severity is among the levels.
        /// </summary>
        public RollingFileBuilder Filter(SourceLevels sourceLevel)
        {
            _listener.Filter = sourceLevel;
            return this;
        }

        public RollingFileBuilder FormatWith(CustomFormatterData formatter)
        {
            _listener.Formatter = formatter;
            return this;
        }

        public RollingFileBuilder ToFile(string fileName)
        {
            _listener.FileName = fileName;
            return this;
        }
    }

    /// <summary>
    /// The special log sources.
    /// </summary>
    public class SpecialSourcesBuilder
    {
        private readonly LoggingSettings _settings;

        internal SpecialSourcesBuilder(LoggingSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The stand-in sends no logging errors here: they reach the caller. A category named after
        /// it is registered like any other.
        /// </summary>
        public LoggingSettingsBuilder LoggingErrorsAndWarningsCategory
        {
            get { return new LoggingSettingsBuilder(_settings); }
        }
    }
}
