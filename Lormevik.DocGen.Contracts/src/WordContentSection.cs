using System;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A content section filled from a Word document ("CCSDOC").
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class WordContentSection : ContentSection
    {
        /// <summary>
        /// Path of the document's folder in the SharePoint tree.
        /// </summary>
        public string FullPath { get; set; }

        /// <summary>
        /// Address of the document.
        /// </summary>
        public string Url { get; set; }

        public bool Lock { get; set; }
    }
}
