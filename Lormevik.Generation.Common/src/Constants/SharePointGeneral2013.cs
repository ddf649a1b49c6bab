using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Names and identifiers for the 2013 deployment. ObjectBagGuid and
	/// DocSlideSiteActivationBagPrefix hold the same values as in SharePointGeneral2010; the bag
	/// name and solution names carry the 2013 suffix.
	/// </summary>
	public class SharePointGeneral2013
	{
		/// <summary>
		/// Persisted Settings Feature Id
		/// </summary>
		public const string PersistedSettings2013Guid = "B5A8667D-F585-41F6-A9F5-283D69B116F1";

		/// <summary>
		/// Persisted Settings Feature Id
		/// </summary>
		public const string PersistedSettings2013 = "PersistedSettings2013";

		/// <summary>
		/// The unique ID for the Object Bag
		/// </summary>
		public const String ObjectBagGuid = "77F093EA-4743-4A95-9990-BAB588618E0C";

		/// <summary>
		/// Object Bag Name
		/// </summary>
		public const String ObjectBagName = "LormevikCommonObjectBag2013";

		/// <summary>
		/// The Sitebag key prefix for the 2013 version
		/// </summary>
		public const string DocSlideSiteActivationBagPrefix = "LormevikDocSlide_Site_";

		/// <summary>
		/// The sharepoint doc gen solution package name
		/// </summary>
		public const string DocSharePointSolutionName = "LormevikDocumentGeneration2013";

		/// <summary>
		/// The sharepoint slide gen solution package name
		/// </summary>
		public const string SlideSharePointSolutionName = "LormevikSlideGeneration2013";

	}
}
