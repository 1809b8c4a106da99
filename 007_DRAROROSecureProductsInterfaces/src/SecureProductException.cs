namespace DRARORO.SecureProducts.Interfaces
{
    using System;
    using System.Runtime.Serialization;
    using System.Globalization;

    /// <summary>
    /// Define custom errors for this project
    /// </summary>
    [Serializable]
    public class SecureProductException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        public SecureProductException()
        {            
        }
        
        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SecureProductException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecureProductException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="errorLogger">The error logger</param>
        /// <param name="errorArgs">The error arguments.</param>
        public SecureProductException(string message, Exception innerException, ILog errorLogger, params object[] errorArgs)
            : base(errorLogger.ReportError(message, errorArgs), innerException)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="errorArgs">The error arguments.</param>
        public SecureProductException(string message, params object[] errorArgs)
            : base(string.Format(System.Globalization.CultureInfo.CurrentCulture, message, errorArgs))
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductException class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected SecureProductException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
