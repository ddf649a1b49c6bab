using System;
using static Lormevik.Generation.Common.Enumerations;

using System.Xml.Serialization;

namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// OnCompletion data source definition
   /// </summary>
   [Serializable]
   [XmlRoot("OnCompletion")]
   public class OnCompletionCatalogue
   {
      /// <summary>
      /// Gets or sets the service Id
      /// </summary>
      [XmlIgnore]
      public string ServiceID { get; set; }

      /// <summary>
      /// Gets or sets the web service url.
      /// </summary>
      [XmlAttribute]
      public string Url { get; set; }

      /// <summary>
      /// Gets or sets the target namespace.
      /// </summary>
      [XmlAttribute]
      public string TargetNamespace { get; set; }

      /// <summary>
      /// Gets or sets the description of the service.
      /// </summary>
      [XmlAttribute]
      public string Description { get; set; }

      /// <summary>
      /// Gets or sets the associated configuration data.
      /// </summary>
      [XmlElement]
      public string ConfigData { get; set; }
   }
}
