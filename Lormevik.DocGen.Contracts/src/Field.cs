using System.Xml.Serialization;
using System;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
   /// <summary>
   /// Field info definition
   /// </summary>
   [Serializable]
   [XmlRoot("Field")]
   public class Field
   {
      /// <summary>
      /// Gets or sets the expression
      /// </summary>
      [XmlAttribute]
      public string Expression;
      
      /// <summary>
      /// Gets or sets the expression tat
      /// </summary>
      [XmlAttribute]
      public string ExpressionTag;

      /// <summary>
      /// Gets or sets the expression tag type
      /// </summary>
      [XmlAttribute]
      public string ExpressionTagType;

      /// <summary>
      /// Gets or sets the criteria
      /// </summary>
      [XmlAttribute]
      public string Criteria;

      /// <summary>
      /// Gets or sets the criteria tag
      /// </summary>
      [XmlAttribute]
      public string CriteriaTag;

      /// <summary>
      /// Gets or sets the criteria tag type
      /// </summary>
      [XmlAttribute]
      public string CriteriaTagType;

      /// <summary>
      /// Gets or sets the field type
      /// </summary>
      [XmlAttribute]
      public string Type;

      /// <summary>
      /// Gets or sets the operator type
      /// </summary>
      [XmlAttribute]
      public string Operator;
   }
}
