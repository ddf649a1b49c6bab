/*
 * Holds font choices as XML-serialisable properties: seven Checked flags, the selected font, size
 * and two colours, and three Apply flags. The colours are written as elements and the rest as
 * attributes.
 */
using System;
using System.Xml.Serialization;

namespace Lormevik.DocGen.Contracts
{
	[Serializable]
	public class ConditionalFont
	{
        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public ConditionalFont()
        {

        }

        /// <summary>
        /// Turns all three Apply flags on; every Checked flag stays false.
        /// </summary>
        public ConditionalFont(string font, float size)
        {
            SelectedFont = font;
            SelectedSize = size;
            ApplyBold = true;
            ApplyUnderline = true;
            ApplyItalic = true;
        }

		[XmlAttribute]
		public bool FontChecked { get; set; }
		
		[XmlAttribute]
		public bool SizeChecked { get; set; }
		
		[XmlAttribute]
		public bool ForeColourChecked { get; set; }
		
		[XmlAttribute]
		public bool BackColourChecked { get; set; }
		
		[XmlAttribute]
		public bool UnderlineChecked { get; set; }
		
		[XmlAttribute]
		public bool BoldChecked { get; set; }
		
		[XmlAttribute]
		public bool ItalicChecked { get; set; }
		
		[XmlAttribute]
		public string SelectedFont { get; set; }
		
		[XmlAttribute]
		public float SelectedSize { get; set; }

		[XmlAttribute]
		public bool ApplyBold { get; set; }
		
		[XmlAttribute]
		public bool ApplyUnderline { get; set; }
		
		[XmlAttribute]
		public bool ApplyItalic { get; set; }
		
		[XmlElement]
		public int SelectedForeColour { get; set; }
		
		[XmlElement]
		public string SelectedBackColour { get; set; }
	}
}
