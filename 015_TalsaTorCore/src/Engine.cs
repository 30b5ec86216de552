/*
 * Builds one shared list of label formatters when the class is first used, then expands a
 * feature's label text by letting each formatter, in list order, replace the tags it finds with
 * values from that feature. ExpandLabel uses the feature's name when the feature has no label
 * text; otherwise it passes the text to ExpandText. After the tags are replaced, the text is
 * HTML-decoded and "^2" becomes a superscript two.
 */
using System.Net;
using System.Diagnostics;
using System.Collections.Generic;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using PropertyFormatter = TalsaTor.Core.Rendering.PropertyFormatter;

namespace TalsaTor.Core
{
    /// <summary>A specialized list class that provides a list of ILabelFormatters.</summary>
    public class LabelFormatterList : List<ILabelFormatter>
    {

    }

    /// <summary>The static label formatter</summary>
	public static class LabelFormatter
	{
        static LabelFormatter()
        {
            LabelFormatters = new LabelFormatterList
            {			
                new PropertyFormatter("Name", "{Name}"), 
                new PropertyFormatter("Count", "{Count}"), 
                new PropertyFormatter("Width", "{Width}"), 
                new PropertyFormatter("Height", "{Height}"),  
                new PropertyFormatter("Created By", "{CreatedBy}"), 
                new PropertyFormatter("Modified By", "{ModifiedBy}"),
                new PropertyFormatter("Created Date", "{Created}"), 
                new PropertyFormatter("Modified Date", "{Modified}"), 
                new PropertyFormatter("Altitude", "{Altitude}"),
                new PropertyFormatter("Area", "{Area}"), 
                new PropertyFormatter("Length", "{Length}"),
                new LocationFormatter("Location", "{Location}"), 
                new PropertyFormatter("Bearing (true)", "{BearingTrue}"),
                new PropertyFormatter("Bearing (magnetic)", "{BearingMag}"),
                new PropertyFormatter("Date/Time", "{DateTime}")
            };            
        }

		/// <summary>Gets the list of all known label formatters.</summary>		
        public static LabelFormatterList LabelFormatters { get; }

		/// <summary>Returns a text string with all of the known formatters.</summary>
		/// <param name="feature">The feature.</param>
		public static string ExpandLabel(IFeature feature)
        {
            if (feature == null) 
                return string.Empty;

            // The name is returned as it is, with no tag expansion.
            if (feature.Text.IsNullOrEmpty())
                return feature.Name;

            return ExpandText(feature, feature.Text);
        }

		/// <summary>Returns a text string with all of the known formatters.</summary>
		/// <param name="text">The text.</param>
		/// <param name="feature">The feature.</param>
		public static string ExpandText(IFeature feature, string text)
		{
			if (feature == null)
				return string.Empty;

			if (text.IsNullOrEmpty())
				return string.Empty;
			
			try
			{
				foreach (var formatter in LabelFormatters)
				{
					// Each pass replaces every copy of the tag it found, so the loop goes on until
					// no tag for this formatter is left.
					while (formatter.HasTag(text))
					{
						try
						{
							string tag = formatter.GetTag(text);
							// Index 0 is passed on. For example, LocationFormatter turns
							// "{Location}" into "{0}" and then fills it with the coordinate.
							string value = formatter.Format(tag, feature, 0);
							text = text.Replace(tag, value);
						}
						catch (System.Exception ex)
						{
							Trace.TraceError("Error formatting string:\r\n{0}", ex);
							// This stops only the current formatter. Without it, the same tag
							// would be found and fail again on every pass.
							break;
						}
					}
				}

                //decode the text since the storage encodes it
                text = WebUtility.HtmlDecode(text);
                // This runs after decoding, so an encoded caret is also converted, for example
                // "m^2" becomes "m²".
                text = text.Replace("^2", "²");
				return text;
			}
			catch (System.Exception ex)
			{
				Trace.TraceError("LabelFormatter.ExpandText: Error formatting string:\r\n{0}", ex);
				// The caller gets a message it can display instead of an exception.
				return "Error formatting string: " + ex.Message;
			}
		}
	}
}
