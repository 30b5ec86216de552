using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>Base class to provide common functionality and a base implementation
    /// of the ILabelFormatter interface.</summary>
    public class FormatterBase : ILabelFormatter
    {
        #region Constructors

        /// <summary>Constructs a new instance of a FormatterBase.</summary>
        /// <param name="display">The display format.</param>
        /// <param name="tag">The tag string to replace.</param>
        public FormatterBase(string display, string tag)
        {
            Display = display;
            Tag = tag;
        }

        #endregion

        #region Properties

        /// <summary>Gets or Sets the display value.</summary>
        public string Display { get; set; }
        
        /// <summary>Gets or sets the tag string to replace.</summary>
        public string Tag { get; set; }
        
        #endregion

        #region Methods

        #region ILabelFormatter Members

        /// <summary>Converts the tags in the text string to be replaced.</summary>
        /// <param name="text">The text string.</param>
        /// <param name="feature">The instance of the feature on which to execute this formatter.</param>
        public virtual string Format(string text, IFeature feature, int index) => string.Empty;

        #endregion

        /// <summary>Converts the tags in the text string to be replaced after
        /// performing the generic type replacement logic.</summary>
        /// <param name="text">The text string.</param>
        /// <param name="index">The index to replace the tag with.</param>
        protected string InternalFormat(string text, int index)
        {
            // Rewrites "{Tag}" to a positional placeholder, e.g. "{Location}" with index 0 becomes
            // "{0}".
            if (text.Contains(Tag)) //{resolution} found
                text = text.Replace(Tag, string.Format("{{{0}}}", index));

            // A tag with extra format text, e.g. "{Location:F2}", keeps its suffix: the open part
            // becomes "{0" and the result is "{0:F2}".
            string trim = Tag.TrimEnd('}'); //{resolution
            if (text.Contains(trim))
                text = text.Replace(trim, string.Format("{{{0}", index));

            return text;
        }

        /// <summary>Gets the tag string located on position of the formatter.</summary>
        /// <param name="text">The text string.</param>
        public virtual string GetTag(string text)
        {
            //sanity checks
            if (!HasTag(text))
                return string.Empty;

            //find start and end tags
            var start = text.IndexOf(Tag.TrimEnd('}'));
            // GetTag returns from the tag start through the first closing brace after it, so
            // format suffixes are included.
            var end = text.IndexOf("}", start) + 1;

            //return tag
            return text.SubString(start, end);
        }

        /// <summary>Checks if the tag exists on the text string.</summary>
        /// <param name="text">The text string.</param>
        public virtual bool HasTag(string text)
        {
            // Null or empty text or tag means no match, so callers looping on HasTag stop.
            if (text.IsNullOrEmpty())
                return false;

            //sanity checks            
            if (Tag.IsNullOrEmpty())
                return false;

            // does the text contain the whole tag?
            if (text.Contains(Tag)) return true;
                
            // does the text contain the partial tag "{"?
            if (text.Contains(Tag.TrimEnd('}')))
            {
                //double check the position of the start bracket
                int start = text.IndexOf(Tag.TrimEnd('}'));
                if (start < 0) return false;
                    
                // if the end bracket is positioned before the start bracket then it is false
                int end = text.IndexOf("}", start);
                // With no closing brace after a partial tag the text is not treated as tagged,
                // which keeps the formatter loop from running on unterminated tags.
                if (end < 0) return false;
                if (end >= start) return true;
            }

            return false;
        }

        /// <summary>Format the tag due to a value of null.</summary>
        /// <param name="text">The raw text string.</param>
        protected string FormatNullValue(string text)
        {
            //replace instance of tag with null
            text = text.Replace(Tag, "<null>");

            //catch all for partial tags
            if (text.Contains(Tag.TrimEnd('}')))
            {
                //find start and end tags
                while (text.Contains(Tag.TrimEnd('}')))
                {
                    // Each pass removes one partial tag up to but not including its closing brace;
                    // the loop ends when no partial tag remains.
                    var start = text.IndexOf(Tag.TrimEnd('}'));
                    var end = text.IndexOf('}', start);
                    if (end < 0) break;
                    text = text.Remove(start, end - start); //remove tag
                }
            }

            //return text
            return text;
        }

        #endregion
    }
}
