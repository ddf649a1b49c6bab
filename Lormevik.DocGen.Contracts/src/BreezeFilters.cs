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
    public class BreezeFilters
    {
        public BreezeFilters()
        {
            this.Field = new List<BreezeField>();
        }

        [XmlElement]
        public List<BreezeField> Field { get; set; }
    }

    /// <summary>
    /// One field filter: the name is an attribute and each value is a separate Value child element,
    /// so several values may apply to one field.
    /// </summary>
    [Serializable]
    public class BreezeField
    {
        /// <summary>
        /// Starts with an empty value list so callers can add values without a null check.
        /// </summary>
        public BreezeField()
        {
            this.Value = new List<string>();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement]
        public List<string> Value { get; set; }
    }

    [Serializable]
    public class BreezeFieldValue
    {
        public string FieldValue { get; set; }
    }
}
