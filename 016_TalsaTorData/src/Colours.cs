/*
 * Public static ColourType instances built from System.Drawing.Color property names. Because
 * nameof(Color.White) yields the text "White", each field carries only a colour name, not a colour
 * value. FontType's serialization helpers compare a font's colour against Default, and substitute
 * Default when the colour is null.
 */
namespace TalsaTor.Data
{
    #region Using Directives

    using System.Drawing;

    using global::TalsaTor.Common;

    #endregion

    public static class Colours
    {
        #region Public Fields

        /// <summary>
        /// Default is its own instance, separate from Black, and is built from the literal name
        /// rather than through nameof.
        /// </summary>
        public static ColourType Default = new ColourType("Black");
        public static ColourType Black = new ColourType(nameof(Color.Black));

        public static ColourType White = new ColourType(nameof(Color.White));
        public static ColourType Gray = new ColourType(nameof(Color.Gray));
        public static ColourType Red = new ColourType(nameof(Color.Red));
        public static ColourType Green = new ColourType(nameof(Color.Green));
        public static ColourType Blue = new ColourType(nameof(Color.Blue));
        public static ColourType Indigo = new ColourType(nameof(Color.Indigo));
        public static ColourType Violet = new ColourType(nameof(Color.Violet));
        public static ColourType Yellow = new ColourType(nameof(Color.Yellow));
        public static ColourType Orange = new ColourType(nameof(Color.Orange));
        public static ColourType Purple = new ColourType(nameof(Color.Purple));
        public static ColourType LightGray = new ColourType(nameof(Color.LightGray));
        public static ColourType DarkGray = new ColourType(nameof(Color.DarkGray));

        #endregion
    }
}
