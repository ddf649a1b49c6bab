using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    public enum WizardSelectionType
    {
        WZ,
        CCS
    }
    /// <summary>
    /// Root element for the Wizard Selection object.
    /// </summary>
    [Serializable()]
    [XmlRoot("Section")]
    public class WizardSelection : IXmlSerializable
    {
        /// <summary>
        /// Optional attribute indicates the URL of the template in which this wizard selection object was defined.
        /// </summary>
        public String TemplateUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Elective string property coresponding to the local name defined for the wizard selection section.
        /// </summary>
        public String SectionName
        {
            get;
            set;
        }
        /// <summary>
        /// Required string property coresponding to the type of the wizard selection section.
        /// </summary>
        public String SectionType
        {
            get;
            set;
        }

        /// <summary>
        /// Elective string property coresponding to the tag  name defined for the wizard selection section.
        /// </summary>
        public String TagName
        {
            get;
            set;
        }

        /// <summary>
        /// Elective string property coresponding to the local description defined for the wizard selection section.
        /// </summary>
        public String Description
        {
            get;
            set;
        }

        /// <summary>
        /// Required indicator whether the user must select a document from the wizard library.
        /// </summary>
        public bool MustContainOneSelection
        {
            get;
            set;
        }

        /// <summary>
        /// Required indicator whether the user is allowed to select multiple documents from the wizard library.
        /// </summary>
        public bool CanContainMultipleSelection
        {
            get;
            set;
        }

        /// <summary>
        /// Required indicator whether the user will only be able to select from these documents and not make local changes.
        /// </summary>
        public bool Lock
        {
            get;
            set;
        }

        /// <summary>
        /// Required indicator whether the selected documents are refreshed.
        /// </summary>
        public bool Refresh
        {
            get;
            set;
        }

        /// <summary>
        /// Required indicator whether the document will be associated with the selection.
        /// </summary>
        public bool UsePublished
        {
            get;
            set;
        }
        /// <summary>
        /// Elective list object containing zero or more wizard selection objects for nested wizard selection sections.
        /// </summary>
        public List<WizardSelection> WizardContentSections
        {
            get;
            set;
        }

        /// <summary>
        /// Elective list object containing zero or more wizard static document library objects for nested wizard selection sections.
        /// </summary>
        public List<WizardStaticDocument> WizardStaticDocuments
        {
            get;
            set;
        }

        public String CamlQuery
        {
            get;
            set;
        }

        /// <summary>
        /// Required string object indicates the unique identifier of the wizard library.
        /// </summary>
        public String SourceLibraryId
        {
            get;
            set;
        }

        /// <summary>
        /// Required string object indicates the unique identifier of the Web that the wizard library is defined in.
        /// </summary>
        public String SourceLibraryWebId
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        /// <returns>XmlSchema object</returns>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// A WizardSelection object is read from its XML representation.  Any nested wizard selection sections are 
        /// also read into their respective child collections.
        /// </summary>
        /// <param name="reader">an XmlReader object containing a Wizard Selection object from a document</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            // TemplateUrl must be read before ReadStartElement moves the reader past the
            // attributes.
            this.TemplateUrl = reader.GetAttribute("TemplateUrl");
            reader.ReadStartElement();
            // The Type and Name elements are required, in this order. If either is missing,
            // ReadElementString throws.
            this.SectionType = reader.ReadElementString("Type");
            this.SectionName = reader.ReadElementString("Name");

            // The optional elements are only recognised in the order WriteXml produces them; one
            // that is out of order is not read here and is left to the remaining XML below.
            if (reader.Name == "Tag") { this.TagName = reader.ReadElementString("Tag"); }
            if (reader.Name == "Description") { this.Description = reader.ReadElementString("Description"); }
            if (reader.Name == "MustContainOneSelection") {
                // Lower-cased before Convert.ToBoolean. An empty value keeps the default false,
                // while any text other than true or false throws.
                string mustContainOneSelection = reader.ReadElementString("MustContainOneSelection").ToLower();
                if (!String.IsNullOrEmpty(mustContainOneSelection))
                {
                    this.MustContainOneSelection = Convert.ToBoolean(mustContainOneSelection);
                }
            }
            if (reader.Name == "CanContainMultipleSelection")
            {
                string canContainMultipleSelection = reader.ReadElementString("CanContainMultipleSelection").ToLower();
                if (!String.IsNullOrEmpty(canContainMultipleSelection))
                {
                    this.CanContainMultipleSelection = Convert.ToBoolean(canContainMultipleSelection);
                }
            }
            if (reader.Name == "Lock") {
                string lockValue = reader.ReadElementString("Lock").ToLower();
                if (!String.IsNullOrEmpty(lockValue))
                {
                    this.Lock = Convert.ToBoolean(lockValue);
                }
            }
            if (reader.Name == "Refresh") {
                string refreshValue = reader.ReadElementString("Refresh").ToLower();
                if (!String.IsNullOrEmpty(refreshValue))
                {
                    this.Refresh = Convert.ToBoolean(refreshValue);
                }
            }
            if (reader.Name == "UsePublished")
            {
                string usePublishedValue = reader.ReadElementString("UsePublished").ToLower();
                if (!String.IsNullOrEmpty(usePublishedValue))
                {
                    this.UsePublished = Convert.ToBoolean(usePublishedValue);
                }
            }
            if (reader.Name == "SourceLibraryWebId") { this.SourceLibraryWebId = reader.ReadElementString("SourceLibraryWebId"); }
            if (reader.Name == "SourceLibraryId") { this.SourceLibraryId = reader.ReadElementString("SourceLibraryId"); }

            // The rest of the current element is captured, which also advances the
            // reader past this Section.
            System.Text.StringBuilder remaindingXml = new System.Text.StringBuilder("<Section>");
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.EOF)
            {
                remaindingXml.Append(reader.ReadOuterXml());
            }
            remaindingXml.Append("</Section>");
            reader.ReadEndElement();
            String remaindingOuterXml = remaindingXml.ToString();

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(remaindingOuterXml);
            this.WizardStaticDocuments = new List<WizardStaticDocument>();
            // Only the static documents of this section are collected; nested sections read their own.
            foreach (System.Xml.XmlNode node in doc.SelectNodes("/*/WizardStaticDocuments/WizardStaticDocument"))
            {
                this.WizardStaticDocuments.Add(Serialiser.DeserializeString<WizardStaticDocument>(node.OuterXml));
            }
            
            this.WizardContentSections = new List<WizardSelection>();
            // Each child of the WizardContentSections container is deserialized as a WizardSelection.
            foreach (System.Xml.XmlNode node in doc.SelectNodes("/*/WizardContentSections/*"))
            {
                WizardSelection section = new WizardSelection();
                section.ReadXml(new System.Xml.XmlNodeReader(node));
                this.WizardContentSections.Add(section);
            }
        }

        /// <summary>
        /// A WizardSelection object is written to an XML representation of the definitio n of a wizard selection.
        /// </summary>
        /// <param name="writer">an XmlWriter object to receive WizardSelection data</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Written in the fixed order that ReadXml expects. Null strings produce empty
            // elements, which read back as empty strings.
            writer.WriteElementString("Type", this.SectionType);
            writer.WriteElementString("Name", this.SectionName);
            writer.WriteElementString("Tag", this.TagName);
            writer.WriteElementString("Description", this.Description);
            writer.WriteElementString("MustContainOneSelection", this.MustContainOneSelection.ToString().ToLower());
            writer.WriteElementString("CanContainMultipleSelection", this.CanContainMultipleSelection.ToString().ToLower());
            writer.WriteElementString("Lock", this.Lock.ToString().ToLower());
            writer.WriteElementString("Refresh", this.Refresh.ToString().ToLower());
            writer.WriteElementString("UsePublished", this.UsePublished.ToString().ToLower());
            writer.WriteElementString("SourceLibraryWebId", this.SourceLibraryWebId);
            writer.WriteElementString("SourceLibraryId", this.SourceLibraryId);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The lists are serialized on their own and only their child elements are copied, so
            // the wrapper root is replaced by a named container. A null list throws here.
            doc.LoadXml(Serialiser.SerializeToString<List<WizardStaticDocument>>(this.WizardStaticDocuments));
            writer.WriteStartElement("WizardStaticDocuments");
            foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes)
            {
                writer.WriteRaw(element.OuterXml);
            }
            writer.WriteEndElement();

            doc = new System.Xml.XmlDocument();
            doc.LoadXml(Serialiser.SerializeToString<List<WizardSelection>>(this.WizardContentSections));
            writer.WriteStartElement("WizardContentSections");
            foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes)
            {
                writer.WriteRaw(element.OuterXml);
            }
            writer.WriteEndElement();
        }
    }
}
