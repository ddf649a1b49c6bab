namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Constants that are used to identify sections within a Table Data attribute.  Used by all Lormevik generation engines to parse the Table Data attribute within HTML tables
	/// </summary>
	public class TableSectionTagIdentifiers
	{
		/// <summary>
		/// A string constant representing the ID of the Table
		/// </summary>
		public const string TableId = "TABLEID";

        /// <summary>
        /// A string constant representing the Name of the Table
        /// </summary>
		public const string TableName = "TABLENAME";

		/// <summary>
		/// A string constant representing the a flag to indicate the table is dynamic
		/// </summary>
		public const string Dynamic = "DYNAMIC";
	}
}
