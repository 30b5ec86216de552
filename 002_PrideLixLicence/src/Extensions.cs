/*
 * Helpers for licence options: AddOption adds and returns the collection for chaining, Contents
 * reads an option's Value by reflection, and GetValue uses Contents to return a typed nullable
 * value.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;

namespace PrideLix.Licence
{
    public static class Extensions
    {
        public static OptionTypeCollection AddOption(this OptionTypeCollection collection, OptionType option)
        {
            collection.Add(option);
            return collection;
        }

        /// <summary>
        /// Returns null when the name is missing, the option has no Value, or the stored type is
        /// not exactly T (an int option read as long gives null); any exception is traced and also
        /// yields null.
        /// </summary>
        public static T? GetValue<T>(this LicenceDataType licenceData, string name)
            where T : struct
        {
            try
            {
                if (!licenceData.Options.ContainsKey(name))
                    return null;

                var value = licenceData.Options[name].Contents();

                if (value == null)
                    return null;

                if (typeof(T) != value.GetType())
                    return null;

                return (T)value;
            }
            catch(Exception ex)
            {
                Trace.TraceError("Error getting value of option field {0}:\r\n{1}", name, ex);
                return null;
            }
        }

        public static object Contents(this OptionType option)
        {
            if (option.GetType().GetProperties().Any(x=>x.Name == "Value"))
                return option.GetType().GetProperty("Value").GetValue(option, null);
            return null;
        }

        /// <summary>
        /// Compares only the first a_Length bytes and keeps looping after a mismatch; either array
        /// shorter than a_Length throws.
        /// </summary>
        internal static bool CompareBytes(this Byte[] a_Value1, Byte[] a_Value2, Int32 a_Length)
        {
            Boolean l_Value = true;

            for (Int32 iii = 0; iii < a_Length; iii += 1)
            {
                if (a_Value1[iii] != a_Value2[iii])
                {
                    l_Value = false;
                }
            }

            return l_Value;
        }

    }
}
