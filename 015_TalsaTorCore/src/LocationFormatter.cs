using PrideLix.Utility;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>The formatter implementation for the location cases.</summary>
    public class LocationFormatter : FormatterBase
    {
        /// <summary>Constructs the instance of a LocationFormatter class.</summary>
        /// <param name="display">The display format of the formatter.</param>
        /// <param name="tag">The tag string to replace.</param>
        public LocationFormatter(string display, string tag) : base(display, tag)
        {
            //default to configuration values
            if (s_projection == null)
                s_projection = ProjectionFactory.Create(
                    Configuration.Current.Settings.ProjectionLib, 
                    Configuration.Current.Settings.Projection);
        }

        /// <summary>
        /// Shared by all instances and created once from configuration by the first constructor
        /// call; later configuration changes are not picked up.
        /// </summary>
        private static IProjection s_projection;

        /// <summary>Converts the tags in the text string to be replaced.</summary>
        /// <param name="text">The text string.</param>
        /// <param name="feature">The instance of the feature on which to execute this formatter.</param>
        public override string Format(string text, IFeature feature, int index)
        {
            //sanity checks
            if (feature == null || text.IsNullOrEmpty() || Tag.IsNullOrEmpty())
                return text;

            //check for tag
            if (!text.Contains(Tag) && !text.Contains(Tag.TrimEnd('}' )))
                return text;

            //perform generic conversion
            string format = InternalFormat(text, index);
                        
            //UTM or default conversion
            var x = feature.Location;
            //check the SRS           
            Coordinate service = x;
            // Coordinates not in SRS "4326" are unprojected with the shared projection before
            // formatting.
            if (x.SRS != "4326")
                service = (Coordinate)s_projection.Unproject(x);

            // UTM output is chosen when the tag text contains "utm" in any case, e.g.
            // "{Location:UTM}".
            if (text.ToLower().Contains("utm"))
            {
                UTMCoordinate utm = TalsaTor.Geographic.Convert.ToUTM(service);
                return string.Format(format, utm);
            }

            //return default
            return string.Format(format, service);
        }
    }
}
