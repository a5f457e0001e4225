using System;
using Xunit;

namespace JewishTimes.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void MoladTimeFollowsTheMoladSeriesOverCenturies()
        {
            // 29 days, 12 hours and 793 parts of 3 1/3 seconds each.
            double month = 29 * 86400 + 12 * 3600 + 793 * 10 / 3.0;
            DateTime tevet5787 = new DateTime(2026, 12, 9, 11, 11, 13).AddMilliseconds(333);
            for (int k = -1500; k <= 2100; k++)
            {
                DateTime molad = tevet5787.AddSeconds(k * month);
                HebrewDate h = new HebrewDate();
                h.Gregorian = molad.Date.AddDays(10);
                Setup.Near(molad, h.MoladTime, 4);
            }
        }

        [Fact]
        public void BirkatLevanaOfASfaradiPlaceStartsSevenDaysAfterTheMolad()
        {
            Place sfaradi = (Place)Setup.Town("ירושלים").Clone();
            sfaradi.Eda = JeweishDay.Edot.Sfaradi;
            JeweishDay jd = new JeweishDay(new DateTime(2026, 12, 14), sfaradi);

            Assert.Equal(new DateTime(2026, 12, 16, 11, 11, 13), jd.StartBirkatLevana);
        }
    }
}
