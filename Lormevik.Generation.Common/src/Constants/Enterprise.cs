using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class made to store the bag object names
	/// </summary>
	public class Enterprise
	{
		/// <summary>
		/// The name of the bag object that stores the merge service url
		/// </summary>
		public const String ServiceUrlBagName = "MergeServiceUrl";

		/// <summary>
		/// The name of the bag object that tells us to call on the service or use the local server instead
		/// </summary>
		public const String UseMergeServiceBagName = "UseMergeService";

		/// <summary>
		/// The name of the bag object that tells us to call on the service or use the local server instead for reports
		/// </summary>
		public const String UseReportServiceBagName = "UseReportService";

		/// <summary>
		/// The name of the bag object that stores the global search string
		/// </summary>
		public const String ComGenSearchStringBagName = "ComGenSearchString";

		/// <summary>
		/// The name of the bag object that stores whether we should use the ComGen search string
		/// </summary>
		public const String UseComGenBagName = "UseComGen";

		/// <summary>
		/// The name of the bag object that stores whether we should log to the event viewer
		/// </summary>
		public const String LoggingBagName = "UseLogging";
	}
}
