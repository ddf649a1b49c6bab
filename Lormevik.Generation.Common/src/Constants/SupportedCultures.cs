namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to contain the supported cultures for Lormevik
	/// </summary>
	public class SupportedCultures
	{
		/// <summary>
		/// English
		/// </summary>
		public const string English = "EN";

		/// <summary>
		/// French
		/// </summary>
		public const string French = "FR";
	}
}
