/*
 * Checks that Log writes formatted messages to the Windows event log with matching entry types and
 * returns them, and that a broken format string is reported rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Linq;
using DRARORO.SecureProducts.Common;
using Xunit;

namespace Security.Tests.Common {
    public class LogTests {
        [Fact]
        public void ReportsInformationWarningsAndErrorsToTheEventLog() {
            String source = "SecurityTests" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Log log = new Log(source);

            Assert.Equal("info 1", log.ReportInfo("info {0}", 1));
            // The test expects a leading number and bar to become the entry's event id, here 7,
            // and to be cut from the message.
            Assert.Equal("warning", log.ReportWarning("7|warning"));
            log.ReportError("error {0}", "x");

            var entries = new EventLog(EventLog.LogNameFromSourceName(source, ".")).Entries.Cast<EventLogEntry>()
                .Where(e => e.Source == source).ToList();
            Assert.Equal(new[] { "info 1", "warning", "error x" }, entries.Select(e => e.Message).ToArray());
            Assert.Equal(new[] { EventLogEntryType.Information, EventLogEntryType.Warning, EventLogEntryType.Error }, entries.Select(e => e.EntryType).ToArray());
            Assert.Equal(7, entries[1].InstanceId);
        }

        [Fact]
        public void ReportsAFormatFailureInsteadOfThrowing() {
            Log log = new Log("SecurityTests" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Format item {1} with only one argument cannot be formatted, yet ReportError must
            // return text holding the raw format.
            String reported = log.ReportError("bad {1}", "only one");
            Assert.Contains("bad {1}", reported);
        }
    }
}
