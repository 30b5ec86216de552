using GarXface4;

namespace GarXface.Devices
{
    public abstract class GpsDevice
    {
        /// <summary>
        /// Subclasses expose the native device so that library internals can pass it to native
        /// calls.
        /// </summary>
        internal abstract unsafe GarXface4.GpsDevice* GetDevice();

        /// <summary>
        /// GpsDevice constructor.
        ///   Returns a new GpsDevice.</summary>
        public GpsDevice()
        {
        }


    } // End GpsDevice
}
