/*
 * Computes sunrise, sunset and solar noon for a date and position from solar-position formulas.
 * The three public methods differ only in the SolarTime they pass to GetSolarHour. That method
 * turns the calendar date into a Julian day and then Julian centuries, and derives the sun's
 * declination and the equation of time through the chain of Calc helpers. It then solves the hour
 * angle and returns a UTC DateTime on the input's calendar day. All helpers are static and
 * stateless and work in degrees, converting at each trig call.
 */
using System;

namespace TalsaTor.Tools
{
    public class SunriseSunset
    {
        public SunriseSunset()
        {
        }

        public static DateTime GetSunRise(DateTime date, double latitude, double longitude)
        {
            return GetSolarHour(date, latitude, longitude, SolarTime.Dawn);
        }

        public static DateTime GetSunSet(DateTime date, double latitude, double longitude)
        {
            return GetSolarHour(date, latitude, longitude, SolarTime.Dusk);
        }

        public static DateTime GetSolarNoon(DateTime date, double latitude, double longitude)
        {
            return GetSolarHour(date, latitude, longitude, SolarTime.Noon);
        }

        private static DateTime GetSolarHour(DateTime date, double latitude, double longitude, SolarTime solarTime)
        {
            int timeOffset = TimeZone.CurrentTimeZone.GetUtcOffset(date).Hours;
            double JD = CalcJD(date.Year, date.Month, date.Day);
            // T counts Julian centuries from 2451545.0; a CalcJD result of 2451544 gives T =
            // -1/36525, about -0.0000274.
            double T = CalcTimeJulianCent(JD);
            double eqTime = CalcEquationOfTime(T);
            double theta = CalcSunDeclination(T);
            double argument1, argument2, argument3, argument4;
            double hourAngleSunrise;    //in minutes
            double timeUTC;		//in hours
            double newTimeUTC;  //in minutes
            int hrs, min, sec;  
            TimeSpan timeSpan;
            DateTime baseDate;

            //calculate the arguments
            argument1 = Math.Cos(DegToRad(90.833));			
            argument2 = Math.Cos(DegToRad(latitude));			
            argument3 = Math.Cos(DegToRad(theta));               		
            argument4 = Math.Tan(DegToRad(latitude));
            
            //calculate the hour angle
            double x = (argument1 / (argument2 * argument3)) - (argument4 * Math.Tan(DegToRad(theta)));
            
            // Noon needs no hour angle: 720 minutes is midday, each degree of longitude shifts it
            // by 4 minutes, and eqTime is subtracted; longitude 15 with eqTime 0 gives 780
            // minutes, 13:00 UTC.
            if (solarTime == SolarTime.Noon)
                hourAngleSunrise = 720d + (4d * longitude) - eqTime;
            else
            {
                //calculate the the hour angle for the solarTime/latitude/longitude/theta
                //where noon is not 720
                // Outside -1..1 the sun stays up or down all day; the nearest valid value is used.
                x = Math.Max(-1d, Math.Min(1d, x));
                // Dawn takes the negative arccosine so it falls before noon; with x = 0, longitude
                // 0 and eqTime 0, dawn gives 720 + 4 * -90 = 360 minutes and dusk gives 1080.
                if (solarTime == SolarTime.Dawn)
                    hourAngleSunrise = RadToDeg(-Math.Acos(x));
                else
                    hourAngleSunrise = RadToDeg(Math.Acos(x));
            
                // The hour angle is in degrees here and becomes minutes from midnight UTC at 4
                // minutes per degree.
                hourAngleSunrise = 720d + (4d * (longitude + hourAngleSunrise)) - eqTime;
            }
            
            //calculate the UTC time, which will be the number of hours PAST 12:00 AM UTC
            timeUTC = hourAngleSunrise / 60d;

            // Hours, minutes and seconds are split by truncation, dropping fractions of a second:
            // 6.5125 hours gives 6 h, then 30.75 gives 30 min, then 0.75 * 60 = 45 s.
            hrs = (int)timeUTC; //value truncated top get whole hours
            newTimeUTC = 60 * (timeUTC - hrs);
            min = (int)newTimeUTC;
            newTimeUTC = 60 * (newTimeUTC - min);
            sec = (int)newTimeUTC;

            //this will output the time in HH:mm:ss format
            timeSpan = new TimeSpan(hrs, min, sec);
            
            // The input's Year, Month and Day are used as given, whatever its Kind, and the result
            // is labeled UTC.
            baseDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, DateTimeKind.Utc);
            // TimeSpan accepts out-of-range parts, so a result of 24 hours or more, or a negative
            // one (the int casts truncate toward zero, giving negative parts), rolls into the next
            // or previous day.
            baseDate = baseDate.Add(timeSpan);

            return baseDate;
        }

        private static double RadToDeg(double angleRad)
        {
            return (180d * angleRad / Math.PI);
        }

        private static double DegToRad(double angleDeg)
        {
            return (Math.PI * angleDeg / 180d);
        }

        /// <summary>
        /// k is 1 in leap years and 2 otherwise, so mn 3, dy 1 gives 91 - 2 + 1 - 30 = 60, or 61 in
        /// a leap year.
        /// </summary>
        private static int CalcDayOfYear(int mn, int dy, bool lpyr)
        {
            int k = (lpyr == true ? 1 : 2);
            double doy = Math.Floor(((double)275 * mn / 9)) - k * Math.Floor(((double)mn + 9) / 12) + dy - 30;
            return (int)doy;
        }

        private static string CalcDayOfWeek(int juld)
        {
            double jw = (juld + 1.5) % 7;
            string weekday = (jw == 0 ? "Sunday" :
                (jw == 1 ? "Monday" :
                (jw == 2 ? "Tuesday" :
                (jw == 3 ? "Wednesday" :
                (jw == 4 ? "Thursday" :
                (jw == 5 ? "Friday" : "Saturday"))))));
         
            return weekday;
        }

        /// <summary>
        /// January and February count as months 13 and 14 of the previous year, and b applies the
        /// Gregorian century correction; the int cast drops the fractional .5, so 2451544.5 becomes
        /// 2451544.
        /// </summary>
        private static int CalcJD(int year, int month, int day)
        {
            if (month <= 2)
            {
                year -= 1;
                month += 12;
            }

            double a = Math.Floor((double)year / 100);
            double b = 2 - a + Math.Floor(a / 4);

            double jd = Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + b - 1524.5;
            return (int)jd;
        }

        private static double CalcTimeJulianCent(double jd)
        {
            double T = (jd - 2451545.0) / 36525;
                        
            return T;
        }

        private static double CalcJDFromJulianCent(double t)
        {
            double JD = t * 36525 + +2451545.0;
            
            return JD;
        }

        /// <summary>
        /// L0 is brought into 0..360 by whole turns; at t = 0 it is 280.46646.
        /// </summary>
        private static double CalcGeomMeanLongSun(double t)
        {
            double L0 = 280.46646 + t * (36000.76983 + 0.0003032*t);  //in degrees			
            
            while (L0 > 360.0)
                L0 -= 360.0;
            
            while (L0 < 0)
                L0 += 360.0;
            
            return L0;		//in degrees	
             
        }

        /// <summary>
        /// M is not reduced to 0..360; the callers shown use it only through sine and cosine, which
        /// ignore whole turns.
        /// </summary>
        private static double CalcGeomMeanAnomalySun(double t)
        {
            double M = 357.52911 + t * (35999.05029 - 0.0001537 * t);    //in degrees			

            return M;
        }

        private static double CalcEccentricityEarthOrbit(double t)
        {
            double e = 0.016708634 - t * (0.000042037 + 0.0000001267 * t);     //unitless

            return e;
        }

        /// <summary>
        /// The equation of center sums the first three harmonics of the mean anomaly, with sin2m
        /// and sin3m built from repeated additions of mrad; the result is in degrees.
        /// </summary>
        private static double CalcSunEqOfCenter(double t)
        {
            double mrad;
            double sinm;
            double sin2m;
            double sin3m;
            double C;

            double m = CalcGeomMeanAnomalySun(t);
            
            mrad = DegToRad(m);

            sinm = Math.Sin(mrad);
            sin2m = Math.Sin(mrad + mrad);
            sin3m = Math.Sin(mrad + mrad + mrad);

            C = sinm * (1.914602 - t * (0.004817 + 0.000014 * t)) + sin2m * (0.019993 - 0.000101 * t) + sin3m * 0.000289;    //in degrees

            return C;
        }

        private static double CalcSunTrueLong(double t)
        {
            double l0 = CalcGeomMeanLongSun(t);
            double c = CalcSunEqOfCenter(t);

            double O = l0 + c;      //in degrees

            return O;
        }

        private static double CalcSunTrueAnomaly(int t)
        {
            double m = CalcGeomMeanAnomalySun(t);
            double c = CalcSunEqOfCenter(t);

            double v = m + c;   //in degrees

            return v;
        }

        private static double CalcSunRadVector(int t)
        {
            double v = CalcSunTrueAnomaly(t); //in degrees
            double e = CalcEccentricityEarthOrbit(t);   //unitless

            double R = (1.000001018 * (1 - e * e)) / (1 + e * Math.Cos(DegToRad(v)));    //in AUs

            return R;
        }

        private static double CalcSunApparentLong(double t)
        {
            double o = CalcSunTrueLong(t);

            double omega = 125.04 - 1934.136 * t;

            double lambda = o - .00569 - .00478 * Math.Sin(DegToRad(omega));        //in degrees

            return lambda;
        }

        /// <summary>
        /// seconds is the arcsecond part added to 23 degrees 26 minutes; at t = 0 it is 21.448,
        /// giving e0 = 23 + (26 + 0.35747) / 60, about 23.4393 degrees.
        /// </summary>
        private static double CalcMeanObliquityOfEcliptic(double t)
        {
            double seconds = 21.448 - t * (46.8150 + t * (0.00059 - t * (0.001813)));
            double e0 = 23.0 + (26.0 + (seconds / 60.0)) / 60.0;    //in degrees
                     
            return e0;
        }

        /// <summary>
        /// Adds 0.00256 * cos(omega) to the mean obliquity, with omega computed by the same
        /// expression as in CalcSunApparentLong.
        /// </summary>
        private static double CalcObliquityCorrection(double t)
        {
            double e0 = CalcMeanObliquityOfEcliptic(t);
            double omega = 125.04 - 1934.136 * t;
            double e = e0 + .00256 * Math.Cos(DegToRad(omega));     //in degrees

            return e;
        }

        private static double CalcSunRtAscension(int t)
        {
            double e = CalcObliquityCorrection(t);
            double lambda = CalcSunApparentLong(t);

            double argument1 = Math.Cos(DegToRad(e)) * Math.Sin(DegToRad(lambda));
            double argument2 = Math.Cos(DegToRad(lambda));

            double tananum = RadToDeg(Math.Atan2(argument1, argument2));	//in degrees

            return tananum;
        }

        /// <summary>
        /// Declination is asin(sin(obliquity) * sin(apparent longitude)), returned in degrees;
        /// GetSolarHour passes it through DegToRad again.
        /// </summary>
        private static double CalcSunDeclination(double t)
        {
            double e = CalcObliquityCorrection(t);
            double lambda = CalcSunApparentLong(t);

            double argument1 = Math.Sin(DegToRad(e)) * Math.Sin(DegToRad(lambda));

            double sint = RadToDeg(Math.Asin(argument1));

            return sint;
        }

        /// <summary>
        /// y is tan squared of half the obliquity; the series gives the equation of time in
        /// radians, and RadToDeg times 4 turns it into minutes, since 1440 minutes span 360
        /// degrees.
        /// </summary>
        private static double CalcEquationOfTime(double t)
        {
            double epsilon = CalcObliquityCorrection(t);

            double l0 = CalcGeomMeanLongSun(t);
            double e = CalcEccentricityEarthOrbit(t);
            double m = CalcGeomMeanAnomalySun(t);

            double y = Math.Tan(DegToRad(epsilon) / 2.0);

            y *= y;         //y = y²  -- needed at a later point

            double sin2l0 = Math.Sin(2.0 * DegToRad(l0));
            double sinm = Math.Sin(DegToRad(m));
            double cos2l0 = Math.Cos(2.0 * DegToRad(l0));
            double sin4l0 = Math.Sin(4.0 * DegToRad(l0));
            double sin2m = Math.Sin(2.0 * DegToRad(m));

            double E_t = y * sin2l0 - 2.0 * e * sinm + 4.0 * e * y * sinm * cos2l0 - 1.0 / 2.0 * y * y * sin4l0 - 5.0 / 4.0 * e * e * sin2m;   //in radians
                                    
            return RadToDeg(E_t) * 4;       //Must return equation of time in minutes.
        }

        /// <summary>
        /// Selects the branch in GetSolarHour: Dawn and Dusk choose the hour angle's sign, and Noon
        /// skips the hour angle.
        /// </summary>
        private enum SolarTime
        {
            Dawn = 0,
            Dusk = 1,
            Noon = 2
        }

    }
}
