using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Base DataSource class for all docGeneration datasources
    /// it contains a base set of tags which are common to all
    /// DataSource Types
    /// </summary>
    [Serializable]
    [XmlRoot("DataSource")]
    public class DataSourceBase : IXmlSerializable
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public List<Tag> Tags { get; set; }
        public IDataProvider DataProvider { get; set; }
        public Guid UniqueId { get; set; }

        public DataSourceBase()
        {
            Name = string.Empty;
            Tags = new List<Tag>();
            UniqueId = Guid.NewGuid();
        }

        #region IXmlSerializable

            XmlSchema IXmlSerializable.GetSchema()
            {
                return null;
            }

            private void ReadExcelTableNodes(XmlNode tagNode, Tag tag)
            {
                foreach (XmlNode childNode in tagNode.ChildNodes)
                {
                    if (childNode.Name != "ExcelTable")
                    {
                        continue;
                    }

                    var excelProps = new Tag.ExcelTableProperties();

                    if (childNode.Attributes != null)
                    {
                        if (childNode.Attributes["Worksheet"] != null)
                        {
                            excelProps.Worksheet = childNode.Attributes["Worksheet"].Value;
                        }

                        if (childNode.Attributes["Range"] != null)
                        {
                            excelProps.Range = childNode.Attributes["Range"].Value;
                        }

                        if (childNode.Attributes["IncludeHeaders"] != null)
                        {
                            excelProps.IncludeHeaders = Convert.ToBoolean(childNode.Attributes["IncludeHeaders"].Value);
                        }

                        tag.ExcelTable = excelProps;
                    }

                }
            }

            private void ReadCalculationNodes(XmlNode tagNode, Tag tag)
            {
                foreach (XmlNode childNode in tagNode.ChildNodes)
                {
                    if (childNode.Name != "Calculation")
                        continue;

                    var calc = new Tag.TagCalculation();

                    if (childNode.Attributes["AggregateField"] != null)
                        calc.AggregateField = childNode.Attributes["AggregateField"].Value;

                    if (childNode.Attributes["AggregateTable"] != null)
                        calc.AggregateTable = childNode.Attributes["AggregateTable"].Value;

                    if (childNode.Attributes["AggregateFunction"] != null)
                        calc.AggregateFunction = childNode.Attributes["AggregateFunction"].Value;

                    if (childNode.Attributes["CustomCalculation"] != null)
                        calc.CustomCalculation = childNode.Attributes["CustomCalculation"].Value;

                    if (childNode.Attributes["CustomCalculationMatch"] != null)
                        calc.CustomCalculationMatch = childNode.Attributes["CustomCalculationMatch"].Value;

                    if (childNode.Attributes["CustomCalculationReplaceWith"] != null)
                        calc.CustomCalculationReplaceWith = childNode.Attributes["CustomCalculationReplaceWith"].Value;

                    if (childNode.Attributes["CustomCalculationReplace"] != null)
                        calc.CustomCalculationReplace = Convert.ToBoolean(childNode.Attributes["CustomCalculationReplace"].Value);

                    if (childNode.Attributes["Type"] != null)
                    {
                        var calcType = childNode.Attributes["Type"].Value;

                        if (calcType == "Aggregate")
                            calc.Type = Tag.TagCalculation.TagCalculationType.Aggregate;
                        else if (calcType == "CustomNumeric")
                            calc.Type = Tag.TagCalculation.TagCalculationType.CustomNumeric;
                        else if (calcType == "CustomString")
                            calc.Type = Tag.TagCalculation.TagCalculationType.CustomString;
                        else
                            calc.Type = Tag.TagCalculation.TagCalculationType.CustomNumeric;
                    }


                    tag.Calculation = calc;
                }
            }

            private void ReadChildNodes(XmlNode tagNode, Tag tag)
            {
                tag.ChildTags = new List<Tag>();

                foreach (XmlNode childNode in tagNode.ChildNodes)
                {
                    if (childNode.Name != "Tag" && childNode.Name != "ChildTag")
                        continue;

                    var t = new Tag();
                    t.DataSourceBase = this;

                    if (childNode.Attributes["FriendlyName"] != null)
                        t.FriendlyName = childNode.Attributes["FriendlyName"].Value;

                    if (childNode.Attributes["ImageHeight"] != null)
                        t.ImageHeight = childNode.Attributes["ImageHeight"].Value;

                    if (childNode.Attributes["ImageWidth"] != null)
                        t.ImageWidth = childNode.Attributes["ImageWidth"].Value;

                    if (childNode.Attributes["IsImageTag"] != null)
                        t.IsImageTag = childNode.Attributes["IsImageTag"].Value;

                    if (childNode.Attributes["IsInputTag"] != null)
                        t.IsInputTag = childNode.Attributes["IsInputTag"].Value;

                    if (childNode.Attributes["Name"] != null)
                        t.Name = childNode.Attributes["Name"].Value;

                    if (childNode.Attributes["Type"] != null)
                        t.Type = childNode.Attributes["Type"].Value;

                    if (childNode.Attributes["IsTable"] != null)
                        t.IsTable = childNode.Attributes["IsTable"].Value;

                    if (t.IsTable != null)
                    {
                        if (t.IsTable.ToLower() == "true")
                        {
                            this.ReadChildNodes(childNode, t);
                            this.ReadExcelTableNodes(childNode, t);
                        }
                    }

                    if (childNode.ChildNodes.Count > 0)
                        this.ReadCalculationNodes(childNode, t);

                    tag.ChildTags.Add(t);
                }

            }

            public void ReadXml(XmlReader reader)
            {
                reader.MoveToContent(); // move to main datasource node
                Name = reader.GetAttribute("Name");
                Category = reader.GetAttribute("Category");

                if (reader.GetAttribute("UniqueId") == null)
                {
                    UniqueId = Guid.NewGuid();
                }
                else
                {
                    UniqueId = new Guid(reader.GetAttribute("UniqueId"));
                }

                // Start reading the nodes
                // actual data source data
                bool wasEmpty = reader.IsEmptyElement;
                reader.ReadStartElement();

                if (!wasEmpty)
                {
                    Tags = new List<Tag>();
                    // TAGS...go through them and add them to the collection
                    var tagDoc = new XmlDocument();
                    tagDoc.LoadXml(reader.ReadOuterXml()); // Tag node

                    XmlNodeList tagNodeList = tagDoc.DocumentElement.SelectNodes("Tag");

                    // Tag data we read first, we dont want to move on yet to the Metadata node
                    // otherwise we lose this node
                    foreach (XmlNode tagNode in tagNodeList)
                    {
                        if (tagNode.Name != "Tag" && tagNode.Name != "ChildTag")
                            continue;

                        var t = new Tag();
                        t.DataSourceBase = this;

                        if (tagNode.Attributes["FriendlyName"] != null)
                            t.FriendlyName = tagNode.Attributes["FriendlyName"].Value;

                        if (tagNode.Attributes["ImageHeight"] != null)
                            t.ImageHeight = tagNode.Attributes["ImageHeight"].Value;

                        if (tagNode.Attributes["ImageWidth"] != null)
                            t.ImageWidth = tagNode.Attributes["ImageWidth"].Value;

                        if (tagNode.Attributes["IsImageTag"] != null)
                            t.IsImageTag = tagNode.Attributes["IsImageTag"].Value;

                        if (tagNode.Attributes["IsInputTag"] != null)
                            t.IsInputTag = tagNode.Attributes["IsInputTag"].Value;

                        if (tagNode.Attributes["Mapped"] != null)
                            t.Mapped = tagNode.Attributes["Mapped"].Value;

                        if (tagNode.Attributes["Name"] != null)
                            t.Name = tagNode.Attributes["Name"].Value;

                        if (tagNode.Attributes["Type"] != null)
                            t.Type = tagNode.Attributes["Type"].Value;

                        if (tagNode.Attributes["UserValue"] != null)
                            t.UserValue = tagNode.Attributes["UserValue"].Value;

                        if (tagNode.Attributes["IsTable"] != null)
                        {
                            t.IsTable = tagNode.Attributes["IsTable"].Value;

                            if (t.IsTable != null)
                            {
                                if (t.IsTable.ToLower() == "true")
                                {
                                    this.ReadChildNodes(tagNode, t);
                                    this.ReadExcelTableNodes(tagNode, t);
                                }
                            }
                        }

                        if (tagNode.ChildNodes.Count > 0)
                            this.ReadCalculationNodes(tagNode, t);

                        Tags.Add(t);
                    }

                    // data provider

                    if (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        var doc = new XmlDocument();
                        doc.LoadXml(reader.ReadOuterXml());

                        SetDataProviders(doc);
                    }

                    reader.ReadEndElement();
                }

            }

            public void WriteXml(XmlWriter writer)
            {
                writer.WriteAttributeString("Name", Name);
                writer.WriteAttributeString("Category", Category);
                writer.WriteAttributeString("UniqueId", UniqueId.ToString());

                writer.WriteStartElement("Tags");

                foreach (Tag tag in Tags)
                {
                    string tagxml = Serialiser.SerializeToString(tag);
                    writer.WriteRaw(tagxml);
                }

                writer.WriteEndElement();

                if (DataProvider != null)
                {
                    writer.WriteRaw(DataProvider.SerializeObject());
                }
            }

        #endregion

        #region XmlSerialisation Functions

        [Obsolete("This method is obsolete, please use the methods inside the Serialiser class")]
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
                    serializer.Serialize(xmlWriter, this,emptyNamespaces);
                    return writer.ToString();
                }
            }
        }

        [Obsolete("This method is obsolete, please use the methods inside the Serialiser class")]
        public virtual object DeserializeObject(string xml)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xml);

            using (MemoryStream reader = new MemoryStream(bytes, false))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DataSourceBase));
                return serializer.Deserialize(reader);
            }
        }

        #endregion

        #region Utility Functions
            public List<Tag> GetInputTags()
            {
                return Tags.Where(tag => tag.IsInputTag.ToLower() == "true").ToList();
            }

            /// <summary>
            /// Searches the entire tags structure, going all the way down
            /// each hierarchy
            /// </summary>
            public Tag FindTagByName(string name)
            {
                return FindTagByName(name, true);
            }

            /// <summary>
            /// Searches the top level of the tag structure, and every level below it when searchDeep is set
            /// </summary>
            public Tag FindTagByName(string name, bool searchDeep)
            {
                foreach (Tag innerTag in Tags)
                {
                    Tag recursTag = null;

                    if (innerTag.Name == name)
                        return innerTag;

                    if (searchDeep)
                        recursTag = FindTagByName(name, innerTag.ChildTags);

                    if (recursTag != null)
                        return recursTag;
                }

                return null;
            }

            private Tag FindTagByName(string name, List<Tag> tags)
            {
                if (tags == null)
                    return null;

                foreach (Tag innerTag in tags)
                {
                    if (innerTag.Name == name)
                        return innerTag;

                    Tag recursTag = FindTagByName(name, innerTag.ChildTags);

                    if (recursTag != null)
                        return recursTag;
                }

                return null;
            }

            public void DeleteTag(Tag tag)
            {
                DeleteTag(tag, Tags);
            }

            private static bool DeleteTag(Tag tag, List<Tag> childTags)
            {
                if (childTags == null)
                    return false;

                foreach (Tag ctag in childTags)
                {
                    if (tag.Name == ctag.Name)
                    {
                        childTags.Remove(ctag);
                        return true;
                    }

                    if (DeleteTag(tag, ctag.ChildTags))
                    {
                        return true;
                    }
                }

                return false;
            }

            public void UpdateTag(Tag oldTag, Tag newTag)
            {
                UpdateTag(oldTag, newTag, Tags);
            }

            private static bool UpdateTag(Tag oldTag, Tag newTag, List<Tag> tags)
            {
                if (tags == null)
                    return false;

                for (int i = 0; i < tags.Count; i++)
                {
                    if (tags[i].Name == oldTag.Name)
                    {
                        tags[i] = newTag;
                        return true;
                    }

                    if (UpdateTag(oldTag, newTag, tags[i].ChildTags))
                    {
                        return true;
                    }
                }

                return false;
            }

        #endregion

        #region Overrides

            // there is a cyclical problem here because child tags reference the DataSourceBase that they belong to we cant deep copy child tags
            // because of this reason we will create a new DataSourceBase with the same members as the original

            /// <summary>
            /// Creates a copy of a DataSourceBase
            /// </summary>
            public DataSourceBase Copy()
            {
                var dataSourceBase = new DataSourceBase();

                dataSourceBase.Name = Name;
                dataSourceBase.UniqueId = UniqueId;
                dataSourceBase.DataProvider = DataProvider;
                dataSourceBase.Category = Category;

                var tags = new List<Tag>();
                foreach (Tag lTag in Tags)
                {
                    Tag tag = lTag.Copy();
                    tags.Add(tag);
                }
                dataSourceBase.Tags = tags;

                return dataSourceBase;
            }

            /// <summary>
            /// Equals method
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is DataSourceBase))
                {
                    return false;
                }

                DataSourceBase other = (DataSourceBase)obj;

                if (Name != null && !Name.Equals(other.Name))
                {
                    return false;
                }

                if (Category != null && !Category.Equals(other.Category))
                {
                    return false;
                }

                if (Tags != null && !Tags.Equals(other.Tags))
                {
                    if (Tags.Count != other.Tags.Count)
                    {
                        return false;
                    }

                    foreach (Tag tag in Tags)
                    {
                        if (!other.Tags.Contains(tag))
                        {
                            return false;
                        }
                    }
                }

                if (DataProvider != null && !DataProvider.Equals(other.DataProvider))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// GetHashCode method
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

        #endregion

        #region Static Functions

        public static byte[] SerializeTags(List<Tag> tags)
        {
            if (tags == null)
                return null;

            using (var stream = new MemoryStream())
            {
                var serialiser = new BinaryFormatter();
                serialiser.Serialize(stream, tags);
                stream.Seek(0, SeekOrigin.Begin);
                return stream.ToArray();
            }
        }

        public static List<Tag> DeserializeTags(byte[] tags)
        {
            if (tags == null)
                return null;

            using (var stream = new MemoryStream())
            {
                stream.Write(tags, 0, tags.Length);
                stream.Seek(0, SeekOrigin.Begin);
                var serialiser = new BinaryFormatter { Binder = new ContractTypesBinder() };
                return (List<Tag>)serialiser.Deserialize(stream);
            }
        }

        public static byte[] SerializeDataSourceBase(DataSourceBase dataSource)
        {
            if (dataSource == null)
                return null;

            using (var stream = new MemoryStream())
            {
                var serialiser = new BinaryFormatter();
                serialiser.Serialize(stream, dataSource);
                stream.Seek(0, SeekOrigin.Begin);
                return stream.ToArray();
            }
        }

        public static DataSourceBase DeserializeDataSourceBase(byte[] dataSource)
        {
            if (dataSource == null)
                return null;

            using (var stream = new MemoryStream())
            {
                stream.Write(dataSource, 0, dataSource.Length);
                stream.Seek(0, SeekOrigin.Begin);
                var serialiser = new BinaryFormatter { Binder = new ContractTypesBinder() };
                return (DataSourceBase)serialiser.Deserialize(stream);
            }
        }

        #endregion

        /// <summary>
        /// All data sources need a data provider, which will provider 
        /// them with their metadata tags
        /// </summary>
        protected virtual void SetDataProviders(XmlDocument metaDataDoc)
        {
            XmlNode dataProviderNode = metaDataDoc.SelectSingleNode("//DataSourceMetadata");

            if (dataProviderNode == null || dataProviderNode.Attributes == null)
            {
                return;
            }

            if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.SharePoint)
            {
                var sharepointProvider = new SharePointDataProviderBase();
                DataProvider = (SharePointDataProviderBase)sharepointProvider.DeserializeObject(dataProviderNode.OuterXml);
            }
            else if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.Custom)
            {
                var customProvider = new CustomDataProviderBase();
                DataProvider = (CustomDataProviderBase)customProvider.DeserializeObject(dataProviderNode.OuterXml);
            }
            else if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.WebServices)
            {
                DataProvider = Serialiser.DeserializeString<WebServiceDataProviderBase>(dataProviderNode.OuterXml);
            }
            else if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.StoredProc)
            {
                DataProvider = Serialiser.DeserializeString<StoredProcDataProviderBase>(dataProviderNode.OuterXml);
            }
            else if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.Excel)
            {
                var excelProvider = new ExcelDataProviderBase();
                DataProvider = (ExcelDataProviderBase)excelProvider.DeserializeObject(dataProviderNode.OuterXml);
            }
            else if (dataProviderNode.Attributes["Type"].Value == SharePointSourceType.K2)
            {
                DataProvider = Serialiser.DeserializeString<K2DataProviderBase>(dataProviderNode.OuterXml);
            }
        }
    }
}
