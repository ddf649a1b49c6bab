using System;
using System.Linq;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Constants that are used to identify sections within a content section tag.  Used by all Lormevik generation engines to parse content section tags
	/// </summary>
	public class ContentSectionTagIdentifiers
	{
		/// <summary>
		/// The tag string set in the XML from Wizard2.x content sections.
		/// </summary>
		public const string Tag = "CONTENTSECTIONTAG";

		/// <summary>
		/// The type of the content section.
		/// </summary>
		public const string Type = "CONTENTSECTIONTYPE";

		/// <summary>
		/// The Content Section Name set in the XML from Wizard2.x content sections.
		/// </summary>
		public const string Name = "CONTENTSECTIONNAME";
	}
}
