using System.Collections.Generic;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A text string of property names used in the property bag for each file.
	/// </summary>
	public class CustomPropertyName
	{
		/// <summary>
		/// The text of the Site ID name used in the property bag for each template file.
		/// </summary>
		public const string SPSiteID = "SPSiteID";

		/// <summary>
		/// The text of the Web ID name used in the property bag for each template file.
		/// </summary>
		public const string SPWebID = "SPWebID";

		/// <summary>
		/// The text of the List ID name used in the property bag for each template file.
		/// </summary>
		public const string SPListID = "SPListID";

		/// <summary>
		/// The text of the template id name used in the property bag for each template file.
		/// </summary>
		public const string SPTemplateId = "SPTemplateId";

		/// <summary>
		/// The text of the template version name used in the property bag for each template file.
		/// </summary>
		public const string SPTemplateVersion = "SPTemplateVersion";

		/// <summary>
		/// The text of the server URL name used in the property bag for each template file.
		/// </summary>
		public const string SPServerURL = "SPServerURL";

		/// <summary>
		/// The text of the is merged name used in the property bag for each template file.
		/// </summary>
		public const string IsMerged = "IsMerged";

		/// <summary>
		/// The text of the combine documents name used in the property bag for each template file for COM Gen.
		/// </summary>
		public const string ComGenMergeType = "ComGenMergeType";
	}
}
