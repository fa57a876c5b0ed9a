/*
 * Sets up Enterprise Library logging and exception handling once per process and wraps them in
 * static helpers. Initialize merges log options from defaults, app settings and the caller. It
 * then builds the container either from an EntLib.config file beside the entry assembly or from
 * code, and caches the TraceManager and LogWriter it resolves. The logging helpers write through
 * DefaultWriter, so Initialize must run before any of them. The exception helpers route to named
 * policies that the same container supplies.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;

using log = Microsoft.Practices.EnterpriseLibrary.Logging;
using ef = Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using tf = Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using exh = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using exl = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging;
using epl = Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace LANNOLOR.Solutions.Generic
{
    public static class DssEntlib
    {
        #region private/protected

        /// <summary>
        /// Stays 0 until an Initialize call completes; once it is 1, every later Initialize call
        /// returns without reading its options.
        /// </summary>
        private static int _isInitialised = 0;
        /// <summary>
        /// Effective option set read by _InitialiseFromCode: EnableDebugLogging and
        /// EnablePerformanceLogging hold bools, and DebugLogPath and PerformanceLogPath hold
        /// strings.
        /// </summary>
        private static Dictionary<string, object> _initializeOptions = new Dictionary<string, object>();

        public const string DebugTraceCategory = "Debug Tracing Policy";
        public const string PerformanceTraceCategory = "Performance Tracing Policy";

        /// <summary>
        /// Both stay null until Initialize resolves them from the container.
        /// </summary>
        public static log.TraceManager TraceMgr { get; set; }
        public static log.LogWriter DefaultWriter { get; set; }

        #endregion

        #region interface

        public static void Initialize(bool reportExceptions = false)
        {
            if (_isInitialised == 0)
            {
                Initialize(null, reportExceptions);
            }
        }

        public static void Initialize(Dictionary<string, object> initializeOptions, bool reportExceptions)
        {
            if (_isInitialised == 0)
            {
                DssTraceFormatter.ReportExceptions = reportExceptions;
                // The application name defaults to the entry file name without extension. A
                // "--app" argument in any letter case, followed by a value, replaces it, so
                // "C:\Tools\Viewer.exe --app Planner" gives "Planner" and a debug log named
                // Planner.trace.
                var argms = Environment.GetCommandLineArgs();
                var entryAssembly = argms[0];
                var appName = Path.GetFileNameWithoutExtension(entryAssembly);
                for (int i = 1; i < argms.Length; i++)
                {
                    if (string.Compare(argms[i], "--app", true) == 0 && (i + 1) < argms.Length)
                    {
                        appName = argms[i + 1];
                        break;
                    }
                }
                var defaultLogPath = Path.Combine(Path.GetTempPath(), "DHIDSS");

                // Precedence runs from the defaults, through the DssTraceLog and DssPerformanceLog
                // app settings, to the caller's dictionary, each overwriting the one before.
                if (!_initializeOptions.ContainsKey("EnableDebugLogging"))
                {
                    _initializeOptions.Add("EnableDebugLogging", false);
                }

                if (!_initializeOptions.ContainsKey("EnablePerformanceLogging"))
                {
                    _initializeOptions.Add("EnablePerformanceLogging", false);
                }

                if (!_initializeOptions.ContainsKey("DebugLogPath"))
                {
                    _initializeOptions.Add("DebugLogPath", Path.Combine(defaultLogPath, appName + ".trace"));
                }

                if (!_initializeOptions.ContainsKey("PerformanceLogPath"))
                {
                    _initializeOptions.Add("PerformanceLogPath", Path.Combine(defaultLogPath, "Performance.log"));
                }

                // A non-empty DssTraceLog setting both sets the debug log path and turns debug
                // logging on; DssPerformanceLog does the same for performance logging below.
                var logPath = ConfigurationManager.AppSettings["DssTraceLog"];
                if (!string.IsNullOrEmpty(logPath))
                {
                    _initializeOptions["EnableDebugLogging"] = true;
                    _initializeOptions["DebugLogPath"] = logPath;
                }

                logPath = ConfigurationManager.AppSettings["DssPerformanceLog"];
                if (!string.IsNullOrEmpty(logPath))
                {
                    _initializeOptions["EnablePerformanceLogging"] = true;
                    _initializeOptions["PerformanceLogPath"] = logPath;
                }

                // Caller values overwrite any key and may add new ones; a value of the wrong type
                // under one of the four known keys makes the later casts throw.
                if (initializeOptions != null)
                {
                    foreach (var key in initializeOptions.Keys)
                    {
                        var value = initializeOptions[key];
                        _initializeOptions[key] = value;
                    }
                }

                logPath = (string)_initializeOptions["PerformanceLogPath"];
                // Rooting runs after all merging, so a relative name from any source, such as
                // "Perf.log", ends up in the DHIDSS folder under the user's temp directory.
                if (!Path.IsPathRooted(logPath))
                {
                    _initializeOptions["PerformanceLogPath"] = Path.Combine(defaultLogPath, logPath);
                }

                logPath = (string)_initializeOptions["DebugLogPath"];
                if (!Path.IsPathRooted(logPath))
                {
                    _initializeOptions["DebugLogPath"] = Path.Combine(defaultLogPath, logPath);
                }

                // When EntLib.config exists, it supplies the whole configuration and the merged
                // options above are never read.
                var path = Path.Combine(Path.GetDirectoryName(entryAssembly), "EntLib.config");
                if (File.Exists(path))
                {
                    _InitializeFromFile(path);
                }
                else
                {
                    _InitialiseFromCode();
                }

                TraceMgr = epl.EnterpriseLibraryContainer.Current.GetInstance<log.TraceManager>();
                DefaultWriter = epl.EnterpriseLibraryContainer.Current.GetInstance<log.LogWriter>();
            }

            // A throw during setup skips this line and leaves the flag at 0, so a later call tries
            // the setup again.
            _isInitialised = 1;
        }

        /// <summary>
        /// The Tracer writes start and end entries to the category; dispose it, for example with
        /// using, to end the trace.
        /// </summary>
        public static log.Tracer StartTrace()
        {
            return new log.Tracer(DebugTraceCategory);
        }

        public static log.Tracer StartTrace(string operation)
        {
            return new log.Tracer(operation);
        }

        /// <summary>
        /// Uses the writer's default category and severity; throws NullReferenceException if
        /// Initialize has not run.
        /// </summary>
        public static void LogWrite(string message)
        {
            DefaultWriter.Write(message);
        }

        /// <summary>
        /// Writes an Information entry in the performance category; with the code-built
        /// configuration it is dropped unless performance logging is enabled.
        /// </summary>
        public static void LogPerfomance(string message)
        {
            LogWrite(message, PerformanceTraceCategory);
        }

        public static void LogWrite(string message, TraceEventType traceEventType)
        {
            LogWrite(message, traceEventType, DebugTraceCategory);
        }

        public static void LogWrite(string message, string category)
        {
            LogWrite(message, TraceEventType.Information, category);
        }

        public static void LogWrite(string message, TraceEventType traceEventType, string category)
        {
            log.LogEntry entry = new log.LogEntry();

            entry.Message = message;
            entry.Categories.Add(category);
            entry.Severity = traceEventType;

            DefaultWriter.Write(entry);
        }

        public static bool HandleException(Exception ex)
        {
            return HandleException(ex, "Exception Policy");
        }

        public static bool HandleException(Exception ex, string policy)
        {
            // Returns Enterprise Library's rethrow recommendation for the named policy; true means
            // the policy asks the caller to rethrow.
            return exh.ExceptionPolicy.HandleException(ex, policy);
        }

        public static bool HandleBusinessLayerException(Exception ex)
        {
            return HandleException(ex, "Business Layer Exception Policy");
        }

        public static bool HandleDataLayerException(Exception ex)
        {
            return HandleException(ex, "Data Layer Exception Policy");
        }

        public static bool HandleUILayerException(Exception ex)
        {
            return HandleException(ex, "UI Layer Exception Policy");
        }

        public static bool HandleGlobalLayerException(Exception ex)
        {
            return HandleException(ex, "Global Exception Policy");
        }

        /// <summary>
        /// Declared as an extension method, so callers can write ex.HandleRecoverableException().
        /// </summary>
        public static bool HandleRecoverableException(this Exception ex)
        {
            return HandleException(ex, "Recoverable Exception Policy");
        }

        #endregion

        #region EnterpriseLibrary configuration helpers

        /// <summary>
        /// Replaces the global EnterpriseLibraryContainer.Current, so the change affects every
        /// Enterprise Library consumer in the process.
        /// </summary>
        static private void _InitializeFromFile(string entlibConfig)
        {
            epl.ConfigurationSourceBuilder sourceBuilder
            = new epl.ConfigurationSourceBuilder();
            using (epl.FileConfigurationSource configurationSource
            = new epl.FileConfigurationSource(entlibConfig))
            {
                sourceBuilder.UpdateConfigurationWithReplace(
                configurationSource);
                epl.EnterpriseLibraryContainer.Current
                = epl.EnterpriseLibraryContainer.CreateDefaultContainer(
                configurationSource);
            }

        }

        static private void _InitialiseFromCode()
        {
            epl.ConfigurationSourceBuilder sourceBuilder
             = new epl.ConfigurationSourceBuilder();

            // Direct casts: these keys must hold a bool and a string respectively, which
            // Initialize's own defaults satisfy.
            bool enableDebug = (bool)_initializeOptions["EnableDebugLogging"];
            bool enablePerf = (bool)_initializeOptions["EnablePerformanceLogging"];

            string debugLogPath = (string)_initializeOptions["DebugLogPath"];
            string performanceLogPath = (string)_initializeOptions["PerformanceLogPath"];

            // The name is not assembly-qualified, so Type.GetType searches only the calling
            // assembly and mscorlib, and DssTraceFormatter must live in this assembly.
            Type dssFormatter = Type.GetType("LANNOLOR.Solutions.Generic.DssTraceFormatter");

            // Only the performance formatter receives this performance=yes attribute; both
            // formatters use the DssTraceFormatter type.
            var performanceAttributes = new System.Collections.Specialized.NameValueCollection();
            performanceAttributes.Add("performance", "yes");

            // The debug category rolls its file daily and overwrites on roll. With debug logging
            // off it still passes Error entries, so errors always reach the trace file. The
            // performance category rolls hourly and passes Information only when enabled. Logging
            // errors and warnings go to the category named TraceListener.
            sourceBuilder.ConfigureLogging()
            .WithOptions.DoNotRevertImpersonation()
            .LogToCategoryNamed(DebugTraceCategory)
            .SendTo.RollingFile("TraceListener")
            .WhenRollFileExists(tf.RollFileExistsBehavior.Overwrite)
            .WithHeader("{----------------------------")
            .WithFooter("}----------------------------")
            .RollEvery(tf.RollInterval.Day)
            .Filter(enableDebug ? SourceLevels.All : SourceLevels.Error)
            .FormatWith(sourceBuilder.CustomFormatterNamed(new epl.FormatterBuilder(),
                                                            "DssFormatterTrace",
                                                            dssFormatter))
            .ToFile(debugLogPath)
            .LogToCategoryNamed(PerformanceTraceCategory)
            .SendTo.RollingFile("PerformanceListener")
            .WhenRollFileExists(tf.RollFileExistsBehavior.Overwrite)
            .WithHeader("{----------------------------")
            .WithFooter("}----------------------------")
            .RollEvery(tf.RollInterval.Hour)
            .Filter(enablePerf ? SourceLevels.Information : SourceLevels.Off)
            .FormatWith(sourceBuilder.CustomFormatterNamed(new epl.FormatterBuilder(),
                                                            "DssFormatterPerformance",
                                                            dssFormatter,
                                                            performanceAttributes))
            .ToFile(performanceLogPath)
            .SpecialSources.LoggingErrorsAndWarningsCategory.LogToCategoryNamed("TraceListener");

            // Every policy catches all exceptions and logs them to the debug category. The
            // Exception, Business Layer, UI Layer and Data Layer policies then recommend rethrow.
            // The Recoverable and Global policies do nothing further, so HandleException returns
            // false for them.
            sourceBuilder.ConfigureExceptionHandling()
            .GivenPolicyWithName("Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenNotifyRethrow()

            .GivenPolicyWithName("Business Layer Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenNotifyRethrow()

            .GivenPolicyWithName("UI Layer Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenNotifyRethrow()

            .GivenPolicyWithName("Data Layer Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenNotifyRethrow()

            .GivenPolicyWithName("Recoverable Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenDoNothing()

            .GivenPolicyWithName("Global Exception Policy")
            .ForExceptionType<Exception>()
            .LogToCategory(DebugTraceCategory)
            .ThenDoNothing();

            // The builder's sections are copied into an in-memory source, which then backs the new
            // global container.
            using (var configurationSource = new epl.DictionaryConfigurationSource())
            {
                sourceBuilder.UpdateConfigurationWithReplace(configurationSource);
                epl.EnterpriseLibraryContainer.Current = epl.EnterpriseLibraryContainer.CreateDefaultContainer(configurationSource);
            }
        }

        #endregion
    }
}
