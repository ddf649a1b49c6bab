using System;
using System.Collections.Generic;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Tag Prefixes
	/// </summary>
	public class TagPrefixes
	{
		/// <summary>
		/// Prefix for SharePoint List tags
		/// </summary>
		public const string SPS = "SPS.";

		/// <summary>
		/// Prefix for SQL Query tags
		/// </summary>
		public const string SQL = "SQL.";

		/// <summary>
		/// Prefix for Excel Query tags
		/// </summary>
		public const string XLS = "XLS.";

		/// <summary>
		/// Reserved WSS tags
		/// </summary>
		public const string WSS = "WSS.";

		/// <summary>
		/// Prefix for K2 Smart Object tags
		/// </summary>
		public const string K2S = "K2S.";

		/// <summary>
		/// Stitch tag prefix
		/// </summary>
		public const string SMLStitch = "STID_";

		/// <summary>
		/// SMLChart prefix for slide gen
		/// </summary>
		public const string SMLChart = "SMLChart_";

		/// <summary>
		/// WML Conditional Format Tag Prefix
		/// </summary>
		public const string WMLCondition = "WMLCondition_";

		/// <summary>
		/// WML Style Prefix
		/// </summary>
		public const string WMLStyle = "WMLStyle_";

		/// <summary>
		/// WML Lock Prefix
		/// </summary>
		public const string WMLLock = "WMLLock_";

		/// <summary>
		/// WML Repeat Prefix
		/// </summary>
		public const string WMLRepeat = "WMLRepeat_";

		/// <summary>
		/// WML Repeat with Headers Prefix
		/// </summary>
		public const string WMLRepeatH = "WMLRepeatH_";

		/// <summary>
		/// WML Repeat Condition Prefix
		/// </summary>
		public const string WMLRepeatCondition = "WMLRCond_";

		/// <summary>
		/// WML Repeat Style Prefix
		/// </summary>
		public const string WMLRepeatStyle = "WMLRStyle_";

		/// <summary>
		/// WML Repeat Section Prefix
		/// </summary>
		public const string WMLRepeatSection = "WMLRSection_";

		/// <summary>
		/// Repeating Section Table Tag Prefix
		/// </summary>
		public const string SMLRepeatSection = "SMLRepeat_";

		/// <summary>
		/// Repeating Section Section Table Tag Prefix
		/// </summary>
		public const string WMLRepeatSectionTable = "WMLRSectionTable_";

		/// <summary>
		/// Repeating Section Section Table with Headers Tag Prefix
		/// </summary>
		public const string WMLRepeatSectionTableH = "WMLRSectionTableH_";

		/// <summary>
		/// WML Chart Prefix
		/// </summary>
		public const string WMLChart = "WMLChart_";

		/// <summary>
		/// WML Table Prefix
		/// </summary>
		public const string WMLTable = "WMLTable_";

		/// <summary>
		/// WML Repeat General Prefix
		/// </summary>
		public const string WMLRepeatGeneral = "WMLR";

		/// <summary>
		/// The max length of a stitch tag text
		/// </summary>
		public const int MaxLengthDocGen = 64;

		/// <summary>
		/// The max length of a stitch tag text
		/// </summary>
		public const int MaxLengthSlideGen = 255;

		/// <summary>
		/// The stitch tag prefix
		/// </summary>
		public const string Stitch = "STID_";
	}
}
