/*
 * Exercises the library's static registries of time definitions, opinion sets and community
 * tables, plus XML serialization of places. Most tests change the shared registry, save it to a
 * file in the current folder, load that file back, compare the result with the state before
 * saving, and then delete the file. Registry changes persist between tests, so a test that alters
 * defaults restores them before it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace JewishTimes.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void TimeDefinitionsOfEachKind()
        {
            JeweishDay jd = new JeweishDay(new DateTime(2026, 12, 14), Setup.Town("ירושלים"));
            // Each overload defines a time in a different way: a fixed minute offset, proportional
            // minutes between two base times, a sun depression angle, or the later or earlier of
            // two named times.
            OneTime.Add("test minutes", "sunRise", OneTime.deltaUnits.Minutes, 10);
            OneTime.Add("test proportional", "sunRise", OneTime.deltaUnits.RelationalMinutes, 180, "sunRise", "sunSet");
            OneTime.Add("test degrees", "sunRise", OneTime.deltaUnits.Degrees, -16);
            // The true flag picks the later of sunRise and "test minutes", which is sunrise plus
            // 10; the false flag on the next line picks the earlier one, which is sunrise itself.
            OneTime.Add("test later", "sunRise", "test minutes", true);
            OneTime.Add("test earlier", "sunRise", "test minutes", false);

            Assert.Equal(jd.SunRise.AddMinutes(10), jd["test minutes"]);
            // 180 proportional minutes out of a 720-minute day is a quarter of the
            // sunrise-to-sunset span. For example, a 600-minute day gives 150 minutes after
            // sunrise, checked to within one second.
            Setup.Near(jd.SunRise.AddMinutes((jd.SunSet - jd.SunRise).TotalMinutes / 4), jd["test proportional"], 1);
            // A depression of 16 degrees before sunrise is expected to fall more than an hour
            // earlier than sunrise.
            Assert.True(jd["test degrees"] < jd.SunRise.AddMinutes(-60));
            Assert.Equal(jd["test minutes"], jd["test later"]);
            Assert.Equal(jd.SunRise, jd["test earlier"]);

            // Adding a name that already exists does not replace the first definition, as the next
            // assertion shows.
            OneTime.Add("test minutes", "sunSet", OneTime.deltaUnits.Minutes, 99);
            Assert.Equal(jd.SunRise.AddMinutes(10), jd["test minutes"]);
            OneTime.times.Find(x => x.Name == "test minutes").Delete();
            // After the delete, the name itself and the time built on it both fail to resolve.
            Assert.Contains("does not exist", Assert.Throws<Exception>(() => jd["test minutes"]).Message);
            Assert.Contains("does not exist", Assert.Throws<Exception>(() => jd["test later"]).Message);
        }

        [Fact]
        public void TimeDefinitionsAreSavedAndLoaded()
        {
            OneTime.Initialize();
            // The expected names include "הנץ הקבוע" because it is present after the round trip.
            // Distinct keeps the list valid whether or not Initialize already created it.
            List<string> names = OneTime.times.Select(x => x.Name).Append("הנץ הקבוע").Distinct().OrderBy(x => x).ToList();
            OneTime.Save();
            OneTime.Load("AllTimes.xml");
            File.Delete("AllTimes.xml");

            Assert.Equal(names, OneTime.times.Select(x => x.Name).OrderBy(x => x).ToList());
            OneTime loaded = OneTime.times.Find(x => x.Name == "עלות השחר 72 דקות זמניות");
            // The loaded entry must keep every field, including the delta as a double.
            Assert.Equal(new object[] { "sunRise", OneTime.deltaUnits.RelationalMinutes, -72d, "sunRise", "sunSet" },
                new object[] { loaded.BasedOn, loaded.DeltaType, loaded.Delta, loaded.StartDay, loaded.EndDay });
        }

        [Fact]
        public void OpinionSetsAreSavedLoadedCopiedAndPadded()
        {
            Method.Initialize();
            List<string> names = Method.methods.Select(x => x.MethodName).OrderBy(x => x).ToList();
            Assert.Equal(4, names.Count);
            Method.Save();
            Method.Load("AllMethod.xml");
            File.Delete("AllMethod.xml");
            // After loading, the sets come back in sorted name order.
            Assert.Equal(names, Method.methods.Select(x => x.MethodName).ToList());
            Method hazon = Method.methods.Find(x => x.MethodName == "חזון שמים");
            Assert.Equal("עלות השחר 16 מעלות", hazon[Method.Properties.AlotHashahar]);
            Assert.Equal("הדלקת נרות 30 דקות", hazon[Method.Properties.StartKipur]);

            // Clone gives an independent copy, so changing the copy's MidDay leaves the original
            // unchanged.
            Method copy = (Method)hazon.Clone();
            Assert.Equal(hazon.Names, copy.Names);
            copy[Method.Properties.MidDay] = "שונה";
            Assert.Equal("חצות היום", hazon[Method.Properties.MidDay]);
            Method.methods.Add(copy);
            copy.Delete();
            Assert.Equal(4, Method.methods.Count);

            // An array cut short before StartFast stands in for an older saved set. Assigning it
            // fills the missing entries from related ones and pads the array to the enum's full
            // length.
            Method old = new Method { NamesForSerialize = hazon.NamesForSerialize.Take((int)Method.Properties.StartFast).ToArray() };
            Assert.Equal(hazon[Method.Properties.HadlakatNerot], old[Method.Properties.StartKipur]);
            Assert.Equal(hazon[Method.Properties.ZetHakochavim], old[Method.Properties.EndFast]);
            Assert.Equal(hazon[Method.Properties.SunSet], old[Method.Properties.Start9Av]);
            Assert.Equal(Enum.GetNames(typeof(Method.Properties)).Length, old.NamesForSerialize.Length);
        }

        [Fact]
        public void CommunityTablesAreSavedAndLoaded()
        {
            EdaDetails tunisai = EdaDetails.Get(JeweishDay.Edot.Tunisai);
            string[] haftarot = tunisai.Haftarot;
            string[] changed = (string[])haftarot.Clone();
            changed[1] = "הפטרה חדשה";

            EdaDetails.SetByEda(changed, tunisai.HaftarotPlus, tunisai.Parashot, tunisai.ParashotPlus, JeweishDay.Edot.Tunisai, 1, 2);
            // Load reads the file written by SetByEda and yields a new record object.
            EdaDetails.Load("omer.xml");
            EdaDetails loaded = EdaDetails.Get(JeweishDay.Edot.Tunisai);

            Assert.NotSame(tunisai, loaded);
            Assert.Equal("הפטרה חדשה", loaded.Haftarot[1]);
            Assert.Equal(EdaDetails.RoshHodeshElul.LamedAv, loaded.StartLedavid);
            Assert.Equal(EdaDetails.HoshanaRaba.ShminiAtzeret, loaded.EndLedavid);
            Assert.Equal(JeweishDay.LevanaStartMethods.PartialSevenDays, EdaDetails.GetLevanaStart(JeweishDay.Edot.Tunisai));
            Assert.Equal(JeweishDay.LevenaEndMethods.Tu, EdaDetails.GetLevanaEnd(JeweishDay.Edot.Tunisai));
            Place place = (Place)Setup.Town("ירושלים").Clone();
            place.Eda = JeweishDay.Edot.Tunisai;
            // With the Tunisai community set, the Ledavid text appears on 3 October 2026 but is
            // empty on 4 October and on 14 December.
            Assert.Equal("לדוד ה' אורי וישעי", new JeweishDay(new DateTime(2026, 10, 3), place).Ledavid);
            Assert.Equal(string.Empty, new JeweishDay(new DateTime(2026, 10, 4), place).Ledavid);
            Assert.Equal(string.Empty, new JeweishDay(new DateTime(2026, 12, 14), place).Ledavid);
            // This restores the original haftarot and the zero arguments, so later tests see the
            // defaults.
            EdaDetails.SetByEda(haftarot, tunisai.HaftarotPlus, tunisai.Parashot, tunisai.ParashotPlus, JeweishDay.Edot.Tunisai, 0, 0);
            File.Delete("omer.xml");
        }

        [Fact]
        public void CommunityLoadedWithoutParashotGetsThemBack()
        {
            EdaDetails.Get(JeweishDay.Edot.Askenazi);
            EdaDetails.Save();
            XDocument xml = XDocument.Parse(File.ReadAllText("omer.xml"));
            // The community entry is found by the enum's numeric value used as an element index.
            xml.Root.Elements().ElementAt((int)JeweishDay.Edot.Askenazi).Element("Parashot").Remove();
            File.WriteAllText("omer.xml", xml.ToString());

            EdaDetails.Load("omer.xml");
            File.Delete("omer.xml");

            // Loading a record without Parashot fills them back in.
            Assert.NotEmpty(EdaDetails.Get(JeweishDay.Edot.Askenazi).Parashot);
        }

        [Fact]
        public void XmlRoundTripAndRefusedDtd()
        {
            List<Place> places = new List<Place> { Setup.NewYork(), (Place)Setup.Town("ירושלים").Clone() };
            string xml = Serializer.ToXml(places);
            List<Place> back = (List<Place>)Serializer.Create(typeof(List<Place>), xml);

            // Serializing the loaded list again gives identical XML.
            Assert.Equal(xml, Serializer.ToXml(back));
            Assert.Equal("New York", back[0].Name);
            // The West longitude comes back as minus 74.
            Assert.Equal(-(74d), back[0].Lon.ToDouble(), 9);

            // A document that declares a DTD with an entity is refused with an
            // InvalidOperationException or a subclass of it.
            string withDtd = "<?xml version=\"1.0\"?><!DOCTYPE ArrayOfPlace [<!ENTITY x \"y\">]><ArrayOfPlace />";
            Assert.ThrowsAny<InvalidOperationException>(() => Serializer.Create(typeof(List<Place>), withDtd));
        }
    }
}
