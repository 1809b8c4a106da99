/*
 * Contract for signing and checking, encrypting and decrypting XML strings, and for pairing
 * serialization with signing and deserialization with validation.
 */
namespace DRARORO.SecureProducts.Interfaces
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    public interface IXmlSigner
    {
        bool CheckSignature(string signedXml);

        string Sign(string xml);

        string Encrypt(string xml);

        string Decrypt(string encryptedXml);

        string RemoveSignature(string signedXml);

        string SerializeAndSign<T>(T instanceToSerialize);

        T DeserializeAndValidate<T>(string signedXml);
    }
}
