using System;

//This code takes an input date and a known lat/long value, and calculates sunrise and set, as per NOAA algorithm.

namespace TalsaTor.Tools
{
    /// <summary>
    /// Approximates solar times from the day of the year alone, using the fractional-year series.
    /// The times are in universal time.
    /// </summary>
    public class SolarTimesCalculator
    {
        /// <summary>
        /// Fractional year in radians, 0 on January 1. It assumes a 365-day year; for example, day
        /// 183 gives about 3.133.
        /// </summary>
        private double Gamma(int dayOfYear) =>
            2 * Math.PI / 365.0 * (dayOfYear - 1);

        private double EqtimeMins(int dayOfYear)
        {


            // 229.18 is 1440 / (2π), which converts the radian result to minutes.
            return 229.18 * (
                0.000075
                + 0.001868 * Math.Cos(Gamma(dayOfYear)) - 0.032077 * Math.Sin(Gamma(dayOfYear))
                - 0.014615 * Math.Cos(2.0 * Gamma(dayOfYear)) - 0.040849 * Math.Sin(2.0 * Gamma(dayOfYear))
            );
        }

        private double DeclRads(int dayOfYear)
        {

            double dec = 0.006918
                - 0.399912 * Math.Cos(Gamma(dayOfYear)) + 0.070257 * Math.Sin(Gamma(dayOfYear))
                - 0.006758 * Math.Cos(2.0 * Gamma(dayOfYear)) + 0.000907 * Math.Sin(2.0 * Gamma(dayOfYear))
                - 0.002697 * Math.Cos(3.0 * Gamma(dayOfYear)) + 0.001480 * Math.Sin(3.0 * Gamma(dayOfYear));


            return dec;
        }

        private double HaDegrees(double latitudeDegrees, int dayOfYear)
        {
            double lat = latitudeDegrees * (Math.PI / 180);
            double decl = DeclRads(dayOfYear);
            // The zenith is 90 degrees plus refraction and the solar disc radius.
            double zenith = 90.833 * (Math.PI / 180);

            double HAarg = (Math.Cos(zenith) / (Math.Cos(lat) * Math.Cos(decl)) - Math.Tan(lat) * Math.Tan(decl));

            // HAarg is outside -1 to 1 during polar day or night; the nearest valid value is used.
            double HA = Math.Acos(Math.Max(-1d, Math.Min(1d, HAarg)));

            return HA * (180 / Math.PI);
        }

        ///@param hrs
        /// in universal time
        /// @param d
        /// date
        /// 
        private DateTime DateFromHours(double hrs, DateTime d)
        {

            // Corrects by at most one day when hours fall outside 0 to 24. For example, -1.5 gives
            // 22:30 on the previous day.
            DateTime dd = d.ToUniversalTime().Date;

            // Minutes come from the fractional part, so they must be taken before hrs is floored.
            double mins = (hrs - Math.Floor(hrs)) * 60.0;

            hrs = Math.Floor(hrs);

            if (hrs >= 24)
            {
                dd = dd.AddHours(24);
                hrs -= 24;
            }
            else if (hrs < 0)
            {
                dd = dd.AddHours(-24);
                hrs += 24;
            }

            dd = dd.AddHours(hrs).AddMinutes(Math.Round(mins));

            return dd;
        }



        /// @param latitudeDegrees
        /// a negative value in the southern hemisphere
        /// @param longitudeDegrees
        /// negative in the US, positive in Europe and Asia
        /// @param jsDate
        /// date object
        /// @return the sunrise/sunset of this day in universal time 
        private DateTime SunRise(
                double latitudeDegrees,
                double longitudeDegrees,
                DateTime jsDate
        )
        {

            // Longitude is negated, so east is positive for these methods.
            double sunrise = (720 + 4.0 * (-longitudeDegrees - HaDegrees(latitudeDegrees, jsDate.DayOfYear)) - EqtimeMins(jsDate.DayOfYear)) / 60.0; // in hours

            return DateFromHours((float)sunrise, jsDate);
        }

        /// @param latitudeDegrees
        /// a negative value in the southern hemisphere
        /// @param longitudeDegrees
        /// negative in the US, positive in Europe and Asia
        /// @param jsDate
        /// date object
        /// @return the sunrise/sunset of this day in universal time 
        /// 
        private DateTime SunSet(
                double latitudeDegrees,
                double longitudeDegrees,
                DateTime jsDate
        )
        {

            double sunset = (720 + 4.0 * (-longitudeDegrees + HaDegrees(latitudeDegrees, jsDate.DayOfYear)) - EqtimeMins(jsDate.DayOfYear)) / 60.0; // in hours

            return DateFromHours((float)sunset, jsDate);
        }

        /// @param latitudeDegrees
        /// a negative value in the southern hemisphere
        /// @param longitudeDegrees
        /// negative in the US, positive in Europe and Asia
        /// @param jsDate
        /// date object
        /// @return the sunnoon of this day in universal time 
        /// 
        private DateTime SunNoon(
                double latitudeDegrees,
                double longitudeDegrees,
                DateTime jsDate
        )
        {

            double sunnoon = (720 + 4.0 * (-longitudeDegrees) - EqtimeMins(jsDate.DayOfYear)) / 60.0; // in hours

            return DateFromHours((float)sunnoon, jsDate);
        }
    }
}
