/*
 * Exercises DssEntlib's logging and exception policies. Each test runs in its own AppDomain
 * through Isolated.Run, so Initialize can be called afresh with its own option dictionary and
 * app.config settings. The tests write messages and then read back the trace and performance
 * files. They check which message reached which file, how a trace file from an earlier day is
 * rolled aside under a dated name, which policies ask for a rethrow, and how settings, options and
 * relative paths decide where logs go.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// DssEntlib is initialised once per domain, so each test runs in its own.
    /// </summary>
    public class EntlibTests
    {
        [Fact]
        public void LogWriteTraceAndPerformanceGoToTheirFiles()
        {
            Isolated.Run(() =>
            {
                var trace = Path.Combine(Isolated.Dir, "debug.trace");
                var performance = Path.Combine(Isolated.Dir, "perf.log");
                DssEntlib.Initialize(new Dictionary<string, object>
                {
                    { "EnableDebugLogging", true }, { "DebugLogPath", trace },
                    { "EnablePerformanceLogging", true }, { "PerformanceLogPath", performance }
                }, false);
                // StartTrace returns a disposable. Disposing it at the end of the using block
                // writes the End Trace line checked below.
                using (DssEntlib.StartTrace())
                {
                    DssEntlib.LogWrite("hello trace");
                    DssEntlib.LogPerfomance("hello performance");
                }
                var traceText = File.ReadAllText(trace);
                Assert.Contains("Start Trace: Activity 'Debug Tracing Policy'", traceText);
                // Carriage returns are stripped, so the check holds whether the writer ends lines
                // with CRLF or LF.
                Assert.Contains("\nMessage: hello trace\n}----", traceText.Replace("\r", ""));
                Assert.Contains("End Trace: Activity 'Debug Tracing Policy'", traceText);
                // Performance messages go only to the performance file, never into the debug
                // trace.
                Assert.DoesNotContain("hello performance", traceText);
                var performanceText = File.ReadAllText(performance);
                Assert.Contains("Message: hello performance", performanceText);
                Assert.Contains("Working set: ", performanceText);
            });
        }

        [Fact]
        public void ATraceFileLastWrittenTheDayBeforeIsRolledAside()
        {
            Isolated.Run(() =>
            {
                var trace = Path.Combine(Isolated.Dir, "trace.log");
                // The roll name carries the date of the file's last write in yyyy-MM-dd form,
                // taken from the same moment the file is stamped with.
                var yesterday = DateTime.Now.AddDays(-1);
                var roll = Path.Combine(Isolated.Dir, "trace." + yesterday.ToString("yyyy-MM-dd") + ".log");
                File.WriteAllText(trace, "yesterday");
                // Backdating the last-write time by one day is what makes initialisation treat the
                // current trace as belonging to an earlier day.
                File.SetLastWriteTime(trace, yesterday);
                // A file already sits under the roll name, so the test can show it is replaced
                // rather than kept.
                File.WriteAllText(roll, "older roll");
                Isolated.InitializeLog();
                DssEntlib.LogWrite("today");

                // The roll file of that name is overwritten and a new file is started.
                Assert.Equal("yesterday", File.ReadAllText(roll));
                var text = File.ReadAllText(trace);
                Assert.DoesNotContain("yesterday", text);
                Assert.Contains("Message: today", text);
            });
        }

        [Fact]
        public void PoliciesLogTheExceptionAndTellWhetherToRethrow()
        {
            Isolated.Run(() =>
            {
                var reported = new List<string>();
                Message.ShowExceptionDelegate = (message, exception) => reported.Add(message);
                var trace = Path.Combine(Isolated.Dir, "debug.trace");
                DssEntlib.Initialize(new Dictionary<string, object> { { "DebugLogPath", trace } }, true);
                DssEntlib.LogWrite("not an error");

                // HandleException and the business, UI and data layer handlers return true. The
                // recoverable and global handlers return false. All six exceptions are logged, so
                // the delegate is called six times.
                Assert.True(DssEntlib.HandleException(new Exception("e1")));
                Assert.True(DssEntlib.HandleBusinessLayerException(new Exception("e2")));
                Assert.True(DssEntlib.HandleUILayerException(new Exception("e3")));
                Assert.True(DssEntlib.HandleDataLayerException(new Exception("e4")));
                // HandleRecoverableException is called as an extension method on the exception
                // itself.
                Assert.False(new Exception("e5").HandleRecoverableException());
                Assert.False(DssEntlib.HandleGlobalLayerException(new Exception("e6")));

                // With debug logging off only the errors reach the trace file.
                var text = File.ReadAllText(trace);
                Assert.DoesNotContain("not an error", text);
                Assert.Contains("handled by policy 'Business Layer Exception Policy'", text);
                // The global-layer exception is written with its type and message, as
                // Exception.ToString formats them.
                Assert.Contains("System.Exception: e6", text);
                // ReportExceptions shows each logged exception through the host's dialog.
                Assert.Equal(6, reported.Count);
            });
        }

        [Fact]
        public void SettingsNameTheLogsAndOptionsOverrideThem()
        {
            Isolated.Run(() =>
            {
                // A relative path is taken under <temp>/DHIDSS.
                var relative = Path.GetFileName(Isolated.Dir) + ".log";
                // The relative name is built from the isolated folder's unique name, so runs do
                // not clash in the shared DHIDSS folder. That folder lies outside Dir, so the
                // finally block must delete the file itself.
                var resolved = Path.Combine(Path.GetTempPath(), "DHIDSS", relative);
                try
                {
                    // The options set only the performance path. The debug trace path comes from
                    // the DssTraceLog setting in app.config.
                    DssEntlib.Initialize(new Dictionary<string, object> { { "PerformanceLogPath", relative } }, false);
                    DssEntlib.LogWrite("hello settings");
                    DssEntlib.LogPerfomance("hello performance");
                    // A DssTraceLog setting also turns debug logging on.
                    Assert.Contains("Message: hello settings", File.ReadAllText(Path.Combine(Isolated.Dir, "settings.trace")));
                    Assert.Contains("Message: hello performance", File.ReadAllText(resolved));
                    // The PerformanceLogPath option wins over the DssPerformanceLog setting, so
                    // the file named by the setting is never created.
                    Assert.False(File.Exists(Path.Combine(Isolated.Dir, "settings.log")));
                }
                finally
                {
                    File.Delete(resolved);
                }
            }, "<add key='DssTraceLog' value='{dir}/settings.trace' /><add key='DssPerformanceLog' value='{dir}/settings.log' />");
        }
    }
}
