/*
 * Reads an optional yyyy-MM-dd date and an optional town name from the command line, then finds
 * the town in the built-in list that Place.Initialize fills. It builds one JeweishDay for that
 * date and place and prints its Hebrew date, readings, prayer notes, daily times and study cycles.
 * The exit code is 1 for a badly formed date or an unknown town, and 0 otherwise.
 */
using System;
using System.Globalization;
using JewishTimes;

namespace Example
{
    /// <summary>
    /// Prints the Jewish day of a date (yyyy-MM-dd, default today) in a built-in town (default
    /// ירושלים): dotnet run --project example -- 2026-12-14 ירושלים
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Place.places is searched below, so this call has to come first or the lookup finds
            // nothing.
            Place.Initialize();
            DateTime date = DateTime.Today;
            // With no arguments the date stays today. TryParseExact with the invariant culture
            // accepts only the exact pattern, so "2026-12-14" passes and "2026-12-1" or
            // "14/12/2026" fails. On failure the out value is not used, because the method returns
            // at once.
            if (args.Length > 0 && !DateTime.TryParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                Console.WriteLine("The date '{0}' is not in the form yyyy-MM-dd.", args[0]);
                return 1;
            }
            // The name is compared with == against each Place.Name, an exact match, so a name that
            // differs by a letter or a space counts as unknown.
            string town = args.Length > 1 ? args[1] : "ירושלים";
            Place place = Place.places.Find(x => x.Name == town);
            if (place == null)
            {
                Console.WriteLine("Unknown town '{0}'. The towns are:", town);
                // Prints every registered name so the user can choose a valid one.
                Place.places.ForEach(x => Console.WriteLine(x.Name));
                return 1;
            }

            // Every value printed below is a property of this single object, built for the parsed
            // date and the chosen place.
            JeweishDay jd = new JeweishDay(date, place);
            Console.WriteLine("{0} {1}", place.Name, date.ToString("yyyy-MM-dd"));
            Console.WriteLine("Hebrew date: " + jd.HebrewDate);
            Console.WriteLine("Holiday: " + jd.Holiday);
            Console.WriteLine("Parasha: {0}; haftara: {1}; today's reading: {2}", jd.Parasha, jd.Haftara, jd.KriatHatoraToday);
            // Daily times show only the clock time. The coming-Shabbat and Birkat Levana values
            // use DateAndTime because they can fall on a later day.
            Console.WriteLine("Sunrise: " + Time(jd.SunRise));
            Console.WriteLine("Sunset: " + Time(jd.SunSet));
            Console.WriteLine("Alot hashahar: " + Time(jd.AlotHashahar));
            Console.WriteLine("Tallit and tefillin: " + Time(jd.ZmanTalitVeTfilin));
            Console.WriteLine("End of shma: MGA {0}, GRA {1}", Time(jd.SofZmanKriatShmaMagen), Time(jd.SofZmanKriatShmaGra));
            Console.WriteLine("End of tefila: MGA {0}, GRA {1}", Time(jd.SofZmanTfilaMagen), Time(jd.SofZmanTfilaGra));
            Console.WriteLine("Midday: " + Time(jd.MidDay));
            Console.WriteLine("Mincha gedola: " + Time(jd.MinhaGedola));
            Console.WriteLine("Mincha ktana: " + Time(jd.MinhaKtana));
            Console.WriteLine("Plag hamincha: " + Time(jd.PlagHamincha));
            Console.WriteLine("Candle lighting: " + Time(jd.HadlakatNerot));
            Console.WriteLine("Tzeit hakochavim: " + Time(jd.ZetHakochavim));
            Console.WriteLine("Motzei Shabbat: " + Time(jd.MotzeyShabat));
            Console.WriteLine("Rabbenu Tam: " + Time(jd.RabenuTam));
            Console.WriteLine("Coming Shabbat: candles {0}, ends {1}", DateAndTime(jd.HadlakatNerotNextShabbat), DateAndTime(jd.MotzeyShabatNextShabbat));
            // These are already strings, printed as they come. The tests expect them empty on a
            // day with no fast.
            Console.WriteLine("Fast: starts {0}, ends {1}", jd.StartFast, jd.EndFast);
            Console.WriteLine("Chametz: eating until {0}, burning until {1}", jd.EndHametzEating, jd.EndHametz);
            Console.WriteLine("Omer: " + jd.OmerDescription);
            // Trim drops line breaks at the ends, and Replace joins the remaining CRLF-separated
            // lines with commas so the list prints on one line. An empty text stays empty.
            Console.WriteLine("Prayer changes: " + jd.TefilaChanges.Trim().Replace("\r\n", ", "));
            Console.WriteLine("Tahanun: " + jd.Tahanun);
            Console.WriteLine("Birkat Levana: from {0} to {1}", DateAndTime(jd.StartBirkatLevana), DateAndTime(jd.EndBirkatLevana));
            Console.WriteLine("Next molad: " + jd.NextMolad);
            Console.WriteLine("Daf Yomi: " + jd.DafYomi);
            Console.WriteLine("Daf Yomi Yerushalmi: " + jd.DafYomiYerushalmi);
            Console.WriteLine("Rambam: " + jd.RambamYomi);
            Console.WriteLine("Halacha: " + jd.Halacha);
            Console.WriteLine("Habad: {0}; {1}; {2}; {3}; {4}; {5}; {6}", jd.Humash, jd.Tehilim, jd.Tanya, jd.YomYom, jd.Rambam3, jd.Rambam1, jd.SeferHamitzvot);
            return 0;
        }

        /// <summary>
        /// 24-hour clock with seconds, for example 16:36:33 for a late-afternoon sunset.
        /// </summary>
        static string Time(DateTime d)
        {
            return d.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Adds the date and drops the seconds, for values that may fall on another day.
        /// </summary>
        static string DateAndTime(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
