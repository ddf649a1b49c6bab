#region

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

#endregion

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [XmlRoot("Section")]
    [Serializable]
    public class FilteredWizardContentSection : WizardContentSectionBase
    {
        public string TagName
        {
            get { return Tag; }
        }

        public string SectionType
        {
            get { return Type; }
        }

        public string SectionName
        {
            get { return Name; }
        }

        public string SourceLibraryWebId { get; set; }
        public string SourceLibraryTitle { get; set; }
        public string SourceLibraryId { get; set; }
        public string CamlQuery { get; set; }

        public List<DynamicFilterRule> Rules { get; set; }


        /// <summary>
        /// Builds the properties of a WizardContentSection from its XmlNodes
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            if (reader.Name == "Lock")
            {
                string lockProp = reader.ReadElementString("Lock").ToLower();

                if (!string.IsNullOrEmpty(lockProp))
                {
                    Lock = Convert.ToBoolean(lockProp);
                }
            }

            if (reader.Name == "Refresh")
            {
                string refreshProp = reader.ReadElementString("Refresh").ToLower();

                if (!string.IsNullOrEmpty(refreshProp))
                {
                    Refresh = Convert.ToBoolean(refreshProp);
                }
            }

            if (reader.Name == "UsePublished")
            {
                string useProp = reader.ReadElementString("UsePublished").ToLower();

                UsePublished = !string.IsNullOrEmpty(useProp) && Convert.ToBoolean(useProp);
            }

            if (reader.Name == "SourceLibraryWebId")
            {
                SourceLibraryWebId = reader.ReadElementString("SourceLibraryWebId");
            }

            if (reader.Name == "SourceLibraryTitle")
            {
                SourceLibraryTitle = reader.ReadElementString("SourceLibraryTitle");
            }

            if (reader.Name == "SourceLibraryId")
            {
                SourceLibraryId = reader.ReadElementString("SourceLibraryId");
            }

            if (reader.Name == "CamlQuery")
            {
                CamlQuery = reader.ReadElementString("CamlQuery");
            }

            string rulesXml = reader.ReadOuterXml();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(rulesXml);

            Rules = new List<DynamicFilterRule>();

            foreach (XmlNode node in doc.SelectNodes("//DynamicFilterRule"))
            {
                Rules.Add(Serialiser.DeserializeString<DynamicFilterRule>(node.OuterXml));
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElementString("Lock", Lock.ToString().ToLower());
            writer.WriteElementString("Refresh", Refresh.ToString().ToLower());
            writer.WriteElementString("UsePublished", UsePublished.ToString().ToLower());
            writer.WriteElementString("SourceLibraryWebId", SourceLibraryWebId);
            writer.WriteElementString("SourceLibraryTitle", SourceLibraryTitle);
            writer.WriteElementString("SourceLibraryId", SourceLibraryId);
            writer.WriteElementString("CamlQuery", CamlQuery);

            XmlDocument doc = new XmlDocument();
            string serializedString = Serialiser.SerializeToString(Rules);
            doc.LoadXml(serializedString);

            writer.WriteStartElement("FilterRules");

            foreach (XmlElement node in doc.DocumentElement.ChildNodes)
            {
                writer.WriteRaw(node.OuterXml);
            }

            writer.WriteEndElement();
        }
    }
}
