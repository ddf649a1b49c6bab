namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Contains the class for all template file type extensions
	/// </summary>
	public class TemplateTypeExtentions
	{
		/// <summary>
		/// The extention for Excel
		/// </summary>
		public const string Excel = "xlsx";

		/// <summary>
		/// Extension for exported Doc template
		/// </summary>
		public const string ExportedDocGenTemplate = "qde";

		/// <summary>
		/// Extension for exported slide template
		/// </summary>
		public const string ExportedSlideGenTemplate = "qse";

		/// <summary>
		/// The extension for html
		/// </summary>
		public const string Html = "html";

		/// <summary>
		/// The extension for Mhtml docs
		/// </summary>
		public const string Mhtml = "mht";

		/// <summary>
		/// The extension for PowerPoint presentation templates
		/// </summary>
		public const string PowerPoint = "pptx";

		/// <summary>
		/// The extension for Pdf
		/// </summary>
		public const string PDF = "pdf";

		/// <summary>
		/// The extension for Word RTF docs
		/// </summary>
		public const string Rtf = "rtf";

		/// <summary>
		/// The extension for Word document templates
		/// </summary>
		public const string Word = "docx";

		/// <summary>
		/// The extension for Word 97 document templates
		/// </summary>
		public const string Word97 = "doc";

		/// <summary>
		/// The extension for Data XML
		/// </summary>
		public const string XML = "xml";

		/// <summary>
		/// Xml Paper Specification Document
		/// </summary>
		public const string XPS = "xps";
	}
}
