using System.Xml.Serialization;

namespace JewishTimes
{
}
