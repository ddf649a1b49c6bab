using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Constants that are used to identify sections within a shape tag.  Used by all Lormevik generations engines to parse shape tags.
	/// </summary>
	public class ShapeTagIdentifiers
	{
		/// <summary>
		/// The character identifier used to identify the start of a tag
		/// </summary>
		public const string TagStartChar = "╞";

		/// <summary>
		/// The character identifier used to identify the end of a tag
		/// </summary>
		public const string TagEndChar = "╡";

		/// <summary>
		/// A string constant representing the "Tag" identifier within a shape's AlternativeText that holds the tag value
		/// </summary>
		public const string Tag = "TAG";

		/// <summary>
		/// A string constant representing the "Title" identifier within a shape's AlternativeText that holds the tooltip value
		/// </summary>
		public const string Title = "TITLE";

		/// <summary>
		/// A string constant representing the "FormatType" identifier within a shape's AlternativeText that holds what
		/// formatting type should be applied to the shape
		/// </summary>
		public const string FormatType = "FORMATTYPE";

		/// <summary>
		/// A string constant representing the "FormatValue" identifier within a shape's AlternativeText that holds the
		/// format value to be applied to the shape
		/// </summary>
		public const string FormatValue = "FORMATVALUE";

		/// <summary>
		/// A string constant represeting the column prefix for a particular column
		/// </summary>
		[Obsolete("This constant is obsolete. Only used for backward compatibility")]
		public const string ColumnPrefix = "COL_";

		/// <summary>
		/// A string constant represeting the column count
		/// </summary>
		[Obsolete("This constant is obsolete. Only used for backward compatibility")]
		public const string ColumnCount = "COLUMNCOUNT";

	}
}
