using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Globalization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A WebService DataSource has Xml/Xsl attributes which determine where and how to 
    /// retrieve Xml data, and transform it into a structure which can be interpreted 
    /// by the data source engine.
    /// </summary>
    [Serializable()]
    [XmlRoot("DataSourceMetadata")]
    public class WebServiceDataProviderBase : IDataProvider
    {
        /// <summary>
        /// Written as an XML attribute, and compared in Equals.
        /// </summary>
        [XmlAttribute()]
        public string Type
        { get; set; }

        public string FullUrl
        { get; set; }

        public string Method
        { get; set; }

        public string TargetNamespace
        { get; set; }

        public LormevikCredentials Credentials
        { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Prefix
        {
            // Always "WSS."; having no setter, it is not written by XmlSerializer.
            get { return "WSS."; }
        }

        #region Constructors
        public WebServiceDataProviderBase()
        {
            // Credentials starts non-null so that Equals compares it by default.
            this.Credentials = new LormevikCredentials();
        }
        #endregion

        #region Overrides of Object

        /// <summary>
        /// Only members that are non-null on this instance are compared, so a null value here
        /// matches anything. This makes the check one-sided: a.Equals(b) can be true while
        /// b.Equals(a) is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is WebServiceDataProviderBase))
            {
                return false;
            }

            WebServiceDataProviderBase compareTo = (WebServiceDataProviderBase)obj;

            if (this.Type != null && !this.Type.Equals(compareTo.Type))
            {
                return false;
            }

            if (this.FullUrl != null && !this.FullUrl.Equals(compareTo.FullUrl))
            {
                return false;
            }

            if (this.Method != null && !this.Method.Equals(compareTo.Method))
            {
                return false;
            }

            if (this.TargetNamespace != null && !this.TargetNamespace.Equals(compareTo.TargetNamespace))
            {
                return false;
            }

            if (this.Credentials != null && !this.Credentials.Equals(compareTo.Credentials))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Uses the reference hash, so two providers that are Equal can give different hash
            // codes; do not rely on them as dictionary keys.
            return base.GetHashCode();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns an XML representation of the specified object.
        /// </summary>
        /// <returns>The XML representation of the current object.</returns>
        [System.Obsolete("Use the generic serialiser methods inside Lormevik.Gen.Shared.Serialiser")]
        public virtual string SerializeObject()
        {
            // Serializes by the runtime type, so derived providers keep their own members.
            XmlSerializer ser = new XmlSerializer(this.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Suppresses the xsi and xsd namespace declarations, as the output is meant to be
            // embedded.
            ns.Add("", "");
 
            using (StringWriter textWriter = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    ser.Serialize(xmlWriter, this, ns);
                    return textWriter.ToString();
                }   
            }
        }

        /// <summary>
        /// Converts the specified XML string into an object of the current type.
        /// </summary>
        /// <param name="xml">string xml representation of an object</param>
        /// <returns>object represented by the xml</returns>
        [System.Obsolete("Use the generic serialiser methods inside Lormevik.Gen.Shared.Serialiser")]
        public virtual object DeserializeObject(string xml)
        {
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xml);
            using (MemoryStream stream = new MemoryStream(byteArray, false))
            {
                // Deserializes into this instance's runtime type; the current instance itself is
                // not filled in.
                XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
                return xmlSerializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Derived providers must override this; the base version always throws.
        /// </summary>
        public virtual List<EngineTag> GetData(List<EngineTag> inputTags, List<Tag> tags, DataSourceBase parent, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
