/*
 * Computes, for one civil date and one Place, the Hebrew date, the times of day, the prayer
 * insertions, the weekly portion, the daily study texts, fast times and the Birkat Levana window.
 * The constructor calls Initialize. Initialize picks a Method by the place's method name and sets
 * shared static flags on OneTime, Holiday and Habad under one static lock. It then converts the
 * date to a HebrewDate, computes sunrise and sunset with any daylight-saving hour added, and loads
 * the daily study values. Most time properties turn a Method.Properties key into a time name and
 * resolve it through the string indexer, which calls OneTime.Get with this instance. Several
 * properties build further JeweishDay instances for nearby dates, and each of those repeats the
 * whole initialization, including its static writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JewishTimes
{
    /// <summary>
    /// Per-instance state is filled by Initialize. The static fields below are shared by every
    /// instance, and Initialize and the Habad setter overwrite them each time they run.
    /// </summary>
    public class JeweishDay
    {
        #region Constants

        static readonly string[] ordinal = { "ראשון", "שני", "שלישי", "רביעי", "חמישי", "שישי", "שביעי", "שמיני" };

        /// <summary>
        /// Shmita indexes this array by the Hebrew year modulo 7, so index 0 is the sabbatical year
        /// itself and indices 1 to 6 count the years after it in order.
        /// </summary>
        readonly string[] shmitot = { "שנת שמיטה", "שנה ראשונה לשמיטה", "שנה שניה לשמיטה", "שנה שלישית לשמיטה", "שנה רביעית לשמיטה", "שנה חמישית לשמיטה", "שנה שישית לשמיטה" };

        #endregion

        #region Types

        /// <summary>
        /// EdotText holds one display label for each of these eight values, listed in the same
        /// order.
        /// </summary>
        public enum Edot
        {
            Sfaradi,
            Askenazi,
            Sfarad,
            TemaniBaladi,
            Tunisai,
            Habad,
            TemaniShami,
            TemaniSharabi
        }

        /// <summary>
        /// EdaDetails.GetLevanaStart picks one of these values for each eda, and StartBirkatLevana
        /// turns it into a date. The two seven-day values give the same result there.
        /// </summary>
        public enum LevanaStartMethods
        {
            Visible,
            ThreeDays,
            MotzaeiShabat,
            PartialSevenDays,
            WholeSevenDays
        }

        /// <summary>
        /// EdaDetails.GetLevanaEnd picks one of these values for each eda, and EndBirkatLevana
        /// turns it into an end time.
        /// </summary>
        public enum LevenaEndMethods
        {
            Tu,
            HalfMonth
        }

        #endregion

        #region Static Members

        const bool Atun = true;
        /// <summary>
        /// Reads the version of the assembly that contains this class.
        /// </summary>
        public static string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        
        public static string[] EdotText = { "עדות המזרח", "אשכנז", "ספרד", "תימני בלאדי", "תוניס", "חבד", "תימני שאמי", "תימני שרעבי" };

        public static bool ShowFullStrings = false;

        /// <summary>
        /// habad tracks the eda of the most recently initialized place. habadInitialized makes the
        /// special-days list get built at most once per process.
        /// </summary>
        static bool habad = false;
        static bool habadInitialized = false;

        /// <summary>
        /// One static lock shared by all instances. It guards the static settings that Initialize
        /// writes and the haftara reads that depend on static ParashatHashavua state.
        /// </summary>
        static object thisLock = new object();

        /// <summary>
        /// The value is stored on the Place, so every JeweishDay that shares that Place also shares
        /// one rounding step.
        /// </summary>
        public int RoundTo
        {
            get { return place.RoundTo; }
            set { place.RoundTo = value; }
        }

        #endregion

        #region Properties

        private Method method;
        private ParashatHashavua psh;
        private double relativeHour;
        private SunAngle sa;
        protected Holiday holiday;
        private Place place;

        /// <summary>
        /// Rounds to a whole minute. Seconds above 30 move the time up one minute, and 30 or fewer
        /// are dropped together with any fraction. For example, 10:15:31 becomes 10:16:00 and
        /// 10:15:30 becomes 10:15:00.
        /// </summary>
        public static DateTime Round(DateTime d)
        {
            if(d.Second>30)
            {
                d = d.AddMinutes(1);
            }
            return new DateTime(d.Year,d.Month,d.Day,d.Hour,d.Minute,0);
        }

        /// <summary>
        /// Rounds the seconds to a multiple of RoundTo and sets the step to 5 on the Place when it
        /// is still zero. With a step of 5 and 12:00:38, 38/5*5 gives 35, and the remainder 3 is
        /// greater than 5/2 (integer 2), so the result is 12:00:40. At 12:00:37 the remainder 2 is
        /// not greater, so the result is 12:00:35.
        /// </summary>
        public DateTime RoundSeconds(DateTime d)
        {
            if (RoundTo == 0)        //initialize if needed
            {
                RoundTo = 5;
            }
            int seconds = d.Second/RoundTo * RoundTo;
            if (d.Second%RoundTo>RoundTo/2 )
            {
                seconds += RoundTo;
            }
            // Starting from second zero and adding the rounded seconds lets a value of 60 carry
            // into the next minute. For example, 12:00:58 becomes 12:01:00.
            return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddSeconds(seconds);
        }

        /// <summary>
        /// Setting the flag to true builds Holiday.SpecialDays once, with four Habad dates. Setting
        /// it to false later changes only the flag and leaves that list in place.
        /// </summary>
        public static bool Habad
        {
            get { return habad; }
            set
            {
                habad = value;
                if (habad)
                {
                    if(!habadInitialized)
                    {
                        habadInitialized = true;
                        // Assigns a new list, replacing whatever SpecialDays held before.
                        JewishTimes.Holiday.SpecialDays = new List<Holiday>();
                        JewishTimes.Holiday.SpecialDays.Add(new Holiday(5, 4, "דידן נצח", "habad"));
                        JewishTimes.Holiday.SpecialDays.Add(new Holiday(9, 3, "גאולת הצמח צדק", "habad"));
                        JewishTimes.Holiday.SpecialDays.Add(new Holiday(19, 3, "חג הגאולה", "habad"));
                        JewishTimes.Holiday.SpecialDays.Add(new Holiday(12, 10, "גאולת אדמור הרייץ", "habad"));      
                    }
                }
            }
        }

        public string HebrewDate
        {
            get
            {
                return hebrewDate.ToString("DD MM YYYY");
            }
        }

        /// <summary>
        /// True for the Askenazi, Sfarad and Habad edot. Tahanun, Halel, Ledavid's callers and
        /// HoshanaText use it to choose between rule sets.
        /// </summary>
        private bool Ashkenazim
        {
            get
            {
                return eda == Edot.Askenazi || eda == Edot.Sfarad || eda == Edot.Habad;
            }
        }
        /// <summary>
        /// Read from the Place on every access, so it follows any later change to place.Eda.
        /// </summary>
        private Edot eda
        {
            get{return place.Eda;}
        }

        public Method Method
        {
            get { return method; }
            set { method = value; }
        }

        /// <summary>
        /// The civil date this instance describes. Initialize sets it, and every lookup for a
        /// nearby date starts from it.
        /// </summary>
        protected DateTime Date
        { get; set; }

        /// <summary>
        /// SunAngle was built with the standard time-zone offset, so its result is standard time;
        /// the daylight-saving hour is added here when this date needs it.
        /// </summary>
        public DateTime GetTimeFromElevation(DateTime baseTime, double elevation)
		{
			DateTime res = sa.GetTimeFromElevation(baseTime, elevation);
			if (IsDaylightSavingTime)
			{
				res = res.AddHours(1);
			}
			return res;
		}

		/// <summary>
		/// Minutes per seasonal hour: the span from sunrise to sunset divided by 12, set in
		/// Initialize. A 720-minute day gives 60 and a 600-minute day gives 50.
		/// </summary>
		public double RelativeHour
		{
			get { return relativeHour; }
		}

        /// <summary>
        /// Placeholders only. Initialize overwrites both through the ref parameters of
        /// CalculateSunRiseSetTimes.
        /// </summary>
        private DateTime sunRise = DateTime.Now;
        private DateTime sunSet = DateTime.Now;

        

        /// <summary>
        /// Each time property of this kind passes a Method.Properties key to the Method indexer to
        /// get a time name, then resolves that name through this class's string indexer.
        /// </summary>
        public DateTime AlotHashahar
        {
            get { return this[method[Method.Properties.AlotHashahar]]; }
        }
        /// <summary>
        /// The computed sunrise and sunset already include the daylight-saving hour and are not
        /// rounded.
        /// </summary>
        public DateTime SunRise { get{return sunRise;} }
        public DateTime SunSet { get{ return sunSet;} }
        public DateTime MidDay { get { return this[method[Method.Properties.MidDay]]; } }
        public DateTime MinhaGedola { get { return this[method[Method.Properties.MinhaGdola]]; } }
        public DateTime MinhaKtana { get { return this[method[Method.Properties.MinhaKtana] ]; } }
        public DateTime SofZmanKriatShmaMagen { get { return this[method[Method.Properties.SofZmanKriatShmaMagen]]; } }
        public DateTime SofZmanKriatShmaGra { get { return this[method[Method.Properties.SofZmanKriatShmaGra]]; } }
        public DateTime SofZmanTfilaMagen { get { return this[method[Method.Properties.SofZmanTfilaMagen]]; } }
        public DateTime SofZmanTfilaGra { get { return this[method[Method.Properties.SofZmanTfilaGra]]; } }
        public DateTime ZetHakochavim { get { return this[method[Method.Properties.ZetHakochavim]]; } }

		/// <summary>
		/// Filled in Initialize. Each holds the text "Out of range" when its lookup throws.
		/// </summary>
		private string dafYomi;
		private string dafYomiYerushalmi;
		public string DafYomi { get { return dafYomi; } }
		public string DafYomiYerushalmi { get { return dafYomiYerushalmi; } set { dafYomiYerushalmi = value; } }

        /// <summary>
        /// Sets the static ParashatHashavua.Place before reading, so holding the lock stops another
        /// instance from changing that static between the two steps.
        /// </summary>
        public string Haftara
        {
            get
            {
                lock (thisLock)
                {
                    ParashatHashavua.Place = place;
                    return psh.Haftara;
                }
            }
        }

        /// <summary>
        /// Uses the MozaeiShabat method entry. MozaeyShabat further down returns the same value.
        /// </summary>
        public DateTime MotzeyShabat
        {
            get
            {
                return this[method[Method.Properties.MozaeiShabat]];
            }
        }

        public DateTime ZmanTalitVeTfilin
        {
            get
            {
                return this[method[Method.Properties.ZmanTfilin]];
            }
        }

        public DateTime PlagHamincha
        {
            get
            {
                return this[method[Method.Properties.PlagHaminha]];
            }
        }

        public DateTime RabenuTam
        {
            get
            {
                return this[method[Method.Properties.RabenuTam]];
            }
        }

        /// <summary>
        /// A positive place.Hadlakatnerot overrides the method: the result is that many minutes
        /// before the entry named sunSet, built as a one-off OneTime. For example, 40 minutes with
        /// that entry at 19:00 gives 18:20. A value of zero or less falls back to the method's
        /// entry.
        /// </summary>
        public DateTime HadlakatNerot
        {
            get
            {
                if (place.Hadlakatnerot > 0)
                {
                    OneTime chadlakot = new OneTime("הדלקת נרות", "sunSet", OneTime.deltaUnits.Minutes, -1 * place.Hadlakatnerot);
                    return chadlakot.Get(this);
                }
                return this[method[Method.Properties.HadlakatNerot]];
            }
        }

        /// <summary>
        /// Builds a separate HebrewDate for d, so this instance's hebrewDate is not changed. A date
        /// with no holiday counts as not yom tov.
        /// </summary>
        public bool IsYomTov(DateTime d)
        {
            JewishTimes.HebrewDate h = new HebrewDate();
            h.Gregorian = d;
            Holiday holiday = h.Holiday;
            if (holiday == null)
            {
                return false;
            }
            return holiday.holiday_type == "yomtov";

        }

        /// <summary>
        /// Finds the day before the coming Shabbat, or before the coming block of yom tov days, and
        /// returns candle lighting computed for that day.
        /// </summary>
        public DateTime HadlakatNerotNextShabbat
        {
            get
            {
                DateTime d = this.Date;
                // On Shabbat itself the day before is a Friday.
                if (d.DayOfWeek == DayOfWeek.Saturday)
                {
                    d = d.AddDays(-1);
                }
                else if (IsYomTov(d))
                {
                    // On a yom tov, steps back past every consecutive yom tov day or Saturday to
                    // the weekday before the block. A yom tov on the Sunday after Shabbat steps
                    // back to the Friday.
                    do
                    {
                        d = d.AddDays(-1);
                    } while (IsYomTov(d) || d.DayOfWeek == DayOfWeek.Saturday);
                }
                else
                {
                    // On an ordinary weekday, walks forward to the first Saturday or yom tov and
                    // takes the day before it. From a Tuesday with no holidays this stops on
                    // Saturday and gives Friday.
                    while (d.DayOfWeek != DayOfWeek.Saturday && !IsYomTov(d))
                    {
                        d = d.AddDays(1);
                    }
                    d = d.AddDays(-1);
                }
                // The new instance runs Initialize again for that date, including the shared
                // static settings.
                JeweishDay jdNextShabbat = new JeweishDay(d, this.place);
                return jdNextShabbat.HadlakatNerot;
            }
        }

        /// <summary>
        /// Walks forward, starting with today, to the first Saturday or yom tov. If it lands on a
        /// yom tov it moves to the end of that short block, then reads MotzeyShabat there.
        /// </summary>
        public DateTime MotzeyShabatNextShabbat
        {
            get
            {
                DateTime d = this.Date;
                while (d.DayOfWeek != DayOfWeek.Saturday && !IsYomTov(d))
                {
                    d = d.AddDays(1);
                }
                // For a yom tov found first, the code moves one day on if the next day is also yom
                // tov, then moves from a Friday on to Saturday. Yom tov on Thursday and Friday
                // ends on Saturday, and a single yom tov on Friday also ends on Saturday.
                if(d.DayOfWeek!= DayOfWeek.Saturday)
                {
                    if(IsYomTov(d.AddDays(1)))
                    {
                        d = d.AddDays(1);
                    }
                    if(d.DayOfWeek == DayOfWeek.Friday)
                    {
                        d = d.AddDays(1);
                    }
                }
                JeweishDay jdNextShabbat = new JeweishDay(d, this.place);
                return jdNextShabbat.MotzeyShabat;
            }
        }


        public DateTime MozaeyShabat
        {
            get
            {
                return this[method[Method.Properties.MozaeiShabat]];
            }
        }

        /// <summary>
        /// hebrewDate.Day counts from 0, as RoshHodesh shows. Adding 29 days from index 5 lands on
        /// index 4 or 5 of the next month, depending on whether this month has 29 or 30 days.
        /// Adding 30 days from indices 0 to 2 also reaches the next month. That month's molad is
        /// then read.
        /// </summary>
        public string NextMolad
        {
            get
            {
                DateTime d = this.Date.AddDays(this.hebrewDate.Day > 2 ? 29 : 30);
                JewishTimes.HebrewDate nextMonth = new JewishTimes.HebrewDate();
                nextMonth.ConvertGregorian(d);
                return nextMonth.Molad;
            }
        }

        public string Parasha
        {
            get
            {
                return psh.ToString();
            }
        }

        public string ParashaOnly
        {
            get
            {
                return psh.ParashaText;
            }
        }

        public string ParashaPlus
        {
            get
            {
                return psh.PlusText;
            }
        }

        public string ParashaDetails
        {
            get{return psh.MoreDetails;}
        }

        public Holiday HolidayObject
        {
            get
            {
                return holiday;
            }
        }

        /// <summary>
        /// For the Tunisai eda, a Thursday whose portion text matches the one checked here returns
        /// a special meal name before any calendar holiday is looked up. Otherwise the calendar
        /// holiday is returned, with Chanukah replaced by its day number.
        /// </summary>
        public string Holiday
        {
            get
            {
                if (eda == Edot.Tunisai)
                {
                    if(this.Date.DayOfWeek == DayOfWeek.Thursday)
                    {
                        if(this.ParashaOnly == "יתרו")
                        {
                            return "סעודת יתרו";
                        }
                    }
                }
                string h = hebrewDate.GetHoliday();
                if (h == "חנוכה")
                {
                    // Counts days from the Hebrew date built as (year, 2, 24), so that date gives
                    // 1 and the next day gives 2. Gimatria turns the number into Hebrew letters
                    // before the name.
                    HebrewDate chanukah = new HebrewDate(hebrewDate.Year, 2, 24);
                    return JewishTimes.HebrewDate.Gimatria((Date - chanukah.Gregorian).Days + 1) + " חנוכה";
                }
                return h;
            }
        }

        /// <summary>
        /// Without a static table on the Place, this returns the computed SunRise, which already
        /// includes the daylight-saving hour.
        /// </summary>
        public DateTime GetStaticSunrise()
        {
            if (place.StaticSunrise != null)
            {
                // The static tables have four year rows chosen by Year % 4 and a row entry per day
                // of the year. Each row must hold 366 entries for leap-day dates. The stored time
                // of day is put on this day's date.
                DateTime chadash = Date.Date.Add(place.StaticSunrise[Date.Year % 4][Date.DayOfYear - 1].TimeOfDay);
                // Times from the table are taken as standard time, so the daylight-saving hour is
                // added here, just as Initialize adds it to the computed times.
                if (IsDaylightSavingTime)
                {
                    chadash = chadash.AddHours(1);
                }
                return chadash;
            }
            else
            {
                return this.SunRise;
            }
        }

        /// <summary>
        /// Parses an H:M:S string from the place's visible-sunrise table, which is indexed like the
        /// static table, and places it on this day's date. If the string does not split into three
        /// parts, or the table is missing, the rounded computed SunRise is returned instead.
        /// </summary>
        public DateTime GetVisibleSunRise()
        {
            if (place.VisibleSunRise != null)
            {
                // Only the number of parts is checked. A field that is not a number makes
                // int.Parse throw out of this method.
                string[] timeArr = place.VisibleSunRise[Date.Year % 4][Date.DayOfYear - 1].Split(':');
                if (timeArr.Length == 3)
                {
                    DateTime chadash = new DateTime(Date.Year, Date.Month, Date.Day, int.Parse(timeArr[0]), int.Parse(timeArr[1]), int.Parse(timeArr[2]));
                    if (IsDaylightSavingTime)
                    {
                        chadash = chadash.AddHours(1);
                    }
                    chadash = RoundSeconds(chadash);
                    // The offset is added after rounding, so it shifts the rounded value and is
                    // not rounded itself. With a step of 5 and an offset of 30, 05:42:17 becomes
                    // 05:42:45.
                    if(place.NetzOffset!=default(double))
                    {
                        chadash = chadash.AddSeconds(this.place.NetzOffset);
                    }
                    return chadash;
                }
            }
            else
            {
                return RoundSeconds(this.SunRise);
            }
            return RoundSeconds(this.SunRise);
        }

        /// <summary>
        /// Same table lookup as GetVisibleSunRise but for sunset, with no offset. Every path
        /// returns a rounded time.
        /// </summary>
        public DateTime GetVisibleSunSet()
        {
            if (place.VisibleSunSet != null)
            {
                string[] timeArr = place.VisibleSunSet[Date.Year % 4][Date.DayOfYear - 1].Split(':');
                if (timeArr.Length == 3)
                {
                    DateTime chadash = new DateTime(Date.Year, Date.Month, Date.Day, int.Parse(timeArr[0]), int.Parse(timeArr[1]), int.Parse(timeArr[2]));
                    if (IsDaylightSavingTime)
                    {
                        chadash = chadash.AddHours(1);
                    }
                    return RoundSeconds(chadash);
                }
            }
            else
            {
                return RoundSeconds(this.SunSet);
            }
            return RoundSeconds(this.SunSet);
        }

        /// <summary>
        /// Same pattern for the astronomical sunrise table, falling back to the rounded computed
        /// sunrise.
        /// </summary>
        public DateTime GetAstronomicalSunRise()
        {
            if (place.AstronomicalSunRise != null)
            {
                string[] timeArr = place.AstronomicalSunRise[Date.Year % 4][Date.DayOfYear - 1].Split(':');
                if (timeArr.Length == 3)
                {
                    DateTime chadash = new DateTime(Date.Year, Date.Month, Date.Day, int.Parse(timeArr[0]), int.Parse(timeArr[1]), int.Parse(timeArr[2]));
                    if (IsDaylightSavingTime)
                    {
                        chadash = chadash.AddHours(1);
                    }
                    return RoundSeconds(chadash);
                }
            }
            else
            {
                return RoundSeconds(this.SunRise);
            }
            return RoundSeconds(this.SunRise);
        }

        /// <summary>
        /// Same pattern for the astronomical sunset table, falling back to the rounded computed
        /// sunset.
        /// </summary>
        public DateTime GetAstronomicalSunSet()
        {
            if (place.AstronomicalSunSet != null)
            {
                string[] timeArr = place.AstronomicalSunSet[Date.Year % 4][Date.DayOfYear - 1].Split(':');
                if (timeArr.Length == 3)
                {
                    DateTime chadash = new DateTime(Date.Year, Date.Month, Date.Day, int.Parse(timeArr[0]), int.Parse(timeArr[1]), int.Parse(timeArr[2]));
                    if (IsDaylightSavingTime)
                    {
                        chadash = chadash.AddHours(1);
                    }
                    return RoundSeconds(chadash);
                }
            }
            else
            {
                return RoundSeconds(this.SunSet);
            }
            return RoundSeconds(this.SunSet);
        }

        /// <summary>
        /// These properties pass fixed time names straight to the indexer, without going through
        /// the Method.
        /// </summary>
        public DateTime FixedSunRise
        {
            get { return this["זריחה מתוקנת"]; }
        }

        public DateTime FixedSunSet
        {
            get { return this["שקיעה מתוקנת"]; }
        }

        public DateTime StaticSunRise
        {
            get
            {
                return this["הנץ הקבוע"];
            }
        }

        public DateTime VisibleSunRise
        {
            get { return this["הנץ הנראה"]; }
        }

        public DateTime VisibleSunSet
        {
            get { return this["שקיעה הנראית"]; }
        }

        public DateTime AstronomicalSunRise
        {
            get { return this["זריחה אסטרונומית"]; }
        }

        public DateTime AstronomicalSetSet
        {
            get { return this["שקיעה אסטרונומית"]; }
        }

        /// <summary>
        /// Every time property ends up here. OneTime.Get receives the name together with this
        /// instance.
        /// </summary>
        public DateTime this[string name]
        {
            get
            {
                return OneTime.Get(name, this);
            }
        }

        public int Omer
        {
            get
            {
                return hebrewDate.Omer;
            }
        }

        /// <summary>
        /// The text depends on the eda and is supplied by EdaDetails.
        /// </summary>
        public string OmerDescription
        {
            get { return EdaDetails.OmerDescription(eda, Omer); }
        }

        /// <summary>
        /// Each of these asks the portion for one custom's haftara, whatever the place's own eda
        /// is.
        /// </summary>
        public string HaftaraAshkenazi
        {
            get
            {
                lock (thisLock)
                {
                    return psh.GetHaftara(ParashatHashavua.HaftaraMethods.Ashkenazi);
                }
            }
        }

        public string HaftaraSfaradi
        {
            get
            {
                lock (thisLock)
                {
                    return psh.GetHaftara(ParashatHashavua.HaftaraMethods.Sfaradi);
                }
            }
        }

        public string HaftaraTemani
        {
            get
            {
                lock (thisLock)
                {
                    return psh.GetHaftara(ParashatHashavua.HaftaraMethods.TemaniBaladi);
                }
            }
        }

        public string KriatHatoraToday
        {
            get { return psh.KriatHatoraToday; }
        }

        /// <summary>
        /// Ledavid returns this text on the days it applies.
        /// </summary>
        const string DAVID = "לדוד ה' אורי וישעי";


        /// <summary>
        /// Uses the Place's TimeZoneInfo when SystemUpdated is true or the place uses a zone other
        /// than Israel Standard Time. Otherwise it falls back to built-in rules for Israel.
        /// </summary>
        public bool IsDaylightSavingTime
        {
            get
            {
                try
                {
                    if (SystemUpdated || place.GetTimeZone().Id != "Israel Standard Time")
                    {
                        // Tests 03:00 on the date rather than midnight, so a change made before
                        // that hour counts for the whole day.
                        return place.GetTimeZone().IsDaylightSavingTime(Date.Date.AddHours(3));
                    }
                }
                catch { }
                // Before 2005 daylight saving is taken as off. From 2005 to 2012 the HebrewDate's
                // own rule decides.
                if(Date.Year<2005)
                {
                    return false;
                }
                if(Date.Year<2013)
                {
                    return hebrewDate.IsDaylightSavingTime;
                }
                // From 2013 on, it is off from November to 22 March and on from April to
                // September. March from the 23rd and October need the checks below.
                if (Date.Month < 3 || Date.Month > 10 || (Date.Month == 3 && Date.Day < 23))
                {
                    return false;
                }
                if (Date.Month > 3 && Date.Month < 10)
                {
                    return true;
                }
                // In March from the 23rd on, the switch day is the Friday that falls between the
                // 23rd and the 29th. A Friday counts as on. A Saturday counts as on only after the
                // 23rd, because Saturday the 23rd follows Friday the 22nd.
                if (Date.Month == 3)
                {
                    if (Date.DayOfWeek == DayOfWeek.Friday)
                    {
                        return true;
                    }
                    if (Date.DayOfWeek == DayOfWeek.Saturday)
                    {
                       return Date.Day > 23;
                    }
                    // For Sunday to Thursday, the days to the coming Friday (5 minus DayOfWeek)
                    // are compared with the days left to the 29th. If the first is larger, that
                    // Friday falls after the 29th, so the switch has already happened. Monday the
                    // 27th gives 4 > 2, on; Monday the 23rd gives 4 > 6, off.
                    return 5 - (int)Date.DayOfWeek > 29 - Date.Day;
                }
                if (Date.Day < 25)
                {
                    return true;
                }
                // This is Day + 7 - DayOfWeek ≤ 31 rearranged: it is true while a later Sunday
                // still falls in October. The last Sunday of October and the days after it are
                // therefore off. Saturday the 26th gives 5 + 6 = 11, on; Sunday the 27th gives 4 +
                // 0 = 4, off.
                return (31 - Date.Day) + (int)Date.DayOfWeek > 6;
            }
        }

        /// <summary>
        /// Cache SystemUpdated's answer for the rest of the process once it has been worked out.
        /// </summary>
        static bool updatedset = false;
        static bool updated = false;
        /// <summary>
        /// Probes the system's Israel Standard Time zone on a fixed mid-October day. Under the
        /// rules the fallback uses from 2013, that day is in daylight saving, so a true answer is
        /// taken to mean the system has those rules. If the zone is missing, the lookup throws and
        /// the value is not cached.
        /// </summary>
        public static bool SystemUpdated
        {
            get
            {
               if(updatedset)
               {
                   return updated;
               }
                TimeZoneInfo t = TimeZoneInfo.FindSystemTimeZoneById("Israel Standard Time");
                DateTime d = new DateTime(2015, 10, 15);
                updated = t.IsDaylightSavingTime(d);
                updatedset = true;
                return updated;
            }
        }

        public string Shmita
        {
            get
            {
                // For example, year 5782 gives 5782 % 7 = 0, which is the first entry.
                return shmitot[this.hebrewDate.Year % 7];
            }
        }

        /// <summary>
        /// Chooses one of two texts by Hebrew month and day, both counted from 0. The first text
        /// covers months 1 to 5, month 0 after day 20, month 6 before day 14, and months above 11.
        /// The two boundary days, month 0 day 21 and month 6 day 14, also get a suffix.
        /// </summary>
        public string GeshemTal
        {
            get
            {
                bool adivaTal = hebrewDate.Month == 0 && hebrewDate.Day == 21 || hebrewDate.Month == 6 && hebrewDate.Day == 14;
                string tal = hebrewDate.Month > 0 && hebrewDate.Month < 6 || (hebrewDate.Month == 0 && hebrewDate.Day > 20) || (hebrewDate.Month == 6 && hebrewDate.Day < 14) || hebrewDate.Month > 11
                       ? "משיב הרוח"
                       : "מוריד הטל";
                if (adivaTal)
                {
                    tal += " (החל ממוסף)";
                }
                return tal;
            }
        }

        /// <summary>
        /// Returns empty when the HebrewDate's DayOfWeek is 7 or when the day is yom tov. Otherwise
        /// the request form is used in months 2 to 5, in month 1 after day 5, in month 6 before day
        /// 14, and in months above 11.
        /// </summary>
        public string BirkatHashanim
        {
            get
            {
                if (hebrewDate.DayOfWeek == 7 || (holiday != null && holiday.holiday_type == "yomtov"))
                {
                    return string.Empty;
                }
                bool adivaGeshem = hebrewDate.Month > 1 && hebrewDate.Month < 6 || (hebrewDate.Month == 1 && hebrewDate.Day > 5) || (hebrewDate.Month == 6 && hebrewDate.Day < 14) || hebrewDate.Month > 11;
                // Outside Israel the civil calendar overrides the Hebrew-date result. October,
                // November and December 1 to 4 are off. On December 5 the request applies only
                // when the next civil year is not divisible by 4.
                if (!place.Israel)
                {
                    if (Date.Month == 12 && Date.Day == 5)
                    {
                        adivaGeshem = (Date.Year + 1) % 4 != 0;
                    }
                    else if (Date.Month == 10 || Date.Month == 11 || (Date.Month == 12 && Date.Day < 5))
                    {
                        adivaGeshem = false;
                    }
                }
                switch (eda)
                {
                    case Edot.Askenazi:
                    case Edot.Sfarad:
                    case Edot.Habad:
                        return adivaGeshem ? "תן טל ומטר לברכה" : "תן ברכה";
                    case Edot.Sfaradi:
                    case Edot.Tunisai:
                    case Edot.TemaniShami:
                    case Edot.TemaniSharabi:
                        return adivaGeshem ? "ברך עלינו" : "ברכנו";
                    case Edot.TemaniBaladi:
                        return adivaGeshem ? "תן טל ומטר" : "בטללי רצון";
                    default:
                        // Every Edot value has a case above, so this line is reached only for a
                        // value outside the enum.
                        throw new Exception(string.Format("BirkatHashanim not defined for {0}", eda.ToString()));
                }
            }
        }

        /// <summary>
        /// Returns one of two notice texts, the Saturday form on Shabbat and the weekday form
        /// otherwise, on the days listed below. All other days return empty, and so does any yom
        /// tov.
        /// </summary>
        public string Tahanun
        {
            get
            {
                if (holiday != null && holiday.holiday_type == "yomtov")
                {
                    return string.Empty;
                }
                string taa = Date.DayOfWeek == DayOfWeek.Saturday ? "א\"א צדקתך" : "א\"א תחנון";
                // Date rules come first: all of month 6, month 0 after day 7, month 8 before day
                // 12, day indices 0 and 29 of any month, day 14 of months 4 and 10, and days 13
                // and 17 of month 7.
                if (hebrewDate.Month == 6 || (hebrewDate.Month == 0 && hebrewDate.Day > 7) ||
                    (hebrewDate.Month == 8 && hebrewDate.Day < 12) ||
                    (hebrewDate.Day == 0 || hebrewDate.Day == 29) ||
                    (hebrewDate.Day == 14 && (hebrewDate.Month == 4 || hebrewDate.Month == 10)) ||
                    (hebrewDate.Month == 7 && (hebrewDate.Day == 17 || hebrewDate.Day == 13)))
                {
                    return taa;
                }
                if(eda==Edot.Habad)
                {
                    // For Habad only, three days in month 2 and two days in month 9 are added.
                    if ((hebrewDate.Month == 2 && (hebrewDate.Day == 18 || hebrewDate.Day == 19|| hebrewDate.Day==9))
                        || (hebrewDate.Month == 9 && (hebrewDate.Day == 11 || hebrewDate.Day == 12)))
                    {
                        return taa;
                    }
                }
                if (holiday != null)
                {
                    // Compares against the display Holiday property, which for the Tunisai eda can
                    // return a different text on a Thursday.
                    if (Holiday == "ערב ראש השנה")
                    {
                        return taa;
                    }
                    // The independence and jerusalem types count only while the static
                    // Holiday.Zionist flag is on. Month 10 is the only month in which a zom type
                    // counts.
                    if (holiday.holiday_type == "yomtov" || holiday.holiday_type == "holhamoed" ||
                        (holiday.holiday_type == "independence" && JewishTimes.Holiday.Zionist) ||
                        (holiday.holiday_type == "jerusalem" && JewishTimes.Holiday.Zionist) ||
                        holiday.description == "חנוכה" || holiday.description.Contains("פורים") ||
                        (holiday.holiday_type == "zom" && hebrewDate.Month == 10))
                    {
                        return taa;
                    }
                }
                // On Shabbat outside month 11, the notice is given only if the following Sunday
                // would get one. One day in month 0 is excluded, and so is one day in month 7 for
                // Ashkenazim.
                if (Date.DayOfWeek == DayOfWeek.Saturday && hebrewDate.Month != 11)
                {
                    if (hebrewDate.Month == 0 && hebrewDate.Day == 7)
                    {
                        return string.Empty;
                    }
                    if (hebrewDate.Month == 7 && hebrewDate.Day == 12&&this.Ashkenazim)
                    {
                        return string.Empty;
                    }
                    // The Sunday instance is never a Saturday, so its Tahanun does not reach this
                    // branch, and the recursion stops after one level.
                    JeweishDay nextDay = new JeweishDay(Date.AddDays(1), place);
                    if (nextDay.Tahanun != string.Empty)
                    {
                        return taa;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the text on day indices 0 and 29, on yom tov and hol hamoed, and on two holidays
        /// matched by month and day. Unlike RoshHodesh, day 0 of month 0 is included here.
        /// </summary>
        public string YaaleVeyavo
        {
            get
            {
                string yv = "יעלה ויבוא";
                if (hebrewDate.Day == 0 || hebrewDate.Day == 29)
                {
                    return yv;
                }
                if (holiday == null)
                {
                    return string.Empty;
                }
                if (holiday.holiday_type == "yomtov" || holiday.holiday_type == "holhamoed")
                {
                    return yv;
                }
                if (holiday.day == 21 && holiday.month == 1)
                {
                    return yv;
                }
                if (holiday.day == 20 && holiday.month == 7)
                {
                    return yv;
                }
                return string.Empty;
            }
        }
        public string AlHanisim
        {
            get
            {
                string an = "על הנסים";
                if (holiday == null)
                {
                    return string.Empty;
                }
                if (holiday.description == "חנוכה")
                {
                    return an;
                }
                // The place's Mukaf flag chooses the day: the plain Purim description applies only
                // where Mukaf is false, and both Shushan descriptions only where it is true.
                if (holiday.description == "פורים" && !this.place.Mukaf)
                {
                    return an;
                }
                if (holiday.description == "שושן פורים" && this.place.Mukaf)
                {
                    return an;
                }
                if (holiday.description == "שושן פורים (משולש)" && this.place.Mukaf)
                {
                    return an;
                }
                return string.Empty;
            }
        }

        public string AtaYatzarta
        {
            get
            {
                if (Date.DayOfWeek == DayOfWeek.Saturday && RoshHodesh)
                {
                    return "אתה יצרת";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// With no holiday, Rosh Hodesh gives the half form. For edot other than the Ashkenazi
        /// group, the independence and jerusalem types return empty before holiday.halel is
        /// checked. A holiday with neither hallel type falls back to the Rosh Hodesh check.
        /// </summary>
        public string Halel
        {
            get
            {
                if(holiday==null)
                {
                    return RoshHodesh ? "הלל בדילוג" : string.Empty;
                }
                if(!Ashkenazim)
                {
                    if(holiday.holiday_type == "independence" || holiday.holiday_type == "jerusalem")
                    {
                        return string.Empty;
                    }
                }
                switch (holiday.halel)
                {
                    case JewishTimes.Holiday.HallelType.Half:
                        return "הלל בדילוג";
                    case JewishTimes.Holiday.HallelType.Full:
                        return "הלל שלם";
                    default:
                        return RoshHodesh ? "הלל בדילוג" : string.Empty;
                }
            }
        }

        /// <summary>
        /// Day index 29 marks the thirtieth day of a full month. Day index 0 counts in every month
        /// except month 0.
        /// </summary>
        public bool RoshHodesh
        {
            get
            {
                return (hebrewDate.Day == 0 && hebrewDate.Month > 0)
                    || hebrewDate.Day == 29;
            }
        }
        public string Anenu
        {
            get
            {
                if (holiday == null)
                {
                    return string.Empty;
                }
                if (holiday.holiday_type == "zom")
                {
                    return "עננו";
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the text only on a yom tov that falls on Sunday.
        /// </summary>
        public string Todienu
        {
            get
            {
                if (holiday == null)
                {
                    return string.Empty;
                }
                if (holiday.holiday_type != "yomtov")
                {
                    return string.Empty;
                }
                if (this.Date.DayOfWeek != DayOfWeek.Sunday)
                {
                    return string.Empty;
                }
                return "ותודיענו";
            }
        }

        public DateTime StartBirkatLevana
        {
            get
            {
                // Steps back hebrewDate.Day days, since Day counts from 0, to reach the first day
                // of this Hebrew month, whose molad the start methods build on.
                DateTime date = this.Date.AddDays(-this.hebrewDate.Day);
                HebrewDate firstDay = new HebrewDate();
                firstDay.ConvertGregorian(date);
                switch (EdaDetails.GetLevanaStart(eda))
                {
                    // Depending on the eda, the start is the molad itself or the molad plus 3 or 7
                    // days. The MotzaeiShabat method also waits for the end of Shabbat.
                    case LevanaStartMethods.Visible:
                        return firstDay.MoladTime;
                    case LevanaStartMethods.ThreeDays:
                        return firstDay.MoladTime.AddDays(3);
                    case LevanaStartMethods.MotzaeiShabat:
                        DateTime d = firstDay.MoladTime.AddDays(3);
                        // The earliest date is three days after the molad. If that is a Saturday
                        // after Shabbat has ended, the date itself is returned. Otherwise it waits
                        // until the end of that or the next Shabbat.
                        if (d.DayOfWeek == DayOfWeek.Saturday && d > new JeweishDay(d, this.place).MotzeyShabat)
                        {
                            return d;
                        }
                        while (d.DayOfWeek != DayOfWeek.Saturday)
                        {
                            d = d.AddDays(1);
                        }
                        JeweishDay j = new JeweishDay(d, this.place);
                        return j.MotzeyShabat;
                    case LevanaStartMethods.PartialSevenDays:
                    case LevanaStartMethods.WholeSevenDays:
                        return firstDay.MoladTime.AddDays(7);
                }
                throw new Exception("Unknown levana method: " + EdaDetails.GetLevanaStart(eda).ToString());
            }
        }

        public DateTime EndBirkatLevana
        {
            get
            {
                DateTime res=DateTime.MinValue;
                switch (EdaDetails.GetLevanaEnd(eda))
                {
                    case LevenaEndMethods.Tu:
                        // For the Tu method, the end is AlotHashahar of the civil day matching day
                        // index 13 of this Hebrew month.
                        HebrewDate heb = new HebrewDate(hebrewDate.Year, hebrewDate.Month, 13);
                        res = JewishTimes.HebrewDate.ToGregorian(heb);
                        JeweishDay j = new JeweishDay(res, this.place);
                        return j.AlotHashahar;
                    case LevenaEndMethods.HalfMonth:
                        // For the HalfMonth method, the end is halfway between this month's molad
                        // and the next month's. Molads 29 days 12 hours 44 minutes apart give a
                        // midpoint 14 days 18 hours 22 minutes after the first.
                        DateTime firstDate = this.Date.AddDays(-hebrewDate.Day);
                        HebrewDate firstDay = new HebrewDate();
                        firstDay.ConvertGregorian(firstDate);
                        HebrewDate lastDay = new HebrewDate();
                        // Thirty days after the first day always lands in the next Hebrew month,
                        // because a Hebrew month has 29 or 30 days.
                        lastDay.ConvertGregorian(firstDate.AddDays(30));
                        res = firstDay.MoladTime.AddMinutes(lastDay.MoladTime.Subtract(firstDay.MoladTime).TotalMinutes / 2);
                        JeweishDay j1 = new JeweishDay(res, this.place);
                        DateTime next = j1.AlotHashahar;
                        // If the midpoint falls before AlotHashahar of its civil day, that dawn is
                        // returned instead. Otherwise the midpoint itself is returned.
                        return res>next?res:next;
                }
                throw new Exception("Unknown Levana method: " + EdaDetails.GetLevanaEnd(eda).ToString());
            }
        }

        /// <summary>
        /// The eda's EdaDetails decides the span. A start of Nothing returns empty on every day. A
        /// LamedAv start adds day 29 of month 10. Every other eda gets all of month 11 and month 0
        /// up to day 20, plus the extra days that EndLedavid allows.
        /// </summary>
        public string Ledavid
        {
            get
            {
                EdaDetails d = EdaDetails.Get(eda);
                if(d.StartLedavid==EdaDetails.RoshHodeshElul.Nothing)
                {
                    return string.Empty;
                }
                if(d.StartLedavid== EdaDetails.RoshHodeshElul.LamedAv && hebrewDate.Month == 10 && hebrewDate.Day == 29)
                {
                    return DAVID;
                }
                // Ending at Shmini Atzeret or Simhat Tora adds the 22nd of Tishrei; abroad, Simhat
                // Tora adds the 23rd too.
                if ((d.EndLedavid == EdaDetails.HoshanaRaba.ShminiAtzeret || d.EndLedavid == EdaDetails.HoshanaRaba.SimhatTora) && hebrewDate.Month == 0 && hebrewDate.Day == 21)
                {
                    return DAVID;
                }
                if(d.EndLedavid== EdaDetails.HoshanaRaba.SimhatTora && hebrewDate.Month==0 && hebrewDate.Day==22 && !place.Israel)
                {
                    return DAVID;
                }
                if (hebrewDate.Month == 11 || (hebrewDate.Month == 0 && hebrewDate.Day < 21))
                {
                    return DAVID;
                }
                return "";
            }
        }
        /// <summary>
        /// Joins the non-empty prayer insertions in a fixed order, each followed by CRLF. A day
        /// with none of them gives an empty string. Ledavid's "" compares equal to string.Empty
        /// here.
        /// </summary>
        public string TefilaChanges
        {
            get
            {
                string s = string.Empty;
                string v = YaaleVeyavo;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = AlHanisim;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = AtaYatzarta;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = Halel;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = Anenu;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = Todienu;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                v = Ledavid;
                if (v != string.Empty)
                {
                    s += v + "\r\n";
                }
                return s;
            }
        }
        public string MenoratHamaor
        {
            get
            {
                // On Rosh Hodesh a fixed chapter text replaces the portion's own text.
                if(RoshHodesh)
                {
                    return "פרק קל\"א, קל\"ב";
                }
                return psh.MenoratHamaor;
            }
        }

        #region main logic
        /// <summary>
        /// Cached after the first call. The stepping matches HadlakatNerotNextShabbat, except that
        /// a Friday returns this instance itself, even when that Friday is a yom tov.
        /// </summary>
        JeweishDay nextFriday;
        private JeweishDay NextFriday
        {
            get
            {
                if (nextFriday != null)
                {
                    return nextFriday;
                }
                if (Date.DayOfWeek == DayOfWeek.Friday)
                {
                    return nextFriday = this;
                }
                DateTime next;
                if (Date.DayOfWeek == DayOfWeek.Saturday)
                {
                    next = Date.AddDays(-1);
                }
                else if (IsYomTov(Date))
                {
                    next = Date;
                    do
                    {
                        next = next.AddDays(-1);
                    } while (IsYomTov(next) || next.DayOfWeek == DayOfWeek.Saturday);
                }
                else
                {
                    next = Date;
                    while (next.DayOfWeek != DayOfWeek.Saturday && !IsYomTov(next))
                    {
                        next = next.AddDays(1);
                    }
                    next = next.AddDays(-1);
                }
                return nextFriday = new JeweishDay(next, place);
            }
        }
        /// <summary>
        /// Cached after the first call. It walks forward like MotzeyShabatNextShabbat, except that
        /// a Saturday or a yom tov date returns this instance at once, without moving to the end of
        /// a yom tov block.
        /// </summary>
        JeweishDay nextShabat;
        private JeweishDay NextShabat
        {
            get
            {
                if (nextShabat != null)
                {
                    return nextShabat;
                }
                if (Date.DayOfWeek == DayOfWeek.Saturday || IsYomTov(Date))
                {
                    return nextShabat=this;
                }
                DateTime next = Date;
                while (next.DayOfWeek != DayOfWeek.Saturday && !IsYomTov(next))
                {
                    next = next.AddDays(1);
                }
                if (next.DayOfWeek != DayOfWeek.Saturday)
                {
                    if (IsYomTov(next.AddDays(1)))
                    {
                        next = next.AddDays(1);
                    }
                    if (next.DayOfWeek == DayOfWeek.Friday)
                    {
                        next = next.AddDays(1);
                    }
                }
                return nextShabat = new JeweishDay(next, place);
            }
        }
        #endregion
        /// <summary>
        /// Initialize sets it from Date. Most prayer properties read its Month and Day, both
        /// counted from 0.
        /// </summary>
        protected HebrewDate hebrewDate = new HebrewDate();

		public JeweishDay(DateTime date, Place _place)
		{
            Initialize(date, _place);
		}
        /// <summary>
        /// Order matters. Place and Method are set first. The static settings are written before
        /// the HebrewDate converts the date and picks the holiday. IsDaylightSavingTime needs place
        /// and hebrewDate ready before the sun times are shifted.
        /// </summary>
        public void Initialize(DateTime date, Place _place)
        {
            place = _place;
            // The flag is OR-ed in, so once any Place turns it on, it stays on for the whole
            // process.
            JewishTimes.Holiday.Zionist |= place.Zionist;
            // Loads the method list on first use. If it is still empty after loading, construction
            // fails.
            if (Method.methods == null || Method.methods.Count == 0)
            {
                Method.Initialize();
            }
            if (Method.methods == null || Method.methods.Count == 0)
            {
                throw new Exception("No methods has been defined.");
            }
            // An unknown method name falls back to the first loaded method.
            this.Method = Method.methods.Find(x => x.MethodName == place.Method);
            if (this.Method == null)
            {
                this.Method = Method.methods[0];
            }
            Date = date;
            // The shared lock is held while the static settings are written and while the lookups
            // that follow them run, so instances built at the same time cannot mix each other's
            // settings.
            lock (thisLock)
            {
                OneTime.FixTimeTable = _place.FixTimeTable;
                // Sets the static Habad flag from this place every time, so the most recently
                // built instance decides its value.
                Habad = place.Eda == Edot.Habad;
                JewishTimes.Holiday.Israel = place.Israel;
                hebrewDate.Gregorian = Date;
                holiday = hebrewDate.Holiday;
                double z = place.TimeZone;
                bool isSunrise = false;
                bool isSunset = false;
                sa = new SunAngle(place.Lat, place.Lon,z);
                // Sunrise and sunset come back in standard time for the offset z. The
                // daylight-saving hour is added just below.
                SunTimes.Instance.CalculateSunRiseSetTimes(
                    place.Lat, place.Lon,
                    date, ref sunRise, ref sunSet,
                    ref isSunrise, ref isSunset, z);
                // This runs after hebrewDate is set, because the rule used for 2005 to 2012 reads
                // it.
                if (IsDaylightSavingTime)
                {
                    z = z + 1;
                    sunRise = sunRise.AddHours(1);
                    sunSet = sunSet.AddHours(1);
                }
                TimeSpan diff = SunSet - SunRise;
                // For example, sunrise 06:00 and sunset 18:00 give 720 minutes, and so a
                // RelativeHour of 60.
                relativeHour = diff.TotalMinutes / 12;

                DafYomi dy = new DafYomi();
                DafYomiYerushalmi dyy = new DafYomiYerushalmi();
                RambamYomi ry = new RambamYomi();
                try
                {
                    dafYomi = dy.GetDafByDate(date).ToString();
                }
                catch
                {
                    dafYomi = "Out of range";
                }
                try
                {
                    Masechta mesechetYerushalmi = dyy.GetDafByDate(date);
                    dafYomiYerushalmi = mesechetYerushalmi == null ? string.Empty : mesechetYerushalmi.ToString();
                }
                catch
                {
                    dafYomiYerushalmi = "Out of range";
                }
                try
                {
                    string rambam = ry.GetDafByDate(date).ToString();

                    // Adds a prefix when the text ends in an apostrophe or has a double quote as
                    // its second-to-last character. A text shorter than two characters that fails
                    // the first test throws on the index and ends up as "Out of range".
                    this.rambamYomi = rambam.EndsWith("'") || rambam[rambam.Length - 2] == '"'
                        ? "הלכות " + rambam : rambam;
                }
                catch
                {
                    rambamYomi = "Out of range";
                }
                psh = ParashatHashavua.GetParasha(date, place);
                DailyHabad dh = DailyHabad.Get(date);
                // With no daily Habad record for the date, every Habad study field reads "out of
                // range". The method also returns before the &nbsp; clean-up below.
                if (dh == null)
                {
                    Humash = Tehilim = Tanya = YomYom = Rambam3 = Rambam1 = SeferHamitzvot = "out of range";
                    return;
                }
                // &nbsp; entities in the record's texts become plain spaces. YomYom is also
                // trimmed first.
                Humash = dh.Humash.Replace("&nbsp;", " ");
                Tehilim = dh.Tehilim.Replace("&nbsp;", " ");
                Tanya = dh.Tanya.Replace("&nbsp;", " ");
                YomYom = dh.YomYom.Trim().Replace("&nbsp;", " ");
                Rambam3 = dh.Rambam3.Replace("&nbsp;", " ");
                Rambam1 = dh.Rambam1.Replace("&nbsp;", " ");
                SeferHamitzvot = dh.SeferHamitzvot.Replace("&nbsp;", " ");
            }
        }

        string rambamYomi = string.Empty;
        public string RambamYomi { get { return rambamYomi; } }
        /// <summary>
        /// Returns the text on a Thursday that is not yom tov when Friday is yom tov, and on a
        /// Wednesday followed by two yom tov days.
        /// </summary>
        public string EruvTavshilin
        {
            get
            {
                if (Date.DayOfWeek == DayOfWeek.Thursday)
                {
                    if (hebrewDate.Holiday == null || hebrewDate.Holiday.holiday_type != "yomtov")
                    {
                        JewishTimes.HebrewDate nextDay = new JewishTimes.HebrewDate();
                        nextDay.Gregorian = Date.AddDays(1);
                        if (nextDay.Holiday != null && nextDay.Holiday.holiday_type == "yomtov")
                        {
                            return "ערוב תבשילין";
                        }
                    }
                }
                if (Date.DayOfWeek == DayOfWeek.Wednesday)
                {
                    JewishTimes.HebrewDate next2Day = new JewishTimes.HebrewDate();
                    JewishTimes.HebrewDate nextDay = new JewishTimes.HebrewDate();
                    next2Day.Gregorian = Date.AddDays(2);
                    nextDay.Gregorian = Date.AddDays(1);
                    if (nextDay.Holiday != null && nextDay.Holiday.holiday_type == "yomtov" &&
                        next2Day.Holiday != null && next2Day.Holiday.holiday_type == "yomtov")
                    {
                        return "ערוב תבשילין";
                    }

                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Reads the fixed-sunset entry from the cached NextFriday instance.
        /// </summary>
        public DateTime SunsetNextFriday
        {
            get
            {
                return this.NextFriday.FixedSunSet;
            }
        }

        public string HoshanaText
        {
            get
            {
                return Hoshana.Get(this.hebrewDate, this.Ashkenazim);
            }
            
        }

        /// <summary>
        /// Returns the text only in month 0 up to day index 9.
        /// </summary>
        public string MelechKadosh
        {
            get
            {
                if(hebrewDate.Month!=0 || hebrewDate.Day>=10)
                {
                    return string.Empty;
                }
                return "המלך הקדוש";
            }
        }

        /// <summary>
        /// Same days as MelechKadosh, but Saturdays and yom tov days are excluded.
        /// </summary>
        public string MelechMishpat
        {
            get
            {
                if (hebrewDate.Month != 0 || hebrewDate.Day >= 10 || hebrewDate.Gregorian.DayOfWeek==DayOfWeek.Saturday||IsYomTov(Date))
                {
                    return string.Empty;
                }
                return "המלך המשפט";
            }
        }
        /// <summary>
        /// Only holiday types ending in zom qualify. For the erevzom type, month 1 selects the
        /// StartKipur entry and any other month selects Start9Av.
        /// </summary>
        public string StartFast
        {
            get
            {
                if (holiday == null || holiday.holiday_type == null || !holiday.holiday_type.EndsWith("zom"))
                {
                    return string.Empty;
                }
                Method.Properties p = Method.Properties.StartFast;
                if (holiday.holiday_type == "erevzom")
                {
                    p = holiday.month == 1 ? Method.Properties.StartKipur : Method.Properties.Start9Av;
                }
                else if (holiday.month == 11)
                {
                    // A regular zom in month 11 takes its start from the previous day's StartFast.
                    // That value is empty if the previous day has no fast-type holiday.
                    JeweishDay dayBefore = new JeweishDay(Date.AddDays(-1), this.place);
                    return dayBefore.StartFast;
                }
                // Formatted as 24-hour hours and minutes.
                return this[method[p]].ToString("HH:mm");
            }
        }
        /// <summary>
        /// Month 1 day 10 uses EndKipur whatever its holiday type. Otherwise only zom days get a
        /// time, and month 11 uses End9Av.
        /// </summary>
        public string EndFast
        {
            get
            {
                if (holiday == null)
                {
                    return string.Empty;
                }
                Method.Properties p = Method.Properties.EndFast;
                if (holiday.month == 1 && holiday.day == 10)
                {
                    p = Method.Properties.EndKipur;
                }
                else if (holiday.holiday_type != "zom")
                {
                    return string.Empty;
                }
                else
                {
                    p = holiday.month==11? Method.Properties.End9Av : Method.Properties.EndFast;
                }
                return this[method[p]].ToString("HH:mm");
            }
        }

        public string EndHametzEating
        {
            get
            {
                // Compares against the display Holiday text. Both Hametz times are given only on
                // the day whose text matches.
                if (this.Holiday != "ערב פסח")
                {
                    return string.Empty;
                }
                return this[method[Method.Properties.EndHametzEating]].ToString("HH:mm");
            }
        }

        public string EndHametz
        {
            get
            {
                if (this.Holiday != "ערב פסח")
                {
                    return string.Empty;
                }
                return this[method[Method.Properties.EndHametz]].ToString("HH:mm");
            }
        }
        public string Halacha
        {
            get
            {
                return HalachaYomit.Get(this.hebrewDate);
            }
        }
        /// <summary>
        /// Daily Habad study texts, set by Initialize from the DailyHabad record, or to "out of
        /// range" when there is no record.
        /// </summary>
        public string Humash { get; set; }
        public string Tehilim { get; set; }
        public string Tanya { get; set; }
        public string YomYom { get; set; }
        public string Rambam3 { get; set; }
        public string Rambam1 { get; set; }
        public string SeferHamitzvot { get; set; }
		#endregion
	}
}
