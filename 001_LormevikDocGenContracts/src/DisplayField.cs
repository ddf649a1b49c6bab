using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormevik.DocGen.Contracts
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
