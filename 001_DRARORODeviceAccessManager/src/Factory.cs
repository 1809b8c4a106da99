using System.Diagnostics.CodeAnalysis;
using DRARORO.DeviceAccessManager.Strings.Properties;
using DRARORO.SecureProducts.Common;
using DRARORO.SecureProducts.Interfaces;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// This is the default factory class for creating common objects
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class Factory : IFactory
    {
        /// <summary>
        /// Initializes a new instance of the Factory class
        /// </summary>
        public Factory()
        {
            // A failure is traced and rethrown, so no factory is handed out with null services.
            try
            {
                this.Runtime = new DeviceAccessManagerRuntime();
                this.Storage = new RegistryStorageAdapter();
                this.Log = new Log(Resources.EventLogSourceName);
                // Audit writes through the same log, so it must be built after Log.
                this.Audit = new EventLogAudit(this.Log);
                this.XmlSigner = new XmlSigner();
            }
            catch (System.Exception e)
            {
                Utilities.Trace(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gets an IRuntime object that provides information about the runtime environment
        /// </summary>
        public IRuntime Runtime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets an IStorageAdapter instance that provides storage functionality
        /// </summary>
        public IStorageAdapter Storage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets an IAudit instance that provides audit trail functionality
        /// </summary>
        public IAudit Audit
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets an ILog instance that provides logging functionality
        /// </summary>
        public ILog Log
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets an IXmlSigner instance that provides signature capabiliies
        /// </summary>
        public IXmlSigner XmlSigner
        {
            get;
            private set;
        }
    }
}
