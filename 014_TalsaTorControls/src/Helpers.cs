using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{

    public static class Helpers
    {
        /// <summary>
        /// Gets an image for the map
        /// </summary>
        /// <param name="map"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image GetImage( this IMap map, int size = 24 )
        {
            // Any non-null map gets the same stock icon.
            return map == null ? null : TalsaTor.Common.Properties.Resources.Map.ToImage( size );
        }

        /// <summary>
        /// Gets the image for the layer
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image GetImage( this ILayer layer, int size = 24 )
        {
            Icon icon = null;

            // A null layer gets the default layer icon instead of null.
            if( layer == null)
                return TalsaTor.Common.Properties.Resources.Layer.ToImage(size) ;

            
            // An icon stored in the layer's fields takes priority over the layer's own Icon.
            if (layer.Fields.ContainsIcon())
                icon = layer.Fields.GetIcon();

            if (icon == null) icon = layer.Icon;

            // If neither source gives an icon, icon is null here.
            return icon.ToImage(size);
        }

        /// <summary>
        /// Determines if the layer contains valid icon properties in its Field collection
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool ContainsIcon( this IFieldCollection collection )
        {
            return collection.Contains( "LayerIcon" );
        }

        public static Icon GetIcon(this IFieldCollection collection )
        {
            return IconHelper.FromBytes(collection.Get<byte[]>("LayerIcon")) ;
        }

        /// <summary>
        /// Sets the layer icon in its Field collection using a Byte[]
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="icon"></param>
        public static void SetIcon( this ILayer layer, Icon icon )
        {
            if( layer == null) return;
            // A null icon stores null under the key, and it is not removed; ContainsIcon stays
            // true afterwards.
            layer.Fields.Set("LayerIcon", icon == null ? null : icon.ToBytes() );
        }

        public static void SetIcon( this IFieldCollection collection, Icon icon )
        {
            if (collection == null) return;
            collection.Set("LayerIcon", icon == null ? null : icon.ToBytes());
        }

    }
}
