using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// String constants for the various tag tyoes used for tag format settings.
	/// </summary>
	public class Seperators
	{
		/// <summary>
		/// The Seperator for the tags that hold the XPaths of the values placed in a meta data item.
		/// </summary>
		public const string InputTags = "_IT_";

		/// <summary>
		/// The seperator for the tag that holds the url to a sub template
		/// </summary>
		public const string TemplateUrl = "_Url_";

		/// <summary>
		/// The Seperator for the tags that indicate whether or not a tag should be refreshed
		/// </summary>
		public const string Refresh = "_RF_";

		/// <summary>
		/// The Seperator for the tags that indicate whether or not a tag should be locked
		/// </summary>
		public const string Lock = "_LK_";

		/// <summary>
		/// The seperator for the tags that indicate whether or not a stich tag should appended if the placeholder is not found in the document
		/// </summary>
		public const string AppendIfPlaceHolderNotFound = "_APNF_";

		/// <summary>
		/// The Seperator for the tags that indicate the language id
		/// </summary>
		public const string LanguageId = "_LI_";
	}
}
