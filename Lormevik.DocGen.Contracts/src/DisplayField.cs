using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Serializable]
    [XmlRoot("DisplayFields")]
    public class DisplayField
    {
        [XmlElement("Field")]
        public List<Field> Field;

        public DisplayField()
        {
            Field = new List<Field>();
        }
    }
}
