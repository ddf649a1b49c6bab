using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;

namespace Lormevik.Generation.Common
{
	/// <summary>
	/// A class to hold helper extension methods
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// Extension method for DataTable to define a Select method that
		/// is multilocale friendly
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="expression"></param>
		/// <param name="sort"></param>
		/// <returns></returns>
		public static DataRow[] InvariantSelect(this DataTable dataTable, string expression, string sort = null)
		{
			if (string.IsNullOrEmpty(expression) && string.IsNullOrEmpty(sort))
				return dataTable.Select(expression);

			string expr = string.Empty;

			if (expression != null)
			{
				// Text outside bracketed column names, quoted strings and IN value lists is
				// rewritten, so those keep their characters. Under de-DE, "[Amount] > 1.234,5"
				// becomes "[Amount] > 1234.5".
				expr = InvariantLiterals(expression, dataTable.Locale.NumberFormat);
			}

			// With a null expression, expr stays empty and all rows are returned.
			if (sort != null)
				return dataTable.Select(expr, sort);

			return dataTable.Select(expr);
		}

		private static string InvariantLiterals(string expression, NumberFormatInfo format)
		{
			var result = new System.Text.StringBuilder();
			int start = 0;
			int i = 0;
			while (i < expression.Length)
			{
				char c = expression[i];
				bool list = c == '(' && FollowsIn(expression, i);
				if (c != '[' && c != '\'' && !list)
				{
					i++;
					continue;
				}
				result.Append(RewriteNumbers(expression.Substring(start, i - start), format));
				int end = i + 1;
				bool quoted = false;
				while (end < expression.Length)
				{
					char d = expression[end];
					if (c == '[' && d == '\\') end++;
					else if (c == '[' && d == ']') break;
					else if (c == '\'' && d == '\'') break;
					else if (list && d == '\'') quoted = !quoted;
					else if (list && !quoted && d == ')') break;
					end++;
				}
				end = Math.Min(end + 1, expression.Length);
				result.Append(expression, i, end - i);
				start = i = end;
			}
			result.Append(RewriteNumbers(expression.Substring(start), format));
			return result.ToString();
		}

		private static bool FollowsIn(string expression, int index)
		{
			int j = index - 1;
			while (j >= 0 && char.IsWhiteSpace(expression[j])) j--;
			return j >= 1 && string.Compare(expression, j - 1, "IN", 0, 2, StringComparison.OrdinalIgnoreCase) == 0
				&& (j < 2 || !(char.IsLetterOrDigit(expression[j - 2]) || expression[j - 2] == '_'));
		}

		private static string RewriteNumbers(string text, NumberFormatInfo format)
		{
			// Group separators must go before decimals are swapped; reversed, de-DE would
			// strip the new '.'.
			text = text.Replace(format.NumberGroupSeparator, string.Empty);
			return text.Replace(format.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
		}

		/// <summary>
		/// DataTable.Compute() friendly Compute method that throws custom exception with friendly message.
		/// </summary>
		/// <param name="datatable">DataTable.</param>
		/// <param name="function">The aggregation function to perform
		/// Valid aggregation functions are Sum, Avg, Min, Max, Count, StDev, Var</param>
		/// <param name="field">The field to perform the aggregation upon</param>
		/// <returns>The computed value</returns>
		public static object FriendlyCompute(this DataTable datatable, string function, string field)
		{
			try
			{
				// Builds an aggregate such as "Sum([Amount])"; any failure becomes a
				// LormevikBusinessException.
				return datatable.InvariantCompute(function + "([" + field + "])", string.Empty);
			}
			catch
			{
				throw new Lormevik.SystemFramework.Exceptions.LormevikBusinessException(String.Format(ResourceManager.GetGlobalResourceObject("SystemException_DataTableComputeFail", System.Globalization.CultureInfo.CurrentCulture), function, field, datatable));
			}

		}

		/// <summary>
		/// Invariant Locale friendly DataTable.Compute() method
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="expression"></param>
		/// <param name="field"></param>
		/// <returns></returns>
		public static object InvariantCompute(this DataTable dataTable, string expression, string field = "")
		{
			object returnValue = null;
			// The LCID is saved so the finally block restores the locale even when Compute throws.
			int lcid = dataTable.Locale.LCID;
			try
			{
				string expr = expression.Replace(dataTable.Locale.NumberFormat.NumberGroupSeparator, string.Empty);
				expr = expr.Replace(dataTable.Locale.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);

				// Compute parses the rewritten literals under the invariant culture.
				dataTable.Locale = CultureInfo.InvariantCulture;
				returnValue = dataTable.Compute(expr, string.Empty);

			}
			finally
			{
				dataTable.Locale = new CultureInfo(lcid);
			}

			return returnValue;
		}

		/// <summary>
		/// Normalizes the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static decimal Normalize(this decimal value)
		{
			// The 28 '#' placeholders drop trailing zeros: 1.500m gives "1.5", parsed back as
			// 1.5m.
			string str = value.ToString("0." + new string('#', 28));
			return decimal.Parse(str);
		}

		/// <summary>
		/// Extension method to enable us to replace the first instance of a string
		/// </summary>
		/// <param name="text"></param>
		/// <param name="search"></param>
		/// <param name="replace"></param>
		/// <returns></returns>
		public static string ReplaceFirst(this string text, string search, string replace)
		{
			// The search is culture-sensitive. With no match, the text comes back unchanged.
			// ("a-b-c", "-", "+") gives "a+b-c".
			int pos = text.IndexOf(search, StringComparison.CurrentCulture);
			if (pos < 0)
			{
				return text;
			}
			return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
		}
	}
}
