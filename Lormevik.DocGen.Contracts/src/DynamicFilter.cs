using System;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// One dynamic filter clause. AndOr joins it to the previous rule and defaults to "And".
    /// </summary>
    [Serializable]
    public class DynamicFilterRule
    {
        public DynamicFilterField SourceField { get; set; }
        public DynamicFilterOperator Operator { get; set; }
        public DynamicFilterTargetField Target { get; set; }
        public string AndOr { get; set; }

        public DynamicFilterRule()
        {
            this.AndOr = "And";
        }
    }

	[Serializable]
	public class DynamicFilterField
	{
        [System.Xml.Serialization.XmlAttribute]
        public string FieldName { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FieldType { get; set; }
        [System.Xml.Serialization.XmlAttribute]
		public string FriendlyName { get; set; }
		
		public override string ToString()
		{
			return FriendlyName;
		}
		
		/// <summary>
		/// Equality uses FieldName only, so fields with different friendly names or types still
		/// match.
		/// </summary>
		public override bool Equals(object other)
		{
			var item = other as DynamicFilterField;
			return item != null && item.FieldName == this.FieldName;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

    [Serializable]
    public class DynamicFilterTargetField
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool UseCustomValue { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string CustomValue { get; set; }
        public DynamicFilterField Field { get; set; }
    }

    [Serializable]
    public class DynamicFilterOperator
    {
        [System.Xml.Serialization.XmlAttribute]
        public string DisplayText { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Value { get; set; }
    }
}
