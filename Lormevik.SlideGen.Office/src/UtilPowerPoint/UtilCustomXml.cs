/*
 * Reads and writes named XML blocks stored in a PowerPoint presentation, finding each block by the
 * name of its root element. GetProperties searches the presentation's CustomXMLParts, and
 * IsExistingInCustomerData searches its CustomerData entries. SaveProperties removes the first
 * matching block from both collections before it adds the new XML to CustomerData.
 */
namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System.Xml;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    public class UtilCustomXml
    {
        #region Public Methods

        public static string GetProperties(Presentation presentation, string name)
        {
            foreach (CustomXMLPart customXmlPart in presentation.CustomXMLParts)
            {
                if (customXmlPart.DocumentElement.BaseName == name)
                {
                    return customXmlPart.XML;
                }
            }

            // No part matched, so an empty string comes back, and the caller cannot tell this
            // apart from a part whose XML is empty.
            return string.Empty;
        }

        public static bool IsExistingInCustomerData(Presentation presentation, string name)
        {
            foreach (dynamic customXmlPart in presentation.CustomerData)
            {
                var xmlDocument = new XmlDocument();
                // Every entry is parsed in full until one matches, so malformed XML in any entry
                // earlier in the scan throws out of the method.
                xmlDocument.LoadXml(customXmlPart.XML);
                if (xmlDocument.DocumentElement.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        public static void SaveProperties(Presentation presentation, string name, string value)
        {
            foreach (dynamic customXmlPart in presentation.CustomerData)
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(customXmlPart.XML);
                if (xmlDocument.DocumentElement.Name == name)
                {
                    presentation.CustomerData.Delete(customXmlPart.Id);
                    // Stops after the first deletion, so duplicates stay in place and the loop
                    // never goes on over a collection it has just changed.
                    break;
                }
            }

            foreach (CustomXMLPart customXmlPart in presentation.CustomXMLParts)
            {
                if (customXmlPart.DocumentElement.BaseName == name)
                {
                    customXmlPart.Delete();
                    break;
                }
            }

            // The replacement is added to CustomerData only, whatever was found in CustomXMLParts.
            var customXmlPart0 = presentation.CustomerData.Add();
            customXmlPart0.LoadXML(value);
        }

        #endregion
    }
}
