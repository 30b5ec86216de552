using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public partial class MapControl3
    {
        /// <summary>
        /// Redraws the map; the WPF surface repaints as a whole, so the area is not narrowed.
        /// </summary>
        public void Refresh(Extents extents, int size) => RefreshGraphics();

        /// <summary>
        /// Redraws the map after a feature changed.
        /// </summary>
        public void Refresh(IFeature feature, int size) => RefreshGraphics();
    }
}
