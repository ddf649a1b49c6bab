namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to keep all the Timeout constants
	/// </summary>
	public class Timeouts
	{
		/// <summary>
		/// The time out value in miliseconds, for GetExcelValue, GetDataTable and GetSingleValue, that will be used to call the web services.
		/// By Default 30 mins
		/// </summary>
		public const int DataSources = 1800000;
	}
}
