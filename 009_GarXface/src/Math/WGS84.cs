namespace GarXface.Math
{
    public static class WGS84
    {
        /// <summary>
        /// Degrees to semicircles, where 180 degrees is 2^31; e.g. 90 gives 1073741824.
        /// </summary>
        public static int degreesToSemicircles(double degrees)
        {
            return (int)(degrees * (2147483648.0 / 180.0));
        }
    }
}
