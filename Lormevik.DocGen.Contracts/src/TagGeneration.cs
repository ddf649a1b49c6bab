using System;
using System.Collections.Generic;

namespace Lormevik.DocGen.Contracts
{
    /// <summary>
    /// Common Template Creation data
    /// </summary>
    public class TemplateCreationData
    {
        /// <summary>
        /// The Site-Relative URL of the Folder in which to save the Document Template
        /// </summary>
        public string LocationFolderPath { get; set; }
        
        /// <summary>
        /// The Name of the Template
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Bytes containing the template document - if converted form existing word data
        /// </summary>
        public byte[] DocumentContent { get; set; }

        /// <summary>
        /// A base template from the Document Template folder store
        /// </summary>
        public byte[] BaseTemplate { get; set; }

        /// <summary>
        /// Tells the system whether to publish the template upon successful creation
        /// </summary>
        public bool IsPublished { get; set; } = false;

        /// <summary>
        /// The list which this template is associated with.
        /// </summary>
        public Guid AssociatedListId { get; set; } = Guid.Empty;

        /// <summary>
        /// Returns all site columns as an array of field value objects so that we can use this interface without referencing specific classes
        /// </summary>
        public static List<object[]> GetAsObjectArray()
        {
            // Each entry is {property name, value, type name}. The value slot is null here, and
            // the name must match a property name exactly for the constructor to apply it.
            return new List<object[]>()
                    {
                        new object[]{"LocationFolderPath", null, typeof(string).ToString()},
                        new object[]{"TemplateName", null, typeof(string).ToString()},
                        new object[]{"DocumentContent", null, typeof(byte[]).ToString()},
                        new object[]{"BaseTemplate", null,typeof(byte[]).ToString()},
                        new object[]{"IsPublished", null, typeof(bool).ToString()},
                        new object[]{"AssociatedListId", null, typeof(Guid).ToString()},
                    };
        }

        /// <summary>
        /// Instantiate a new Template Creation Data
        /// </summary>
        /// <param name="templateObjectArray">A List of Object arrays (in the format {({propname},{value}, {typeStr})} with which to initialize the object</param>
        public TemplateCreationData(List<object[]> templateObjectArray)
        {
            // Get a list of all properties
            var propertyList = GetType().GetProperties();

            // Set the fields from the input object array
            foreach(var prop in propertyList)
            {
                // Every matching entry is applied in list order, so with duplicate names the last
                // one wins. Names matching no property are ignored, and unlisted properties keep
                // their initializer defaults.
                foreach(var propData in templateObjectArray)
                {
                    // A null name is skipped rather than throwing. The comparison is
                    // case-sensitive, and the type-name element is never read.
                    if (propData[0]?.ToString() != prop.Name) continue;
                    // Each array needs at least two elements. A value of the wrong type makes
                    // SetValue throw, while null on a bool or Guid property sets its default.
                    prop.SetValue(this, propData[1]);
                }
            }
        }
    }

    /// <summary>
    /// Stores location data for a Template
    /// </summary>
    public class TemplateLocationData
    {
        /// <summary>
        /// The name of the Location
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The microsoft SharePoint URL of the Template Location
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// temp datatype to store input SharePoint list item properties
    /// </summary>
    public class TemplateStyleProperties
    {
        public List<DynamicStyle> StyleList;
        public List<DynamicStyle> RepeatingStyleList;
        public TemplateStyleProperties()
        {
            StyleList = new List<DynamicStyle>();
            RepeatingStyleList = new List<DynamicStyle>();
        }
        /// <summary>
        /// StyleList is searched before RepeatingStyleList, so a name present in both returns the
        /// StyleList entry. The first exact, case-sensitive match wins, and null means no match.
        /// </summary>
        public DynamicStyle FindStyleByName(string styleDisplayName)
        {
            foreach(var style in StyleList) 
            {
                if (style.Name == styleDisplayName)
                {
                    return style;
                }
            }
            foreach (var style in RepeatingStyleList)
            {
                if (style.Name == styleDisplayName)
                {
                    return style;
                }
            }
            return null;
        }
    }
}
