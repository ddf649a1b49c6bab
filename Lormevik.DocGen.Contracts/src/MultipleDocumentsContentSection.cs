using System;
using System.Xml.Serialization;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A stitch of several documents ("CCSMULTIPLE"), taken through the API or from a lookup field.
    /// </summary>
    [Serializable]
    [XmlRoot("Section")]
    public class MultipleDocumentsContentSection : ContentSection
    {
#if SLIDEGEN
        public Enumerations.StitchTypeSlideGen StitchType { get; set; }
#else
        public Enumerations.StitchTypeDocGen StitchType { get; set; }
#endif

        /// <summary>
        /// Display name of the lookup field, for a lookup field stitch.
        /// </summary>
        public string LookupFieldName { get; set; }

        public bool Lock { get; set; }
    }
}
