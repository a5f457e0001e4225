/*
 * Works out, for a civil date and a place, the weekly Torah portion, any special-Sabbath mark,
 * notes such as the Avot chapter, and the readings that go with them. GetParasha converts the date
 * with HebrewDate and answers most weekday holidays directly. Otherwise it takes the entry for
 * HebrewDate.WeekOfYear from allYear, a static table for one Hebrew year that Init builds through
 * one of fourteen year-type builders. The Place setter pushes the Israel flag, the Mukaf flag and
 * HaftaraMethod into static fields: the flag setters zero year, and the method setter reloads the
 * text tables and calls Init, which compares against the last* fields to skip needless rebuilds.
 * Instances then read names, readings and notes from static string arrays indexed by the Parashot
 * and ParashotPlus values, so every such array must follow the enum order, and the cache and
 * settings are shared by every caller.
 */
using System;

namespace JewishTimes
{
    /// <summary>
    /// Each instance stands for one Sabbath or holiday entry: its Hebrew day and month, the
    /// portion, an optional special-Sabbath mark and free-text notes. The static members hold the
    /// settings and the per-year table that GetParasha hands entries out of.
    /// </summary>
    public class ParashatHashavua
    {
        /// <summary>
        /// GetParasha copies HebrewDate.Leap into this just before it returns an entry, and
        /// MoreDetails uses it to choose month 9 or 10 as its cut-off. Entries never returned by
        /// GetParasha keep false.
        /// </summary>
        private bool isLeap = false;
        /// <summary>
        /// One entry per Sabbath of the cached Hebrew year, indexed by HebrewDate.WeekOfYear. It is
        /// rebuilt by Init whenever the year, custom, Israel flag or Mukaf flag changes.
        /// </summary>
        private static ParashatHashavua[] allYear;
        /// <summary>
        /// Backing field for Place; it stays null until the first GetParasha call or a direct Place
        /// assignment.
        /// </summary>
        private static Place place;

        /// <summary>
        /// The numeric values index parallel arrays: parashotHebrew, menoratHamaor and each
        /// haftarot table, and, from RoshHashana1 on, holidayKria by offset. Adding, removing or
        /// reordering a member shifts every one of these lookups, so all those arrays must change
        /// with it. getSimanAsArray also writes these numbers out as the script table.
        /// </summary>
        public enum Parashot
        {
            /// <summary>
            /// Value 0; index 0 of each parallel array holds a placeholder text.
            /// </summary>
            none,
            Bereishit,
            Noach,
            LechLecha,
            Vayeira,
            ChayeiSarah,
            Toledot,
            Vayetze,
            Vayishlach,
            Vayeshev,
            Miketz,
            Vayigash,
            Vayechi,
            Shemot,
            Vaeira,
            Bo,
            Beshalach,
            Yitro,
            Mishpatim,
            Terumah,
            Tetzaveh,
            KiTisa,
            Vayakhel,
            Pekudei,
            Vayikra,
            Tzav,
            Shemini,
            Tazria,
            Metzora,
            Acharei,
            Kedoshim,
            Emor,
            Behar,
            BeHukkotay,
            Bamidbar,
            Naso,
            Behaalotecha,
            Shlach,
            Korach,
            Chukat, 
            Balak, 
            Pinchas,
            Matot,
            Masei,
            Devarim, 
            Vaetchanan, 
            Eikev,
            Reeh,
            Shoftim, 
            KiTeitzei, 
            KiTavo,
            Nitzavim,
            Vayelech,
            Haazinu,
            VZotHaBerachah,
            /// <summary>
            /// Values 55 to 61 name two portions read on one Sabbath. The year builders use them
            /// where a year joins portions, and use the single values instead when a custom or the
            /// Israel flag reads those portions apart.
            /// </summary>
            WaYakhelPeckoudei,
            TazriaMetzora,
            AchareiKedoshim,
            BeHarBeHukkotay,
            MattotMasey,
            NitzavimWaYelech,
            ChukatBalak,
            /// <summary>
            /// Holiday entries start here, at 62. GetParasha reads holidayKria at the value minus
            /// 62, so YomKipur (64) gives index 2 and Purim (81) gives 19, and it treats any value
            /// from here on as having a holiday reading.
            /// </summary>
            RoshHashana1,
            RoshHashana2,
            YomKipur,
            Sukkot1,
            Sukkot2,
            HolHamoedSukkot,
            SabbathSuccoth,
            ShminiAtzeret,
            SimhatTora,
            Pesah1,
            Pesah2,
            HolHamoedPesah,
            SabbathPessach,
            Pesah7,
            Pesah8,
            Shavuot1,
            Shavuot2,
            TishaBeav,
            /// <summary>
            /// GetParasha returns a holiday entry early on weekdays only for values below Hanuka,
            /// so Hanuka and Purim days go on to the week table and carry their reading in
            /// KriatHatoraToday instead.
            /// </summary>
            Hanuka,
            Purim,
        }

        /// <summary>
        /// Values index the haftaraPlus tables and parashotPlusHebrew, 24 entries each, and
        /// getSimanAsArray prints them as three digits after the portion number.
        /// </summary>
        public enum ParashotPlus
        {
            /// <summary>
            /// PlusText returns an empty string for this value, and Haftara skips the
            /// special-reading lookup.
            /// </summary>
            none,
            Tshuva,
            Hanuka1,
            Hanuka2,
            Shkalim,
            Zachor,
            PurimMeshulash,
            Para,
            Hahodesh,
            Hazon,
            Nachamu,
            Mevarchin,
            RoshHodesh,
            Hagadol,
            /// <summary>
            /// Haftara uses this entry's reading for any day 29 that has no special reading of its
            /// own.
            /// </summary>
            MaharHodesh,
            RoshHodeshHanuka,
            RoshHodeshHodesh,
            RoshHodeshShkalim,
            /// <summary>
            /// Puranut1 and Puranut2 have empty names in parashotPlusHebrew, so ToString adds
            /// nothing for them. MenoratHamaor returns one fixed chapter for both.
            /// </summary>
            Puranut1,
            Puranut2,
            RoshHodeshAv,
            RoshHodeshElul,
            RoniAkaraAniyaSoara,
            ErevRoshHodeshElul,
        }

        /// <summary>
        /// Eight ordinal words, indexed 0 to 7. GetParasha picks from them by day offsets for Hol
        /// HaMoed Sukkot and Hanuka, so those offsets must stay in that range.
        /// </summary>
        private static string[] ordinal = new string[] { "ראשון", "שני", "שלישי", "רביעי", "חמישי", "שישי", "שביעי", "שמיני" };
        
        /// <summary>
        /// The Sabbath's Hebrew day. Haftara checks it for 29 and for 14, and MoreDetails checks it
        /// for values over 5.
        /// </summary>
        public int DayOfMonth { get; set; }
        /// <summary>
        /// Hebrew month as numbered in the year tables, counting from 1; leap-year tables run to
        /// 13. The VZotHaBerachah entry that GetParasha makes uses 0.
        /// </summary>
        public int Month { get; set; }
        /// <summary>
        /// Backing field for Mukaf. It is set through Place and read by GetParasha and by the
        /// builders that have a PurimMeshulash week.
        /// </summary>
        private static bool mukaf = false;
        private static bool Mukaf
        {
            get { return mukaf; }
            set
            {
                // A change zeroes year, so the next GetParasha sees a different year, calls Init
                // and rebuilds, because Mukaf then differs from lastMukaf. Init itself returns at
                // once while year is 0, so nothing is rebuilt in between. Setting the same value
                // keeps the table.
                if (value != mukaf)
                {
                    year = 0;
                }
                mukaf = value;
            }
        }
        /// <summary>
        /// Starts true, so until a Place says otherwise the tables are built the Israel way.
        /// </summary>
        private static bool israel = true;
        private static bool Israel
        {
            get {
                return israel;
            }
            set
            {
                // Same rule as Mukaf: a change zeroes year, so the rebuild waits for the next
                // GetParasha call.
                if (value != israel)
                {
                    year = 0;
                }
                israel = value;
                // Setting true overwrites the Vayishlach entry of the shared Ashkenazi table with
                // the Sfaradi one, and setting false puts the Ashkenazi one back. Everything that
                // holds that array, including EdaDetails mappings, sees the change.
                if (value)
                {
                    haftarotAskenaz[(int)ParashatHashavua.Parashot.Vayishlach] = haftarotSfaradi[(int)ParashatHashavua.Parashot.Vayishlach];
                }
                else
                {
                    haftarotAskenaz[(int)ParashatHashavua.Parashot.Vayishlach] = vayishlachAskenaz;
                }
            }
        }
        /// <summary>
        /// HaftaraMethod's setter replaces both of these with the community's name tables from
        /// EdaDetails. ParashaText and PlusText index them by the enum values.
        /// </summary>
        private static string[] parashotText = parashotHebrew;
        private static string[] plusText = parashotPlusHebrew;
        /// <summary>
        /// The Hebrew year that allYear is requested for. 0 means not set yet or invalidated by a
        /// flag change, and Init does nothing while it is 0. GetParasha may set it one past the
        /// date's year when it rolls into the next year's table.
        /// </summary>
        private static int year = 0;
        /// <summary>
        /// lastYear, lastMethod, lastIsrael and lastMukaf record what the current allYear was built
        /// for. Init compares against them to skip a rebuild.
        /// </summary>
        private static int lastYear = 0;
        private static HaftaraMethods lastMethod = HaftaraMethod;
        private static bool lastIsrael = Israel;
        private static bool lastMukaf = Mukaf;
        /// <summary>
        /// Fixed when the entry is built. It indexes parashotText, haftarot and menoratHamaor, and
        /// getSimanAsArray reads it as a number.
        /// </summary>
        private ParashatHashavua.Parashot Parasha { get; set; }
        /// <summary>
        /// Fixed when the entry is built; it indexes haftaraPlus and plusText.
        /// </summary>
        private ParashatHashavua.ParashotPlus Plus { get; set; }
        /// <summary>
        /// Set to empty on Sabbath entries that GetParasha returns, and to the holiday's reading on
        /// a copy when the date is a holiday. Entries fresh from the year builders leave it null
        /// until GetParasha writes it.
        /// </summary>
        public string KriatHatoraToday{get;set;}
        
        /// <summary>
        /// Joins the portion name, the special-Sabbath name and the notes with ", ", skipping the
        /// last two when they are empty. Because it reads MoreDetails, the Avot chapter text may
        /// already be trimmed away for customs other than Ashkenazi and Habad.
        /// </summary>
        public override string ToString()
        {
            string s = this.ParashaText;
            string p = this.PlusText;
            string m = this.MoreDetails;
            if (p != string.Empty)
            {
                s += ", " + p;
            }
            if (!string.IsNullOrEmpty(this.MoreDetails))
            {
                s += ", " + m;
            }
            return s;
        }
        /// <summary>
        /// Both Puranut marks return one fixed chapter. Any other entry takes its chapter from
        /// menoratHamaor at the portion's value, which has an entry for each of the 82 Parashot
        /// values.
        /// </summary>
        public string MenoratHamaor
        {
            get
            {
                if (this.Plus == ParashatHashavua.ParashotPlus.Puranut1 || this.Plus == ParashatHashavua.ParashotPlus.Puranut2)
                {
                    return "פרק ש\"ז";
                }
                return menoratHamaor[(int)this.Parasha];
            }
        }
        /// <summary>
        /// The reading is chosen in this order: a special-Sabbath reading, then the day-29 reading,
        /// then three Tunisai portion overrides, then the portion's own reading. The first rule
        /// that applies wins, so a Sabbath that is both day 29 and Shkalim, as in InitBcg, gets the
        /// Shkalim reading.
        /// </summary>
        public string Haftara
        {
            get
            {
                // Plus values with an empty entry in haftaraPlus fall through to the later rules.
                // Hazon (9), Nachamu (10) and Mevarchin (11) are empty in every plus table here,
                // so Devarim with Hazon gets the portion's reading at index 44.
                if (this.Plus != ParashotPlus.none)
                {
                    if (haftaraPlus[(int)Plus] != string.Empty)
                    {
                        // For the Tunisai custom the Shkalim reading is a fixed text that takes
                        // precedence over the table.
                        if (HaftaraMethod == HaftaraMethods.Tunisai && Plus == ParashotPlus.Shkalim)
                        {
                            return "בן שבע שנים";
                        }

                        // Under Habad, a Hagadol Sabbath keeps its special reading only on day 14;
                        // on any other day the later rules pick the reading. For example, Tzav
                        // with Hagadol on day 10 falls through to the portion's reading, while the
                        // same mark on day 14, as in InitHsa, returns the Hagadol entry.
                        if (!(haftaraMethod == HaftaraMethods.Habad && this.Plus == ParashotPlus.Hagadol && this.DayOfMonth != 14))
                        {
                            return haftaraPlus[(int)Plus];
                        }
                    }
                }
                // This is reached only when no special reading applied. Toledot on day 29 with no
                // mark, as in InitHcz, gets the MaharHodesh reading at index 14.
                if (this.DayOfMonth == 29)
                {
                    return haftaraPlus[(int)ParashotPlus.MaharHodesh];
                }
                // These three Tunisai texts replace the portion reading for Shemot, Bo and Devarim
                // only; every other portion falls through to the table.
                if (HaftaraMethod == HaftaraMethods.Tunisai)
                {
                    switch (this.Parasha)
                    {
                        case Parashot.Shemot:
                            return "בן אדם הודע";
                        case Parashot.Bo:
                            return "משא מצרים";
                        case Parashot.Devarim:
                            return "משא גי חיזיון";
                    }
                }
                // The catch turns any failure of this lookup into an empty string. With an
                // 80-entry table like those in this file (indexes 0 to 79), Hanuka (80) and Purim
                // (81) go past the end and return empty. A haftarot that is still null before any
                // custom is set does the same.
                try
                {
                    return haftarot[(int)this.Parasha];
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// The raw notes as given to the constructor; the getter below may return a trimmed form.
        /// </summary>
        private string moreDetails = string.Empty;
        /// <summary>
        /// For Ashkenazi and Habad the notes come back as stored. For the other customs, once the
        /// date passes day 5 of month 9 in a common year or month 10 in a leap year, the Avot
        /// chapter text is cut off, starting at the first "פרקי". Those months hold the Shavuot2
        /// entries in the year tables, for example 7 of month 9 in InitBsh and 7 of month 10 in
        /// InitBch.
        /// </summary>
        public string MoreDetails
        {
            get
            {
                // This relies on isLeap, which only GetParasha sets; an entry read before that
                // uses the common-year month.
                int month9or10 = (this.isLeap) ? 10 : 9;
                if (HaftaraMethod == HaftaraMethods.Ashkenazi || HaftaraMethod == HaftaraMethods.Habad)
                {
                    return moreDetails;
                }
                // Notes without the marker, such as "שבת שירה", come back unchanged whatever the
                // date.
                int pakeiPlace = moreDetails.IndexOf("פרקי");
                if (pakeiPlace >= 0)
                {
                    // Example: Shlach on 28 of month 9 in a common year gives 9 == 9 and 28 > 5,
                    // so its Avot text is dropped. Emor on 15 of month 8 keeps its Avot text.
                    if (this.Month > month9or10 || (this.Month == month9or10 && this.DayOfMonth > 5))
                    {
                        // When the notes start with the marker, nothing is left once it is
                        // removed, so the result is empty. For example, "פרקי אבות פרק ד" after
                        // the cut-off returns an empty string.
                        if (pakeiPlace == 0)
                        {
                            return string.Empty;
                        }
                        // Keeps the text before the marker, less the one character just ahead of
                        // it, then strips spaces and commas. Traced on "שבת מברכין , פרקי אבות פרק
                        // ג": the cut leaves "שבת מברכין ,", and the trims remove the comma and
                        // the trailing space, giving "שבת מברכין".
                        return this.moreDetails.Substring(0, moreDetails.IndexOf("פרקי") - 1).Trim().Trim(new char[] { ',' }).Trim();
                    }
                }
                return moreDetails;
            }
            set { moreDetails = value; }
        }
        /// <summary>
        /// Leaves Parasha and Plus at none and the notes empty, so ParashaText then returns the
        /// placeholder at index 0.
        /// </summary>
        public ParashatHashavua()
        {
        }
        /// <summary>
        /// Reads the name table that HaftaraMethod loaded for the current custom, so the same entry
        /// can give a different text after the custom changes.
        /// </summary>
        public string ParashaText
        {
            get { return parashotText[(int)this.Parasha]; }
        }
        /// <summary>
        /// Guards none so that its placeholder is never shown. Other values index plusText
        /// directly, and the Puranut values still return empty names.
        /// </summary>
        public string PlusText
        {
            get
            {
                if (this.Plus == ParashotPlus.none)
                {
                    return string.Empty;
                }
                return plusText[(int)this.Plus];
            }
        }
        /// <summary>
        /// Plain entry with no special mark and empty notes.
        /// </summary>
        private ParashatHashavua(int day, int month, Parashot parasha)
        {
            DayOfMonth = day;
            Month = month;
            Parasha = parasha;
            Plus = ParashatHashavua.ParashotPlus.none;
            MoreDetails = string.Empty;
        }
        /// <summary>
        /// Does not set MoreDetails; the field initializer already leaves the notes empty.
        /// </summary>
        private ParashatHashavua(int day, int month, Parashot parasha, ParashotPlus plus)
        {
            DayOfMonth = day;
            Month = month;
            Parasha = parasha;
            Plus = plus;
        }
        /// <summary>
        /// Full entry. GetParasha also uses this constructor to copy a cached entry field by field
        /// before it adds a holiday reading.
        /// </summary>
        private ParashatHashavua(int day, int month, Parashot parasha, ParashotPlus plus, string more)
        {
            DayOfMonth = day;
            Month = month;
            Parasha = parasha;
            Plus = plus;
            MoreDetails = more;
        }

        /// <summary>
        /// Finds the parasha of a given day in the given place
        /// </summary>
        /// <returns>The parasha of the given day</returns>
        public static ParashatHashavua GetParasha(DateTime date, Place place)
        {
            // Only a new or different place, compared by ID, is pushed into the static settings,
            // because the Place setter reloads tables and may call Init. Repeated calls with the
            // same place keep the cached table.
            if (ParashatHashavua.Place == null || ParashatHashavua.Place.ID != place.ID)
            {
                ParashatHashavua.Place = place;
            }
            ParashatHashavua parasha = null;
            // Converts the civil date to a Hebrew date, whose Year, Day, WeekOfYear and Leap drive
            // the rest of the method.
            HebrewDate hvdate = new HebrewDate();
            hvdate.Gregorian = date;
            Holiday h = hvdate.Holiday;
            // Holds a holiday's own reading. It is set below when the date is a holiday, and is
            // then used either as the answer or to tag the week's entry.
            ParashatHashavua holidayAliya = null;
            // With the Mukaf flag on, day 15 of month 6 on a weekday gets the Purim reading,
            // holidayKria index 81 − 62 = 19. If the holiday also carries a portion value, the
            // block below replaces this object; otherwise it only tags the week's entry later,
            // because Purim never takes the early return.
            if (Mukaf && h != null && h.month == 6 && h.day == 15 && date.DayOfWeek != DayOfWeek.Saturday)
            {
                holidayAliya = new ParashatHashavua(h.day, h.month, Parashot.Purim);
                holidayAliya.KriatHatoraToday = holidayKria[(int)Parashot.Purim - (int)Parashot.RoshHashana1];
            }
            if (h != null && h.parasha != Parashot.none)
            {
                holidayAliya = new ParashatHashavua(h.day, h.month, h.parasha);
                // Holiday values map into holidayKria by offset, so Shavuot1 (77) gives index 15.
                // Values below RoshHashana1 leave the reading unset.
                if (h.parasha >= Parashot.RoshHashana1)
                {
                    holidayAliya.KriatHatoraToday = holidayKria[(int)h.parasha - (int)Parashot.RoshHashana1];
                }
                switch (h.parasha)
                {
                    case Parashot.HolHamoedPesah:
                        // Weekdays of Hol HaMoed Pesach take their reading from Pesach.Get for the
                        // Hebrew date. A Saturday gets the SabbathPessach text instead, index 74 −
                        // 62 = 12.
                        holidayAliya.KriatHatoraToday = (date.DayOfWeek != DayOfWeek.Saturday) ? Pesach.Get(hvdate) : holidayKria[(int)Parashot.SabbathPessach - (int)Parashot.RoshHashana1];
                        break;
                    case Parashot.HolHamoedSukkot:
                        // Weekdays use the day minus 14 as the ordinal index, so day 16 gives
                        // index 2, the third word, and index 7 (day 21) is the last valid one. A
                        // Saturday gets the SabbathSuccoth text, index 6.
                        holidayAliya.KriatHatoraToday = (date.DayOfWeek != DayOfWeek.Saturday) ? string.Format("ביום ה{0}", ordinal[hvdate.Day - 14]) : holidayKria[(int)Parashot.SabbathSuccoth - (int)Parashot.RoshHashana1];
                        break;
                    case Parashot.Hanuka:
                        // The count of days since 25 Kislev (zero-based month 2, day 24) of the
                        // same year picks the ordinal. For example, the 25th gives index 0 and the
                        // 27th gives index 2.
                        HebrewDate hd25Kislev = new HebrewDate(hvdate.Year, 2, 24);
                        // The day count must stay within 0 to 7, the indexes of ordinal.
                        holidayAliya.KriatHatoraToday = "ביום ה" + ordinal[(date - hd25Kislev.Gregorian).Days];
                        break;
                }
                // Weekday holidays below Hanuka return the holiday entry and never touch the year
                // table. Saturdays, Hanuka and Purim continue, so they get the week's portion with
                // the holiday reading attached.
                if (date.DayOfWeek != DayOfWeek.Saturday && holidayAliya != null && h.parasha < Parashot.Hanuka)
                {
                    return holidayAliya;
                }
            }
            // Rebuilds only when the Hebrew year changes or a flag change has zeroed year. Even
            // then, Init may skip the work if nothing it compares has changed.
            int currYear = hvdate.Year;
            if (currYear != year)
            {
                year = currYear;
                Init();
            }
            // The week index selects the entry. Each year builder places its entries so that the
            // array index equals this value for that Sabbath.
            int week = hvdate.WeekOfYear;
            // Past the end of this year's table, the next year's table is built and its entry 0 is
            // used. For example, a year built by InitBcg has 50 entries, so week 50 lands on entry
            // 0 of the next year. Because year then holds the next year, a later call for a date
            // in the earlier year rebuilds that year again.
            if (week >= allYear.Length)
            {
                year++;
                Init();
                week = 0;
            }
            parasha = allYear[week];
            // A Bereishit week gives way to VZotHaBerachah on day 21 in Israel or day 22 outside
            // Israel. The replacement is a new object with Month 0, no mark and empty notes, so
            // the cached table is untouched.
            if(parasha.Parasha ==  Parashot.Bereishit)
            {
                if ((hvdate.Day == 21 && Israel) || (hvdate.Day == 22 && !Israel))
                {
                    parasha = new ParashatHashavua(21, 0, Parashot.VZotHaBerachah);
                }
            }
            // These two writes land on the cached entry itself, which every caller that got this
            // week shares. Clearing KriatHatoraToday also wipes any value a caller set on it.
            parasha.isLeap = hvdate.Leap;
            parasha.KriatHatoraToday = string.Empty;
            // The holiday reading goes on a fresh copy, so the cached entry keeps an empty reading
            // for other dates that fall in the same week.
            if (holidayAliya != null)
            {
                parasha = new ParashatHashavua(parasha.DayOfMonth, parasha.Month, parasha.Parasha, parasha.Plus, parasha.MoreDetails);
                parasha.KriatHatoraToday = holidayAliya.KriatHatoraToday;
            }

            return parasha;
        }

        #region Initial handling (only called from GetParasha)

        /// <summary>
        /// Rebuilds allYear for year using the current HaftaraMethod, Israel and Mukaf settings.
        /// Both GetParasha and the HaftaraMethod setter call it.
        /// </summary>
        private static void Init()
        {
            // A zero year means no year has been requested yet or a flag change is pending. The
            // next GetParasha sets the year and calls this again.
            if (year == 0)
            {
                return;
            }
            // Skips the rebuild when the table was built for the same year, custom, Israel flag
            // and Mukaf flag.
            if (year == lastYear && HaftaraMethod == lastMethod && Israel == lastIsrael && Mukaf == lastMukaf)
            {
                return; // no need to change anything...
            }
            // The settings are recorded before building, so the skip test above compares against
            // the table that is about to exist.
            lastYear = year;
            lastMethod = HaftaraMethod;
            lastIsrael = Israel;
            lastMukaf = Mukaf;
            // HebrewDate.Siman gives a three-letter code for the year, and each of the fourteen
            // listed codes has its own builder. This list must match the one in getSimanAsArray.
            switch (HebrewDate.Siman(year))
            {
                case "בחה":
                    InitBch();
                    break;
                case "בשז":
                    InitBsz();
                    break;
                case "גכז":
                    InitGcz();
                    break;
                case "החא":
                    InitHca();
                    break;
                case "השג":
                    InitHsg();
                    break;
                case "זחג":
                    InitZcg();
                    break;
                case "זשה":
                    InitZsh();
                    break;
                case "בחג":
                    InitBcg();
                    break;
                case "בשה":
                    InitBsh();
                    break;
                case "גכה":
                    InitGch();
                    break;
                case "הכז":
                    InitHcz();
                    break;
                case "השא":
                    InitHsa();
                    break;
                case "זחא":
                    InitZca();
                    break;
                case "זשג":
                    InitZsg();
                    break;
                // An unknown code throws and leaves allYear as it was.
                default:
                    throw new Exception("Not supported!");
            }
        }

        /// <summary>
        /// Ashkenazi counts Avot chapters from one Sabbath earlier than the other customs. So only
        /// Ashkenazi gets chapter 1 on the first Avot week, and the others get empty notes there.
        /// </summary>
        private static string AvotFirst
        {
            get
            {
                if (HaftaraMethod != HaftaraMethods.Ashkenazi)
                {
                    return "";
                }
                return "פרקי אבות פרק א";
            }
        }
        /// <summary>
        /// Format for one chapter line; {0} takes one character from letters.
        /// </summary>
        private static string avot = "פרקי אבות פרק {0}";
        /// <summary>
        /// Index 0 holds the same letter as index 6, so Avot's one-step shift for the non-Ashkenazi
        /// customs wraps chapter 1 round to the last chapter.
        /// </summary>
        private static string letters = "ואבגדהו";
        /// <summary>
        /// For Ashkenazi, n picks letters[n]; the other customs take letters[n − 1], one chapter
        /// behind. So Avot(2) is the letter at index 2 for Ashkenazi and at index 1 for the rest,
        /// and Avot(1) for the rest gives index 0, the same letter as index 6. The callers pass 1
        /// to 6.
        /// </summary>
        private static string Avot(int n)
        {
            if (HaftaraMethod != HaftaraMethods.Ashkenazi)
            {
                n--;
            }
            return string.Format(avot, letters[n]);
        }
        /// <summary>
        /// Builds a 50-entry common year whose first Sabbath, at index 0, is 6 of month 1. There is
        /// no Israel patch here, only the Temani Baladi one.
        /// </summary>
        private static void InitBcg()
        {
            // Each line is one Sabbath in order: Hebrew day, month, portion, optional mark and
            // optional notes. The position in the array is the WeekOfYear that GetParasha looks
            // up, so entries can't be dropped or reordered without shifting every later week.
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(6, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(13, 1, Parashot.Haazinu),
				new ParashatHashavua(20, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(27, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 2, Parashot.Noach),
				new ParashatHashavua(11, 2, Parashot.LechLecha),
				new ParashatHashavua(18, 2, Parashot.Vayeira),
				new ParashatHashavua(25, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 3, Parashot.Toledot),
				new ParashatHashavua(10, 3, Parashot.Vayetze),
				new ParashatHashavua(17, 3, Parashot.Vayishlach),
				new ParashatHashavua(24, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 4, Parashot.Miketz, ParashotPlus.Hanuka1),
				new ParashatHashavua(9, 4, Parashot.Vayigash),
				new ParashatHashavua(16, 4, Parashot.Vayechi),
				new ParashatHashavua(23, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 5, Parashot.Vaeira, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 5, Parashot.Bo),
				new ParashatHashavua(15, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(22, 5, Parashot.Yitro),
				new ParashatHashavua(29, 5, Parashot.Mishpatim, ParashotPlus.Shkalim, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 6, Parashot.Terumah, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(13, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(20, 6, Parashot.KiTisa, ParashotPlus.Para),
				new ParashatHashavua(27, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(5, 7, Parashot.Vayikra),
				new ParashatHashavua(12, 7, Parashot.Tzav, ParashotPlus.Hagadol),
				new ParashatHashavua(19, 7, Parashot.SabbathPessach),
				new ParashatHashavua(26, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(3, 8, Parashot.TazriaMetzora, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(10, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(17, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(24, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 9, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(16, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(23, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(30, 9, Parashot.Korach, ParashotPlus.RoshHodesh, "פרקי אבות פרק ד"),
				new ParashatHashavua(7, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(14, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(21, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "פרקי אבות פרק א"),
				new ParashatHashavua(28, 10, Parashot.MattotMasey, ParashotPlus.Puranut2, "שבת מברכין, פרקי אבות פרק ב"),
				new ParashatHashavua(6, 11, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ג"),
				new ParashatHashavua(13, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ד"),
				new ParashatHashavua(20, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(27, 11, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ו"),
				new ParashatHashavua(4, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(11, 12, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(18, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד"),
				new ParashatHashavua(25, 12, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // Temani Baladi reads Chukat with Balak and Matot apart from Masei. Entries 38 to 41
            // therefore become ChukatBalak, Pinchas, Matot and Masei on the same dates, with the
            // Avot text dropped, Puranut1 on Matot and no Puranut2.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[38] = new ParashatHashavua(7, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                allYear[39] = new ParashatHashavua(14, 10, Parashot.Pinchas, ParashotPlus.none, "");
                allYear[40] = new ParashatHashavua(21, 10, Parashot.Matot, ParashotPlus.Puranut1, "");
                allYear[41] = new ParashatHashavua(28, 10, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
            }
        }
        /// <summary>
        /// Builds a 50-entry common year. Outside Israel, Shavuot2 falls on the Sabbath at index
        /// 34, so the later portions run one week behind and Chukat is joined with Balak at index
        /// 39. From Pinchas, at index 40, both schedules hold the same portions.
        /// </summary>
        private static void InitBsh()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(6, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(13, 1, Parashot.Haazinu),
				new ParashatHashavua(20, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(27, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 2, Parashot.Noach),
				new ParashatHashavua(11, 2, Parashot.LechLecha),
				new ParashatHashavua(18, 2, Parashot.Vayeira),
				new ParashatHashavua(25, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 3, Parashot.Toledot),
				new ParashatHashavua(9, 3, Parashot.Vayetze),
				new ParashatHashavua(16, 3, Parashot.Vayishlach),
				new ParashatHashavua(23, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
                new ParashatHashavua(30, 3, Parashot.Miketz, ParashotPlus.RoshHodeshHanuka),
				new ParashatHashavua(7, 4, Parashot.Vayigash),
				new ParashatHashavua(14, 4, Parashot.Vayechi),
				new ParashatHashavua(21, 4, Parashot.Shemot),
				new ParashatHashavua(28, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(6, 5, Parashot.Bo),
				new ParashatHashavua(13, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(20, 5, Parashot.Yitro),
				new ParashatHashavua(27, 5, Parashot.Mishpatim, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(4, 6, Parashot.Terumah, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(11, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(18, 6, Parashot.KiTisa, ParashotPlus.Para),
				new ParashatHashavua(25, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(3, 7, Parashot.Vayikra),
				new ParashatHashavua(10, 7, Parashot.Tzav, ParashotPlus.Hagadol),
                new ParashatHashavua(17, 7, Parashot.SabbathPessach),
				new ParashatHashavua(24, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(1, 8, Parashot.TazriaMetzora, ParashotPlus.RoshHodesh, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(15, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(22, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(29, 8, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, מחר חודש , פרקי אבות פרק ו"),
				new ParashatHashavua(7, 9, Parashot.Shavuot2),
				new ParashatHashavua(14, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(21, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(28, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(5, 10, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(12, 10, Parashot.ChukatBalak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(19, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "פרקי אבות פרק ו"),
				new ParashatHashavua(26, 10, Parashot.MattotMasey, ParashotPlus.Puranut2, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(4, 11, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ב"),
				new ParashatHashavua(11, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(18, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(25, 11, Parashot.Reeh, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק ה"),
				new ParashatHashavua(2, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 12, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב"),
				new ParashatHashavua(16, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד"),
				new ParashatHashavua(23, 12, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו")
			};
            // In Israel, entries 34 to 39 move Naso up to index 34 and read Chukat and Balak
            // apart, realigning with the base table at Pinchas, index 40. Entries 40 to 47 keep
            // their portions but are rewritten to follow the Israel Avot chapter count.
            if (Israel)
            {
                allYear[34] = new ParashatHashavua(7, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א");
                allYear[35] = new ParashatHashavua(14, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב");
                allYear[36] = new ParashatHashavua(21, 9, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ג");
                allYear[37] = new ParashatHashavua(28, 9, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ד");
                allYear[38] = new ParashatHashavua(5, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה");
                allYear[39] = new ParashatHashavua(12, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו");
                allYear[40] = new ParashatHashavua(19, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "פרקי אבות פרק א");
                allYear[41] = new ParashatHashavua(26, 10, Parashot.MattotMasey, ParashotPlus.Puranut2, "שבת מברכין, פרקי אבות פרק ב");
                allYear[42] = new ParashatHashavua(4, 11, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ג");
                allYear[43] = new ParashatHashavua(11, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ד");
                allYear[44] = new ParashatHashavua(18, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ה");
                allYear[45] = new ParashatHashavua(25, 11, Parashot.Reeh, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק ו");
                allYear[46] = new ParashatHashavua(2, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק א");
                allYear[47] = new ParashatHashavua(9, 12, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרק ב");
                // This runs after the Israel rewrite, so it wins: entries 38 to 41 become
                // ChukatBalak, Pinchas, Matot and Masei with no Avot text. Outside Israel this
                // builder leaves the Temani Baladi table as it is.
                if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
                {
                    allYear[38] = new ParashatHashavua(5, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                    allYear[39] = new ParashatHashavua(12, 10, Parashot.Pinchas, ParashotPlus.none, "");
                    allYear[40] = new ParashatHashavua(19, 10, Parashot.Matot, ParashotPlus.Puranut1, "");
                    allYear[41] = new ParashatHashavua(26, 10, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
                }
            }
        }
        /// <summary>
        /// Builds a 50-entry common year with the same shape as InitBsh: Shavuot2 at index 34
        /// outside Israel, Chukat and Balak joined at index 39, and the two schedules realigning at
        /// Pinchas, index 40.
        /// </summary>
        private static void InitGch()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(5, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(12, 1, Parashot.Haazinu),
				new ParashatHashavua(19, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(26, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 2, Parashot.Noach),
				new ParashatHashavua(10, 2, Parashot.LechLecha),
				new ParashatHashavua(17, 2, Parashot.Vayeira),
				new ParashatHashavua(24, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 3, Parashot.Toledot),
				new ParashatHashavua(9, 3, Parashot.Vayetze),
				new ParashatHashavua(16, 3, Parashot.Vayishlach),
				new ParashatHashavua(23, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
                new ParashatHashavua(30, 3, Parashot.Miketz, ParashotPlus.RoshHodeshHanuka),
				new ParashatHashavua(7, 4, Parashot.Vayigash),
				new ParashatHashavua(14, 4, Parashot.Vayechi),
				new ParashatHashavua(21, 4, Parashot.Shemot),
				new ParashatHashavua(28, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(6, 5, Parashot.Bo),
				new ParashatHashavua(13, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(20, 5, Parashot.Yitro),
				new ParashatHashavua(27, 5, Parashot.Mishpatim, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(4, 6, Parashot.Terumah, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(11, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(18, 6, Parashot.KiTisa, ParashotPlus.Para),
				new ParashatHashavua(25, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(3, 7, Parashot.Vayikra),
				new ParashatHashavua(10, 7, Parashot.Tzav, ParashotPlus.Hagadol),
                new ParashatHashavua(17, 7, Parashot.SabbathPessach),
				new ParashatHashavua(24, 4, Parashot.Shemini, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(1, 8, Parashot.TazriaMetzora, ParashotPlus.RoshHodesh, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(15, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(22, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(29, 8, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, מחר חודש , פרקי אבות פרק ו "),
				new ParashatHashavua(7, 9, Parashot.Shavuot2),
				new ParashatHashavua(14, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(21, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(28, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(5, 10, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(12, 10, Parashot.ChukatBalak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(19, 10, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(26, 10, Parashot.MattotMasey, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(4, 11, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ב"),
				new ParashatHashavua(11, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(18, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(25, 11, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 12, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב "),
				new ParashatHashavua(16, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(23, 12, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו")
			};
            // Israel rewrites only entries 34 to 39, splitting Chukat and Balak. Unlike InitBsh,
            // the Avot texts after index 39 are not rewritten, and Naso at index 34 gets no notes.
            if (Israel)
            {
                allYear[34] = new ParashatHashavua(7, 9, Parashot.Naso);
                allYear[35] = new ParashatHashavua(14, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק א");
                allYear[36] = new ParashatHashavua(21, 9, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ב");
                allYear[37] = new ParashatHashavua(28, 9, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקינ אבות פרק ג");
                allYear[38] = new ParashatHashavua(5, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ד");
                allYear[39] = new ParashatHashavua(12, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ה");
                // Temani Baladi in Israel: entries 38 to 41 become ChukatBalak, Pinchas, Matot and
                // Masei with empty notes.
                if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
                {
                    allYear[38] = new ParashatHashavua(5, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                    allYear[39] = new ParashatHashavua(12, 10, Parashot.Pinchas, ParashotPlus.none, "");
                    allYear[40] = new ParashatHashavua(19, 10, Parashot.Matot, ParashotPlus.none, "");
                    allYear[41] = new ParashatHashavua(26, 10, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
                }
            }
        }
        /// <summary>
        /// Builds a 51-entry common year starting on 3 of month 1. Outside Israel, Pesah8 takes
        /// index 28, the portions after it run a week behind, and Behar with BeHukkotay are joined
        /// at index 33. Both schedules come back together at Bamidbar, index 34.
        /// </summary>
        private static void InitHcz()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(3, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(10, 1, Parashot.YomKipur),
				new ParashatHashavua(17, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(24, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 2, Parashot.Noach, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 2, Parashot.LechLecha),
				new ParashatHashavua(15, 2, Parashot.Vayeira),
				new ParashatHashavua(22, 2, Parashot.ChayeiSarah),
				new ParashatHashavua(29, 2, Parashot.Toledot, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(7, 3, Parashot.Vayetze),
				new ParashatHashavua(14, 3, Parashot.Vayishlach),
				new ParashatHashavua(21, 3, Parashot.Vayeshev),
				new ParashatHashavua(28, 3, Parashot.Miketz, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(5, 4, Parashot.Vayigash),
				new ParashatHashavua(12, 4, Parashot.Vayechi),
				new ParashatHashavua(19, 4, Parashot.Shemot),
				new ParashatHashavua(26, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 5, Parashot.Bo),
				new ParashatHashavua(11, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(18, 5, Parashot.Yitro),
				new ParashatHashavua(25, 5, Parashot.Mishpatim, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(2, 6, Parashot.Terumah, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(9, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(16, 6, Parashot.KiTisa, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(23, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Para, "שבת מברכין"),
				new ParashatHashavua(1, 7, Parashot.Vayikra, ParashotPlus.RoshHodeshHodesh),
				new ParashatHashavua(8, 7, Parashot.Tzav, ParashotPlus.Hagadol),
                new ParashatHashavua(15, 7, Parashot.Pesah1),
                new ParashatHashavua(22, 7, Parashot.Pesah8),
				new ParashatHashavua(29, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין, מחר חודש ,פרקי אבות פרק א"),
				new ParashatHashavua(6, 8, Parashot.TazriaMetzora, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(13, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(20, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(27, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(5, 9, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(12, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(19, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(26, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(3, 10, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(10, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(17, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(24, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(2, 11, Parashot.MattotMasey, ParashotPlus.Puranut2, "פרקי אבות פרק ב"),
				new ParashatHashavua(9, 11, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(16, 10, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(23, 10, Parashot.Eikev, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ד"),
				new ParashatHashavua(30, 10, Parashot.Reeh, ParashotPlus.RoshHodeshElul, "פרקי אבות פרק ה"),
				new ParashatHashavua(7, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(14, 12, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, "פרקי אבות פרקים א ב"),
				new ParashatHashavua(21, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(28, 12, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // In Israel, index 28 already holds Shemini, the following weeks move up, and Behar
            // and BeHukkotay are read apart at 32 and 33. From index 34 the portions match again,
            // but entries up to 48 are rebuilt with Avot, so the chapter count follows the Israel
            // order and the custom's offset.
            if (Israel)
            {
                // An example of the offset: for Ashkenazi, index 28 gets chapter 1 and index 29
                // gets Avot(2), chapter 2. For the other customs, index 28 has empty notes and
                // Avot(2) at index 29 gives letters[1], chapter 1.
                allYear[28] = new ParashatHashavua(22, 7, Parashot.Shemini, ParashotPlus.none, AvotFirst);
                allYear[29] = new ParashatHashavua(29, 7, Parashot.TazriaMetzora, ParashotPlus.none, "שבת מברכין, מחר חודש, " + Avot(2));
                allYear[30] = new ParashatHashavua(6, 8, Parashot.AchareiKedoshim, ParashotPlus.none, Avot(3));
                allYear[31] = new ParashatHashavua(13, 8, Parashot.Emor, ParashotPlus.none, Avot(4));
                allYear[32] = new ParashatHashavua(20, 8, Parashot.Behar, ParashotPlus.none, Avot(5));
                allYear[33] = new ParashatHashavua(27, 8, Parashot.BeHukkotay, ParashotPlus.none, "שבת מברכין, " + Avot(6));
                allYear[34] = new ParashatHashavua(5, 9, Parashot.Bamidbar, ParashotPlus.none, Avot(1));
                allYear[35] = new ParashatHashavua(12, 9, Parashot.Naso, ParashotPlus.none, Avot(2));
                allYear[36] = new ParashatHashavua(19, 9, Parashot.Behaalotecha, ParashotPlus.none, Avot(3));
                allYear[37] = new ParashatHashavua(26, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין, " + Avot(4));
                allYear[38] = new ParashatHashavua(3, 10, Parashot.Korach, ParashotPlus.none, Avot(5));
                allYear[39] = new ParashatHashavua(10, 10, Parashot.Chukat, ParashotPlus.none, Avot(6));
                allYear[40] = new ParashatHashavua(17, 10, Parashot.Balak, ParashotPlus.none, Avot(1));
                allYear[41] = new ParashatHashavua(24, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "שבת מברכין, " + Avot(2));
                allYear[42] = new ParashatHashavua(2, 11, Parashot.MattotMasey, ParashotPlus.Puranut2, Avot(3));
                allYear[43] = new ParashatHashavua(9, 11, Parashot.Devarim, ParashotPlus.Hazon);
                allYear[44] = new ParashatHashavua(16, 10, Parashot.Vaetchanan, ParashotPlus.Nachamu, Avot(4));
                allYear[45] = new ParashatHashavua(23, 10, Parashot.Eikev, ParashotPlus.none, "שבת מברכין, " + Avot(5));
                allYear[46] = new ParashatHashavua(30, 10, Parashot.Reeh, ParashotPlus.RoshHodeshElul, Avot(6));
                allYear[47] = new ParashatHashavua(7, 12, Parashot.Shoftim, ParashotPlus.none, Avot(1));
                // Ashkenazi shows one chapter here and the other customs show two, which keeps
                // each custom's count.
                allYear[48] = new ParashatHashavua(14, 12, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, (HaftaraMethod == HaftaraMethods.Ashkenazi) ? "פרקי אבות פרק ב" : "פרקי אבות פרקים א ב");
                // Temani Baladi in Israel: entries 39 to 42 become ChukatBalak, Pinchas, Matot
                // with Puranut1, and Masei, overwriting the Avot texts written just above.
                if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
                {
                    allYear[39] = new ParashatHashavua(10, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                    allYear[40] = new ParashatHashavua(17, 10, Parashot.Pinchas, ParashotPlus.none, "");
                    allYear[41] = new ParashatHashavua(24, 10, Parashot.Matot, ParashotPlus.Puranut1, "שבת מברכין");
                    allYear[42] = new ParashatHashavua(2, 11, Parashot.Masei, ParashotPlus.none, "");
                }
            }
        }
        /// <summary>
        /// Builds a 51-entry common year with Vayakhel and Pekudei read apart. It has no Israel
        /// patch.
        /// </summary>
        private static void InitHsa()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(3, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(10, 1, Parashot.YomKipur),
				new ParashatHashavua(17, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(24, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 2, Parashot.Noach, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 2, Parashot.LechLecha),
				new ParashatHashavua(15, 2, Parashot.Vayeira),
				new ParashatHashavua(22, 2, Parashot.ChayeiSarah),
				new ParashatHashavua(29, 2, Parashot.Toledot, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 3, Parashot.Vayetze),
				new ParashatHashavua(13, 3, Parashot.Vayishlach),
				new ParashatHashavua(20, 3, Parashot.Vayeshev),
				new ParashatHashavua(27, 3, Parashot.Miketz, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(4, 4, Parashot.Vayigash),
				new ParashatHashavua(11, 4, Parashot.Vayechi),
				new ParashatHashavua(18, 4, Parashot.Shemot),
				new ParashatHashavua(25, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 5, Parashot.Bo),
				new ParashatHashavua(10, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(17, 5, Parashot.Yitro),
				new ParashatHashavua(24, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 6, Parashot.Terumah, ParashotPlus.Shkalim),
				new ParashatHashavua(8, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(15, 6, Parashot.KiTisa, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(22, 6, Parashot.Vayakhel, ParashotPlus.Para),
				new ParashatHashavua(29, 6, Parashot.Pekudei, ParashotPlus.Hahodesh, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(7, 7, Parashot.Vayikra),
				new ParashatHashavua(14, 7, Parashot.Tzav, ParashotPlus.Hagadol),
				new ParashatHashavua(21, 7, Parashot.Pesah7),
				new ParashatHashavua(28, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(5, 8, Parashot.TazriaMetzora, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(12, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(19, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(26, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק ה"),
				new ParashatHashavua(4, 9, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(11, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(18, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(25, 9, Parashot.Shlach, ParashotPlus.none, " שבת מברכין, פרקי אבות פרק ג"),
				new ParashatHashavua(2, 10, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(9, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(16, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(23, 10, Parashot.Pinchas, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(1, 11, Parashot.MattotMasey, ParashotPlus.RoshHodeshAv, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 11, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(15, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(22, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(29, 11, Parashot.Reeh, ParashotPlus.ErevRoshHodeshElul, "שבת מברכין, מחר חודש , פרקי אבות פרק ה"),
				new ParashatHashavua(6, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(13, 12, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, "פרקי אבות פרקים א ב "),
				new ParashatHashavua(20, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(27, 12, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרק ה ו")
			};
            // With the Mukaf flag on, index 23 (15 of month 6) becomes a PurimMeshulash Sabbath of
            // the same portion, and its notes are replaced.
            if (Mukaf)
            {
                allYear[23] = new ParashatHashavua(15, 6, Parashot.KiTisa, ParashotPlus.PurimMeshulash);
            }
            // This applies both in and outside Israel: entries 39 to 42 become ChukatBalak,
            // Pinchas, Matot and Masei, with Rosh Hodesh Av kept on Masei.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[39] = new ParashatHashavua(9, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                allYear[40] = new ParashatHashavua(16, 10, Parashot.Pinchas, ParashotPlus.none, "");
                allYear[41] = new ParashatHashavua(23, 10, Parashot.Matot, ParashotPlus.none, "שבת מברכין");
                allYear[42] = new ParashatHashavua(1, 11, Parashot.Masei, ParashotPlus.RoshHodeshAv, "");
            }
        }
        /// <summary>
        /// Builds a 51-entry common year whose first Sabbath is 1 of month 1, with Sukkot1 and
        /// ShminiAtzeret as the Sabbaths at indexes 2 and 3.
        /// </summary>
        private static void InitZca()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(1, 1, Parashot.RoshHashana1),
				new ParashatHashavua(8, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(15, 1, Parashot.Sukkot1),
				new ParashatHashavua(22, 1, Parashot.ShminiAtzeret),
				new ParashatHashavua(29, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין, מחר חודש "),
				new ParashatHashavua(6, 2, Parashot.Noach),
				new ParashatHashavua(13, 2, Parashot.LechLecha),
				new ParashatHashavua(20, 2, Parashot.Vayeira),
                new ParashatHashavua(27, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין "),
				new ParashatHashavua(5, 3, Parashot.Toledot),
				new ParashatHashavua(12, 3, Parashot.Vayetze),
				new ParashatHashavua(19, 3, Parashot.Vayishlach),
                new ParashatHashavua(26, 3, Parashot.Vayeshev, ParashotPlus.Hanuka1, "שבת מברכין "),
				new ParashatHashavua(4, 4, Parashot.Miketz),
				new ParashatHashavua(11, 4, Parashot.Vayigash),
				new ParashatHashavua(18, 4, Parashot.Vayechi),
                new ParashatHashavua(25, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין "),
				new ParashatHashavua(3, 5, Parashot.Vaeira),
				new ParashatHashavua(10, 5, Parashot.Bo),
				new ParashatHashavua(17, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה "),
				new ParashatHashavua(24, 5, Parashot.Yitro, ParashotPlus.none, "שבת מברכין "),
				new ParashatHashavua(1, 6, Parashot.Mishpatim, ParashotPlus.RoshHodeshShkalim),
				new ParashatHashavua(8, 6, Parashot.Terumah, ParashotPlus.Zachor),
				new ParashatHashavua(15, 6, Parashot.Tetzaveh, ParashotPlus.none),
				new ParashatHashavua(22, 6, Parashot.KiTisa, ParashotPlus.Para),
				new ParashatHashavua(29, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Hahodesh, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(7, 7, Parashot.Vayikra),
				new ParashatHashavua(14, 7, Parashot.Tzav, ParashotPlus.Hagadol),
				new ParashatHashavua(21, 7, Parashot.Pesah7),
				new ParashatHashavua(28, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(5, 8, Parashot.TazriaMetzora, ParashotPlus.none, " פרקי אבות פרק ב  "),
				new ParashatHashavua(12, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(19, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(26, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(4, 9, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(11, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(18, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(25, 9, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(2, 10, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(9, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(16, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(23, 10, Parashot.Pinchas, ParashotPlus.Puranut1, "שבת מברכין , פרקי אבות פרק א "),
				new ParashatHashavua(1, 11, Parashot.MattotMasey, ParashotPlus.RoshHodeshAv, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 11, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(15, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(22, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(29, 11, Parashot.Reeh, ParashotPlus.ErevRoshHodeshElul, "שבת מברכין, מחר חודש, פרקי אבות פרק ה"),
				new ParashatHashavua(6, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(13, 12, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, "פרקי אבות פרקים א ב "),
				new ParashatHashavua(20, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(27, 12, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // In Israel, the Sabbath on 22 of month 1 reads SimhatTora instead of ShminiAtzeret.
            if (Israel)
            {
                allYear[3] = new ParashatHashavua(22, 1, Parashot.SimhatTora);
            }
            // Mukaf: index 23 (15 of month 6, Tetzaveh) gets the PurimMeshulash mark.
            if (Mukaf)
            {
                allYear[23] = new ParashatHashavua(15, 6, Parashot.Tetzaveh, ParashotPlus.PurimMeshulash);
            }
            // The same Temani Baladi pattern applies at entries 39 to 42, both in and outside
            // Israel.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[39] = new ParashatHashavua(9, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                allYear[40] = new ParashatHashavua(16, 10, Parashot.Pinchas, ParashotPlus.none, "");
                allYear[41] = new ParashatHashavua(23, 10, Parashot.Matot, ParashotPlus.Puranut1, "שבת מברכין ");
                allYear[42] = new ParashatHashavua(1, 11, Parashot.Masei, ParashotPlus.RoshHodeshAv, "");
            }
        }
        /// <summary>
        /// Builds a 51-entry common year starting on 1 of month 1, with the Sabbath during Sukkot
        /// at index 2. It has no Israel or Mukaf patch.
        /// </summary>
        private static void InitZsg()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(1, 1, Parashot.RoshHashana1),
				new ParashatHashavua(8, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(15, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(22, 1, Parashot.ShminiAtzeret),
				new ParashatHashavua(29, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 2, Parashot.Noach),
				new ParashatHashavua(13, 2, Parashot.LechLecha),
				new ParashatHashavua(20, 2, Parashot.Vayeira),
                new ParashatHashavua(27, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין "),
                new ParashatHashavua(4, 3, Parashot.Toledot),
				new ParashatHashavua(11, 3, Parashot.Vayetze),
				new ParashatHashavua(18, 3, Parashot.Vayishlach),
                new ParashatHashavua(25, 3, Parashot.Vayeshev, ParashotPlus.Hanuka1, "שבת מברכין"),
                new ParashatHashavua(2, 4, Parashot.Miketz, ParashotPlus.Hanuka2),
				new ParashatHashavua(9, 4, Parashot.Vayigash),
				new ParashatHashavua(16, 4, Parashot.Vayechi),
				new ParashatHashavua(23, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 5, Parashot.Vaeira, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 5, Parashot.Bo),
				new ParashatHashavua(15, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(22, 5, Parashot.Yitro),
				new ParashatHashavua(29, 5, Parashot.Mishpatim, ParashotPlus.Shkalim, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 6, Parashot.Terumah, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(13, 6, Parashot.Tetzaveh, ParashotPlus.Zachor),
				new ParashatHashavua(20, 6, Parashot.KiTisa, ParashotPlus.Para),
				new ParashatHashavua(27, 6, Parashot.WaYakhelPeckoudei, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(5, 7, Parashot.Vayikra),
				new ParashatHashavua(12, 7, Parashot.Tzav, ParashotPlus.Hagadol),
				new ParashatHashavua(19, 7, Parashot.SabbathPessach),
				new ParashatHashavua(26, 7, Parashot.Shemini, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(3, 8, Parashot.TazriaMetzora, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(10, 8, Parashot.AchareiKedoshim, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(17, 8, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(24, 8, Parashot.BeHarBeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 9, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 9, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(16, 9, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(23, 89, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(30, 9, Parashot.Korach, ParashotPlus.RoshHodesh, "פרקי אבות פרק ד"),
				new ParashatHashavua(7, 10, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(14, 10, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(21, 10, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(28, 10, Parashot.MattotMasey, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ב"),
				new ParashatHashavua(7, 11, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ג"),
				new ParashatHashavua(13, 11, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ד"),
				new ParashatHashavua(20, 11, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(27, 11, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ו"),
				new ParashatHashavua(4, 12, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(11, 12, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(18, 12, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(25, 12, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // Temani Baladi, in and outside Israel: index 39 joins Chukat with Balak, and indexes
            // 41 and 42 read Matot and Masei apart.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[39] = new ParashatHashavua(7, 10, Parashot.ChukatBalak, ParashotPlus.none, "");
                allYear[40] = new ParashatHashavua(14, 10, Parashot.Pinchas, ParashotPlus.none, "");
                allYear[41] = new ParashatHashavua(21, 10, Parashot.Matot, ParashotPlus.none, "");
                allYear[42] = new ParashatHashavua(28, 10, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
            }
        }
        /// <summary>
        /// Builds a 54-entry leap year that runs to month 13. Outside Israel, Shavuot2 takes index
        /// 38 and Chukat and Balak are joined at index 43, realigning with the Israel order at
        /// Pinchas, index 44.
        /// </summary>
        private static void InitBch()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(6, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(13, 1, Parashot.Haazinu),
				new ParashatHashavua(20, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(27, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 2, Parashot.Noach),
				new ParashatHashavua(11, 2, Parashot.LechLecha),
				new ParashatHashavua(18, 2, Parashot.Vayeira),
				new ParashatHashavua(25, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 3, Parashot.Toledot),
				new ParashatHashavua(10, 3, Parashot.Vayetze),
				new ParashatHashavua(17, 3, Parashot.Vayishlach),
				new ParashatHashavua(24, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 4, Parashot.Miketz, ParashotPlus.Hanuka1),
				new ParashatHashavua(9, 4, Parashot.Vayigash),
				new ParashatHashavua(16, 4, Parashot.Vayechi),
				new ParashatHashavua(23, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 5, Parashot.Vaeira, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 5, Parashot.Bo),
				new ParashatHashavua(15, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(22, 5, Parashot.Yitro),
				new ParashatHashavua(29, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 6, Parashot.Terumah),
				new ParashatHashavua(13, 6, Parashot.Tetzaveh),
				new ParashatHashavua(20, 6, Parashot.KiTisa),
				new ParashatHashavua(27, 6, Parashot.Vayakhel, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(4, 7, Parashot.Pekudei, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(11, 7, Parashot.Vayikra, ParashotPlus.Zachor),
				new ParashatHashavua(18, 7, Parashot.Tzav, ParashotPlus.Para),
				new ParashatHashavua(25, 7, Parashot.Shemini, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(3, 8, Parashot.Tazria),
				new ParashatHashavua(10, 8, Parashot.Metzora, ParashotPlus.Hagadol),
                new ParashatHashavua(17, 8, Parashot.SabbathPessach),
				new ParashatHashavua(24, 8, Parashot.Acharei, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(1, 9, Parashot.Kedoshim, ParashotPlus.RoshHodesh, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(15, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(22, 9, Parashot.BeHukkotay, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(29, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, מחר חודש, פרקי אבות פרק ו"),
				new ParashatHashavua(7, 10, Parashot.Shavuot2, ParashotPlus.none),
				new ParashatHashavua(14, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(21, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(28, 10, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(5, 11, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(12, 11, Parashot.ChukatBalak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(19, 11, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(26, 11, Parashot.MattotMasey, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(4, 12, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ב"),
				new ParashatHashavua(11, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(18, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(25, 12, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב "),
				new ParashatHashavua(16, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(23, 13, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // Israel: entries 38 to 43 move Naso up and split Chukat and Balak. The Avot texts
            // after that are left as in the base table.
            if (Israel)
            {
                allYear[38] = new ParashatHashavua(7, 10, Parashot.Naso);
                allYear[39] = new ParashatHashavua(14, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק א");
                allYear[40] = new ParashatHashavua(21, 10, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ב");
                allYear[41] = new ParashatHashavua(28, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקינ אבות פרק ג");
                allYear[42] = new ParashatHashavua(5, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ד");
                allYear[43] = new ParashatHashavua(12, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ה");
                // Temani Baladi in Israel: entries 42 to 45 become ChukatBalak, Pinchas, Matot and
                // Masei.
                if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
                {
                    allYear[42] = new ParashatHashavua(5, 11, Parashot.ChukatBalak, ParashotPlus.none, "");
                    allYear[43] = new ParashatHashavua(12, 11, Parashot.Pinchas, ParashotPlus.none, "");
                    allYear[44] = new ParashatHashavua(19, 11, Parashot.Matot, ParashotPlus.none, "");
                    allYear[45] = new ParashatHashavua(26, 11, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
                }
            }
        }
        /// <summary>
        /// Builds a 55-entry leap year. Outside Israel, Pesah8 takes index 32 and Matot with Masei
        /// are joined at index 46. The Israel order matches again from Devarim, index 47.
        /// </summary>
        private static void InitBsz()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(6, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(13, 1, Parashot.Haazinu),
				new ParashatHashavua(20, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(27, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 2, Parashot.Noach),
				new ParashatHashavua(11, 2, Parashot.LechLecha),
				new ParashatHashavua(18, 2, Parashot.Vayeira),
				new ParashatHashavua(25, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 3, Parashot.Toledot),
				new ParashatHashavua(9, 3, Parashot.Vayetze),
				new ParashatHashavua(16, 3, Parashot.Vayishlach),
				new ParashatHashavua(23, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(30, 3, Parashot.Miketz, ParashotPlus.RoshHodeshHanuka),
				new ParashatHashavua(7, 4, Parashot.Vayigash),
				new ParashatHashavua(14, 4, Parashot.Vayechi),
				new ParashatHashavua(21, 4, Parashot.Shemot),
				new ParashatHashavua(28, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(6, 5, Parashot.Bo),
				new ParashatHashavua(13, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה "),
				new ParashatHashavua(20, 5, Parashot.Yitro),
				new ParashatHashavua(27, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 6, Parashot.Terumah),
				new ParashatHashavua(11, 6, Parashot.Tetzaveh),
				new ParashatHashavua(18, 6, Parashot.KiTisa),
				new ParashatHashavua(25, 6, Parashot.Vayakhel, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(2, 7, Parashot.Pekudei, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(9, 7, Parashot.Vayikra, ParashotPlus.Zachor),
				new ParashatHashavua(16, 7, Parashot.Tzav, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(23, 7, Parashot.Shemini, ParashotPlus.Para, "שבת מברכין"),
				new ParashatHashavua(1, 8, Parashot.Tazria, ParashotPlus.RoshHodeshHodesh),
				new ParashatHashavua(8, 8, Parashot.Metzora, ParashotPlus.Hagadol),
                new ParashatHashavua(15, 8, Parashot.Pesah1),
                new ParashatHashavua(22, 8, Parashot.Pesah8),
				new ParashatHashavua(29, 8, Parashot.Acharei, ParashotPlus.none, "שבת מברכין, מחר חודש, פרקי אבות פרק א"),
				new ParashatHashavua(6, 9, Parashot.Kedoshim, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(13, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ג "),
				new ParashatHashavua(20, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(27, 9, Parashot.BeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה "),
				new ParashatHashavua(5, 10, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(12, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א "),
				new ParashatHashavua(19, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(26, 10, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג "),
				new ParashatHashavua(3, 11, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(10, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה "),
				new ParashatHashavua(17, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(24, 11, Parashot.Pinchas, ParashotPlus.Puranut1, "שבת מברכין , פרקי אבות פרק א "),
				new ParashatHashavua(2, 12, Parashot.MattotMasey, ParashotPlus.Puranut2, "פרקי אבות פרק ב "),
				new ParashatHashavua(9, 12, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(16, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג "),
				new ParashatHashavua(23, 12, Parashot.Eikev, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ד "),
				new ParashatHashavua(30, 12, Parashot.Reeh, ParashotPlus.RoshHodesh, "פרקי אבות פרק ה "),
				new ParashatHashavua(7, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(14, 13, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, "פרקי אבות פרקים א ב  "),
				new ParashatHashavua(21, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד  "),
				new ParashatHashavua(28, 13, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרקים ה ו  ")
            };
            // Israel rewrites entries 32 to 52. The portions shift up by one week from Acharei,
            // Matot and Masei are read apart at 45 and 46, and every Avot text is rebuilt through
            // AvotFirst and Avot to apply the custom's offset.
            if (Israel)
            {
                allYear[32] = new ParashatHashavua(22, 8, Parashot.Acharei, ParashotPlus.none, AvotFirst);
                allYear[33] = new ParashatHashavua(29, 8, Parashot.Kedoshim, ParashotPlus.none, "שבת מברכין, מחר חודש, " + Avot(2));
                allYear[34] = new ParashatHashavua(6, 9, Parashot.Emor, ParashotPlus.none, Avot(3));
                allYear[35] = new ParashatHashavua(13, 9, Parashot.Behar, ParashotPlus.none, Avot(4));
                allYear[36] = new ParashatHashavua(20, 9, Parashot.BeHukkotay, ParashotPlus.none, Avot(5));
                allYear[37] = new ParashatHashavua(27, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, " + Avot(6));
                allYear[38] = new ParashatHashavua(5, 10, Parashot.Naso, ParashotPlus.none, Avot(1));
                allYear[39] = new ParashatHashavua(12, 10, Parashot.Behaalotecha, ParashotPlus.none, Avot(2));
                allYear[40] = new ParashatHashavua(19, 10, Parashot.Shlach, ParashotPlus.none, Avot(3));
                allYear[41] = new ParashatHashavua(26, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין, " + Avot(4));
                allYear[42] = new ParashatHashavua(3, 11, Parashot.Chukat, ParashotPlus.none, Avot(5));
                allYear[43] = new ParashatHashavua(10, 11, Parashot.Balak, ParashotPlus.none, Avot(6));
                allYear[44] = new ParashatHashavua(17, 11, Parashot.Pinchas, ParashotPlus.none, Avot(1));
                allYear[45] = new ParashatHashavua(24, 11, Parashot.Matot, ParashotPlus.Puranut1, "שבת מברכין, " + Avot(2));
                allYear[46] = new ParashatHashavua(2, 12, Parashot.Masei, ParashotPlus.Puranut2, Avot(3));
                allYear[47] = new ParashatHashavua(9, 12, Parashot.Devarim, ParashotPlus.Hazon);
                allYear[48] = new ParashatHashavua(16, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, Avot(4));
                allYear[49] = new ParashatHashavua(23, 12, Parashot.Eikev, ParashotPlus.none, "שבת מברכין, " + Avot(5));
                allYear[50] = new ParashatHashavua(30, 12, Parashot.Reeh, ParashotPlus.RoshHodeshElul, Avot(6));
                allYear[51] = new ParashatHashavua(7, 13, Parashot.Shoftim, ParashotPlus.none, Avot(1));
                // KiTeitzei's Avot text is split by custom as in InitHcz: one chapter for
                // Ashkenazi and two for the other customs.
                allYear[52] = new ParashatHashavua(30, 13, Parashot.KiTeitzei, ParashotPlus.RoniAkaraAniyaSoara, (HaftaraMethod == HaftaraMethods.Ashkenazi) ? "פרקי אבות פרק ב" : "פרקי אבות פרקים א ב");
            }
            // This runs for the Temani Baladi custom both in and outside Israel. It only drops the
            // Puranut mark from week 46, which keeps its portion.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[46] = new ParashatHashavua(2, 12, allYear[46].Parasha, ParashotPlus.none, "פרקי אבות פרק ג");
            }
        }
        /// <summary>
        /// Builds a 55-entry leap year with the same shape as InitBsz: Pesah8 at index 32 outside
        /// Israel and Matot joined with Masei at index 46.
        /// </summary>
        private static void InitGcz()
        {
            allYear = new ParashatHashavua[] { 
				new ParashatHashavua(5, 1, Parashot.Vayelech, ParashotPlus.Tshuva),
				new ParashatHashavua(12, 1, Parashot.Haazinu),
				new ParashatHashavua(19, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(26, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין "),
				new ParashatHashavua(3, 2, Parashot.Noach),
				new ParashatHashavua(10, 2, Parashot.LechLecha),
				new ParashatHashavua(17, 2, Parashot.Vayeira),
				new ParashatHashavua(24, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(2, 3, Parashot.Toledot),
				new ParashatHashavua(9, 3, Parashot.Vayetze),
				new ParashatHashavua(16, 3, Parashot.Vayishlach),
				new ParashatHashavua(23, 3, Parashot.Vayeshev, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(30, 3, Parashot.Miketz, ParashotPlus.RoshHodeshHanuka),
				new ParashatHashavua(7, 4, Parashot.Vayigash),
				new ParashatHashavua(14, 4, Parashot.Vayechi),
				new ParashatHashavua(21, 4, Parashot.Shemot),
				new ParashatHashavua(28, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(6, 5, Parashot.Bo),
				new ParashatHashavua(13, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(20, 5, Parashot.Yitro),
				new ParashatHashavua(27, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 6, Parashot.Terumah),
				new ParashatHashavua(11, 6, Parashot.Tetzaveh),
				new ParashatHashavua(18, 6, Parashot.KiTisa),
				new ParashatHashavua(25, 6, Parashot.Vayakhel, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(2, 7, Parashot.Pekudei, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(9, 7, Parashot.Vayikra, ParashotPlus.Zachor),
				new ParashatHashavua(16, 7, Parashot.Tzav, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(23, 7, Parashot.Shemini, ParashotPlus.Para),
				new ParashatHashavua(1, 8, Parashot.Tazria, ParashotPlus.RoshHodeshHodesh),
				new ParashatHashavua(8, 8, Parashot.Metzora, ParashotPlus.Hagadol),
                new ParashatHashavua(15, 8, Parashot.Pesah1),
                new ParashatHashavua(22, 8, Parashot.Pesah8),
				new ParashatHashavua(29, 8, Parashot.Acharei, ParashotPlus.none, "שבת מברכין, מחר חודש, פרקי אבות פרק א "),
				new ParashatHashavua(6, 9, Parashot.Kedoshim, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(13, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ג "),
				new ParashatHashavua(20, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(27, 9, Parashot.BeHukkotay, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה "),
				new ParashatHashavua(5, 10, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(12, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א "),
				new ParashatHashavua(19, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(26, 10, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג "),
				new ParashatHashavua(3, 11, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(10, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה "),
				new ParashatHashavua(17, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(24, 11, Parashot.Pinchas, ParashotPlus.Puranut1, "שבת מברכין , פרקי  אבות פרק א "),
				new ParashatHashavua(2, 12, Parashot.MattotMasey, ParashotPlus.Puranut2, "פרקי אבות פרק ב "),
				new ParashatHashavua(9, 12, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(16, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג "),
				new ParashatHashavua(23, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(30, 12, Parashot.Reeh, ParashotPlus.RoshHodeshElul, "פרקי אבות פרק ה "),
				new ParashatHashavua(7, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(14, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב  "),
				new ParashatHashavua(21, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(28, 13, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
            };
            // The same Israel rewrite as in InitBsz, covering entries 32 to 52.
            if (Israel)
            {
                allYear[32] = new ParashatHashavua(22, 8, Parashot.Acharei, ParashotPlus.none, AvotFirst);
                allYear[33] = new ParashatHashavua(29, 8, Parashot.Kedoshim, ParashotPlus.none, "שבת מברכין, מחר חודש, " + Avot(2));
                allYear[34] = new ParashatHashavua(6, 9, Parashot.Emor, ParashotPlus.none, Avot(3));
                allYear[35] = new ParashatHashavua(13, 9, Parashot.Behar, ParashotPlus.none, Avot(4));
                allYear[36] = new ParashatHashavua(20, 9, Parashot.BeHukkotay, ParashotPlus.none, Avot(5));
                allYear[37] = new ParashatHashavua(27, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, " + Avot(6));
                allYear[38] = new ParashatHashavua(5, 10, Parashot.Naso, ParashotPlus.none, Avot(1));
                allYear[39] = new ParashatHashavua(12, 10, Parashot.Behaalotecha, ParashotPlus.none, Avot(2));
                allYear[40] = new ParashatHashavua(19, 10, Parashot.Shlach, ParashotPlus.none, Avot(3));
                allYear[41] = new ParashatHashavua(26, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין, " + Avot(4));
                allYear[42] = new ParashatHashavua(3, 11, Parashot.Chukat, ParashotPlus.none, Avot(5));
                allYear[43] = new ParashatHashavua(10, 11, Parashot.Balak, ParashotPlus.none, Avot(6));
                allYear[44] = new ParashatHashavua(17, 11, Parashot.Pinchas, ParashotPlus.none, Avot(1));
                allYear[45] = new ParashatHashavua(24, 11, Parashot.Matot, ParashotPlus.Puranut1, "שבת מברכין, " + Avot(2));
                allYear[46] = new ParashatHashavua(2, 12, Parashot.Masei, ParashotPlus.Puranut2, Avot(3));
                allYear[47] = new ParashatHashavua(9, 12, Parashot.Devarim, ParashotPlus.Hazon);
                allYear[48] = new ParashatHashavua(16, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, Avot(4));
                allYear[49] = new ParashatHashavua(23, 12, Parashot.Eikev, ParashotPlus.none, "שבת מברכין, " + Avot(5));
                allYear[50] = new ParashatHashavua(30, 12, Parashot.Reeh, ParashotPlus.RoshHodeshElul, Avot(6));
                allYear[51] = new ParashatHashavua(7, 13, Parashot.Shoftim, ParashotPlus.none, Avot(1));
                allYear[52] = new ParashatHashavua(14, 13, Parashot.KiTeitzei, ParashotPlus.none, (HaftaraMethod == HaftaraMethods.Ashkenazi) ? "פרקי אבות פרק ב" : "פרקי אבות פרקים א ב");
            }
            // Temani Baladi, in or outside Israel: index 46 keeps whichever portion the steps
            // above left there, loses its mark and gets a literal Avot text.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[46] = new ParashatHashavua(2, 12, allYear[46].Parasha, ParashotPlus.none, "פרקי אבות פרק ג ");
            }
        }

		/// <summary>
		/// Builds a 55-entry leap year starting on 3 of month 1, in which no joined portion value
		/// appears. It has no Israel patch and no Temani Baladi patch.
		/// </summary>
		private static void InitHca()
		{
			allYear = new ParashatHashavua[] { 
				new ParashatHashavua(3, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(10, 1, Parashot.YomKipur),
				new ParashatHashavua(17, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(24, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 2, Parashot.Noach, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 2, Parashot.LechLecha),
				new ParashatHashavua(15, 2, Parashot.Vayeira),
				new ParashatHashavua(22, 2, Parashot.ChayeiSarah),
				new ParashatHashavua(29, 2, Parashot.Toledot, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(7, 3, Parashot.Vayetze),
				new ParashatHashavua(14, 3, Parashot.Vayishlach),
				new ParashatHashavua(21, 3, Parashot.Vayeshev),
				new ParashatHashavua(28, 3, Parashot.Miketz, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(6, 4, Parashot.Vayigash),
				new ParashatHashavua(13, 4, Parashot.Vayechi),
				new ParashatHashavua(20, 4, Parashot.Shemot),
				new ParashatHashavua(27, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(5, 5, Parashot.Bo),
				new ParashatHashavua(12, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה "),
				new ParashatHashavua(19, 5, Parashot.Yitro),
				new ParashatHashavua(26, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 6, Parashot.Terumah),
				new ParashatHashavua(10, 6, Parashot.Tetzaveh),
				new ParashatHashavua(17, 6, Parashot.KiTisa),
				new ParashatHashavua(24, 6, Parashot.Vayakhel, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 7, Parashot.Pekudei, ParashotPlus.RoshHodeshShkalim),
				new ParashatHashavua(8, 7, Parashot.Vayikra, ParashotPlus.Zachor),
				new ParashatHashavua(15, 7, Parashot.Tzav, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(22, 7, Parashot.Shemini, ParashotPlus.Para),
				new ParashatHashavua(29, 7, Parashot.Tazria, ParashotPlus.Hahodesh, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(7, 8, Parashot.Metzora),
				new ParashatHashavua(14, 8, Parashot.Acharei, ParashotPlus.Hagadol),
                new ParashatHashavua(21, 8, Parashot.Pesah7),
				new ParashatHashavua(28, 8, Parashot.Kedoshim, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(5, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(12, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(19, 9, Parashot.BeHukkotay, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(16, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(4, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(11, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(18, 10, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(25, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(2, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(9, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(16, 11, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(23, 11, Parashot.Matot, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(1, 12, Parashot.Masei, ParashotPlus.RoshHodeshAv, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 12, Parashot.Devarim, ParashotPlus.Hazon),
				new ParashatHashavua(15, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(22, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(29, 12, Parashot.Reeh, ParashotPlus.ErevRoshHodeshElul, "שבת מברכין, מחר חודש, פרקי אבות פרק ה"),
				new ParashatHashavua(6, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(13, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב"),
				new ParashatHashavua(20, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד"),
				new ParashatHashavua(27, 13, Parashot.Nitzavim, ParashotPlus.none, "פרקי אבות פרקים ה ו")
			};
			// Mukaf: index 27 (15 of month 7, Tzav) gets the PurimMeshulash mark and loses its
			// notes.
			if (Mukaf)
			{
				allYear[27] = new ParashatHashavua(15, 7, Parashot.Tzav, ParashotPlus.PurimMeshulash);
			}
		}

		/// <summary>
		/// Builds a 55-entry leap year in which Nitzavim and Vayelech are joined at the last entry.
		/// Only the Temani Baladi patch applies.
		/// </summary>
		private static void InitHsg()
		{
			allYear = new ParashatHashavua[] { 
				new ParashatHashavua(3, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(10, 1, Parashot.YomKipur),
				new ParashatHashavua(17, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(24, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 2, Parashot.Noach, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 2, Parashot.LechLecha),
				new ParashatHashavua(15, 2, Parashot.Vayeira),
				new ParashatHashavua(22, 2, Parashot.ChayeiSarah),
				new ParashatHashavua(29, 2, Parashot.Toledot, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 3, Parashot.Vayetze),
				new ParashatHashavua(13, 3, Parashot.Vayishlach),
				new ParashatHashavua(20, 3, Parashot.Vayeshev),
				new ParashatHashavua(27, 3, Parashot.Miketz, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(4, 4, Parashot.Vayigash),
				new ParashatHashavua(11, 4, Parashot.Vayechi),
				new ParashatHashavua(18, 4, Parashot.Shemot),
				new ParashatHashavua(25, 4, Parashot.Vaeira, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 5, Parashot.Bo),
				new ParashatHashavua(10, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(17, 5, Parashot.Yitro),
				new ParashatHashavua(24, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 6, Parashot.Terumah, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 6, Parashot.Tetzaveh),
				new ParashatHashavua(15, 6, Parashot.KiTisa),
				new ParashatHashavua(22, 6, Parashot.Vayakhel),
				new ParashatHashavua(29, 6, Parashot.Pekudei, ParashotPlus.Shkalim, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 7, Parashot.Vayikra, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(13, 7, Parashot.Tzav, ParashotPlus.Zachor),
				new ParashatHashavua(20, 7, Parashot.Shemini, ParashotPlus.Para),
				new ParashatHashavua(27, 7, Parashot.Tazria, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(5, 8, Parashot.Metzora),
				new ParashatHashavua(12, 8, Parashot.Acharei, ParashotPlus.Hagadol),
                new ParashatHashavua(19, 8, Parashot.SabbathPessach),
				new ParashatHashavua(26, 8, Parashot.Kedoshim, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(3, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(10, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(17, 9, Parashot.BeHukkotay, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(24, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(16, 10, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(23, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג"),
				new ParashatHashavua(30, 10, Parashot.Chukat, ParashotPlus.RoshHodesh, "פרקי אבות פרק ד"),
				new ParashatHashavua(7, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(14, 11, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(21, 11, Parashot.Matot, ParashotPlus.Puranut1, "פרקי אבות פרק א"),
				new ParashatHashavua(28, 11, Parashot.Masei, ParashotPlus.Puranut2, "שבת מברכין ,פרקי אבות פרק ב"),
				new ParashatHashavua(6, 12, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ג"),
				new ParashatHashavua(13, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ד"),
				new ParashatHashavua(20, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(27, 12, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ו"),
				new ParashatHashavua(4, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(11, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(18, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד"),
				new ParashatHashavua(25, 13, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // Temani Baladi drops the Puranut2 mark from Masei at index 46 and keeps its notes.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[46] = new ParashatHashavua(28, 11, Parashot.Masei, ParashotPlus.none, "שבת מברכין ,פרקי אבות פרק ב");
            }
		}

		/// <summary>
		/// Builds a 55-entry leap year starting on 1 of month 1, with Matot and Masei joined at
		/// index 46.
		/// </summary>
		private static void InitZcg()
		{
			allYear = new ParashatHashavua[]{
				new ParashatHashavua(1, 1, Parashot.RoshHashana1),
				new ParashatHashavua(8, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(15, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(22, 1, Parashot.ShminiAtzeret),
				new ParashatHashavua(29, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 2, Parashot.Noach),
				new ParashatHashavua(13, 2, Parashot.LechLecha),
				new ParashatHashavua(20, 2, Parashot.Vayeira),
                new ParashatHashavua(27, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(5, 3, Parashot.Toledot),
				new ParashatHashavua(12, 3, Parashot.Vayetze),
				new ParashatHashavua(19, 3, Parashot.Vayishlach),
				new ParashatHashavua(26, 3, Parashot.Vayeshev, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(4, 4, Parashot.Miketz),
				new ParashatHashavua(11, 4, Parashot.Vayigash),
                new ParashatHashavua(18, 4, Parashot.Vayechi),
                new ParashatHashavua(25, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(3, 5, Parashot.Vaeira, ParashotPlus.none),
				new ParashatHashavua(10, 5, Parashot.Bo),
				new ParashatHashavua(17, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(24, 5, Parashot.Yitro, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 6, Parashot.Mishpatim, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 6, Parashot.Terumah),
				new ParashatHashavua(15, 6, Parashot.Tetzaveh),
				new ParashatHashavua(22, 6, Parashot.KiTisa),
				new ParashatHashavua(29, 6, Parashot.Vayakhel, ParashotPlus.Shkalim, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 7, Parashot.Pekudei, ParashotPlus.none, "שבת הפסקה"),
                new ParashatHashavua(13, 7, Parashot.Vayikra, ParashotPlus.Zachor),
				new ParashatHashavua(20, 7, Parashot.Tzav, ParashotPlus.Para),
                new ParashatHashavua(27, 7, Parashot.Shemini, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(5, 8, Parashot.Tazria),
				new ParashatHashavua(12, 8, Parashot.Metzora, ParashotPlus.Hagadol),
                new ParashatHashavua(19, 8, Parashot.SabbathPessach),
                new ParashatHashavua(26, 8, Parashot.Acharei, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(3, 9, Parashot.Kedoshim, ParashotPlus.none, " פרקי אבות פרק ב "),
				new ParashatHashavua(10, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ג "),
				new ParashatHashavua(17, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ד "),
				new ParashatHashavua(24, 9, Parashot.BeHukkotay, ParashotPlus.none, "פרקי אבות פרק ה "),
				new ParashatHashavua(2, 10, Parashot.Bamidbar, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(9, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א "),
				new ParashatHashavua(16, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(23, 10, Parashot.Shlach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג "),
				new ParashatHashavua(30, 10, Parashot.Korach, ParashotPlus.RoshHodesh, "פרקי אבות פרק ד "),
				new ParashatHashavua(7, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ה "),
				new ParashatHashavua(14, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ו "),
				new ParashatHashavua(21, 11, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק א "),
				new ParashatHashavua(28, 11, Parashot.MattotMasey, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ב "),
				new ParashatHashavua(6, 12, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ג "),
				new ParashatHashavua(13, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ד "),
				new ParashatHashavua(20, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ה "),
				new ParashatHashavua(27, 12, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ו "),
				new ParashatHashavua(4, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק א "),
				new ParashatHashavua(11, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרק ב "),
				new ParashatHashavua(18, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד "),
				new ParashatHashavua(25, 13, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו ")
			};
            // Temani Baladi, in or outside Israel: index 43 joins Chukat with Balak, and indexes
            // 45 and 46 read Matot and Masei apart, dropping the Avot texts.
            if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
            {
                allYear[43] = new ParashatHashavua(7, 11, Parashot.ChukatBalak, ParashotPlus.none, " ");
                allYear[44] = new ParashatHashavua(14, 11, Parashot.Pinchas, ParashotPlus.none, "");
                allYear[45] = new ParashatHashavua(21, 11, Parashot.Matot, ParashotPlus.none, "");
                allYear[46] = new ParashatHashavua(28, 11, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
            }
		}

		/// <summary>
		/// Builds a 55-entry leap year starting on 1 of month 1. Outside Israel, Shavuot2 takes
		/// index 39 and Chukat and Balak are joined at index 44, realigning with the Israel order
		/// at Pinchas, index 45.
		/// </summary>
		private static void InitZsh()
		{
			allYear = new ParashatHashavua[]{
				new ParashatHashavua(1, 1, Parashot.RoshHashana1),
				new ParashatHashavua(8, 1, Parashot.Haazinu, ParashotPlus.Tshuva),
				new ParashatHashavua(15, 1, Parashot.SabbathSuccoth),
				new ParashatHashavua(22, 1, Parashot.ShminiAtzeret),
				new ParashatHashavua(29, 1, Parashot.Bereishit, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 2, Parashot.Noach),
				new ParashatHashavua(13, 2, Parashot.LechLecha),
				new ParashatHashavua(20, 2, Parashot.Vayeira),
                new ParashatHashavua(27, 2, Parashot.ChayeiSarah, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(4, 3, Parashot.Toledot),
				new ParashatHashavua(11, 3, Parashot.Vayetze),
				new ParashatHashavua(18, 3, Parashot.Vayishlach),
				new ParashatHashavua(25, 3, Parashot.Vayeshev, ParashotPlus.Hanuka1, "שבת מברכין"),
				new ParashatHashavua(2, 4, Parashot.Miketz, ParashotPlus.Hanuka2),
				new ParashatHashavua(9, 4, Parashot.Vayigash),
				new ParashatHashavua(16, 4, Parashot.Vayechi),
				new ParashatHashavua(23, 4, Parashot.Shemot, ParashotPlus.none, "שבת מברכין"),
				new ParashatHashavua(1, 5, Parashot.Vaeira, ParashotPlus.RoshHodesh),
				new ParashatHashavua(8, 5, Parashot.Bo),
				new ParashatHashavua(15, 5, Parashot.Beshalach, ParashotPlus.none, "שבת שירה"),
				new ParashatHashavua(22, 5, Parashot.Yitro),
				new ParashatHashavua(29, 5, Parashot.Mishpatim, ParashotPlus.none, "שבת מברכין, מחר חודש"),
				new ParashatHashavua(6, 6, Parashot.Terumah),
				new ParashatHashavua(13, 6, Parashot.Tetzaveh),
				new ParashatHashavua(20, 6, Parashot.KiTisa),
				new ParashatHashavua(27, 6, Parashot.Vayakhel, ParashotPlus.Shkalim, "שבת מברכין"),
				new ParashatHashavua(4, 7, Parashot.Pekudei, ParashotPlus.none, "שבת הפסקה"),
				new ParashatHashavua(11, 7, Parashot.Vayikra, ParashotPlus.Zachor),
                new ParashatHashavua(18, 7, Parashot.Tzav, ParashotPlus.Para),
				new ParashatHashavua(25, 7, Parashot.Shemini, ParashotPlus.Hahodesh, "שבת מברכין"),
				new ParashatHashavua(3, 8, Parashot.Tazria),
				new ParashatHashavua(10, 8, Parashot.Metzora, ParashotPlus.Hagadol),
                new ParashatHashavua(17, 8, Parashot.SabbathPessach),
                new ParashatHashavua(24, 8, Parashot.Acharei, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק א"),
				new ParashatHashavua(1, 9, Parashot.Kedoshim, ParashotPlus.RoshHodesh, "פרקי אבות פרק ב"),
				new ParashatHashavua(8, 9, Parashot.Emor, ParashotPlus.none, "פרקי אבות פרק ג"),
				new ParashatHashavua(15, 9, Parashot.Behar, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(22, 9, Parashot.BeHukkotay, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(29, 9, Parashot.Bamidbar, ParashotPlus.none, "שבת מברכין, מחר חודש, פרקי אבות פרק ו"),
				new ParashatHashavua(7, 10, Parashot.Shavuot2),
				new ParashatHashavua(14, 10, Parashot.Naso, ParashotPlus.none, "פרקי אבות פרק א"),
				new ParashatHashavua(21, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק ב"),
				new ParashatHashavua(28, 10, Parashot.Shlach, ParashotPlus.none, "שבת מברכין ,פרקי  אבות פרק ג"),
				new ParashatHashavua(5, 11, Parashot.Korach, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(12, 11, Parashot.ChukatBalak, ParashotPlus.none, "פרקי אבות פרק ה"),
				new ParashatHashavua(19, 11, Parashot.Pinchas, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(26, 11, Parashot.MattotMasey, ParashotPlus.none, "שבת מברכין, פרקי אבות פרק א"),
				new ParashatHashavua(4, 12, Parashot.Devarim, ParashotPlus.Hazon, "פרקי אבות פרק ב"),
				new ParashatHashavua(11, 12, Parashot.Vaetchanan, ParashotPlus.Nachamu, "פרקי אבות פרק ג"),
				new ParashatHashavua(18, 12, Parashot.Eikev, ParashotPlus.none, "פרקי אבות פרק ד"),
				new ParashatHashavua(25, 12, Parashot.Reeh, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ה"),
				new ParashatHashavua(2, 13, Parashot.Shoftim, ParashotPlus.none, "פרקי אבות פרק ו"),
				new ParashatHashavua(9, 13, Parashot.KiTeitzei, ParashotPlus.none, "פרקי אבות פרקים א ב"),
				new ParashatHashavua(16, 13, Parashot.KiTavo, ParashotPlus.none, "פרקי אבות פרקים ג ד"),
				new ParashatHashavua(23, 13, Parashot.NitzavimWaYelech, ParashotPlus.none, "פרקי אבות פרקים ה ו")
			};
            // Israel: entries 39 to 44 move Naso up and read Chukat and Balak apart.
            if (Israel)
            {
                allYear[39] = new ParashatHashavua(7, 10, Parashot.Naso);
                allYear[40] = new ParashatHashavua(14, 10, Parashot.Behaalotecha, ParashotPlus.none, "פרקי אבות פרק א");
                allYear[41] = new ParashatHashavua(21, 10, Parashot.Shlach, ParashotPlus.none, "פרקי אבות פרק ב");
                allYear[42] = new ParashatHashavua(28, 10, Parashot.Korach, ParashotPlus.none, "שבת מברכין , פרקי אבות פרק ג");
                allYear[43] = new ParashatHashavua(5, 11, Parashot.Chukat, ParashotPlus.none, "פרקי אבות פרק ד");
                allYear[44] = new ParashatHashavua(12, 11, Parashot.Balak, ParashotPlus.none, "פרקי אבות פרק ה");
                // Temani Baladi in Israel: entries 43 to 46 become ChukatBalak, Pinchas, Matot and
                // Masei.
                if (HaftaraMethod == HaftaraMethods.TemaniBaladi)
                {
                    allYear[43] = new ParashatHashavua(5, 11, Parashot.ChukatBalak, ParashotPlus.none, "");
                    allYear[44] = new ParashatHashavua(12, 11, Parashot.Pinchas, ParashotPlus.none, "");
                    allYear[45] = new ParashatHashavua(19, 11, Parashot.Matot, ParashotPlus.none, "");
                    allYear[46] = new ParashatHashavua(26, 11, Parashot.Masei, ParashotPlus.none, "שבת מברכין");
                }
            }
		}
        #endregion
        #region Haftarot
        /// <summary>
        /// Chooses which of this file's reading tables an EdaDetails object gets for a community.
        /// </summary>
        public static void InitializeHaftarot(EdaDetails ed, JeweishDay.Edot eda)
        {
            // The name tables are the same for every community; only the reading tables differ by
            // case below.
            ed.Parashot = ParashatHashavua.parashotHebrew;
            ed.ParashotPlus = ParashatHashavua.parashotPlusHebrew;
            switch (eda)
            {
                // Askenazi and Sfarad share the Ashkenazi tables.
                case JeweishDay.Edot.Askenazi:
                case JeweishDay.Edot.Sfarad:
                    ed.Haftarot = ParashatHashavua.haftarotAskenaz;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusAskenazi;
                    break;
                
                case JeweishDay.Edot.Habad:
                    ed.Haftarot = ParashatHashavua.haftarotHabad;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusHabad;
                    break;
                
                case JeweishDay.Edot.TemaniBaladi:
                    ed.Haftarot = ParashatHashavua.haftarotTemaniBaladi;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusTemaniBaladi;
                    break;

                // TemaniShami gets the Temani Baladi tables, the same as TemaniBaladi.
                case JeweishDay.Edot.TemaniShami:
                    ed.Haftarot = ParashatHashavua.haftarotTemaniBaladi;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusTemaniBaladi;
                    break;

                // Sfaradi, TemaniSharabi and, in the next case, Tunisai all get the Sfaradi
                // tables. Tunisai's own texts come from the checks in Haftara.
                case JeweishDay.Edot.Sfaradi:
                case JeweishDay.Edot.TemaniSharabi:
                    ed.Haftarot = ParashatHashavua.haftarotSfaradi;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusSfaradi;
                    break;

                case JeweishDay.Edot.Tunisai:
                    ed.Haftarot = ParashatHashavua.haftarotSfaradi;
                    ed.HaftarotPlus = ParashatHashavua.haftaraPlusSfaradi;
                    break;

                // Any other value throws after Parashot and ParashotPlus have already been set on
                // ed.
                default:
                    throw new Exception("Unknown eda: " + eda.ToString());
            }
        }
        #region Haftarot Table
		/// <summary>
		/// One reading per Parashot value, 80 entries from none (0) to TishaBeav (79). Hanuka and
		/// Purim have no entry, and some holiday values hold empty text. The Israel setter swaps
		/// entry 8, Vayishlach.
		/// </summary>
		protected static string[] haftarotAskenaz = new string[]{
            "",//0
			"כה אמר האל (ישעיהו מב,ה-מג,י)", //1בראשית
			"רני עקרה (ישעיהו נד,א-נה,ה)", //2נח
			"למה תאמר יעקב (ישעיהו מ,כז-מא,ט)", //3לך לך
			"ואשה אחת (מלכים ב ד,א-לז)", //4וירא
			"והמלך דוד (מלכים א א,א-לא)", //5חיי שרה
			"אהבתי אתכם (מלאכי א,א-ב,ז)", //6תולדות
			"ויברח יעקב (הושע יב,יג-יד,י)", //7ויצא
			"ועמי תלואים (הושע יא,ז-יב,יב)", //8וישלח
			"על שלושה פשעי (עמוס ב,ו-ג,ח)", //9וישב
			"ויקץ שלמה (מלכים א ג,טו-ד,א)", //10מקץ
			"ואתה בן אדם (יחזקאל לז,טו-כח)", //11ויגש
			"ויקרבו ימי דויד (מלכים א ב,א-יב)", //12ויחי
			"הבאים ישרש (ישעיהו כז,ו-כח,יג; כט,כב-כג)", //13שמות
			"כה אמר ה' בקבצי (יחזקאל כח,כה-כט,כא)", //14וארא
			"הדבר אשר (ירמיהו מו,יג-כח)", //15בא
			"ודבורה אשה נביאה (שופטים ד,ד-ה,לא)", //16בשלח
			"בשנת מות המלך עוזיהו (ישעיהו ו,א-ז,ו; ט,ה-ו)", //17יתרו
			"הדבר אשר היה אל ירמיהו (ירמיהו לד,ח-כב; לג,כה-כו)", //18משפטים
			"וה'נתן חכמה (מלכים א ה,כו-ו,יג)", //19תרומה
			"הגד את בית ישראל את הבית (יחזקאל מג,י-כז)", //20תצוה
			"ויהי ימים רבים (מלכים א יח,א-לט)", //21כי תשא
			"ויעש חירום (מלכים א ז,מ-נ)", //22ויקהל
			"ותשלם כל המלאכה (מלכים א ז,נא-ח,כא)", //23פקודי
			"עם זו יצרתי (ישעיהו מג,כא-מד,כג)", //24ויקרא
			"עולותיכם ספו על זבחיכם (ירמיהו ז,כא - ט,כג)", //25צו
			"ויוסף עוד (שמואל ב ו,א-ז,יז)", //26שמיני
			"ואיש בא מבעל שלישה (מלכים ב ד,מב-ה,יט)", //27תזריע
			"וארבעה אנשים (מלכים ב ז,ג-כ)", //28מצורע
			"התשפט את עיר הדמים (יחזקאל כב,א-טז)", //29אחרי מות
			"הלא כבני כושיים (עמוס ט,ז-טו)", //30קדושים
			"והכהנים הלויים (יחזקאל מד,טו-לא)", //31אמור
			"ויאמר ירמיהו (ירמיהו לב,ו-כז)", //32בהר
			"ה' עזי ומעזי (ירמיהו טז,יט-יז,יד)", //33בחוקותי
			"והיה מספר בני ישראל (הושע ב,א-כב)", //34במדבר
			"ויהי איש אחד (שופטים יג,ב-כה)", //35נשא
			"רני ושמחי (זכריה ב,יד-ד,ז)", //36בהעלותך
			"וישלח יהושע (יהושע ב,א-כד)", //37שלח לך
			"ויאמר שמואל (שמואל א יא,יד-יב,כב)", //38קרח
			"ויפתח הגלעדי (שופטים יא,א-לג)", //39חקת
			"והיה שארית (מיכה ה,ו-ו,ח)", //40בלק
			"ויד ה' היתה אל אליהו (מלכים א יח,מו-יט,כא)", //41פינחס
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", //42מטות
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ג,ד)", //43מסעי
			"חזון ישעיהו (ישעיהו א,א-כז)", //44דברים
			"נחמו נחמו (ישעיהו מ,א-כו)", //45ואתחנן
			"ותאמר ציון (ישעיהו מט,יד-נא,ג)", //46עקב
			"עניה סוערה (ישעיהו נד,יא-נה,ה)", //47ראה
			"אנכי אנכי (ישעיהו נא,יב-נב,יב)", //48שופטים
			"רני עקרה (ישעיהו נד,א-י)", //49כי תצא
			"קומי אורי (ישעיהו ס,א-כב)", //50כי תבוא
			"שוש אשיש (ישעיהו סא,י-סג,ט)", //51ניצבים
			"שובה ישראל (הושע יד,ב-י; יואל ב,טו-כז)", //52וילך שובה
			"וידבר דוד (שמואל ב כב,א-נא)", //53האזינו
			"וישלח יהושע (יהושוע א,א-יח)", //54וזאת הברכה
			"ותשלם כל המלאכה (מלכים א' ז' נא - ח כא)",//ויקהל
			"וארבעה אנשים (מלכים ב' ז' א' - ז' כ')", //תזריע
			"הלא כבני כושיים (עמוס ט ז - טו)",//אחרי קדושים
			"ה' עזי ומעזי (ירמיהו טז יט-יז ד)",//בהר בחוקותי
			"שמעו דבר ה' (ירמיהו ב' ד'-כח)",//מטות מסעי
			"שוש אשיש בה' (ישעיהו סא י - סג ט)'", // ניצבים וילך
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //חקת בלק
			"ויהי איש אחד מן הרמתים (שמואל א א,א-ב,י)", //ראש השנה א
			"מרחוק ה' נראה לי (ירמיהו לא,ב-כ)", //ראש השנה ב
			"ואמר סלו סלו (ישעיהו נז,יד-נח,יד)",

			"הנה יום בא (זכריה יד,א-כא)", 
			"ויקהלו אל המלך שלמה (מלכים א ח,ב-כא)",
			"",

			"ביום בא גוג (יחזקאל לח,יח-לט,טז)", 
			"ויהי ככלות שלמה (מלכים א ח,נד-ט,א)", 
			"ויהי אחרי מות משה (יהושוע א,א-יח)", 
			"בעת ההיא אמר ה' (יהושוע ה,ב-ו,א)", 
			"וישלח המלך (מלכים ב כג,א-ט; כג,כא-כה)",
			"", 
			"חזון העצמות היבשות (יחזקאל לז,א-יד)", 
			"וידבר דוד' (שמואל ב כב,א-נא)", 
			"עוד היום בנב (ישעיהו י,לב-יב,ו)", 
			"ויהי בשלושים שנה (יחזקאל א,א-כח; ג,יב)", 
			"תפילה לחבקוק הנביא (חבקוק ג,א-יט)", 
			"אסוף אסיפם (ירמיהו ח, יג - ט,כג)" 
		};
		/// <summary>
		/// Keeps the original Vayishlach text so the Israel setter can put it back. Static
		/// initializers run in file order, and this one comes after haftarotAskenaz, so it reads
		/// the filled table.
		/// </summary>
		static readonly string vayishlachAskenaz = haftarotAskenaz[(int)Parashot.Vayishlach];
		/// <summary>
		/// Same 80-entry layout as haftarotAskenaz. Its Vayishlach entry is the one the Israel
		/// setter copies into the Ashkenazi table.
		/// </summary>
		protected static string[] haftarotSfaradi = new string[]{
            "",
			"כה אמר האל (ישעיהו מב,ה-כא)", //1בראשית
			"רני עקרה (ישעיהו נד,א-י)", //2נח
			"למה תאמר יעקב (ישעיהו מ,כז-מא,טז)", //3לך לך
			"ואשה אחת (מלכים ב ד,א-כג)", //4וירא
			"והמלך דוד (מלכים א א,א-לא)", //5חיי שרה
			"אהבתי אתכם (מלאכי א,א-ב,ז)", //6תולדות
			"ועמי תלואים (הושע יא,ז-יב,יב)", //7ויצא
			"חזון עובדיה (עובדיה א,א-כא)", //8וישלח
			"על שלושה פשעי (עמוס ב,ו-ג,ח)", //9וישב
			"ויקץ שלמה (מלכים א ג,טו-ד,א)", //10מקץ
			"ואתה בן אדם (יחזקאל לז,טו-כח)", //11ויגש
			"ויקרבו ימי דויד (מלכים א ב,א-יב)", //12ויחי
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", //13שמות
			"כה אמר ה' בקבצי (יחזקאל כח,כה-כט,כא)", //14וארא
			"הדבר אשר (ירמיהו מו,יג-כח)", //15בא
			"ותשר דבורה (שופטים ה,א-לא)", //16בשלח
			"בשנת מות המלך עוזיהו (ישעיהו ו,א-יג)", //17יתרו
			"הדבר אשר היה אל ירמיהו (ירמיהו לד,ח-כב; לג,כה-כו)", //18משפטים
			"וה'נתן חכמה (מלכים א ה,כו-ו,יג)", //19תרומה
			"הגד את בית ישראל את הבית (יחזקאל מג,י-כז)", //20תצוה
			"וישלח אחאב (מלכים א יח,כ-לט)", //21כי תשא
			"וישלח המלך שלמה (מלכים א ז,יג-כו)", //22ויקהל
			"ויעש חירום (מלכים א ז,מ-נ)", //23פקודי
			"עם זו יצרתי (ישעיהו מג,כא-מד,כג)", //24ויקרא
			"עלותיכם ספו על זבחיכם (ירמיהו ז,כא-ח,ג; ט,כב-כג)", //25צו
			"ויוסף עוד דוד (שמואל ב ו,א-יט)", //26שמיני
			"ואיש בא מבעל שלישה (מלכים ב ד,מב-ה,יט)", //27תזריע
			"וארבעה אנשים (מלכים ב ז,ג-כ)", //28מצורע
			"התשפט את עיר הדמים (יחזקאל כב,א-טז)", //29אחרי מות
			"ויהי דבר ה' (יחזקאל כ,ב-כ)", //30קדושים
			"והכהנים הלוים (יחזקאל מד,טו-לא)", //31אמור
			"ויאמר ירמיה היה (ירמיהו לב,ו-כז)", //32בהר
			"ה' עזי ומעזי (ירמיהו טז,יט-יז,יד)", //33בחוקותי
			"והיה מספר בני ישראל (הושע ב,א-כב)", //34במדבר
			"ויהי איש אחד מצרעה (שופטים יג,ב-כה)", //35נשא
			"רני ושמחי בת ציון (זכריה ב,יד-ד,ז)", //36בהעלותך
			"וישלח יהושע (יהושוע ב,א-כד)", //37שלח לך
			"ויאמר שמואל (שמואל א יא,יד-יב,כב)", //38קרח
			"ויפתח הגלעדי (שופטים יא,א-לג)", //39חקת
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //40בלק
			"ויד ה' היתה אל אליהו (מלכים א יח,מו-יט,כא)", //41פינחס
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", //42מטות
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ד,א-ב)", //43מסעי
			"חזון ישעיהו (ישעיהו א,א-כז)", //44דברים
			"נחמו נחמו (ישעיהו מ,א-כו)", //45ואתחנן
			"ותאמר ציון (ישעיהו מט,יד-נא,ג)", //46עקב
			"עניה סערה (ישעיהו נד,יא-נה,ה)", //47ראה
			"אנכי אנכי הוא מנחמכם (ישעיהו נא,יב-נב,יב)", //48שופטים
			"רני עקרה (ישעיהו נד,א-י)", //49כי תצא
			"קומי אורי (ישעיהו ס,א-כב)", //50כי תבוא
			"שוש אשיש (ישעיהו סא,י-סג,ט)", //51ניצבים
			"שובה ישראל (הושע יד,ב-י; מיכה ז,יח-כ)", //52וילך שובה
			"וידבר דוד (שמואל ב כב,א-נא)", //53האזינו
			"ויהי אחרי מות משה (יהושוע א,א-ט)", //54וזאת הברכה
			"ותשלם כל המלאכה (מלכים א' ז' נא - ח כא)",//ויקהל
			"וארבעה אנשים (מלכים ב' ז' א' - ז' כ')", //תזריע
			"ויהי דבר ה' (יחזקאל כ,ב-כ)",//אחרי קדושים
			"ה' עזי ומעזי (ירמיהו טז יט-יז ד)",//בהר בחוקותי
			"שמעו דבר ה' (ירמיהו ב' ד'-כח)",//מטות מסעי
			"שוש אשיש בה' (ישעיהו סא י - סג ט)'", // ניצבים וילך
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //חקת בלק
			"ויהי איש אחד מן הרמתים (שמואל א א,א-ב,י)", //ראש השנה א
			"מרחוק ה' נראה לי (ירמיהו לא,ב-כ)", //ראש השנה ב
			"ואמר סלו סלו (ישעיהו נז,יד-נח,יד)",

			"הנה יום בא (זכריה יד,א-כא)", 
			"ויקהלו אל המלך שלמה (מלכים א ח,ב-כא)",
			"",

			"ביום בא גוג (יחזקאל לח,יח-לט,טז)", 
			"ויהי ככלות שלמה (מלכים א ח,נד-ט,א)", 
			"ויהי אחרי מות משה (יהושוע א,א-יח)", 
			"בעת ההיא אמר ה' (יהושוע ה,ב-ו,א)", 
			"וישלח המלך (מלכים ב כג,א-ט; כג,כא-כה)",
			"", 
			"חזון העצמות היבשות (יחזקאל לז,א-יד)", 
			"וידבר דוד' (שמואל ב כב,א-נא)", 
			"עוד היום בנב (ישעיהו י,לב-יב,ו)", 
			"ויהי בשלושים שנה (יחזקאל א,א-כח; ג,יב)", 
			"וה' בהיכל קדשו (חבקוק ב,כ-ג,יט)", 
			"אסוף אסיפם (ירמיהו ח, יג - ט,כג)" 
		};
		/// <summary>
		/// Same 80-entry layout, used for the Temani Baladi and Temani Shami communities.
		/// </summary>
		protected static string[] haftarotTemaniBaladi = new string[]{
            "",
			"הן עבדי אתמך-בו (ישעיהו מב,א-טז)", //1בראשית
			"רני עקרה (ישעיהו נד, א-נה,ה)", //2נח
			"ואל מי תדמיוני (ישעיהו מ, כה-מא,יז)", //3לך לך
			"ואשה אחת (מלכים ב ד,א-לז)", //4וירא
			"והמלך דוד (מלכים א א,א-לא)", //5חיי שרה
			"משא דבר ה' (מלאכי א א-ג,ד)", //6תולדות
			"ועמי תלואים (הושע יא,ז-יב,יד)", //7ויצא
			"חזון עובדיה (עובדיה א,א-כא)", //8וישלח
			"על שלושה פשעי (עמוס ב,ו-ג,ח)", //9וישב
			"ויקץ שלמה (מלכים א ג,טו-ד,א)", //10מקץ
			"ואתה בן אדם (יחזקאל לז,טו-כח)", //11ויגש
			"ויקרבו ימי דויד (מלכים א ב,א-יב)", //12ויחי
			"הודע את ירושלם (יחזקאל טז,א-יד)", //13שמות
			"ולא יהיה עוד (יחזקאל כח כד-כט,כא)", //14וארא
			"משא מצרים (ישעיהו יט)", //15בא
			"ויכנע אלהים ביום ההוא (שופטים ד כג-ה,לא)", //16בשלח
			"בשנת מות המלך עוזיהו (ישעיהו א-יג; ט,ה-ו)", //17יתרו
			"הדבר אשר היה אל ירמיהו (ירמיהו לד,ח-לה,יט)", //18משפטים
			"וה'נתן חכמה (מלכים א ה,כו-ו,יג)", //19תרומה
			"הגד את בית ישראל את הבית (יחזקאל מג,י-כז)", //20תצוה
			"ויהי ימים רבים (מלכים א יח,א-מו)", //21כי תשא
			"וישלח המלך שלמה (מלכים א ז,יג-כב)", //22ויקהל
			"ויעש חירום (מלכים א ז,מ-נ)", //23פקודי
			"עם זו יצרתי (ישעיהו מג,כא-מד,ו)", //24ויקרא
			"עלותיכם ספו על זבחיכם (ירמיהו ז,כא-כח; ט,כב-כג)", //25צו
			"ויוסף עוד דוד (שמואל ב ו,א-ז,ג)", //26שמיני
			"ואיש בא מבעל שלישה (מלכים ב ד,מב-ה,יט)", //27תזריע
			"ויאמר אלישע (מלכים ב ז,א-כ; יג,כג)", //28מצורע
			"התשפט את עיר הדמים (יחזקאל כב,א-טז)", //29אחרי מות
			"ויהי בשנה השביעית (יחזקאל כ,א-טו)", //30קדושים
			"והכהנים הלוים (יחזקאל מד,טו-לא)", //31אמור
			"ה' עוזי ומעוזי (ירמיהו טז,יט-יז,יד)", //32בהר
			"בן אדם הנבא על רועי ישראל (יחזקאל לד, א-כז)", //33בחוקותי
			"והיה מספר בני ישראל (הושע ב,א-כב)", //34במדבר
			"ויהי איש אחד מצרעה (שופטים יג,ב-כה)", //35נשא
			"רני ושמחי בת ציון (זכריה ב,יד-ד,ט)", //36בהעלותך
			"וישלח יהושע (יהושוע ב,א-כד)", //37שלח לך
			"ויאמר שמואל (שמואל א יא,יד-יב,כב)", //38קרח
			"ויפתח הגלעדי (שופטים יא,א-מ)", //39חקת
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //40בלק
			"ויד ה' היתה אל אליהו (מלכים א יח,מו-יט,כא)", //41פינחס
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", //42מטות
			"חזון ישעיהו (ישעיהו א,א-לא)", //43מסעי
			"איכה היתה (ישעיה א- כא)", //44דברים
			"נחמו נחמו (ישעיהו מ,א-כה; מא,יז)", //45ואתחנן
			"ותאמר ציון (ישעיהו מט,יד-נא,ג)", //46עקב
			"עניה סערה (ישעיהו נד,יא-נה,ה)", //47ראה
			"אנכי אנכי הוא מנחמכם (ישעיהו נא,יב-נב,יב)", //48שופטים
			"רני עקרה (ישעיהו נד,א-י)", //49כי תצא
			"קומי אורי (ישעיהו ס,א-כב)", //50כי תבוא
			"ונודע בגויים זרעם (ישעיהו סא,ט-סב,ט)", //51ניצבים
			"שובה ישראל (הושע יד,ב-י; מיכה ז,יח-כ)", //52וילך שובה
			"ולקחתי אני מצמרת הארז (יחזקאל יז,כב-יח,לב)", //53האזינו
			"ויהי אחרי מות משה (יהושע א,א-ט; ו,כז)", //54וזאת הברכה
			"ויעש חירום (מלכים א ז,מ-נ)",//ויקהל
			"ויאמר אלישע (מלכים ב ז,א-כ; יג,כג)", //תזריע
			"ויהי בשנה השביעית (יחזקאל כ,א-טו)",//אחרי קדושים
			"בן אדם הנבא על רועי ישראל (יחזקאל לד, א-כז)",//בהר בחוקותי
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ד,א-ב)",//מטות מסעי
			"ונודע בגויים זרעם (ישעיהו סא,ט-סב,ט)", // ניצבים וילך
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //חקת בלק
			"ויהי איש אחד מן הרמתים (שמואל א א,א-ב,י)", //ראש השנה א
			"מרחוק ה' נראה לי (ירמיהו לא,ב-כ)", //ראש השנה ב
			"ואמר סלו סלו (ישעיהו נז,יד-נח,יד; נט כ-כא)",

			"והבאתי את השלישית (זכריה יג,ט-יד,כא)", 
			"ויקהלו אל המלך שלמה (מלכים א ח,ב-כא)",
			"",

			"בן אדם שים פניך (יחזקאל לח,א-כג)", 
			"ויהי ככלות שלמה (מלכים א ח,נד-ט,א)", 
			"ויהי אחרי מות משה (יהושוע א,א-ט; ו,כז)", 
			"בעת ההיא אמר ה' (יהושוע ה,ב-ו,א)", 
			"וישלח המלך (מלכים ב כג,א-ט; כג,כא-כה)",
			"", 
			"עוד זאת אדרש לבית ישראל (יחזקאל לו,לז-לז,יד)", 
			"וידבר דוד' (שמואל ב כב,א-נא)", 
			"עוד היום בנב (ישעיהו י,לב-יב,ו)", 
			"ויהי בשלושים שנה (יחזקאל א,א-כח; ג,יב)", 
			"וה' בהיכל קדשו (חבקוק ב,כ-ג,יט)", 
			"עמדו על דרכים (ירמיהו ו, טז - ח,יג; ט,כג)" 
		};
		/// <summary>
		/// One special reading per ParashotPlus value, 24 entries. Hazon, Nachamu and Mevarchin (9
		/// to 11) are empty, so Haftara falls back to the portion's reading for them.
		/// </summary>
		public static string[] haftaraPlusAskenazi = new string[]{
			"", 
			"שובה ישראל (הושע יד,ב-י; יואל ב,טו-כז)", 
			"רני ושמחי (זכריה ב')", 
			"ויעש חירום (מלכים א ז,מ-נ)", 
			"בן שבע שנים (מלכים ב יב א-יז)", 
			"כה אמר ה' (שמואל א טו ב-לד)", 
			"כה אמר ה' (שמואל א טו ב-לד)", 
			" בן אדם (יחזקאל לו,טז-לח)", 
			"כל העם (יחזקאל מה טז)", 
			"", 
			"", 
			"", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"וערבה (מלאכי ג ד-כד)", 
			"מחר חודש (שמואל א כ,יח-מב)", 
			"רני ושמחי (זכריה ב,יד-ד,ז)", 
			"כל העם (יחזקאל מה,טז-מו,יח)", 
			"בן שבע שנים (מלכים ב יב,א-יז)", 
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", 
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ג,ד ; ד, א-ב)", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"רני עקרה + עניה סוערה (ישעיהו נד, א-נה,ה)", 
			"מחר חודש (שמואל א כ,יח-מב)" 
		};
		/// <summary>
		/// Same 24-entry layout, used for the Sfaradi, TemaniSharabi and Tunisai communities.
		/// </summary>
		public static string[] haftaraPlusSfaradi = new string[]{
			"", 
			"שובה ישראל (הושע יד,ב,י; מיכה ז,יח-כ)", 
			"רני ושמחי (זכריה ב')", 
			"ויעש חירום (מלכים א ז,מ-נ)", 
			"ויכרות יהוידע (מלכים ב יא,יז-יב,יז)", 
			"ויאמר שמואל פקדתי (שמואל א טו,א-לד)", 
			"ויאמר שמואל פקדתי (שמואל א טו,א-לד)", 
			"בן אדם (יחזקאל לו,טז-לו)", 
			"כה אמר ה' (יחזקאל מה,יח-מו,טו)", 
			"", 
			"", 
			"", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"וערבה (מלאכי ג ד-כד)", 
			"מחר חודש (שמואל א כ,יח-מב)", 
			"רני ושמחי (זכריה ב,יד-ד,ז)", 
			"כה אמר ה' (יחזקאל מה,יח-מו,טו)", 
			"ויכרות יהוידע (מלכים ב יא,יז-יב,יז)", 
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", 
			"שמעו דבר ה' (ירמיהו ב,ד-כח)", 
			"שמעו דבר ה' (ירמיהו ב,ד-כח)", 
			"עניה סוערה (ישעיהו נד,יא-נה,ה) ויש מוסיפים פסוק מהפטרת ראש חודש והפטרת מחר חודש", 
			"רני עקרה (ישעיהו נד,א-י)", 
			"עניה סוערה (ישעיהו נד,יא-נה,ה) ויש מוסיפים פסוק מהפטרת מחר חודש" 
		};
		/// <summary>
		/// Same 24-entry layout, used for the Temani communities.
		/// </summary>
		public static string[] haftaraPlusTemaniBaladi = new string[]{
			"", 
			"שובה ישראל (הושע יד,ב,י; מיכה ז,יח-כ)", 
			"רני ושמחי (זכריה ב')", 
			"ויעש חירום (מלכים א ז,מ-נ)", 
			"בן שבע שנים יהואש (מלכים ב יב,א-יז)", 
			"ותהי המלחמה חזקה (שמואל א יד,נב-טו,לג)", 
			"ויאמר שמואל פקדתי (שמואל א טו,א-לד)", 
			"בן אדם (יחזקאל לו,טז-לו)", 
			"רב לכם נשיאי ישראל (יחזקאל מה,ט-מו,יא)", 
			"", 
			"", 
			"", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"וערבה (מלאכי ג ד-כד)", 
			"מחר חודש (שמואל א כ,יח-מב)", 
			"רני ושמחי (זכריה ב,יד-ד,ז)", 
			"כה אמר ה' (יחזקאל מה,יח-מו,טו)", 
			"ויכרות יהוידע (מלכים ב יא,יז-יב,יז)", 
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", 
			"שמעו דבר ה' (ירמיהו ב,ד-כח)", 
			"חזון ישעיהו (ישעיהו א,א-לא)", 
			"עניה סוערה (ישעיהו נד,יא-נה,ה) ויש מוסיפים פסוק מהפטרת ראש חודש והפטרת מחר חודש", 
			"רני עקרה (ישעיהו נד,א-י)", 
			"עניה סוערה (ישעיהו נד,יא-נה,ה) ויש מוסיפים פסוק מהפטרת מחר חודש" 
		};
		/// <summary>
		/// Same 80-entry layout as haftarotAskenaz, used for Habad.
		/// </summary>
		protected static string[] haftarotHabad = new string[]{
            "",
			"כה אמר האל (ישעיהו מב,ה-כא)", //1בראשית
			"רני עקרה (ישעיהו נד,א-י)", //2נח
			"למה תאמר יעקב (ישעיהו מ,כז-מא,ט)", //3לך לך
			"ואשה אחת (מלכים ב ד,א-לז)", //4וירא
			"והמלך דוד (מלכים א א,א-לא)", //5חיי שרה
			"אהבתי אתכם (מלאכי א,א-ב,ז)", //6תולדות
			"ועמי תלואים (הושע יא,ז-יב,יד)", //7ויצא
			"חזון עובדיה (עובדיה א,א-כא)", //8וישלח
			"על שלושה פשעי (עמוס ב,ו-ג,ח)", //9וישב
			"ויקץ שלמה (מלכים א ג,טו-ד,א)", //10מקץ
			"ואתה בן אדם (יחזקאל לז,טו-כח)", //11ויגש
			"ויקרבו ימי דויד (מלכים א ב,א-יב)", //12ויחי
			"הבאים ישרש (ישעיהו כז,ו-כח,יג; כט,כב-כג)", //13שמות
			"כה אמר ה' בקבצי (יחזקאל כח,כה-כט,כא)", //14וארא
			"הדבר אשר (ירמיהו מו,יג-כח)", //15בא
			"ודבורה אשה נביאה (שופטים ד,ד-ה,לא)", //16בשלח
			"בשנת מות המלך עוזיהו (ישעיהו ו)", //17יתרו
			"הדבר אשר היה אל ירמיהו (ירמיהו לד,ח-כב; לג,כה-כו)", //18משפטים
			"וה'נתן חכמה (מלכים א ה,כו-ו,יג)", //19תרומה
			"הגד את בית ישראל את הבית (יחזקאל מג,י-כז)", //20תצוה
			"וישלח אחאב (מלכים א יח,כ-לט)", //21כי תשא
			"וישלח המלך (מלכים א ז,יג-כו)", //22ויקהל
			"ותשלם כל המלאכה (מלכים א ז,נא-ח,כא)", //23פקודי
			"עם זו יצרתי (ישעיהו מג,כא-מד,כג)", //24ויקרא
			"עולותיכם ספו על זבחיכם (ירמיהו ז,כא-כח,ט כב-כג)", //25צו
			"ויוסף עוד (שמואל ב ו,א-יט)", //26שמיני
			"ואיש בא מבעל שלישה (מלכים ב ד,מב-ה,יט)", //27תזריע
			"וארבעה אנשים (מלכים ב ז,ג-כ)", //28מצורע
			"הלא כבני כושיים (עמוס ט,ז-טו)", //29אחרי מות
			"ויהי דבר ה' (יחזקאל כ, ב-כ)", //30קדושים
			"והכהנים הלויים (יחזקאל מד,טו-לא)", //31אמור
			"ויאמר ירמיהו (ירמיהו לב,ו-כז)", //32בהר
			"ה' עזי ומעזי (ירמיהו טז,יט-יז,יד)", //33בחוקותי
			"והיה מספר בני ישראל (הושע ב,א-כב)", //34במדבר
			"ויהי איש אחד (שופטים יג,ב-כה)", //35נשא
			"רני ושמחי (זכריה ב,יד-ד,ז)", //36בהעלותך
			"וישלח יהושע (יהושע ב,א-כד)", //37שלח לך
			"ויאמר שמואל (שמואל א יא,יד-יב,כב)", //38קרח
			"ויפתח הגלעדי (שופטים יא,א-לג)", //39חקת
			"והיה שארית (מיכה ה,ו-ו,ח)", //40בלק
			"ויד ה' היתה אל אליהו (מלכים א יח,מו-יט,כא)", //41פינחס
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", //42מטות
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ד,א-ב)", //43מסעי
			"חזון ישעיהו (ישעיהו א,א-כז)", //44דברים
			"נחמו נחמו (ישעיהו מ,א-כו)", //45ואתחנן
			"ותאמר ציון (ישעיהו מט,יד-נא,ג)", //46עקב
			"עניה סוערה (ישעיהו נד,יא-נה,ה)", //47ראה
			"אנכי אנכי (ישעיהו נא,יב-נב,יב)", //48שופטים
			"רני עקרה (ישעיהו נד,א-י)", //49כי תצא
			"קומי אורי (ישעיהו ס,א-כב)", //50כי תבוא
			"שוש אשיש (ישעיהו סא,י-סג,ט)", //51ניצבים
			"שובה ישראל (הושע יד,ב-י; מיכה ז יח-כ)", //52וילך שובה
			"וידבר דוד (שמואל ב כב,א-נא)", //53האזינו
			"וישלח יהושע (יהושוע א,א-יח)", //54וזאת הברכה
			"ותשלם כל המלאכה (מלכים א' ז' נא - ח כא)",//ויקהל
			"וארבעה אנשים (מלכים ב' ז' א' - ז' כ')", //תזריע
			"הלא כבני כושיים (עמוס ט ז - טו)",//אחרי קדושים
			"ה' עזי ומעזי (ירמיהו טז יט-יז ד)",//בהר בחוקותי
			"שמעו דבר ה' (ירמיהו ב' ד'-כח)",//מטות מסעי
			"שוש אשיש בה' (ישעיהו סא י - סג ט)'", // ניצבים וילך
			"והיה שארית יעקב (מיכה ה,ו-ו,ח)", //חקת בלק
			"ויהי איש אחד מן הרמתים (שמואל א א,א-ב,י)", //ראש השנה א
			"כה אמר ה' (ירמיהו לא,א-יט)", //ראש השנה ב
			"ואמר סלו סלו (ישעיהו נז,יד-נח,יד)",

			"הנה יום בא (זכריה יד,א-כא)", 
			"ויקהלו אל המלך שלמה (מלכים א ח,ב-כא)",
			"",

			"ביום בא גוג (יחזקאל לח,יח-לט,טז)", 
			"ויהי ככלות שלמה (מלכים א ח,נד-ט,א)", 
			"ויהי אחרי מות משה (יהושע א,א-יח)", 
			"בעת ההיא אמר ה' (יהושע ה,ב-ו,א)", 
			"וישלח המלך (מלכים ב כג,א-ט; כג,כא-כה)",
			"", 
			"חזון העצמות היבשות (יחזקאל לז,א-יד)", 
			"וידבר דוד' (שמואל ב כב,א-נא)", 
			"עוד היום בנב (ישעיהו י,לב-יב,ו)", 
			"ויהי בשלושים שנה (יחזקאל א,א-כח; ג,יב)", 
			"תפילה לחבקוק הנביא (חבקוק ג,א-יט)", 
			"אסוף אסיפם (ירמיהו ח, יג - ט,כג)" 
		};
		/// <summary>
		/// Same 24-entry layout, used for Habad.
		/// </summary>
		public static string[] haftaraPlusHabad = new string[]{
			"", 
			"שובה ישראל (הושע יד,ב-י; מיכה ז יח-כ)", 
			"רני ושמחי (זכריה ב,יד-ד,ז')", 
			"ויעש חירום (מלכים א ז,מ-נ)", 
			"ויכרת יהוידע (מלכים ב יא,יז-יב,יז)", 
			"כה אמר ה' (שמואל א טו ב-לד)", 
			"כה אמר ה' (שמואל א טו ב-לד)", 
			"בן אדם (יחזקאל לו,טז-לו)", 
			"כה אמר (יחזקאל מה,יח-מו,טו)", 
			"", 
			"", 
			"", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"וערבה (מלאכי ג ד-כד)", 
			"מחר חודש (שמואל א כ,יח-מב)", 
			"רני ושמחי (זכריה ב,יד-ד,ז)", 
			"כה אמר (יחזקאל מה,יח-מו,טו)", 
			"ויכרת יהוידע (מלכים ב יא,יז-יב,יז)", 
			"דברי ירמיהו (ירמיהו א,א-ב,ג)", 
			"שמעו דבר ה' (ירמיהו ב,ד-כח; ג,ד ; ד, א-ב)", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"השמים כסאי (ישעיהו סו,א-כד)", 
			"רני עקרה + עניה סוערה (ישעיהו נד, א-נה,ה)", 
			"מחר חודש (שמואל א כ,יח-מב)" 
		};
		/// <summary>
		/// The reading table in use, which HaftaraMethod's setter loads from EdaDetails. It is null
		/// before any custom has been set, and Haftara's catch turns that case into an empty
		/// string.
		/// </summary>
		private static string[] haftarot = null;
		/// <summary>
		/// The special-reading table in use, set together with haftarot. Haftara reads it outside
		/// its try block, so it must be loaded before Haftara is read for an entry with a mark or
		/// on day 29.
		/// </summary>
		public static string[] haftaraPlus = null;
		/// <summary>
		/// The field starts as Sfaradi, but no tables are loaded until the setter runs, normally
		/// through Place.
		/// </summary>
		private static HaftaraMethods haftaraMethod = HaftaraMethods.Sfaradi;
		#endregion
        #endregion
        #region Parashot
        /// <summary>
        /// Portion and holiday names, one per Parashot value, 82 entries indexed 0 to 81.
        /// </summary>
        public static string[] parashotHebrew = new string[]{
			"אין",
			"בראשית", //1
			"נח", //2
			"לך לך", //3
			"וירא", //4
			"חיי שרה", //5
			"תולדות", //6
			"ויצא", //7
			"וישלח", //8
			"וישב", //9
			"מקץ", //10
			"ויגש", //11
			"ויחי", //12
			"שמות", //13
			"וארא", //14
			"בא", //15
			"בשלח", //16
			"יתרו", //17
			"משפטים", //18
			"תרומה", //19
			"תצוה", //20
			"כי תשא", //21
			"ויקהל", //22
			"פקודי", //23
			"ויקרא", //24
			"צו", //25
			"שמיני", //26
			"תזריע", //27
			"מצורע", //28
			"אחרי מות", //29
			"קדושים", //30
			"אמור", //31
			"בהר", //32
			"בחוקותי", //33
			"במדבר", //34
			"נשא", //35
			"בהעלותך", //36
			"שלח", //37
			"קרח", //38
			"חקת", //39
			"בלק", //40
			"פנחס", //41
			"מטות", //42
			"מסעי", //43
			"דברים", //44
			"ואתחנן", //45
			"עקב", //46
			"ראה", //47
			"שופטים", //48
			"כי תצא", //49
			"כי תבוא", //50
			"ניצבים", //51
			"וילך", //52
			"האזינו", //53
			"וזאת הברכה", //54
			"ויקהל פקודי", //55
			"תזריע מצורע", //56
			"אחרי מות קדושים", //57
			"בהר בחוקותי", //58
			"מטות ומסעי", //59
			"ניצבים וילך", //60
			"חקת בלק", //61
			"א דראש השנה",  //62
			"ב דראש השנה",  //63
			"יום כיפור",  //64
			"סוכות",  //65
			"יום טוב שני של סוכות",  //66
			"חול המועד סוכות",  //67
			"שבת חול המועד",  //68
			"שמיני עצרת",  //69
			"וזאת הברכה",  //70
			"פסח",  //71
			"יום טוב שני של פסח",  //72
			"חול המועד פסח",  //73
			"שבת חול המועד",  //74
			"שביעי של פסח",  //75
			"שמיני של פסח",  //76
			"שבועות",  //77
			"יום טוב שני של שבועות",  //78
			"תשעה באב",  //79
			"חנוכה",  //80
			"ויבא עמלק",  //81
		};
		/// <summary>
		/// Special-Sabbath names, one per ParashotPlus value, 24 entries. The Puranut entries and
		/// the last two are empty, so those marks add no text.
		/// </summary>
		public static string[] parashotPlusHebrew = new string[]{
			"",
			"שבת תשובה",
			"שבת חנוכה",
			"שבת חנוכה",
			"שבת שקלים",
			"שבת זכור",
			"פורים משולש",
			
			"שבת פרה",
			"שבת החודש",
			"שבת חזון",
			"שבת נחמו",
			"שבת מברכים",
			"שבת ראש חודש",
			"שבת הגדול",
			"ערב ראש חודש",
			"שבת ראש חודש וחנוכה", // RoshHodeshHanuka
			"שבת ראש חודש ופרשת החודש", // RoshHodeshHodesh,
			"שבת ראש חודש ושקלים", // RoshHodeshShkalim,
			"", // Puranut1,
			"", // Puranut2,
			"שבת ראש חודש", // RoshHodeshAv
			"שבת ראש חודש", // RoshHodeshElul
			"", "", 
		};
		#endregion
        #region Holiday's special Kria
        /// <summary>
        /// Holiday readings for the Parashot values from RoshHashana1 to Purim, 20 entries, indexed
        /// by the value minus 62. On weekdays of Hol HaMoed and on Hanuka, GetParasha builds a more
        /// specific text instead of using these.
        /// </summary>
        private static string[] holidayKria = new string[]
        {
            "וה' פקד את שרה",   // first day of Rosh Hashana
            "ויהי אחר הדברים האלה",   // second day of Rosh Hashana
            "אחרי מות",   // Yom Kippur
            "שור או כשב",   // first day of Sukkot
            "ביום הראשון/שני",   // second day of Sukkot
            "ביום",   // Hol HaMoed Sukkot
            "ויאמר משה... ראה אתה אומר",   // Shabbat within Hol HaMoed Sukkot
            "עשר תעשר",   // Shmini Atseret
            "וזאת הברכה",   // Simhat Tora
            "משכו וקחו לכם",   // first day of Pesah
            "שור או כשב",   // second day of Pesah
            "חול המועד פסח",   // Hol HaMoed Pesah
            "ויאמר משה... ראה אתה אומר",   // Shabbat within Hol HaMoed Pesah
            "ויהי בשלח",   // 7th day of Pesah
            "כל הבכור",   // 8th day of Pesah
            "בחודש השלישי",   // Shavuot
            "עשר תעשר",   // second day of Shavuot
            "כי תוליד בנים",   // Tisha BeAv
            "חנוכה",
            "ויבא עמלק",
        };
        #endregion
        #region MenoratHamaor table
        /// <summary>
        /// Chapter references, one per Parashot value, 82 entries, which MenoratHamaor indexes
        /// directly.
        /// </summary>
        protected static string[] menoratHamaor = new string[]{ 
			"",
			"פרק ג'", //1
			"פרק י\"ח", //2
			"פרק קצ\"ד", //3
			"פרק קפ\"ו", //4
			"פרק פ\"ד",  //5
			"פרק פ\"ו",  //6
			"פרק של\"ה",  //7
			"פרק ל\"ג",  //8
			"פרק קפ\"א", //9
			"פרק קל\"ג", //10
			"פרק כ\"ב", //11
			"פרק רי\"ד",  //12
			"פרק קנ\"ו",  //13
			"פרק ק\"ע",  //14
			"פרק קכ\"ב", //15
			"פרק ר\"ל", //16
			"פרק קס\"ג", //17
			"פרק י\"ד", //18
			"פרק רמ\"ח",  //19
			"פרק צ\"ב", //20
			"פרק רל\"א", //21
			"פרק כ\"ו", //22
			"פרק של\"ג", //23
			"פרק כ\"ד", //24
			"פרק ק\"ו",  //25
			"פרק קפ\"ג",  //26
			"פרק פ\"א",  //27
			"פרק ק\"פ",  //28
			"פרק כ\"ט", //29
			"פרק קס\"ב", //30
			"פרק קס\"ו", //31
			"פרק מ\"ז", //32
			"פרק ד'", //33
			"פרק פ\"ח",  //34
			"פרק ב'", //35
			"פרק נ\"א", //36
			"פרק קכ\"ג", //37
			"פרק ס\"ה", //38
			"פרק כ\"ז", //39
			"פרק רמ\"ה",  //40
			"פרק ז'",  // 41
			"פרק ש\"ז",  // 42
			"פרק ש\"ז",  // 43
			"פרק ש\"ז",  // 44
			"פרק צ\"ו",  // 45
			"פרק צ\"ח",  // 46
			"פרק קצ\"ב",  // 47
			"פרק רכ\"ב", // 48
			"פרק רפ\"ח",  // 49
			"פרק רפ\"ד", // 50
			"פרק רע\"ה",  // 51
			"פרק פ'",  // 52
			"פרק רפ\"ח, רפ\"ט", // 53
			"פרק קנ\"ג, קנ\"ד", // 54
			"של\"ג",  // 55
			"ק\"פ",  // 56
			"פרק קס\"ב", 		// 57
			"פרק ד'",  // 58
			"פרק ש\"ז",  // 59
			"פרק פ'",  // 60
			"פרק רמ\"ה", // 61
			"פרק רצ\"ד", // 62
			"פרק רצ\"ה", // 63 
			"פרק רצ\"ו, רצ\"ז", // 64
			"פרק קמו, קמז, קמח, קמט, קנ, קנא", // 65
			"פרק קמו, קמז, קמח, קמט, קנ, קנא", // 66
			"", // 67
			"פרק קל\"ט", // 68
			"פרק קנ\"ג", // 69
			"פרק קנ\"ג", // 70
			"פרק קל\"ח", // 71
			"פרק קל\"ח", // 72
			"", // 73
			"פרק קל\"ט", 	// 74
			"פרק ש\"ג", 		// 75
			"פרק ש\"ג", 		// 76
			"פרק קמ\"ג, קמ\"ד, קמ\"ה", // 77
			"פרק קמ\"ג, קמ\"ד, קמ\"ה", // 78
			"", 						// 79 תשעה באב
			"פרק קל\"ג, קל\"ד", // 80
			"פרק קל\"ה, קל\"ו, קל\"ז" // 81
		};
        #endregion
        #region Enums
        /// <summary>
        /// The custom the tables are built for. The HaftaraMethod setter maps each value to its own
        /// Edot member. Only TemaniBaladi triggers the builders' Temani patches, and Tunisai and
        /// Habad also have their own checks in Haftara and MoreDetails.
        /// </summary>
        public enum HaftaraMethods
		{
			Sfaradi = 0,
			Ashkenazi = 1,
			TemaniBaladi = 2,
			Tunisai = 3,
			Habad = 4,
			TemaniShami = 5
		}
        #endregion
        #region Statics
        /// <summary>
        /// Setting a place copies its Israel and Mukaf flags and its ShitaHaftara into the static
        /// settings.
        /// </summary>
        public static Place Place
		{
			get { return place; }
			set
			{
				// Order matters here: the flags are set first so that the Init run by
				// HaftaraMethod sees them. If either flag changed, year is already 0 and Init
				// returns at once, leaving the rebuild to GetParasha; if only the method changed,
				// Init rebuilds right away.
				place = value;
				Israel = place.Israel;
				Mukaf = place.Mukaf;
				ParashatHashavua.HaftaraMethod = value.ShitaHaftara;
			}
		}
		/// <summary>
		/// Loads the name and reading tables of the matching community through EdaDetails, stores
		/// the new value, then runs Init, so the table is built for the new custom. An unknown
		/// value throws before anything changes.
		/// </summary>
		private static HaftaraMethods HaftaraMethod
		{
			get { return haftaraMethod; }
			set
			{
				// Each case loads four tables for the matching community: readings, special
				// readings, portion names and special-Sabbath names.
				switch (value)
				{
					case HaftaraMethods.Ashkenazi:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.Askenazi);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.Askenazi);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.Askenazi);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.Askenazi);
						break;
					case HaftaraMethods.Sfaradi:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.Sfaradi);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.Sfaradi);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.Sfaradi);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.Sfaradi);
						break;
					case HaftaraMethods.TemaniShami:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.TemaniShami);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.TemaniShami);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.TemaniShami);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.TemaniShami);
						break;
					case HaftaraMethods.TemaniBaladi:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.TemaniBaladi);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.TemaniBaladi);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.TemaniBaladi);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.TemaniBaladi);
						break;
					case HaftaraMethods.Tunisai:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.Tunisai);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.Tunisai);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.Tunisai);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.Tunisai);
						break;
					case HaftaraMethods.Habad:
						ParashatHashavua.haftarot = EdaDetails.GetHaftarotByEda(JeweishDay.Edot.Habad);
						ParashatHashavua.haftaraPlus = EdaDetails.GetHaftarotPlusByEda(JeweishDay.Edot.Habad);
						ParashatHashavua.parashotText = EdaDetails.GetParashotByEda(JeweishDay.Edot.Habad);
						ParashatHashavua.plusText = EdaDetails.GetParashotPLusByEda(JeweishDay.Edot.Habad);
						break;
					default:
						throw new Exception("Unknown Haftara Method");
				}
				// The value is stored only after the tables load, and Init runs after that, so its
				// comparison sees the new method. Setting the same method again reloads the
				// tables, but Init then skips the rebuild.
				haftaraMethod = value;
				ParashatHashavua.Init();
			}
		}
		/// <summary>
		/// Reads this entry's reading under another custom: it switches the static custom, reads
		/// Haftara, then restores Place.ShitaHaftara. Each switch reloads the tables and runs Init,
		/// so a different method can rebuild allYear twice. This entry's own fields don't change,
		/// only the tables its lookup uses, and Place must have been set first.
		/// </summary>
		public string GetHaftara(HaftaraMethods method)
		{
			// While this call runs, every other reader of the static tables sees the temporary
			// custom.
			ParashatHashavua.HaftaraMethod = method;
			string ret = this.Haftara;
			ParashatHashavua.HaftaraMethod = ParashatHashavua.Place.ShitaHaftara;
			return ret;
		}
        #endregion
        #region For createing the programs table (Must not be any where else in the program)
        /// <summary>
        /// Builds one case of a script switch listing the year type's week table. The table is
        /// built with the custom and Israel flag that are current at the time. Each week is written
        /// as the portion number followed by a three-digit special-Sabbath number when there is
        /// one. For example, Miketz with Hanuka1 gives "10002", and Noach alone gives "2".
        /// </summary>
        public static string getSimanAsArray(string siman)
		{
			// Builds the table directly, without Init's year checks, using whatever custom and
			// Israel flag are set. It replaces allYear but leaves year and the last* fields alone,
			// so Init's skip test still describes the table Init last built.
			switch (siman)
			{
				case "בחה":
					ParashatHashavua.InitBch();
                    break;
                case "בשז":
                    ParashatHashavua.InitBsz();
                    break;
                case "גכז":
                    ParashatHashavua.InitGcz();
                    break;
                case "החא":
                    ParashatHashavua.InitHca();
                    break;
                case "השג":
                    ParashatHashavua.InitHsg();
                    break;
                case "זחג":
                    ParashatHashavua.InitZcg();
                    break;
                case "זשה":
                    ParashatHashavua.InitZsh();
                    break;
                case "בחג":
                    ParashatHashavua.InitBcg();
                    break;
                case "בשה":
                    ParashatHashavua.InitBsh();
                    break;
                case "גכה":
                    ParashatHashavua.InitGch();
                    break;
                case "הכז":
                    ParashatHashavua.InitHcz();
                    break;
                case "השא":
                    ParashatHashavua.InitHsa();
                    break;
                case "זחא":
                    ParashatHashavua.InitZca();
                    break;
                case "זשג":
                    ParashatHashavua.InitZsg();
                    break;
                default:
					throw new Exception("Not supported!");
			}
			// The output starts as a script case label for the code, followed by indexArray = new
			// Array(.
			string ret = "case \"" + siman + "\":\r\nindexArray = new Array(";
			for (int i = 0; i < allYear.Length; i++)
			{
				// The portion number comes first, with no padding, for example 25 for Tzav.
				ret += ((int)allYear[i].Parasha).ToString();
				if (allYear[i].Plus != ParashotPlus.none)
				{
					// Example: Tzav (25) with Hagadol (13) becomes "25013", while an entry with no
					// mark stays "25".
					ret += ((int)allYear[i].Plus).ToString("D3");
				}
				ret += ",";
			}
			// Drops the trailing comma, so "6,25013," becomes "6,25013", and ");" then closes the
			// array.
			return ret.Trim(new char[]{','}) + ");";
		}
		#endregion
	}
}
