/*
 * Stores minute corrections to computed sunrise and sunset by day of year, and applies them.
 * Import compares imported observed times with JeweishDay's computed times for a Place and turns
 * each day's difference into a correction. It then merges runs of consecutive days that share a
 * correction into (startDate, endDate, minutesToAdd) rows in the SunRise and SunSet tables.
 * GetFixedTime later adds the minutes of the matching row to a time. The DataSet is created with
 * this schema on first use, and Clone copies the schema and rows into a separate table set.
 */
using System;
using System.Text;
using System.Data;

namespace JewishTimes
{
    public class FixTimeTable : ICloneable
    {
        /// <summary>
        /// The getter builds the two tables on first use, and assigning null makes the next get
        /// build empty ones again. Clone relies on SunRise being Tables[0] and SunSet Tables[1],
        /// which this order of creation gives.
        /// </summary>
        public DataSet DataSet
        {
            get
            {
                if (dataSet == null)
                {
                    dataSet = new DataSet();
                    
                    dataSet.Tables.Add("SunRise");
                    dataSet.Tables.Add("SunSet");
                    dataSet.Tables["SunRise"].Columns.Add("startDate", typeof(int));
                    dataSet.Tables["SunRise"].Columns.Add("endDate", typeof(int));
                    dataSet.Tables["SunRise"].Columns.Add("minutesToAdd", typeof(int));
                    dataSet.Tables["SunSet"].Columns.Add("startDate", typeof(int));
                    dataSet.Tables["SunSet"].Columns.Add("endDate", typeof(int));
                    dataSet.Tables["SunSet"].Columns.Add("minutesToAdd", typeof(int));
                }
                return dataSet;
            }

            set
            {
                dataSet = value;
            }
        }
        private DataSet dataSet = null;
        #region time fix

        /// <summary>
        /// deltaTableName is "SunRise" or "SunSet". Ranges are inclusive day-of-year numbers, and
        /// the first matching row wins. Example: a row (60, 90, 2) and 15 March of a common year
        /// (day 74) give original plus 2 minutes. With no match, original is returned unchanged.
        /// </summary>
        public DateTime GetFixedTime(DateTime original, string deltaTableName)
        {
            DataTable table = DataSet.Tables[deltaTableName];
            int dayOfYear = original.DayOfYear;
            foreach (DataRow row in table.Rows)
            {
                if (dayOfYear >= (int)row["startDate"] && dayOfYear <= (int)row["endDate"])
                {
                    return original.AddMinutes((int)row["minutesToAdd"]);
                }
            }
            return original;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// DataSet.Clone copies only the schema, so the rows are copied one by one, by column
        /// position, into the new tables.
        /// </summary>
        public object Clone()
        {
            FixTimeTable fix = new FixTimeTable();
            fix.DataSet = this.DataSet.Clone();
            foreach (DataRow row in this.DataSet.Tables[0].Rows)
            {
                fix.DataSet.Tables[0].Rows.Add(new object[]{row[0],row[1],row[2]});
            }
            foreach (DataRow row in this.DataSet.Tables[1].Rows)
            {
                fix.DataSet.Tables[1].Rows.Add(new object[] { row[0], row[1], row[2] });
            }

            return fix;
        }

        #endregion

        /// <summary>
        /// The first table must have date, sunrise and sunset columns, and any that are missing are
        /// listed in the exception message. Rows should come in date order. New rows are added
        /// after whatever the tables already hold.
        /// </summary>
        public void Import(DataSet data, Place p)
        {
            DataTable dt = data.Tables[0];
            
            StringBuilder sb = new StringBuilder();
            
            if (!dt.Columns.Contains("date"))
            {
                sb.AppendLine("date");
            }
            
            if (!dt.Columns.Contains("sunrise"))
            {
                sb.AppendLine("sunrise");
            }
            
            if (!dt.Columns.Contains("sunset"))
            {
                sb.AppendLine("sunset");
            }

            if (sb.Length > 0)
            {
                throw new Exception(string.Format("הקובץ חייב לכלול עמודות עם השמות הבאים: date, sunrise, sunset, בקובץ שיבאת לא כלולים השדות:\n{0}", sb));
            }

            // Each group of three tracks the open run: its first day, its last day so far, and its
            // correction. A start of -1 means no run has begun.
            int curentFixShimushStart = -1;
            int lastFixShimushEnd = -1;
            int curentFix = 0;

            int curentFixShkiaStart = -1;
            int lastFixShkiaEnd = -1;
            int curentFixShkia = 0;

            foreach (DataRow row in dt.Rows)
            {
                object val = row["date"];
                if (val != null)
                {
                    // A date cell may already be a DateTime, or a string parsed by Util.ToDate; a
                    // DateTime.MinValue result skips the row.
                    DateTime day = (val is DateTime) ? (DateTime)val : Util.ToDate(row["date"].ToString());
                    
                    DateTime sun = DateTime.MinValue;
                    int hour = 0;
                    int minutes = 0;
                    int seconds = 0;

                    if (day != DateTime.MinValue)
                    {
                        val = row["sunrise"];
                        // A sunrise cell that is not a DateTime leaves 0:00:00 as the observed
                        // time.
                        if(val is DateTime)
                        {
                            DateTime sunrise = (DateTime)val;
                            hour = sunrise.Hour;
                            minutes = sunrise.Minute;
                            seconds = sunrise.Second;
                        }
                        // The observed time is set on the row's own date so it can be compared
                        // with JeweishDay's computed sunrise for that date and place.
                        DateTime stime = new DateTime(day.Year, day.Month, day.Day,hour,minutes,seconds);
                        
                        JeweishDay jd = new JeweishDay(day, p);
                        sun = jd.SunRise;

                        // The difference is kept modulo 60 to strip whole-hour offsets such as
                        // daylight saving. For example, -50 becomes +10 and +57 becomes -3, while
                        // -40 stays -40.
                        int fix = (int)(stime - sun).TotalMinutes % 60;
                        if (fix < -45) { fix += 60; }
                        if (fix > 45) { fix -= 60; }
                        if (curentFixShimushStart < 0)
                        {
                            curentFixShimushStart = lastFixShimushEnd = day.DayOfYear;
                            curentFix = fix;
                        }
                        else if (curentFix == fix)
                        {
                            lastFixShimushEnd = day.DayOfYear;
                        }
                        else
                        {
                            // When the correction changes, the finished run is written and a new
                            // one begins. The last runs are written after the loop.
                            object[] objArr = { curentFixShimushStart, lastFixShimushEnd, curentFix };
                            this.DataSet.Tables["SunRise"].Rows.Add(objArr);
                            curentFixShimushStart = lastFixShimushEnd = day.DayOfYear;
                            curentFix = fix;
                        }

                        val = row["sunset"];

                        if (val is DateTime)
                        {
                            DateTime sunset = (DateTime)val;
                            hour = sunset.Hour;
                            minutes = sunset.Minute;
                            seconds = sunset.Second;
                        }

                        DateTime stimeShkia = new DateTime(day.Year, day.Month, day.Day, hour, minutes, seconds);

                        DateTime shkia = jd.SunSet;
                        // The same modulo-60 and plus-or-minus-45 folding as for sunrise is
                        // applied. The runs are tracked separately, so sunrise and sunset runs can
                        // break on different days.
                        int fixShkia = (int)(stimeShkia - shkia).TotalMinutes % 60;
                        if (fixShkia < -45) { fixShkia += 60; }
                        if (fixShkia > 45) { fixShkia -= 60; }
                        if (curentFixShkiaStart < 0)
                        {
                            curentFixShkiaStart = lastFixShkiaEnd = day.DayOfYear;
                            curentFixShkia = fixShkia;
                        }
                        else if (curentFixShkia == fixShkia)
                        {
                            lastFixShkiaEnd = day.DayOfYear;
                        }
                        else
                        {
                            object[] objArr = { curentFixShkiaStart, lastFixShkiaEnd, curentFixShkia };
                            this.DataSet.Tables["SunSet"].Rows.Add(objArr);
                            curentFixShkiaStart = lastFixShkiaEnd = day.DayOfYear;
                            curentFixShkia = fixShkia;
                        }
                    }
                }
            }
            // The two open runs are closed here. If no row was usable, this writes -1, -1, 0, a
            // range that no DayOfYear falls into.
            this.DataSet.Tables["SunRise"].Rows.Add(new object[] { curentFixShimushStart, lastFixShimushEnd, curentFix });
            this.DataSet.Tables["SunSet"].Rows.Add(new object[] { curentFixShkiaStart, lastFixShkiaEnd, curentFixShkia });
        }
    }
}
