using DRARORO.SecureProducts.Common;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Logging support for a DAM-specific SIAM logger.
    /// </summary>
    public class DeviceAccessManagerLog : Log
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceAccessManagerLog"/> class.
        /// </summary>
        /// <param name="siamLogToUse">The SIAM logger to use.</param>
        public DeviceAccessManagerLog(com.hp.siam.Logger siamLogToUse)
            : base(DeviceAccessManager.Strings.Properties.Resources.ProductName)
        {
            // Messages go both to this logger and to the base Log, so the two outputs stay in
            // step.
            SiamLog = siamLogToUse;
        }

        private com.hp.siam.Logger SiamLog { get; set; }

        /// <summary>
        /// Reports a trace message to the log.
        /// </summary>
        /// <param name="traceMessage">The format string of the message.</param>
        /// <param name="traceArgs">The format arguments.</param>
        public override void Trace(string traceMessage, params object[] traceArgs)
        {
            // The SIAM logger is called before the base, so if it throws, the base log never gets
            // the message.
            SiamLog.verbose(traceMessage, traceArgs);
            base.Trace(traceMessage, traceArgs);
        }

        /// <summary>
        /// Reports an error message to the log.
        /// </summary>
        /// <param name="errorMessage">The format string of the message.</param>
        /// <param name="errorArgs">The format arguments.</param>
        /// <returns>An empty string (deprecated behavior)</returns>
        public override string ReportError(string errorMessage, params object[] errorArgs)
        {
            SiamLog.error(errorMessage, errorArgs);
            // The base result is passed back so callers get the same return value as from the
            // plain Log.
            return base.ReportError(errorMessage, errorArgs);
        }

        /// <summary>
        /// Reports an information message to the log.
        /// </summary>
        /// <param name="infoMessage">The format string of the message.</param>
        /// <param name="infoArgs">The format arguments.</param>
        /// <returns>An empty string (deprecated behavior)</returns>
        public override string ReportInfo(string infoMessage, params object[] infoArgs)
        {
            SiamLog.information(infoMessage, infoArgs);
            return base.ReportInfo(infoMessage, infoArgs);
        }

        /// <summary>
        /// Reports a warning message to the log.
        /// </summary>
        /// <param name="warningMessage">The format string of the message.</param>
        /// <param name="warningArgs">The format arguments.</param>
        /// <returns>An empty string (deprecated behavior)</returns>
        public override string ReportWarning(string warningMessage, params object[] warningArgs)
        {
            SiamLog.warning(warningMessage, warningArgs);
            return base.ReportWarning(warningMessage, warningArgs);
        }
    }
}
