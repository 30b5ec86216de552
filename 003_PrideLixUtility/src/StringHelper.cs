using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PrideLix.Utility
{
    /// <summary>
    /// String helpers; IsNullOrEmpty serves both as StringHelper.IsNullOrEmpty(s) and s.IsNullOrEmpty().
    /// </summary>
    public static class StringHelper
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// The characters from start up to, not including, end.
        /// </summary>
        public static string SubString(this string value, int start, int end) => value.Substring(start, end - start);

        /// <summary>
        /// True when the string is only digits (decimal points allowed).
        /// </summary>
        public static bool IsDigits(string value) => !string.IsNullOrEmpty(value) && value.Any(char.IsDigit) && value.All(x => char.IsDigit(x) || x == '.');

        /// <summary>
        /// Parses the leading digit run into number and returns the rest of the string.
        /// </summary>
        public static string ParseDigits(string value, out double number)
        {
            var length = 0;
            while (length < value.Length && (char.IsDigit(value[length]) || value[length] == '.'))
                length++;
            double.TryParse(value.Substring(0, length), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            return value.Substring(length);
        }

        /// <summary>
        /// The items joined by the delimiter.
        /// </summary>
        public static string ToDelimited<T>(this IEnumerable<T> items, char delimiter) => string.Join(delimiter.ToString(), items.Select(x => x?.ToString()));
    }
}
