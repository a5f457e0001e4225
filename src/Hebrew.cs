/*
 * Converts between Gregorian dates and a zero-based Hebrew calendar date. It also computes the
 * molad of the current Hebrew month and derives display strings, the Omer count, a week number, a
 * year sign and Israeli summer-time answers from it. Assigning Gregorian (or calling AddDays) runs
 * hdate, which counts days from an epoch, finds the surrounding Hebrew year through dysiz and
 * splits the rest into months, then copies every computed field into the instance. The (y, m, d)
 * constructor goes the other way through ToGregorian and fills only the date, leap flag and
 * weekday, so the molad fields stay at zero. Holiday lookups delegate to the Holiday tables, which
 * compare one-based values against Day + 1 and Month + 1.
 */
using System;

namespace JewishTimes
{
    public class HebrewDate
    {
        /// <summary>
        /// Day and Month are zero-based: Day 0 is the first of the month and Month indexes the
        /// ToString months array. Indices 12 and 13 are the two Adar months of a leap year, and
        /// index 5 is produced only in common years.
        /// </summary>
        public int Day = 0;
        public int Month = 0;
        public int Year = 0;
        public bool Leap = false;

        /// <summary>
        /// hd_dw is the weekday with Sunday = 0. hd_flg is the year length modulo 10 minus 4, so
        /// lengths ending in 3, 4 or 5 give -1, 0 or 1.
        /// </summary>
        int hd_dw = 0;
        int hd_flg = 0;

        /// <summary>
        /// molad_dw counts Shabbat as 0, unlike hd_dw where 0 is Sunday, so the two weekday values
        /// cannot be compared directly.
        /// </summary>
        int molad_dw = 0;
        int molad_hour = 0;
        int molad_parts = 0;
        /// <summary>
        /// Stored with its time of day; only its Day, Month and Year feed the conversion.
        /// </summary>
        DateTime gregorian;
        public int MoladDw { get { return molad_dw; } }
        public int MoladHour { get { return molad_hour; } }
        public int MoladParts { get { return molad_parts; } }
        public string Molad
        {
            get {
                string[] daysOfWeek =
                {
                    "שבת קודש",
                    "ראשון",
                    "שני",
                    "שלישי",
                    "רביעי",
                    "חמישי",
                    "שישי"
                };
                // Any exception while formatting becomes the literal "Error" instead of
                // propagating.
                try
                {
                    int hour = MoladHour;
                    string strDayNight;
                    string time = string.Empty;
                    // Each branch turns the hour counted from 18:00 into a 12-hour value and picks
                    // a period word. For example, MoladHour 3 is 21:00 and is shown as 9, while
                    // MoladHour 14 is 08:00 the next morning and is shown as 8.
                    if (MoladHour < 5)
                    {
                        hour = hour + 6;
                        time = "בערב";
                        strDayNight = "ליל";
                    }
                    else if (MoladHour < 7)
                    {
                        hour = hour + 6;
                        time = "בלילה";
                        strDayNight = "ליל";
                    }
                    else if (MoladHour < 12)
                    {
                        hour = hour - 6;
                        time = "בלילה";
                        strDayNight = "ליל";
                    }
                    else if (MoladHour < 15)
                    {
                        hour = hour - 6;
                        time = "בבוקר";
                        strDayNight = "יום";
                    }
                    else if (MoladHour < 18)
                    {
                        hour = hour - 6;
                        time = "לפני הצהרים";
                        strDayNight = "יום";
                    }
                    else if (MoladHour < 21)
                    {
                        hour = hour - 18;
                        time = "בצהרים";
                        strDayNight = "יום";
                    }
                    else
                    {
                        hour = hour - 18;
                        time = "אחרי הצהרים";
                        strDayNight = "יום";
                    }

                    // A minute is 18 parts (1080 parts per hour), so MoladParts 400 prints as 22
                    // minutes and 4 parts; strDayNight fills slot {5} in front of the day name.
                    return string.Format("{5} {0}, בשעה {1} {4}, {2} דקות ו{3} חלקים",
                        daysOfWeek[MoladDw],
                        hour,
                        MoladParts / 18,
                        MoladParts % 18,
                        time, strDayNight);
                }
                catch
                {
                    return "Error";
                }
            }
        }

        public DateTime MoladTime
        {
            get
            {
                DateTime time;
                try
                {
                    // The molad falls on the latest MoladDw (0 = Shabbat) no later than the 2nd of
                    // this month. MoladHour counts from 18:00 of that day's eve, and each part is
                    // 3 1/3 seconds.
                    DateTime day = Gregorian.Date.AddDays(1 - Day);
                    // System.DayOfWeek has Sunday = 0, so adding 1 modulo 7 converts it to
                    // MoladDw's Shabbat = 0 numbering before the comparison.
                    while (((int)day.DayOfWeek + 1) % 7 != MoladDw)
                    {
                        day = day.AddDays(-1);
                    }
                    // The -6 hour shift puts MoladHour 0 at 18:00 of the previous day. Seconds use
                    // integer math, e.g. 17 leftover parts give 170 / 3 = 56 seconds.
                    time = day.AddHours(MoladHour - 6).AddMinutes(MoladParts / 18).AddSeconds(MoladParts % 18 * 10 / 3);
                }
                catch
                {
                    // A DateTime overflow or any other exception yields DateTime.MinValue.
                    time = DateTime.MinValue;
                }
                return time;
            }
        }
        //Day of week, where Sunday = 1, Monday = 2, Tuesday = 3, Wednesday = 4, Thursday = 5, Friday = 6, Saturday = 7:

        public int DayOfWeek
        {
            get
            {
                // Shifts hd_dw by one; the Holiday weekday ranges are written against this
                // one-based value.
                return hd_dw + 1;
            }
        }


        public DateTime Gregorian
        {
            get { return gregorian; }
            // Setting it recomputes every Hebrew field through ConvertGregorian, so all
            // date-derived properties follow this value.
            set { ConvertGregorian(value); }
        }

        public override string ToString()
        {
            string[] months = { "תשרי", "חשוון", "כסלו", "טבת", "שבט", "אדר", "ניסן", "אייר", "סיוון", "תמוז", "אב", "אלול", "אדר א'", "אדר ב'", };
            // Day is zero-based, hence Day + 1. Gimatria and the month names yield only Hebrew
            // letters and quote marks, so the later Replace calls cannot hit text inserted by
            // earlier ones.
            return format.Replace("DD", Gimatria(Day + 1)).Replace("MM", months[Month]).Replace("YYYY", Gimatria(Year));
        }
        public string ToString(string format)
        {
            // The format is kept on the instance, so later parameterless ToString calls keep using
            // it.
            this.format = format;
            return ToString();
        }

        string format = "DD MM YYYY";

        /// <summary>
        /// Builds a Hebrew-letter numeral by peeling off thousands (recursively), then 400s,
        /// hundreds, tens and ones, writing 15 and 16 as special pairs. It then adds a geresh after
        /// a single letter, or gershayim before the last letter. Example 5784: the thousands give
        /// Gimatria(5) = ה', then 784 adds ת, ש, פ, ד, giving ה'תשפ"ד. Zero or negative input
        /// returns an empty string.
        /// </summary>
        public static string Gimatria(int n)
        {
            string done = "";
            string hundreds = "קרש";
            string tens = "יכלמנסעפצ";
            string ones = "אבגדהוזחט";

            while (n > 1000)
            {
                done = done + Gimatria(n / 1000);
                n %= 1000;
            }
            while (n >= 400)
            {
                done = done + "ת";
                n -= 400;
            }
            if (n >= 100)
            {
                done = done + hundreds[n / 100 - 1];
                n %= 100;
            }
            // n is below 100 here; after the switch, n %= 10 leaves the ones digit, or 0 when 15
            // or 16 was written whole.
            if (n >= 10)
            {
                switch (n)
                {
                    case 15:
                        done = done + "טו";
                        n = 0;
                        break;
                    case 16:
                        done = done + "טז";
                        n = 0;
                        break;
                    default:
                        done = done + tens[n / 10 - 1];
                        break;
                }
                n %= 10;
            }
            if (n > 0)
            {
                done = done + ones[n - 1];
            }
            if (done.Length > 0)
            {
                if (done.Length == 1)
                    done += "'";
                else
                    done = done.Substring(0, done.Length - 1) + "\"" + done[done.Length - 1];
            }
            return done;
        }
        #region conversion math
        /// <summary>
        /// Copies each field from a freshly computed instance; only the date part of d drives the
        /// conversion, while the full value is stored.
        /// </summary>
        internal void ConvertGregorian(DateTime d)
        {
            HebrewDate h = HebrewDate.hdate(d.Day, d.Month, d.Year);
            this.Day = h.Day;
            this.Month = h.Month;
            this.Year = h.Year;
            this.Leap = h.Leap;
            this.hd_dw = h.hd_dw;
            this.hd_flg = h.hd_flg;
            this.gregorian = d;
            this.molad_dw = h.molad_dw;
            this.molad_hour = h.molad_hour;
            this.molad_parts = h.molad_parts;
        } 

        /// <summary>
        /// Time is counted in parts: 1080 per hour, DAY = 24 hours and WEEK = 7 days. MONTH is the
        /// part of a month beyond 28 whole days, since dysiz adds i * 28 days separately. Because
        /// 28 days are four weeks, weekdays modulo WEEK need only MONTH.
        /// </summary>
        const int HOUR = 1080;
        const int DAY = 25920;
        const int WEEK = 181440;
        const int MONTH = 39673;

        /// <summary>
        /// Hours and parts to parts, e.g. M(7, 779) = 7 * 1080 + 779 = 8339.
        /// </summary>
        private static int M(int h, int p)
        {
            return (((h) * HOUR) + (p));
        }

        /// <summary>
        /// Returns the day number, on hdate's day count, of the first day of internal year y. It
        /// also outputs the absolute molad in parts (months elapsed times MONTH plus M(7, 779)),
        /// which hdate uses for the month's molad. i counts 12 months per year plus (7y + 1) / 19
        /// extra months, and yt becomes the year's position in a 19-year cycle.
        /// </summary>
        public static int dysiz(int y, out long parts)
        {
            long m, d, t;
            long yt = y * 7 + 1;
            long i = y * 12 + (yt / 19);
            yt %= 19;
            m = i * MONTH + M(7, 779);//molad baal
            parts = m;

            // m / DAY adds the whole days that the months carry beyond 28 each; t is then the day
            // within the week and m the parts into that day.
            d = i * 28 + m / DAY - 2;
            m %= WEEK;
            t = m / DAY;
            m %= DAY;

            // When the molad falls on t == 3 at or after 15 h 204 p with yt < 12, or on t == 2 at
            // or after 21 h 589 p with yt < 7, the start moves one day. t moves with it, so the
            // next check sees the new weekday.
            if ((yt < 12 && t == 3 && m >= M(15, 204)) ||
                (yt < 7 && t == 2 && m >= M(21, 589)))
            {
                d++;
                t++;
            }

            // A start whose weekday t is 1, 4 or 6 moves one more day.
            if ((t == 1) || (t == 4) || (t == 6))
                d++;

            return (int)d;
        }


        /// <summary>
        /// Scratch value used only inside hdate; being static, it is shared by every caller.
        /// </summary>
        static long totalparts = 0;

        /// <summary>
        /// Converts a Gregorian day, month and year into a new HebrewDate. The year is first
        /// rebased to begin in March, so January and February count as months 11 and 12 of the
        /// previous year. This puts the leap day at year end and lets 367 * m / 12 give the days
        /// before each month.
        /// </summary>
        public static HebrewDate hdate(int d, int m, int y)
        {
            HebrewDate h = new HebrewDate();

            if ((m = m - 2) <= 0)
            {
                m = m + 12;
                y--;
            }
            d += 365 * y + y / 4 + 367 * m / 12 + 5968;
            // The century terms apply the Gregorian 100- and 400-year leap rules to the running
            // day count.
            d -= y / 100 - y / 400 - 2;

            h.hd_dw = (d + 1) % 7; //Change DW calculation #0 to Sunday #0->6 (0=Sunday)

            // Shifts to dysiz's internal year numbering; 3744 is added back later, for a total
            // offset of 3760 from the March-based Gregorian year.
            y += 16;
            int lastdy;//days in last year
            long pLast;
            lastdy = dysiz(y, out pLast);
            int days;
            long pThis;
            days = dysiz(y + 1, out pThis);

            // Advances until d lies before the start of year y + 1, reusing the previous result
            // and molad so dysiz runs once per year crossed.
            while (d >= days)
            {
                lastdy = days;
                y++;
                pLast = pThis;
                days = dysiz(y + 1, out pThis);
            }

            //pLast has 'new' one.
            d -= lastdy;
            // lastdy now holds the year length in days and d the zero-based day within the year.
            lastdy = days - lastdy;
            y += 3744; //add thousands

            h.hd_flg = lastdy % 10 - 4;
            h.Leap = lastdy > 365;

            // The last 236 days are split into alternating 30- and 29-day months starting at index
            // 4, or at index 12 in a leap year. E.g. d = 31 there gives m = 62 / 59 = 1 and d = 31
            // - 30 = 1, the second day of the second of these months.
            if (d >= lastdy - 236)
            {
                d -= (lastdy - 236);
                m = d * 2 / 59;
                d -= (m * 59 + 1) / 2;
                m += 4;
                // Indices 4 and 5 become 12 and 13 in a leap year, so index 5 never appears in
                // one.
                if (lastdy > 365 && m <= 5)
                    m += 8;
            }
            else
            {
                // The first four months share 114 plus the year length's last digit in days. With
                // 118: d = 30 gives m = 1 and d = 30 - 121 / 4 = 0, and d = 59 gives m = 2 and d =
                // 0. In a leap year d can run past these days and falls into index 4 the same way.
                lastdy = 114 + lastdy % 10;
                m = d * 4 / lastdy;
                d -= (m * lastdy + 3) / 4;
            }


            h.Day = d;
            h.Month = m;
            h.Year = y;

            totalparts = pLast; //molad baal in
            // Converts the leap-year index into months elapsed since the first month: 12 and 13
            // become 5 and 6, and 5..11 become 6..12. This happens before that many MONTH
            // intervals are added to the year's molad.
            if (h.Leap)
            {
                if (m > 11)
                {
                    m -= 7;
                }
                else if (m > 4)
                {
                    m += 1;
                }
            }
            totalparts += MONTH * m;
            totalparts %= WEEK;
            h.molad_dw = (int)(totalparts / DAY);
            totalparts %= DAY;
            // After subtracting 6, molad_hour counts from 18:00 of the eve of molad_dw; a negative
            // hour rolls back to the previous day.
            h.molad_hour = (int)(totalparts / HOUR - 6);
            // Example: 3 h 100 p into molad day 2 gives hour -3, so the result becomes day 1, hour
            // 21.
            if (h.molad_hour < 0)
            {
                h.molad_dw = (h.molad_dw == 0 ? 6 : h.molad_dw - 1);
                h.molad_hour += 24;
            }
            h.molad_parts = (int)(totalparts % HOUR);

            return h;
        }

        /// <summary>
        /// Formats a parts count as day - hour - part, with the same week, day and 18:00 reduction
        /// as hdate.
        /// </summary>
        private static string TestMolad(int tp)
        {
            tp %= WEEK;
            int day = tp / DAY; tp %= DAY;
            int hour = tp / HOUR - 6; if (hour < 0) { day--; hour += 24; }
            int part = tp % HOUR;
            return string.Format("{0} - {1} - {2}", day, hour, part);
        }

        /// <summary>
        /// Checks Holidays before SpecialDays and returns the first match, or null; order inside
        /// each list decides which of several matching entries wins.
        /// </summary>
        public Holiday Holiday
        {
            get
            {
                foreach (Holiday h in Holiday.Holidays)
                {
                    if (h.Is(this))
                        return h;
                }
                foreach (Holiday h in Holiday.SpecialDays)
                {
                    if (h.Is(this))
                        return h;
                }
                return null;
            }
        }

        /// <summary>
        /// Same search as the Holiday property, but returns the description, or an empty string
        /// when nothing matches.
        /// </summary>
        public string GetHoliday()
        {
            foreach (Holiday h in Holiday.Holidays)
            {
                if (h.Is(this))
                    return h.ToString();
            }
            foreach (Holiday h in Holiday.SpecialDays)
            {
                if (h.Is(this))
                    return h.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Inverse of hdate: it finds the start of the internal year with dysiz and adds the days
        /// before the month, assuming alternating 30/29 months. It then corrects for full and short
        /// years and for the first Adar, and converts the day count back through 400-, 100- and
        /// 4-year blocks. As a side effect it sets h.Leap.
        /// </summary>
        public static DateTime ToGregorian(HebrewDate h)
        {
            int day = h.Day; int month = h.Month + 1; int year = h.Year;
            day++;
            year -= 3744;
            int ms;
            long parts;
            ms = dysiz(year, out parts);
            day += ms;
            ms = dysiz(year + 1, out parts) - ms;
            h.Leap = ms > 365;
            // One-based months 13 and 14 are placed at position 6; the second of them also adds
            // the 30 days of the first.
            if (h.Leap && month > 12)
            {
                if (month > 13)
                {
                    day += 30;
                }
                month = 6;
            }
            // Days before the month under alternating lengths: month 3 gives (118 + 1) / 2 = 59,
            // that is 30 + 29.
            day += (59 * (month - 1) + 1) / 2;
            // A year length ending in 5 lengthens the second month by a day; one ending in 3
            // shortens the third.
            if (ms % 10 > 4 && month > 2)
            {
                day++;
            }
            if (ms % 10 < 4 && month > 3)
            {
                day--;
            }

            // In a leap year, positions after 6 also follow the 30-day first Adar.
            if (ms > 365 && month > 6)
            {
                day += 30;
            }

            day -= 6002;
            int temp;
            year = ((day + 36525) * 4 / 146097) - 1;
            day -= year / 4 * 146097 + year % 4 * 36524;
            year *= 100;

            temp = ((day + 366) * 4 / 1461) - 1;
            day -= temp / 4 * 1461 + temp % 4 * 365;
            year += temp;

            month = ((day + 245) * 12 / 367) - 7;
            day -= month * 367 / 12 - 30;

            // Month indices of 12 or more wrap into the following calendar year before the
            // one-based DateTime month is built.
            if ((++month) >= 12)
            {
                month -= 12;
                year++;
            }

            return new DateTime(year, month + 1, day + 1);
        }
        #endregion

        /// <summary>
        /// Takes a zero-based month and day, as stored in Month and Day. Only the date, Leap (set
        /// in ToGregorian) and the weekday are filled; the molad fields and hd_flg stay 0 until
        /// Gregorian is assigned.
        /// </summary>
        public HebrewDate(int y, int m, int d)
        {
            this.Year = y;
            this.Month = m;
            this.Day = d;
            gregorian = HebrewDate.ToGregorian(this);
            // System.DayOfWeek has Sunday = 0, matching hdate's numbering for hd_dw.
            this.hd_dw = (int)gregorian.DayOfWeek;
        }
        public HebrewDate()
        { }

        public HebrewDate AddDays(int days)
        {
            // Goes through the Gregorian setter so every Hebrew field is recomputed; it mutates
            // and returns this same instance.
            this.Gregorian = gregorian.AddDays(days);
            return this;
        }

        public int Omer
        {
            get
            {
                // Day 15 of month 6 (the 16th) gives 1, Day 0 of month 7 gives 16 and Day 4 of
                // month 8 gives 49; other dates give 0. Leap years need no adjustment here because
                // the Adar months use indices 12 and 13.
                switch (Month)
                {
                    case 6: if (Day < 15) return 0; return Day - 14;
                    case 7: return Day + 16;
                    case 8: return Day > 4 ? 0 : Day + 45;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Returns a clock-change label for particular days and an empty string otherwise,
        /// including for years before 2005. For 2005–2012, a Sunday on Day 2–8 of month 0 gets the
        /// winter label, other non-March dates get empty, and March falls through. A Friday from
        /// March 23 to 29 then gets the summer label, and an October Sunday from the 25th on gets
        /// the winter label.
        /// </summary>
        public static string DaylightSavingTime(DateTime Date)
        {
            if (Date.Year < 2005)
                return string.Empty;
            else if (Date.Year < 2013)
            {//just so we don't recalc for common dates

                HebrewDate hd = new HebrewDate();
                hd.Gregorian = Date;
                if (hd.Month == 0 && hd.Day > 1 && hd.Day < 9 && Date.DayOfWeek == 0)
                    return "שעון חורף";
                if (Date.Month != 3)
                    return string.Empty;
            }
            if (Date.Month < 3 || Date.Month > 10 || (Date.Month == 3 && Date.Day < 23))
                return string.Empty;
            else if (Date.Month > 3 && Date.Month < 10)
                return string.Empty;
            else if (Date.Month == 3)
            {
                if (Date.Day < 30 && Date.DayOfWeek == System.DayOfWeek.Friday)
                    return "שעון קיץ";
            }
            else
            {
                if (Date.Day < 25)
                    return string.Empty;
                else if (Date.DayOfWeek == System.DayOfWeek.Sunday)
                    return "שעון חורף";
            }
            return string.Empty;
        }

        public bool IsDaylightSavingTime
        {
            get
            {
                // Outside Israel the answer comes from DateTime's own check against the local time
                // zone.
                if (!Holiday.Israel)
                    return this.Gregorian.IsDaylightSavingTime();

                if (Gregorian.Year < 2005)
                    return false;

                // From 2013 summer time runs from the Friday before the last Sunday of March to the
                // last Sunday of October.
                if (Gregorian.Year >= 2013)
                {
                    DateTime march = new DateTime(Gregorian.Year, 3, 31), october = new DateTime(Gregorian.Year, 10, 31);
                    // Example: March 31 on a Sunday (dow 0) starts summer on March 29, and October
                    // 31 on a Thursday (dow 4) ends it on October 27, which already counts as
                    // winter.
                    return Gregorian.Date >= march.AddDays(-(int)march.DayOfWeek - 2) && Gregorian.Date < october.AddDays(-(int)october.DayOfWeek);
                }

                // For 2005–2012, summer starts on the first Friday from March 26 and ends by
                // Hebrew date.
                if (Gregorian.Month < 3 || Gregorian.Month > 10 ||
                    (Gregorian.Month == 3 && Gregorian.Day < 26))
                    return false;
                else if (Gregorian.Month > 3 && Gregorian.Month<9)
                    return true;
                else if (Gregorian.Month == 3 && Gregorian.Day > 25)
                {
                    if (Gregorian.DayOfWeek == System.DayOfWeek.Friday)
                        return true;
                    if (Gregorian.DayOfWeek == System.DayOfWeek.Saturday)
                        return Gregorian.Day > 26;
                    // Other March weekdays are summer once that Friday has passed: a Sunday on the
                    // 28th gives 5 > 4, true, and a Sunday on the 27th gives 5 > 5, false.
                    return 5 - (int)Gregorian.DayOfWeek > 32 - Gregorian.Day;
                }
                else if (Month > 6 || (Month == 0 && Day < 3))
                    return true;
                else if (Month > 0 || (Month == 0 && Day > 7))
                    return false;
                // September and October go by Hebrew date: summer before Day 3 of month 0, winter
                // from month 1 or Day 8 on. For Days 3–7, summer lasts until the Sunday; with a
                // Sunday on Day 3, DayOfWeek 1 >= 2 fails from then on.
                return DayOfWeek >= Day - 1;
            }
        }

        /// <summary>
        /// Builds a three-letter year sign from the weekday letter of the year's first day, a
        /// length letter, and the weekday letter of Day 14 of month 6. The length letter is ש when
        /// month 1 has a 30th day; otherwise it is כ or ח as month 2 has a 30th day or not. Only
        /// the most recent year is cached, in savedYear and savedSiman.
        /// </summary>
        public static string Siman(int year)
        {
            if (savedYear == year)
                return savedSiman;
            string rv = string.Empty;
            string Daysiman = "אבגדהוז";
            HebrewDate h = new HebrewDate(year, 0, 0);

            rv += Daysiman[h.DayOfWeek - 1];

            // One day after the 29th stays in the month only if it has a 30th day; AddDays
            // recomputes Day through the Gregorian setter.
            h = new HebrewDate(year, 1, 28);h.AddDays(1);

            if (h.Day == 29)
                rv += "ש";
            else
            {
                h = new HebrewDate(year, 2, 28);
                h.AddDays(1);
                rv += (h.Day == 29 ? "כ" : "ח");
            }
            h = new HebrewDate(year, 6, 14);
            rv += Daysiman[h.DayOfWeek - 1];
            savedYear = year; savedSiman = rv;
            return rv;
        }
        static int savedYear = -1;
        static string savedSiman = string.Empty;

        /// <summary>
        /// Adds up the lengths of the earlier months, taking months 1 and 2 from the year sign,
        /// plus Day. It then adds 7 - hd_dw and divides by 7, so weeks break on Sunday. E.g. a year
        /// starting on Thursday (hd_dw 4) gives 3 / 7 = 0 on its first day, and the following
        /// Sunday (Day 3) gives 10 / 7 = 1.
        /// </summary>
        public int WeekOfYear
        {
            get
            {
                int rv = 0;
                int i = 0;

                string siman = Siman(this.Year);
                int m = Month;
                    // In a leap year the index becomes a position from the first month: 6..11
                    // become 7..12, and 12 and 13 become 5 and 6.
                    if (Leap)
                    {
                        if (m > 5) m += 1;//put adar 1 in list
                        if (m > 12) m -= 8;
                    }
                    for (i = 0; i < m; i++)
                    {
                        switch (i)
                        {
                            case 1: rv += siman[1] == 'ש' ? 30 : 29; break; //cheshvan is full in a complete year
                            case 2: rv += siman[1] == 'ח' ? 29 : 30; break; //kislev is short in a deficient year
                            // Other months alternate 30 and 29 by position; in a leap year,
                            // positions after 4 use the next parity, so position 5 gets 30 and
                            // position 6 gets 29.
                            default: rv += 30 - ((Leap && i > 4 ? i + 1 : i) % 2);break; //from adar 1 on a leap year starts 30, 29
                        }
                    }
                    rv += Day;
                    rv += (7 - this.hd_dw);
                    rv /= 7;
                    return rv;
            }
        }
        /// <summary>
        /// Same leap-year remap as hdate's molad step: indices 5..11 gain 1, and 12 and 13 become 5
        /// and 6.
        /// </summary>
        public int MonthSerial
        {
            get
            {
                if (Leap && Month > 4)
                    if (Month <= 11)
                        return Month + 1;
                    else return Month - 7;
                return Month;
            }
        }
    }
    /// <summary>
    /// Inclusive integer range that Holiday uses for weekday and Gregorian-year filters; the
    /// one-argument form matches a single value.
    /// </summary>
    public class Range
    {
        public Range(int minValue, int maxValue)
        {
            min = minValue;
            max = maxValue;
        }
        public Range(int n)
        {
            min = n;
            max = n;
        }
        public bool isInRange(int n)
        {
            return (min <= n && max >= n);
        }
        int min;
        int max = int.MaxValue;
    }
}
