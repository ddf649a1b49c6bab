using System;
using System.Xml.Serialization;

namespace Lormevik.DocGen.Contracts
{
	/// <summary>
	/// Conditional paragraph settings. The *Checked flags choose which settings are applied;
	/// spacing before and after is in twips.
	/// </summary>
	[Serializable]
	public class ParagraphStyle
	{
		[XmlAttribute]
		public bool KeepLinesTogetherChecked { get; set; }

		[XmlAttribute]
		public bool KeepWithNextChecked { get; set; }

		[XmlAttribute]
		public bool PageBreakBeforeChecked { get; set; }

		[XmlAttribute]
		public bool LineSpacingChecked { get; set; }

		[XmlAttribute]
		public bool KeepLinesTogether { get; set; }

		[XmlAttribute]
		public bool KeepWithNext { get; set; }

		[XmlAttribute]
		public bool PageBreakBefore { get; set; }

		[XmlAttribute]
		public int LineSpacing { get; set; }

		[XmlAttribute]
		public float PointsBefore { get; set; }

		[XmlAttribute]
		public float PointsAfter { get; set; }
	}
}
