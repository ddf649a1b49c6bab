/*
 * Describes an on-completion service entry. It serializes to an OnCompletion element with Url,
 * TargetNamespace and Description as attributes and ConfigData as a child element, and it leaves
 * out ServiceID.
 */
using System;
using System.Xml.Serialization;

namespace Lormevik.SlideGen.Contracts
{

    [Serializable]
    [XmlRoot("OnCompletion")]
	public class OnCompletionCatalogue
	{
		[XmlIgnore]
		public string ServiceID { get; set; }
		[XmlAttribute]
		public string Url { get; set; }
		[XmlAttribute]
		public string TargetNamespace { get; set; }
        [XmlAttribute]
		public string Description { get; set; }
        [XmlElement]
		public string ConfigData { get; set; }
	}
}
