/*
 * Holds a geographic Extents together with a pixel Rectangle so both can be passed around as one
 * value.
 */
using System.Drawing;
using TalsaTor.Geographic;

namespace TalsaTor.Core
{
    public class ExtentsView
    {
        public ExtentsView() { } 
        /// <summary>
        /// Stores both arguments as given, without checking them.
        /// </summary>
        public ExtentsView(Extents extents, Rectangle view)
        {
            Extents = extents;
            View = view;
        }

        public Extents Extents { get; set; }
        public Rectangle View { get; set; }
    }

}
