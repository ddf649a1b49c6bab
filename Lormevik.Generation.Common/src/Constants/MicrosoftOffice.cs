using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Microsoft Office Versions
	/// </summary>
	public class MicrosoftOffice
	{
		/// <summary>
		/// 2007 Version
		/// </summary>
		public const string Edition2007 = "2007";

		/// <summary>
		/// 2010 Version
		/// </summary>
		public const string Edition2010 = "2010";

		/// <summary>
		/// 2013 Version
		/// </summary>
		public const string Edition2013 = "2013";
	}

	/// <summary>
	/// Contains the Microsoft Id for the Public Feature property
	/// </summary>
	public class Microsoft
	{
		/// <summary>
		/// The key to use for saving the Microsoft Edition to the properties dictionary
		/// </summary>
		public const string EditionKey = "officeedition";
	}
}
