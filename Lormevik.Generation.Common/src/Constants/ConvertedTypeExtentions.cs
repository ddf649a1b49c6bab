namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Contains the class for all converted type extensions
	/// </summary>
	public class ConvertedTypeExtentions
	{
		/// <summary>
		/// The extension for Pdf
		/// </summary>
		public const string PDF = "pdf";
	}
}
