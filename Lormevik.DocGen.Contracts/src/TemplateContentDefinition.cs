using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// An object containing information regarding the content stream and layout of the Content Control Sections.
    /// </summary>
    [Serializable()]
    [XmlRoot("CCSections")]
    public class TemplateContentDefinition : IXmlSerializable
    {
        /// <summary>
        /// An object containing information regarding a Content Control Section.
        /// </summary>
        [XmlElement("Section")]
        public List<ContentSection> Sections; 

        public TemplateContentDefinition()
        {
            Sections = new List<ContentSection>();
        }

        /// <summary>
        /// Deserializes xml markup into an object.
        /// </summary>
        /// <param name="xml">string xml representation of an object</param>
        /// <returns>TemplateContentDefinition object</returns>
        public static TemplateContentDefinition DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<TemplateContentDefinition>(xml);
        }

        /// <summary>
        /// Serializes an object to an XML string.
        /// </summary>
        /// <param name="templateContentDefinition"></param>
        /// <returns>string xml representation of object</returns>
        public static string SerializeObject(TemplateContentDefinition templateContentDefinition)
        {
            return Serialiser.SerializeToString<TemplateContentDefinition>(templateContentDefinition);
        }
        /// <summary>
        /// Writes a TemplateAssembly document holding only the guided cart sections; all other
        /// section types are skipped. The Name attribute is added but left empty.
        /// </summary>
        public string SerializeForBreeze()
        {
            XmlDocument document = new XmlDocument();
            string xsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
            string xsdNamespace = "http://www.w3.org/2001/XMLSchema";
            XmlElement templateAssemblyElement = document.CreateElement("TemplateAssembly");
            templateAssemblyElement.SetAttribute("xmlns:xsi", xsiNamespace);
            templateAssemblyElement.SetAttribute("xmlns:xsd", xsdNamespace);
            XmlAttribute nameAttribute = document.CreateAttribute("Name");
            templateAssemblyElement.Attributes.Append(nameAttribute);
            document.AppendChild(templateAssemblyElement);
            XmlElement sectionListElement = document.CreateElement("Sections");
            foreach (ContentSection contentSection in Sections)
            {
                // An exact type match is used, so subclasses of GuidedCartContentSection are not
                // included.
                if (contentSection.GetType() == typeof(GuidedCartContentSection))
                {
                    GuidedCartContentSection guidedCartContentSection = (GuidedCartContentSection)contentSection;
                    XmlElement guidedCartContentSectionXmlElement = guidedCartContentSection.SerializeForBreeze(document);
                    sectionListElement.AppendChild(guidedCartContentSectionXmlElement);
                }
            }
            templateAssemblyElement.AppendChild(sectionListElement);
            return document.OuterXml;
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
        /// A TemplateContentDefinition object is read from its XML representation.
        /// </summary>
        /// <param name="reader">an XmlReader object containing content control section data from a template</param>
        public void ReadXml(XmlReader reader)
        {
                // The list is reset so that reading into a reused instance does not append to old
                // sections.
                Sections = new List<ContentSection>();
                reader.MoveToContent();
                // IsEmptyElement is captured before any reading. For an empty element ReadOuterXml
                // is not called, so the reader is advanced past it with Read.
                bool isEmptyElement = reader.IsEmptyElement;
                reader.MoveToElement();
                if (isEmptyElement)
                {
                    reader.Read();
                }

                if (!isEmptyElement)
                {
                    string propertyElementMarkup = reader.ReadOuterXml();                                                                

                    XmlDocument xDocument = new XmlDocument();
                    xDocument.LoadXml(propertyElementMarkup);
                    // "//Section" matches Section elements at any depth, so nested sections are
                    // also added as top-level entries.
                    XmlNodeList sectionNodeList = xDocument.SelectNodes("//Section");

                    foreach (XmlNode node in sectionNodeList)
                    {
                        // A section without a Type attribute, or with a type not listed below, is
                        // dropped without notice.
                        if (node != null && node.Attributes != null && node.Attributes["Type"] != null)
                        {
                            string sectionType = node.Attributes["Type"].Value;
                            if (sectionType == "CCSTEMPLATE")
                            {
                                TemplateContentSection  templateContentSectionField = Serialiser.DeserializeString<TemplateContentSection>(node.OuterXml);
                                this.Sections.Add(templateContentSectionField);
                            }
                            else if(sectionType == "CCSDOC")
                            {
                                WordContentSection wordContentSectionField = Serialiser.DeserializeString<WordContentSection>(node.OuterXml);
                                Sections.Add(wordContentSectionField);
                            }
                            else if(sectionType == "DCCSDOC")
                            {
                                DynamicWordContentSection dynamicWordContentSectionField = Serialiser.DeserializeString<DynamicWordContentSection>(node.OuterXml);
                                Sections.Add(dynamicWordContentSectionField);
                            }
                            else if(sectionType == "CCSMULTIPLE")
                            {
                                MultipleDocumentsContentSection multipleDocumentContentSectionField = Serialiser.DeserializeString<MultipleDocumentsContentSection>(node.OuterXml);
                                Sections.Add(multipleDocumentContentSectionField);
                            }
                            else if(sectionType == "CCSGUIDEDCART")
                            {
                                GuidedCartContentSection  guidedCartContentSectionField = Serialiser.DeserializeString<GuidedCartContentSection>(node.OuterXml);
                                Sections.Add(guidedCartContentSectionField);
                            }
                            else if(sectionType == "CCSWIZSTA")
                            {
                                StaticWizardContentSection staticWizardContentSectionField = Serialiser.DeserializeString<StaticWizardContentSection>(node.OuterXml);
                                Sections.Add(staticWizardContentSectionField);
                            }
                            else if(sectionType == "CCSWIZFIL")
                            {
                                FilteredWizardContentSection filteredWizardContentSectionField = Serialiser.DeserializeString<FilteredWizardContentSection>(node.OuterXml);
                                Sections.Add(filteredWizardContentSectionField);
                            }
                            else if(sectionType == "CCSWIZSUP")
                            {
                                SupportingWizardContentSection supportingWizardContentSectionField = Serialiser.DeserializeString<SupportingWizardContentSection>(node.OuterXml);
                                Sections.Add(supportingWizardContentSectionField);
                            }
                        }
                    }
            
                }
        }

        /// <summary>
        /// A content control section data is written to an XML representation of TemplateContentDefinition.
        /// </summary>
        /// <param name="writer">an XmlWriter object containing properties data from a template</param>
        public void WriteXml(XmlWriter writer)
        {
            foreach (ContentSection section in Sections)
            {
                // Each section is written as raw XML. Its element name and Type attribute come
                // from its own serialization, and ReadXml depends on them to choose the concrete
                // class again.
                writer.WriteRaw(Serialiser.SerializeToString<ContentSection>(section));
            }
        }
    }
}
