using System;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A content section filled from a PowerPoint presentation ("CCSPPT").
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class PresentationContentSection : ContentSection
    {
    }
}
