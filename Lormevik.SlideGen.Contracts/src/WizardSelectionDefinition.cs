/*
 * Reads a nested XML tree of "Sections" and "Section" elements into a tree of WizardSelection
 * items. ReadXml copies the current element into an XmlDocument and hands it to ProcessSections.
 * ProcessSections turns each direct "Section" child into an item through Serialiser, stamps it
 * with the enclosing "Sections" node's TemplateUrl, and recurses into that section's own
 * "Sections" children to fill its WizardContentSections. The static methods convert a whole
 * definition to and from a string through Serialiser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Lormevik.SlideGen.Contracts
{
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Section")]
    [XmlRoot("Sections")]
    public class WizardSelectionDefinition : IXmlSerializable
    {
        /// <summary>
        /// Top-level items only; deeper levels hang off each item's WizardContentSections.
        /// </summary>
        [XmlElement("Section")]
        public List<WizardSelection> Sections;
        public static WizardSelectionDefinition DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<WizardSelectionDefinition>(xml);
        }

        /// <summary>
        /// Serialize an WizardSelectionDefinition into a XML String
        /// </summary>
        /// <param name="wizardSelectionDefinition"></param>
        /// <returns>An XML string of an WizardSelectionDefinition</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "cannot be null."), SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId = "serialiser")]
        public static string SerializeObject(WizardSelectionDefinition wizardSelectionDefinition)
        {
            return Serialiser.SerializeToString(wizardSelectionDefinition);
        }

        /// <summary>
        /// Starting with an empty list means Sections is not null even before any XML is read.
        /// </summary>
        public WizardSelectionDefinition()
        {
            Sections = new List<WizardSelection>();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }


        /// <summary>
        /// Create a List of WizardSelection from a Xml String.
        /// </summary>
        /// <param name="reader"></param>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "manifestDocumentMemoryStream")]
        public void ReadXml(XmlReader reader)
        {
            // Replacing the list means a second read does not append to items from an earlier
            // read.
            Sections = new List<WizardSelection>();
         
            reader.MoveToContent();
            // IsEmptyElement is read while the reader is on the element, so a self-closing
            // <Sections/> leaves Sections empty.
            bool wasEmptyElement = reader.IsEmptyElement;
            reader.MoveToElement();
            if (wasEmptyElement != true)
            {
                // ReadOuterXml returns the element with its own tags, so "Sections" becomes the
                // document's root and the relative SelectNodes("Sections") below finds it.
                var manifestDocumentString = reader.ReadOuterXml();

                var contentDoc = new XmlDocument();
                contentDoc.LoadXml(manifestDocumentString);

                //Get ContentSection Nodes
                var contentSectionNodeList = contentDoc.SelectNodes("Sections");
                // Example: a root with TemplateUrl "a" holding two Sections, the second containing
                // a Sections with TemplateUrl "b" and one Section, gives two top-level items with
                // "a". The second of these holds one child with "b".
                ProcessSections(Sections, contentSectionNodeList);
            }
        }

        /// <summary>
        /// Recursive method to process nested Sections collection
        /// </summary>
        /// <param name="Sections"></param>
        /// <param name="contentSectionNodeList"></param>
        private void ProcessSections(List<WizardSelection> Sections, XmlNodeList contentSectionNodeList)
        {
            // A "Sections" node without a TemplateUrl attribute gives a null TemplateUrl.
            foreach (XmlNode sections in contentSectionNodeList)
            {
                // Selects only direct children, so deeper Section elements are reached only
                // through the recursion below.
                XmlNodeList importedContentSectionNodeList = sections.SelectNodes("Section");
                WizardSelection contentSection = new WizardSelection();
                XmlAttribute templateUrlAttribute = sections.Attributes["TemplateUrl"];
                string outerSectionTemplateUrl = templateUrlAttribute != null ? templateUrlAttribute.Value : null;
                foreach (XmlNode section in importedContentSectionNodeList)
                {
                    if (section != null)
                    {
                        if (section.Attributes != null)
                        {
                            contentSection = AddToWizardCollection(Sections, section.OuterXml);
                            // Set after deserializing, so the enclosing node's value replaces
                            // whatever the Section's own XML supplied.
                            contentSection.TemplateUrl = outerSectionTemplateUrl;
                            
                        var innerSectionNodeList = section.SelectNodes("Sections");
                        // The recursion adds into the list of the item that was just added, which
                        // builds the tree depth-first.
                        if (innerSectionNodeList.Count > 0) //Has nested "Section" so recurse!!
                            ProcessSections(contentSection.WizardContentSections, innerSectionNodeList);
                        }
                    }
                }
            }

        }

        // Add To WizardSelection collection
        /// <summary>
        /// AddToWizardCollection
        /// </summary>
        /// <param name="Sections"></param>
        /// <param name="Xml"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", MessageId = "System.Exception", Justification = "Canvas engine requires a general XML exception type - used in try/catch leave as is")]
        private WizardSelection AddToWizardCollection(List<WizardSelection> Sections, string Xml)
        {
            var item = new WizardSelection();
            // Returning the same instance that was added lets the caller set its TemplateUrl and
            // fill its children in place in the list.
            item = Serialiser.DeserializeString<WizardSelection>(Xml);
            Sections.Add(item);
            return item;
        }

        /// <exception cref="NotImplementedException"></exception>
        public void WriteXml(XmlWriter writer)
        {
            throw new NotImplementedException();
        }

     }

}
