/*
 * Holds per-eda settings: the pieces used to word the Omer count, the parasha and haftara name
 * lists, the Levana start and end methods, and the span for saying Ledavid. A static list Edot
 * holds one entry per eda, indexed by the integer value of JeweishDay.Edot. Initialize loads the
 * list from omer.xml, or rebuilds it from built-in defaults if loading or any later setup step
 * throws. The static accessors set up the list when needed and then read or write one eda's entry.
 * SetByEda writes back to the file at once, and OmerDescription builds the count sentence from the
 * instance's templates, number words and ordering flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace JewishTimes
{
    /// <summary>
    /// Each instance is one eda's settings, with public properties so that Serializer.ToXml and
    /// Serializer.Create can write and read the whole list.
    /// </summary>
    [Serializable]
    public class EdaDetails
    {
        const string fileName = "omer.xml";

        /// <summary>
        /// Every lookup uses (int)eda as the index, so entry i must belong to the eda whose enum
        /// value is i.
        /// </summary>
        static List<EdaDetails> Edot { get; set; }
        public string inOmer { get; set; }
        public string prefix { get; set; }
        public string oneDay { get; set; }
        /// <summary>
        /// lessThanTen, moreThanTen and manyWeeks are format strings whose {0} slot is filled with
        /// a number word.
        /// </summary>
        public string lessThanTen { get; set; }
        public string moreThanTen { get; set; }
        public string two { get; set; }
        public string oneWeek { get; set; }
        public string manyWeeks { get; set; }
        /// <summary>
        /// When true, the tens word comes before the units word for counts from 21 up; when false,
        /// the units word comes first.
        /// </summary>
        public bool tensBefore { get; set; }
        /// <summary>
        /// When true, inOmer is placed after the weeks phrase; when false, it follows the day count
        /// directly.
        /// </summary>
        public bool weeksBefore { get; set; }
        /// <summary>
        /// Words for 1 to 19 at index n-1; they also serve for the week count and the leftover
        /// days.
        /// </summary>
        public string[] numbers { get; set; }
        /// <summary>
        /// Words for 20, 30 and 40 at index count/10 - 2, which together with numbers covers counts
        /// up to 49.
        /// </summary>
        public string[] tens { get; set; }
        /// <summary>
        /// Two-slot format that joins the tens word and the units word in the order set by
        /// tensBefore.
        /// </summary>
        public string ve { get; set; }
        public string[] Parashot { get; set; }
        public string[] ParashotPlus { get; set; } // parashat hashavua of tashlumim
        public string[] Haftarot { get; set; }
        public string[] HaftarotPlus { get; set; } // haftarat hashavua of tashlumim
        public JeweishDay.LevanaStartMethods LevanaStartMethod { get; set; }
        public JeweishDay.LevenaEndMethods LevanaEndMethod { get; set; }
        public RoshHodeshElul StartLedavid { get; set; }
        public HoshanaRaba EndLedavid { get; set; }

        // rosh hodesh elul
        public enum RoshHodeshElul
        {
            Nothing = 0,
            LamedAv,
            AlefElul,
        };

        // hoshana raba, shmini atzeret, simhat tora
        public enum HoshanaRaba
        {
            Nothing = 0,
            HoshanaRaba,
            ShminiAtzeret,
            SimhatTora,
        }

        /// <summary>
        /// Sets LevanaStartMethod for every entry from a fixed mapping by eda, overwriting any
        /// value loaded from file, and throws for an index with no case. LevanaEndMethod is not
        /// touched here.
        /// </summary>
        private static void InitializeLevana()
        {
            for (int i = 0; i < Edot.Count; i++)
            {
                switch ((JeweishDay.Edot)i)
                {
                    case JeweishDay.Edot.Askenazi:
                        Edot[i].LevanaStartMethod = JeweishDay.LevanaStartMethods.MotzaeiShabat;
                        break;
                    case JeweishDay.Edot.Sfarad:
                    case JeweishDay.Edot.Sfaradi:
                    case JeweishDay.Edot.Tunisai:
                    case JeweishDay.Edot.TemaniShami:
                    case JeweishDay.Edot.TemaniSharabi:
                        Edot[i].LevanaStartMethod = JeweishDay.LevanaStartMethods.PartialSevenDays;
                        break;
                    case JeweishDay.Edot.Habad:
                        Edot[i].LevanaStartMethod = JeweishDay.LevanaStartMethods.WholeSevenDays;
                        break;
                    case JeweishDay.Edot.TemaniBaladi:
                        Edot[i].LevanaStartMethod = JeweishDay.LevanaStartMethods.Visible;
                        break;
                    default:
                        throw new Exception("Unknown eda: " + (JeweishDay.Edot)i);
                }
            }
        }

        /// <summary>
        /// The file is loaded only when the list is null or empty. Missing parasha and haftara
        /// lists and Ledavid defaults are then filled in. Any exception in the try block, such as a
        /// missing or unreadable file, discards whatever was loaded and rebuilds every entry from
        /// defaults.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                if (Edot == null || Edot.Count == 0)
                {
                    Load(fileName);
                }

                // Only the first entry is checked. If it lacks either list, the lists of every
                // entry are regenerated through ParashatHashavua.InitializeHaftarot.
                if (Edot[0].Haftarot == null || Edot[0].Haftarot.Length == 0 ||
                    Edot[0].Parashot == null || Edot[0].Parashot.Length == 0)
                {
                    for (int i = 0; i < Edot.Count; i++)
                    {
                        ParashatHashavua.InitializeHaftarot(Edot[i], (JeweishDay.Edot)i);
                    }
                }

                // A Nothing start for Askenazi marks a file without Ledavid settings. Askenazi,
                // Habad and Sfarad then get LamedAv through HoshanaRaba, and the other edot keep
                // their loaded values.
                if (Edot[(int)JeweishDay.Edot.Askenazi].StartLedavid == RoshHodeshElul.Nothing)
                {
                    Edot[(int)JeweishDay.Edot.Askenazi].StartLedavid = Edot[(int)JeweishDay.Edot.Habad].StartLedavid =
                        Edot[(int)JeweishDay.Edot.Sfarad].StartLedavid = RoshHodeshElul.LamedAv;
                    Edot[(int)JeweishDay.Edot.Askenazi].EndLedavid = Edot[(int)JeweishDay.Edot.Habad].EndLedavid =
                        Edot[(int)JeweishDay.Edot.Sfarad].EndLedavid = HoshanaRaba.HoshanaRaba;
                }
            }
            catch
            {
                Edot = new List<EdaDetails>();

                // Enum.GetValues returns values in ascending order, so entries are added by enum
                // value and list index matches the value as long as the values run 0, 1, 2 without
                // gaps.
                foreach (JeweishDay.Edot item in Enum.GetValues(typeof(JeweishDay.Edot)))
                {
                    EdaDetails ed;
                    switch (item)
                    {
                        case JeweishDay.Edot.Sfaradi:
                        case JeweishDay.Edot.Askenazi:
                        case JeweishDay.Edot.Sfarad:
                        case JeweishDay.Edot.Tunisai:
                        case JeweishDay.Edot.Habad:
                        case JeweishDay.Edot.TemaniSharabi:
                            ed = new EdaDetails();
                            ed.inOmer = "לעומר";
                            ed.prefix = "היום";
                            ed.oneDay = "יום אחד";
                            ed.lessThanTen = "{0} ימים";
                            ed.moreThanTen = "{0} יום";
                            ed.two = "שנים";
                            ed.oneWeek = "שהם שבוע אחד";
                            ed.manyWeeks = "שהם {0} שבועות";
                            ed.numbers = new string[] { "אחד", "שני", "שלושה", "ארבעה", "חמישה", "שישה", "שבעה", "שמונה", "תשעה", "עשרה", "אחד עשר", "שנים עשר", "שלושה עשר", "ארבעה עשר", "חמישה עשר", "שישה עשר", "שבעה עשר", "שמונה עשר", "תשעה עשר" };
                            ed.tens = new string[] { "עשרים", "שלושים", "ארבעים" };
                            ed.tensBefore = false;
                            ed.ve = "{0} ו{1}";
                            // Within this group, Askenazi differs only in its inOmer word.
                            if (item == JeweishDay.Edot.Askenazi)
                            {
                                ed.inOmer = "בעומר";
                            }
                            // Of this group, only Askenazi, Habad and Sfarad place inOmer after
                            // the weeks phrase.
                            ed.weeksBefore = item == JeweishDay.Edot.Askenazi || item == JeweishDay.Edot.Habad || item == JeweishDay.Edot.Sfarad;
                            break;
                        case JeweishDay.Edot.TemaniBaladi:
                        case JeweishDay.Edot.TemaniShami:
                            ed = new EdaDetails();
                            ed.inOmer = "בעומרא";
                            ed.prefix = "האידאנא";
                            ed.oneDay = "חד יומא";
                            ed.lessThanTen = "{0} יומין";
                            ed.moreThanTen = "{0} יומין";
                            ed.two = "תרי";
                            ed.oneWeek = "דאינון חד שבועא";
                            ed.manyWeeks = "דאינון {0} שבועי";
                            ed.numbers = new string[] { "חד", "תרין", "תלתא", "ארבעא", "חמשא", "שתא", "שבעא", "תמניא", "תישעא", "עשרא", "חד עשר", "תרי עשר", "תלת עשר", "ארבעת עשר", "חמשת עשר", "שתת עשר", "שבעת עשר", "תמנת עשר", "תשעת עשר" };
                            ed.tens = new string[] { "עשרין", "תלתין", "ארבעין" };
                            // These two edot put the tens word before the units word. weeksBefore
                            // stays false, so inOmer follows the day count.
                            ed.tensBefore = true;
                            ed.ve = "{0} ו{1}";
                            break;
                        default:
                            throw new Exception("Undefined eda: " + item);
                    }

                    // Parasha and haftara lists are filled for each default entry before it is
                    // added.
                    ParashatHashavua.InitializeHaftarot(ed, item);

                    Edot.Add(ed);
                }

                // On this path StartLedavid and EndLedavid keep their default of Nothing.
                InitializeLevana();
            }
        }

        /// <summary>
        /// Initializes only when the list is null, then passes the call to the eda's own instance.
        /// </summary>
        public static string OmerDescription(JeweishDay.Edot eda, int omer)
        {
            if (Edot == null)
            {
                Initialize();
            }

            return Edot[(int)eda].OmerDescription(omer);
        }
        /// <summary>
        /// Builds the sentence for day omer, from 0 to 49. A count of 0 gives an empty string and 1
        /// uses oneDay alone. Otherwise the result is the day count, then the weeks-and-days
        /// phrase, with inOmer placed before or after it by weeksBefore. Example for 23: weeks is 3
        /// and days is 2. Remainder 3 gives numbers[2] and tens[0] gives twenty, joined by ve and
        /// put into moreThanTen. Then comes manyWeeks with numbers[2], and " ו" plus lessThanTen
        /// with numbers[1].
        /// </summary>
        private string OmerDescription(int omer)
        {
            if (omer == 0)
            {
                return string.Empty;
            }
            else if (omer == 1)
            {
                return string.Format("{0} {1} {2}",prefix,oneDay,inOmer);
            }

            int weeks = omer / 7;
            int days = omer % 7;

            StringBuilder description = new StringBuilder();
            description.Append(prefix + " ");
            // Counts 2 to 10 use lessThanTen and counts 11 to 19 use moreThanTen, both with
            // numbers[omer-1].
            if (omer <= 10)
            {
                description.AppendFormat(lessThanTen, numbers[omer - 1]);
            }
            else if (omer < 20)
            {
                description.AppendFormat(moreThanTen, numbers[omer - 1]);
            }
            else
            {
                int remainder = omer % 10;
                string ten = tens[omer / 10 - 2];
                // A remainder of 2 uses the two word instead of numbers[1]. A remainder of 0 (20,
                // 30, 40) uses the tens word alone and skips ve.
                string val = remainder == 2 ? two : (remainder == 0) ? ten : numbers[remainder - 1];
                val = remainder == 0 ? ten : tensBefore ? string.Format(ve, ten, val) : string.Format(ve, val, ten);

                description.AppendFormat(moreThanTen, val);
            }

            if (!weeksBefore)
            {
                description.Append(" " + inOmer);
            }

            if (weeks > 0)
            {
                description.Append(" ");
                if (weeks == 1)
                {
                    description.Append(oneWeek + " ");
                }
                else
                {
                    description.AppendFormat(manyWeeks + " ", numbers[weeks - 1]);
                }

                // Zero leftover days add nothing. One day uses oneDay, and more use lessThanTen
                // with numbers[days-1].
                if (days == 1)
                {
                    description.Append(" ו" + oneDay + " ");
                }
                if (days > 1)
                {
                    description.AppendFormat(" ו"+ lessThanTen + " ", numbers[days - 1]);
                }
            }

            if (weeksBefore)
            {
                description.Append(" " + inOmer);
            }

            // Adjacent appends can leave double spaces, for example oneWeek's trailing space
            // followed by " ו". One pass turns each double space into a single one, and the ends
            // are trimmed.
            return description.ToString().Replace("  "," ").Trim();
        }

        /// <summary>
        /// Returns null only when the entry itself is null, and fills that eda's lists on first
        /// access if they are empty. The shared instance is returned, so a caller's changes affect
        /// later lookups and the next Save.
        /// </summary>
        public static EdaDetails Get(JeweishDay.Edot eda)
        {
            if (Edot == null)
            {
                Initialize();
            }

            if (Edot[(int)eda] == null)
            {
                return null;
            }

            if (Edot[(int)eda].Haftarot == null || Edot[(int)eda].Haftarot.Length == 0
                || Edot[(int)eda].Parashot == null || Edot[(int)eda].Parashot.Length == 0)
            {
                ParashatHashavua.InitializeHaftarot(Edot[(int)eda], eda);
            }

            return Edot[(int)eda];
        }

        /// <summary>
        /// Always returns true; a failed write surfaces as an exception from File.WriteAllText.
        /// </summary>
        public static bool Save()
        {
            Save(fileName);

            return true;
        }

        public static void Save(string path)
        {
            string s = Serializer.ToXml(Edot);

            System.IO.File.WriteAllText(path, s);
        }

        /// <summary>
        /// Replaces the whole list. If the file is missing the exception reaches the caller, and
        /// Initialize catches it.
        /// </summary>
        public static void Load(string path)
        {
            string s = System.IO.File.ReadAllText(path);

            Edot = (List<EdaDetails>)Serializer.Create(typeof(List<EdaDetails>), s);
        }

        #region get and settesrs for Haftarot and parashot for edot

        public static string[] GetHaftarotByEda(JeweishDay.Edot eda)
        {
            Initialize();
            return Edot[(int)eda].Haftarot;
        }

        /// <summary>
        /// Reads the list without calling Initialize, so Edot must already be loaded.
        /// </summary>
        public static string[] GetHaftarotPlusByEda(JeweishDay.Edot eda)
        {
            return Edot[(int)eda].HaftarotPlus;
        }

        public static string[] GetParashotByEda(JeweishDay.Edot eda)
        {
            Initialize();
            return Edot[(int)eda].Parashot;
        }

        public static string[] GetParashotPLusByEda(JeweishDay.Edot eda)
        {
            Initialize();
            return Edot[(int)eda].ParashotPlus;
        }

        /// <summary>
        /// The last two integers are cast straight to the enums: for example, 1 becomes LamedAv for
        /// the start and 2 becomes ShminiAtzeret for the end. The result is saved to omer.xml at
        /// once; nothing happens when the entry is null.
        /// </summary>
        public static void SetByEda(string[] haftarot, string[] haftarotPlus, string[] parashot, string[] parashotPlus, JeweishDay.Edot eda, int startDavid, int endDavid)
        {
            var ed = Edot[(int)eda];
            if (ed != null)
            {
                ed.Haftarot = haftarot;
                ed.HaftarotPlus = haftarotPlus;
                ed.Parashot = parashot;
                ed.ParashotPlus = parashotPlus;
                ed.StartLedavid = (RoshHodeshElul)startDavid;
                ed.EndLedavid = (HoshanaRaba)endDavid;
                Save();
            }
        }
        #endregion

        #region get and set for levana end and start

        public static JeweishDay.LevanaStartMethods GetLevanaStart(JeweishDay.Edot eda)
        {
            // The fixed mapping is applied again on every call, so the result never depends on a
            // loaded value. The list must already be loaded.
            InitializeLevana();
            return Edot[(int)eda].LevanaStartMethod;
        }

        public static JeweishDay.LevenaEndMethods GetLevanaEnd(JeweishDay.Edot eda)
        {
            // InitializeLevana does not set LevanaEndMethod, so this returns the loaded value or
            // the enum's default.
            InitializeLevana();
            return Edot[(int)eda].LevanaEndMethod;
        }

        #endregion
    }
}
