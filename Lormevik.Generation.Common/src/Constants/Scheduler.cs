using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the details for the Scheduler
	/// </summary>
	public class Scheduler
	{
		/// <summary>
		/// The string name for the Scheduler's one and only job
		/// </summary>
		public const String JobName = "Lormevik Scheduler";

		/// <summary>
		/// The interval in terms of minutes on when to check to see if the Scheduler's job should run
		/// </summary>
		public const int Interval = 5;

		/// <summary>
		/// The naming prefix used for the Scheduler
		/// </summary>
		public const String NamePrefix = "Lormevik_SC_";
	}
}
