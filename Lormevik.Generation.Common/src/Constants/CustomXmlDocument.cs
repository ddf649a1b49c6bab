namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the guids for custom xml documents held inside a docuemnt
	/// </summary>
	public class CustomXmlDocument
	{
		/// <summary>
		/// The document ID for Input Tags custom xml document
		/// </summary>
		public const string InputTags = "inputTags";

		/// <summary>
		/// The document ID for Stitch tags custom xml document
		/// </summary>
		public const string Stitches = "stitches";

		/// <summary>
		/// The document ID for the Lormevik Template Document stored custom xml
		/// </summary>
		public const string LormevikTemplate = "LormevikTemplate";

		/// <summary>
		/// The document ID for the Properties Custom XML associated in Data Exchange Exported Templates
		/// </summary>
		public const string TemplateDataProperties = "TemplateTableProperties";

		/// <summary>
		/// The document ID for the Style Properties Custom XML associated in Data Exchange Exported Templates
		/// </summary>
		public const string TemplateStyleProperties = "TemplateStyleProperties";

		/// <summary>
		/// The document ID for the OnCompletionConfigXml Custom XML associated in Data Exchange Exported Templates
		/// </summary>
		public const string OnCompletionConfigXml = "OnCompletionConfigXml";

		/// <summary>
		/// The document ID for the ExportManifest Custom XML associated in Data Exchange Exported Templates
		/// </summary>
		public const string ExportManifest = "ExportManifest";

		/// <summary>
		/// The document ID for the Content Types Schema Custom XML associated in Data Exchange Exported Templates
		/// </summary>
		public const string ContentTypeSchema = "contentTypeSchema";
	}

	/// <summary>
	/// A class to store the element names used in the custom document Xml
	/// </summary>
	public class CustomXmlDocumentElementName
	{
		/// <summary>
		/// The Element name used for stitches in the custom xml document
		/// </summary>
		public const string Stitches = "ArrayOfStitch";

		/// <summary>
		/// The Element name used for inputtags in the custom xml document
		/// </summary>
		public const string InputTags = "ArrayOfEngineTag";
	}
}
