/*
 * Returns the hoshana text for one of seven days. The table is chosen by the first character of
 * HebrewDate.Siman for the year and by the ashkenazim flag. Any other date gives an empty string.
 */
using System;

namespace JewishTimes
{
    class Hoshana
    {
        /// <summary>
        /// Public, static and rebuilt on every call that passes the date checks, so it holds the
        /// table from the most recent call.
        /// </summary>
        public static string[] hoshanaTable;


        public static string Get(HebrewDate h, bool ashkenazim)
        {
            // Only Month 0 with Day 14 to 20 gives a text; every other date returns an empty
            // string.
            if (h.Month != 0)
            {
                return string.Empty;
            }
            if (h.Day < 14 || h.Day > 20)
            {
                return string.Empty;
            }

            // Day 14 maps to entry 0 and Day 20 to entry 6, the last of the seven.
            int index = h.Day - 14;
            if (ashkenazim)
            {
                // Only the siman's first character is read. Each of the four cases orders the
                // week's entries differently, all of them end with the same final entry, and any
                // other character throws.
                switch (HebrewDate.Siman(h.Year)[0])
                {
                    case 'ב': // monday shmini atzeret 
                        hoshanaTable = new string[] { "למען אמיתך", "אבן שתיה", "אערוך שועי", "אום אני חומה", "אל למושעות", "אום נצורה", "הושענא רבה" };
                        break;
                    case 'ג':
                        hoshanaTable = new string[] { "למען אמיתך", "אבן שתיה", "אערוך שועי", "אל למושעות", "אום נצורה", "אדון המושיע", "הושענא רבה" };
                        break;
                    case 'ה':
                        hoshanaTable = new string[] { "למען אמיתך", "אבן שתיה", "אום נצורה", "אערוך שועי", "אל למושעות", "אדון המושיע", "הושענא רבה" };
                        break;
                    case 'ז':
                        hoshanaTable = new string[] { "אום נצורה", "למען אמיתך", "אערוך שועי", "אבן שתיה", "אל למושעות", "אדון המושיע", "הושענא רבה" };
                        break;
                    default:
                        throw new Exception("Impossibe siman");
                }
            }
            else
            {
                // The other group uses its own tables, keyed by the same four siman characters,
                // and also throws for any other character.
                switch (HebrewDate.Siman(h.Year)[0])
                {
                    case 'ב':
                        hoshanaTable = new string[] { "הושיענו בחגיגת יום אחד", "הושיענו בחגיגת ימים שנים", "הושיענו בחגיגת ימים שלושה", "הושיענו בחגיגת ימים ארבעה", "הושיענו בחגיגת ימים חמישה", "אום נצורה", "הושענא רבה" };
                        break;
                    case 'ג':
                        hoshanaTable = new string[] { "הושיענו בחגיגת יום אחד", "הושיענו בחגיגת ימים שנים", "הושיענו בחגיגת ימים שלושה", "הושיענו בחגיגת ימים ארבעה", "אום נצורה", "הושיענו בחגיגת ימים שישה", "הושענא רבה" };
                        break;
                    case 'ה':
                        hoshanaTable = new string[] { "הושיענו בחגיגת יום אחד", "הושיענו בחגיגת ימים שנים", "אום נצורה", "הושיענו בחגיגת ימים ארבעה", "הושיענו בחגיגת ימים חמישה", "הושיענו בחגיגת ימים שישה", "הושענא רבה" };
                        break;
                    case 'ז':
                        hoshanaTable = new string[] { "אום נצורה", "הושיענו בחגיגת ימים שנים", "הושיענו בחגיגת ימים שלושה", "הושיענו בחגיגת ימים ארבעה", "הושיענו בחגיגת ימים חמישה", "הושיענו בחגיגת ימים שישה", "הושענא רבה" };
                        break;
                    default:
                        throw new Exception("Impossibe siman");
                }
            }

            return hoshanaTable[index];
        }
    }
}
