using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A guided cart section ("CCSGUIDEDCART"): static documents, or a search the user picks
    /// documents from.
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class GuidedCartContentSection : ContentSection
    {
        public Enumerations.SectionType SectionType { get; set; }

        public string Description { get; set; }

        public bool AllowMultipleSelections { get; set; }

        public List<BreezeStaticDocument> StaticDocuments { get; set; }

        public BreezeSearchFilters SearchFilters { get; set; }

        /// <summary>
        /// This section as an element of the given document.
        /// </summary>
        public XmlElement SerializeForBreeze(XmlDocument document)
        {
            XmlDocument sectionDocument = new XmlDocument();
            sectionDocument.LoadXml(Serialiser.SerializeToString(this));
            return (XmlElement)document.ImportNode(sectionDocument.DocumentElement, true);
        }
    }
}
