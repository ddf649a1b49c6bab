#region Using Directives

using System.Collections.Generic;
using System.Globalization;

#endregion

namespace Lormevik.Generation.Common
{
    /// <summary>
    /// The texts of the server's web pages and services; keys it lacks come from the ResourceManager.
    /// </summary>
    public static class WebResourceManager
    {
        private static readonly Dictionary<string, string> resourceDic = new Dictionary<string, string>()
        {
            {"OnCompletionCatalogue_NamespaceFail", "The on-completion web service does not use the required target namespace."},
        };

        /// <summary>
        /// Retrieves the text of a key in the current culture.
        /// </summary>
        public static string GetGlobalResourceObject(string objectName)
        {
            string value;
            return resourceDic.TryGetValue(objectName, out value) ? value : ResourceManager.GetGlobalResourceObject(objectName, CultureInfo.CurrentCulture);
        }
    }
}
