namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class made of logging related constants
	/// </summary>
	public class Logging
	{
		/// <summary>
		/// The Doc Gen Name
		/// </summary>
		public const string DocGen = "DocGeneration";

		/// <summary>
		/// The Slide Gen Name
		/// </summary>
		public const string SlideGen = "SlideGeneration";

		/// <summary>
		/// The Lormevik Logging service name
		/// </summary>
		public const string ServiceName = "Lormevik Logging Service";

        /// <summary>
        /// Event log entries
        /// </summary>
        public const string ServiceArea = "Lormevik DocGeneration";

		/// <summary>
		/// The key path for the event log
		/// </summary>
		public const string EventLogApplicationRegistryKeyPath = @"SYSTEM\CurrentControlSet\services\eventlog\Application";
	}
}
