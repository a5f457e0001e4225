/*
 * Round-trips objects through XML text with XmlSerializer. Create reads a string into an instance
 * of the given type, with DTDs prohibited and no external resolver. ToXml writes an object using
 * its runtime type.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace JewishTimes
{
    public static class Serializer
    {
        public static object Create(Type t, string xml)
        {
            XmlSerializer ser = new XmlSerializer(t);
            StringReader sr = new StringReader(xml);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(sr, settings))
            {
                return ser.Deserialize(reader);
            }
        }

        public static string ToXml(object o)
        {
            StringBuilder sb = new StringBuilder();
            // Uses o's runtime type, so a null o throws here.
            XmlSerializer ser = new XmlSerializer(o.GetType());
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                ser.Serialize(writer, o);
            }
            return sb.ToString();
        }
    }
}
