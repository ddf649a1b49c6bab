namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class that contains all the constants for add in locations
	/// </summary>
	public class AddIns2013
	{
		/// <summary>
		/// The disk location of the Document Generation Add-In Directory
		/// </summary>
		public const string docRoot = "Template\\Layouts\\LormevikDocumentGeneration2013\\";

		/// <summary>
		/// The disk location of the Slide Generation Add-In directory
		/// </summary>
		public const string slideRoot = "Template\\Layouts\\LormevikSlideGeneration2013\\";

		/// <summary>
		/// The Lormevik Document Generation Directory inside SharePoint
		/// </summary>
		public const string DocGen = "LormevikDocumentGeneration2013";

		/// <summary>
		/// The Lormevik Slide Generation Directory inside SharePoint
		/// </summary>
		public const string SlideGen = "LormevikSlideGeneration2013";

		/// <summary>
		/// The add in 2010 directory
		/// </summary>
		public const string AddIn2010 = "addin";

		/// <summary>
		/// The add in 2013 directory
		/// </summary>
		public const string AddIn2013 = "addin2013install";

		/// <summary>
		/// The add in files directory
		/// </summary>
		public const string AddInFiles = "addinfiles";

		/// <summary>
		/// The add in vsto directory
		/// </summary>
		public const string AddInVsto = "addinvsto";
	}
}
