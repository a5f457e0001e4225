/*
 * Keeps one halacha text per day and month. The texts are imported from a DataSet with
 * Hebrew-named columns, saved to halacha.xml and loaded on first use. Get finds the entry for a
 * HebrewDate and returns an empty string when nothing is loaded or nothing matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Text;

namespace JewishTimes
{
    [Serializable]
    public class HalachaYomit
    {
        const string fileName = "halacha.xml";

        public int Day { get; set; }
        public int Month { get; set; }
        public string Halacha { get; set; }

        public static List<HalachaYomit> All { get; set; }

        /// <summary>
        /// Stored Day and Month are one-based, so one is added to the HebrewDate values before
        /// comparing. Find returns the first match, which hides any later entry with the same day
        /// and month.
        /// </summary>
        public static string Get(HebrewDate hd)
        {
            Initialize();
            if (All == null)
            {
                return string.Empty;
            }

            HalachaYomit hy = All.Find(x => x.Day == hd.Day + 1 && x.Month == hd.Month + 1);
            if (hy == null)
            {
                return string.Empty;
            }

            return hy.Halacha;
        }

        /// <summary>
        /// Replaces All completely and saves it to halacha.xml. Day and month cells must hold boxed
        /// doubles, as the (int)(double) casts require, and fractional parts are truncated.
        /// </summary>
        public static void Import(DataSet data)
        {
            DataTable dt = data.Tables[0];

            StringBuilder sb = new StringBuilder();

            if (!dt.Columns.Contains("יום"))
            {
                sb.AppendLine("יום");
            }

            if (!dt.Columns.Contains("חודש"))
            {
                sb.AppendLine("חודש");
            }

            if (!dt.Columns.Contains("הלכה"))
            {
                sb.AppendLine("הלכה");
            }

            if (sb.Length > 0)
            {
                throw new Exception(string.Format("הקובץ חייב לכלול עמודות עם השמות הבאים: יום, חודש, הלכה, בקובץ שיבאת לא כלולים כל השדות:\n{0}", sb));
            }

            All = new List<HalachaYomit>();

            foreach (DataRow row in dt.Rows)
            {
                HalachaYomit hl = new HalachaYomit()
                {
                    Day = (int)(double)row["יום"],
                    Month = (int)(double)row["חודש"],
                    Halacha = row["הלכה"].ToString()
                };

                All.Add(hl);
            }

            Save(fileName);
        }

        /// <summary>
        /// Loads only while All is null. If the file is absent, All stays null and every later call
        /// tries again.
        /// </summary>
        public static void Initialize()
        {
            if (All == null)
            {
                Load(fileName);
            }
        }

        public static void Save(string path)
        {
            string s = Serializer.ToXml(All);

            File.WriteAllText(path, s);
        }

        public static void Load(string path)
        {
            if (File.Exists(path))
            {
                string s = File.ReadAllText(path);

                All = (List<HalachaYomit>)Serializer.Create(typeof(List<HalachaYomit>), s);
            }
        }
    }
}
