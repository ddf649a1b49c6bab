namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Site collection level features identifiers
	/// </summary>
	public class AdminFeatureIds2013
	{
		/// <summary>
		/// The sharepoint doc features id
		/// </summary>
		public const string Doc = "E4AF35BD-5DA9-45BB-B5A4-7DA21FBAD043";

		/// <summary>
		/// The sharepoint slide features id
		/// </summary>
		public const string Slide = "609F3EEC-0C88-47FA-A625-EE2CE95B02B1";

		/// <summary>
		/// The sharepoint doc and slide gen features id
		/// </summary>
		public const string DocAndSlide = "01667517-806A-4412-844F-2DE4C20749B8";
	}
}
