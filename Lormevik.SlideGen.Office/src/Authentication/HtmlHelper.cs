/*
 * Parses HTML text with HtmlAgilityPack and searches a parsed node tree for nodes that match a
 * predicate, such as a tag name compared with or without case. The search walks the tree
 * depth-first.
 */
using System;
using HtmlAgilityPack;
using System.Collections.Generic;

namespace Lormevik.SlideGen.Office.Authentication
{
	public static class HtmlHelper
	{
		public static HtmlDocument ParseHtml(string html)
		{
			var doc = new HtmlDocument();
			doc.LoadHtml(html);
			return doc;
		}

		public static IEnumerable<HtmlNode> FindDescendentsByTagName(this HtmlNode parent, string name, bool ignoreCase = true)
		{
			return SearchAllDescendents(parent, node => string.Equals(node.Name, name, ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture));
		}

		/// <summary>
		/// Yields parent first if it matches, then matching descendants in document order. A null
		/// parent or a null query yields nothing.
		/// </summary>
		public static IEnumerable<HtmlNode> SearchAllDescendents(this HtmlNode parent, Func<HtmlNode, bool> query)
		{
			if (parent != null && query != null)
			{
				if (query(parent))
				{
					yield return parent;
				}

				foreach (HtmlNode node in parent.ChildNodes)
				{
					foreach (HtmlNode childNode in SearchAllDescendents(node, query))
					{
						yield return childNode;
					}
				}
			}
		}
	}
}
