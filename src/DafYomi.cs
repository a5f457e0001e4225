/*
 * Maps a calendar date to a position in a fixed, repeating cycle of named entries, each with a
 * page count, and returns that entry's name with a page number. Each subclass fills the list, the
 * cycle length, the first page number and the start date in SetUp, which the base constructor
 * calls. GetDafByDate turns the date into a day count from the start date, and GetDafByNumber
 * walks the list to find the entry holding that day. The Yerushalmi variant first returns null on
 * certain Hebrew dates and subtracts skipped days before the walk.
 */
using System;
using System.Collections.Generic;

namespace JewishTimes
{
    /// <summary>
    /// Holds a name with a count; the lookup reuses Length to carry the page number of its result
    /// rather than the entry's size.
    /// </summary>
    class Masechta
    {
        public string Name { get; set; }
        public int Length { get; set; }

        public Masechta(string name, int length)
        {
            Name = name;
            Length = length;
        }


        /// <summary>
        /// Formats the name followed by the Gimatria of Length, adding a fixed offset to the number
        /// for three particular names and none for the rest.
        /// </summary>
        public override string ToString()
        {
            if (Name == "קנים")
                return Name + " " + HebrewDate.Gimatria(Length + 21);
            else if (Name == "תמיד")
                return Name + " " + HebrewDate.Gimatria(Length + 24);
            else if (Name == "מדות")
                return Name + " " + HebrewDate.Gimatria(Length + 32);
            else
                return Name + " " + HebrewDate.Gimatria(Length);
        }
    }

    abstract class BaseDafYomi
    {
        protected List<Masechta> masechtot;
        /// <summary>
        /// Day zero of the cycle; GetDafByDate counts whole days from here.
        /// </summary>
        protected DateTime BasicDate;
        /// <summary>
        /// Total days in one pass of the cycle; it must not exceed the sum of all Length values, or
        /// the walk in GetDafByNumber runs past the end of the list.
        /// </summary>
        protected int allPages;
        /// <summary>
        /// Page number given to the first day of each entry.
        /// </summary>
        protected int minPage;

        protected abstract void SetUp();

        /// <summary>
        /// SetUp runs from here, before any derived constructor body, so overrides must fill every
        /// field without relying on state a derived constructor would set.
        /// </summary>
        public BaseDafYomi()
        {
            SetUp();
        }

        protected virtual Masechta GetDafByNumber(int index)
        {
            if (index < 0)
                throw new Exception("Attempt to get a page before the first page");

            // Wraps the index so the cycle repeats after allPages days.
            index = index % allPages;
            int i = 0, pageIndex = 0;
            // Adds lengths until the running total passes index; i then points one past the entry
            // that holds it, which the decrement below undoes.
            while (pageIndex <= index)
            {
                pageIndex = pageIndex + masechtot[i].Length;
                i++;
            }
            i--;
            // Offset into the entry plus minPage, and an entry of length 1 gets 0. Example with
            // minPage 2 and a first entry of 63: index 0 gives 63 - 63 + 2 = 2, index 62 gives 63
            // - 1 + 2 = 64, and index 63 moves to the next entry at page 2.
            int y = (masechtot[i].Length == 1) ? 0 : masechtot[i].Length - (pageIndex - index) + minPage;
            return new Masechta(masechtot[i].Name, y);
        }

        public virtual Masechta GetDafByDate(DateTime date)
        {
            TimeSpan diff = date - BasicDate;
            // TotalDays is truncated toward zero, so a date a full day or more before BasicDate
            // gives a negative count and GetDafByNumber throws.
            return GetDafByNumber((int)diff.TotalDays);
        }
    }

    class DafYomi : BaseDafYomi
    {
        protected override void SetUp()
        {
            minPage = 2;
            allPages = 2711;
            BasicDate = new DateTime(2005, 3, 2);
            masechtot = new List<Masechta>();
            masechtot.Add(new Masechta("ברכות", 63));
            masechtot.Add(new Masechta("שבת", 156));
            masechtot.Add(new Masechta("עירובין", 104));
            masechtot.Add(new Masechta("פסחים", 120));
            masechtot.Add(new Masechta("שקלים", 21));
            masechtot.Add(new Masechta("יומא", 87));
            masechtot.Add(new Masechta("סוכה", 55));
            masechtot.Add(new Masechta("ביצה", 39));
            masechtot.Add(new Masechta("ראש השנה", 34));
            masechtot.Add(new Masechta("תענית", 30));
            masechtot.Add(new Masechta("מגילה", 31));
            masechtot.Add(new Masechta("מועד קטן", 28));
            masechtot.Add(new Masechta("חגיגה", 26));
            masechtot.Add(new Masechta("יבמות", 121));
            masechtot.Add(new Masechta("כתובות", 111));
            masechtot.Add(new Masechta("נדרים", 90));
            masechtot.Add(new Masechta("נזיר", 65));
            masechtot.Add(new Masechta("סוטה", 48));
            masechtot.Add(new Masechta("גיטין", 89));
            masechtot.Add(new Masechta("קידושין", 81));
            masechtot.Add(new Masechta("בבא קמא", 118));
            masechtot.Add(new Masechta("בבא מציעא", 118));
            masechtot.Add(new Masechta("בבא בתרא", 175));
            masechtot.Add(new Masechta("סנהדרין", 112));
            masechtot.Add(new Masechta("מכות", 23));
            masechtot.Add(new Masechta("שבועות", 48));
            masechtot.Add(new Masechta("עבודה זרה", 75));
            masechtot.Add(new Masechta("הוריות", 13));
            masechtot.Add(new Masechta("זבחים", 119));
            masechtot.Add(new Masechta("מנחות", 109));
            masechtot.Add(new Masechta("חולין", 141));
            masechtot.Add(new Masechta("בכורות", 60));
            masechtot.Add(new Masechta("ערכין", 33));
            masechtot.Add(new Masechta("תמורה", 33));
            masechtot.Add(new Masechta("כריתות", 27));
            masechtot.Add(new Masechta("מעילה", 21));
            masechtot.Add(new Masechta("קנים", 3));
            masechtot.Add(new Masechta("תמיד", 8));
            masechtot.Add(new Masechta("מדות", 4));
            masechtot.Add(new Masechta("נידה", 72));
        }
    }

    class DafYomiYerushalmi : BaseDafYomi
    {
        protected override void SetUp()
        {
            minPage = 1;
            allPages = 1554;
            BasicDate = new DateTime(2010, 1, 13);
            masechtot = new List<Masechta>();
            masechtot.Add(new Masechta("ברכות", 68));
            masechtot.Add(new Masechta("פאה", 37));
            masechtot.Add(new Masechta("דמאי", 34));
            masechtot.Add(new Masechta("כלאים", 44));
            masechtot.Add(new Masechta("שביעית", 31));
            masechtot.Add(new Masechta("תרומות", 59));
            masechtot.Add(new Masechta("מעשרות", 26));
            masechtot.Add(new Masechta("מעשר שני", 33));
            masechtot.Add(new Masechta("חלה", 28));
            masechtot.Add(new Masechta("ערלה", 20));
            masechtot.Add(new Masechta("ביכורים", 13));
            masechtot.Add(new Masechta("שבת", 92));
            masechtot.Add(new Masechta("עירובין", 65));
            masechtot.Add(new Masechta("פסחים", 71));
            masechtot.Add(new Masechta("ביצה", 22));
            masechtot.Add(new Masechta("ראש השנה", 22));
            masechtot.Add(new Masechta("יומא", 42));
            masechtot.Add(new Masechta("סוכה", 26));
            masechtot.Add(new Masechta("תענית", 26));
            masechtot.Add(new Masechta("שקלים", 33));
            masechtot.Add(new Masechta("מגילה", 34));
            masechtot.Add(new Masechta("חגיגה", 22));
            masechtot.Add(new Masechta("מועד קטן", 19));
            masechtot.Add(new Masechta("יבמות", 85));
            masechtot.Add(new Masechta("כתובות", 72));
            masechtot.Add(new Masechta("סוטה", 47));
            masechtot.Add(new Masechta("נדרים", 40));
            masechtot.Add(new Masechta("נזיר", 47));
            masechtot.Add(new Masechta("גיטין", 54));
            masechtot.Add(new Masechta("קידושין", 48));
            masechtot.Add(new Masechta("בבא קמא", 44));
            masechtot.Add(new Masechta("בבא מציעא", 37));
            masechtot.Add(new Masechta("בבא בתרא", 34));
            masechtot.Add(new Masechta("שבועות", 44));
            masechtot.Add(new Masechta("מכות", 9));
            masechtot.Add(new Masechta("סנהדרין", 57));
            masechtot.Add(new Masechta("עבודה זרה", 37));
            masechtot.Add(new Masechta("הוריות", 19));
            masechtot.Add(new Masechta("נידה", 13));
        }

        public override Masechta GetDafByDate(DateTime date)
        {
            HebrewDate hd = new HebrewDate();
            hd.Gregorian = date;
            // On these Hebrew dates the method returns null instead of an entry; because the
            // month-10 cases depend on the weekday, exactly one of day 8 or day 9 of month 10
            // yields null in a given year.
            if ((hd.Month == 0 && hd.Day == 9)
                || (hd.Month == 10 && hd.Day == 9 && date.DayOfWeek == DayOfWeek.Sunday)
                || (hd.Month == 10 && hd.Day == 8 && date.DayOfWeek != DayOfWeek.Saturday))
                return null;
            TimeSpan diff = date - BasicDate;
            int result = (int)diff.TotalDays;
            int yearsPassed = date.Year - BasicDate.Year;
            // Subtracts two days for each Gregorian year boundary crossed since the start date,
            // then one more for each of the two dates below that date has already passed within
            // its Gregorian year.
            result -= (yearsPassed * 2);
            hd.Month = 0;
            hd.Day = 9;
            DateTime tishaBav = HebrewDate.ToGregorian(hd);
            // The Hebrew year in hd comes from date, so the converted day can land in a
            // neighbouring Gregorian year; shifting the Hebrew year by the difference and
            // converting again puts it in date's Gregorian year.
            if (tishaBav.Year != date.Year)
            {
                hd.Year = hd.Year + (date.Year - tishaBav.Year);
                tishaBav = HebrewDate.ToGregorian(hd);
            }
            if (date > tishaBav)
                result--;
            // hd keeps any year shift made above, so this second conversion starts from that year.
            hd.Month = 10;
            hd.Day = 8;
            DateTime tZom = HebrewDate.ToGregorian(hd);
            if (tZom.Year != date.Year)
            {
                hd.Year = hd.Year + (date.Year - tZom.Year);
                tZom = HebrewDate.ToGregorian(hd);
            }
            if (date > tZom)
                result--;
            // A negative result here makes GetDafByNumber throw.
            return GetDafByNumber(result);
        }
    }
}
