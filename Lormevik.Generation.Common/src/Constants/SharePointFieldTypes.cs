using System.Linq;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the SharePoint Field Types
	/// </summary>
	public class SharePointFieldTypes
	{
		/// <summary>
		/// The Lookup field type in SharePoint
		/// </summary>
		public const string Lookup = "Lookup";

		/// <summary>
		/// The LookupMulti field type in SharePoint
		/// </summary>
		public const string LookupMulti = "LookupMulti";

		/// <summary>
		/// The Image field type in SharePoint
		/// </summary>
		public const string Image = "Image";

		/// <summary>
		/// The File field type in SharePoint
		/// </summary>
		public const string File = "File";

		/// <summary>
		/// The Note field type in SharePoint
		/// </summary>
		public const string Note = "Note";
	}
}
