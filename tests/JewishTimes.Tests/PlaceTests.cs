/*
 * Tests Place and the coordinate, correction-table and sun-angle types. Covered are static sunrise
 * imports, FixTimeTable imports and cloning, half-hour and named time zones, the built-in town
 * registry with its XML file and IDs, and degree conversions. Most cases work on a clone of
 * Jerusalem so the registry's copy keeps its settings. One case saves, loads and deletes
 * AllPlace.xml in the working directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
            // The two rows use different date forms, and the import has to take both without
            // throwing.
            table.Rows.Add("01/01/2024", "06:40:10");
            table.Rows.Add("2024-01-02", "06:41:20");
            DataSet data = new DataSet();
            data.Tables.Add(table);
            Place place = (Place)Setup.Town("ירושלים").Clone();

            place.ImportStaticSunrise(data);

            // The table's year, 2024, plays no part: 2026 and 2027 read the same 2 January value.
            Assert.Equal(new DateTime(2026, 1, 2, 6, 41, 20), new JeweishDay(new DateTime(2026, 1, 2), place).StaticSunRise);
            Assert.Equal(new DateTime(2027, 1, 2, 6, 41, 20), new JeweishDay(new DateTime(2027, 1, 2), place).StaticSunRise);

            // A common-year table serves a leap year from 29 February on one slot later.
            table.Rows.Clear();
            table.Rows.Add("2025-02-28", "06:20:00");
            table.Rows.Add("2025-03-01", "06:19:00");
            table.Rows.Add("2025-12-31", "06:39:00");
            place = (Place)Setup.Town("ירושלים").Clone();
            place.ImportStaticSunrise(data);
            // In 2028 1 March is day 61 against day 60 in 2025, so the lookup moves one slot on
            // and lands on the 2025-03-01 row. Likewise 2028-12-31, day 366, reads the 2025-12-31
            // row, day 365.
            Assert.Equal(new DateTime(2028, 3, 1, 6, 19, 0), new JeweishDay(new DateTime(2028, 3, 1), place).StaticSunRise);
            Assert.Equal(new DateTime(2028, 12, 31, 6, 39, 0), new JeweishDay(new DateTime(2028, 12, 31), place).StaticSunRise);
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
                // Sunrise is observed 150 s late on days 1–10 and 210 s late on days 11–20. Sunset
                // is left as computed.
                table.Rows.Add(computed.SunRise.Date, computed.SunRise.AddSeconds(day <= 10 ? 150 : 210), computed.SunSet);
            }
            // A summer day observed an hour off, less 2.5 minutes, is corrected by -3 minutes.
            JeweishDay july = new JeweishDay(new DateTime(2026, 7, 1), place);
            // Both July times are 57.5 minutes later than computed.
            table.Rows.Add(july.SunRise.Date, july.SunRise.AddSeconds(3600 - 150), july.SunSet.AddSeconds(3600 - 150));
            DataSet data = new DataSet();
            data.Tables.Add(table);

            place.FixTimeTable.Import(data, place);

            DataTable sunRise = place.FixTimeTable.DataSet.Tables["SunRise"];
            // Consecutive days with the same correction collapse into one row of first day, last
            // day and minutes, giving three rows here.
            Assert.Equal(3, sunRise.Rows.Count);
            // Per the asserts, 150 s becomes 2 minutes and 210 s becomes 3.
            Assert.Equal(new object[] { 1, 10, 2 }, sunRise.Rows[0].ItemArray);
            Assert.Equal(new object[] { 11, 20, 3 }, sunRise.Rows[1].ItemArray);
            // 1 July 2026 is day 31+28+31+30+31+30+1 = 182. Once the hour is taken off it is 150 s
            // early, stored as -3.
            Assert.Equal(new object[] { 182, 182, -3 }, sunRise.Rows[2].ItemArray);
            // In the sunset table the July row comes second, after the January days.
            Assert.Equal(new object[] { 182, 182, -3 }, place.FixTimeTable.DataSet.Tables["SunSet"].Rows[1].ItemArray);
            JeweishDay jd = new JeweishDay(new DateTime(2026, 1, 15), place);
            // 15 January falls in the 11–20 run, so the fixed sunrise is 3 minutes after the
            // computed one.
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
            // A 5.5-hour offset must give the same clock time on consecutive days, so the half
            // hour is not lost between days.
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
                // The clone must give the same sunrise as its source on both days.
                Assert.Equal(new JeweishDay(date, newYork).SunRise, new JeweishDay(date, copy).SunRise);
            }

            Place sfarad = (Place)Setup.Town("ירושלים").Clone();
            sfarad.Eda = JeweishDay.Edot.Sfarad;
            Assert.Equal(JeweishDay.Edot.Sfarad, ((Place)sfarad.Clone()).Eda);
            // The haftara-method argument, passed as an int, decides the new place's Eda.
            Place shami = new Place("שמי", sfarad.Lon, sfarad.Lat, 2, (int)ParashatHashavua.HaftaraMethods.TemaniShami, "חזון שמים", true, false, 20);
            Assert.Equal(JeweishDay.Edot.TemaniShami, shami.Eda);
        }

        [Fact]
        public void BuiltInTownsRegistryAndItsFile()
        {
            Place.Initialize();
            // Initialize registers 50 towns, all in one country.
            Assert.Equal(50, Place.places.Count);
            Assert.Equal(new List<string> { "ישראל" }, Place.Countries);
            Assert.Equal(50, Place.PlacesByCountry("ישראל").Count);

            Place.Save();
            // The test relies on Save with no argument writing AllPlace.xml in the working
            // directory, then loads it back and deletes it.
            Place.Load("AllPlace.xml");
            File.Delete("AllPlace.xml");
            Place jerusalem = Setup.Town("ירושלים");
            Assert.Equal(50, Place.places.Count);
            // 31°47′N and 35°13′E as decimal degrees, checked to 9 places.
            Assert.Equal(31 + 47 / 60d, jerusalem.Lat.ToDouble(), 9);
            Assert.Equal(35 + 13 / 60d, jerusalem.Lon.ToDouble(), 9);
            Assert.Equal(2, jerusalem.TimeZone);
            Assert.Equal(40, jerusalem.Hadlakatnerot);

            Place copy = (Place)jerusalem.Clone();
            // The clone's name gets "העתק" appended.
            Assert.Equal("ירושליםהעתק", copy.Name);
            copy.CreateID();
            Place.places.Add(copy);
            Place second = new Place { Name = "שני" };
            second.CreateID();
            Place abroad = Setup.NewYork();
            abroad.CreateID();
            Assert.Same(copy, Place.FindById(copy.ID));
            copy.Delete();
            // second got its ID after copy was added and before copy was deleted, so it is copy.ID
            // + 1.
            Assert.Equal(copy.ID + 1, second.ID);
            // The abroad place gets ID 1000.
            Assert.Equal(1000, abroad.ID);
            // Once deleted, the copy is no longer found by its ID.
            Assert.Null(Place.FindById(copy.ID));

            // Place.Add takes longitude before latitude. The new town gets Country ישראל and, once
            // deleted, leaves the count at 50.
            Place.Add("עיר", new LongitudeCoords(35, 0, 0, LongitudeCoords.Direction.East), new LatitudeCoords(32, 0, 0, LatitudeCoords.Direction.North), 2, 0, "חזון שמים", true, false, 20);
            Place added = Setup.Town("עיר");
            Assert.Equal("ישראל", added.Country);
            added.Delete();
            Assert.Equal(50, Place.places.Count);
        }

        [Fact]
        public void TimeZoneOfAPlaceAndItsSummerTime()
        {
            Place newYork = Setup.NewYork();
            Assert.True(newYork.IsSummerTime(new DateTime(2026, 7, 1)));
            Assert.False(newYork.IsSummerTime(new DateTime(2026, 12, 1)));
            // TimeZone holds the standard offset, -5, even though July counts as summer time.
            Assert.Equal(-5, newYork.TimeZone);

            Place unnamed = new Place { TimeZone = 7 };
            // After GetTimeZone, a place with no zone name reports Israel Standard Time with
            // offset 2, not the 7 it was given. The asserts below run after that call.
            Assert.Equal(2, unnamed.GetTimeZone().BaseUtcOffset.TotalHours);
            Assert.Equal("Israel Standard Time", unnamed.TimeZoneName);
            Assert.Equal(2, unnamed.TimeZone);
        }

        [Fact]
        public void CorrectionTablesAreCopiedAndImportsNeedTheirColumns()
        {
            FixTimeTable table = new FixTimeTable();
            table.DataSet.Tables["SunRise"].Rows.Add(1, 10, 2);
            table.DataSet.Tables["SunSet"].Rows.Add(5, 6, -1);
            FixTimeTable copy = (FixTimeTable)table.Clone();
            Assert.Equal(new object[] { 1, 10, 2 }, copy.DataSet.Tables["SunRise"].Rows[0].ItemArray);
            Assert.Equal(new object[] { 5, 6, -1 }, copy.DataSet.Tables["SunSet"].Rows[0].ItemArray);
            // Day 5 lies in the 1–10 row, so 07:00 becomes 07:02. Day 11 lies outside it and is
            // unchanged.
            Assert.Equal(new DateTime(2026, 1, 5, 7, 2, 0), copy.GetFixedTime(new DateTime(2026, 1, 5, 7, 0, 0), "SunRise"));
            Assert.Equal(new DateTime(2026, 1, 11, 7, 0, 0), copy.GetFixedTime(new DateTime(2026, 1, 11, 7, 0, 0), "SunRise"));

            DataTable noSunrise = new DataTable();
            noSunrise.Columns.Add("date", typeof(DateTime));
            noSunrise.Columns.Add("sunset", typeof(DateTime));
            DataSet data = new DataSet();
            data.Tables.Add(noSunrise);
            Place place = (Place)Setup.Town("ירושלים").Clone();
            // Both imports throw a plain Exception whose second line, after the first '\n', names
            // the missing "sunrise" column.
            Assert.Contains("sunrise", Assert.Throws<Exception>(() => place.FixTimeTable.Import(data, place)).Message.Split('\n')[1]);
            Assert.Contains("sunrise", Assert.Throws<Exception>(() => place.ImportStaticSunrise(data)).Message.Split('\n')[1]);
        }

        [Fact]
        public void SunPositionAtNoonAndAtSunrise()
        {
            Place telAviv = Setup.Town("תל אביב");
            // Zone 2 is used even in June, so noon is in standard time.
            SunAngle sun = new SunAngle(telAviv.Lat, telAviv.Lon, 2);
            DateTime highest = DateTime.MinValue;
            double elevation = double.MinValue;
            double azimuth = 0;
            // Scans each minute from 10:30 to 12:59 and keeps the highest elevation and its
            // azimuth.
            for (DateTime t = new DateTime(2026, 6, 21, 10, 30, 0); t.Hour < 13; t = t.AddMinutes(1))
            {
                sun.Calculate(t);
                if (sun.Elevation > elevation)
                {
                    highest = t;
                    elevation = sun.Elevation;
                    azimuth = sun.Azimuth;
                }
            }
            // Scaled by SunAngle.DR, the peak must be 81.36 within 0.2, and the azimuth 180 within
            // 5.
            Assert.Equal(81.36, elevation * SunAngle.DR, 0.2);
            Setup.Near(new DateTime(2026, 6, 21, 11, 42, 0), highest, 5 * 60);
            Assert.Equal(180, azimuth * SunAngle.DR, 5.0);

            JeweishDay jd = new JeweishDay(new DateTime(2026, 6, 21), telAviv);
            // At -0.833 degrees elevation the time must match sunrise within 120, the same horizon
            // SunTimes uses through its 90.833 zenith.
            Setup.Near(jd.SunRise, jd.GetTimeFromElevation(jd.SunRise, -0.833), 120);
        }

        [Fact]
        public void CoordinatesFromAndToDegrees()
        {
            LatitudeCoords south = new LatitudeCoords(33, 52, 12, LatitudeCoords.Direction.South);
            // A southern latitude converts to a negative value.
            Assert.Equal(-(33 + 52 / 60d + 12 / 3600d), south.ToDouble(), 9);
            LatitudeCoords copy = (LatitudeCoords)south.Clone();
            copy.MDegrees = 1;
            // Changing the clone leaves the original's degrees at 33.
            Assert.Equal(33, south.MDegrees);
            Assert.Equal(-(1 + 52 / 60d + 12 / 3600d), copy.ToDouble(), 9);

            LongitudeCoords lon = new LongitudeCoords(34.775);
            // 34.775 splits into 34°, 0.775·60 = 46.5′ → 46′, and 0.5·60 = 30″.
            Assert.Equal(new[] { 34, 46, 30 }, new[] { lon.MDegrees, lon.MMinutes, lon.MSeconds });
            Assert.Equal(34.775, lon.ToDouble(), 9);
            Assert.Equal(LongitudeCoords.Direction.West, ((LongitudeCoords)new LongitudeCoords(1, 2, 3, LongitudeCoords.Direction.West).Clone()).MDirection);

            // Negative values are southern latitudes and western longitudes.
            Assert.Equal(-33.87, new LatitudeCoords(-33.87).ToDouble(), 9);
            LongitudeCoords west = new LongitudeCoords(-0.5);
            Assert.Equal(new[] { 0, 30, 0 }, new[] { west.MDegrees, west.MMinutes, west.MSeconds });
            Assert.Equal(-0.5, west.ToDouble(), 9);
        }
    }
}
