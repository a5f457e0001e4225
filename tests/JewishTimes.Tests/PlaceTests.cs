using System;
using System.Data;
using Xunit;

namespace JewishTimes.Tests
{
    public class PlaceTests
    {
        [Fact]
        public void StaticSunriseOfAnImportedYearServesEveryYearOnItsOwnDate()
        {
            DataTable table = new DataTable();
            table.Columns.Add("date", typeof(string));
            table.Columns.Add("sunrise", typeof(string));
            table.Rows.Add("01/01/2024", "06:40:10");
            table.Rows.Add("2024-01-02", "06:41:20");
            DataSet data = new DataSet();
            data.Tables.Add(table);
            Place place = (Place)Setup.Town("ירושלים").Clone();

            place.ImportStaticSunrise(data);

            Assert.Equal(new DateTime(2026, 1, 2, 6, 41, 20), new JeweishDay(new DateTime(2026, 1, 2), place).StaticSunRise);
            Assert.Equal(new DateTime(2027, 1, 2, 6, 41, 20), new JeweishDay(new DateTime(2027, 1, 2), place).StaticSunRise);
        }

        [Fact]
        public void FixTimeTableImportKeepsTheLastRunOfCorrections()
        {
            Place place = (Place)Setup.Town("ירושלים").Clone();
            DataTable table = new DataTable();
            table.Columns.Add("date", typeof(DateTime));
            table.Columns.Add("sunrise", typeof(DateTime));
            table.Columns.Add("sunset", typeof(DateTime));
            for (int day = 1; day <= 20; day++)
            {
                JeweishDay computed = new JeweishDay(new DateTime(2026, 1, day), place);
                table.Rows.Add(computed.SunRise.Date, computed.SunRise.AddSeconds(day <= 10 ? 150 : 210), computed.SunSet);
            }
            DataSet data = new DataSet();
            data.Tables.Add(table);

            place.FixTimeTable.Import(data, place);

            DataTable sunRise = place.FixTimeTable.DataSet.Tables["SunRise"];
            Assert.Equal(2, sunRise.Rows.Count);
            Assert.Equal(new object[] { 1, 10, 2 }, sunRise.Rows[0].ItemArray);
            Assert.Equal(new object[] { 11, 20, 3 }, sunRise.Rows[1].ItemArray);
            JeweishDay jd = new JeweishDay(new DateTime(2026, 1, 15), place);
            Assert.Equal(jd.SunRise.AddMinutes(3), jd.FixedSunRise);
        }

        [Fact]
        public void HalfHourZoneKeepsItsHalfHourFromDayToDay()
        {
            Place mumbai = new Place
            {
                Name = "Mumbai",
                Lat = new LatitudeCoords(19, 4, 0, LatitudeCoords.Direction.North),
                Lon = new LongitudeCoords(72, 53, 0, LongitudeCoords.Direction.East),
                TimeZone = 5.5,
                TimeZoneName = "India Standard Time",
                Israel = false
            };

            Setup.Near(new DateTime(2026, 1, 15, 7, 14, 38), new JeweishDay(new DateTime(2026, 1, 15), mumbai).SunRise);
            Setup.Near(new DateTime(2026, 1, 16, 7, 14, 38), new JeweishDay(new DateTime(2026, 1, 16), mumbai).SunRise);
        }

        [Fact]
        public void CloneKeepsTheZoneAndTheCommunity()
        {
            Place newYork = Setup.NewYork();
            Place copy = (Place)newYork.Clone();
            for (int day = 14; day <= 15; day++)
            {
                DateTime date = new DateTime(2026, 12, day);
                Assert.Equal(new JeweishDay(date, newYork).SunRise, new JeweishDay(date, copy).SunRise);
            }

            Place sfarad = (Place)Setup.Town("ירושלים").Clone();
            sfarad.Eda = JeweishDay.Edot.Sfarad;
            Assert.Equal(JeweishDay.Edot.Sfarad, ((Place)sfarad.Clone()).Eda);
        }
    }
}
