using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using PrideLix.Licence;
using PrideLix.Licence.KeyGen;
using PrideLix.Utility;

namespace TalsaTor.Management
{
    /// <summary>
    /// Reads a licence key in the form of <see cref="KeyGenerator.FormatKey"/>: 26 base-32 characters
    /// (dashes ignored), one block that <see cref="KeyGenerator"/> decrypts with the product's key pair to a
    /// <see cref="KeyString"/>, giving its edition flags and expiry. A key that does not decrypt, is of
    /// another version or has no edition is not valid.
    /// </summary>
    public class KeyManager
    {
        /// <summary>
        /// The product's key pair and secret. They are not in the repository, so no key decrypts here.
        /// </summary>
        private static readonly PrivateKeyType s_privateKey = null;
        private static readonly PublicKeyType s_publicKey = null;
        private const string Secret = null;

        private string m_key;
        private KeyString m_keyString;

        public KeyManager(string key)
        {
            Key = key;
        }

        /// <summary>The key text; setting it decodes it again.</summary>
        public string Key
        {
            get { return m_key; }
            set
            {
                m_key = value;
                m_keyString = Decode(value);
            }
        }

        /// <summary>True when the key decodes to a key of this version with an edition.</summary>
        public bool IsValid => m_keyString != null && m_keyString.Configuration != KeyString.Build.None
            && m_keyString.VersionString == new KeyString().VersionString;

        public bool HasExpired => Expires.HasValue && Expires.Value < DateTime.Now;

        public DateTime? Expires => IsValid ? m_keyString.Expires : null;

        public bool IsDemo => IsValid && m_keyString.IsDemo;
        public bool IsStandard => IsValid && m_keyString.IsStandard;
        public bool IsProfessional => IsValid && m_keyString.IsProfessional;
        public bool IsEnterprise => IsValid && m_keyString.IsIndustrial;
        public bool IsDeveloper => IsValid && m_keyString.IsDeveloper;

        /// <summary>The editions of the key, e.g. "Demo, Professional", or "Invalid key".</summary>
        public string ConfigurationString() => IsValid ? m_keyString.Configuration.ToString() : "Invalid key";

        /// <summary>Each build flag of the key by name (Demo, Standard, ...), and whether it is set.</summary>
        public Dictionary<string, bool> GetBuildConfig() => Enum.GetValues(typeof(KeyString.Build)).Cast<KeyString.Build>()
            .Where(x => x != KeyString.Build.None)
            .ToDictionary(x => x.ToString(), x => IsValid && (m_keyString.Configuration & x) == x);

        private static KeyString Decode(string key)
        {
            if (string.IsNullOrEmpty(key) || s_privateKey == null || s_publicKey == null)
                return null;
            var text = KeyGenerator.UnformatKey(key.Trim());
            if (text.Length != 26)
                return null;
            try
            {
                return KeyString.FromBytes(new KeyGenerator(Secret).Decrypt(s_privateKey, s_publicKey, Base32.FromBase32String(text)));
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is CryptographicException || ex is PlatformNotSupportedException)
            {
                return null;
            }
        }
    }
}
