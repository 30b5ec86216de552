using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core.Rendering
{
    /// <summary>
    ///     Defines out-of-the-box capabilities for label formatters customized for
    ///     fields that are feature specific and can't be parsed with the standard
    ///     String.Format function.
    /// </summary>
    /// <seealso cref="LabelFormatter"/>
    public interface ILabelFormatter : TalsaTor.Core.ILabelFormatter
    {
        /// <summary>
        ///     How the formatting cmmand appears in the FeatureProperties dialog.
        /// </summary>
        string Display { get; }

        /// <summary>
        ///     The formatting command, like {label} for example.
        /// </summary>
        string Tag { get; }

        /// <summary>
        ///     Attempts to retrieve the value of a property based on the Tag from the passed feature.
        /// </summary>
        /// <param name="feature">The feature to poll.</param>
        /// <returns>String containing the value.</returns>
        object? GetProperty(IFeature feature);

        /// <summary>
        ///     Formats the given text based on the internal values using the given feature.
        /// </summary>
        /// <param name="text">Text to format.</param>
        /// <param name="feature">The context feature.</param>
        /// <param name="index">Between 0 and the number of formattable fields.</param>
        /// <returns>Returns the formatted string.</returns>
        string Format(string text, IFeature feature, int index);

        /// <summary>
        ///     Returns whether this formatter is able to format the provided text.
        /// </summary>
        /// <param name="text">String containing desired value.</param>
        /// <returns>Boolean indicating that this formatter is able to format the string.</returns>
        bool HasTag(string text);

        /// <summary>
        ///     Returns the values for the string fields that reside between two curly braces.
        ///     Even if we don't have an open brace, close brace, or even a tag, we want to
        ///     return that fragment so we can replace it and continue looking for tags.
        /// </summary>
        /// <param name="text">Text to search for tags.</param>
        /// <returns>Tags contained in the test. These might not correspond to valid tags.</returns>
        string GetTag(string text);
    }
}
