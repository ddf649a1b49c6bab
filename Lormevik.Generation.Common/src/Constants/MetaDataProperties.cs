namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store all the MetaDataItem properties
	/// </summary>
	public class MetaDataProperties
	{
		/// <summary>
		/// The Lock attribute for the MetaDataItem
		/// </summary>
		public const string Lock = "Lock";

		/// <summary>
		/// The Refresh attribute for the MetaDataItem
		/// </summary>
		public const string Refresh = "Refresh";

		/// <summary>
		/// The SharePointAPI attribute for a MetaDataItem
		/// </summary>
		public const string SharePointAPI = "SharePointAPI";

		/// <summary>
		/// The SharePointList attribute for a MetaDataItem
		/// </summary>
		public const string SharePointList = "SharePointList";
	}
}
