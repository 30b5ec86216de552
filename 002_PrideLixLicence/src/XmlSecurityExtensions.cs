using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace PrideLix.Licence
{
    /// <summary>
    /// Signs, verifies, encrypts and decrypts XML documents with an RSA key.
    /// </summary>
    public static class XmlSecurityExtensions
    {
        /// <summary>
        /// Appends an enveloped signature of the whole document to its root element.
        /// </summary>
        public static void Sign(this XmlDocument doc, RSA key)
        {
            var signedXml = new SignedXml(doc) { SigningKey = key };
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
        }

        /// <summary>
        /// Checks the document's single enveloped signature against the key.
        /// </summary>
        public static bool Verify(this XmlDocument doc, RSA key)
        {
            var signatures = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count != 1)
                return false;

            var signedXml = new SignedXml(doc);
            signedXml.LoadXml((XmlElement)signatures[0]);
            return signedXml.CheckSignature(key);
        }

        /// <summary>
        /// Replaces the content of the root element with one EncryptedData element, whose AES
        /// session key is encrypted with the RSA key.
        /// </summary>
        public static XmlDocument Encrypt(this XmlDocument doc, RSA key)
        {
            using (var sessionKey = Aes.Create())
            {
                sessionKey.KeySize = 256;
                var encryptedKey = new EncryptedKey
                {
                    CipherData = new CipherData(EncryptedXml.EncryptKey(sessionKey.Key, key, true)),
                    EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSAOAEPUrl)
                };

                var data = new EncryptedData
                {
                    Type = EncryptedXml.XmlEncElementContentUrl,
                    EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url),
                    CipherData = new CipherData(new EncryptedXml().EncryptData(doc.DocumentElement, sessionKey, true))
                };
                data.KeyInfo.AddClause(new KeyInfoEncryptedKey(encryptedKey));

                EncryptedXml.ReplaceElement(doc.DocumentElement, data, true);
            }
            return doc;
        }

        /// <summary>
        /// Puts back the root content that <see cref="Encrypt"/> replaced, dropping whatever else
        /// the root has gained since (e.g. the empty LicenceData a deserialized Licence writes).
        /// Done by hand, as Mono's EncryptedXml.DecryptDocument does not resolve the AES URI.
        /// </summary>
        public static XmlDocument Decrypt(this XmlDocument doc, RSA key)
        {
            var element = (XmlElement)doc.GetElementsByTagName("EncryptedData", EncryptedXml.XmlEncNamespaceUrl)[0];
            var data = new EncryptedData();
            data.LoadXml(element);
            foreach (var sibling in element.ParentNode.ChildNodes.Cast<XmlNode>().Where(n => n != element).ToList())
                element.ParentNode.RemoveChild(sibling);
            var encryptedKey = data.KeyInfo.OfType<KeyInfoEncryptedKey>().First().EncryptedKey;

            using (var sessionKey = Aes.Create())
            {
                sessionKey.Key = EncryptedXml.DecryptKey(encryptedKey.CipherData.CipherValue, key, true);
                var encryptedXml = new EncryptedXml();
                encryptedXml.ReplaceData(element, encryptedXml.DecryptData(data, sessionKey));
            }
            return doc;
        }
    }
}
