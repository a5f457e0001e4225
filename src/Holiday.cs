/*
 * Holds a table of Hebrew calendar days and fasts and decides whether a HebrewDate matches an
 * entry. Each entry stores a one-based day and month, compared against Day + 1 and Month + 1, plus
 * optional weekday and Gregorian-year ranges, a type string, a reading tag and prayer flags.
 * Holidays is built lazily and cached in a static array. The static Zionist and Israel switches
 * change which entries match, and Zionist also changes how Hallel is set at construction.
 * HebrewDate.Holiday and GetHoliday scan this table first and SpecialDays second, taking the first
 * match.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JewishTimes
{
    public class Holiday
    {
        /// <summary>
        /// One-based: months 13 and 14 correspond to HebrewDate indices 12 and 13, the two Adar
        /// months of a leap year.
        /// </summary>
        public int day;
        public int month;
        public string description = null;
        public string holiday_type;
        public ParashatHashavua.Parashot parasha = ParashatHashavua.Parashot.none;
        /// <summary>
        /// Setting it clears the cached table, so the table is rebuilt with Hallel values computed
        /// for the new setting.
        /// </summary>
        public static bool Zionist
        {
            get { return zionist; }
            set { zionist = value; holidays = null; }
        }
        /// <summary>
        /// Hanuka makes Is also require CheckHanuka; Is never matches a Hul entry while Israel is
        /// true.
        /// </summary>
        bool Hanuka = false;
        bool Hul = false;
        public enum HallelType { None, Half, Full };
        public HallelType halel = HallelType.None;
        public bool tahanun = true;
        public bool alHanisim = true;
        public bool yaaleveyavo = false;

        /// <summary>
        /// A null range matches any weekday or any year.
        /// </summary>
        Range dowRange;
        Range yearRange;

        public override string ToString()
        {
            return this.description;
        }

        /// <summary>
        /// Only ever raises halel to Full or Half, never back to None. That lets the constructors
        /// call it again once Hul or holiday_type is known, which the day-23, day-16 and month-8
        /// tests depend on.
        /// </summary>
        private void setHalel()
        {
            if ((month == 1 && day >= 15 && (day <= 22 || (day == 23 && Hul))) || ////sukkot
                (month == 3 && (day >= 25)) || // hanuka
                (month == 4 && (day < 3)) || // hanuka
                (month == 7 && (day == 15 || (day == 16 && Hul))) || //pesah
                (month == 9 && (day == 6 || (day == 7 && Hul))) || // shavuot
                (month == 8 && (Zionist && holiday_type == "independence")) || 
                (month == 8 && (Zionist && holiday_type == "jerusalem")))
            {
                halel = HallelType.Full;
            }
            else if (
                //////hol ha-Moed Passover
                (month == 7 && (day > 15 && ((day <= 21) || (day == 22 && Hul)))))
            {
                halel = HallelType.Half;
            }
        }

        /// <summary>
        /// Runs the range constructor, then sets the type and repeats setHalel because the month-8
        /// tests read holiday_type; Parashot.none leaves parasha at its default.
        /// </summary>
        public Holiday(int _day, int _month, Range _dowRange, Range _yearRange, string _description, string _type, ParashatHashavua.Parashot _parasha = ParashatHashavua.Parashot.none) :
            this(_day, _month, _dowRange, _yearRange, _description)
        {
            this.holiday_type = _type;
            if (_parasha != ParashatHashavua.Parashot.none)
                this.parasha = _parasha;
            this.setHalel();
        }

        public Holiday(int _day, int _month, Range _dowRange, Range _yearRange, string _description)
        {
            this.day = _day;
            this.month = _month;
            this.dowRange = _dowRange;
            this.yearRange = _yearRange;
            this.description = _description;
            this.setHalel();
        }

        /// <summary>
        /// The chained constructor ran setHalel before holiday_type was set, so it runs again here.
        /// </summary>
        public Holiday(int _day, int _month, string _description, string _type) :
            this(_day, _month, _description)
        {
            this.holiday_type = _type;
            this.setHalel();
        }

        public Holiday(int _day, int _month, string _description, string _type, ParashatHashavua.Parashot _parasha) :
            this(_day, _month, _description, _type)
        {
            this.parasha = _parasha;
        }

        /// <summary>
        /// Hul is assigned after the chained constructors, so setHalel runs once more to catch the
        /// Hul-dependent days.
        /// </summary>
        public Holiday(int _day, int _month, string _description, string _type, ParashatHashavua.Parashot _parasha, bool _hul) :
            this(_day, _month, _description, _type, _parasha)
        {
            this.Hul = _hul;
            this.setHalel();
        }

        public Holiday(int _day, int _month, string _description)
        {
            this.day = _day;
            this.month = _month;
            this.description = _description;
            this.setHalel();
        }



        /// <summary>
        /// Whatever the bool's value, this overload sets Hanuka, which adds the CheckHanuka test in
        /// Is, and fixes Full Hallel, the type and the reading.
        /// </summary>
        public Holiday(int _day, int _month, bool toCheckHanuka, string _description) :
            this(_day, _month, _description)
        {
            this.Hanuka = true;
            this.halel = HallelType.Full;
            this.holiday_type = "hanuka";
            this.parasha = ParashatHashavua.Parashot.Hanuka;
        }

        /// <summary>
        /// True when the Hebrew date three days earlier is Day 28, the 29th. For the 3rd of month
        /// 4, that means month 3 ended on its 29th, making the 3rd the eighth day counted from the
        /// 25th of month 3.
        /// </summary>
        public static bool CheckHanuka(System.DateTime gg)
        {
            HebrewDate hh = new HebrewDate();
            hh.Gregorian = gg.AddDays(-3);
            if (hh.Day != 28)
                return false;
            else
                return true;
        }



        /// <summary>
        /// A date must pass every filter to match. E.g. the entry for day 4 of month 1 with
        /// Range(1) matches only when that day is a Sunday, since weekday ranges use Sunday = 1
        /// through Saturday = 7.
        /// </summary>
        public bool Is(HebrewDate hd)
        {
            if (Hul && Israel) return false;
            if (this.month != hd.Month + 1) return false;
            if (this.day != hd.Day + 1) return false;
            if (this.dowRange != null && !this.dowRange.isInRange(hd.DayOfWeek)) return false;
            if (this.yearRange != null)
            {
                // Filters by Gregorian year, so a HebrewDate whose Gregorian value was never set
                // is checked as year 1.
                if (!this.yearRange.isInRange(hd.Gregorian.Year))
                    return false;
            }
            if (Hanuka && !CheckHanuka(hd.Gregorian)) return false;

            if (!Zionist)
            {
                if (this.holiday_type == "sadday" || this.holiday_type == "independence" || this.holiday_type == "jerusalem")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Replaceable list of extra entries, searched after Holidays.
        /// </summary>
        public static List<Holiday> SpecialDays
        {
            get
            {
                return specialDays;
            }
            set
            {
                specialDays = value;
            }
        }

        /// <summary>
        /// Is reads Israel on every call, so changing Israel needs no rebuild, unlike Zionist,
        /// whose value is fixed into halel at construction.
        /// </summary>
        static bool zionist = true;
        public static bool Israel = true;
        static List<Holiday> specialDays = new List<Holiday>();
        static Holiday[] holidays = null;

        public static Holiday[] Holidays
        {
            get
            {
                // Built on first access and again after each Zionist change.
                if (holidays == null)
                {
                    // Entries use one-based day and month. Since hdate uses indices 12 and 13 for
                    // the Adar months of a leap year, month-6 entries match only in common years
                    // and months 13 and 14 only in leap years. When several entries fit one day,
                    // callers get the first one whose filters pass.
                    holidays = new Holiday[] {
                        new Holiday(1, 1, "ראש השנה", "yomtov", ParashatHashavua.Parashot.RoshHashana1),
                        new Holiday(2, 1, "ראש השנה", "yomtov", ParashatHashavua.Parashot.RoshHashana2),
                        new Holiday(3, 1, new Range(1, 6), null, "צום גדליה", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(4, 1, new Range(1), null, "צום גדליה (נדחה)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(4, 1, new Range(1), new Range(0, 2004), "צום גדליה (נדחה)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(4, 1, new Range(1), new Range(2004, int.MaxValue), "צום גדליה (נדחה)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(9, 1, "ערב יום כיפור", "erevzom"),
                        new Holiday(10, 1, "יום כיפור", "yomtov", ParashatHashavua.Parashot.YomKipur),
                        new Holiday(14, 1, "ערב סוכות", "erev"),
                        new Holiday(15, 1, "סוכות", "yomtov", ParashatHashavua.Parashot.Sukkot1),
                        new Holiday(16, 1, "סוכות", "yomtov", ParashatHashavua.Parashot.Sukkot2, true),
                        new Holiday(16, 1, "א דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(17, 1, "א דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot, true),
                        new Holiday(17, 1, "ב דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(18, 1, "ב דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot, true),
                        new Holiday(18, 1, "ג דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(19, 1, "ג דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot, true),
                        new Holiday(19, 1, "ד דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(20, 1, "ד דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot, true),
                        new Holiday(20, 1, "ה דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(21, 1, "הושענא רבה", "erev", ParashatHashavua.Parashot.HolHamoedSukkot),
                        new Holiday(22, 1, "שמיני עצרת", "yomtov", ParashatHashavua.Parashot.ShminiAtzeret, true),
                        new Holiday(22, 1, "שמחת תורה", "yomtov", ParashatHashavua.Parashot.SimhatTora),
                        new Holiday(23, 1, "שמחת תורה", "yomtov", ParashatHashavua.Parashot.SimhatTora, true),
                        new Holiday(25, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(26, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(27, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(28, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(29, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(30, 3, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(1, 4, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(2, 4, "חנוכה", "hanuka", ParashatHashavua.Parashot.Hanuka),
                        new Holiday(3, 4, true, "חנוכה"),
                        new Holiday(10, 4, "צום עשרה בטבת", "zom"),
                        new Holiday(15, 5, "ראש השנה לאילנות"),
                        new Holiday(11, 6, new Range(5), null, "תענית אסתר (מוקדם)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(13, 6, new Range(1, 6), null, "תענית אסתר", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(14, 6, "פורים", "purim", ParashatHashavua.Parashot.Purim),
                        new Holiday(15, 6, "שושן פורים"),
                        new Holiday(16, 6, new Range(1), null, "שושן פורים (משולש)"),
                        new Holiday(14, 7, "ערב פסח", "erev"),
                        new Holiday(15, 7, "פסח", "yomtov", ParashatHashavua.Parashot.Pesah1),
                        new Holiday(16, 7, "פסח", "yomtov", ParashatHashavua.Parashot.Pesah2, true),
                        new Holiday(16, 7, "א דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah),
                        new Holiday(17, 7, "א דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah, true),
                        new Holiday(17, 7, "ב דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah),
                        new Holiday(18, 7, "ב דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah, true),
                        new Holiday(18, 7, "ג דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah),
                        new Holiday(19, 7, "ג דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah, true),
                        new Holiday(19, 7, "ד דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah),
                        new Holiday(20, 7, "ד דחוה'מ", "holhamoed", ParashatHashavua.Parashot.HolHamoedPesah, true),
                        new Holiday(20, 7, "ה דחוה'מ", "erev", ParashatHashavua.Parashot.HolHamoedPesah),
                        new Holiday(21, 7, "שביעי של פסח", "yomtov", ParashatHashavua.Parashot.Pesah7),
                        new Holiday(22, 7, "שמיני של פסח", "yomtov", ParashatHashavua.Parashot.Pesah8, true),
                        new Holiday(26, 7, new Range(5), new Range(1959, int.MaxValue), "יום הזכרון לשואה ולגבורה (מוקדם)", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(27, 7, new Range(2, 5), new Range(1959, int.MaxValue), "יום הזכרון לשואה ולגבורה", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(28, 7, new Range(2), new Range(1959, int.MaxValue), "יום הזכרון לשואה ולגבורה (נדחה)", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(2, 8, new Range(4), new Range(1949, int.MaxValue), "יום הזכרון (מוקדם)", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(3, 8, new Range(4), new Range(1949, int.MaxValue), "יום הזכרון (מוקדם)", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(3, 8, new Range(5), new Range(1949, int.MaxValue), "יום העצמאות (מוקדם)", "independence", ParashatHashavua.Parashot.none),
                        new Holiday(4, 8, new Range(1, 4), new Range(1949, 2003), "יום הזכרון", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(4, 8, new Range(3), new Range(2004, int.MaxValue), "יום הזכרון", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(4, 8, new Range(5), new Range(1949, int.MaxValue), "יום העצמאות (מוקדם)", "independence", ParashatHashavua.Parashot.none),
                        new Holiday(5, 8, new Range(1, 5), new Range(1949, 2003), "יום העצמאות", "independence", ParashatHashavua.Parashot.none),
                        new Holiday(5, 8, new Range(4), new Range(2004, int.MaxValue), "יום העצמאות", "independence", ParashatHashavua.Parashot.none),
                        new Holiday(5, 8, new Range(2), new Range(2004, int.MaxValue), "יום הזכרון (נדחה)", "sadday", ParashatHashavua.Parashot.none),
                        new Holiday(6, 8, new Range(3), new Range(2004, int.MaxValue), "יום העצמאות (נדחה)", "independence", ParashatHashavua.Parashot.none),
                        new Holiday(17, 8, "ערב ל\"ג בעומר"),
                        new Holiday(18, 8, "ל\"ג בעומר"),
                        new Holiday(28, 8, null, new Range(1967, int.MaxValue), "יום שחרור ירושלים", "jerusalem", ParashatHashavua.Parashot.none),
                        new Holiday(5, 9, "ערב שבועות", "erev"),
                        new Holiday(6, 9, "שבועות", "yomtov", ParashatHashavua.Parashot.Shavuot1),
                        new Holiday(7, 9, "שבועות", "yomtov", ParashatHashavua.Parashot.Shavuot2, true),
                        new Holiday(17, 10, new Range(1, 6), null, "צום שבעה עשר בתמוז", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(18, 10, new Range(1), null, "צום שבעה עשר בתמוז (נדחה)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(8, 11, new Range(1, 5), null, "ערב תשעה באב", "erevzom", ParashatHashavua.Parashot.none),
                        new Holiday(8, 11, new Range(7), null, "ערב תשעה באב", "erevzom", ParashatHashavua.Parashot.none),
                        new Holiday(9, 11, new Range(1, 6), null, "צום תשעה באב", "zom", ParashatHashavua.Parashot.TishaBeav),
                        new Holiday(9, 11, new Range(7), null, "ערב תשעה באב", "erevzom", ParashatHashavua.Parashot.none),
                        new Holiday(10, 11, new Range(1), null, "צום תשעה באב (נדחה)", "zom", ParashatHashavua.Parashot.TishaBeav),
                        new Holiday(29, 12, "ערב ראש השנה", "erev"),
                        new Holiday(14, 13, "פורים קטן"),
                        new Holiday(15, 13, "שושן פורים קטן"),
                        new Holiday(11, 14, new Range(5), null, "תענית אסתר (מוקדם)", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(13, 14, new Range(1, 6), null, "תענית אסתר", "zom", ParashatHashavua.Parashot.none),
                        new Holiday(14, 14, "פורים"),
                        new Holiday(15, 14, "שושן פורים"),
                        new Holiday(16, 14, new Range(1), null, "שושן פורים (משולש)")
                    };
                }
                return holidays;
            }
        }
    }
}
