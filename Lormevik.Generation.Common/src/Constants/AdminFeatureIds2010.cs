namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Site collection level features identifiers
	/// </summary>
	public class AdminFeatureIds2010
	{
		/// <summary>
		/// The sharepoint doc features id
		/// </summary>
		public const string Doc = "433FC3D9-3FC0-4535-AEF4-E20F53E406D9";

		/// <summary>
		/// The sharepoint slide features id
		/// </summary>
		public const string Slide = "AF75D368-AC1F-456C-8EA2-10920AF51C41";

		/// <summary>
		/// The sharepoint doc and slide gen features id
		/// </summary>
		public const string DocAndSlide = "483C91A0-2968-42C3-A60E-90AC94848A78";
	}
}
