using System;
using System.Collections.Generic;
using PrideLix.Utility;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>Specific convenience methods for working with the core library.</summary>
    public static class Utility
    {
        /// <summary>Turns an encoded polyline into a list of coordinates.</summary>
        /// <param name="encodedPoints">The polyline path to decode.</param>
        /// <returns>Set of coordinates parsed from the polyline parameter.</returns>
        /// <remarks>Algorithm from Google's API Documentation. Ported from Javascript.</remarks>
        public static List<Coordinate> DecodePolylinePoints(string encodedPoints)
        {
            // Validate string.
            if (encodedPoints == null || encodedPoints == "")
            {
                // Null and empty input both give null rather than an empty list, so callers must
                // check for null.
                return null;
            }

            // Initialize.
            List<Coordinate> coordinatesList = new List<Coordinate>();
            char[] polylinechars = encodedPoints.ToCharArray();

            // Initialize locals.
            int index = 0;
            int currentLatitude = 0;
            int currentLongitude = 0;

            // Iterate.
            try
            {
                while (index < polylinechars.Length)
                {
                    // Local variables designed per algorithm.
                    int next5bits, sum, shifter;

                    // Calculate next latitude.
                    sum = 0; shifter = 0;
                    do
                    {
                        // Each character carries 5 data bits offset by 63; a value of 32 or more
                        // after the offset sets the continuation bit.
                        next5bits = (int)polylinechars[index++] - 63;
                        sum |= (next5bits & 31) << shifter;
                        shifter += 5;
                    } while (next5bits >= 32 && index < polylinechars.Length);
                    // Are there more decimals to work with? If not carry on!
                    if (index >= polylinechars.Length)
                    {
                        // A string that ends straight after a latitude chunk yields no point for
                        // that latitude, so a trailing half-pair is dropped.
                        break;
                    }

                    // Zigzag decoding: the low bit marks a negative value, so a sum of 3 becomes
                    // ~1 = -2 and a sum of 4 becomes 2. Values are deltas added to the running
                    // total.
                    currentLatitude += (sum & 1) == 1 ? ~(sum >> 1) : sum >> 1;

                    // Calculate next longitude.
                    sum = 0; shifter = 0;
                    do
                    {
                        next5bits = (int)polylinechars[index++] - 63;
                        sum |= (next5bits & 31) << shifter;
                        shifter += 5;
                    } while (next5bits >= 32 && index < polylinechars.Length);
                    // If we have run out of decimals and the end of the string/data is found, break.
                    if (index >= polylinechars.Length && next5bits >= 32)
                    {
                        break;
                    }

                    currentLongitude += (sum & 1) == 1 ? ~(sum >> 1) : sum >> 1;
                    // Coordinates are stored as integers scaled by 100000, so 3850000 becomes 38.5
                    // degrees.
                    GeographicCoordinate c = new GeographicCoordinate
                    {
                        Latitude = System.Convert.ToDouble(currentLatitude) / 100000.0,
                        Longitude = System.Convert.ToDouble(currentLongitude) / 100000.0,
                    };

                    coordinatesList.Add(c);
                }
            }
            catch (Exception exc)
            {
                // An exception here leaves the points decoded so far in the list, so a partial
                // result is returned instead of an error.
                Trace.TraceError("DecodePolylinePoints: Error:\r\n{0}", exc);
            }

            return coordinatesList;
        }
    }
}
