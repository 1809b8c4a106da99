/*
 * Defines the logging contract that the exception types depend on. The Report methods both record
 * a message and return its formatted text, which callers reuse as the error message sent to
 * clients. Trace writes only when tracing is enabled and, with throttling on, only after the
 * throttle interval has expired; the four settable properties govern this. ReportMessage takes an
 * EventLogEntryType to choose the level, and two methods combine logging an exception with
 * throwing it, one always and one only when asked.
 */
namespace DRARORO.SecureProducts.Interfaces
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// To report errors and write trace messages.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Gets or sets the source name where the trace or event occured.
        /// </summary>
        /// <value>The source name.</value>
        string SourceName
        {
            // Settable, so one logger instance can be relabelled for whichever component is
            // reporting; the contract sets no rule for null or empty names.
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the trace message is to be written.
        /// </summary>
        /// <value><c>true</c> if tracing is enabled; otherwise, <c>false</c>.</value>
        bool TraceEnabled
        {
            // By Trace's contract this flag gates only Trace; the Report methods are not
            // documented to depend on it.
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the write of trace message is throttled at specified frequency.
        /// </summary>
        /// <value>
        /// <c>true</c> if the tracing of the message is throttled; otherwise, <c>false</c>.
        /// </value>
        bool ThrottleMessages
        {
            // When true, Trace is expected to drop messages that arrive before
            // MessageThrottleInterval has passed since the last write.
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the message throttle interval.
        /// </summary>
        /// <value>
        /// The message throttle interval.
        /// </value>
        TimeSpan MessageThrottleInterval
        {
            // The contract gives no valid range, so callers should not rely on what a zero or
            // negative span does.
            get;
            set;
        }

        /// <summary>
        /// Trace a given message when tracing is enabled and the MessageThrottleInterval has expired.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        /// <param name="traceArgs">The trace arguments.</param>
        void Trace(string traceMessage, params object[] traceArgs);        
        
        /// <summary>
        /// Reports the error.
        /// </summary>
        /// <param name="errorMessage">The information to report.</param>
        /// <param name="errorArgs">The information args.</param>
        /// <returns>Returns the formatted information based off of the errorMessage for reporting scenarios</returns>
        string ReportError(string errorMessage, params object[] errorArgs);
        
        /// <summary>
        /// Reports the warning.
        /// </summary>
        /// <param name="warningMessage">The information to report.</param>
        /// <param name="warningArgs">The information args.</param>
        /// <returns>Returns the formatted information based off of the warningMessage for reporting scenarios</returns>
        string ReportWarning(string warningMessage, params object[] warningArgs);        
        
        /// <summary>
        /// Reports the info.
        /// </summary>
        /// <param name="infoMessage">The information to report.</param>
        /// <param name="infoArgs">The information args.</param>
        /// <returns>Returns the formatted information based off of the infoMessage for reporting scenarios</returns>
        string ReportInfo(string infoMessage, params object[] infoArgs);
        
        /// <summary>
        /// Reports the message.
        /// </summary>
        /// <param name="messageToReport">The message to report.</param>
        /// <param name="messageType">Type of the message to report.</param>
        /// <param name="messageArgs">The message args.</param>
        /// <returns>Returns the formatted information based off of the messageToReport for reporting scenarios</returns>
        string ReportMessage(string messageToReport, EventLogEntryType messageType, params object[] messageArgs);

        /// <summary>
        /// Reports the error, logging the error and then throwing the error.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="innerException">inner exception.</param>
        /// <param name="errorArgs">The error args.</param>
        void ReportErrorThrow(string errorMessage, Exception innerException, params object[] errorArgs);

        /// <summary>
        /// Reports the error with exception.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="exceptionToLog">The exception to log.</param>
        /// <param name="throwException">if set to <c>true</c> [throw exception].</param>
        /// <param name="errorArgs">The error args.</param>
        void ReportErrorWithException(string errorMessage, Exception exceptionToLog, bool throwException, params object[] errorArgs);
    }
}
