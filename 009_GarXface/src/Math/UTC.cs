/*
 * Converts between DateTime and the uint and week-based time values of the native layer, always
 * through a time_t. Module1.rv produces the time_t that DateTime_From_time_t reads, and Module1.rw
 * takes the time_t that DateTime_To_time_t returns.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using GarXface4;

namespace GarXface.Math
{
    public class UTC
    {
        internal UTC()
        {
        }

        /// <summary>
        /// Passes true to rv as a fourth argument; the one-value overload passes only GarminTime.
        /// </summary>
        public static System.DateTime GarminTimeToDateTime(uint WeekNumberDays, double TimeOfWeek, uint LeapSeconds)
        {
            return (Module1.DateTime_From_time_t((Module1.rv(WeekNumberDays, TimeOfWeek, LeapSeconds, true))));
        }

        public static System.DateTime GarminTimeToDateTime(uint GarminTime)
        {
            return (Module1.DateTime_From_time_t((Module1.rv(GarminTime))));
        }

        public static uint DateTimeToGarminTime(System.DateTime dateTime)
        {
            return (Module1.rw(Module1.DateTime_To_time_t(dateTime)));
        }

        /// <summary>
        /// Both Equals forms throw NotSupportedException and are hidden from editor completion; U1
        /// marshals the bool as one byte.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            throw new NotSupportedException();
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(object objA, object objB)
        {
            throw new NotSupportedException();
        }

    } // End UTC
}
