using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormevik.SlideGen.Contracts
{
    /// <summary>
    /// A set of named conditions, such as the startup rules of a template.
    /// </summary>
    [Serializable]
    [XmlRoot("Conditions")]
    public class Conditions
    {
        [XmlElement("Condition")]
        public List<Condition> Condition;

        public Conditions()
        {
            Condition = new List<Condition>();
        }
    }
}
