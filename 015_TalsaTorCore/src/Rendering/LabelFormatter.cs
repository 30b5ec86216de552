using PrideLix.Utility;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using TalsaTor.Interfaces;

namespace TalsaTor.Core.Rendering
{
    /// <summary>
    ///     Contains available fields that can be used with LabelFormatter.
    /// </summary>
    public class LabelFormatterList : List<ILabelFormatter>
    {
        /// <summary>
        ///     Initializes a new instance fo the <see cref="LabelFormatterList"/> class.
        /// </summary>
        public LabelFormatterList()
        {
        }
    }

    /// <summary>
    ///     A static class used to expand a list of formatting options. This has been changed from string.Format to allow for formatting
    ///     on feature attributes which are not always a part of the feature class. 
    /// </summary>

    public static class LabelFormatter
    {
        public static LabelFormatterList LabelFormatters { get; }

        static LabelFormatter()
        {
            LabelFormatters = new LabelFormatterList()
            {
                new PropertyFormatter(){ Display = "Name", Tag = "{Name}" },
                new PropertyFormatter(){ Display = "Created By", Tag = "{CreatedBy}" },
                new PropertyFormatter(){ Display = "Modified By", Tag = "{ModifiedBy}" },
                new PropertyFormatter(){ Display = "Created Date", Tag = "{Created}" },
                new PropertyFormatter(){ Display = "Modified Date", Tag = "{Modified}" },
                new PropertyFormatter(){ Display = "Altitude", Tag = "{Altitude}" },
                new PropertyFormatter(){ Display = "Area", Tag = "{Area}" },
                new PropertyFormatter(){ Display = "Length", Tag = "{Length}" },
                new PropertyFormatter(){ Display = "Location", Tag = "{Location}" },
                new PropertyFormatter(){ Display = "Bearing (true)", Tag = "{BearingTrue}" },
                new PropertyFormatter(){ Display = "Bearing (magnetic)", Tag = "{BearingMag}" },
                new PropertyFormatter(){ Display = "Date/Time", Tag = "{DateTime}" }
            };
        }

        /// <summary>
        /// 		Formats feature text based on rules.
        /// </summary>
        /// <param name="feature">A <see cref="IFeature"/>.</param>
        /// <returns>Text with the tags replaced by the feature's values.</returns>
        public static string ExpandLabel(IFeature feature)
        {
            try
            {
                if (feature == null)
                    return string.Empty;
                // Empty text falls back to the feature name; the next check therefore never
                // returns.
                if (feature.Text.IsNullOrEmpty())
                    return feature.Name;
                if (string.IsNullOrEmpty(feature.Text))
                    return string.Empty;
                string text = feature.Text;               
                foreach (var formatter in LabelFormatters)
                {
                    // A tag whose replacement still contains the tag would keep HasTag true and
                    // loop forever, since each pass re-tests the whole text.
                    while (formatter.HasTag(text))
                    {
                        try
                        {
                            string toReplace = formatter.GetTag(text);
                            // Index 0 is always passed because each tag is formatted on its own,
                            // so string.Format only ever sees a single argument.
                            string replaceWith = formatter.Format(toReplace, feature, 0);
                            text = text.Replace(toReplace, replaceWith);
                        }
                        catch (Exception ex)
                        {
                            Common.Trace.TraceError("Error formatting string:\r\n{0}", ex);
                            break;
                        }
                    }
                }
                // Tags are replaced before HTML entities are decoded, so an entity such as &#123;
                // becomes a literal brace only after tag matching and is never taken for a tag.
                text = WebUtility.HtmlDecode(text);
                // Converts "^2" to a superscript glyph so units like m^2 read correctly.
                text = text.Replace("^2", "²"); // typical inline super script does not show up correctly
                return text;
            }
            catch (Exception ex)
            {
                Common.Trace.TraceError(nameof(LabelFormatter) + "." + nameof(ExpandLabel) + ": Error formatting string:\r\n{0}", ex);
                return string.Format("Error formatting string: {0}", ex.Message);
            }                        
        }  
    }

    /// <summary>
    ///     The PropertyFormatter class is used to handle single tag
    ///     replacement formatting.
    /// </summary>
    [DebuggerDisplay("Tag = {Tag}")]
    public class PropertyFormatter : ILabelFormatter
    {
        public PropertyFormatter()
        {
        }

        public PropertyFormatter(string display, string tag)
        {
            Display = display;
            Tag = tag;
        }

        /// <summary>
        ///     Display is designed to be used in the UI to give a describption of the
        ///     printable text.
        /// </summary>
        public virtual string Display { get; set; } = null!;

        /// <summary>
        ///     Tag contains the {text} used as formtting commands.
        /// </summary>
        public virtual string Tag { get; set; } = null!;

        /// <summary>
        ///     GetProperty function returns the value of the property matching the TAG.
        /// </summary>
        /// <param name="feature">An IFeaeture.</param>
        /// <returns>Returns an object.</returns>
        public virtual object? GetProperty(IFeature? feature)
        {
            if (feature == null || Tag.IsNullOrEmpty())
                return null;

            var propertyName = Tag.Trim(new char[] { '{', '}' });
            if (propertyName.IsNullOrEmpty())
                return null;

            // Real properties on the feature's runtime type take precedence over fields of the
            // same name; only when no property matches are the feature's fields consulted.
            var property = feature.GetType().GetProperties().FirstOrDefault(x => x.Name == propertyName);
            if (property != null)
                return property.GetValue(feature, null);
            var value = feature.Fields.Get(propertyName);
            // A missing field shows as the literal text "<null>" instead of an empty label.
            return value ?? "<null>";
        }

        /// <summary>
        ///     HasTag returns TRUE if the provided string contains a formatting tag handled by this class.
        /// </summary>
        /// <param name="text">String to test tags against.</param>
        /// <returns>Boolean indicating that the string contains a tag handled by this formatter.</returns>
        public bool HasTag(string text)
        {
            if (text.IsNullOrEmpty())
                return false;

            if (Tag.IsNullOrEmpty())
                return false;

            if (text.Contains(Tag))
                return true;

            // Also accepts a tag whose closing brace is missing or detached, e.g. "{Name }" or
            // "{Name:N2}", so a format specifier between the name and the brace still matches.
            if (text.Contains(Tag.TrimEnd('}')))
            {
                // Most of the time, we have an open curly brace, a tag name,
                // and a close curly brace. But in cases where someone has a
                // bad Excel formula or bad data, we may get back something
                // like {Name}} - the curly braces are outside the tag. That
                // also throws off the Format function, 

                // We need to find the location of the open brace
                int firstCurly = text.IndexOf(Tag.TrimEnd('}'));
                if (firstCurly < 0)
                    return false;

                // We need to see if we have another curly after the open curly
                int secondCurly = text.IndexOf("}", firstCurly);
                if (secondCurly < 0)
                    return false;

                // The second curly is before the first, so we don't have a tag.
                if (secondCurly < firstCurly)
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        ///     GetTag returns the tag reference in the provided string.
        /// </summary>
        /// <param name="text">String containing tag formatting references.</param>
        /// <returns>String of the reference tag formatting used.</returns>
        public string GetTag(string text)
        {
            if (!HasTag(text))
                return string.Empty;

            int start = text.IndexOf(Tag.TrimEnd('}'));
            // End is one past the first "}" after the tag start, e.g. "{Area:N1} m^2" gives start
            // 0, end 9, the tag "{Area:N1}".
            int end = text.IndexOf("}", start) + 1;
            return text.SubString(start, end);
        }

        /// <summary>
        ///     The Format string returns the formatted version of the provided text string.
        /// </summary>
        /// <param name="text">String with embedded tags.</param>
        /// <param name="feature">The feature.</param>
        /// <param name="index">The format index to use for the tag.</param>
        /// <returns>String with embedded tags values.</returns>
        /// <remarks>
        ///     IFeature's meta data can contains additional values that can be used in formating.
        /// </remarks>
        public virtual string Format(string text, IFeature feature, int index)
        {
            if (feature == null || text.IsNullOrEmpty() || Tag.IsNullOrEmpty())
                return text;

            if (!text.Contains(Tag) && !text.Contains(Tag.TrimEnd('}')))
                return text;

            var formatText = InternalFormat(text, feature, index);
            try
            {
                var property = GetProperty(feature);
                // A format specifier inside the braces, e.g. "{0:N1}", is applied to the property
                // value; a malformed one makes the whole tag render as empty.
                return string.Format(formatText, property);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     InternalFormat replaces the tag format with the proper index value {0}, {1}, etc.
        /// </summary>
        protected virtual string InternalFormat(string text, IFeature feature, int index)
        {
            if (text.Contains(Tag))
                text = text.Replace(Tag, $"{{{index}}}");
            string rebuild = Tag.TrimEnd('}');
            if (text.Contains(rebuild))
                text = text.Replace(rebuild, $"{{{index}");
            return text;
        }

        /// <summary>
        ///     FomatNullProperty returns the provided string cleaned from property tags
        ///     which are null.
        /// </summary>
        /// <param name="text">String to evalutate and clean.</param>
        /// <returns>Returns a string free from offending tags.</returns>
        private string FormatNullProperty(string text)
        {
            // Remove the tag (and any attached "orphan" curly brace at the end), then we're good.
            text = text.Replace(Tag, "<null>");
            if (text.Contains(Tag.TrimEnd('}')))
            {
                while (text.Contains(Tag.TrimEnd('}')))
                {
                    int start = text.IndexOf(Tag.TrimEnd('}'));
                    int end = text.IndexOf('}', start);
                    if (end < 0) break;
                    text = text.Remove(start, end - start);
                }
            }
            return text;
        }
    }
}
