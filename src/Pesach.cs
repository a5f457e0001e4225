using System;
using System.Xml.Serialization;

namespace JewishTimes
{
    class Pesach
    {
        public static string[] toraTable;

    static public string Get(HebrewDate h)
    {
        int day = h.Day - 15;

        switch (HebrewDate.Siman(h.Year)[2])
        {
            case 'א':
                toraTable = new string[]{ "שור או כשב", "קדש לי", "אם כסף", "פסל לך", "וידבר ה'... במדבר" };
                break;
            case 'ג':
                toraTable = new string[] { "שור או כשב", "קדש לי", "אם כסף", "ויאמר משה", "וידבר ה'... במדבר" };
                break;
            case 'ה':
                toraTable = new string[] { "שור או כשב", "ויאמר משה", "קדש לי", "אם כסף", "וידבר ה'... במדבר" };
                break;
            case 'ז':
                toraTable = new string[] { "שור או כשב", "קדש לי", "אם כסף", "פסל לך", "וידבר ה'... במדבר" };
                break;
            default: 
                throw new Exception("Impossibe siman");
        }

        // Day is zero-based, so index 0 is the 16th of the month and only the 16th to the 20th
        // are valid; a day outside that range throws IndexOutOfRange. The third character of the
        // year's siman picks which of the four reading orders applies.
        return toraTable[day];
        }
    }
}
