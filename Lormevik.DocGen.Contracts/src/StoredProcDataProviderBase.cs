using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A data source running a SQL Server stored procedure.
    /// </summary>
    [Serializable]
    [XmlRoot("DataSourceMetadata")]
    public class StoredProcDataProviderBase : IDataProvider
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Prefix
        {
            get { return "SQL."; }
        }

        /// <summary>
        /// Encrypted with Tools.EncryptClientString when IsEncryptedConnectionString is set.
        /// </summary>
        public string ConnectionString { get; set; }

        public bool IsEncryptedConnectionString { get; set; }

        /// <summary>
        /// Whether the connection string was typed in rather than built from the dialog fields.
        /// </summary>
        public bool IsManualConnectionString { get; set; }

        public string StoredProcedure { get; set; }

        public string SerializeObject()
        {
            return Serialiser.SerializeToString(this);
        }

        public object DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<StoredProcDataProviderBase>(xml);
        }

        /// <summary>
        /// Derived providers fill the tags; the base version always throws.
        /// </summary>
        public virtual List<EngineTag> GetData(List<EngineTag> inputTags, List<Tag> tags, DataSourceBase parent, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }
}
