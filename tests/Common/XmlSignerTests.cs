/*
 * Checks XmlSigner round trips with a signing key and an AES key made once per test run: sign and
 * check, encrypt and decrypt, serialize-sign and validate, and rejection of empty or malformed
 * XML.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using DRARORO.SecureProducts.Common;
using DRARORO.SecureProducts.Interfaces;
using Xunit;

namespace Security.Tests.Common {
    public class XmlSignerTests {
        /// <summary>
        /// ExportCspBlob(true) includes the private key, which signing needs alongside checking.
        /// </summary>
        static readonly Byte[] SigningKey = new RSACryptoServiceProvider(1024).ExportCspBlob(true);
        /// <summary>
        /// Aes.Create defaults to a random 256-bit key, matching the aes256-cbc algorithm URI
        /// registered below.
        /// </summary>
        static readonly Byte[] EncryptionKey = Aes.Create().Key;

        /// <summary>
        /// The static constructor runs before any test and registers the mapping only when the
        /// runtime has none.
        /// </summary>
        static XmlSignerTests() {
            // Mono's CryptoConfig lacks the XML-encryption URI that .NET maps to AES; EncryptedXml looks it up when decrypting.
            if (CryptoConfig.CreateFromName("http://www.w3.org/2001/04/xmlenc#aes256-cbc") == null) {
                CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), "http://www.w3.org/2001/04/xmlenc#aes256-cbc");
            }
        }

        [DataContract]
        public class Licence {
            [DataMember] public String Customer { get; set; }
            [DataMember] public Int32 Seats { get; set; }
        }

        [Fact]
        public void SignsAndChecksAndATamperedDocumentChecksFalse() {
            XmlSigner signer = new XmlSigner(SigningKey, EncryptionKey);
            String signed = signer.Sign("<policy><seats>5</seats></policy>");

            Assert.True(signer.CheckSignature(signed));
            // Changing one value after signing must make the check return false, not throw.
            Assert.False(signer.CheckSignature(signed.Replace("<seats>5", "<seats>6")));
            Assert.Equal("<policy><seats>5</seats></policy>", signer.RemoveSignature(signed));
        }

        [Fact]
        public void EncryptsAndDecrypts() {
            XmlSigner signer = new XmlSigner(SigningKey, EncryptionKey);
            String encrypted = signer.Encrypt("<policy><seats>5</seats></policy>");

            // The element name must not appear in the encrypted document.
            Assert.DoesNotContain("seats", encrypted);
            Assert.Equal("<policy><seats>5</seats></policy>", signer.Decrypt(encrypted));
        }

        [Fact]
        public void SerializesAndSignsThenDeserializesAndValidates() {
            XmlSigner signer = new XmlSigner(SigningKey, EncryptionKey);
            String signed = signer.SerializeAndSign(new Licence { Customer = "c", Seats = 3 });

            Licence back = signer.DeserializeAndValidate<Licence>(signed);
            Assert.Equal("c", back.Customer);
            Assert.Equal(3, back.Seats);
            // Tampering with the serialized Seats value must throw SecureProductException instead
            // of yielding an altered object.
            Assert.Throws<SecureProductException>(() => signer.DeserializeAndValidate<Licence>(signed.Replace(">3<", ">4<")));
        }

        [Fact]
        public void RejectsEmptyAndMalformedXml() {
            XmlSigner signer = new XmlSigner(SigningKey, EncryptionKey);
            // An empty string counts as missing input here.
            Assert.Throws<ArgumentNullException>(() => signer.Sign(""));
            Assert.Throws<SecureProductException>(() => signer.CheckSignature("<unclosed>"));
        }
    }
}
