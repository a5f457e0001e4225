/*
 * Helpers that turn DateTime values into display or storage strings, parse dates in several
 * formats, and strip phone numbers and HTML. DateTime.MinValue is the empty value both ways: the
 * formatters return an empty string for it, and the parsers return it when parsing fails.
 * ParsePlandoDate first builds a lock-guarded lookup of Hebrew month names from Month, then splits
 * its input against it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;

namespace JewishTimes
{
    class Util
    {
        /// <summary>
        /// Maps each he-IL month name made by Month to its number 1–12; stays null until
        /// ParsePlandoDate builds it.
        /// </summary>
        private static Dictionary<string, int> MonthesDictionary;

        public static string DateString(DateTime d)
        {
            if (d == DateTime.MinValue)
                return string.Empty;
            return d.ToString("dd/MM/yyyy");
        }

        public static string DateTimeString(DateTime d)
        {
            if (d == DateTime.MinValue)
                return string.Empty;
            return d.ToString("dd/MM/yyyy HH:mm");
        }

        public static string Time(DateTime d)
        {
            if (d == DateTime.MinValue)
                return string.Empty;
            return d.ToString("HH:mm");
        }


        /// <summary>
        /// Tries "yyyy-MM-dd", then "dd/MM/yyyy", then "dd/MM/yy", in that order, and returns
        /// MinValue if none matches; "2015-03-01" matches the first pattern, "01/03/15" only the
        /// third.
        /// </summary>
        public static DateTime ToDate(string date)
        {
            DateTime d = DateTime.MinValue;
            try
            {
                d = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            catch
            {
                try
                {
                    d = DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                    try
                    {
                        d = DateTime.ParseExact(date, "dd/MM/yy", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                }
            }
            return d;
        }

        /// <summary>
        /// The time needs exactly one colon, or the date alone comes back at midnight; "18:30"
        /// gives hour 18 and minute 30, and a failed date still yields year 1.
        /// </summary>
        public static DateTime ToDateTime(string date, string time)
        {
            DateTime d = ToDate(date);
            var a = time.Split(':');
            if (a.Length != 2)
                return d;            
            return new DateTime(d.Year, d.Month, d.Day, int.Parse(a[0]), int.Parse(a[1]), 0);
        }

        /// <summary>
        /// On any parse failure returns new T(), which for an enum is its zero value.
        /// </summary>
        public static T ToEnum<T>(string s) where T : new()
        {
            T ret = new T();
            try
            {
                ret = (T)Enum.Parse(typeof(T), s);                
            }
            catch
            {
            }
            return ret;
        }
        

        public static string StripPhone(string phone)
        {
            if (phone == null)
                return string.Empty;
            // " 050-123 4567 " becomes "0501234567".
            return phone.Trim().Replace("-", "").Replace(" ", "");
        }

        public static string StripHTML(string htmlString)
        {
            // The lazy match runs from '<' to the nearest '>', even across lines, so "<b>hi</b>"
            // becomes "hi".
            string pattern = @"<(.|\n)*?>";
            return Regex.Replace(htmlString, pattern, string.Empty);
        }

        /// <summary>
        /// Writes the first format that ToDate tries, so the two round-trip.
        /// </summary>
        public static string ToString(DateTime d)
        {
            if (d == DateTime.MinValue)
                return string.Empty;
            return d.ToString("yyyy-MM-dd");
        }

        public static string Month(DateTime d)
        {
            return d.ToString("MMMM", CultureInfo.GetCultureInfo("he-IL"));
        }

        private static object thisLock = new Object();

        /// <summary>
        /// Expects "day month year" split by single spaces, where the month may carry a 'ב' prefix
        /// and a trailing comma.
        /// </summary>
        public static DateTime ParsePlandoDate(string s)
        {
            try
            {
                if (MonthesDictionary == null)
                {
                    // If the lock is not gained within 600 ms, the dictionary stays null, the
                    // lookup below throws, and the call returns MinValue.
                    if (Monitor.TryEnter(thisLock, 600))
                    {
                        // The dictionary is filled before other threads can see it.
                        var monthes = new Dictionary<string, int>();
                        for (int k = 1; k <= 12; k++)
                        {
                            var d = new DateTime(2015, k, 1);
                            monthes.Add(Month(d), k);
                        }
                        MonthesDictionary = monthes;
                    }
                }

                // Missing parts, non-numeric values, an unknown month or an impossible date all
                // throw into the catch.
                var a = s.Split(' ');
                var day = int.Parse(a[0]);
                var month = MonthesDictionary[(a[1].Trim('ב')).Trim(',')];
                var year = int.Parse(a[2]);
                var date = new DateTime(year, month, day);
                return date;
            }
            catch
            {
                return DateTime.MinValue;
            }
            finally
            {
                // The lock taken to build the dictionary is released however the method ends.
                if (Monitor.IsEntered(thisLock))
                    Monitor.Exit(thisLock);
            }
        }
    }
}
