namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the Web Service Urls
	/// </summary>
	public class ServiceUrls
	{
		/// <summary>
		/// The Authentication Service URL
		/// </summary>
		public const string Authentication = "/_vti_bin/Authentication.asmx";

		/// <summary>
		/// The Breeze Service URL
		/// </summary>
		public const string Breeze = "/_vti_bin/Lormevik.Breeze.KnowledgeSource/BreezeService.asmx";
	}
}
