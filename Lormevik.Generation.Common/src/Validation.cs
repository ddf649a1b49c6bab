#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

#endregion

namespace Lormevik.Generation.Common
{
    /// <summary>
    /// The messages of a name validation; no message means the name is valid.
    /// </summary>
    public class ValidationResult
    {
        private readonly List<string> _messages = new List<string>();

        /// <summary>
        /// The validation messages.
        /// </summary>
        public List<string> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// The messages, a line each.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, _messages.ToArray());
        }
    }

    /// <summary>
    /// Validates the names that users give to tags, data sources, rules and sections.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// A name shown to users: no character that XML, a file name or a url reserves.
        /// </summary>
        public static ValidationResult ValidateFriendlyName(string name)
        {
            return Validate(name, @"^[^<>:""/\\|?*#%&{}~\[\]]*$", "Message_ValidationIllegalCharsName");
        }

        /// <summary>
        /// A business rule name: as a friendly name, without the characters of the rule expressions.
        /// </summary>
        public static ValidationResult ValidateConditionName(string name)
        {
            return Validate(name, @"^[^<>:""/\\|?*#%&{}~\[\]()=!']*$", "Message_ValidationIllegalCharsConditionName");
        }

        /// <summary>
        /// A system name (data source, table): letters, digits and underscores, not starting with a digit.
        /// </summary>
        public static ValidationResult ValidateSystemName(string name)
        {
            return Validate(name, @"^[A-Za-z_][A-Za-z0-9_]*$", "Message_ValidationIllegalCharsName");
        }

        /// <summary>
        /// A tag name: letters, digits, underscores and hyphens, not starting with a digit or hyphen;
        /// a stored procedure's input tag keeps the parameter's leading '@'.
        /// </summary>
        public static ValidationResult ValidateTagName(string name)
        {
            return Validate(name, @"^@?[A-Za-z_][A-Za-z0-9_\-]*$", "Message_ValidationIllegalTagName");
        }

        private static ValidationResult Validate(string name, string pattern, string messageKey)
        {
            ValidationResult result = new ValidationResult();
            if (string.IsNullOrWhiteSpace(name))
                result.Messages.Add(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyName", CultureInfo.CurrentCulture));
            else if (!Regex.IsMatch(name, pattern))
                result.Messages.Add(ResourceManager.GetGlobalResourceObject(messageKey, CultureInfo.CurrentCulture));
            return result;
        }
    }
}
