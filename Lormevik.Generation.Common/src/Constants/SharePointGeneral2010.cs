using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Names and identifiers for the 2010 deployment. ObjectBagGuid and
	/// DocSlideSiteActivationBagPrefix match SharePointGeneral2013, so both classes read and write
	/// the same keys under those values.
	/// </summary>
	public class SharePointGeneral2010
	{
		/// <summary>
		/// Persisted Settings Feature Id
		/// </summary>
		public const string PersistedSettings2010Guid = "98DB2AE0-F38C-47F7-A501-2F799498CB95";

		/// <summary>
		/// Persisted Settings Feature Id
		/// </summary>
		public const string PersistedSettings2010 = "PersistedSettings2010";

		/// <summary>
		/// The unique ID for the Object Bag
		/// </summary>
		public const String ObjectBagGuid = "77F093EA-4743-4A95-9990-BAB588618E0C";

		/// <summary>
		/// Object Bag Name
		/// </summary>
		public const String ObjectBagName = "LormevikObjectBag2010";

		/// <summary>
		/// The Sitebag key prefix for the 2010 version
		/// </summary>
		public const string DocSlideSiteActivationBagPrefix = "LormevikDocSlide_Site_";


		/// <summary>
		/// The sharepoint doc gen folder name
		/// </summary>
		public const string DocSharePointSolutionName = "LormevikDocumentGeneration";

		/// <summary>
		/// The sharepoint slide gen folder name
		/// </summary>
		public const string SlideSharePointSolutionName = "LormevikSlideGeneration";

	}
}
