namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the strings for filters required to pass to Breeze
	/// </summary>
	public class BreezeCustomFilters
	{
		/// <summary>
		/// Content Types
		/// </summary>
		public const string ContentTypes = "Content Types";

		/// <summary>
		/// File Types
		/// </summary>
		public const string FileTypes = "File Types";

		/// <summary>
		/// State
		/// </summary>
		public const string State = "State";
	}

	/// <summary>
	/// A class to store the strings for SharePoint Properties required to pass to Breeze
	/// </summary>
	public class BreezeSharePointProperties
	{
		/// <summary>
		/// TemplateXml Column
		/// </summary>
		public const string TemplateXml = "TemplateXml";
	}
}
