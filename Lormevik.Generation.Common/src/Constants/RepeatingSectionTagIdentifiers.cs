namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Represents the identifiers that are used for repeating sections.  This class is used by all Lormevik generation engines
	/// </summary>
	public class RepeatingSectionTagIdentifiers
	{
		/// <summary>
		/// A string representing the "Repeating Table Key" identifier within a shape's AlternativeText the holds the repeating table key
		/// </summary>
		public const string TableKey = "REPEATINGTABLEKEY";
	}
}
