using System;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A content section whose Word content is chosen at merge time ("DCCSDOC").
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class DynamicWordContentSection : ContentSection
    {
        /// <summary>
        /// Tag of the inner control that receives the content.
        /// </summary>
        public string Ref { get; set; }
    }
}
