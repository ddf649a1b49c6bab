namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Conditional Format Abbreviations. All the strings for the various conditional format abbreviations
	/// to what we display to the user
	/// </summary>
	public class ConditionsAbbreviated
	{
		/// <summary>
		/// The conditional format abbreviation for all that are "Equal To"
		/// </summary>
		public const string EqualTo = "Eq";
		/// <summary>
		/// The conditional format abbreviation for all that are "GreaterThan"
		/// </summary>
		public const string GreaterThan = "Gt";
		/// <summary>
		/// The conditional format abbreviation for all that are "LessThan"
		/// </summary>
		public const string LessThan = "Lt";
		/// <summary>
		/// The conditional format abbreviation for all that are "GreaterThanOrEqualTo"
		/// </summary>
		public const string GreaterThanOrEqualTo = "Geq";
		/// <summary>
		/// The conditional format abbreviation for all that are "LessThanOrEqualTo"
		/// </summary>
		public const string LessThanOrEqualTo  = "Leq";
		/// <summary>
		/// The conditional format abbreviation for all that are "NotEqualTo"
		/// </summary>
		public const string NotEqualTo = "Neq";
		/// <summary>
		/// The conditional format abbreviation for all that are "BeginsWith"
		/// </summary>
		public const string BeginsWith = "BeginsWith";
		/// <summary>
		/// The conditional format abbreviation for all that are "IsNull"
		/// </summary>
		public const string IsNull = "IsNull";
		/// <summary>
		/// The conditional format abbreviation for all that are "IsNotNull"
		/// </summary>
		public const string IsNotNull = "IsNotNull";
	}
}
