using System;

namespace JewishTimes
{
    /// <summary>
    /// Standard sunrise and sunset, the sun's centre 0.833 degrees below a sea-level horizon, from
    /// the NOAA solar position formulas. Times are clock times at a fixed offset from UTC, with no
    /// daylight saving.
    /// </summary>
    public class SunTimes
    {
        static readonly SunTimes instance = new SunTimes();

        public static SunTimes Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// North and east are positive. In polar day or night the flags are false and the times
        /// are left as they came.
        /// </summary>
        public void CalculateSunRiseSetTimes(LatitudeCoords lat, LongitudeCoords lon, DateTime date,
            ref DateTime riseTime, ref DateTime setTime, ref bool isSunrise, ref bool isSunset, double zone)
        {
            double rise = EventMinutes(lat.ToDouble(), lon.ToDouble(), date, zone, true);
            double set = EventMinutes(lat.ToDouble(), lon.ToDouble(), date, zone, false);
            isSunrise = !double.IsNaN(rise);
            isSunset = !double.IsNaN(set);
            if (isSunrise)
            {
                riseTime = date.Date.AddMinutes(rise);
            }
            if (isSunset)
            {
                setTime = date.Date.AddMinutes(set);
            }
        }

        /// <summary>
        /// Minutes after local midnight, or NaN when the sun does not cross the horizon. The
        /// estimate starts at solar noon and is refined with the sun's position at the event.
        /// </summary>
        static double EventMinutes(double latitude, double longitude, DateTime date, double zone, bool rising)
        {
            double julianMidnight = date.Date.ToOADate() + 2415018.5;
            double utcMinutes = 720 - 4 * longitude;
            for (int i = 0; i < 3; i++)
            {
                double t = (julianMidnight + utcMinutes / 1440 - 2451545) / 36525;
                double l0 = Radians(280.46646 + t * (36000.76983 + t * 0.0003032));
                double m = Radians(357.52911 + t * (35999.05029 - t * 0.0001537));
                double e = 0.016708634 - t * (0.000042037 + t * 0.0000001267);
                double center = Math.Sin(m) * (1.914602 - t * (0.004817 + t * 0.000014))
                    + Math.Sin(2 * m) * (0.019993 - t * 0.000101) + Math.Sin(3 * m) * 0.000289;
                double omega = Radians(125.04 - 1934.136 * t);
                double lambda = Radians(Degrees(l0) + center - 0.00569 - 0.00478 * Math.Sin(omega));
                double epsilon = Radians(23 + (26 + (21.448 - t * (46.815 + t * (0.00059 - t * 0.001813))) / 60) / 60
                    + 0.00256 * Math.Cos(omega));
                double declination = Math.Asin(Math.Sin(epsilon) * Math.Sin(lambda));
                double y = Math.Pow(Math.Tan(epsilon / 2), 2);
                double equationOfTime = 4 * Degrees(y * Math.Sin(2 * l0) - 2 * e * Math.Sin(m)
                    + 4 * e * y * Math.Sin(m) * Math.Cos(2 * l0) - 0.5 * y * y * Math.Sin(4 * l0)
                    - 1.25 * e * e * Math.Sin(2 * m));
                double cosHourAngle = (Math.Cos(Radians(90.833)) - Math.Sin(Radians(latitude)) * Math.Sin(declination))
                    / (Math.Cos(Radians(latitude)) * Math.Cos(declination));
                if (cosHourAngle < -1 || cosHourAngle > 1)
                {
                    return double.NaN;
                }
                double hourAngle = Degrees(Math.Acos(cosHourAngle));
                utcMinutes = 720 - 4 * (longitude + (rising ? hourAngle : -hourAngle)) - equationOfTime;
            }
            return utcMinutes + zone * 60;
        }

        static double Radians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        static double Degrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
