using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// An object containing information regarding the Content Control Section Properties in each Content Control Section in the Template
    /// </summary>
    [Serializable()]
    [XmlRoot("Properties")]
    public class TemplatePropertiesDefinition
    {
        #region Public properties

        /// <summary>
        /// An indicator describing the file formats available for the template to converted into.
        /// </summary>
        public string Conversions
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator describing the base name of the generated document.
        /// </summary>
        /// <remarks>
        /// Base name does not include have the file extension
        /// </remarks>
        public string MergedTemplateName
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding the storage options corresponding to a generated document.
        /// </summary>
        public StorageElement Storage
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator indicating whether a template is a base template.
        /// </summary>
#if SLIDEGEN
        public bool IsBaseTemplate
#else
        public string IsBaseTemplate
#endif
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing information regarding the actions performed after a document is generated.
        /// 
        /// This value is set on the Send To perties page.
        /// </summary>
        public OnCompletionElement OnCompletion
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing definitions of conditions collected by the startup crieteria page in launch.aspx.
        /// This value is set on the Launch Conditions popup and specifies what conditions will be evaluated on the Launch popup.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Conditions")]
#if SLIDEGEN
        public Conditions StartupConditions
#else
        public TemplateConditionDefinition StartupConditions
#endif
        {
            get;
            set;
        }

        /// <summary>
        /// An object containing definitions for conditions referenced by any Content Control Section also marked as Lock.
        /// 
        /// </summary>
#if SLIDEGEN
        public Conditions BreezeConditions
#else
        public TemplateConditionDefinition BreezeConditions
#endif
        {
            get;
            set;
        }

        /// <summary>
        /// An indicator whether empty stitches should be preserved upon document generation.
        /// 
        /// The default behavior is to remove the XMl markup associated with stitches that did not resolve any tag values.
        /// </summary>
        /// <remarks>
        /// A common example would be a Conditional stitch that did not resolve, since the condition was not met.
        /// 
        /// Setting this flat to 'true' would effectively preserve the stitch tag, and enable future processing of the same document
        /// if conditions change.
        /// </remarks>
        public string PreserveEmptyStitches
        { 
            get; set; 
        }

        /// <summary>
        /// An indicator whether manual merges are allowed for this template.
        /// 
        /// This is evaludated only if the template is associated with a list.
        /// </summary>
        public string LockDataTags 
        { 
            get; 
            set; 
        }

        public string RefreshDataTags 
        { 
            get;
            set; 
        }

        /// <summary>
        /// Needed by XmlSerializer; it leaves Storage and every other property null.
        /// </summary>
        public TemplatePropertiesDefinition()
        {
        }

        public TemplatePropertiesDefinition(string templateName, bool isBaseTemplate)
        {
            // The ".docx" extension is appended here, so MergedTemplateName contains it even
            // though the property's remarks describe a base name without one.
            this.MergedTemplateName = templateName + ".docx";
            // Stored as text, for example "True" or "False", as Boolean.ToString gives.
#if SLIDEGEN
            this.IsBaseTemplate = isBaseTemplate;
#else
            this.IsBaseTemplate = isBaseTemplate.ToString();
#endif
            this.Storage = new StorageElement();
            // The type is stored as the enum's numeric value in text form, for example "0" if
            // FileSystem is 0.
            this.Storage.Type = ((int)StorageType.FileSystem).ToString();
            // The location fields start empty rather than null; FieldMapping is left null.
            this.Storage.SiteID = String.Empty;
            this.Storage.WebID = String.Empty;
            this.Storage.ListID = String.Empty;
            this.Storage.FolderID = String.Empty;
            this.Storage.FullPath = String.Empty;            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deserializes xml markup into an object.
        /// </summary>
        /// <param name="xml">string xml representation of an object</param>
        /// <returns>TemplatePropertiesDefinition object</returns>
        public static TemplatePropertiesDefinition DeserializeObject(string xml)
        {
            return Serialiser.DeserializeString<TemplatePropertiesDefinition>(xml);
        }

        /// <summary>
        /// Serializes an object to an XML string.
        /// </summary>
        /// <param name="propertiesDefinitionField"></param>
        /// <returns>string xml representation of object</returns>
        public static string SerializeObject(TemplatePropertiesDefinition propertiesDefinitionField)
        {
            return Serialiser.SerializeToString<TemplatePropertiesDefinition>(propertiesDefinitionField);
        }

        #endregion

        #region StorageElement

        [Serializable()]
        public class StorageElement
        {
            #region Public properties

            /// <summary>
            /// An indicator describing where the generated document will be stored.
            /// </summary>
            /// <remarks>
            /// Valid values are specified by the StorageType enumeration.
            /// </remarks>
            [System.Xml.Serialization.XmlAttribute("Type")]
            public string Type
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding the list SiteID where the document will be stored. 
            /// </summary>
            /// <remarks>
            /// This indicator is evaluated when the Type is set to StorageType.AssociatedList
            /// </remarks>
            public string SiteID
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding the list WebID where the document will be stored. 
            /// </summary>
            /// <remarks>
            /// This indicator is evaluated when the Type is set to StorageType.AssociatedList
            /// </remarks>
            public string WebID
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding the list ID where the document will be stored.
            /// </summary>
            /// <remarks>
            /// This indicator is evaluated when the Type is set to StorageType.AssociatedList
            /// </remarks>
            public string ListID
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding the folder ID where the document will be stored.
            /// </summary>
            /// <remarks>
            /// This indicator is evaluated when the Type is set to StorageType.AssociatedList
            /// </remarks>
            public string FolderID
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding the folder where the document will be stored.
            /// </summary>
            /// <remarks>
            /// This indicator is evaluated when the Type is set to StorageType.FileSystem
            /// </remarks>
            public string FullPath
            {
                get;
                set;
            }

            /// <summary>
            /// An object containing information regarding field mappings that would be used after the document is generated 
            /// if the Type is set to StorageType.AssociatedList or StorageType.UserDefinedList.
            /// </summary>
            public FieldMappingElement FieldMapping
            {
                get;
                set;
            }
            #endregion

            #region FieldMappingElement

            [Serializable()]
            public class FieldMappingElement
            {

                #region Public properties
                /// <summary>
                /// An object containing information regarding the specific field mapping.
                /// </summary>
                [System.Xml.Serialization.XmlElement("Field")]
                public List<FieldElement> Fields
                {
                    get;
                    set;
                }
                #endregion

                #region FieldElement

                /// <summary>
                /// An object containing information regarding a specific field mapping.
                /// </summary>
                [Serializable()]
                public class FieldElement
                {
                    /// <summary>
                    /// An indicator describing the target field that the source field information will be sent.
                    /// </summary>
                    [System.Xml.Serialization.XmlAttribute("To")]
                    public string To
                    {
                        get;
                        set;
                    }

                    /// <summary>
                    /// An indicator describing the source of information that will be sent to the target field.
                    /// </summary>
                    [System.Xml.Serialization.XmlAttribute("From")]
                    public string From
                    {
                        get;
                        set;
                    }
                }
                #endregion

            }
            #endregion
        }
        #endregion

#if SLIDEGEN
        /// <summary>
        /// The defaults applied to the content of a generated presentation.
        /// </summary>
        public DefaultsElement Defaults
        {
            get;
            set;
        } = new DefaultsElement();

        /// <summary>
        /// Whether refresh is allowed and empty stitches are preserved by default.
        /// </summary>
        [Serializable()]
        public class DefaultsElement
        {
            [System.Xml.Serialization.XmlAttribute("AllowRefresh")]
            public bool AllowRefresh { get; set; }

            [System.Xml.Serialization.XmlAttribute("PreserveEmptyStitches")]
            public bool PreserveEmptyStitches { get; set; }
        }
#endif

        #region OnCompletionElement

        /// <summary>
        /// An object containing information regarding the actions performed after a document is generated.
        /// 
        /// This value is set on the Send To perties page.
        /// </summary>
        [Serializable()]
        public class OnCompletionElement
        {
            /// <summary>
            /// An indicator determining whether a document will be uploaded into the Lormevik document store.
            /// 
            /// This is primarily used to report the document in Lormevik document store.
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("Catalogue")]
            public string Catalogue
            {
                get;
                set;
            }

            /// <summary>
            /// An indicator whether a document should be posted to a URL.
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("Url")]
            public string Url
            {
                get;
                set;
            }

            /// <summary>
            /// An optional indicator to be used when posting content to web services such as Oracle Imaging where 
            /// webMethodInfo are dynamic.
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("TargetNamespace")]
            public string TargetNamespace
            {
                get;
                set;
            }

        }
        #endregion
    }
}
