using System;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A static document offered by the wizard. IsMandatory and IsSelected are saved as XML
    /// attributes.
    /// </summary>
    [Serializable]
    public class WizardStaticDocument
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Title { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Url { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool IsMandatory { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool IsSelected { get; set; }

    }
}
