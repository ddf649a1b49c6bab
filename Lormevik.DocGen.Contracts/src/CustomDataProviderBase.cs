using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Serializable]
    [XmlRoot("DataSourceMetadata")]
    public class CustomDataProviderBase : IDataProvider
    {

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Prefix => string.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is CustomDataProviderBase))
            {
                return false;
            }
            
            var other = (CustomDataProviderBase)obj;

            if (Type != null && !Type.Equals(other.Type))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return Type?.GetHashCode() ?? 0;
        }

        public virtual string SerializeObject()
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
            emptyNamespaces.Add("", "");

            using (var writer = new StringWriter())
            {
                var settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                using (var xmlWriter = XmlWriter.Create(writer, settings))
                {
                    serializer.Serialize(xmlWriter, this, emptyNamespaces);
                    return writer.ToString();
                }
            }
        }

        public virtual object DeserializeObject(string xml)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xml);

            using (MemoryStream reader = new MemoryStream(bytes, false))
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                return serializer.Deserialize(reader);
            }
        }

        public virtual List<EngineTag> GetData(List<EngineTag> inputTags, List<Tag> tags, DataSourceBase parent, System.Globalization.CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }

    }
}
