#region Using Directives

using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Text.RegularExpressions;

using Lormevik.SystemFramework.General;
using Lormevik.SystemFramework.Exceptions;

#endregion

namespace Lormevik.Generation.Common
{
    /// <summary>
    /// This class provides methods for retrieving formatting options.
    /// </summary>
    public static class Format
    {
        #region Public Enums
        /// <summary>
        /// An enumeration of the different format types.
        /// </summary>
        public enum FormatType 
        {
            /// <summary>
            /// Represents the String formatting options.
            /// </summary>
            String,
            /// <summary>
            /// Represents the DateTime formatting options.
            /// </summary>
            DateTime,
            /// <summary>
            /// Represents the Numeric formatting options.
            /// </summary>
            Numeric
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method attempts to match the format value with a FormatType enum value.
        /// </summary>
        /// <param name="format">An <see cref="System.String"/> instance containing the format string.</param>
        /// <param name="resourceManager">A <see cref="ResourceManager"/> instance containing the resource manager to use to retrieve values.</param>
        public static FormatType GetFormatType(string format, ResourceManager resourceManager)
        {
            // Matches a display name, ignoring case, against the localized date, numeric and
            // string format names and reports which group it belongs to. Checks run top to bottom
            // and the first match wins, so a name shared by two resources resolves to the earlier
            // group. A null format throws before any comparison.
            if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_ShortDate").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_LongDate").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_FullDateLongTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_FullDateShortTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_GeneralDateLongTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_GeneralDateShortTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_LongTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_ShortTime").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_Universal").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_MonthDay").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_MonthYear").ToLower())
            {
                return FormatType.DateTime;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_CustomFormat").ToLower())
            {
                return FormatType.DateTime;
            }
            
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Currency").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Exponential").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_FixedPoint").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_General").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Number").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Percent").ToLower())
            {
                return FormatType.Numeric;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_CustomFormat").ToLower())
            {
                return FormatType.Numeric;
            }
            
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_LowerCase").ToLower())
            {
                return FormatType.String;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_UpperCase").ToLower())
            {
                return FormatType.String;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_SentenceCase").ToLower())
            {
                return FormatType.String;
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_TitleCase").ToLower())
            {
                return FormatType.String;
            }

            // Reached only when no localized name matched. Short codes such as "d" or "LC" are not
            // recognised here, only display names.
            throw new LormevikSystemException(new Exception(resourceManager.GetResourceObject("SystemException_NoFormat")), MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration");
        }
        /// <summary>
        /// This method attempts to match a format string to a message format.
        /// </summary>
        /// <param name="format">An <see cref="System.String"/> instance containing the format string.</param>
        /// <param name="resourceManager">A <see cref="ResourceManager"/> instance containing the resource manager to use to retrieve values.</param>
        /// <returns>A <see cref="System.String"/> instance containing the message format's name or an empty instance if the format is custom.</returns>
        public static string GetDateFormatType(string format, ResourceManager resourceManager)
        {
            // Maps both ways: a localized display name returns its standard date format code, and
            // a standard code returns the localized display name. Comparisons ignore case, except
            // for codes that differ only by case, which are compared exactly, and
            // each display name is checked before the code that follows it, so the order of the
            // branches decides which one wins.
            if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_ShortDate").ToLower())
            {
                return "d";
            }
            else if (format == "d")
            {
                return resourceManager.GetResourceObject("DateFormats_ShortDate");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_LongDate").ToLower())
            {
                return "D";
            }
            else if (format.ToLower() == "d")
            {
                return resourceManager.GetResourceObject("DateFormats_LongDate");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_FullDateLongTime").ToLower())
            {
                return "F";
            }
            else if (format == "F")
            {
                return resourceManager.GetResourceObject("DateFormats_FullDateLongTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_FullDateShortTime").ToLower())
            {
                return "f";
            }
            else if (format.ToLower() == "f")
            {
                return resourceManager.GetResourceObject("DateFormats_FullDateShortTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_GeneralDateLongTime").ToLower())
            {
                return "G";
            }
            else if (format == "G")
            {
                return resourceManager.GetResourceObject("DateFormats_GeneralDateLongTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_GeneralDateShortTime").ToLower())
            {
                return "g";
            }
            else if (format.ToLower() == "g")
            {
                return resourceManager.GetResourceObject("DateFormats_GeneralDateShortTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_LongTime").ToLower())
            {
                return "T";
            }
            else if (format == "T")
            {
                return resourceManager.GetResourceObject("DateFormats_LongTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_ShortTime").ToLower())
            {
                return "t";
            }
            else if (format.ToLower() == "t")
            {
                return resourceManager.GetResourceObject("DateFormats_ShortTime");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_Universal").ToLower())
            {
                return "U";
            }
            else if (format.ToLower() == "u")
            {
                return resourceManager.GetResourceObject("DateFormats_Universal");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_MonthDay").ToLower())
            {
                return "M";
            }
            else if (format.ToLower() == "m")
            {
                return resourceManager.GetResourceObject("DateFormats_MonthDay");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_MonthYear").ToLower())
            {
                return "Y";
            }
            else if (format.ToLower() == "y")
            {
                return resourceManager.GetResourceObject("DateFormats_MonthYear");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DateFormats_CustomFormat").ToLower())
            {
                // A custom format has no standard code, so an empty string is returned and the
                // caller must supply its own pattern.
                return string.Empty;
            }
            // Thrown when the value is neither a known display name, a handled code, nor the
            // custom format name.
            throw new LormevikSystemException(new Exception(resourceManager.GetResourceObject("SystemException_NoFormat")), MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration");
        }
        /// <summary>
        /// This method attempts to find a specific numeric format string value.
        /// </summary>
        /// <param name="format">An <see cref="System.String"/> instance containing the format string.</param>
        /// <param name="resourceManager">A <see cref="ResourceManager"/> instance containing the resource manager to use to retrieve values.</param>
        /// <returns>A <see cref="System.String"/> instance containing the match or empty if no match found.</returns>
        public static string GetNumericFormatType(string format, ResourceManager resourceManager)
        {
            // Numeric counterpart of GetDateFormatType. It uses the same two-way mapping and the
            // same case-insensitive, first-match-wins order. Codes such as "F" and "G" mean
            // something different here than in the date mapping.
            if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Currency").ToLower())
            {
                return "C";
            }
            else if (format.ToLower() == "c")
            {
                return resourceManager.GetResourceObject("DecimalFormats_Currency");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Exponential").ToLower())
            {
                return "E";
            }
            else if (format.ToLower() == "e")
            {
                return resourceManager.GetResourceObject("DecimalFormats_Exponential");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_FixedPoint").ToLower())
            {
                return "F";
            }
            else if (format.ToLower() == "f")
            {
                return resourceManager.GetResourceObject("DecimalFormats_FixedPoint");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_General").ToLower())
            {
                return "G";
            }
            else if (format.ToLower() == "g")
            {
                return resourceManager.GetResourceObject("DecimalFormats_General");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Number").ToLower())
            {
                return "N";
            }
            else if (format.ToLower() == "n")
            {
                return resourceManager.GetResourceObject("DecimalFormats_Number");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_Percent").ToLower())
            {
                return "P";
            }
            else if (format.ToLower() == "p")
            {
                return resourceManager.GetResourceObject("DecimalFormats_Percent");
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("DecimalFormats_CustomFormat").ToLower())
            {
                // Custom numeric formats have no standard code, so an empty string is returned.
                return string.Empty;
            }
            throw new LormevikSystemException(new Exception(resourceManager.GetResourceObject("SystemException_NoFormat")), MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration");
        }
        /// <summary>
        /// This method formats the values based on the specified format option.
        /// </summary>
        /// <param name="format">An <see cref="System.String"/> instance containing the format option.</param>
        /// <param name="value">An <see cref="System.String"/> instance containing the value to be formatted.</param>
        /// <param name="resourceManager">A <see cref="ResourceManager"/> instance containing the resource manager to use to retrieve values.</param>
        /// <returns>A <see cref="System.String"/> instance containing the formatted value.</returns>
        public static string GetStringFormatted(string format, string value, ResourceManager resourceManager)
        {
            // Accepts either the localized display name, ignoring case, or the short codes LC, UC,
            // SC and TC. The short codes are compared exactly, so "lc" is not accepted.
            if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_LowerCase").ToLower()
                || format == "LC")
            {
                return value.ToLower(resourceManager.CultureInfo);
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_UpperCase").ToLower()
                || format == "UC")
            {
                return value.ToUpper(resourceManager.CultureInfo);
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_SentenceCase").ToLower()
                || format == "SC")
            {
                return SentenceCase(value, resourceManager.CultureInfo);
            }
            else if (format.ToLower() == resourceManager.GetResourceObject("StringFormats_TitleCase").ToLower()
                || format == "TC")
            {
                // The value is lowered first because ToTitleCase leaves words that are entirely
                // uppercase unchanged. With this step, "HELLO WORLD" becomes "Hello World".
                return resourceManager.CultureInfo.TextInfo.ToTitleCase(value.ToLower());
            }

            throw new LormevikSystemException(new Exception(resourceManager.GetResourceObject("SystemException_NoFormat")), MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration");
        }
        /// <summary>
        /// This method converts the character array to a format where the first letter of each sentence is capitalized and the rest is in lower case.
        /// </summary>
        /// <param name="value">A <see cref="System.String"/> instance containing the value to be converted.</param>
        /// <param name="cultureInfo">A <see cref="CultureInfo"/> instance containing the user-specific culture information.</param>
        /// <returns>A <see cref="System.String"/> instance containing the formatted value.</returns>
        /// <remarks>
        /// This routine will convert the first character to uppercase. It will continue checking characters in the array until an instance of a period is found. This signifies the end of a sentence and the next char is capitalized.
        /// </remarks>
        public static string SentenceCase(string value, CultureInfo cultureInfo)
        {
            bool firstLetter = false;
            // The whole text is lowered first, so only the letters chosen below end up uppercase.
            // For example, "hELLO. wORLD" becomes "Hello. World".
            char[] valueArray = value.ToLower(cultureInfo).ToCharArray(0, (value.ToLower(cultureInfo)).Length);

            for (int index = 0; index < valueArray.Length; index++)
            {
                /* end of the line */
                if (index == valueArray.Length - 1)
                {
                    // The last character is never examined, so indexing the next character after a
                    // terminator stays within the array while the loop runs.
                    break;
                }
                // Capitalizes the first character that is not whitespace. Leading spaces are
                // skipped because they trim to empty.
                if (firstLetter == false && valueArray[index].ToString().Trim() != string.Empty)
                {
                    valueArray[index] = Convert.ToChar(valueArray[index].ToString().ToUpper(cultureInfo));
                    firstLetter = true;
                }
                if (valueArray[index] == '.' || valueArray[index] == '!' || valueArray[index] == '?')
                {
                    int innerIndex = 1;

                    // Skips the whitespace after '.', '!' or '?' to reach the first character of
                    // the next sentence, which is then uppercased.
                    while (index + innerIndex < valueArray.Length - 1 && valueArray[index + innerIndex].ToString().Trim() == string.Empty)
                    {
                        innerIndex++;
                    }
                    valueArray[index + innerIndex] = Convert.ToChar(valueArray[index + innerIndex].ToString().ToUpper(cultureInfo));
                }
            }

            return new string(valueArray);
        }
        #region GetFieldValue
        /// <summary>
        /// This method returns the display friendly version of the data value.
        /// </summary>
        /// <param name="rawValue">An <see cref="System.Object"/> instance containing the valie to be retrieved.</param>
        /// <param name="valType">A <see cref="System.String"/> instance containing the type of data, e.g. Number, DateTime, URL, Lookup, User.</param>
        /// <returns>A <see cref="System.String"/> instance containing the display friendly version of the data value.</returns>
        public static string GetFieldValue(object rawValue, string valType)
        {
            // A null value always yields an empty string, whatever the type.
            if (rawValue == null)
            {
                return string.Empty;
            }
            else
            {
                /* date, currency, boolean data is in L;#V form */
                if (valType.ToLower() == "datetime" || valType.ToLower() == "currency" || valType.ToLower() == "boolean")
                {
                    // Values of these types may be stored as "L;#V". The text after the first ";#"
                    // is returned, so "5;#12.50" gives "12.50". A value without the separator
                    // falls through to the final ToString.
                    if (rawValue.ToString().Contains(";#"))
                    {
                        return rawValue.ToString().Split(new string[] { ";#" }, StringSplitOptions.None)[1];
                    }
                }
                if (valType.ToLower() == "number")
                {
                    if (rawValue.ToString().Contains(";#"))
                    {
                        rawValue = rawValue.ToString().Split(new string[] { ";#" }, StringSplitOptions.None)[1];
                        // The stored part after ";#" is parsed with the invariant culture, so '.'
                        // is always its decimal separator.
                        double getDoubleValue = Convert.ToDouble(rawValue, CultureInfo.InvariantCulture);
                        // This pattern drops trailing zeros and keeps up to 16 decimals. For
                        // example, 12.50 gives "12.5" and 3.0 gives "3". The output uses the
                        // current culture's decimal separator.
                        return getDoubleValue.ToString("0.################");
                    }
                    else
                    {
                        // Without the separator, the value is converted using the current culture,
                        // unlike the invariant parse above.
                        return Convert.ToDouble(rawValue).ToString("0.################");
                    }
                }
                else if (valType.ToLower() == "url" || valType.ToLower() == "user" || valType.ToLower() == "lookup")
                {
                    // Strip any tags from the URL, Person or Lookup data types
                    return Regex.Replace(rawValue.ToString(), "<(.|\\n)*?>", string.Empty);
                }
                else
                {
                    // Any other type, including an unrecognised one, is returned as its plain
                    // string form.
                    return rawValue.ToString();
                }
            }
        }
        #endregion
        #region GetDecimalValue
        /// <summary>
        /// Transforms the string representation of the value of a SharePoint object version into a <see cref="decimal"/> data type.
        /// </summary>
        /// <param name="uiVersionLabel">A <see cref="string"/> instance that contains a number to convert.</param>
        /// <returns>A <see cref="decimal"/> data type that contains the number that was converted from <paramref name="uiVersionLabel">uiVersionLabel</paramref>.</returns>
        public static decimal GetDecimalValue(string uiVersionLabel)
        {
            decimal val;

            // Parses with the invariant culture first. If that fails, every '.' is replaced with ','
            // and the value is converted again. If the value is still not a number,
            // Convert.ToDecimal throws a FormatException.
            if (!decimal.TryParse(uiVersionLabel, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            {
                val = Convert.ToDecimal(uiVersionLabel.Replace(".", ","));
            }

            return val;
        }
        #endregion

        #region Blender DateTime Conversion
        /// <summary>
        /// Returns a local DateTime from the .net utc/local conversion
        /// </summary>        
        /// <param name="spDateTimeValue">SharePoint DateTime</param>
        /// <returns>local DateTime</returns>
        public static DateTime GetLocalDateTime(DateTime spDateTimeValue)
        {
            //Specify SPDateTimeValue as utc datetime kind
            DateTime utcTime = DateTime.SpecifyKind(spDateTimeValue, DateTimeKind.Utc);
            
            //Convert DateTime to Local DateTime format
            DateTime localTime = utcTime.ToLocalTime();

            return localTime;
        }
        #endregion

        #endregion

        #region Regex

        /// <summary>
        /// Splits an exponential number into sign, head, tail and exponent. The lazy tail plus "0*"
        /// drops trailing zeros, so "-1.2300E+05" gives sign "-", head "1", tail "23" and exponent
        /// "+05". The match ignores case, so "e" is accepted as well as "E".
        /// </summary>
        private static readonly Regex RxScientific = new Regex(@"^(?<sign>-?)(?<head>\d+)(\.(?<tail>\d*?)0*)?E(?<exponent>[+\-]\d+)$", RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        #endregion
    }
}
