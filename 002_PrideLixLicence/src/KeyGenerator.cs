/*
 * Builds P-256 ECDH keys through CNG and derives an AES key and IV from one party's private key,
 * the other's public key and an appended secret nonce, then encrypts or decrypts with it. Private
 * keys travel as blobs and public keys as XML, the Base32 wrappers give text output, and
 * FormatKey, EncodeDate and DecodeDate shape key strings and dates.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PrideLix.Licence
{
    public class KeyGenerator
    {
        /// <summary>
        /// The secret's UTF-8 bytes are appended to every shared secret, so the encrypting and
        /// decrypting instances must be built with the same secret or the derived key differs.
        /// </summary>
        public KeyGenerator(string secret)
        {
            Nonce = UTF8Encoding.UTF8.GetBytes(secret);
        }

        byte[] Nonce { get; set; }

        /// <summary>
        /// Creates a persisted key under this name, overwriting one that already exists, and
        /// returns its EccPrivateBlob export, the format CreateKey(byte[]) imports.
        /// </summary>
        public static byte[] GenerateKeyGenKey(string name)
        {
            var key = new ECDiffieHellmanCng(
                CngKey.Create(CngAlgorithm.ECDiffieHellmanP256, name, new CngKeyCreationParameters
                {
                    ExportPolicy = CngExportPolicies.AllowExport | CngExportPolicies.AllowPlaintextExport | CngExportPolicies.AllowArchiving | CngExportPolicies.AllowPlaintextArchiving,
                    KeyCreationOptions = CngKeyCreationOptions.OverwriteExistingKey
                })
            );

            var keyBlob = key.Key.Export(CngKeyBlobFormat.EccPrivateBlob);

            return keyBlob;
        }

        public static ECDiffieHellmanCng CreateKey(string keyString)
        {
            return CreateKey(Convert.FromBase64String(keyString));
        }

        public static ECDiffieHellmanCng CreateKey(byte[] keyData)
        {
            return new ECDiffieHellmanCng(CngKey.Import(keyData, CngKeyBlobFormat.EccPrivateBlob));
        }

        /// <summary>
        /// Exports as OpaqueTransportBlob, a different format from the EccPrivateBlob that
        /// CreateKey imports.
        /// </summary>
        public static byte[] SaveKey(ECDiffieHellmanCng privateKey)
        {
            return privateKey.Key.Export(CngKeyBlobFormat.OpaqueTransportBlob);
        }

        public static string SavePublicKey(ECDiffieHellmanCngPublicKey publicKey)
        {
            var publicKeyString = publicKey.ToXmlString();

            return publicKeyString;
        }

        public static ECDiffieHellmanCngPublicKey CreatePublicKey(string keyString)
        {
            return ECDiffieHellmanCngPublicKey.FromXmlString(keyString);
        }


        /// <summary>
        /// Needs at least 26 characters and drops any beyond; a 26-letter alphabet string becomes
        /// ABCD-EFGH-IJKL-MNOP-QRSTU-VWXYZ.
        /// </summary>
        public static string FormatKey(string data)
        {
            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                data.Substring(0, 4),
                data.Substring(4, 4),
                data.Substring(8, 4),
                data.Substring(12, 4),
                data.Substring(16, 5),
                data.Substring(21, 5));
        }

        public static string UnformatKey(string data)
        {
            return data.Replace("-", "");
        }

        /// <summary>
        /// The ddMMyy digits become an integer, so a leading zero of the day is lost; the four
        /// BitConverter bytes follow the machine's byte order.
        /// </summary>
        public static byte[] EncodeDate(DateTime date)
        {
            var dateString = date.ToString("ddMMyy");
            var dateInt = Int32.Parse(dateString);
            byte[] dateBytes = BitConverter.GetBytes(dateInt);
            return dateBytes;
        }

        public static DateTime DecodeDate(byte[] bytes)
        {
            var daysInt = BitConverter.ToInt32(bytes, 0);

            // Padding back to six digits restores a lost leading zero, and inserting "20" at index
            // 4 turns ddMMyy into ddMM20yy, so years always fall in 2000-2099.
            var dateString = daysInt.ToString("000000");
            return DateTime.ParseExact(dateString.Insert(4, "20"), "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Sets the derivation settings on the passed private key itself, then hashes shared secret
        /// plus nonce with SHA-256 into 32 bytes: the first 16 are the AES-128 key and the last 16
        /// the IV. Either party's private key with the other's public key yields the same bytes, so
        /// both sides get one cipher.
        /// </summary>
        static Aes DeriveKeyAndIv(ECDiffieHellmanCng privateKey, ECDiffieHellmanPublicKey publicKey, byte[] nonce)
        {
            privateKey.KeyDerivationFunction = ECDiffieHellmanKeyDerivationFunction.Hash;
            privateKey.HashAlgorithm = CngAlgorithm.Sha256;
            privateKey.SecretAppend = nonce;

            byte[] keyAndIv = privateKey.DeriveKeyMaterial(publicKey);
            // Break it up into the Key and IV
            byte[] key = new byte[16];
            Array.Copy(keyAndIv, 0, key, 0, 16);
            byte[] iv = new byte[16];
            Array.Copy(keyAndIv, 16, iv, 0, 16);

            Aes aes = new AesManaged
            {
                Key = key,
                IV = iv,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
            return aes;
        }

        #region Encrypt/Decrypt

        public string Encrypt32(byte[] privateKeyData, string publicKeyString, string data)
        {
            return Encrypt32(privateKeyData, publicKeyString, UTF8Encoding.UTF8.GetBytes(data));
        }

        public string Encrypt32(byte[] privateKeyData, string publicKeyString, byte[] data)
        {
            var privateKey = CreateKey(privateKeyData);
            var publicKey = CreatePublicKey(publicKeyString);

            var arrayData = Encrypt(privateKey, publicKey, data);

            return PrideLix.Utility.Base32.ToBase32String(arrayData);
        }

        /// <summary>
        /// Reverses Encrypt32: Base32 text to bytes, decrypt, then UTF-8 text.
        /// </summary>
        public string Decrypt32(byte[] privateKeyData, string publicKeyString, string data)
        {
            byte[] arrayData = Utility.Base32.FromBase32String(data);
            var privateKey = CreateKey(privateKeyData);
            var publicKey = CreatePublicKey(publicKeyString);

            var resultData = Decrypt(privateKey, publicKey, arrayData);

            return UTF8Encoding.UTF8.GetString(resultData);
        }

        /// <summary>
        /// The private key's Data is read as an EccPrivateBlob and the outer XML of Any as
        /// public-key XML in the form SavePublicKey writes.
        /// </summary>
        public byte[] Encrypt(KeyGen.PrivateKeyType privateKey, KeyGen.PublicKeyType publicKey, byte[] data)
        {
            var privateKeyData = CreateKey(privateKey.Data);
            var publicKeyData = CreatePublicKey(publicKey.Any.OuterXml);

            return Encrypt(privateKeyData, publicKeyData, data);
        }

        public byte[] Encrypt(ECDiffieHellmanCng privateKey, ECDiffieHellmanPublicKey publicKey, byte[] data)
        {
            Aes aes = DeriveKeyAndIv(privateKey, publicKey, Nonce);
            // PKCS7 padding always adds bytes: 20 input bytes give 32, and exactly 16 give 32 too.
            return aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] Decrypt(KeyGen.PrivateKeyType privateKey, KeyGen.PublicKeyType publicKey, byte[] data)
        {
            var privateKeyData = CreateKey(privateKey.Data);
            var publicKeyData = CreatePublicKey(publicKey.Any.OuterXml);

            return Decrypt(privateKeyData, publicKeyData, data);
        }

        public byte[] Decrypt(ECDiffieHellmanCng privateKey, ECDiffieHellmanPublicKey publicKey, byte[] encryptedData)
        {
            Aes aes = DeriveKeyAndIv(privateKey, publicKey, Nonce);
            // With a mismatched key, public key or nonce the padding check usually throws a
            // CryptographicException instead of returning data.
            return aes.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
        }

        #endregion

    }
}
