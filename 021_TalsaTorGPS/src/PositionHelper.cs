/*
 * Extension methods turn GPS position data into geographic coordinates, keeping latitude and
 * longitude and defaulting altitude to zero.
 */
using PrideLix.GPSControl;
using TalsaTor.Geographic;
using PrideLix.NMEA;

namespace TalsaTor.GPS
{
  public static class PositionHelper
  {
    public static GeographicCoordinate ToCoordinate( this PositionItem item )
    {
      // A missing altitude becomes 0, which looks the same as a real zero altitude.
      return new GeographicCoordinate( item.Position.Value.Lat, item.Position.Value.Lon, item.Altitude ?? 0 );
    }

    public static Coordinate ToCoordinate( this Position position )
    {
      return new GeographicCoordinate( position.Lat,position.Lon, 0 );
    }
  }
}
