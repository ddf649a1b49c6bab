namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Tag Mappings that are not really tags but act like them
	/// </summary>
	public class TagMappings
	{
		/// <summary>
		/// Excel Dynamic Path static mapping
		/// </summary>
		public const string ExcelDynamicPath = "DynamicPath";

		/// <summary>
		/// User Value Static Mapping
		/// </summary>
		public const string UserValue = "~UserValue~";
	}
}
