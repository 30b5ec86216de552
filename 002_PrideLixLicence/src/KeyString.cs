using System;
using System.Runtime.InteropServices;
using PrideLix.Utility;

namespace PrideLix.Licence
{
    /// <summary>
    /// A string that encodes the registration properties
    /// </summary>
    public class KeyString : IEquatable<KeyString>, ICloneable
    {
        #region constants
        /// <summary>
        /// Each value is a single bit, so one byte at offset 4 can hold any combination of
        /// editions.
        /// </summary>
        [Flags]
        public enum Build : byte
        {
            None = 0,
            Demo = 1,
            Standard = 2,
            Professional = 4,
            Industrial = 8,
            Developer = 16,
            Debug = 32,
            Light = 64,
            Other = 128
        }
        #endregion

        #region structures
        /// <summary>
        /// Fixed 15-byte layout: Version at bytes 0-3, Build at 4, two spare bytes at 5-6, Entropy
        /// at 7-10 and EncodedDate at 11-14. Moving any offset changes how every key already issued
        /// is read.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 15)]
        private struct EncodedString
        {
            [FieldOffset(0)]
            public int Version;
            [FieldOffset(4)]
            public Build Build;
            [FieldOffset(5)]
            public byte spare1;
            [FieldOffset(6)]
            public byte spare2;
            [FieldOffset(7)]
            public int Entropy;
            [FieldOffset(11)]
            public int EncodedDate;
        }
        #endregion

        #region private fields
        /// <summary>
        /// One shared generator, so instances created in quick succession do not get entropy from
        /// identically seeded generators.
        /// </summary>
        private static readonly Random s_random;

        /// <summary>
        /// The encoded string
        /// </summary>
        private EncodedString m_encoded;
        #endregion

        static KeyString()
        {
            s_random = new Random();
        }

        /// <summary>
        /// Creates an empty string
        /// </summary>
        public KeyString()
        {
            m_encoded = new EncodedString();

            // Random.Next returns a non-negative value, which keeps otherwise identical keys
            // distinct.
            m_encoded.Entropy = s_random.Next();
            VersionString = "2516";
        }

        /// <summary>
        /// Creates an licence with some pre-defined values
        /// </summary>
        /// <param name="expires"></param>
        public KeyString(DateTime expires)
            : this()
        {
            IsDemo = true;
            Expires = expires;
        }

        /// <summary>
        /// Used to create a cloned copy of a KeyString
        /// </summary>
        /// <param name="encoded">The encoded string to use for the clone</param>
        private KeyString(EncodedString encoded)
        {
            // Version and entropy are taken as given; nothing is regenerated.
            m_encoded = encoded;
        }

        #region private methods
        private bool TestConfig(Build test, Build val)
        {
            // A configuration of None never reports any flag as set; otherwise every bit of val
            // must be present in test.
            return test != 0 && (test & val) == val;
        }

        private Build SetConfig(Build test, Build val, bool set)
        {
            if (set)
                test |= val;
            else
                test = (Build)((byte)(test) & ~(byte)val);

            return test;
        }
        #endregion

        #region properties
        /// <summary>
        /// The version of PrideLix that was used to create this license.  
        /// This allows future versions of PrideLix.Licence to use a different 
        /// encryption/hashing method and still have backward compatibility
        /// </summary>
        /// <remarks>Must be exactly 4 characters.  the value "VVVV" is reserved</remarks>
        public string VersionString
        {
            get
            {
                byte[] b = BitConverter.GetBytes(m_encoded.Version);
                return System.Text.Encoding.UTF8.GetString(b);
            }
            set
            {
                // Input is cut to four characters and padded with '0'; for example "25" is stored
                // as "2500".
                int l = value.Length > 4 ? 4 : value.Length;
                char[] cs = new char[] { '0', '0', '0', '0' };
                for (int i = 0; i < l; ++i)
                    cs[i] = value[i];
                // Each ASCII character encodes to one byte, so four characters fill exactly the
                // four bytes of Version.
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(cs);
                m_encoded.Version = BitConverter.ToInt32(bs, 0);
            }
        }
        public Build Configuration { get { return m_encoded.Build; } set { m_encoded.Build = value; } }
        /// <summary>
        /// Gets or sets whether the licence is a demo licence
        /// </summary>
        public bool IsDemo
        { // test if the flag 0x01 is set
            get { return TestConfig(m_encoded.Build, Build.Demo); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Demo, value); }
        }

        /// <summary>
        /// Gets or sets whether the licence is a debug licence
        /// </summary>
        public bool IsDebug
        {
            get { return TestConfig(m_encoded.Build, Build.Debug); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Debug, value); }
        }
        /// <summary>
        /// Gets or sets whether the licence is for a developer
        /// </summary>
        public bool IsDeveloper
        {
            get { return TestConfig(m_encoded.Build, Build.Developer); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Developer, value); }
        }
        /// <summary>
        /// Gets or sets whether the licence is for a standard application
        /// </summary>
        public bool IsStandard
        {
            get { return TestConfig(m_encoded.Build, Build.Standard); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Standard, value); }
        }

        /// <summary>
        /// Gets or sets whether the licence is for a professional application
        /// </summary>
        public bool IsProfessional
        { // test if the flag 0x04 is set
            get { return TestConfig(m_encoded.Build, Build.Professional); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Professional, value); }
        }
        /// <summary>
        /// Gets or sets whether the licence is for an industrial application
        /// </summary>
        public bool IsIndustrial
        { // test if the flag 0x08 is set
            get { return TestConfig(m_encoded.Build, Build.Industrial); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Industrial, value); }
        }

        public bool IsLight
        {
            get { return TestConfig(m_encoded.Build, Build.Light); }
            set { m_encoded.Build = SetConfig(m_encoded.Build, Build.Light, value); }
        }

        /// <summary>
        /// Adds entropy to the encoding to allow repeated applications to use unique bitstrings for each licence
        /// </summary>
        public int Entropy
        {
            get { return m_encoded.Entropy; }
            set { m_encoded.Entropy = value; }
        }
        /// <summary>
        /// Sets the expiry date of the licence
        /// </summary>
        public DateTime? Expires
        {
            get
            {
                if (m_encoded.EncodedDate == 0)
                    return null;
                else
                {
                    // EncodedDate holds ddMMyy as an integer, so a leading zero is lost; 5 Jan
                    // 2030 is stored as 50130 and "D6" restores "050130" before parsing.
                    string s = m_encoded.EncodedDate.ToString("D6");
                    return DateTime.ParseExact(s.Insert(4, "20"), "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            set
            {
                // For example 25 Dec 2030 becomes "251230" and is stored as 251230. Zero is
                // reserved for "no expiry", which no real date produces because the day is never
                // 00.
                if (value != null)
                    m_encoded.EncodedDate = Int32.Parse(value.Value.ToString("ddMMyy"));
                else
                    m_encoded.EncodedDate = 0;
            }
        }
        #endregion

        #region static methods
        /// <summary>
        /// Creates a new 'KeyString' object and initializes it with the contents of the byte array
        /// </summary>
        /// <param name="bytes">The byte array used to instantiate the  'KeyString' object</param>
        /// <returns>The new 'KeyString' object</returns>
        public static KeyString FromBytes(byte[] bytes)
        {
            var l = new EncodedString();

            var ptr = Marshal.AllocHGlobal(15);
            // Exactly 15 bytes are read; a shorter array makes Marshal.Copy throw, and anything
            // past byte 15 is ignored.
            Marshal.Copy(bytes, 0, ptr, 15);
            l = (EncodedString)Marshal.PtrToStructure(ptr, typeof(EncodedString));
            // PtrToStructure has already copied the data out, so the unmanaged buffer can be
            // released here.
            Marshal.FreeHGlobal(ptr);

            return new KeyString(l);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Converts this KeyString to an array of bytes
        /// </summary>
        /// <returns>A byte array representation of the KeyString</returns>
        public byte[] ToBytes()
        {
            var ptr = Marshal.AllocHGlobal(15);
            Marshal.StructureToPtr(m_encoded, ptr, true);

            var bytes = new byte[15];
            Marshal.Copy(ptr, bytes, 0, 15);
            Marshal.FreeHGlobal(ptr);

            return bytes;
        }
        #endregion

        #region IEquatable<Keystring> Members

        /// <summary>
        /// Compares two KeyStrings to see if they are the same
        /// </summary>
        /// <param name="other">The KEyString to compare this one with</param>
        /// <returns><c>true</c> if the KeyStrings are equivalent</returns>
        public bool Equals(KeyString other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // All 15 bytes are compared, entropy included, so two keys with the same flags and
            // date are still unequal when their entropy differs.
            return ToBytes().CompareBytes(other.ToBytes(), 15);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Exact type match, so an instance of a derived type never equals a KeyString.
            if (obj.GetType() != typeof(KeyString))
                return false;

            return Equals((KeyString)obj);
        }

        public static bool operator ==(KeyString a, KeyString b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (a is null || b is null)
                return false;

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(KeyString a, KeyString b) => !(a == b);

        public override int GetHashCode() => base.GetHashCode();
        #endregion

        public KeyString Clone()
        {
            // EncodedString is a value type, so the clone holds its own copy and later changes to
            // either key do not affect the other.
            return new KeyString(m_encoded);
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
