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
    /// A data source reading a SharePoint list or folder through a CAML query.
    /// </summary>
    [Serializable]
    [XmlRoot("DataSourceMetadata")]
    public class SharePointDataProviderBase : IDataProvider
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Prefix
        {
            get { return "SPS."; }
        }

        public string SiteID { get; set; }

        public string WebID { get; set; }

        public string ListID { get; set; }

        public string FolderID { get; set; }

        /// <summary>
        /// Path of the folder in the SharePoint tree.
        /// </summary>
        public string FullPath { get; set; }

        public string FullUrl { get; set; }

        /// <summary>
        /// The content of the CAML Query element (its Where element).
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// The fields the query returns.
        /// </summary>
        public List<FieldRef> ViewFields { get; set; }

        /// <summary>
        /// Whether the items of sub folders are read as well.
        /// </summary>
        public bool ViewFolderItems { get; set; }

        public string SerializeObject()
        {
            return Serialiser.SerializeToString(this);
        }

        public object DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<SharePointDataProviderBase>(xml);
        }

        /// <summary>
        /// Derived providers fill the tags; the base version always throws.
        /// </summary>
        public virtual List<EngineTag> GetData(List<EngineTag> inputTags, List<Tag> tags, DataSourceBase parent, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A field of the list, by its internal name.
        /// </summary>
        [Serializable]
        public class FieldRef
        {
            [XmlAttribute]
            public string Name { get; set; }
        }
    }
}
