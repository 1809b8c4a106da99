namespace DRARORO.SecureProducts.Common {
    using DRARORO.SecureProducts.Interfaces;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Runtime.Caching;
    using Properties;

    /// <summary>
    /// Implements the ILog interface for writing messages to the windows event log
    /// </summary>
    public class Log : ILog {
        /// <summary>
        /// Initializes a new instance of the Log class for writing messages to the windows event log
        /// </summary>
        /// <param name="logSourceToUse">name to use as the eventlog source when writing messages to the eventlog</param>
        public Log(String logSourceToUse) {
            this.SourceName = logSourceToUse;
            this.TraceEnabled = true;
            this.ThrottleMessages = false;
            this.MessageThrottleInterval = new TimeSpan(1,0,0);
        }

        /// <summary>
        /// Prevent instantiation without parameters
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Log() {
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets log source when writing to eventlog
        /// </summary>
        public String SourceName { get; set; }

        /// <summary>
        /// Gets or sets trace mode (enabled, disabled)
        /// </summary>
        public Boolean TraceEnabled { get; set; }

        /// <summary>
        /// Gets or sets message throttling (enabled, disabled)
        /// </summary>
        public Boolean ThrottleMessages { 
            get {
                return (this.ErrorMessageCache != null);
            }
            set {
                if (value == true && this.ErrorMessageCache == null) {
                    this.ErrorMessageCache = new MemoryCache("ErrorMessages");
                } else if (value == false && this.ErrorMessageCache != null) {
                    this.ErrorMessageCache.Dispose();
                    this.ErrorMessageCache = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets TimeSpan default for sliding message
        /// </summary>
        public TimeSpan MessageThrottleInterval { get; set; }

        /// <summary>
        /// Gets or sets ErrorMessageCache for message throttling optimization
        /// </summary>
        private MemoryCache ErrorMessageCache { get; set; }
        #endregion Public Properties


        #region Public Functions
        /// <summary>
        /// Writes debug message to the trace log.
        /// </summary>
        /// <param name="traceMessage">Message or format string, similar to String.Format, to write to the trace log.</param>
        /// <param name="traceArgs">Arguments to use with a format string.</param>
        public virtual void Trace(String traceMessage, params object[] traceArgs) {
            if (TraceEnabled) {
                try {
                    //-- caller can specify null for message argument
                    String eventMessage = String.Format(
                        CultureInfo.CurrentCulture,
                        "[{0}] {1}",
                        this.SourceName,
                        traceMessage
                        );
                    
                    System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, eventMessage, traceArgs));
                } catch (Exception ex) {
                    System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, Resources.ErrorUnableToTraceMessage, traceMessage, ex.Message));
                }
            }
        }

        /// <summary>
        /// Writes error message to the event log.
        /// </summary>
        /// <param name="errorMessage">Error message with optional event id prefix (eventId:message)</param>
        /// <param name="errorArgs">Arguments to use with a format string.</param>
        public virtual String ReportError(String errorMessage, params object[] errorArgs) {
            return this.ReportMessage(errorMessage, EventLogEntryType.Error , errorArgs);
        }

        /// <summary>
        /// Writes warning message to the event log.
        /// </summary>
        /// <param name="warningMessage">Warning message with optional event id prefix (eventId:message)</param>
        /// <param name="warningArgs">Arguments to use with a format string.</param>
        public virtual String ReportWarning(String warningMessage, params object[] warningArgs) {
            return this.ReportMessage(warningMessage, EventLogEntryType.Warning, warningArgs);
        }

        /// <summary>
        /// Writes information message to the event log.
        /// </summary>
        /// <param name="infoMessage">Information message</param>
        /// <param name="infoArgs">Arguments to use with a format string.</param>
        public virtual String ReportInfo(String infoMessage, params object[] infoArgs) {
            return this.ReportMessage(infoMessage, EventLogEntryType.Information, infoArgs);
        }
        #endregion Public Functions

        #region Public Methods
        /// <summary>
        /// Reports a message to the event log with with requested message type.
        /// </summary>
        /// <param name="messageToReport">Message with optional event id prefix (eventId|message), may contain format placeholders {0 ... n}</param>
        /// <param name="messageType">event type for message</param>
        /// <param name="messageArgs">Reference arguments for message formatting</param>
        /// <returns>complete formatted message logged to the eventlog</returns>
        public String ReportMessage(String messageToReport, EventLogEntryType messageType,  params object[] messageArgs) {
            String fullMessage = null;
            String eventMessage = null;
            
            try { 
                fullMessage = String.Format(CultureInfo.CurrentCulture, messageToReport, messageArgs);
                Int32 eventId = 0;

                Int32 pipeIndex = fullMessage.IndexOf("|", StringComparison.Ordinal);
                if (pipeIndex > 0) {
                    if (Int32.TryParse(fullMessage.Substring(0, pipeIndex), out eventId)) {

                        if (fullMessage.Length - 1 > pipeIndex) {
                             eventMessage = fullMessage.Substring(pipeIndex + 1);
                        } else {
                            throw new ArgumentException(Resources.ErrorMessageHasNoText);
                        }
                    } else {
                        eventId = 0;
                        eventMessage = fullMessage;
                    }
                } else {
                    eventId = 0;
                    eventMessage = fullMessage;
                }

                Trace("{0}", eventMessage);
                WriteMessageToEventLog(eventMessage, messageType, eventId);
            } catch (Exception traceEx) {
                try {
                    StringBuilder argMessages = new StringBuilder();
                    if (messageArgs != null) {
                        for (Int32 i = 0; i < messageArgs.Length; i++) {
                            argMessages.AppendFormat(
                                Resources.ArgumentFormatString,
                                i + 1,
                                Convert.ToString(messageArgs[i], CultureInfo.CurrentCulture)
                                );
                        }
                    }
                    eventMessage = String.Format(
                        CultureInfo.CurrentCulture, Resources.ErrorReportingError,
                        traceEx.Message,
                        messageToReport,
                        messageArgs == null ? 0 : messageArgs.Length,
                        argMessages.ToString()
                        );
                    System.Diagnostics.Trace.WriteLine(eventMessage);
                    WriteMessageToEventLog(eventMessage, EventLogEntryType.Error, 0);
                } catch  // errors while reporting a failure are ignored
                {
                }
            }
            return eventMessage;
        }

        /// <summary>
        /// Reports a message to the event log with with error message type and throws SecureProductException with message returned from ReportError
        /// </summary>
        /// <param name="errorMessage">Message with optional event id prefix (eventId|message), may contain format placeholders {0 ... n}</param>
        /// <param name="innerException">Inner exception to add to the reported exception</param>
        /// <param name="errorArgs">Reference arguments for message formatting</param>
        public void ReportErrorThrow(String errorMessage, Exception innerException, params object[] errorArgs) {
            throw new SecureProductException(this.ReportError(errorMessage, errorArgs), innerException);
        }

        /// <summary>
        /// Reports a message to the event log with with error message type and optionally throws SecureProductException with message returned from ReportError
        /// </summary>
        /// <param name="errorMessage">Message with optional event id prefix (eventId|message), may contain format placeholders {0 ... n}</param>
        /// <param name="exceptionToLog">Exception whose messages, and those of its inner exceptions, are added to the report</param>
        /// <param name="throwException">Specifies whether to throw a SecureProductException</param>
        /// <param name="errorArgs">Reference arguments for message formatting</param>
        public void ReportErrorWithException(String errorMessage, Exception exceptionToLog, Boolean throwException, params object[] errorArgs) {
            Exception originalException = exceptionToLog;
            StringBuilder traceBuilder = new StringBuilder(errorMessage);
            traceBuilder.AppendLine();
            traceBuilder.AppendLine();
            traceBuilder.AppendLine(Resources.ExceptionDetailMessage);
            while (exceptionToLog != null) {
                traceBuilder.AppendLine();
                // Braces are doubled so ReportError's formatting keeps the exception text as it is.
                traceBuilder.AppendLine(exceptionToLog.Message.Replace("{", "{{").Replace("}", "}}"));
                exceptionToLog = exceptionToLog.InnerException;
            }
            String finalMessage = this.ReportError(traceBuilder.ToString(), errorArgs);

            if (throwException) {
                throw new SecureProductException(finalMessage, originalException);
            }
        }
        #endregion Public Methods

        #region Protected Methods/Functions
        /// <summary>
        /// Writes given message to the event log with the supplied event type
        /// </summary>
        /// <param name="eventMessage">message to write to the eventlog</param>
        /// <param name="entryType">eventlog message type to use</param>
        /// <param name="id">event id to use</param>
        private void WriteMessageToEventLog(String eventMessage, EventLogEntryType entryType, int id) {
            if (this.ThrottleMessages) {
                if (!this.ErrorMessageCache.Contains(eventMessage)) {
                    EventLog.WriteEntry(this.SourceName, eventMessage, entryType, id);
                    this.ErrorMessageCache.Add(eventMessage, new Object(), new CacheItemPolicy() { SlidingExpiration = this.MessageThrottleInterval });
                }
            } else {
                EventLog.WriteEntry(this.SourceName, eventMessage, entryType, id);
            }
        }
        #endregion Protected Methods/Functions
    }
}
