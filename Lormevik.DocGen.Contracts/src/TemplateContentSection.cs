using System;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A content section filled from another Lormevik template ("CCSTEMPLATE").
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class TemplateContentSection : ContentSection
    {
        /// <summary>
        /// File name of the template, with its extension.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Path of the template's location in the SharePoint tree.
        /// </summary>
        public string FullPath { get; set; }

        public string SiteID { get; set; }

        public string WebID { get; set; }

        public Guid TemplateUniqueID { get; set; }

        public bool Lock { get; set; }
    }
}
