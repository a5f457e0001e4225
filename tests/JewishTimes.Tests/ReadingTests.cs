/*
 * Tests JeweishDay's readings and prayer texts for different communities. Each case builds a
 * Jerusalem clone with an Eda set, Sfaradi by default, and uses New York for diaspora cases. It
 * also tests the omer wording, daily study cycles, and the Halacha and Habad tables. Those tables
 * live in static All fields backed by XML files, so the tests reset All to null and delete the
 * files they create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;

namespace JewishTimes.Tests
{
    public class ReadingTests
    {
        /// <summary>
        /// Sets Eda on a clone rather than on the place Setup.Town returns.
        /// </summary>
        static JeweishDay Day(int year, int month, int day, JeweishDay.Edot eda = JeweishDay.Edot.Sfaradi)
        {
            Place place = (Place)Setup.Town("ירושלים").Clone();
            place.Eda = eda;
            return new JeweishDay(new DateTime(year, month, day), place);
        }

        [Fact]
        public void WeeklyPortionHaftaraAndHolidayReading()
        {
            JeweishDay vayigash = Day(2026, 12, 19);
            Assert.Equal("ויגש", vayigash.Parasha);
            Assert.Equal("ואתה בן אדם (יחזקאל לז,טו-כח)", vayigash.Haftara);

            Assert.Equal("בהעלותך", Day(2026, 5, 30).ParashaOnly);
            // Abroad, Saturday 2026-05-23 is the second day of Shavuot, so New York reads one
            // portion behind Israel on the 30th.
            Assert.Equal("נשא", new JeweishDay(new DateTime(2026, 5, 30), Setup.NewYork()).ParashaOnly);

            // A weekday Chanukah reading and a chol hamoed reading, each chosen by date.
            Assert.Equal("ביום השלישי", Day(2026, 12, 7).KriatHatoraToday);
            Assert.Equal("אם כסף", Day(2026, 4, 6).KriatHatoraToday);
        }

        [Fact]
        public void SpecialShabbatAndCustoms()
        {
            JeweishDay vayeshev = Day(2026, 12, 5);
            Assert.Equal("וישב", vayeshev.ParashaOnly);
            Assert.Equal("שבת חנוכה", vayeshev.ParashaPlus);
            Assert.Equal("שבת מברכין", vayeshev.ParashaDetails);
            // The three parts are joined with ", ".
            Assert.Equal("וישב, שבת חנוכה, שבת מברכין", vayeshev.Parasha);
            Assert.Equal(vayeshev.HaftaraSfaradi, vayeshev.Haftara);
            // Haftara follows the place's Eda: the Sfaradi place reads HaftaraSfaradi and the
            // Askenazi clone reads HaftaraAshkenazi.
            Assert.Equal(vayeshev.HaftaraAshkenazi, Day(2026, 12, 5, JeweishDay.Edot.Askenazi).Haftara);
            Assert.NotEqual(string.Empty, vayeshev.HaftaraTemani);
            Assert.NotEqual(string.Empty, vayeshev.MenoratHamaor);
            Assert.Equal("פרק קל\"א, קל\"ב", Day(2026, 12, 10).MenoratHamaor);
            // A known siman, the one given for 5787 in CalendarTests, returns text starting with
            // its case label. An unknown siman throws Exception.
            Assert.StartsWith("case \"זשה\":", ParashatHashavua.getSimanAsArray("זשה"));
            Assert.Throws<Exception>(() => ParashatHashavua.getSimanAsArray("אאא"));
        }

        [Fact]
        public void EachCustomGetsItsOwnTableOfPortions()
        {
            // In Israel in 5786 the Temani Baladi custom reads Chukat and Balak together.
            Place jerusalem = Setup.Town("ירושלים");
            Place temani = (Place)jerusalem.Clone();
            // Each clone gets its own ID before its Eda is set.
            temani.ID = 77;
            temani.Eda = JeweishDay.Edot.TemaniBaladi;
            Place askenazi = (Place)jerusalem.Clone();
            askenazi.ID = 78;
            askenazi.Eda = JeweishDay.Edot.Askenazi;
            DateTime date = new DateTime(2026, 6, 20);

            Assert.Equal("חקת", new JeweishDay(date, jerusalem).ParashaOnly);
            // Only the Temani Baladi place joins the two portions; plain Jerusalem and the
            // Askenazi clone do not.
            Assert.Equal("חקת בלק", new JeweishDay(date, temani).ParashaOnly);
            Assert.Equal("חקת", new JeweishDay(date, askenazi).ParashaOnly);

            // Abroad the custom reads Matot and Masei together in 5779 and 5782.
            Place temaniAbroad = Setup.NewYork();
            temaniAbroad.Eda = JeweishDay.Edot.TemaniBaladi;
            Assert.Equal("מטות ומסעי", new JeweishDay(new DateTime(2019, 8, 3), temaniAbroad).ParashaOnly);
            Assert.Equal("מטות ומסעי", new JeweishDay(new DateTime(2022, 7, 30), temaniAbroad).ParashaOnly);
        }

        [Fact]
        public void PrayerChangesOfTheDay()
        {
            string roshHodesh = Day(2026, 11, 11).TefilaChanges;
            // A Rosh Hodesh day lists both additions. An ordinary day gives an empty text.
            Assert.Contains("יעלה ויבוא", roshHodesh);
            Assert.Contains("הלל בדילוג", roshHodesh);
            Assert.Equal(string.Empty, Day(2026, 12, 14).TefilaChanges);

            // The same date gives the text only for the Askenazi place.
            Assert.Equal("לדוד ה' אורי וישעי", Day(2026, 8, 20, JeweishDay.Edot.Askenazi).Ledavid);
            Assert.Equal(string.Empty, Day(2026, 8, 20).Ledavid);

            Assert.Equal("אערוך שועי", Day(2026, 9, 28, JeweishDay.Edot.Askenazi).HoshanaText);
            // Each custom gets its own hoshana text on the same day.
            Assert.Equal("הושיענו בחגיגת ימים שלושה", Day(2026, 9, 28).HoshanaText);
        }

        [Fact]
        public void SeasonalWordsAndTahanun()
        {
            JeweishDay winter = Day(2026, 12, 14);
            Assert.Equal("משיב הרוח", winter.GeshemTal);
            // The Sfaradi and Askenazi wordings for the same winter day differ.
            Assert.Equal("ברך עלינו", winter.BirkatHashanim);
            Assert.Equal("תן טל ומטר לברכה", Day(2026, 12, 14, JeweishDay.Edot.Askenazi).BirkatHashanim);
            Assert.Equal("מוריד הטל", Day(2026, 6, 1).GeshemTal);
            Assert.Equal("ברכנו", Day(2026, 6, 1).BirkatHashanim);
            // Abroad the request for rain starts on 5 December, or on the 6th before a leap year.
            Assert.Equal("תן ברכה", new JeweishDay(new DateTime(2026, 12, 3), Setup.NewYork()).BirkatHashanim);
            Assert.Equal("תן טל ומטר לברכה", new JeweishDay(new DateTime(2025, 12, 5), Setup.NewYork()).BirkatHashanim);
            // 2028 is a leap year, so in 2027 the start moves to the 6th and the 5th still has the
            // summer wording.
            Assert.Equal("תן ברכה", new JeweishDay(new DateTime(2027, 12, 5), Setup.NewYork()).BirkatHashanim);
            // A day keeps its own place's rule after a day abroad is built.
            JeweishDay israel = Day(2025, 11, 20);
            // Built and dropped only to show it does not change the Israeli day already built.
            new JeweishDay(new DateTime(2025, 11, 20), Setup.NewYork());
            Assert.Equal("ברך עלינו", israel.BirkatHashanim);
            // 2026-12-19 is Shabbat, so the weekday blessing text is empty.
            Assert.Equal(string.Empty, Day(2026, 12, 19).BirkatHashanim);

            Assert.Equal(string.Empty, winter.Tahanun);
            // Empty means no note. On a Chanukah day the note says Tahanun is not said.
            Assert.Equal("א\"א תחנון", Day(2026, 12, 7).Tahanun);
            // 2026-09-14 falls between Rosh Hashana and Kippur. 2026-09-19 is Shabbat, so
            // MelechMishpat is empty, and 2026-09-24 is after Kippur.
            Assert.Equal("המלך הקדוש", Day(2026, 9, 14).MelechKadosh);
            Assert.Equal("המלך המשפט", Day(2026, 9, 14).MelechMishpat);
            Assert.Equal(string.Empty, Day(2026, 9, 19).MelechMishpat);
            Assert.Equal(string.Empty, Day(2026, 9, 24).MelechKadosh);
        }

        [Fact]
        public void ShabbatRoshHodeshFastAndYomTovOnSunday()
        {
            // 2027-01-09 is Shabbat and 1 Shevat; 2026-12-20 is the fast of 10 Tevet; Pesach 5785
            // starts on Sunday 2025-04-13, Shavuot 5786 on Friday 2026-05-22.
            Assert.Equal("אתה יצרת", Day(2027, 1, 9).AtaYatzarta);
            Assert.Equal("עננו", Day(2026, 12, 20).Anenu);
            Assert.Equal("ותודיענו", Day(2025, 4, 13).Todienu);
            // Todienu is empty for a Yom Tov that starts on Friday.
            Assert.Equal(string.Empty, Day(2026, 5, 22).Todienu);
        }

        [Fact]
        public void OmerCountInEachCommunitysWording()
        {
            Assert.Equal(27, Day(2026, 4, 29).Omer);
            // 27 = 3 weeks and 6 days. The Askenazi wording puts the omer word at the end.
            Assert.Equal("היום שבעה ועשרים יום לעומר שהם שלושה שבועות ושישה ימים", Day(2026, 4, 29).OmerDescription);
            Assert.Equal("היום שבעה ועשרים יום שהם שלושה שבועות ושישה ימים בעומר", Day(2026, 4, 29, JeweishDay.Edot.Askenazi).OmerDescription);
            Assert.Equal("האידאנא עשרין ושבעא יומין בעומרא דאינון תלתא שבועי ושתא יומין", EdaDetails.OmerDescription(JeweishDay.Edot.TemaniBaladi, 27));
            Assert.Equal("היום יום אחד לעומר", EdaDetails.OmerDescription(JeweishDay.Edot.Sfaradi, 1));
            // 7 days is one week with no leftover days; 30 is 4 weeks and 2 days.
            Assert.Equal("היום שבעה ימים לעומר שהם שבוע אחד", EdaDetails.OmerDescription(JeweishDay.Edot.Sfaradi, 7));
            Assert.Equal("היום שלושים יום לעומר שהם ארבעה שבועות ושני ימים", EdaDetails.OmerDescription(JeweishDay.Edot.Sfaradi, 30));
            Assert.Equal(string.Empty, Day(2026, 12, 14).OmerDescription);
        }

        [Fact]
        public void DailyStudyCycles()
        {
            Assert.Equal("ברכות ב'", Day(2020, 1, 5).DafYomi);
            Assert.Equal("ברכות ב'", Day(2012, 8, 3).DafYomi);
            // Berachot runs from page 2 to 64, 63 days. Counting 63 days on from 2020-01-05
            // through leap February gives 2020-03-08, the start of Shabbat.
            Assert.Equal("שבת ב'", Day(2020, 3, 8).DafYomi);
            Assert.Equal(string.Empty, Day(2026, 9, 21).DafYomiYerushalmi);
            Assert.NotEqual(string.Empty, Day(2026, 9, 22).DafYomiYerushalmi);
            Assert.StartsWith("הלכות ", Day(2026, 12, 14).RambamYomi);
            // A date before the cycles the code covers gives "Out of range".
            Assert.Equal("Out of range", Day(2000, 1, 1).DafYomi);
            // Maaser Sheni has 11 chapters and Maaseh Hakorbanot 19.
            Assert.Equal("הלכות ביכורים א'", Day(2027, 3, 25).RambamYomi);
            Assert.Equal("הלכות מעשה הקרבנות י\"ט", Day(2027, 6, 10).RambamYomi);
        }

        [Fact]
        public void DailyHalachaImportedFromATable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("יום", typeof(double));
            table.Columns.Add("חודש", typeof(double));
            table.Columns.Add("הלכה", typeof(string));
            table.Rows.Add(4d, 4d, "הלכה לד' טבת");
            DataSet data = new DataSet();
            data.Tables.Add(table);

            // Import stores the table, which the test later deletes as halacha.xml. Clearing All
            // makes the day read what Import stored.
            HalachaYomit.Import(data);
            HalachaYomit.All = null;

            // Day 4 of month 4, counting from Tishrei, is 4 Tevet, which is 2026-12-14.
            Assert.Equal("הלכה לד' טבת", Day(2026, 12, 14).Halacha);
            Assert.Equal(string.Empty, Day(2026, 12, 15).Halacha);
            File.Delete("halacha.xml");
            HalachaYomit.All = null;

            table.Columns.Remove("הלכה");
            Exception refused = Assert.Throws<Exception>(() => HalachaYomit.Import(data));
            // A missing column throws Exception whose text after the first newline names that
            // column.
            Assert.Contains("הלכה", refused.Message.Substring(refused.Message.IndexOf('\n')));
        }

        [Fact]
        public void HabadDailyStudyReadFromItsFile()
        {
            List<DailyHabad> days = new List<DailyHabad>();
            for (int i = 0; i < 3; i++)
            {
                string n = i.ToString();
                days.Add(new DailyHabad
                {
                    Date = new DateTime(2026, 12, 13).AddDays(i),
                    Humash = "חומש&nbsp;" + n,
                    Tehilim = "תהלים " + n,
                    Tanya = "תניא " + n,
                    YomYom = " היום יום " + n + " ",
                    Rambam3 = "רמבם ג " + n,
                    Rambam1 = "רמבם א " + n,
                    SeferHamitzvot = "ספר המצוות " + n
                });
            }
            DailyHabad.All = days;
            // Saved to dailyHabad.xml and then cleared, so the day below reads from the file.
            DailyHabad.Save("dailyHabad.xml");
            DailyHabad.All = null;

            JeweishDay jd = Day(2026, 12, 14);
            File.Delete("dailyHabad.xml");
            DailyHabad.All = null;

            // The 2026-12-14 entry is i = 1. "&nbsp;" comes back as a plain space and the YomYom
            // padding is trimmed.
            Assert.Equal("חומש 1", jd.Humash);
            Assert.Equal("תהלים 1", jd.Tehilim);
            Assert.Equal("תניא 1", jd.Tanya);
            Assert.Equal("היום יום 1", jd.YomYom);
            Assert.Equal("רמבם ג 1", jd.Rambam3);
            Assert.Equal("רמבם א 1", jd.Rambam1);
            Assert.Equal("ספר המצוות 1", jd.SeferHamitzvot);

            // Past the table a day reads the same Hebrew day of 5776 and the Rambam cycles by day
            // count, leaving the stored days as they were.
            DateTime start = new DateTime(2015, 9, 14);
            days.Clear();
            for (int i = 0; i < 386; i++)
            {
                days.Add(new DailyHabad { Date = start.AddDays(i), Rambam1 = "רמבם א " + i });
            }
            DailyHabad.All = days;
            // 1027 days after the start lies past the 386-day table. The expected "רמבם א 10" is
            // the entry at 1027 − 1017 = 10.
            DailyHabad outside = DailyHabad.Get(start.AddDays(1017 + 10));
            DailyHabad.All = null;
            Assert.Equal("רמבם א 10", outside.Rambam1);
            // Each stored entry must still carry its own day count after Get.
            Assert.True(days.TrueForAll(x => x.Rambam1 == "רמבם א " + (x.Date - start).Days));
        }
    }
}
