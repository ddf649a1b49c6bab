namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Web Service Urls
	/// </summary>
	public class ServiceUrls2010
	{
		/// <summary>
		/// sharepoint.asmx web service
		/// </summary>
		public const string SharePointDocGen = "/_layouts/LormevikDocumentGeneration/SharePoint.asmx";

		/// <summary>
		/// sharepoint.asmx web service
		/// </summary>
		public const string SharePointSlideGen = "/_layouts/LormevikSlideGeneration/SharePoint.asmx";

		/// <summary>
		/// sharepoint admin.asmx web service
		/// </summary>
		public const string SharePointAdminDocGen = "/_layouts/LormevikDocumentGeneration/SharePointAdmin.asmx";

		/// <summary>
		/// sharepoint admin.asmx web service
		/// </summary>
		public const string SharePointAdminSlideGen = "/_layouts/LormevikSlideGeneration/SharePointAdmin.asmx";

		/// <summary>
		/// Engine.asmx web service
		/// </summary>
		public const string EngineDocGen = "/_layouts/LormevikDocumentGeneration/Engine.asmx";

		/// <summary>
		/// Engine.asmx web service
		/// </summary>
		public const string EngineSlideGen = "/_layouts/LormevikSlideGeneration/Engine.asmx";

		/// <summary>
		/// DataSources.asmx web service
		/// </summary>
		public const string DataSourcesDocGen = "/_layouts/LormevikDocumentGeneration/DataSources.asmx";

		/// <summary>
		/// DataSources.asmx web service
		/// </summary>
		public const string DataSourcesSlideGen = "/_layouts/LormevikSlideGeneration/DataSources.asmx";

		/// <summary>
		/// Templates.asmx web service
		/// </summary>
		public const string TemplatesDocGen = "/_layouts/LormevikDocumentGeneration/Templates.asmx";

		/// <summary>
		/// Templates.asmx web service
		/// </summary>
		public const string TemplatesSlideGen = "/_layouts/LormevikSlideGeneration/Templates.asmx";
	}
}
