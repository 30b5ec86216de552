using System;
using System.Reflection;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Fluent setting of a renderer's flags.
    /// </summary>
    public static class RendererExtensions
    {
        /// <summary>
        /// Sets the render flag of that name (case ignored, e.g. "Dpi" sets DPI) and returns the
        /// renderer, so calls chain: <c>RenderFactory.Create("Skia").Add("Dpi", 300f).Add("Print", true)</c>.
        /// </summary>
        public static IMapRenderer Add(this IMapRenderer renderer, string name, object value)
        {
            var property = renderer.Flags.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            property.SetValue(renderer.Flags, Convert.ChangeType(value, property.PropertyType));
            return renderer;
        }
    }
}
