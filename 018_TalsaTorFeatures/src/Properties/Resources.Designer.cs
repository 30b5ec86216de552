namespace TalsaTor.Features.Properties {
    using System.Drawing;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("TalsaTor.Features.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        ///   The features layer plugin id (PluginIDs.FEATURES_LAYER_ID).
        /// </summary>
        public static string PluginID => ResourceManager.GetString("PluginID", Culture);
        public static Icon edit_path => (Icon)ResourceManager.GetObject("edit_path", Culture);
        public static Icon edit_node => (Icon)ResourceManager.GetObject("edit_node", Culture);
        public static Icon draw_polygon => (Icon)ResourceManager.GetObject("draw_polygon", Culture);
        public static Icon draw_ellipse => (Icon)ResourceManager.GetObject("draw_ellipse", Culture);
        public static Icon draw_line1 => (Icon)ResourceManager.GetObject("draw_line1", Culture);
        public static Icon image_link => (Icon)ResourceManager.GetObject("image_link", Culture);
        public static Icon addCoordinateRibbonItem_Icon => (Icon)ResourceManager.GetObject("addCoordinateRibbonItem_Icon", Culture);
        public static Icon application_form => (Icon)ResourceManager.GetObject("application_form", Culture);
        public static Bitmap CutHS => (Bitmap)ResourceManager.GetObject("CutHS", Culture);
        public static Bitmap CopyHS => (Bitmap)ResourceManager.GetObject("CopyHS", Culture);
        public static Bitmap PasteHS => (Bitmap)ResourceManager.GetObject("PasteHS", Culture);
        public static Bitmap DeleteHS => (Bitmap)ResourceManager.GetObject("DeleteHS", Culture);
        public static Bitmap Edit_UndoHS => (Bitmap)ResourceManager.GetObject("Edit_UndoHS", Culture);
        public static Bitmap PropertiesHS => (Bitmap)ResourceManager.GetObject("PropertiesHS", Culture);
        public static Bitmap Vector16 => (Bitmap)ResourceManager.GetObject("Vector16", Culture);
        public static Bitmap layer => (Bitmap)ResourceManager.GetObject("layer", Culture);
        public static Bitmap layer__arrow => (Bitmap)ResourceManager.GetObject("layer__arrow", Culture);
        public static Bitmap layer__pencil => (Bitmap)ResourceManager.GetObject("layer__pencil", Culture);
        public static Bitmap layer_properties => (Bitmap)ResourceManager.GetObject("layer_properties", Culture);
        public static Bitmap layers32 => (Bitmap)ResourceManager.GetObject("layers32", Culture);
        public static Bitmap marker__arrow => (Bitmap)ResourceManager.GetObject("marker__arrow", Culture);
        public static Bitmap marker__pencil => (Bitmap)ResourceManager.GetObject("marker__pencil", Culture);
        public static Bitmap pencil => (Bitmap)ResourceManager.GetObject("pencil", Culture);
        public static Bitmap shape_handles1 => (Bitmap)ResourceManager.GetObject("shape_handles1", Culture);
        public static Bitmap shape_square_edit1 => (Bitmap)ResourceManager.GetObject("shape_square_edit1", Culture);
        public static Bitmap shape_square_go1 => (Bitmap)ResourceManager.GetObject("shape_square_go1", Culture);
    }
}
