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
    public class BreezeFileTypes
    {
        public BreezeFileTypes()
        {
            this.FileType = new List<BreezeFileType>();
        }

        [XmlElement]
        public List<BreezeFileType> FileType { get; set; }
    }

    [Serializable]
    public class BreezeFileType
    {
        /// <summary>
        /// Only Value is written to XML; Name is ignored, so after deserialisation DisplayText
        /// reads " (pattern)" with an empty name.
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }

        [XmlIgnore]
        public string DisplayText
        {
            get
            {
                // Example: Name "Word", Value "*.doc; *.docx" gives "Word (*.doc; *.docx)".
                return this.Name + " (" + this.Value + ")";
            }
        }

        [XmlIgnore]
        public string Name { get; set; }

    }
}
