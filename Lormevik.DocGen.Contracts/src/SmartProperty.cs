using System;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A property of a K2 SmartObject: its name, its value as text and the full name of its .NET
    /// type. A table value is the table's serialised XML.
    /// </summary>
    [Serializable]
    public class SmartProperty
    {
        public SmartProperty()
        {
        }

        public SmartProperty(string name, string dataType)
        {
            Name = name;
            DataType = dataType;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public string DataType { get; set; }
    }
}
