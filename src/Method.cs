/*
 * Defines named calculation methods, each giving the name of the rule used for every Properties
 * value. All methods live in the shared static list methods, which is stored in AllMethod.xml.
 * Initialize loads the list once, and falls back to four built-in methods when loading throws and
 * the list is empty. The names array is indexed by Properties value. Before any read or write, the
 * indexer pads arrays read from older files and fills the later properties from related ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;

namespace JewishTimes
{
    [Serializable]
    public class Method : ICloneable
    {
        const string fileName = "AllMethod.xml";

        /// <summary>
        /// Shared by all callers. Load replaces the list object, so a reference taken before a load
        /// does not see the new contents.
        /// </summary>
        public static List<Method> methods = new List<Method>();

        /// <summary>
        /// Set before loading is attempted, so a failed load is not retried during the same run.
        /// </summary>
        private static bool initialized = false;

        public override string ToString()
        {
            return MethodName;
        }
        
        public string MethodName { get; set; }
        
        #region names handling

        /// <summary>
        /// Sized to the number of Properties values; each slot holds the rule name for that
        /// property.
        /// </summary>
        private string[] names = new string[Enum.GetNames(typeof(Properties)).Length];
        
        public List<string> Names
        {
            // Returns a copy, so changes to the returned list do not reach names.
            get
            {
                return names.ToList();
            }
        }

        /// <summary>
        /// Exposes the raw array for serialization. Setting it can install a shorter array from an
        /// older file, which is padded on the next indexer access.
        /// </summary>
        public string[] NamesForSerialize
        {
            get { return names; }
            set { names = value; }
        }

        /// <summary>
        /// Runs only when names is shorter than Properties. It pads with empty strings and then
        /// fills the later properties from related ones, as the full constructor does: fast and 9
        /// Av ends from ZetHakochavim, Kipur start and end from HadlakatNerot and MozaeiShabat, and
        /// so on. Slots already filled by the older file keep their values. After one pass the
        /// array has full length, so later calls do nothing.
        /// </summary>
        private void BackwardCompatibility(int index)
        {
            int len = Enum.GetNames(typeof(Properties)).Length;
            if (names.Length < len)
            {
                List<string> temp = new List<string>();
                temp.AddRange(names);

                while (temp.Count < len)
                {
                    temp.Add(string.Empty);
                }

                names = temp.ToArray();
                // The nested indexer calls come back into this method but find the array already
                // full, so they return at once.
                if (this[Properties.End9Av] == string.Empty)
                {
                    this[Properties.End9Av] = this[Properties.ZetHakochavim];
                }
                if (this[Properties.EndFast] == string.Empty)
                {
                    this[Properties.EndFast] = this[Properties.ZetHakochavim];
                }
                if (this[Properties.EndHametz] == string.Empty)
                {
                    this[Properties.EndHametz] = "ביעור חמץ מגן אברהם במעלות";
                }
                if (this[Properties.EndHametzEating] == string.Empty)
                {
                    this[Properties.EndHametzEating] = this[Properties.SofZmanTfilaMagen];
                }
                if (this[Properties.EndKipur] == string.Empty)
                {
                    this[Properties.EndKipur] = this[Properties.MozaeiShabat];
                }
                if (this[Properties.Start9Av] == string.Empty)
                {
                    this[Properties.Start9Av] = this[Properties.SunSet];
                }
                if (string.IsNullOrEmpty(this[Properties.StartFast]))
                {
                    this[Properties.StartFast] = this[Properties.AlotHashahar];
                }
                if (this[Properties.StartKipur] == string.Empty)
                {
                    this[Properties.StartKipur] = this[Properties.HadlakatNerot];
                }
            }
        }
        /// <summary>
        /// Every get and set first passes through BackwardCompatibility, so reads and writes work
        /// on arrays of any older length.
        /// </summary>
        public string this[Properties index]
        {
            get
            {
                BackwardCompatibility((int)index);
                return names[(int)index];
            }
            set
            {
                BackwardCompatibility((int)index);
                names[(int)index] = value;
            }
        }

        #endregion

        /// <summary>
        /// Only the two sun slots get names; MethodName and the other slots stay null.
        /// </summary>
        public Method()
        {
            this[Properties.SunRise] = "sunRise";
            this[Properties.SunSet] = "sunSet";
        }

        /// <summary>
        /// Properties after MinhaKtana are not parameters. They are filled from the given names in
        /// the same way BackwardCompatibility fills them.
        /// </summary>
        public Method(string name, string SunRise, string SunSet, string AlotHashahar, string ZmanTfilin, string SofZmanKriatShmaMagen,
            string SofZmanKriatShmaGra, string SofZmanTfilaMagen, string SofZmanTfilaGra, string MidDay, string MinhaGdola, 
            string PlagHaminha, string ZetHakochavim, string RabenuTam, string HadlakatNerot, string MozaeiShabat, string MinhaKtana)
        {
            MethodName = name;
            this[Properties.SunRise] = SunRise; 
            this[Properties.SunSet] = SunSet;
            this[Properties.AlotHashahar] = AlotHashahar;
            this[Properties.ZmanTfilin] = ZmanTfilin;
            this[Properties.SofZmanKriatShmaMagen] = SofZmanKriatShmaMagen;
            this[Properties.SofZmanKriatShmaGra] = SofZmanKriatShmaGra;
            this[Properties.SofZmanTfilaMagen] = SofZmanTfilaMagen;
            this[Properties.SofZmanTfilaGra] = SofZmanTfilaGra;
            this[Properties.MidDay] = MidDay;
            this[Properties.MinhaGdola] = MinhaGdola;
            this[Properties.PlagHaminha] = PlagHaminha;
            this[Properties.ZetHakochavim] = ZetHakochavim;
            this[Properties.RabenuTam] = RabenuTam;
            this[Properties.HadlakatNerot] = HadlakatNerot;
            this[Properties.MozaeiShabat] = MozaeiShabat;
            this[Properties.MinhaKtana] = MinhaKtana;
            this[Properties.End9Av] = ZetHakochavim;
            this[Properties.EndFast] = ZetHakochavim;
            this[Properties.EndHametz] = "ביעור חמץ מגן אברהם במעלות";
            this[Properties.EndHametzEating] = SofZmanTfilaMagen;
            this[Properties.EndKipur] = MozaeiShabat;
            this[Properties.Start9Av] = SunSet;
            this[Properties.StartFast] = AlotHashahar;
            this[Properties.StartKipur] = HadlakatNerot; 
        }

        public enum Properties
        {
            SunRise = 0,
            SunSet,
            AlotHashahar,
            ZmanTfilin,
            SofZmanKriatShmaMagen,
            SofZmanKriatShmaGra,
            SofZmanTfilaMagen,
            SofZmanTfilaGra,
            MidDay,
            MinhaGdola,
            PlagHaminha,
            ZetHakochavim,
            RabenuTam,
            HadlakatNerot,
            MozaeiShabat,
            MinhaKtana,
            StartFast,
            EndFast,
            Start9Av,
            End9Av,
            StartKipur,
            EndKipur,
            EndHametzEating,
            EndHametz
        };

        /// <summary>
        /// Removes this instance from the shared list with List.Remove; the change is stored only
        /// by a later Save.
        /// </summary>
        public void Delete()
        {
            methods.Remove(this);
        }

        public static void Initialize()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;

            try
            {
                Load(fileName);
            }
            catch
            {
                // If the list already has entries, for example ones added before Initialize ran,
                // the defaults are not added.
                if (methods.Count > 0) { return;}

                methods.Add(new Method("חזון שמים", "sunRise", "sunSet", "עלות השחר 16 מעלות", "זמן תפילין", "סוף זמן קריאת שמע מגן אברהם 90 דקות במעלות", "סוף זמן קריאת שמע גרא",
                                       "סוף זמן תפילה מגן אברהם 90 דקות במעלות", "סוף זמן תפילה גרא", "חצות היום", "מנחה גדולה דקות קבועות", "פלג המנחה", "צאת הכוכבים 4.9 מעלות",
                                       "צאת הכוכבים לרבינו תם 72 דקות", "הדלקת נרות 30 דקות", "צאת השבת 8.5 מעלות", "מנחה קטנה"));

                methods.Add(new Method("הרב איתן ציקוני", "sunRise", "sunSet", "עלות השחר 16 מעלות", "זמן תפילין", "סוף זמן קריאת שמע מגן אברהם במעלות", 
                                        "סוף זמן קריאת שמע גרא","סוף זמן תפילה מגן אברהם במעלות", "סוף זמן תפילה גרא", "חצות היום", "מנחה גדולה דקות קבועות", 
                                         "פלג המנחה", "צאת הכוכבים 13.5 דקות", "צאת הכוכבים 16 מעלות", "הדלקת נרות 30 דקות",  "צאת השבת 8.5 מעלות", "מנחה קטנה"));

                methods.Add(new Method("הרב זלמן מלמד", "sunRise", "sunSet", "עלות השחר 72 דקות", "זמן תפילין 45 דקות", "סוף זמן קריאת שמע מגן אברהם 72 דקות",
                                        "סוף זמן קריאת שמע גרא", "סוף זמן תפילה מגן אברהם 72 דקות", "סוף זמן תפילה גרא", "חצות היום",
                                        "מנחה גדולה הרב זלמן מלמד", "פלג המנחה", "צאת הכוכבים הרב זלמן מלמד", "צאת הכוכבים לרבינו תם 72 דקות", "הדלקת נרות 30 דקות", "צאת השבת 8.5 מעלות", "מנחה קטנה"));

                methods.Add(new Method("אור החיים", "sunRise", "sunSet", "עלות השחר 72 דקות זמניות", "זמן תפילין אור החיים", "סוף זמן קריאת שמע מגן אברהם אור החיים",
                                        "סוף זמן קריאת שמע גרא", "סוף זמן תפילה מגן אברהם אור החיים", "סוף זמן תפילה גרא", "חצות היום",
                                        "מנחה גדולה דקות קבועות", "פלג המנחה", "צאת הכוכבים 13.5 דקות זמניות", "צאת הכוכבים לרבינו תם 72 דקות זמניות", "הדלקת נרות 20 דקות", "צאת השבת 30 דקות", "מנחה קטנה"));
            }
        }

        public static bool Save()
        {
            Save(fileName);

            return true;
        }

        public static void Save(string path)
        {
            // The list is passed through Place.RemoveMultiples before it is written.
            Place.RemoveMultiples<Method>(methods);

            string s = Serializer.ToXml(methods);

            File.WriteAllText(path, s);
        }

        public static void Load(string path)
        {
            string s = File.ReadAllText(path);

            methods = (List<Method>)Serializer.Create(typeof(List<Method>), s);

            Place.RemoveMultiples<Method>(methods);
        }

        /// <summary>
        /// Copies the names array into a separate array, so edits to the copy's names leave this
        /// instance alone. MethodName is not copied.
        /// </summary>
        public object Clone()
        {
            return new Method()
            {
                NamesForSerialize = (string[])this.NamesForSerialize.Clone()
            };
        }
    }
}
