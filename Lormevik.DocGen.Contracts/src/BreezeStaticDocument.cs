using System;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Serialised under the element name StaticDocument regardless of the class name.
    /// </summary>
    [Serializable]
    [XmlType("StaticDocument")]
    public class BreezeStaticDocument
    {
        public const string DefaultRuleName = "No Rule";

        /// <summary>
        /// A document created here or deserialised without a Condition attribute keeps "No Rule" as
        /// its condition.
        /// </summary>
        public BreezeStaticDocument()
        {
            this.Condition = DefaultRuleName;
        }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string Url { get; set; }

        [XmlAttribute]
        public string Condition { get; set; }

        [XmlAttribute]
        public bool IsMandatory { get; set; }
    }
}
