namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Site level features identifiers
	/// </summary>
	public class SiteFeatureIds2013
	{
		/// <summary>
		/// The sharepoint doc gen features id
		/// </summary>
		public const string Doc = "5617AEC3-8B0C-4830-82E1-9B93FDAFDC11";

		/// <summary>
		/// The sharepoint slide gen features id
		/// </summary>
		public const string Slide = "7472DD59-2103-49CC-93C9-FC4EE8AFD6B2";

		/// <summary>
		/// The sharepoint doc and slide gen features id
		/// </summary>
		public const string DocAndSlide = "9B2E29D1-A5FA-46D2-B0C2-3CACF1FFFFED";

		/// <summary>
		/// The sharepoint report gen features id
		/// </summary>
		public const string Report = "0D14AFEF-1011-4310-871A-919468D4B2BA";
	}
}
