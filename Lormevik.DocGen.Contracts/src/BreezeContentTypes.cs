using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Wrapper whose list serialises as repeated ContentType elements carrying a Name attribute.
    /// </summary>
    [Serializable]
    public class BreezeContentTypes
    {
        public BreezeContentTypes()
        {
            this.ContentType = new List<BreezeContentType>();
        }

        [XmlElement]
        public List<BreezeContentType> ContentType { get; set; }
    }

    [Serializable]
    public class BreezeContentType
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
