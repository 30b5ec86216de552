using System;

namespace GarXface.Exceptions
{
    /// <summary>
    /// Error reported by the Garmin library.
    /// </summary>
    public class GxException : Exception
    {
        public GxException(string message) : base(message)
        {
        }
    }
}
