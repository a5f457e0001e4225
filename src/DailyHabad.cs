/*
 * Provides daily study text fields by date from a list read from an XML file on first use. Get
 * indexes the list by whole days from its first entry when the date lies within the list's range.
 * Outside that range it takes the entry for the same Hebrew month and day in a fixed Hebrew year,
 * and fills the Rambam fields from positions found by cycling the list with fixed lengths. Save
 * and Load write and read the whole list through Serializer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JewishTimes
{
    [Serializable]
    public class DailyHabad
    {

        public DateTime Date { get; set; }
        public string Humash { get; set; }
        public string Tehilim { get; set; }
        public string Tanya { get; set; }
        public string YomYom { get; set; }
        public string Rambam3 { get; set; }
        public string Rambam1 { get; set; }
        public string SeferHamitzvot { get; set; }

        const int Rambam3Length = 339;
        const int Rambam1Length = 1017;

        /// <summary>
        /// MaxValue here and MinValue in EndDate for an empty or null list make every date fall
        /// outside the range.
        /// </summary>
        static DateTime StartDate
        {
            get
            {
                if (All == null || All.Count == 0)
                    return DateTime.MaxValue;
                else
                    return All[0].Date;
            }
        }

        static DateTime EndDate
        {
            get
            {
                if (All == null || All.Count == 0)
                    return DateTime.MinValue;
                else
                    return All[All.Count - 1].Date;
            }
        }

        public static List<DailyHabad> All { get; set; }

        public static DailyHabad Get(DateTime d)
        {
            // Load leaves All null when the file is missing, so each call retries and then returns
            // an entry with every text field empty.
            if (All == null)
                Load("dailyHabad.xml");
            if (All == null)
                return new DailyHabad { YomYom = string.Empty, Humash = string.Empty, Rambam1= string.Empty, Rambam3 = string.Empty, SeferHamitzvot = string.Empty,Tanya = string.Empty, Tehilim = string.Empty};
            // Direct indexing assumes one entry per consecutive day with no gaps.
            if (d >= StartDate && d <= EndDate)
                return All[(int)(d - StartDate).TotalDays];
            else
            {
                HebrewDate hd = new HebrewDate();
                hd.Gregorian = d;
                DateTime orig = d;
                hd = new HebrewDate(5776, hd.Month, hd.Day);
                d = HebrewDate.ToGregorian(hd);
                try
                {
                // theOne is a copy of the stored entry, so the Rambam fields set below leave All
                // unchanged.
                DailyHabad theOne = (DailyHabad)All[(int)(d - StartDate).TotalDays].MemberwiseClone();
                // These fields follow their own cycles counted from StartDate rather than the
                // Hebrew date: for example, 400 days after the start reads entry 400 % 339 = 61
                // for Rambam3 and SeferHamitzvot.
                DailyHabad r3 = All[(int)(orig - StartDate).TotalDays % Rambam3Length];
                theOne.Rambam3 = r3.Rambam3;
                theOne.SeferHamitzvot = r3.SeferHamitzvot;
                DailyHabad r1 = All[(int)(orig - StartDate).TotalDays % Rambam1Length];
                theOne.Rambam1 = r1.Rambam1;
                return theOne;
                }
                catch
                {
                    // Any failure above, such as an index outside the list, gives the empty entry.
                    return new DailyHabad { YomYom = string.Empty, Humash = string.Empty, Rambam1 = string.Empty, Rambam3 = string.Empty, SeferHamitzvot = string.Empty, Tanya = string.Empty, Tehilim = string.Empty };
                }
            }
        }

        public static void Save(string path)
        {
            string res = Serializer.ToXml(All);
            File.WriteAllText(path, res);
        }

        public static void Load(string path)
        {
            if (File.Exists(path))
            {
                string s = File.ReadAllText(path);
                All = (List<DailyHabad>)Serializer.Create(typeof(List<DailyHabad>), s);
            }
        }

    }
}
