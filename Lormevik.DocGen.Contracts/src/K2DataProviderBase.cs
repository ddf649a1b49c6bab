using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Data-provider settings serialised under the root element "DataSourceMetadata".
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("DataSourceMetadata")]
    public class K2DataProviderBase : IDataProvider
    {
        [XmlAttribute]
        public string Type
        {
            get;
            set;
        }

        public LormevikCredentials Credentials
        {
            get;
            set;
        }

        public string ServiceEndpoint
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only, so XmlSerializer writes the prefix but never sets it back.
        /// </summary>
        [XmlAttribute]
        public string Prefix { get { return "K2S."; } }

        /// <summary>
        /// A null field on this side matches anything, so equality is not symmetric: a.Equals(b)
        /// can be true while b.Equals(a) is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is K2DataProviderBase))
            {
                return false;
            }

            K2DataProviderBase other = obj as K2DataProviderBase;

            if (Type != null && !Type.Equals(other.Type))
            {
                return false;
            }
            if (ServiceEndpoint != null && !ServiceEndpoint.Equals(other.ServiceEndpoint))
            {
                return false;
            }
            if (Credentials != null && !Credentials.Equals(other.Credentials))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

		[Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public virtual string SerializeObject()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty namespace mapping stops the xsi/xsd declarations from being written on the
            // root.
            ns.Add("", "");

            using (StringWriter textWriter = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    serializer.Serialize(xmlWriter, this, ns);
                    // Read inside the writer's using block, before disposal flushes it. Content
                    // still buffered in the XmlWriter may not appear yet.
                    return textWriter.ToString();
                }
            }
        }

        [Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public virtual object DeserializeObject(string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            using (MemoryStream memoryStream = new MemoryStream(bytes, false))
            {
                XmlSerializer deserializer = new XmlSerializer(this.GetType());
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are refused and external resolution is turned off, so the XML can't pull in
                // entity or external content.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings))
                {
                    return deserializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// Derived providers fill the tags; the base version always throws.
        /// </summary>
        public virtual System.Collections.Generic.List<EngineTag> GetData(System.Collections.Generic.List<EngineTag> inputTags, System.Collections.Generic.List<Tag> tags, DataSourceBase parent, System.Globalization.CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }
}
