using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace JewishTimes.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void CommunityLoadedWithoutParashotGetsThemBack()
        {
            EdaDetails.Get(JeweishDay.Edot.Askenazi);
            EdaDetails.Save();
            XDocument xml = XDocument.Parse(File.ReadAllText("omer.xml"));
            xml.Root.Elements().ElementAt((int)JeweishDay.Edot.Askenazi).Element("Parashot").Remove();
            File.WriteAllText("omer.xml", xml.ToString());

            EdaDetails.Load("omer.xml");
            File.Delete("omer.xml");

            Assert.NotEmpty(EdaDetails.Get(JeweishDay.Edot.Askenazi).Parashot);
        }
    }
}
