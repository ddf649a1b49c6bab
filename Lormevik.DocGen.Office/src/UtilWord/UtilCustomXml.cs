/*
 * Reads and replaces custom XML parts of a Word document, matched by the base name of each part's
 * root element. GetProperties returns the XML of the first match or an empty string.
 * SaveProperties deletes every matching part and then adds the given XML as a new part.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.UtilWord {
    public class UtilCustomXml {
        public static string GetProperties(Document document, string name) {

            foreach (CustomXMLPart part in document.CustomXMLParts) {
                if(part.DocumentElement.BaseName == name) {
                    return part.XML;
                }
            }

            return string.Empty;
        }

        public static void SaveProperties(Document document, string name, string value) {

            foreach (CustomXMLPart part in document.CustomXMLParts) {
                if(part.DocumentElement.BaseName == name) {
                    part.Delete();
                }
            }

            document.CustomXMLParts.Add(value);
        }

    }
}
