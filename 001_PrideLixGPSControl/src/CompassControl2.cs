namespace PrideLix.GPSControl
{
    /// <summary>
    /// The compass control under the name the GPS compass window uses.
    /// </summary>
    public class CompassControl2 : CompassControl
    {
    }
}
