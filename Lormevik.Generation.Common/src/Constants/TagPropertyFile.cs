using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class made to contain Data Exchange constants
	/// </summary>
	public class TagPropertyFile
	{
		/// <summary>
		/// The name of the file that stores the merge properties of a tag
		/// </summary>
		public const String MergeProperties = "MergeProperties";
	}
}
