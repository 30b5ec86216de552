/*
 * Converts row values to and from one line of comma-separated text, and builds a typed row from a
 * type name. SaveValues writes every item followed by a comma into a one-element string array.
 * ParseValues reads only that first element back with a delimited text parser and turns each
 * non-empty field into T through ParseValue. ParseValue handles a fixed set of primitive, string
 * and DateTime types, chosen by their full type name.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TalsaTor.Data
{
    public static class RowHelper
    {
        /// <summary>
        /// Resolves the type name, closes Row&lt;&gt; over it and creates it through its
        /// parameterless constructor, so "System.Int32" gives a Row&lt;int&gt;. A name that
        /// Type.GetType cannot resolve returns null, which makes MakeGenericType throw.
        /// </summary>
        public static Row CreateRow(string type)
        {
            Type T1 = System.Type.GetType(type);
            Type T2 = typeof(Row<>);
            Type T3 = T2.MakeGenericType(T1);
            object row = Activator.CreateInstance(T3);
            return row as Row;
        }

        public static List<T> ParseValues<T>(string[] text)
        {
            List<T> fields = new List<T>();
            if (text == null)
                return fields;

            // Only text[0] is parsed, which matches the one-element array that SaveValues returns.
            using (var parser = new TextFieldParser(new StringReader(text[0])))
            {
                parser.TextFieldType = FieldType.Delimited;
                // Fields are split on commas with the spaces around them trimmed and quoted fields
                // unescaped, so reading "1, 2,"3"," as int gives 1, 2, 3.
                parser.TrimWhiteSpace = true;
                parser.SetDelimiters(",");
                while (!parser.EndOfData)
                {
                    // Process row
                    string[] values = parser.ReadFields();
                    for (int i = 0; i < values.Length; i++)
                    {
                        var item = values[i];
                        // This drops the empty field after the trailing comma that SaveValues
                        // writes, and also any item that was saved as null or an empty string.
                        if (string.IsNullOrEmpty(item))
                        {
                            continue;
                        }
                        fields.Add(ParseValue<T>(item));
                    }
                }
            }

            return fields;
        }

        public static T ParseValue<T>(string item)
        {
            // The full type name picks the case. The text goes through the matching Convert
            // method, which follows the current culture, is wrapped in a field and is read back
            // from Contents. Text such as "abc" for int throws a FormatException.
            switch (typeof(T).ToString())
            {
                case "System.Int16": return (T)(new ShortField("x", Convert.ToInt16(item)).Contents);
                case "System.Int32": return (T)(new IntField("x", Convert.ToInt32(item)).Contents);
                case "System.Int64": return (T)(new LongField("x", Convert.ToInt64(item)).Contents);
                case "System.UInt16": return (T)(new UShortField("x", Convert.ToUInt16(item)).Contents);
                case "System.UInt32": return (T)(new UIntField("x", Convert.ToUInt32(item)).Contents);
                case "System.UInt64": return (T)(new ULongField("x", Convert.ToUInt64(item)).Contents);
                case "System.Single": return (T)(new FloatField("x", Convert.ToSingle(item)).Contents);
                case "System.Double": return (T)(new DoubleField("x", Convert.ToDouble(item)).Contents);
                case "System.Boolean": return (T)(new BooleanField("x", Convert.ToBoolean(item)).Contents);
                case "System.String": return (T)(new TextField("x", item).Contents);
                case "System.DateTime": return (T)(new DateTimeField("x", Convert.ToDateTime(item)).Contents);
                case "System.Byte": return (T)(new ByteField("x", Convert.ToByte(item)).Contents);
                case "System.SByte": return (T)(new SByteField("x", Convert.ToSByte(item)).Contents);

                // Byte arrays and nullable types are listed by name but still throw, only with a
                // different exception type than other unlisted types.
                case "System.Byte[]":
                case "System.Nullable`1[System.Int16]":
                case "System.Nullable`1[System.Int32]":
                case "System.Nullable`1[System.Int64]":
                case "System.Nullable`1[System.UInt16]":
                case "System.Nullable`1[System.UInt32]":
                case "System.Nullable`1[System.UInt64]":
                case "System.Nullable`1[System.Single]":
                case "System.Nullable`1[System.Double]":
                case "System.Nullable`1[System.Boolean]":
                case "System.Nullable`1[System.DateTime]":
                case "System.Nullable`1[System.Byte]":
                case "System.Nullable`1[System.SByte]":
                    throw new ArgumentNullException("Can't serialize arrays");
                default:
                    throw new ArgumentOutOfRangeException("Argument not understood");
            }
        }

        public static string[] SaveValues<T>(List<T> values)
        {
            StringBuilder sb = new StringBuilder();
            // Every item gets a trailing comma. Only a value holding a comma, quote or line break is
            // quoted, so the reader keeps it whole. An empty list gives an empty string.
            foreach (var item in values)
            {
                var text = item == null ? string.Empty : item.ToString();
                if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                    text = "\"" + text.Replace("\"", "\"\"") + "\"";
                sb.AppendFormat("{0},", text);
            }
            return new string[] { sb.ToString() };
        }
    }
}
