using System;
using DRARORO.DeviceAccessManager.Strings.Properties;
using DRARORO.SecureProducts.Interfaces;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Provides functionality to log the Audit events using the EventLog facility
    /// </summary>
    public class EventLogAudit : IAudit
    {
        private ILog log;

        /// <summary>
        /// Initializes a new instance of the EventLogAudit class
        /// </summary>
        /// <param name="logToUse">The log object to use to record the event</param>
        public EventLogAudit(ILog logToUse)
        {
            if (logToUse == null)
            {
                throw new ArgumentNullException("logToUse");
            }

            this.log = logToUse;
        }

        /// <summary>
        /// Logs a policy change event
        /// </summary>
        /// <param name="auditDetail">The text of the policy change</param>
        public void AuditPolicyChange(string auditDetail)
        {
            // The current Windows domain and user go into the message so each change names who
            // made it. The base message has one placeholder, which takes them with the detail.
            this.log.ReportInfo(Resources.AuditBaseMessage, Environment.UserDomainName + "\\" + Environment.UserName + " " + auditDetail);
        }

        /// <summary>
        /// Logs switch turn on or turn off event
        /// </summary>
        /// <param name="isEnabled">Is Asset Control turned on or turned off</param>
        public void AuditSwitchOnOff(bool isEnabled)
        {
            // The on and off events use separate messages but record the same user fields.
            this.AuditPolicyChange(isEnabled ? Resources.AuditSwitchOn : Resources.AuditSwitchOff);
        }
    }
}
