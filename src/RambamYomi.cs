/*
 * Configures a BaseDafYomi schedule with Rambam study units. SetUp fills the inherited fields with
 * a first unit number of 1, a base date and an ordered list of Masechta entries, each a title and
 * a unit count. It then totals the counts into allPages, so that total always reflects the list
 * built here.
 */
using System;
using System.Collections.Generic;

namespace JewishTimes
{
    class RambamYomi : BaseDafYomi
    {
        /// <summary>
        /// Replaces masechtot with a new list on every run, so the total below is computed from
        /// scratch rather than added to an earlier list.
        /// </summary>
        protected override void SetUp()
        {
            minPage = 1;
            BasicDate = new DateTime(2006, 8, 8);
            masechtot = new List<Masechta>();

         // The first twelve entries count one unit each; the entries that follow mostly carry
         // several units, and the list keeps the order in which they are added.
         masechtot.Add(new Masechta("אז וגו'.. כל המצוות - מה' אלקי ישראל", 1));
         masechtot.Add(new Masechta("כל אלו החכמים - בין ראשון בין אחרון", 1));
         masechtot.Add(new Masechta("ודברים הללו.. - שנת החמה", 1));
         masechtot.Add(new Masechta("מצוות עשה א-פג", 1));
         masechtot.Add(new Masechta("מצוות עשה פד-קסו", 1));
         masechtot.Add(new Masechta("מצוות עשה קסז-רמח", 1));
         masechtot.Add(new Masechta("מצוות לא תעשה א-קכב", 1));
         masechtot.Add(new Masechta("מצוות לא תעשה קכג-רמד", 1));
         masechtot.Add(new Masechta("מצוות לא תעשה רמה-שסה", 1));
         masechtot.Add(new Masechta("וראיתי לחלק, ספר המדע, ספר נשים", 1));
         masechtot.Add(new Masechta("ספר קדושה, ספר קרבנות", 1));
         masechtot.Add(new Masechta("ספר טהרה, ספר שופטים", 1));
         masechtot.Add(new Masechta("יסודי התורה", 10));
         masechtot.Add(new Masechta("דעות", 7));
         masechtot.Add(new Masechta("תלמוד תורה", 7));
         masechtot.Add(new Masechta("עבודה זרה", 12));
         masechtot.Add(new Masechta("תשובה", 10));
         masechtot.Add(new Masechta("קריאת שמע", 4));
         masechtot.Add(new Masechta("תפילה וברכת כהנים", 15));
         masechtot.Add(new Masechta("תפילין, מזוזה וספר תורה", 10));
         masechtot.Add(new Masechta("ציצית", 3));
         masechtot.Add(new Masechta("ברכות", 11));
         masechtot.Add(new Masechta("מילה", 3));
         // Four more single-unit entries sit between multi-unit ones, each adding 1 to allPages.
         masechtot.Add(new Masechta("סדר תפילות כל השנה - ימלוך עלינו", 1));
         masechtot.Add(new Masechta("נוסח ברכות התפילה וסידורן - אחת באמצע", 1));
         masechtot.Add(new Masechta("וזה נוסח כל הברכות האמצעיות - שוב אינו צריך", 1));
         masechtot.Add(new Masechta("נוסח הוידוי - אשיש בה'", 1));
         masechtot.Add(new Masechta("שבת", 30));
         masechtot.Add(new Masechta("עירובין", 8));
         masechtot.Add(new Masechta("שביתת עשור", 3));
         masechtot.Add(new Masechta("שביתת יום טוב", 8));
         masechtot.Add(new Masechta("חמץ ומצה", 8));
         masechtot.Add(new Masechta("נוסח ההגדה", 1));
         masechtot.Add(new Masechta("שופר, סוכה ולולב", 8));
         masechtot.Add(new Masechta("שקלים", 4));
         masechtot.Add(new Masechta("קידוש החודש", 19));
         masechtot.Add(new Masechta("תעניות", 5));
         masechtot.Add(new Masechta("מגילה וחנוכה", 4));
         masechtot.Add(new Masechta("אישות", 25));
         masechtot.Add(new Masechta("גירושין", 13));
         masechtot.Add(new Masechta("יבום וחליצה", 8));
         masechtot.Add(new Masechta("נערה בתולה", 3));
         masechtot.Add(new Masechta("סוטה", 4));
         masechtot.Add(new Masechta("איסורי ביאה", 22));
         masechtot.Add(new Masechta("מאכלות אסורות", 17));
         masechtot.Add(new Masechta("שחיטה", 14));
         masechtot.Add(new Masechta("שבועות", 12));
         masechtot.Add(new Masechta("נדרים", 13));
         masechtot.Add(new Masechta("נזירות", 10));
         masechtot.Add(new Masechta("ערכים וחרמים", 8));
         masechtot.Add(new Masechta("כלאים", 10));
         masechtot.Add(new Masechta("מתנות עניים", 10));
         masechtot.Add(new Masechta("תרומות", 15));
         masechtot.Add(new Masechta("מעשרות", 14));
         masechtot.Add(new Masechta("מעשר שני ונטע רבעי", 11));
         masechtot.Add(new Masechta("ביכורים", 12));
         masechtot.Add(new Masechta("שמיטה ויובל", 13));
         masechtot.Add(new Masechta("בית הבחירה", 8));
         masechtot.Add(new Masechta("כלי המקדש", 10));
         masechtot.Add(new Masechta("ביאת מקדש", 9));
         masechtot.Add(new Masechta("איסורי מזבח", 7));
         masechtot.Add(new Masechta("מעשה הקרבנות", 19));
         masechtot.Add(new Masechta("תמידין ומוספין", 10));
         masechtot.Add(new Masechta("פסולי המוקדשים", 19));
         masechtot.Add(new Masechta("עבודת יום הכיפורים", 5));
         masechtot.Add(new Masechta("מעילה", 8));
         masechtot.Add(new Masechta("קרבן פסח", 10));
         masechtot.Add(new Masechta("חגיגה", 3));
         masechtot.Add(new Masechta("בכורות", 8));
         masechtot.Add(new Masechta("שגגות", 15));
         masechtot.Add(new Masechta("מחוסרי כפרה", 5));
         masechtot.Add(new Masechta("תמורה", 4));
         masechtot.Add(new Masechta("טומאת מת", 25));
         masechtot.Add(new Masechta("פרה אדומה", 15));
         masechtot.Add(new Masechta("טומאת צרעת", 16));
         masechtot.Add(new Masechta("מטמאי משכב ומושב", 13));
         masechtot.Add(new Masechta("שאר אבות הטומאה", 20));
         masechtot.Add(new Masechta("טומאת אוכלין", 16));
         masechtot.Add(new Masechta("כלים", 28));
         masechtot.Add(new Masechta("מקואות", 11));
         masechtot.Add(new Masechta("נזקי ממון", 14));
         masechtot.Add(new Masechta("גניבה", 9));
         masechtot.Add(new Masechta("גזילה ואבידה", 18));
         masechtot.Add(new Masechta("חובל ומזיק", 8));
         masechtot.Add(new Masechta("רוצח ושמירת הנפש", 13));
         masechtot.Add(new Masechta("מכירה", 30));
         masechtot.Add(new Masechta("זכיה ומתנה", 12));
         masechtot.Add(new Masechta("שכנים", 14));
         masechtot.Add(new Masechta("שלוחין ושותפים", 10));
         masechtot.Add(new Masechta("עבדים", 9));
         masechtot.Add(new Masechta("שכירות", 13));
         masechtot.Add(new Masechta("שאלה ופקדון", 8));
         masechtot.Add(new Masechta("מלווה ולווה", 27));
         masechtot.Add(new Masechta("טוען ונטען", 16));
         masechtot.Add(new Masechta("נחלות", 11));
         masechtot.Add(new Masechta("סנהדרין", 26));
         masechtot.Add(new Masechta("עדות", 22));
         masechtot.Add(new Masechta("ממרים", 7));
         masechtot.Add(new Masechta("אבל", 14));
         masechtot.Add(new Masechta("מלכים ומלחמות", 12));

            // Reset to 0, then summed from every entry's Length. For this list that is 1017:
            // twelve single units, plus 1005 from the remaining 88 entries. Adding, removing or
            // resizing an entry changes the total.
            allPages = 0;
            foreach (Masechta m in masechtot)
            {
                allPages += m.Length;
            }

        }
    }
}
