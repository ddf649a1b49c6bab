namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to keep all the page URLs
	/// </summary>
	public class PageUrls2013
	{
		/// <summary>
		/// The Doc Gen Manual Merge page url
		/// </summary>
		public const string DocManualMerge = "/_layouts/15/LormevikDocumentGeneration2013/ManualMerge.aspx";

		/// <summary>
		/// The Slide Gen Manual Merge page url
		/// </summary>
		public const string SlideManualMerge = "/_layouts/15/LormevikSlideGeneration2013/ManualMerge.aspx";

		/// <summary>
		/// The Document Assembly Wizard page for doc gen
		/// </summary>
		public const string DocDawMerge = "/_layouts/15/LormevikDocumentGeneration2013/AssemblyWizard.aspx";

		/// <summary>
		/// The Document Assembly Wizard page for slide gen
		/// </summary>
		public const string SlideDawMerge = "/_layouts/15/LormevikSlideGeneration2013/AssemblyWizard.aspx";

		/// <summary>
		/// The document generation export template page
		/// </summary>
		public const string DocExport = "/_layouts/15/LormevikDocumentGeneration2013/ExportTemplate.aspx";

		/// <summary>
		/// The slide generation export template page
		/// </summary>
		public const string SlideExport = "/_layouts/15/LormevikSlideGeneration2013/ExportTemplate.aspx";
	}
}
