/*
 * Keeps a shared, name-keyed list of time rules and computes a DateTime for a JeweishDay from each
 * rule. A rule starts from another named time and then does one of four things: adds fixed
 * minutes, adds minutes scaled to the length of a chosen day span, asks the day object for a time
 * from an elevation value, or looks the result up in a fixed table. A fifth kind of rule picks the
 * earlier or later of two named times. Static Get handles a few reserved names by calling
 * JeweishDay directly and finds every other name in the list. It then follows BasedOn names until
 * it reaches a reserved name. Initialize runs once, on the first Get: it loads AllTimes.xml and
 * then adds each built-in rule whose name is not yet present.
 */
using System;
using System.Collections.Generic;

namespace JewishTimes
{
    [Serializable]
    public class OneTime
    {
        /// <summary>
        /// Selects how the instance Get changes the base time. FixTimeTable is set only by the
        /// table constructor, and callers pass in the other values.
        /// </summary>
        public enum deltaUnits { Minutes, RelationalMinutes, Degrees, FixTimeTable };

        /// <summary>
        /// Registry searched by Name, with the first match winning. Load replaces the whole list,
        /// so a reference to the old list no longer sees later changes.
        /// </summary>
        static public List<OneTime> times = new List<OneTime>();

        /// <summary>
        /// Table name passed to FixTimeTable.GetFixedTime, and read only when DeltaType is
        /// FixTimeTable.
        /// </summary>
        public string deltaTable { get; set; }
        public string Name { get; set; }
        string basedOn = null;
        deltaUnits deltaType = deltaUnits.Minutes;
        /// <summary>
        /// What this means depends on the mode: plain minutes, proportional minutes on a 720-minute
        /// scale, the elevation value passed to the day object, or, in two-time mode, 1 for the
        /// later time and 0 for the earlier.
        /// </summary>
        double delta = 0;
        /// <summary>
        /// Names of the times that bound the span used to scale RelationalMinutes.
        /// </summary>
        string startDay = null;
        string endDay = null;
        /// <summary>
        /// A non-empty value switches Get to comparing two times, and deltaType is then ignored.
        /// </summary>
        string secondBasedOn = null;
        const string fileName = "AllTimes.xml";

        public string BasedOn { get { return basedOn; } set { basedOn = value; } }
        public deltaUnits DeltaType { get { return deltaType; } set { deltaType = value; } }
        public double Delta { get { return delta; } set { delta = value; } }
        public string StartDay { get { return startDay; } set { startDay = value; } }
        public string EndDay { get { return endDay; } set { endDay = value; } }
        public string SecondBasedOn { get { return secondBasedOn; } set { secondBasedOn = value; } }

        public OneTime()
        {
            basedOn = null;
            deltaType = deltaUnits.Minutes;
            delta = 0;
            Name = null;
        }

        public OneTime(string name, string based_on, deltaUnits type, double deltaIn)
        {
            basedOn = based_on;
            deltaType = type;
            delta = deltaIn;
            Name = name;
        }

        public OneTime(string name, string based_on, deltaUnits type, double deltaIn, string startOfDay, string endOfDay)
        {
            basedOn = based_on;
            deltaType = type;
            delta = deltaIn;
            startDay = startOfDay;
            endDay = endOfDay;
            Name = name;
        }

        /// <summary>
        /// Stores bigger as 1 or 0 in delta and leaves deltaType as Minutes. If secondTime is
        /// empty, Get therefore adds 0 or 1 minute to the base time.
        /// </summary>
        public OneTime(string name, string firstTime, string secondTime, bool bigger)
        {
            this.basedOn = firstTime;
            this.secondBasedOn = secondTime;
            this.delta = (bigger?1:0);
            this.Name = name;
        }
        /// <summary>
        /// Leaves delta at 0 and sets no span. The result comes only from the table.
        /// </summary>
        public OneTime(string name, string basedOn, string deltaTableName)
        {
            this.Name = name;
            this.BasedOn = basedOn;
            this.deltaTable = deltaTableName;
            this.deltaType = deltaUnits.FixTimeTable;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Resolves the base name through the static Get, which may recurse through further rules.
        /// Chains of BasedOn, SecondBasedOn, StartDay and EndDay names must end at a reserved name
        /// and must not loop back on themselves.
        /// </summary>
        public DateTime Get(JeweishDay jd)
        {
            Initialize();
            DateTime time = OneTime.Get(basedOn,jd);
            if (!String.IsNullOrEmpty(secondBasedOn))
            {
                DateTime secondTimeD = OneTime.Get(secondBasedOn, jd);
                // For example, with a base of 19:40 and a second time of 19:45, delta 1 returns
                // 19:45 and delta 0 returns 19:40. Equal times return the base.
                if (delta == 1 && time < secondTimeD ||
                    delta == 0 && time > secondTimeD)
                {
                    return secondTimeD;
                }
                return time;
            }

            switch (deltaType)
            {
                case deltaUnits.FixTimeTable:
                    return FixTimeTable.GetFixedTime(time,deltaTable);
                case deltaUnits.Minutes: return time.AddMinutes(delta);
                case deltaUnits.Degrees:
                    return jd.GetTimeFromElevation(time, delta);
                case deltaUnits.RelationalMinutes:
                    // The span between StartDay and EndDay is compared with 720 minutes. For a
                    // span from 05:00 to 19:00 (840 minutes) the factor is 840/720, about 1.1667,
                    // so a delta of 180 adds 12600 seconds, or 210 minutes.
                    DateTime start = OneTime.Get(startDay, jd);
                    double total = (OneTime.Get(endDay, jd) - start).TotalMinutes;
                    double factor = total/720.0;
                    // The offset is rounded to whole seconds, away from zero, so a negative delta
                    // gives an earlier time with the same rounding.
                    return time.AddSeconds(Math.Round(delta*factor*60.0, MidpointRounding.AwayFromZero));
            }
            // Reached only when deltaType holds a value outside the enum.
            throw new Exception("Unknown delta type");
        }

        /// <summary>
        /// Resolves a name to a time for the given day. The reserved names are tested first, so a
        /// list entry with the same name is reachable only through its own instance.
        /// </summary>
        public static DateTime Get(string name, JeweishDay jd)
        {
            Initialize();
            if (name == "sunRise") return jd.SunRise;
            if (name == "sunSet") return jd.SunSet;
            if (name == "הנץ הנראה")
            {
                return jd.GetVisibleSunRise();
            }
            if (name == "שקיעה הנראית")
            {
                return jd.GetVisibleSunSet();
            }
            if (name == "זריחה אסטרונומית")
            {
                return jd.GetAstronomicalSunRise();
            }
            if (name == "שקיעה אסטרונומית")
            {
                return jd.GetAstronomicalSunSet();
            }
            if (name == "הנץ הקבוע")
            {
                return jd.GetStaticSunrise();
            }
            // Matching is exact string equality on Name. An unknown name throws, and that failure
            // passes up through every rule that depends on the name.
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == name; });
            if (ot == null) throw new Exception("The time named: '" + name + "' does not exist, Please go to edit times and add it.");
            return ot.Get(jd);
        }

        /// <summary>
        /// All four Add overloads add a rule only when its name is absent. An entry loaded from the
        /// file, or added earlier, keeps its definition.
        /// </summary>
        public static void Add(string name, string based_on, deltaUnits type, double deltaIn)
        {
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == name; });
            if (ot == null)
            {
                times.Add(new OneTime(name, based_on, type, deltaIn));
            }
        }

        public static void Add(string name, string based_on, deltaUnits type, double deltaIn, string startOfDay, string endOfDay)
        {
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == name; });
            if (ot == null)
            {
                times.Add(new OneTime(name, based_on, type, deltaIn, startOfDay, endOfDay));
            }
        }

        public static void Add(string name, string firstTime, string secondTime, bool bigger)
        {
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == name; });
            if (ot == null)
            {
                times.Add(new OneTime(name, firstTime, secondTime, bigger));
            }
        }

        public static void Add(string name, string basedOn, string deltaTableName)
        {
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == name; });
            if (ot == null)
            {
                times.Add(new OneTime(name, basedOn, deltaTableName));
            }
        }

        public static FixTimeTable FixTimeTable { get; set; }
        static bool initialized = false;
        /// <summary>
        /// Sets the flag before loading, so a failed load is not retried on later calls. The Add
        /// calls that follow do not call Initialize again.
        /// </summary>
        public static void Initialize()
        {
            if (initialized) { return; }
            initialized = true;
            // Any exception from Load is ignored, and the built-in rules are still added to
            // whatever list is current.
            try
            {
                Load(fileName);
            }
            catch
            {
            }
            // These six use the table mode with a table name. Four of the names are reserved in
            // the static Get, so a lookup by name bypasses those entries.
            Add("הנץ הנראה", "sunRise", "SunRise");
            Add("שקיעה הנראית", "sunSet", "SunSet");
            Add("זריחה אסטרונומית", "sunRise", "SunRise");
            Add("שקיעה אסטרונומית", "sunSet", "SunSet");
            Add("זריחה מתוקנת", "sunRise", "SunRise");
            Add("שקיעה מתוקנת", "sunSet", "SunSet");
            // Add does not resolve the names it is given; they are looked up only when Get runs.
            // The order of these calls therefore does not affect results.
            Add("עלות השחר 72 דקות", "sunRise", deltaUnits.Minutes, -72);
            Add("עלות השחר אור החיים", "זריחה אסטרונומית", deltaUnits.RelationalMinutes, -72, "זריחה אסטרונומית", "שקיעה אסטרונומית");
            Add("עלות השחר 72 דקות זמניות", "sunRise", deltaUnits.RelationalMinutes, -72, "sunRise", "sunSet");
            Add("עלות השחר 90 דקות", "sunRise", deltaUnits.Minutes, -90);
            Add("עלות השחר 19.75 מעלות", "sunRise", deltaUnits.Degrees, -19.75);
            Add("עלות השחר 16 מעלות", "sunRise", deltaUnits.Degrees, -16);
            Add("זמן תפילין", "sunRise", deltaUnits.Degrees, -11.5);
            Add("זמן תפילין 45 דקות", "sunRise", deltaUnits.Minutes, -45);
            Add("זמן תפילין אור החיים", "עלות השחר אור החיים", deltaUnits.RelationalMinutes,6,"זריחה אסטרונומית","שקיעה אסטרונומית");
            Add("צאת הכוכבים 4.9 מעלות", "sunSet", deltaUnits.Degrees, -4.725);
            Add("צאת הכוכבים 13.5 דקות", "sunSet", deltaUnits.Minutes, 13.5);
            Add("צאת הכוכבים אור החיים", "שקיעה אסטרונומית", deltaUnits.RelationalMinutes, 13.5, "זריחה אסטרונומית", "שקיעה אסטרונומית");
            Add("צאת הכוכבים 13.5 דקות זמניות", "sunSet", deltaUnits.RelationalMinutes, 13.5, "sunRise", "sunSet");
            Add("צאת הכוכבים 18 דקות", "sunSet", deltaUnits.Minutes, 18);
            Add("צאת הכוכבים 18 דקות זמניות", "sunSet", deltaUnits.RelationalMinutes, 18, "sunRise", "sunSet");
            Add("צאת הכוכבים 22.5 דקות", "sunSet", deltaUnits.Minutes, 22.5);
            // Two-time rule with bigger set to true, so it yields the later of its two named
            // times.
            Add("צאת הכוכבים הרב זלמן מלמד", "צאת הכוכבים 18 דקות", "צאת הכוכבים 18 דקות זמניות", true);
            Add("צאת הכוכבים לרבינו תם 72 דקות", "sunSet", deltaUnits.Minutes, 72);
            Add("צאת הכוכבים לרבינו תם 72 דקות זמניות", "sunSet", deltaUnits.RelationalMinutes, 72, "sunRise", "sunSet");
            Add("צאת הכוכבים לרבינו תם 90 דקות", "sunSet", deltaUnits.Minutes, 90);
            Add("צאת הכוכבים 16 מעלות", "sunSet", deltaUnits.Degrees, -16);
            Add("צאת הכוכבים רבינו תם 19.75 מעלות", "sunSet", deltaUnits.Degrees, -19.75);
            Add("צאת הכוכבים לרבינו תם אור החיים", "שקיעה אסטרונומית", deltaUnits.RelationalMinutes, 72, "זריחה אסטרונומית", "שקיעה אסטרונומית");
            // 360 of the 720 proportional minutes is half the span, which places this rule midway
            // between sunRise and sunSet.
            Add("חצות היום", "sunRise", deltaUnits.RelationalMinutes, 360, "sunRise", "sunSet");
            Add("סוף זמן קריאת שמע מגן אברהם 90 דקות במעלות", "עלות השחר 19.75 מעלות", deltaUnits.RelationalMinutes, 180, "עלות השחר 19.75 מעלות", "צאת הכוכבים רבינו תם 19.75 מעלות");
            Add("סוף זמן קריאת שמע מגן אברהם לחומרה", "עלות השחר 72 דקות", deltaUnits.RelationalMinutes, 180, "עלות השחר 72 דקות", "צאת הכוכבים 13.5 דקות");
            Add("סוף זמן קריאת שמע מגן אברהם 72 דקות", "עלות השחר 72 דקות", deltaUnits.RelationalMinutes, 180, "עלות השחר 72 דקות", "צאת הכוכבים לרבינו תם 72 דקות");
            Add("סוף זמן קריאת שמע מגן אברהם במעלות", "עלות השחר 16 מעלות", deltaUnits.RelationalMinutes, 180, "עלות השחר 16 מעלות", "צאת הכוכבים 16 מעלות");
            Add("סוף זמן קריאת שמע מגן אברהם אור החיים", "עלות השחר אור החיים", deltaUnits.RelationalMinutes, 180, "עלות השחר אור החיים", "צאת הכוכבים לרבינו תם אור החיים");
            Add("סוף זמן תפילה מגן אברהם 90 דקות במעלות", "עלות השחר 19.75 מעלות", deltaUnits.RelationalMinutes, 240, "עלות השחר 19.75 מעלות", "צאת הכוכבים רבינו תם 19.75 מעלות");
            Add("סוף זמן תפילה מגן אברהם לחומרה", "עלות השחר 72 דקות", deltaUnits.RelationalMinutes, 240, "עלות השחר 72 דקות", "צאת הכוכבים 13.5 דקות");
            Add("סוף זמן תפילה מגן אברהם 72 דקות", "עלות השחר 72 דקות", deltaUnits.RelationalMinutes, 240, "עלות השחר 72 דקות", "צאת הכוכבים לרבינו תם 72 דקות");
            Add("סוף זמן תפילה מגן אברהם במעלות", "עלות השחר 16 מעלות", deltaUnits.RelationalMinutes, 240, "עלות השחר 16 מעלות", "צאת הכוכבים 16 מעלות");
            Add("סוף זמן תפילה מגן אברהם אור החיים", "עלות השחר אור החיים", deltaUnits.RelationalMinutes, 240, "עלות השחר אור החיים", "צאת הכוכבים לרבינו תם אור החיים");
            Add("סוף זמן קריאת שמע גרא", "sunRise", deltaUnits.RelationalMinutes, 180, "sunRise", "sunSet");
            Add("סוף זמן קריאת שמע גרא אור החיים", "זריחה אסטרונומית", deltaUnits.RelationalMinutes, 180, "זריחה אסטרונומית","שקיעה אסטרונומית");
            Add("סוף זמן תפילה גרא", "sunRise", deltaUnits.RelationalMinutes, 240, "sunRise", "sunSet");
            Add("סוף זמן תפילה גרא אור החיים", "זריחה אסטרונומית", deltaUnits.RelationalMinutes, 240, "זריחה אסטרונומית","שקיעה אסטרונומית");
            Add("מנחה גדולה דקות זמניות - זריחה שקיעה", "חצות היום", deltaUnits.RelationalMinutes, 30, "sunRise", "sunSet");
            Add("מנחה גדולה דקות קבועות", "חצות היום", deltaUnits.Minutes, 30);
            Add("מנחה גדולה הרב זלמן מלמד", "מנחה גדולה דקות זמניות - זריחה שקיעה","מנחה גדולה דקות קבועות",true);
            Add("מנחה קטנה", "sunRise", deltaUnits.RelationalMinutes, 570, "sunRise", "sunSet");
            Add("פלג המנחה", "sunRise", deltaUnits.RelationalMinutes, 645, "sunRise", "sunSet");
            Add("הדלקת נרות 22 דקות", "שקיעה הנראית", deltaUnits.Minutes, -22);
            Add("הדלקת נרות 20 דקות", "שקיעה הנראית", deltaUnits.Minutes, -20);
            Add("הדלקת נרות 30 דקות", "שקיעה הנראית", deltaUnits.Minutes, -30);
            Add("הדלקת נרות 40 דקות", "שקיעה הנראית", deltaUnits.Minutes, -40);
            Add("צאת השבת 8.5 מעלות", "sunSet", deltaUnits.Degrees, -8.5);
            Add("צאת השבת 30 דקות", "sunSet", deltaUnits.Minutes, 30);
            Add("צאת השבת אור החיים", "שקיעה הנראית", deltaUnits.Minutes, 30);
            // Degrees with delta 0 passes the resolved base time and 0 to GetTimeFromElevation.
            Add("כניסת צום", "עלות השחר 90 דקות", deltaUnits.Degrees, 0);
            Add("צאת צום", "צאת הכוכבים 18 דקות", deltaUnits.Degrees, 0);
            Add("ביעור חמץ מגן אברהם במעלות","עלות השחר 16 מעלות",deltaUnits.RelationalMinutes,5*60,"עלות השחר 16 מעלות","צאת הכוכבים 16 מעלות");
        }

        /// <summary>
        /// List.Remove compares with Equals, which this class does not override, so only this exact
        /// instance is removed.
        /// </summary>
        public void Delete()
        {
            times.Remove(this);
        }

        /// <summary>
        /// Always returns true. An exception from writing the file propagates to the caller
        /// instead.
        /// </summary>
        public static bool Save()
        {
            Save(fileName);
            return true;
        }

        public static void Save(string path)
        {
            // The list is passed to Place.RemoveMultiples before it is serialized, so what is
            // written is the list as that call leaves it.
            Place.RemoveMultiples(times);
            string xml = Serializer.ToXml(times);
            System.IO.File.WriteAllText(path, xml);
        }

        /// <summary>
        /// Replaces the static list with the deserialized one, so rules added earlier and not in
        /// the file are dropped. It then makes sure the reserved static-sunrise name has an entry,
        /// with an empty base and table. The static Get answers that name directly.
        /// </summary>
        public static void Load(string path)
        {
            string text = System.IO.File.ReadAllText(path);
            times = (List<OneTime>)Serializer.Create(typeof(List<OneTime>), text);
            OneTime ot = times.Find(delegate(OneTime x) { return x.Name == "הנץ הקבוע"; });

            if (ot == null)
            {
                times.Add(new OneTime("הנץ הקבוע", "", ""));
            }
            Place.RemoveMultiples(times);
        }
    }
}
