using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the date format strings
	/// </summary>
	public class DateFormat
	{
		/// <summary>
		/// A string representing the Day Month Year format
		/// </summary>
		public const String DayMonthYear = "D";
	}
}
