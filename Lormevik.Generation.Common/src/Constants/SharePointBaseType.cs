namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the base types
	/// </summary>
	public class SharePointBaseType
	{
		/// <summary>
		/// The SharePoint base type DocumentLibrary
		/// </summary>
		public const string DocumentLibrary = "DocumentLibrary";
	}
}
