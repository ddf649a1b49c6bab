using System;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace Lormevik.DocGen.Office.Authentication
{
    /// <summary>
    /// Helper functions for working with HTML via the Html Agility Pack.
    /// </summary>
    public static class HtmlHelper
    {
        /// <summary>
        /// Parses the HTML.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <returns></returns>
        public static HtmlDocument ParseHtml(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            return doc;
        }

        /// <summary>
        /// Finds the descendents by tag name.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The tag name.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <returns></returns>
        public static IEnumerable<HtmlNode> FindDescendentsByTagName(this HtmlNode parent, string name, bool ignoreCase = true)
        {
            // Tag names are compared without regard to case by default; the parent itself is
            // included if it matches.
            return parent.SearchAllDescendents(node => string.Equals(node.Name, name, ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture));
        }

        /// <summary>
        /// Searches all descendents.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public static IEnumerable<HtmlNode> SearchAllDescendents(this HtmlNode parent, Func<HtmlNode, bool> query)
        {
            // A null parent or query gives an empty sequence instead of throwing.
            if ((parent != null) && (query != null))
            {
                if (query(parent))
                {
                    yield return parent;
                }

                // Walks the tree depth first in document order, so the first match is the earliest
                // element in the HTML. Being lazy, it does no work until enumerated, and nesting
                // depth grows with the HTML depth.
                foreach (var child in parent.ChildNodes)
                {
                    foreach (var node in child.SearchAllDescendents(query))
                    {
                        yield return node;
                    }
                }
            }
        }
    }
}
