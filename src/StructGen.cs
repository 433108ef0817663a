using System.Xml;

namespace FT.PG.SendRequest
{
    public class StructGen
    {
        /// <summary>
        /// Returns an attribute of the XML's root element, empty when it has none
        /// </summary>
        public string GetAtrribute(string xml, string attributeName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return xmlDoc.DocumentElement.GetAttribute(attributeName);
        }
    }
}
