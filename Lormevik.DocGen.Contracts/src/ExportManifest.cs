using System;
using System.Collections.Generic;
using static Lormevik.Generation.Common.Enumerations;
using System.Xml.Serialization;
namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// Export/import module class.
   /// </summary>
   [Serializable]
   [XmlRoot("ExportManifest")]
   public class ExportManifest
   {
      /// <summary>
      /// Gets or sets the list of imported/exported templates.
      /// </summary>
      [XmlElement("TemplateExport")]
      public List<TemplateExport> TemplateExports;

      /// <summary>
      /// Initializes a new instance of the classes. 
      /// </summary>
      public ExportManifest()
      {
         // Starts empty so XML deserialization and callers can append without a null check.
         TemplateExports = new List<TemplateExport>();
      }

      /// <summary>
      /// Export resource class definition.
      /// </summary>
      [Serializable]
      public class Reference
      {
         /// <summary>
         /// Gets or sets the Id
         /// </summary>
         [XmlAttribute]
         public Guid ID { get; set; }

         /// <summary>
         /// Gets or sets the type
         /// </summary>
         [XmlAttribute]
         public ReferenceType Type { get; set; }

         /// <summary>
         /// Gets or sets the dataprovider
         /// </summary>
         [XmlAttribute]
         public string DataProvider { get; set; }
         
         /// <summary>
         /// Gets or sets the reference target
         /// </summary>
         [XmlAttribute]
         public string Target { get; set; }

         /// <summary>
         /// Gets or sets the reference value
         /// </summary>
         [XmlElement]
         public string Value { get; set; }

         /// <summary>
         /// Gets or sets a value that ensures if the reference value is encrypted.
         /// </summary>
         [XmlAttribute]
         public bool IsEncrypted { get; set; }

         /// <summary>
         /// Gets or sets the mapped value
         /// </summary>
         [XmlElement]
         public string MappedValue { get; set; }
         
         /// <summary>
         /// Gets or sets the content section type
         /// </summary>
         [XmlAttribute]
         public string ContentSectionType { get; set; }

         /// <summary>
         /// Initializes a new instance of the Reference class.
         /// </summary>
         public Reference()
         {
            // Every reference gets a fresh ID; deserialization then overwrites it with the ID
            // stored in the XML attribute.
            ID = Guid.NewGuid();
         }

         /// <summary>
         /// Initializes a new instance of the Reference class.
         /// </summary>
         /// <param name="refType">Export/Import reference type,DataSource/Content/Storage.</param>
         /// <param name="refTarget">Export/Import reference tyarget</param>
         /// <param name="refValue">Export/Import reference value</param>
         /// <param name="refDataProvider">Export/Import reference data provider</param>
         /// <param name="refContentSectionType">Export/Import reference content section type</param>
         /// <param name="isEncrypted">Export/Import reference value encrypt</param>
         public Reference(ReferenceType refType, string refTarget, string refValue, string refDataProvider,
                          string refContentSectionType, bool isEncrypted = false)
         {
            ID = Guid.NewGuid();
            this.Type = refType;
            this.Target = refTarget;
            this.Value = refValue;
            this.DataProvider = refDataProvider;
            this.ContentSectionType = refContentSectionType;
            // IsEncrypted only flags the value; nothing here encrypts or decrypts it.
            this.IsEncrypted = isEncrypted;
         }
      }

      /// <summary>
      /// Template export class definition.
      /// </summary>
      [Serializable]
      public class TemplateExport
      {
         /// <summary>
         /// Gets or sets the template name
         /// </summary>
         [XmlAttribute]
         public string TemplateName { get; set; }

         /// <summary>
         /// Gets or sets the list name
         /// </summary>
         [XmlAttribute]
         public string AssociatedList { get; set; }

         /// <summary>
         /// Gets or sets the mapped list value
         /// </summary>
         [XmlAttribute]
         public string MappedAssociatedList { get; set; }
         
         /// <summary>
         /// Gets or sets the references list
         /// </summary>
         [XmlElement("Reference")]
         public List<Reference> References { get; set; }
      }

      /// <summary>
      /// Referance type enumeration definition.
      /// </summary>
      [Serializable]
      public enum ReferenceType
      {
         /// <summary>
         /// DataSource enumeration value
         /// </summary>
         [XmlEnum(Name = "DataSource")]
         DataSource,
         /// <summary>
         /// Content enumeration value
         /// </summary>
         [XmlEnum(Name = "ContentSection")]
         ContentSection,
         /// <summary>
         /// Storage enumeration value
         /// </summary>
         [XmlEnum(Name = "StorageLocation")]
         StorageLocation,
         /// <summary>
         /// None enumeration value
         /// </summary>
         [XmlEnum(Name="None")]
         None,
         /// <summary>
         /// OnCompletion enumeration value
         /// </summary>
         [XmlEnum(Name="OnCompletion")]
         OnCompletion
      }

      /// <summary>
      /// returns the reference name
      /// </summary>
      /// <param name="referenceType"></param>
      /// <returns></returns>
      public static string GetReferenceName(ReferenceType referenceType)
      {
         // Returns display text for a reference type; values outside the enum fall through to an
         // empty string.
         switch (referenceType)
         {
            case ReferenceType.DataSource:
               return "Data source";
            case ReferenceType.ContentSection:
               return "Content section";
            case ReferenceType.StorageLocation:
               return "Storage location";
            case ReferenceType.None:
               return "No references";
            case ReferenceType.OnCompletion:
               return "On completion";
         }
         return string.Empty;
      }
   }
}
