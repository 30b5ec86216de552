namespace TalsaTor.Data
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    using PrideLix.Utility;

    #endregion

    public class FlagsType
    {
        #region Fields

        /// <summary>
        /// list of flags to keep track of any object status data
        /// </summary>
        private readonly List<string> m_flags = new List<string>();

        /// <summary>
        /// the list delimiter character
        /// </summary>
        private readonly char m_delimiter;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// initializes the flag list, can set the delimiter if you need something different than the default '|'
        /// </summary>
        /// <param name="delimiter">the delimiter character to use</param>
        public FlagsType(char delimiter = '|')
        {
            m_delimiter = delimiter;
        }

        public FlagsType(string value, char delimiter = '|')
        {
            m_delimiter = delimiter;

            // Comma always separates, as well as the delimiter. Empty entries are dropped and
            // everything is upper-cased. With the default delimiter, "a,b|c" gives A, B and C.
            // Repeats in the string are kept, unlike with Add.
            m_flags = StringHelper.IsNullOrEmpty(value)
                ? new List<string>()
                : value.ToUpper().Split(new[] { ',', delimiter }, System.StringSplitOptions.RemoveEmptyEntries)
                        .ToList();
        }

        public FlagsType(FlagsType other)
        {
            this.m_delimiter = other.m_delimiter;
            // Copies the list, so later changes to either object do not affect the other.
            this.m_flags = new List<string>(other.m_flags);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// adds a flag to the collection
        /// </summary>
        /// <param name="flag">the name of the new flag to add</param>
        public void Add(string flag)
        {
            // Flags are stored upper-case, so "gps" and "GPS" count as the same flag.
            if (!Contains(flag)) m_flags.Add(flag.ToUpper());
        }

        /// <summary>
        /// removes the flag with the specified name
        /// </summary>
        /// <param name="flag">the name to remove</param>
        public void Remove(string flag)
        {
            // List.Remove drops only the first matching entry.
            if (Contains(flag)) m_flags.Remove(flag.ToUpper());
        }

        /// <summary>
        /// verifies that the given flag exists
        /// </summary>
        /// <param name="flag">the name to verify exists</param>
        /// <returns>true if contains the name</returns>
        public bool Contains(string flag)
        {
            // Null or empty is never contained. Matching ignores case because both sides are
            // upper-cased.
            return !PrideLix.Utility.StringHelper.IsNullOrEmpty(flag) && m_flags.Contains(flag.ToUpper());
        }

        /// <summary>
        /// converts to a string representation, outputs as string1 delimiter string2 delimiter..., empty string if no flags
        /// </summary>
        public override string ToString()
        {
            // Written with this object's delimiter, so parsing it back needs the same delimiter.
            return m_flags.ToDelimited(m_delimiter);
        }

        #endregion
    }
}
