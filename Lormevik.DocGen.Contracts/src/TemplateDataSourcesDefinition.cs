using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A collection of data sources available to a given document. 
    /// </summary>
    [Serializable()]
    [XmlRoot("DataSources")]
    public class TemplateDataSourcesDefinition : IXmlSerializable
    {
        /// <summary>
        /// The root element name "DataSources" and the child element name "DataSource" must match
        /// the XPath used in ReadXml.
        /// </summary>
        [XmlElement("DataSource")]
        public List<DataSourceBase> DataSources;

        public TemplateDataSourcesDefinition()
        {
            DataSources = new List<DataSourceBase>();
        }

        /// <summary>
        /// Finds a Tag Object in the DataSources  collection.  This method does an implicit search
        /// of child datasources also.
        /// </summary>
        /// <param name="tagName">The name of the tag to look up</param>
        /// <returns>Tag object if found, otherwise null</returns>
        public Tag FindTagByName(String tagName)
        {
            return this.FindTagByName(tagName, true);
        }

        /// <summary>
        /// Finds a Tag Object in the DataSources  collection.
        /// </summary>
        /// <param name="tagName">The name of the tag to look up</param>
        /// <param name="searchDeep">Whether child datasources are searched also</param>
        /// <returns>Tag object if found, otherwise null</returns>
        public Tag FindTagByName(string tagName, bool searchDeep)
        {
            // Data sources are searched in list order and the first match wins, so a duplicate tag
            // name in a later source is never returned.
            foreach(DataSourceBase dataSource in DataSources)
            {
                Tag tag = dataSource.FindTagByName(tagName, searchDeep);
                if(tag != null)
                {
                    return tag;
                }
            }
            return null;
        }

        /// <summary>
        /// Deserializes xml markup into an object.
        /// </summary>
        /// <param name="xml">string xml representation of an object</param>
        /// <returns>TemplateDataSourcesDefinition object</returns>
        public static TemplateDataSourcesDefinition DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<TemplateDataSourcesDefinition>(xml);
        }

        /// <summary>
        /// Serializes an object to an XML string.
        /// </summary>
        /// <param name="dataSources"></param>
        /// <returns>string xml representation of object</returns>
        public static string SerializeObject(TemplateDataSourcesDefinition dataSources)
        {
            return Serialiser.SerializeToString<TemplateDataSourcesDefinition>(dataSources);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Returns null.  Used for implementing IXmlSerializable
        /// </summary>
        /// <returns>XmlSchema</returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return(null);
        }

        /// <summary>
        /// A TemplateDataSourcesDefinition object is read from its XML representation.
        /// </summary>
        /// <param name="reader">an XmlReader object containing data source data from a template</param>
        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            // The list is reset so that an instance reused for reading does not keep earlier
            // entries.
            DataSources = new List<DataSourceBase>();
            reader.MoveToContent();
            bool isEmptyElement = reader.IsEmptyElement;
            reader.MoveToElement();

            if (isEmptyElement)
            {
                reader.Read();
            }
            else
            {
                string propertyElementMarkup = reader.ReadOuterXml();

                // Whitespace-only markup would make LoadXml throw, so it is treated as no data
                // sources.
                if (propertyElementMarkup.Trim() == String.Empty)
                {
                    //Unfortunately the DataSourceDefinition class is serialized elsewhere, 
                    //and if there are no data sources the ReadXml method will be invoked with an empty document, since the outer element is present.
                    return;
                }
                XmlDocument xDocument = new XmlDocument();
                xDocument.LoadXml(propertyElementMarkup);
                
                // "//DataSource" also matches nested DataSource elements, so child sources could
                // be added a second time as top-level entries.
                XmlNodeList dataSourceNodeList = xDocument.SelectNodes("//DataSource");

                foreach (XmlNode node in dataSourceNodeList)
                {
                    DataSources.Add(Serialiser.DeserializeString<DataSourceBase>(node.OuterXml));
                }
            }
        }

        /// <summary>
        /// A data source data in written to an XML representation of TemplateDataSourcesDefinition.
        /// </summary>
        /// <param name="writer">an XmlWriter object containing properties data from a template</param>
        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (DataSourceBase dataSourceBase in DataSources)
            {
                // Raw output is used because each data source writes its own element.
                writer.WriteRaw(Serialiser.SerializeToString<DataSourceBase>(dataSourceBase));
            }
        }
        #endregion
    }
}
