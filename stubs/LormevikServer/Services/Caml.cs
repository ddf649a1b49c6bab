// Stand-in for the product's server: runs a CAML query (Where with And, Or and comparisons) over a sample list's items.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.Server
{
    internal static class Caml
    {
        /// <summary>
        /// The items and folders (FSObjType 1) of the list or folder (with recursive, of its folders
        /// too) that match the query's Where; a Value of "@name" is the input value of that name.
        /// An empty query matches everything.
        /// </summary>
        public static IEnumerable<XElement> Query(XElement list, XElement scope, bool recursive, string query, IDictionary<string, object> inputs)
        {
            var rows = (recursive ? scope.Descendants() : scope.Elements()).Where(e => e.Name == "Item" || e.Name == "Folder").ToList();
            if (string.IsNullOrEmpty(query))
                return rows;
            var root = XElement.Parse("<Query>" + query + "</Query>");
            var where = root.Descendants("Where").FirstOrDefault();
            if (where == null || !where.Elements().Any())
                return rows;
            return rows.Where(row => Matches(where.Elements().First(), list, row, inputs)).ToList();
        }

        private static bool Matches(XElement condition, XElement list, XElement row, IDictionary<string, object> inputs)
        {
            switch (condition.Name.LocalName)
            {
                case "And":
                    return condition.Elements().All(c => Matches(c, list, row, inputs));
                case "Or":
                    return condition.Elements().Any(c => Matches(c, list, row, inputs));
            }
            string field = (string)condition.Element("FieldRef").Attribute("Name");
            object actual = SampleSite.Value(list, row, field);
            if (condition.Name == "IsNull")
                return actual == null || actual as string == string.Empty;
            if (condition.Name == "IsNotNull")
                return !(actual == null || actual as string == string.Empty);

            var valueElement = condition.Element("Value");
            string text = valueElement == null ? string.Empty : valueElement.Value;
            object expected = text;
            if (text.StartsWith("@", StringComparison.Ordinal))
            {
                if (!inputs.TryGetValue(text.Substring(1), out expected))
                    throw new LormevikValidationException("The query needs a value for " + text.Substring(1) + ".");
            }
            if (actual == null || expected == null)
                return condition.Name == "Neq" ? (actual == null) != (expected == null) : false;

            string actualText = Convert.ToString(actual, CultureInfo.InvariantCulture);
            string expectedText = Convert.ToString(expected, CultureInfo.InvariantCulture);
            switch (condition.Name.LocalName)
            {
                case "Contains":
                    return actualText.IndexOf(expectedText, StringComparison.OrdinalIgnoreCase) >= 0;
                case "BeginsWith":
                    return actualText.StartsWith(expectedText, StringComparison.OrdinalIgnoreCase);
            }
            int order = Compare(actual, expected);
            switch (condition.Name.LocalName)
            {
                case "Eq": return order == 0;
                case "Neq": return order != 0;
                case "Gt": return order > 0;
                case "Geq": return order >= 0;
                case "Lt": return order < 0;
                case "Leq": return order <= 0;
            }
            throw new LormevikValidationException("The query operator " + condition.Name.LocalName + " is not known.");
        }

        /// <summary>Compares as the field's type: numbers, dates and booleans by value, text ignoring case.</summary>
        private static int Compare(object actual, object expected)
        {
            try
            {
                if (actual is string)
                    return string.Compare((string)actual, Convert.ToString(expected, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                if (actual is Guid)
                    return ((Guid)actual).CompareTo(new Guid(Convert.ToString(expected, CultureInfo.InvariantCulture)));
                if (actual is bool && expected is string)
                    expected = (string)expected == "1" || string.Equals((string)expected, "true", StringComparison.OrdinalIgnoreCase);
                return ((IComparable)actual).CompareTo(Convert.ChangeType(expected, actual.GetType(), CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                return string.Compare(Convert.ToString(actual, CultureInfo.InvariantCulture), Convert.ToString(expected, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
