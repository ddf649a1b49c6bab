using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Lormevik.Generation.Common.Enumerations;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Lormevik.Generation.Common.Helpers;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Root description of a template, serialized as the "LormevikTemplate" element. Content is
    /// excluded from the XML, so the template bytes must be carried separately.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("LormevikTemplate")]
    public class TemplateBase
    {
        #region Public variables and properties

        /// <summary>
        /// Backing field for Permissions. It is public but excluded from XML, so only the
        /// property is serialized.
        /// </summary>
        [XmlIgnore]
        public List<Permissions> _permissions;

        /// <summary>
        /// The parameterless constructor is needed by XmlSerializer. StartupType starts as Unknown
        /// so that DetermineDefaultStartupType can later pick a default.
        /// </summary>
        public TemplateBase()
        {
            this.StartupType = StartupType.Unknown;
        }

        public TemplateBase(String templateName, Guid? associatedListID)
        {
            this.TemplateName = templateName;
            this.StartupType = StartupType.Unknown;

            // A null associatedListID leaves AssociatedListID as Guid.Empty.
            if (associatedListID.HasValue)
            {
                this.AssociatedListID = associatedListID.Value;
            }
        }

        public TemplateBase(String templateName, Guid siteID, Guid webID, Guid associatedListID)
        {
            this.TemplateName = templateName;
            this.SiteID = siteID;
            this.WebID = webID;
            this.AssociatedListID = associatedListID;
            this.StartupType = StartupType.Unknown;
        }

        /// <summary>
        /// The name of the template.
        /// </summary>
        public String TemplateName
        {
            get;
            set;
        }

        /// <summary>
        /// A byte array containing the contents of the template.
        /// </summary>
        [XmlIgnore]
        public Byte[] Content
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding the content stream and layout of the Content Control Sections.
        /// </summary>
        public TemplateContentDefinition ContentDefinition
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding the Content Control Section Properties in each Content Control Section in the Template
        /// </summary>
        public TemplatePropertiesDefinition PropertiesDefinition
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing localized descriptions for the Template.
        /// </summary>
        public String Description
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding which DataSource is being used to generate the document.
        /// 
        /// Null indicates that not DataSource is selected, which means that no data tags will be populated
        /// when the document is generated.
        /// </summary>
        /// <remarks>
        /// It is possible that a Template may contain no Content Control Sections or Tags.
        /// </remarks>
        public TemplateDataSourcesDefinition DataSourcesDefinition
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding conditions associated with document generation.
        /// The conditions are stored as defined name/value pairs, where the value type is based on the 
        /// control type selected for the condition (i.e. Checkbox = Boolean, TextBox = String)
        /// </summary>
        /// <remarks>
        /// During document generation, the default condition values must be updated pass all document conditions
        /// to the generation service.
        /// </remarks>
        public TemplateConditionDefinition ConditionDefinition
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator whether or not manual merges are allowed for this template instance.
        /// <remarks>This indicator is evaluated only if the Template is associated with a document library.</remarks>
        /// </summary>
        public bool ManualMergeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator whether or not a new document can be added to the document library when the Template context is
        /// launched from the New Document menu..
        /// <remarks>This indicator is evaluated only if the Template is associated with a document library.</remarks>
        /// </summary>
        public bool AddMergeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator whether or not an existing document can be updated when the Template context is launched 
        /// from the Document Actions menu.
        /// <remarks>This indicator is evaluated only if the Template is associated with a document library.</remarks>
        /// </summary>
        public bool UpdateMergeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator of what event will trigger automatic launching of the Template onto a ItemEditForm Aspx page.
        /// <remarks>This indicator is evaluated only if the Template is associated with a document library.</remarks>
        /// </summary>
        public StartupType StartupType
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator whether or not the Template is hosted on a Site that is different than the Site containing the document library.
        /// <remarks>>This indicator is evaluated only if the Template is associated with a document library.</remarks>
        /// </summary>
        public bool IsRemoteTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier of the Site corresponding to the Template location.
        /// </summary>
        public Guid SiteID
        { 
            get; 
            set; 
        }     

        /// <summary>
        /// The unique identifier of the Web corresponding to the Template location.
        /// </summary>
        public Guid WebID 
        { 
            get;
            set; 
        }

        /// <summary>
        /// The unique identifier of the list in which the Template resides.
        /// </summary>
        public Guid ParentListID
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The unique identifier of the list that the Template is associated with.
        /// </summary>
        public Guid AssociatedListID 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The unique identifier of the Template.
        /// </summary>
        public Guid UniqueID 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The title of the list containing the Template.
        /// </summary>
        public string ListName 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// An indicator whether or not permissions are checked when performing operations on this Template.
        /// </summary>
        public bool PermissionsEnabled 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// An object containing information regardng the way a Template was associated to a list.
        /// </summary>
        public TemplateAssociation Association 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// An object containing information regarding the permissions of a Template, List or Site.
        /// </summary>
        public List<Permissions> Permissions
        {
            // A null backing field gets a new empty list on the first read, so the XML serializer,
            // which adds the items read to this list, keeps them.
            get
            {
                if (this._permissions == null)
                {
                    this._permissions = new List<Permissions>();
                }

                return this._permissions;
            }

            set
            {
                this._permissions = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null for a null definition; otherwise returns the UTF-8 bytes of the serialized
        /// XML.
        /// </summary>
        [System.Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public static byte[] SerializeDataSourcesDefinition(TemplateDataSourcesDefinition dataSourcesDefinition)
        {
            if (dataSourcesDefinition == null)
                return null;

            string xml = Serialiser.SerializeToString<TemplateDataSourcesDefinition>(dataSourcesDefinition);
            return Encoding.UTF8.GetBytes(xml);
        }

        [System.Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public static TemplateDataSourcesDefinition DeserializeDataSourcesDefinition(byte[] templateDataSourcesDefinition)
        {
            // Null input returns null. The bytes must be UTF-8, matching
            // SerializeDataSourcesDefinition.
            if (templateDataSourcesDefinition == null)
                return null;

            string xml = Encoding.UTF8.GetString(templateDataSourcesDefinition);
            return Serialiser.DeserializeString<TemplateDataSourcesDefinition>(xml);
        }

        [System.Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public static object DeserializeObject(string xml, Type serializedObjectType)
        {
            // The string is encoded to UTF-8 bytes so that XmlSerializer can read it from a
            // stream.
            byte[] byteArray = Encoding.UTF8.GetBytes(xml);

            using (MemoryStream stream = new MemoryStream(byteArray, false))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(serializedObjectType);
                return xmlSerializer.Deserialize(stream);
            }
        }

        [System.Obsolete("Use the generic serialiser methods inside Lormevik.DocGen.Shared.Serialiser")]
        public static string SerializeObject(object objectToSerialize)
        {

            // Serializes by the runtime type, so derived types keep their own members. A null
            // argument throws at GetType.
            XmlSerializer ser = new XmlSerializer(objectToSerialize.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix/namespace pair stops the xsi and xsd namespace declarations from
            // being written on the root.
            ns.Add("", "");

            using (StringWriter textWriter = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // The XML declaration is omitted so the result can be embedded inside other XML.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    ser.Serialize(xmlWriter, objectToSerialize, ns);
                    // The text is read before the XmlWriter is disposed; it is only complete if
                    // the writer has already flushed at this point.
                    return textWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Determines whether the template startup type is Unknown.
        /// Set this to the default.
        /// </summary>
        public void DetermineDefaultStartupType(License license)
        {

            // Only an Unknown startup type is replaced, so a value already chosen is kept.
            if (this.StartupType == StartupType.Unknown)
            {

                // A template whose parent list is the list it is associated with counts as the
                // parent template. Two empty Guids also compare equal here.
                bool isParentTemplate = this.ParentListID == this.AssociatedListID;

                // The edition comparison is exact and case-sensitive. A null license throws here.
                if (isParentTemplate && license.Edition == "ENTERPRISE")
                {
                    this.StartupType = StartupType.NewDocument;
                }
                else
                {
                    this.StartupType = StartupType.None;
                }
            }

        }

        #endregion
    }
}
