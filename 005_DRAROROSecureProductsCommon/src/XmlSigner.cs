namespace DRARORO.SecureProducts.Common {
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Text;
    using System.Xml;
    using Properties;
    using DRARORO.SecureProducts.Interfaces;
    using System.Runtime.Serialization;

    /// <summary>
    /// Signs/Decrypts/Validates XML
    /// </summary>
    public class XmlSigner : IXmlSigner {
        #region "Fields"
        /// <summary>
        /// RSA key blob used to sign and verify xml
        /// </summary>
        private Byte[] privateSigningKey = new Byte[] {
                                                  //-- placeholder: RSA private key blob
                                              };

        /// <summary>
        /// AES key used to encrypt and decrypt xml
        /// </summary>
        private Byte[] privateEncryptionKey = new Byte[] {
                                                        //-- placeholder: 32-byte AES key
                                                 };
        #endregion "Fields"

        #region "Constructor"
        /// <summary>
        /// Constructor for XML Signer
        /// </summary>
        public XmlSigner() {
        }

        /// <summary>
        /// Constructor for XML Signer
        /// </summary>
        /// <param name="signingKeyToUse">Signing Key bytes to use</param>
        /// <param name="encryptionKeyToUse">Encrypting Key bytes to use</param>
        public XmlSigner(Byte[] signingKeyToUse, Byte[] encryptionKeyToUse) {
            if (signingKeyToUse != null) {
                this.privateSigningKey = signingKeyToUse;
            }
            if (encryptionKeyToUse != null) {
                this.privateEncryptionKey = encryptionKeyToUse;
            }
        }
        #endregion "Constructor"

        #region "Public Methods"
        /// <summary>
        /// Validates the signature present in the given xml
        /// </summary>
        /// <param name="signedXml">XML to validate</param>
        /// <returns>True if the signature is correct, false otherwise</returns>
        public Boolean CheckSignature(String signedXml) {
            Boolean result = false;
            XmlDocument signedDocument = null;
            SignedXml signedObject = null;

            if (String.IsNullOrEmpty(signedXml)) {
                throw new ArgumentNullException(Resources.ErrorEmptyXmlString);
            }

            try {
                signedDocument = new XmlDocument();
                signedDocument.XmlResolver = null;
                signedDocument.InnerXml = signedXml;
                signedObject = new SignedXml(signedDocument);
            }
            catch (XmlException ex) {
                throw new SecureProductException(Resources.ErrorInvalidXmlString, ex);
            }


            XmlNodeList signedInformation = signedDocument.GetElementsByTagName("Signature");
            if (signedInformation.Count >= 1) {
                signedObject.LoadXml((XmlElement)signedInformation[0]);
                try {
                    using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider()) {
                        provider.ImportCspBlob(privateSigningKey);
                        result = signedObject.CheckSignature(provider);
                        provider.Clear();
                    }
                }
                catch (CryptographicException) {
                    result = false;
                }

            }
            return result;
        }

        /// <summary>
        /// Signs a string of XML
        /// </summary>
        /// <param name="xml">XML to sign</param>
        /// <returns>Signed XML</returns>
        public String Sign(String xml) {
            XmlDocument signingXml = null;
            if (String.IsNullOrEmpty(xml)) {
                throw new ArgumentNullException(Resources.ErrorEmptyXmlString);
            }

            try {
                signingXml = new XmlDocument();
                signingXml.XmlResolver = null;
                signingXml.InnerXml = xml;
            } catch (XmlException ex) {
                throw new SecureProductException(Resources.ErrorInvalidXmlString, ex);
            }

            try {
                SignedXml signedObject = new SignedXml(signingXml);
                Reference referenceObject = new Reference(String.Empty);
                referenceObject.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedObject.AddReference(referenceObject);
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider()) {
                    provider.ImportCspBlob(privateSigningKey);
                    signedObject.SigningKey = provider;
                    signedObject.ComputeSignature();
                    signingXml.DocumentElement.AppendChild(signingXml.ImportNode(signedObject.GetXml(), true));
                    provider.Clear();
                }
            }
            catch (SystemException ex) {
                throw new SecureProductException(Resources.ErrorSigningXml, ex);
            }

            return signingXml.OuterXml;
        }

        /// <summary>
        /// Encrypts a string of XML
        /// </summary>
        /// <param name="xml">XML to encrypt</param>
        /// <returns>Encrypted XML</returns>
        public String Encrypt(String xml) {
            XmlDocument xmlDocument = null;
            if (String.IsNullOrEmpty(xml)) {
                throw new ArgumentNullException(Resources.ErrorEmptyXmlString);
            }
            try {
                xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.InnerXml = xml;
            } catch (XmlException ex) {
                throw new SecureProductException(Resources.ErrorInvalidXmlString, ex);
            }
            XmlElement root = xmlDocument.DocumentElement;

            try {
                using (AesCryptoServiceProvider provider = new AesCryptoServiceProvider()) {
                    provider.Key = privateEncryptionKey;
                    EncryptedXml encryptedObject = new EncryptedXml();
                    encryptedObject.AddKeyNameMapping("Aes", provider);
                    EncryptedData data = encryptedObject.Encrypt(root, "Aes");
                    EncryptedXml.ReplaceElement(root, data, false);
                    provider.Clear();
                }
            }
            catch (SystemException ex) {
                throw new SecureProductException(Resources.ErrorEncryptingXml, ex);
            }
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Decrypts a string of encypted XML
        /// </summary>
        /// <param name="encryptedXml">XML to decrypt</param>
        /// <returns>Decrypted XML</returns>
        public String Decrypt(String encryptedXml) {
            XmlDocument xmlDocument = null;
            if (String.IsNullOrEmpty(encryptedXml)) {
                throw new ArgumentNullException(Resources.ErrorEmptyXmlString);
            }
            try {
                xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.InnerXml = encryptedXml;
            } catch (XmlException ex) {
                throw new SecureProductException(Resources.ErrorInvalidXmlString, ex);
            }

            try {
                using (AesCryptoServiceProvider provider = new AesCryptoServiceProvider()) {
                    provider.Key = privateEncryptionKey;
                    EncryptedXml encryptedObject = new EncryptedXml(xmlDocument);
                    encryptedObject.AddKeyNameMapping("Aes", provider);
                    encryptedObject.DecryptDocument();
                    provider.Clear();
                }
            }
            catch (SystemException ex) {
                throw new SecureProductException(Resources.ErrorDecryptingXml, ex);
            }
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Removes the signature from a signed string of XML
        /// </summary>
        /// <param name="signedXml">Signed XML</param>
        /// <returns>Unsigned XML</returns>
        public String RemoveSignature(String signedXml) {
            XmlDocument xmlDocument = null;
            if (String.IsNullOrEmpty(signedXml)) {
                throw new ArgumentNullException("signedXml");
            }

            try {
                xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(signedXml);
            } catch (XmlException ex) {
                throw new SecureProductException(Resources.ErrorInvalidXmlString, ex);
            }

            try {
                xmlDocument.DocumentElement.RemoveChild(xmlDocument.DocumentElement["Signature"]);
            } catch (NullReferenceException) {
                //-- Trap unsigned object. This is not an error because there are use cases where we want to remove the signature regardless
            }

            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Serializes an object into xml and signs the result
        /// </summary>
        /// <typeparam name="T">Type of instance to Serialize</typeparam>
        /// <param name="instanceToSerialize">Object instance to serialize/sign</param>
        /// <returns>Signed xml</returns>
        public String SerializeAndSign<T>(T instanceToSerialize) {
            String signedXml = String.Empty;

            using (MemoryStream stream = new MemoryStream()) {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, instanceToSerialize);

                signedXml = this.Sign(Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length));
            }

            return signedXml;
        }

        /// <summary>
        /// Checkes the signature and deserializes the string of XML into the given object type
        /// </summary>
        /// <typeparam name="T">Type of instance to deserialize</typeparam>
        /// <param name="signedXml">Signed Xml</param>
        /// <returns>Deserialized xml in given object type</returns>
        public T DeserializeAndValidate<T>(String signedXml) {
            T result = default(T);

            if (this.CheckSignature(signedXml)) {
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(this.RemoveSignature(signedXml)))) {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                    result = (T)serializer.ReadObject(stream);
                }
            } else {
                throw new SecureProductException("Signature is missing or invalid");
            }

            return result;
        }
        #endregion "Public Methods"
    }
}
