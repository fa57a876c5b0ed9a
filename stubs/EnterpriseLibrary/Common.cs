// Stand-in for Microsoft Enterprise Library (Common.Configuration), written from its callers in
// this tree (DssEntlib.cs, DssTraceFormatter.cs); it is not the real library. Members that are
// extension methods in the real library are instance members here.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration class of a custom provider. The stand-in reads no configuration
    /// files, so the type is not kept.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
        }
    }

    /// <summary>
    /// A set of named configuration sections.
    /// </summary>
    public interface IConfigurationSource : IDisposable
    {
        object GetSection(string sectionName);
        void Add(string sectionName, object configurationSection);
    }

    /// <summary>
    /// Sections held in memory, filled by ConfigurationSourceBuilder.
    /// </summary>
    public class DictionaryConfigurationSource : IConfigurationSource
    {
        private readonly Dictionary<string, object> _sections = new Dictionary<string, object>();

        public object GetSection(string sectionName)
        {
            object section;
            return _sections.TryGetValue(sectionName, out section) ? section : null;
        }

        public void Add(string sectionName, object configurationSection)
        {
            _sections[sectionName] = configurationSection;
        }

        public void Dispose()
        {
            _sections.Clear();
        }
    }

    /// <summary>
    /// Configuration read from a file. The stand-in cannot read Enterprise Library files.
    /// </summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        public FileConfigurationSource(string configurationFilepath)
        {
            throw new NotSupportedException("The Enterprise Library stand-in cannot read '"
                + configurationFilepath + "'. Remove the file to use the setup built in code.");
        }

        public object GetSection(string sectionName)
        {
            return null;
        }

        public void Add(string sectionName, object configurationSection)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Starting point for a custom formatter. It carries nothing in the stand-in.
    /// </summary>
    public class FormatterBuilder
    {
    }

    /// <summary>
    /// Builds logging and exception handling configuration in code.
    /// </summary>
    public class ConfigurationSourceBuilder
    {
        private LoggingSettings _logging;
        private ExceptionHandlingSettings _exceptionHandling;

        public LoggingSettingsBuilder ConfigureLogging()
        {
            if (_logging == null)
            {
                _logging = new LoggingSettings();
            }
            return new LoggingSettingsBuilder(_logging);
        }

        public ExceptionHandlingSettingsBuilder ConfigureExceptionHandling()
        {
            if (_exceptionHandling == null)
            {
                _exceptionHandling = new ExceptionHandlingSettings();
            }
            return new ExceptionHandlingSettingsBuilder(_exceptionHandling);
        }

        /// <summary>
        /// A formatter of the given type, created through its NameValueCollection constructor.
        /// The builder and the name are not needed by the stand-in.
        /// </summary>
        public CustomFormatterData CustomFormatterNamed(FormatterBuilder formatterBuilder, string customFormatterName, Type customFormatterType)
        {
            return CustomFormatterNamed(formatterBuilder, customFormatterName, customFormatterType, new NameValueCollection());
        }

        public CustomFormatterData CustomFormatterNamed(FormatterBuilder formatterBuilder, string customFormatterName, Type customFormatterType, NameValueCollection attributes)
        {
            if (customFormatterType == null)
            {
                throw new ArgumentNullException("customFormatterType");
            }
            return new CustomFormatterData(customFormatterType, attributes);
        }

        /// <summary>
        /// Writes the built sections into the source, replacing sections of the same name.
        /// </summary>
        public void UpdateConfigurationWithReplace(IConfigurationSource configurationSource)
        {
            if (_logging != null)
            {
                configurationSource.Add(LoggingSettings.SectionName, _logging);
            }
            if (_exceptionHandling != null)
            {
                configurationSource.Add(ExceptionHandlingSettings.SectionName, _exceptionHandling);
            }
        }
    }

    /// <summary>
    /// Holds the LogWriter, TraceManager and exception policies built from a configuration source.
    /// </summary>
    public sealed class EnterpriseLibraryContainer
    {
        private static readonly object _currentLock = new object();
        private static EnterpriseLibraryContainer _current;

        private readonly LogWriter _logWriter;
        private readonly TraceManager _traceManager;

        private EnterpriseLibraryContainer(IConfigurationSource configurationSource)
        {
            var logging = configurationSource.GetSection(LoggingSettings.SectionName) as LoggingSettings;
            _logWriter = new LogWriter(logging ?? new LoggingSettings());
            _traceManager = new TraceManager();
            ExceptionHandling = configurationSource.GetSection(ExceptionHandlingSettings.SectionName) as ExceptionHandlingSettings
                ?? new ExceptionHandlingSettings();
        }

        /// <summary>
        /// The global container. Until one is set it is an empty one: no categories, no policies.
        /// </summary>
        public static EnterpriseLibraryContainer Current
        {
            get
            {
                lock (_currentLock)
                {
                    if (_current == null)
                    {
                        _current = CreateDefaultContainer(new DictionaryConfigurationSource());
                    }
                    return _current;
                }
            }
            set
            {
                lock (_currentLock)
                {
                    _current = value;
                }
            }
        }

        internal ExceptionHandlingSettings ExceptionHandling { get; private set; }

        public static EnterpriseLibraryContainer CreateDefaultContainer(IConfigurationSource configurationSource)
        {
            if (configurationSource == null)
            {
                throw new ArgumentNullException("configurationSource");
            }
            return new EnterpriseLibraryContainer(configurationSource);
        }

        /// <summary>
        /// Resolves LogWriter or TraceManager.
        /// </summary>
        public T GetInstance<T>()
        {
            if (typeof(T) == typeof(LogWriter))
            {
                return (T)(object)_logWriter;
            }
            if (typeof(T) == typeof(TraceManager))
            {
                return (T)(object)_traceManager;
            }
            throw new ConfigurationErrorsException("The Enterprise Library stand-in holds no instance of "
                + typeof(T).FullName + ".");
        }
    }
}
