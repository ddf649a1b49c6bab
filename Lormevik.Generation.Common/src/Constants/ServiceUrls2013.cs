namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Web Service Urls
	/// </summary>
	public class ServiceUrls2013
	{
		/// <summary>
		/// sharepoint.asmx web service
		/// </summary>
		public const string SharePointDocGen = "/_layouts/15/LormevikDocumentGeneration2013/SharePoint.asmx";

		/// <summary>
		/// sharepoint.asmx web service
		/// </summary>
		public const string SharePointSlideGen = "/_layouts/15/LormevikSlideGeneration2013/SharePoint.asmx";

		/// <summary>
		/// sharepoint admin.asmx web service
		/// </summary>
		public const string SharePointAdminDocGen = "/_layouts/15/LormevikDocumentGeneration2013/SharePointAdmin.asmx";

		/// <summary>
		/// sharepoint admin.asmx web service
		/// </summary>
		public const string SharePointAdminSlideGen = "/_layouts/15/LormevikSlideGeneration2013/SharePointAdmin.asmx";

		/// <summary>
		/// Engine.asmx web service
		/// </summary>
		public const string EngineDocGen = "/_layouts/15/LormevikDocumentGeneration2013/Engine.asmx";

		/// <summary>
		/// Engine.asmx web service
		/// </summary>
		public const string EngineSlideGen = "/_layouts/15/LormevikSlideGeneration2013/Engine.asmx";

		/// <summary>
		/// DataSources.asmx web service
		/// </summary>
		public const string DataSourcesDocGen = "/_layouts/15/LormevikDocumentGeneration2013/DataSources.asmx";

		/// <summary>
		/// DataSources.asmx web service
		/// </summary>
		public const string DataSourcesSlideGen = "/_layouts/15/LormevikSlideGeneration2013/DataSources.asmx";

		/// <summary>
		/// Templates.asmx web service
		/// </summary>
		public const string TemplatesDocGen = "/_layouts/15/LormevikDocumentGeneration2013/Templates.asmx";

		/// <summary>
		/// Templates.asmx web service
		/// </summary>
		public const string TemplatesSlideGen = "/_layouts/15/LormevikSlideGeneration2013/Templates.asmx";
	}
}
