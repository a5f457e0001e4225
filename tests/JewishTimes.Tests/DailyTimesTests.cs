/*
 * Checks JeweishDay's daily times: Jerusalem sun times against fixed values, halachic hours as
 * twelfths of the sunrise-to-sunset day, fixed offsets from sunset, summer time in Israel and New
 * York, and the search for the coming Shabbat from a weekday.
 */
using System;
using Xunit;

namespace JewishTimes.Tests
{
    public class DailyTimesTests
    {
        [Fact]
        public void JerusalemDayHasSunTimesAndTheOpinionsDerivedFromThem()
        {
            JeweishDay jd = new JeweishDay(new DateTime(2026, 12, 14), Setup.Town("ירושלים"));

            // Setup.Near is used with its default tolerance here.
            Setup.Near(new DateTime(2026, 12, 14, 6, 30, 51), jd.SunRise);
            Setup.Near(new DateTime(2026, 12, 14, 16, 36, 33), jd.SunSet);
            // For these values 06:30:51 to 16:36:33 is 605.7 minutes, so one relative hour is
            // about 50.48 minutes.
            Assert.Equal((jd.SunSet - jd.SunRise).TotalMinutes / 12, jd.RelativeHour, 6);
            // GRA times count hours from sunrise: shma at 3 hours, about 09:02 here; tefila at 4;
            // midday at 6.
            Setup.Near(jd.SunRise.AddMinutes(3 * jd.RelativeHour), jd.SofZmanKriatShmaGra, 1);
            Setup.Near(jd.SunRise.AddMinutes(4 * jd.RelativeHour), jd.SofZmanTfilaGra, 1);
            Setup.Near(jd.SunRise.AddMinutes(6 * jd.RelativeHour), jd.MidDay, 1);
            // Mincha gedola is a fixed 30 minutes after midday, not half a relative hour.
            Assert.Equal(jd.MidDay.AddMinutes(30), jd.MinhaGedola);
            Setup.Near(jd.SunRise.AddMinutes(9.5 * jd.RelativeHour), jd.MinhaKtana, 1);
            Setup.Near(jd.SunRise.AddMinutes(10.75 * jd.RelativeHour), jd.PlagHamincha, 1);
            // Candles at 40 minutes before sunset, Jerusalem's Hadlakatnerot, and Rabenu Tam at a
            // fixed 72 minutes after sunset.
            Assert.Equal(jd.SunSet.AddMinutes(-40), jd.HadlakatNerot);
            Assert.Equal(jd.SunSet.AddMinutes(72), jd.RabenuTam);
            // The string indexer reaches the same value by its Hebrew name.
            Assert.Equal(jd.MidDay, jd["חצות היום"]);
            Assert.Equal(jd.MotzeyShabat, jd.MozaeyShabat);
            Assert.True(jd.AlotHashahar < jd.ZmanTalitVeTfilin && jd.ZmanTalitVeTfilin < jd.SunRise);
            Assert.True(jd.SofZmanKriatShmaMagen < jd.SofZmanKriatShmaGra && jd.SofZmanTfilaMagen < jd.SofZmanTfilaGra);
            Assert.True(jd.SunSet < jd.ZetHakochavim && jd.ZetHakochavim < jd.MotzeyShabat && jd.MotzeyShabat < jd.RabenuTam);
        }

        [Fact]
        public void SummerTimeAddsAnHourInIsraelAndAbroad()
        {
            JeweishDay jerusalem = new JeweishDay(new DateTime(2026, 6, 21), Setup.Town("ירושלים"));
            // The expected sunset near 19:47 is an hour later than standard time would give.
            Setup.Near(new DateTime(2026, 6, 21, 5, 34, 5), jerusalem.SunRise);
            Setup.Near(new DateTime(2026, 6, 21, 19, 47, 46), jerusalem.SunSet);

            JeweishDay newYork = new JeweishDay(new DateTime(2026, 6, 21), Setup.NewYork());
            Setup.Near(new DateTime(2026, 6, 21, 5, 24, 58), newYork.SunRise);
            Setup.Near(new DateTime(2026, 6, 21, 20, 30, 44), newYork.SunSet);
        }

        [Fact]
        public void ComingShabbatIsFoundFromAWeekday()
        {
            Place jerusalem = Setup.Town("ירושלים");
            JeweishDay monday = new JeweishDay(new DateTime(2026, 12, 14), jerusalem);

            // From Monday 2026-12-14, the candles belong to Friday the 18th at that day's sunset
            // minus 40 minutes.
            Assert.Equal(new JeweishDay(new DateTime(2026, 12, 18), jerusalem).SunSet.AddMinutes(-40), monday.HadlakatNerotNextShabbat);
            Assert.Equal(new DateTime(2026, 12, 19), monday.MotzeyShabatNextShabbat.Date);
            Assert.Equal(new DateTime(2026, 12, 18), monday.SunsetNextFriday.Date);
        }

        [Fact]
        public void ComingYomTovOnFridayRunsIntoShabbat()
        {
            // Shavuot 5786 falls on Friday 2026-05-22: candles on Thursday, the end on Saturday.
            JeweishDay tuesday = new JeweishDay(new DateTime(2026, 5, 19), Setup.Town("ירושלים"));

            // Candles move to Thursday, the eve of the Yom Tov, and the end to Saturday night,
            // because Shabbat follows the Yom Tov directly.
            Assert.Equal(new DateTime(2026, 5, 21), tuesday.HadlakatNerotNextShabbat.Date);
            Assert.Equal(new DateTime(2026, 5, 23), tuesday.MotzeyShabatNextShabbat.Date);
        }
    }
}
