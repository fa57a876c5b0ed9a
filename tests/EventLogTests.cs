/*
 * Writes one information event, one warning event and one error event through DssEventLog, then
 * finds each in the local event log by its source and a unique text. Each entry is checked for its
 * instance id, its entry type and parts of its message: the user line, and the stack and steps
 * passed to the error call.
 */
using System;
using System.Diagnostics;
using System.Linq;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// Mono's local event log (MONO_EVENTLOG_TYPE=local:folder, set by the test command) stands
    /// for the Windows event log.
    /// </summary>
    public class EventLogTests
    {
        private static EventLogEntry _Entry(string source, string text)
        {
            // LogNameFromSourceName looks up which log the source is registered in on the local
            // machine, ".".
            var log = new EventLog(EventLog.LogNameFromSourceName(source, "."));
            // Single fails if the text was written under that source more than once or not at all.
            return log.Entries.Cast<EventLogEntry>().Single(e => e.Source == source && e.Message.Contains(text));
        }

        [Fact]
        public void EntriesAreWrittenWithTheirIdsAndTypes()
        {
            // Without it Mono has no event log: the source never exists and the calls recurse.
            Assert.StartsWith("local:", Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE"));
            // A fresh Guid keeps this run's entries apart from any left in the log by earlier
            // runs.
            var text = Guid.NewGuid().ToString();
            DssEventLog.CreateInformationEvent("information " + text);
            DssEventLog.CreateWarningEvent("warning " + text);
            DssEventLog.CreateSystemErrorEvent("error " + text, "the stack", "the steps");

            var information = _Entry("Source Name", "information " + text);
            Assert.Equal(1, information.InstanceId);
            Assert.Equal(EventLogEntryType.Information, information.EntryType);
            Assert.Contains("\nUser\n", information.Message);
            var warning = _Entry("Warning Source", "warning " + text);
            Assert.Equal(2, warning.InstanceId);
            Assert.Equal(EventLogEntryType.Warning, warning.EntryType);
            var error = _Entry("SystemError", "error " + text);
            Assert.Equal(3, error.InstanceId);
            Assert.Equal(EventLogEntryType.Error, error.EntryType);
            Assert.Contains("the stack", error.Message);
            Assert.Contains("the steps", error.Message);
        }
    }
}
