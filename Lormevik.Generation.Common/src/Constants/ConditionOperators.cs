using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Conditions operators and their text. Conditional Formatting tags can start immediately after a stitch tag.
	/// </summary>
	public class ConditionOperators
	{
		/// <summary>
		/// Conditional format operator for "Equal To"
		/// </summary>
		public const string EqualTo = "==";
		/// <summary>
		/// Conditional format operator for "LessThan"
		/// </summary>
		public const string LessThan = "-";
		/// <summary>
		/// Conditional format operator for "GreaterThan"
		/// </summary>
		public const string GreaterThan = "+";
		/// <summary>
		/// Conditional format operator for "LessThanOrEqualTo"
		/// </summary>
		public const string LessThanOrEqualTo = "-=";
		/// <summary>
		/// Conditional format operator for "GreaterThanOrEqualTo"
		/// </summary>
		public const string GreaterThanOrEqualTo = "+=";
		/// <summary>
		/// Conditional format operator for "NotEqualTo"
		/// </summary>
		public const string NotEqualTo = "!=";
		/// <summary>
		/// Conditional format operator for "Contains"
		/// </summary>
		public const string Contains = "--";
		/// <summary>
		/// Conditional format operator for "DoesNotContain"
		/// </summary>
		public const string DoesNotContain = "!-";
		/// <summary>
		/// Conditional format operator for "IsNull"
		/// </summary>
		public const string IsNull = "=*";
		/// <summary>
		/// Conditional format operator for "IsNotNull"
		/// </summary>
		public const string IsNotNull = "!*";
		/// <summary>
		/// Conditional format operator for "ContainsRowWithValue"
		/// </summary>
		public const string ContainsRowWithValue = "=R";
		/// <summary>
		/// Conditional format operator for "NotContainsRowWithValue"
		/// </summary>
		public const string NotContainsRowWithValue = "!R";
	}

	/// <summary>
	/// Format Specifiers to be used with Date tags
	/// https://msdn.microsoft.com/en-us/library/az4se3k1(v=vs.110).aspx
	/// </summary>
	public class DateFormatsSpecifiers
	{
		/// <summary>
		/// Short Date
		/// </summary>
		public const string ShortDate = "d";
		/// <summary>
		/// Long Date
		/// </summary>
		public const string LongDate = "D";
		/// <summary>
		/// Full Date Long Time
		/// </summary>
		public const string FullDateLongTime = "F";
		/// <summary>
		/// Full Date Short Time
		/// </summary>
		public const string FullDateShortTime = "f";
		/// <summary>
		/// General Date Long Time
		/// </summary>
		public const string GeneralDateLongTime = "G";
		/// <summary>
		/// General Date Short Time
		/// </summary>
		public const string GeneralDateShortTime = "g";
		/// <summary>
		/// Long Time
		/// </summary>
		public const string LongTime = "T";
		/// <summary>
		/// Short Time
		/// </summary>
		public const string ShortTime = "t";
		/// <summary>
		/// Universal
		/// </summary>
		public const string Universal = "U";
		/// <summary>
		/// Month Day
		/// </summary>
		public const string MonthDay = "M";
		/// <summary>
		/// Year Month
		/// </summary>
		public const string YearMonth = "Y";
		/// <summary>
		/// Custom Format Specifier
		/// </summary>
		public const string CustomFormat = "C";
	}

	/// <summary>
	/// Format Specifiers to be used with Decimal tags
	/// https://msdn.microsoft.com/en-us/library/dwhawy9k(v=vs.110).aspx
	/// </summary>
	public class DecimalFormatsSpecifiers
	{
		/// <summary>
		/// The Currency Decimal Format Specifier
		/// </summary>
		public const string Currency = "C";
		/// <summary>
		/// The Exponential Decimal Format Specifier
		/// </summary>
		public const string Exponential = "E";
		/// <summary>
		/// The Fixed Point Decimal Format Specifier
		/// </summary>
		public const string FixedPoint = "F";
		/// <summary>
		/// The General Decimal Format Specifier
		/// </summary>
		public const string General = "G";
		/// <summary>
		/// The Number Decimal Format Specifier
		/// </summary>
		public const string Number = "N";
		/// <summary>
		/// The Percent Decimal Format Specifier
		/// </summary>
		public const string Percent = "P";
	}

	/// <summary>
	/// Format Specifiers to be used with String tags
	/// </summary>
	public class StringFormatsSpecifiers
	{
		/// <summary>
		/// The LowerCase String Format Specifier
		/// </summary>
		public const string LowerCase = "LC";
		/// <summary>
		/// The UpperCase String Format Specifier
		/// </summary>
		public const string UpperCase = "UC";
		/// <summary>
		/// The Sentence Case String Format Specifier
		/// </summary>
		public const string SentenceCase = "SC";
		/// <summary>
		/// The Title Case String Format Specifier
		/// </summary>
		public const string TitleCase = "TC";
	}
}
