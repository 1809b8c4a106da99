/*
 * Single access point for the runtime, storage, audit, log and XML signing services.
 */
using DRARORO.SecureProducts.Interfaces;

namespace DRARORO.DeviceAccessManager
{
    public interface IFactory
    {
        IRuntime      Runtime { get; }
        IStorageAdapter Storage { get; }
        IAudit          Audit { get; }
        ILog             Log { get; }
        IXmlSigner    XmlSigner { get; }
    }
}
