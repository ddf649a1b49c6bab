namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to keep all the page URLs
	/// </summary>
	public class PageUrls2010
	{
		/// <summary>
		/// The Doc Gen Manual Merge page url
		/// </summary>
		public const string DocManualMerge = "/_layouts/LormevikDocumentGeneration/ManualMerge.aspx";

		/// <summary>
		/// The Slide Gen Manual Merge page url
		/// </summary>
		public const string SlideManualMerge = "/_layouts/LormevikSlideGeneration/ManualMerge.aspx";

		/// <summary>
		/// The Document Assembly Wizard page for doc gen
		/// </summary>
		public const string DocDawMerge = "/_layouts/LormevikDocumentGeneration/AssemblyWizard.aspx";

		/// <summary>
		/// The Document Assembly Wizard page for slide gen
		/// </summary>
		public const string SlideDawMerge = "/_layouts/LormevikSlideGeneration/AssemblyWizard.aspx";

		/// <summary>
		/// The document generation export template page
		/// </summary>
		public const string DocExport = "/_layouts/LormevikDocumentGeneration/ExportTemplate.aspx";

		/// <summary>
		/// The slide generation export template page
		/// </summary>
		public const string SlideExport = "/_layouts/LormevikSlideGeneration/ExportTemplate.aspx";
	}
}
