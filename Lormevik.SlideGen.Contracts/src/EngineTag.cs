using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A tag with its value as the merge engine fills and reads it. A table value is a DataTable
    /// or its serialised text.
    /// </summary>
    [Serializable]
    public class EngineTag
    {
        public EngineTag()
        {
        }

        public EngineTag(string name, object value, Type type)
        {
            TagName = name;
            TagValue = value;
            TagDataType = type;
        }

        [XmlAttribute]
        public string TagName { get; set; }

        public object TagValue { get; set; }

        [XmlIgnore]
        public Type TagDataType { get; set; }

        /// <summary>
        /// The full name of TagDataType, which is how the type travels in XML.
        /// </summary>
        [XmlAttribute]
        public string DataType
        {
            get { return TagDataType == null ? null : TagDataType.FullName; }
            set { TagDataType = ResolveType(value); }
        }

        public Tag.TagCalculation Calculation { get; set; }

        /// <summary>
        /// Turns DataTable values into their serialised text, so the tag can be written as XML.
        /// </summary>
        public void SerializeDataTables()
        {
            if (TagValue is DataTable)
            {
                TagValue = Serialiser.SerializeDataTable((DataTable)TagValue);
            }
        }

        /// <summary>
        /// The table of a table tag, or null when the tag holds no table.
        /// </summary>
        public static DataTable GetEngineTagDataTable(EngineTag engineTag)
        {
            if (engineTag.TagValue is DataTable)
            {
                return (DataTable)engineTag.TagValue;
            }

            return engineTag.TagValue is string ? Serialiser.DeserializeDataTable((string)engineTag.TagValue) : null;
        }

        /// <summary>
        /// Rows of [name, value, type name], tables as serialised text.
        /// </summary>
        public static List<object[]> ConvertToObjectArray(List<EngineTag> tags)
        {
            List<object[]> rows = new List<object[]>();
            foreach (EngineTag tag in tags)
            {
                object value = tag.TagValue is DataTable ? Serialiser.SerializeDataTable((DataTable)tag.TagValue) : tag.TagValue;
                rows.Add(new object[] { tag.TagName, value, tag.DataType });
            }

            return rows;
        }

        /// <summary>
        /// Reads the tags of a versioned QTF file: &lt;Data Version="..."&gt;&lt;Tag id="name" type="System.String"&gt;value&lt;/Tag&gt;&lt;/Data&gt;.
        /// A non-text tag without a value gets null, a byte[] value is Base64.
        /// </summary>
        public static List<EngineTag> ReadXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);

            List<EngineTag> tags = new List<EngineTag>();
            foreach (XmlElement node in document.SelectNodes("Data/Tag"))
            {
                EngineTag tag = new EngineTag { TagName = node.GetAttribute("id"), DataType = node.GetAttribute("type") };
                if (tag.TagDataType == null)
                {
                    throw new XmlException(node.OuterXml);
                }

                if (tag.TagDataType != typeof(string) && node.InnerText == string.Empty)
                {
                    tag.TagValue = null;
                }
                else if (tag.TagDataType == typeof(byte[]))
                {
                    tag.TagValue = Convert.FromBase64String(node.InnerText);
                }
                else
                {
                    tag.TagValue = node.InnerText;
                }

                tags.Add(tag);
            }

            return tags;
        }

        /// <summary>
        /// System.Data.DataTable lives outside mscorlib, so Type.GetType does not find it by name.
        /// </summary>
        private static Type ResolveType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            return typeName == typeof(DataTable).FullName ? typeof(DataTable) : Type.GetType(typeName);
        }
    }
}
