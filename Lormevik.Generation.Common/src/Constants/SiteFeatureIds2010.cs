namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Site level features identifiers
	/// </summary>
	public class SiteFeatureIds2010
	{
		/// <summary>
		/// The sharepoint doc features id
		/// </summary>
		public const string Doc = "8977f396-2fe7-4526-8d59-fe799b21cd80";

		/// <summary>
		/// The sharepoint slide features id
		/// </summary>
		public const string Slide = "EA116D12-CAB3-44BB-BF1C-D62E5D29C7F3";

		/// <summary>
		/// The sharepoint doc and slide gen features id
		/// </summary>
		public const string DocAndSlide = "D77E2B7E-098E-4BBF-8164-A4FE0746CAAD";

		/// <summary>
		/// The sharepoint report gen features id
		/// </summary>
		public const string Report = "6887E78B-2A86-44AA-8600-D8BE673FF7E7";
	}
}
