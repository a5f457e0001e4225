/*
 * Keeps one shared static list of places, each holding coordinates, a time zone, a community (Eda)
 * and optional per-year sunrise tables, and loads that list from or saves it to an XML file.
 * Initialize runs once: it sets up OneTime and Method, then loads AllPlace.xml, or seeds a
 * built-in list of Israeli towns if that file does not exist. Save and Load both run
 * RemoveMultiples, which sorts the list by Name and drops any later entry with the same name, so
 * Name works as the key. IDs come from CreateID, which numbers Israeli places upward from 1 and
 * other countries upward from 1000. ImportStaticSunrise fills four sunrise tables, chosen by year
 * modulo 4, from the first table of a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using System.Linq;

namespace JewishTimes
{
    [Serializable]
    public class Place : ICloneable
    {
        /// <summary>
        /// A system time zone id, used by GetTimeZone when TimeZoneName is empty.
        /// </summary>
        public const string DEFAULT_TIME_ZONE = "Israel Standard Time";
        /// <summary>
        /// Clone starts from this constructor. Country and TimeZoneName are left null here, and the
        /// ID stays 0.
        /// </summary>
        public Place()
        {
            Name = "";
            // Every component of the default coordinates is zero.
            Lon = new LongitudeCoords(0, 0, 0, LongitudeCoords.Direction.East);
            Lat = new LatitudeCoords(0, 0, 0, LatitudeCoords.Direction.North);
            // This is only a starting value: each call to GetTimeZone overwrites TimeZone with the
            // resolved zone's standard offset.
            TimeZone = 2;
            // ShitaHaftara has no field of its own, so this line actually sets Eda to Askenazi
            // through the setter.
            ShitaHaftara = ParashatHashavua.HaftaraMethods.Ashkenazi;
            Method = "";
            Israel = true;
            Mukaf = false;
            Hadlakatnerot = 0;
            NetzOffset = 0;
        }

        /// <summary>
        /// Add builds places through this constructor. The haftara int is cast to the enum without
        /// a range check, so a value that matches no HaftaraMethods case reaches the setter's
        /// default and stores Eda as Sfaradi.
        /// </summary>
        public Place(string namePlace, LongitudeCoords lonPlace, LatitudeCoords latPlace, double timeZonePlace, int shitaHaftaraPlace, string shitotPlace, bool israelPlace, bool mukafPlace, int hadlakatnerotPlace)
        {
            Name = namePlace;
            Lon = lonPlace;
            Lat = latPlace;
            TimeZone = timeZonePlace;
            ShitaHaftara = (ParashatHashavua.HaftaraMethods)shitaHaftaraPlace;
            Method = shitotPlace;
            Israel = israelPlace;
            Mukaf = mukafPlace;
            Hadlakatnerot = hadlakatnerotPlace;
            NetzOffset = 0;
            // This constructor always sets Country to Israel, so every place created through Add
            // counts as Israeli in CreateID and PlacesByCountry.
            Country = "ישראל";
        }

        /// <summary>
        /// Note that latitude comes before longitude here, unlike the other constructor. Name,
        /// Country, Eda, TimeZoneName and ID stay at their type defaults.
        /// </summary>
        public Place(LatitudeCoords lat, LongitudeCoords lon, string shitot, double timeZone)
        {
            Lon = lon;
            Lat = lat;
            TimeZone = timeZone;
            Method = shitot;
            NetzOffset = 0;
        }
         
        /// <summary>
        /// RemoveMultiples sorts and compares places by this string, so two places with equal names
        /// count as duplicates.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Load replaces this list with a new instance rather than refilling it, so any reference
        /// to the old list kept elsewhere stops seeing changes.
        /// </summary>
        public static List<Place> places = new List<Place>();

        /// <summary>
        /// No ID is assigned here. The new place keeps ID 0 until CreateID is called on it.
        /// </summary>
        public static void Add(string namePlace, LongitudeCoords lonPlace, LatitudeCoords latPlace, double timeZonePlace, int shitaHaftaraPlace, string shitotPlace, bool israelPlace, bool mukafPlace, int hadlakatnerotPlace)
        {
            places.Add(new Place(namePlace, lonPlace, latPlace, timeZonePlace, shitaHaftaraPlace, shitotPlace, israelPlace, mukafPlace, hadlakatnerotPlace));
        }

        /// <summary>
        /// Place does not override Equals, so this matches by reference. It removes only the first
        /// occurrence of this exact object.
        /// </summary>
        public void Delete()
        {
            places.Remove(this);
        }

        /// <summary>
        /// Sorting by ToString puts equal names next to each other, so a single pass that remembers
        /// the last kept name is enough. For example, B, A, B sorts to A, B, B; the A and the first
        /// B are kept, and the second B is removed. List.Sort is not stable, so it is not defined
        /// which of several equal entries survives.
        /// </summary>
        public static void RemoveMultiples<T>(List<T> list)
        {

            list.Sort(delegate(T a, T b) { return a.ToString().CompareTo(b.ToString()); });

            string lastPlace = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                // After a removal the next element moves into slot i, so the loop keeps testing
                // that same slot instead of advancing.
                while (i < list.Count && list[i].ToString() == lastPlace)
                    list.RemoveAt(i);
                // This check is needed because the removals may have emptied the rest of the list,
                // leaving i equal to Count.
                if (i < list.Count)
                    lastPlace = list[i].ToString();           
            }
        }
        /// <summary>
        /// The haftara custom is not stored; it is derived from Eda. Setting it maps back to one
        /// community, so Sfarad and TemaniSharabi never come back out of the setter.
        /// </summary>
        public ParashatHashavua.HaftaraMethods ShitaHaftara { 
            // Any Eda value not listed below falls to the default case and reads back as Sfaradi.
            get{
                switch (Eda)
                {
                    case JeweishDay.Edot.TemaniShami:
                    case JeweishDay.Edot.TemaniSharabi:
                        return ParashatHashavua.HaftaraMethods.TemaniShami;
                    case JeweishDay.Edot.Sfaradi:
                        return ParashatHashavua.HaftaraMethods.Sfaradi;
                    case JeweishDay.Edot.Askenazi:
                    case JeweishDay.Edot.Sfarad:
                        return ParashatHashavua.HaftaraMethods.Ashkenazi;
                    case JeweishDay.Edot.TemaniBaladi:
                        return ParashatHashavua.HaftaraMethods.TemaniBaladi;
                    case JeweishDay.Edot.Tunisai:
                        return ParashatHashavua.HaftaraMethods.Tunisai;
                    case JeweishDay.Edot.Habad:
                        return ParashatHashavua.HaftaraMethods.Habad;
                     default:
                        return ParashatHashavua.HaftaraMethods.Sfaradi;
                } 
            }
            // A value with no case here sets Eda to Sfaradi, which then reads back as Sfaradi.
            set {
                switch (value)
                {
                    case ParashatHashavua.HaftaraMethods.Ashkenazi:
                        Eda = JeweishDay.Edot.Askenazi;
                        break;
                    case ParashatHashavua.HaftaraMethods.Sfaradi:
                        Eda = JeweishDay.Edot.Sfaradi;
                        break;
                    case ParashatHashavua.HaftaraMethods.TemaniBaladi:
                        Eda = JeweishDay.Edot.TemaniBaladi;
                        break;
                    case ParashatHashavua.HaftaraMethods.Tunisai:
                        Eda = JeweishDay.Edot.Tunisai;
                        break;
                    case ParashatHashavua.HaftaraMethods.Habad:
                        Eda = JeweishDay.Edot.Habad;
                        break;
                    case ParashatHashavua.HaftaraMethods.TemaniShami:
                        Eda = JeweishDay.Edot.TemaniShami;
                        break;
                    default:
                        Eda = JeweishDay.Edot.Sfaradi;
                        break;

                } 
            }
        }

        /// <summary>
        /// A relative path, so it is resolved against the process's current directory and not the
        /// executable's folder.
        /// </summary>
        const string fileName = "AllPlace.xml";

        /// <summary>
        /// Deduplication and the Country fill change the live list in place before it is written,
        /// so the save has visible side effects on Place.places.
        /// </summary>
        public static void Save(string path)
        {
            JewishTimes.Place.RemoveMultiples(JewishTimes.Place.places);

            foreach (Place p in Place.places)
            {
                if (string.IsNullOrEmpty(p.Country))
                    p.Country = "ישראל";
            }

            // File.WriteAllText replaces any existing file of that name completely.
            string lines = Serializer.ToXml(Place.places);
            File.WriteAllText(path, lines);
        }

        /// <summary>
        /// This overload returns true whenever it returns at all; any I/O or serialization error is
        /// thrown to the caller.
        /// </summary>
        public static bool Save()
        {
            Save(fileName);
            return true;
        }

       /// <summary>
       /// Load does not fill empty Country values the way Save does, so places read from the file
       /// can keep a null Country until the next save.
       /// </summary>
       public static void Load(string path)
        {
            OneTime.Initialize();

            string xml = File.ReadAllText(path);

            Place.places = (List<Place>)Serializer.Create(typeof(List<Place>), xml);

            RemoveMultiples(Place.places);
        }

       /// <summary>
       /// The flag is set before the load runs. If Load throws, later calls to Initialize return at
       /// once and do not retry.
       /// </summary>
       static bool initialized = false;

       /// <summary>
       /// OneTime and Method are initialized before the places are loaded, and Load calls
       /// OneTime.Initialize again itself.
       /// </summary>
       public static void Initialize()
       {
           if (initialized)
               return;

           initialized = true;
           OneTime.Initialize();
           JewishTimes.Method.Initialize();

           try
           {
               // A missing file falls back to the built-in Israeli towns. These are added to
               // whatever the list already holds and are not saved here. A file that cannot be
               // read or parsed is not replaced: its error goes to the caller.
               Load(fileName);
           }
           catch (FileNotFoundException)
           {
               // Every built-in town uses this method string, time zone 2, haftara value 0 and
               // Israel true. Apart from name and coordinates, only the Mukaf flag and the final
               // argument change from town to town.
               string shitot = "חזון שמים";
               Add("אור יהודה", new LongitudeCoords(34, 51, 36, LongitudeCoords.Direction.East), new LatitudeCoords(32, 1, 41, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("אילת", new LongitudeCoords(34, 56, 49, LongitudeCoords.Direction.East), new LatitudeCoords(29, 33, 27, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("אלעד", new LongitudeCoords(34, 57, 17, LongitudeCoords.Direction.East), new LatitudeCoords(32, 3, 9, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("אשדוד", new LongitudeCoords(34, 38, 50, LongitudeCoords.Direction.East), new LatitudeCoords(31, 47, 40, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("אשקלון", new LongitudeCoords(34, 34, 28, LongitudeCoords.Direction.East), new LatitudeCoords(31, 40, 11, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("באר שבע", new LongitudeCoords(34, 47, 43, LongitudeCoords.Direction.East), new LatitudeCoords(31, 15, 27, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("בית שאן", new LongitudeCoords(35, 29, 55, LongitudeCoords.Direction.East), new LatitudeCoords(32, 29, 48, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("בית שמש", new LongitudeCoords(34, 59, 20, LongitudeCoords.Direction.East), new LatitudeCoords(31, 44, 43, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("ביתר עילית", new LongitudeCoords(35, 6, 56, LongitudeCoords.Direction.East), new LatitudeCoords(31, 41, 52, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("בני ברק", new LongitudeCoords(34, 50, 0, LongitudeCoords.Direction.East), new LatitudeCoords(32, 5, 0, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("בת ים", new LongitudeCoords(34, 45, 0, LongitudeCoords.Direction.East), new LatitudeCoords(32, 1, 0, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("גבעתים", new LongitudeCoords(34, 48, 28, LongitudeCoords.Direction.East), new LatitudeCoords(32, 4, 7, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("הוד השרון", new LongitudeCoords(34, 53, 29, LongitudeCoords.Direction.East), new LatitudeCoords(32, 9, 9, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("הרצליה", new LongitudeCoords(34, 50, 41, LongitudeCoords.Direction.East), new LatitudeCoords(32, 9, 15, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("חדרה", new LongitudeCoords(34, 55, 12, LongitudeCoords.Direction.East), new LatitudeCoords(32, 26, 9, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("חולון", new LongitudeCoords(34, 46, 48, LongitudeCoords.Direction.East), new LatitudeCoords(32, 1, 34, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("חיפה", new LongitudeCoords(35, 0, 9, LongitudeCoords.Direction.East), new LatitudeCoords(32, 48, 59, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 30);
               Add("כפר סבא", new LongitudeCoords(34, 54, 31, LongitudeCoords.Direction.East), new LatitudeCoords(32, 10, 30, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 30);
               Add("כרמיאל", new LongitudeCoords(35, 17, 56, LongitudeCoords.Direction.East), new LatitudeCoords(32, 54, 48, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 30);
               Add("טבריה", new LongitudeCoords(35, 31, 20, LongitudeCoords.Direction.East), new LatitudeCoords(32, 47, 20, LatitudeCoords.Direction.North), 2, 0, shitot, true, true, 20);
               Add("ירושלים", new LongitudeCoords(35, 13, 0, LongitudeCoords.Direction.East), new LatitudeCoords(31, 47, 0, LatitudeCoords.Direction.North), 2, 0, shitot, true, true, 40);
               Add("לוד", new LongitudeCoords(34, 53, 20, LongitudeCoords.Direction.East), new LatitudeCoords(31, 56, 55, LatitudeCoords.Direction.North), 2, 0, shitot, true, true, 40);
               Add("מודיעין", new LongitudeCoords(35, 0, 39, LongitudeCoords.Direction.East), new LatitudeCoords(31, 54, 18, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("מודיעין עילית", new LongitudeCoords(35, 2, 35, LongitudeCoords.Direction.East), new LatitudeCoords(31, 55, 59, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("מעלה אדומים", new LongitudeCoords(35, 18, 9, LongitudeCoords.Direction.East), new LatitudeCoords(31, 46, 38, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("נהריה", new LongitudeCoords(35, 5, 33, LongitudeCoords.Direction.East), new LatitudeCoords(33, 0, 13, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("נס ציונה", new LongitudeCoords(34, 48, 2, LongitudeCoords.Direction.East), new LatitudeCoords(31, 55, 45, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("נצרת עילית", new LongitudeCoords(35, 19, 21, LongitudeCoords.Direction.East), new LatitudeCoords(32, 42, 27, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("נתניה", new LongitudeCoords(34, 51, 4, LongitudeCoords.Direction.East), new LatitudeCoords(32, 19, 23, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("עכו", new LongitudeCoords(35, 4, 35, LongitudeCoords.Direction.East), new LatitudeCoords(32, 55, 44, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("עפולה", new LongitudeCoords(35, 17, 27, LongitudeCoords.Direction.East), new LatitudeCoords(32, 36, 34, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("פתח תקוה", new LongitudeCoords(34, 53, 30, LongitudeCoords.Direction.East), new LatitudeCoords(32, 5, 1, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("צפת", new LongitudeCoords(35, 29, 59, LongitudeCoords.Direction.East), new LatitudeCoords(32, 57, 56, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קצרין", new LongitudeCoords(35, 41, 30, LongitudeCoords.Direction.East), new LatitudeCoords(32, 59, 32, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית אונו", new LongitudeCoords(34, 51, 38, LongitudeCoords.Direction.East), new LatitudeCoords(32, 3, 23, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית אתא", new LongitudeCoords(35, 6, 56, LongitudeCoords.Direction.East), new LatitudeCoords(32, 48, 3, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית ביאליק", new LongitudeCoords(35, 5, 23, LongitudeCoords.Direction.East), new LatitudeCoords(32, 50, 11, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית גת", new LongitudeCoords(34, 46, 18, LongitudeCoords.Direction.East), new LatitudeCoords(31, 36, 22, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית ים", new LongitudeCoords(35, 6, 30, LongitudeCoords.Direction.East), new LatitudeCoords(32, 50, 41, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית מוצקין", new LongitudeCoords(35, 4, 36, LongitudeCoords.Direction.East), new LatitudeCoords(32, 50, 1, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("קרית שמונה", new LongitudeCoords(35, 34, 21, LongitudeCoords.Direction.East), new LatitudeCoords(33, 12, 30, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("ראש העין", new LongitudeCoords(34, 57, 29, LongitudeCoords.Direction.East), new LatitudeCoords(32, 5, 42, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("ראשון לציון", new LongitudeCoords(34, 48, 38, LongitudeCoords.Direction.East), new LatitudeCoords(31, 57, 40, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("רחובות", new LongitudeCoords(34, 48, 59, LongitudeCoords.Direction.East), new LatitudeCoords(31, 53, 38, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("רמלה", new LongitudeCoords(34, 51, 52, LongitudeCoords.Direction.East), new LatitudeCoords(31, 55, 43, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("רמת גן", new LongitudeCoords(34, 49, 36, LongitudeCoords.Direction.East), new LatitudeCoords(32, 4, 14, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("רמת השרון", new LongitudeCoords(34, 50, 34, LongitudeCoords.Direction.East), new LatitudeCoords(32, 8, 14, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("רעננה", new LongitudeCoords(34, 52, 18, LongitudeCoords.Direction.East), new LatitudeCoords(32, 11, 11, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("שלומי", new LongitudeCoords(35, 8, 52, LongitudeCoords.Direction.East), new LatitudeCoords(33, 4, 31, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
               Add("תל אביב", new LongitudeCoords(34, 46, 50, LongitudeCoords.Direction.East), new LatitudeCoords(32, 4, 50, LatitudeCoords.Direction.North), 2, 0, shitot, true, false, 20);
           }
       }
       #region ICloneable Members

       /// <summary>
       /// None of the constructors sets ID; it is set only by CreateID or by whatever the XML file
       /// holds.
       /// </summary>
       public int ID { get; set; }
       public string Name { get; set; }
       public LongitudeCoords Lon { get; set; }
       public LatitudeCoords Lat { get; set; }
       public double TimeZone { get; set; }
       public string Method { get; set; }
       public bool Israel { get; set; }
       public bool Mukaf { get; set; }
       public int Hadlakatnerot { get; set; }
       public double NetzOffset { get; set; }
       public int RoundTo { get; set; }
       public bool ShowSeconds { get; set; }
       public bool Zionist { get; set; }
       /// <summary>
       /// A new FixTimeTable is created with every instance, so Clone can call Clone on it unless
       /// something has set it to null.
       /// </summary>
       public FixTimeTable FixTimeTable = new FixTimeTable();

       /// <summary>
       /// Lon, Lat and FixTimeTable are cloned; the sunrise and sunset arrays are shared with the
       /// original, not copied. ID is not carried over: a copy takes its own with CreateID. The
       /// Hebrew word for copy is appended to the name so that RemoveMultiples does not treat the
       /// copy as a duplicate.
       /// </summary>
       public object Clone()
       {
          return new Place()
           {
               Name = this.Name + "העתק",
               Lon = (LongitudeCoords)this.Lon.Clone(),
               Lat = (LatitudeCoords)this.Lat.Clone(),
               TimeZone = this.TimeZone,
               Eda = this.Eda,
               Method = this.Method,
               Israel = this.Israel,
               Mukaf = this.Mukaf,
               Hadlakatnerot = this.Hadlakatnerot,
               Country = this.Country,
               TimeZoneName = this.TimeZoneName,
               NetzOffset = this.NetzOffset,
               RoundTo = this.RoundTo,
               ShowSeconds = this.ShowSeconds,
               Zionist = this.Zionist,
               VisibleSunRise = this.VisibleSunRise,
               VisibleSunSet = this.VisibleSunSet,
               StaticSunrise = this.StaticSunrise,
               AstronomicalSunRise = this.AstronomicalSunRise,
               AstronomicalSunSet = this.AstronomicalSunSet,
               FixTimeTable = this.FixTimeTable.Clone() as FixTimeTable
           };
       }


       #endregion     

       #region Hul's methods

       /// <summary>
       /// These string tables and StaticSunrise are copied by reference in Clone, so changing an
       /// inner array through one place also changes it for the copy.
       /// </summary>
       public string[][] VisibleSunRise { get; set; }
       public string[][] VisibleSunSet { get; set; }
       public string[][] AstronomicalSunRise { get; set; }
       public string[][] AstronomicalSunSet { get; set; }
       /// <summary>
       /// Four tables chosen by Year % 4, each with 366 slots indexed by DayOfYear - 1. For
       /// example, 1 March 2024 falls in group 0 at slot 60.
       /// </summary>
       public DateTime[][] StaticSunrise { get; set; }
       /// <summary>
       /// This is the stored value behind ShitaHaftara, and it is the one Clone copies.
       /// </summary>
       public JeweishDay.Edot Eda { get; set; }
       /// <summary>
       /// The Hebrew name of Israel is the marker both ID ranges depend on. CreateID and Save
       /// replace a null or empty Country with it.
       /// </summary>
       public string Country { get; set; }

       public string TimeZoneName { get; set; }

       /// <summary>
       /// Reading the time zone has side effects: it fills in an empty TimeZoneName and rewrites
       /// TimeZone on every call.
       /// </summary>
       public TimeZoneInfo GetTimeZone()
       {
           if (string.IsNullOrEmpty(TimeZoneName))
               TimeZoneName = DEFAULT_TIME_ZONE;

           // If the name matches no system zone, FindSystemTimeZoneById throws; the empty catch
           // then keeps the machine's local zone, and TimeZone takes the local offset.
           TimeZoneInfo tz = TimeZoneInfo.Local;
           try
           {
               tz = TimeZoneInfo.FindSystemTimeZoneById(TimeZoneName);
           }
           catch
           {
           }
           // TimeZone is overwritten with the zone's standard offset, so +5:30 is stored as 5.5.
           TimeZone = tz.BaseUtcOffset.TotalHours;
           return tz;
       }

       /// <summary>
       /// This goes through GetTimeZone, so each check also refreshes TimeZone and may fill in
       /// TimeZoneName.
       /// </summary>
       public bool IsSummerTime(DateTime d)
       {
           return GetTimeZone().IsDaylightSavingTime(d);
       }

       /// <summary>
       /// Returns null when no place has this ID. When several places share it, for example every
       /// place still at ID 0, the first one in list order is returned.
       /// </summary>
       public static Place FindById(int id)
       {
           return Place.places.Find(x => x.ID == id);
       }

       /// <summary>
       /// Matches by exact, case-sensitive string equality, and it returns a new list, so sorting
       /// the result leaves Place.places unchanged.
       /// </summary>
       public static List<Place> PlacesByCountry(string country)
       {
           return Place.places.FindAll(x => x.Country == country);
       }

       /// <summary>
       /// Countries come out in the order they first appear in the list, null included if some
       /// place has no Country. The list is rebuilt on every read.
       /// </summary>
       public static List<string> Countries
       {
           get
           {
               List<string> countries = new List<string>();
               foreach (Place p in places)
               {
                   if (!countries.Contains(p.Country))
                   {
                       countries.Add(p.Country);
                   }
               }
               return countries;
           }
       }

       /// <summary>
       /// Sorting the Israeli places by descending ID puts the highest one first. For example, IDs
       /// 3, 7 and 5 give 8.
       /// </summary>
       int NextIsraelId
       {
           get
           {
               var l = PlacesByCountry("ישראל");
               l.Sort((a, b) => b.ID.CompareTo(a.ID));
               // The new ID is one above the highest Israeli ID, or 1 when there is none yet.
               if (l.Count == 0)
                   return 1;
               return l[0].ID + 1;
           }
       }

       /// <summary>
       /// Places with a null Country count in neither range here. Outside Israel, numbering starts
       /// at 1000; if the highest ID there is 1004, the next is 1005.
       /// </summary>
       int NextHulId
       {
           get
           {
               var l = Place.places.FindAll(x => (x.Country != null) && (x.Country != "ישראל"));
               if (l.Count == 0)
                   return 1000;

               l.Sort((a,b) => b.ID.CompareTo(a.ID));
               return l[0].ID + 1;
           }
       }

       /// <summary>
       /// Set Country before calling this, because the country decides which range the ID comes
       /// from. If this place is already in the list, its own current ID also counts toward the
       /// maximum.
       /// </summary>
       public void CreateID()
       {
           if (string.IsNullOrEmpty(Country))
               Country = "ישראל";
           ID = (Country == "ישראל" ? NextIsraelId : NextHulId);
       }

       /// <summary>
       /// Only the first table of the DataSet is read, and it must have columns named date and
       /// sunrise. Imported rows are merged into any tables that already exist.
       /// </summary>
       public void ImportStaticSunrise(DataSet data)
       {
           DataTable table = data.Tables[0];
           StringBuilder errors = new StringBuilder();
           if (!table.Columns.Contains("date"))
               errors.AppendLine("date");
           if (!table.Columns.Contains("sunrise"))
               errors.AppendLine("sunrise");

           if (errors.Length > 0)
               throw new Exception(string.Format("הקובץ חייב לכלול עמודות עם השמות הבאים: date, sunrise, sunset, בקובץ שיבאת לא כלולים השדות:\n{0}", errors));

           // The tables are created only when missing, so a second import overwrites only the
           // slots its rows reach and leaves the others as they were.
           if (StaticSunrise == null)
               StaticSunrise = new DateTime[4][];
           int lastGroup = -1;
           foreach (DataRow row in table.Rows)
           {
               var date = row["date"];
               if (date == null)
                   continue;

               DateTime dated;
               // A cell that is already a DateTime is used as it is; any other value goes through
               // its string form to Util.ToDate.
               if (date is DateTime)
                   dated = (DateTime)date;
               else
                   dated = Util.ToDate(row["date"].ToString());

               DateTime sunrise = DateTime.MinValue;

               int sunriseHour = 0;
               int sunriseMinute = 0;
               int sunriseSec = 0;

               // A row whose date comes out as DateTime.MinValue is skipped, and its sunrise cell
               // is never read.
               if (dated != DateTime.MinValue)
               {
                   date = row["sunrise"];
                   if (date is DateTime)
                   {
                       DateTime temp = (DateTime)date;
                       sunriseHour = temp.Hour;
                       sunriseMinute = temp.Minute;
                       sunriseSec = temp.Second;
                   }
                   else
                   {
                       // A time given as text must contain a colon. If it also has a space,
                       // everything up to the first space is dropped, so "1/1/1900 05:42:10"
                       // becomes "05:42:10" and gives 5, 42, 10, while "5:42" gives 5, 42 and 0
                       // seconds.
                       string timeString = date.ToString();
                       if (!timeString.Contains(':'))
                           throw new Exception("ערך לא נכון במקום זריחה: " + timeString);

                       if (timeString.Contains(' '))
                           timeString = timeString.Remove(0, timeString.IndexOf(' ') + 1);

                       string[] splited = timeString.Split(':');
                       try
                       {
                           sunriseHour = int.Parse(splited[0]);
                           if (splited.Length > 1)
                               sunriseMinute = int.Parse(splited[1]);
                           if (splited.Length > 2)
                               sunriseSec = int.Parse(splited[2]);
                       }
                       catch
                       {
                           throw new Exception("ערך לא נכון במקום זריחה: " + timeString);
                       }
                   }

                   // The hour, minute and second parsed above are not range-checked, so a value
                   // such as 25 makes this constructor throw; that exception is not caught here.
                   sunrise = new DateTime(dated.Year, dated.Month, dated.Day, sunriseHour, sunriseMinute, sunriseSec);
                   // The group is the year modulo 4, so 2023 goes to table 3 and 2024 to table 0.
                   // lastGroup ends up as the group of the last usable row.
                   lastGroup = dated.Year % 4;
                   if (StaticSunrise[lastGroup] == null)
                       StaticSunrise[lastGroup] = new DateTime[366];
                   StaticSunrise[lastGroup][sunrise.DayOfYear - 1] = sunrise;
               }
           }

           // This means no row had a usable date, whether or not the table itself had rows.
           if (lastGroup < 0)
               throw new Exception("Excel file is empty");

           // Every group that no row was imported for is filled from the last imported group.
           for (int i = 0; i < 4; i++)
           {
               // A group that received any rows is never filled, so its slots without a row keep
               // the default DateTime.
               if (StaticSunrise[i] == null)
               {
                   // The copied values are whole DateTimes, so a filled table holds the source
                   // year's dates and only the slot positions change.
                   StaticSunrise[i] = new DateTime[366];
                   for (int j = 0; j < 366; j++)
                   {
                       // Days after 28 February are shifted by one between a leap-year table (group
                       // 0) and a common-year one, so that, for example, slot 59 of a common year
                       // takes the leap table's 1 March from slot 60, and slot 60 of a leap year
                       // the common table's 1 March from slot 59 (29 February takes 28 February's).
                       if (lastGroup == 0 && j > 58 && j < 365)
                           StaticSunrise[i][j] = StaticSunrise[lastGroup][j + 1];
                       else if (lastGroup != 0 && i == 0 && j > 58)
                           StaticSunrise[i][j] = StaticSunrise[lastGroup][j - 1];
                       else
                           StaticSunrise[i][j] = StaticSunrise[lastGroup][j];
                   }
               }
           }

           var verify = StaticSunrise[0][365];
           for (int i = 0; i < 3; i++)
           {
               for (int j = 0; j < 365; j++)
               {
                   verify = StaticSunrise[i][j];
               }
           }
       }

       #endregion
    }

}
