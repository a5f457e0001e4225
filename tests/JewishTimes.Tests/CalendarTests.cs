/*
 * xUnit tests for Hebrew date conversion, molad times, holidays and fasts, Purim in walled cities,
 * the second festival day abroad, community days and Birkat Levana. Each case builds a JeweishDay,
 * by default for Jerusalem through Setup.Town, and reads its properties. Some cases use another
 * town, New York, or a Jerusalem clone with a different Eda.
 */
using System;
using System.Globalization;
using Xunit;

namespace JewishTimes.Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// Builds a day for the named town from Setup.Town, with Jerusalem as the default.
        /// </summary>
        static JeweishDay Day(int year, int month, int day, string town = "ירושלים")
        {
            return new JeweishDay(new DateTime(year, month, day), Setup.Town(town));
        }

        /// <summary>
        /// Sets Eda on a clone rather than on the place Setup.Town returns, then returns the clone.
        /// </summary>
        static Place WithEda(JeweishDay.Edot eda)
        {
            Place place = (Place)Setup.Town("ירושלים").Clone();
            place.Eda = eda;
            return place;
        }

        [Fact]
        public void HebrewDateAgreesWithTheHebrewCalendarAndLeadsBack()
        {
            // System.Globalization's HebrewCalendar serves as the reference. Every day from 2000
            // through 2040 is compared, and each is also converted back.
            HebrewCalendar calendar = new HebrewCalendar();
            for (DateTime d = new DateTime(2000, 1, 1); d.Year <= 2040; d = d.AddDays(1))
            {
                HebrewDate h = new HebrewDate();
                h.Gregorian = d;
                int month = calendar.GetMonth(d);
                if (calendar.IsLeapYear(calendar.GetYear(d)))
                {
                    month = month == 6 ? 13 : month == 7 ? 14 : month > 7 ? month - 1 : month;
                }
                Assert.Equal(calendar.GetYear(d), h.Year);
                Assert.Equal(month - 1, h.Month);
                // Days are zero-based too: the 1st of a month is Day 0.
                Assert.Equal(calendar.GetDayOfMonth(d) - 1, h.Day);
                // The round trip must give back the exact Gregorian day it started from.
                Assert.Equal(d, HebrewDate.ToGregorian(new HebrewDate(h.Year, h.Month, h.Day)));
            }

            Assert.Equal("ד' טבת ה'תשפ\"ז", Day(2026, 12, 14).HebrewDate);
            Assert.Equal("זשה", HebrewDate.Siman(5787));
            // The label appears on the two change days tested and is empty on the day before the
            // autumn change.
            Assert.Equal("שעון קיץ", HebrewDate.DaylightSavingTime(new DateTime(2026, 3, 27)));
            Assert.Equal("שעון חורף", HebrewDate.DaylightSavingTime(new DateTime(2026, 10, 25)));
            Assert.Equal(string.Empty, HebrewDate.DaylightSavingTime(new DateTime(2026, 10, 24)));

            // In Israel (the day above was Jerusalem's) summer time follows the zone's rules.
            TimeZoneInfo israel = TimeZoneInfo.FindSystemTimeZoneById("Israel Standard Time");
            // Compares IsDaylightSavingTime with the system zone for every day from 2013 to 2037.
            // Each day is sampled at 03:00.
            for (DateTime d = new DateTime(2013, 1, 1); d.Year <= 2037; d = d.AddDays(1))
            {
                HebrewDate h = new HebrewDate();
                h.Gregorian = d;
                // The date is the failure message, so a mismatch names its day.
                Assert.True(israel.IsDaylightSavingTime(d.AddHours(3)) == h.IsDaylightSavingTime, d.ToString("yyyy-MM-dd"));
            }
        }

        [Fact]
        public void MoladTextsGimatriaAndShmitaYear()
        {
            HebrewDate tevet = new HebrewDate();
            tevet.Gregorian = new DateTime(2026, 12, 20);
            // 2026-12-20 lies in Tevet, so Molad gives that month's molad. The 2026-12-14 day is
            // past the Tevet molad of 2026-12-09 used below, so NextMolad gives the following one.
            Assert.Equal("יום רביעי, בשעה 11 לפני הצהרים, 11 דקות ו4 חלקים", tevet.Molad);
            JeweishDay jd = Day(2026, 12, 14);
            Assert.Equal("ליל שישי, בשעה 11 בלילה, 55 דקות ו5 חלקים", jd.NextMolad);
            Assert.Equal("שנה חמישית לשמיטה", jd.Shmita);
            // 15 and 16 are written ט"ו and ט"ז rather than in plain letter order. A single
            // letter, as for 100, takes a geresh instead of a gershayim.
            Assert.Equal("ט\"ו", HebrewDate.Gimatria(15));
            Assert.Equal("ט\"ז", HebrewDate.Gimatria(16));
            Assert.Equal("ק'", HebrewDate.Gimatria(100));
        }

        [Fact]
        public void MoladTimeFollowsTheMoladSeriesOverCenturies()
        {
            // 29 days, 12 hours and 793 parts of 3 1/3 seconds each.
            double month = 29 * 86400 + 12 * 3600 + 793 * 10 / 3.0;
            // Wednesday 2026-12-09 11:11:13⅓ matches the "11 minutes and 4 parts" text above,
            // since 4 parts are 4·10/3 = 13.33 s.
            DateTime tevet5787 = new DateTime(2026, 12, 9, 11, 11, 13).AddMilliseconds(333);
            // About 3,600 months, roughly 121 years back and 170 forward, so any drift in the
            // series would add up.
            for (int k = -1500; k <= 2100; k++)
            {
                DateTime molad = tevet5787.AddSeconds(k * month);
                HebrewDate h = new HebrewDate();
                // Ten days after the molad's date is well inside the month that molad belongs to,
                // so MoladTime should return this same molad.
                h.Gregorian = molad.Date.AddDays(10);
                // The last argument is the tolerance Setup.Near allows.
                Setup.Near(molad, h.MoladTime, 4);
            }
        }

        [Fact]
        public void HolidaysAndFastsOfTheYear()
        {
            Assert.Equal("ג' חנוכה", Day(2026, 12, 7).Holiday);
            // Set on 2026-05-21, the Thursday before the Friday Shavuot, and empty the day before.
            Assert.Equal("ערוב תבשילין", Day(2026, 5, 21).EruvTavshilin);
            Assert.Equal(string.Empty, Day(2026, 5, 20).EruvTavshilin);

            JeweishDay kippur = Day(2026, 9, 21);
            Assert.True(kippur.IsYomTov(new DateTime(2026, 9, 21)));
            Assert.Equal("yomtov", kippur.HolidayObject.holiday_type);
            // The fast's end is MotzeyShabat formatted as HH:mm, so the strings compare directly.
            Assert.Equal(kippur.MotzeyShabat.ToString("HH:mm"), kippur.EndFast);
            JeweishDay erevKippur = Day(2026, 9, 20);
            // Looks up the name configured for candle lighting through Method, then reads that
            // time through the string indexer.
            Assert.Equal(erevKippur[erevKippur.Method[Method.Properties.HadlakatNerot]].ToString("HH:mm"), erevKippur.StartFast);

            JeweishDay tishaBeav = Day(2026, 7, 23);
            // Tisha Beav starts at the previous day's sunset and ends at tzeit hakochavim.
            Assert.Equal(Day(2026, 7, 22).SunSet.ToString("HH:mm"), tishaBeav.StartFast);
            Assert.Equal(tishaBeav.ZetHakochavim.ToString("HH:mm"), tishaBeav.EndFast);

            JeweishDay tevet10 = Day(2026, 12, 20);
            // A minor fast runs from dawn to tzeit. A plain day gives empty strings.
            Assert.Equal(tevet10.AlotHashahar.ToString("HH:mm"), tevet10.StartFast);
            Assert.Equal(tevet10.ZetHakochavim.ToString("HH:mm"), tevet10.EndFast);
            Assert.Equal(string.Empty, Day(2026, 12, 14).StartFast);

            JeweishDay erevPesach = Day(2026, 4, 1);
            // An ordinal comparison of the two strings orders them in time only if both share one
            // fixed-width 24-hour form.
            Assert.True(string.CompareOrdinal(erevPesach.EndHametzEating, erevPesach.EndHametz) < 0);
            // The next day, the first day of Pesach, has no chametz times.
            Assert.Equal(string.Empty, Day(2026, 4, 2).EndHametz);
        }

        [Fact]
        public void PurimIsKeptByWalledCitiesOnTheNextDay()
        {
            // 2026-03-03 is Purim for Tel Aviv and 2026-03-04 for Jerusalem, so each gets Al
            // Hanisim on one day only.
            Assert.Equal("על הנסים", Day(2026, 3, 3, "תל אביב").AlHanisim);
            Assert.Equal(string.Empty, Day(2026, 3, 3).AlHanisim);
            Assert.Equal(string.Empty, Day(2026, 3, 4, "תל אביב").AlHanisim);
            Assert.Equal("על הנסים", Day(2026, 3, 4).AlHanisim);
        }

        [Fact]
        public void SecondFestivalDayIsKeptAbroadOnly()
        {
            // 2026-04-03 is the first day of chol hamoed in Jerusalem but still Pesach in New
            // York, and it is not a Yom Tov in Israel.
            Assert.Equal("א דחוה'מ", Day(2026, 4, 3).Holiday);
            Assert.Equal("פסח", new JeweishDay(new DateTime(2026, 4, 3), Setup.NewYork()).Holiday);
            Assert.False(Day(2026, 4, 3).IsYomTov(new DateTime(2026, 4, 3)));
            // Abroad chol hamoed starts a day later, so 2026-04-06 is only its third day.
            Assert.Equal("ג דחוה'מ", new JeweishDay(new DateTime(2026, 4, 6), Setup.NewYork()).Holiday);
        }

        [Fact]
        public void CommunityDaysOfHabadAndTunisia()
        {
            // The community day shows only with that Eda; the same date without it gives an empty
            // Holiday.
            Assert.Equal("חג הגאולה", new JeweishDay(new DateTime(2026, 11, 29), WithEda(JeweishDay.Edot.Habad)).Holiday);
            Assert.Equal("סעודת יתרו", new JeweishDay(new DateTime(2027, 1, 28), WithEda(JeweishDay.Edot.Tunisai)).Holiday);
            Assert.Equal(string.Empty, Day(2027, 1, 28).Holiday);
        }

        [Fact]
        public void BirkatLevanaOfASfaradiPlace()
        {
            Place sfaradi = WithEda(JeweishDay.Edot.Sfaradi);
            JeweishDay jd = new JeweishDay(new DateTime(2026, 12, 14), sfaradi);

            // The expected start is seven days after the Tevet molad of 2026-12-09 11:11:13, in
            // whole seconds.
            Assert.Equal(new DateTime(2026, 12, 16, 11, 11, 13), jd.StartBirkatLevana);
            // The expected end is the dawn of 2026-12-24.
            Assert.Equal(new JeweishDay(new DateTime(2026, 12, 24), sfaradi).AlotHashahar, jd.EndBirkatLevana);
        }

        [Fact]
        public void BirkatLevanaOfAnAshkenaziPlaceStartsAfterShabbat()
        {
            // Three days after the molad is Saturday 2026-12-12 at 11:11, so the start is the end
            // of that Shabbat.
            Place askenazi = WithEda(JeweishDay.Edot.Askenazi);
            JeweishDay jd = new JeweishDay(new DateTime(2026, 12, 14), askenazi);
            // The expected value is the MotzeyShabat of the Saturday itself.
            Assert.Equal(new JeweishDay(new DateTime(2026, 12, 12), askenazi).MotzeyShabat, jd.StartBirkatLevana);
        }
    }
}
