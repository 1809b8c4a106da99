namespace DRARORO.SecureProducts.Interfaces
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// A base fault exception that should be used when our code throws a business logic 
    /// exception in our service layer which uses FaultContract pattern.
    /// </summary>
    [Serializable]
    public class SecureProductFaultException : FaultException<SecureProductServiceError>
    {
        /// <summary>
        /// Initializes a new instance of the SecureProductFaultException class with a the service error as the default for the FaultCode.Reason
        /// </summary>
        /// <param name="errorMessage">The error Message.</param>
        /// <param name="logger">The secure product logger.</param>
        /// <param name="errorArgs">The error arguments.</param>
        public SecureProductFaultException(string errorMessage, ILog logger, params object[] errorArgs)
            : base(new SecureProductServiceError { Message = logger.ReportError(errorMessage, errorArgs) })
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductFaultException class with a the SecureProductServiceError detail value.
        /// </summary>
        public SecureProductFaultException()
            : base(new SecureProductServiceError { Message = string.Empty })
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductFaultException class with a the SecureProductServiceError detail value.
        /// </summary>
        /// <param name="message">The message.</param>
        public SecureProductFaultException(string message)
            : base(new SecureProductServiceError { Message = message })
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductFaultException class with a the SecureProductServiceError detail value.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecureProductFaultException(string message, Exception innerException)
            : base(new SecureProductServiceError { Message = message })
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductFaultException class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected SecureProductFaultException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
