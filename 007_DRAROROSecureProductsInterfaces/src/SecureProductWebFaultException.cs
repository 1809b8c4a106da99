/*
 * Raises WCF web faults whose body is a SecureProductServiceError, pairing a client-facing message
 * with an HTTP status. Constructors that take no status use 500 Internal Server Error, and those
 * that take a status pass it straight to the base. The parameterless constructor leaves Message
 * null, while the status-only constructor sets it to an empty string. The constructors that take a
 * logger build an empty error first and then fill its message from ILog.ReportError, so one call
 * both logs the error and supplies the reply text.
 */
namespace DRARORO.SecureProducts.Interfaces
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    /// <summary>
    /// Apply this checked exception for bad web requests or internal service exceptions where
    /// the detail contains a custom error object.
    /// </summary>
    [Serializable]
    public class SecureProductWebFaultException : WebFaultException<SecureProductServiceError>
    {
        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        public SecureProductWebFaultException()
                : base(new SecureProductServiceError(), HttpStatusCode.InternalServerError)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public SecureProductWebFaultException(string errorMessage)
            : base(new SecureProductServiceError { Message = errorMessage }, HttpStatusCode.InternalServerError)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class with specified error message and inner exception.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecureProductWebFaultException(string errorMessage, Exception innerException)
            : base(new SecureProductServiceError { Message = errorMessage }, HttpStatusCode.InternalServerError)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="logger">The logger.</param>        
        /// <param name="errorArgs">The error arguments.</param>
        public SecureProductWebFaultException(HttpStatusCode statusCode, string errorMessage, ILog logger, params object[] errorArgs)
            : base(new SecureProductServiceError(), statusCode)
        {
            // The base call has already run by this point, so the null check sits in the body; a
            // missing logger then fails as ArgumentNullException rather than as a
            // NullReferenceException from ReportError.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            // Detail is the same SecureProductServiceError instance handed to the base
            // constructor, so setting its Message here changes the body sent to the client.
            // Whatever ReportError returns is used: a template such as "Product {0} missing" with
            // one argument reaches the client as the logger's returned formatted text, not as the
            // raw template.
            this.Detail.Message = logger.ReportError(errorMessage, errorArgs);
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="errorArgs">The error arguments.</param>
        public SecureProductWebFaultException(string errorMessage, ILog logger, params object[] errorArgs)
            : base(new SecureProductServiceError(), HttpStatusCode.InternalServerError)
        {
            // Same guard as the overload that takes a status; here the status is fixed at 500 by
            // the base call.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            // As above, the logger's returned text becomes the message; if ReportError throws,
            // that exception leaves the constructor and no fault object is created.
            this.Detail.Message = logger.ReportError(errorMessage, errorArgs);
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="statusCode">The status code for the error.</param>
        public SecureProductWebFaultException(HttpStatusCode statusCode)
            : base(new SecureProductServiceError { Message = string.Empty }, statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        /// <param name="message">The message.</param>
        public SecureProductWebFaultException(HttpStatusCode statusCode, string message)
            : base(new SecureProductServiceError { Message = message }, statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecureProductWebFaultException(HttpStatusCode statusCode, string message, Exception innerException)
            : base(new SecureProductServiceError { Message = message }, statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SecureProductWebFaultException class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected SecureProductWebFaultException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
