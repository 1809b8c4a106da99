/*
 * Checks that EventLogAudit writes a policy change and both switch states through Log to the event
 * log, in call order, each naming the current Windows user.
 */
using System;
using System.Diagnostics;
using System.Linq;
using DRARORO.DeviceAccessManager;
using DRARORO.SecureProducts.Common;
using Xunit;

namespace Security.Tests.Core {
    public class EventLogAuditTests {
        [Fact]
        public void WritesPolicyChangesAndTheSwitchWithWhoMadeThemToTheEventLog() {
            // A random suffix gives this run its own source, keeping its entries apart from
            // earlier runs in the same log.
            String source = "SecurityTests" + Guid.NewGuid().ToString("N").Substring(0, 8);
            EventLogAudit audit = new EventLogAudit(new Log(source));

            audit.AuditPolicyChange("set the access for group Users");
            audit.AuditSwitchOnOff(false);
            audit.AuditSwitchOnOff(true);

            var messages = new EventLog(EventLog.LogNameFromSourceName(source, ".")).Entries.Cast<EventLogEntry>()
                .Where(e => e.Source == source).Select(e => e.Message).ToList();
            Assert.Equal(3, messages.Count);
            Assert.All(messages, m => Assert.Contains(Environment.UserName, m));
            Assert.Contains("set the access for group Users", messages[0]);
            Assert.Contains("turned device access control off", messages[1]);
            // The two switch messages differ in case, "off" against "On", and Assert.Contains
            // compares case-sensitively, so these texts must match exactly.
            Assert.Contains("turned device access control On", messages[2]);
        }
    }
}
