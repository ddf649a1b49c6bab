using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using System.Xml.Schema;
using System.Xml;

namespace Lormevik.DocGen.Contracts
{
    /// <summary>
    /// Root element for the Wizard Selection Definition.
    /// </summary>
    [Serializable()]
    [XmlRoot("Sections")]
    public class WizardSelectionDefinition : IXmlSerializable
    {
        /// <summary>
        /// List object contains any number of top level objects defining wizard selection sections.
        /// </summary>
        [XmlElement("Section")]
        public List<WizardSelection> Sections;


        /// <summary>
        /// Deserializes xml markup into an object.
        /// </summary>
        /// <param name="xml">string xml representation of a Wizard Selection Definition object</param>
        /// <returns>WizardSelectionDefinition</returns>
        public static WizardSelectionDefinition DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<WizardSelectionDefinition>(xml);
        }

        /// <summary>
        /// Serializes an object to an XML string.
        /// </summary>
        /// <param name="wizardSelectionDefinition"></param>
        /// <returns>string xml representation of object</returns>
        public static string SerializeObject(WizardSelectionDefinition wizardSelectionDefinition)
        {
            return Serialiser.SerializeToString<WizardSelectionDefinition>(wizardSelectionDefinition);
        }


        #region IXmlSerializable Members

        public WizardSelectionDefinition()
        {
            this.Sections = new List<WizardSelection>();
        }

        /// <summary>
        /// Returns null.  Used for implementing IXmlSerializable.
        /// </summary>
        /// <returns>XmlSchema</returns>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// A WizardSelectionDefinition object is read from its XML representation.
        /// </summary>
        /// <param name="reader">an XmlReader object containing wizard selection data</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            this.Sections = new List<WizardSelection>();
            reader.MoveToContent();
            bool isEmptyElement = reader.IsEmptyElement;
            reader.MoveToElement();

            if (!isEmptyElement)
            {
                string propertyElementMarkup = reader.ReadOuterXml();

                XmlDocument xDocument = new XmlDocument();
                xDocument.LoadXml(propertyElementMarkup);

                // Selects the root "Sections" element of the loaded fragment.
                XmlNodeList contentSectionNodeList = xDocument.SelectNodes("Sections");
                ProcessSections(this.Sections, contentSectionNodeList);
            }
        }

        /// <summary>
        /// A recursive method that reads wizard selection sections one by one, placing any child selection sections into their 
        /// respective collections within each top level item in the collection.  This is because this class supports having both child elements
        /// to define documents and document folders, as well as chilld selection sections.
        /// </summary>
        /// <param name="Sections">a collection of WizardSelection objects</param>
        /// <param name="contentSectionNodeList">an XmlNodeList containing wizard selection sections</param>
        private void ProcessSections(List<WizardSelection> Sections, XmlNodeList contentSectionNodeList)
        {

            foreach(XmlNode node in contentSectionNodeList)
            {
                XmlNodeList sectionNodeList = node.SelectNodes("Section");
                WizardSelection parentWizardSelection = new WizardSelection();
                // A Sections node without a TemplateUrl attribute gives a null TemplateUrl.
                XmlAttribute templateUrlAttribute = node.Attributes["TemplateUrl"];
                String parentWizardSelectionTemplateUrl = templateUrlAttribute != null ? templateUrlAttribute.Value : null;

                foreach (XmlNode childSelectionNode in sectionNodeList)
                {
                    if (childSelectionNode != null && childSelectionNode.Attributes != null)
                    {

                        // Each child Section is deserialized in full and added. Its nested
                        // sections are then processed again into WizardContentSections, on top of
                        // anything WizardSelection.ReadXml has already put there.
                        parentWizardSelection = AddToWizardCollection(Sections, childSelectionNode.OuterXml);
                        // Every child takes the TemplateUrl of its enclosing Sections element,
                        // overwriting its own value.
                        parentWizardSelection.TemplateUrl = parentWizardSelectionTemplateUrl;

                        XmlNodeList childWizardSelectionNodeList = childSelectionNode.SelectNodes("Sections");
                        if(childWizardSelectionNodeList.Count > 0)
                        {
                            ProcessSections(parentWizardSelection.WizardContentSections, childWizardSelectionNodeList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Wizard Selection Section to a collection of WizardSelection objects.
        /// </summary>
        /// <param name="Sections">collection of wizard selection objects</param>
        /// <param name="Xml">xml of the element to add</param>
        private WizardSelection AddToWizardCollection(List<WizardSelection> Sections, String Xml)
        {
            
            // This first instance is replaced straight away by the deserialized object.
            WizardSelection element = new WizardSelection();
            element = Serialiser.DeserializeString<WizardSelection>(Xml);
            Sections.Add(element);
            return element;
        }


        /// <summary>
        /// Writing a WizardSelectionDefinition to XML is not supported.
        /// </summary>
        /// <param name="writer">an XmlWriter object</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Always throws, so this type can only be read from XML; SerializeObject also throws.
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
