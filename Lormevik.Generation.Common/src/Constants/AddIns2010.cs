namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class that contains all the constants for add in locations
	/// </summary>
	public class AddIns2010
	{
		/// <summary>
		/// The disk location of the Document Generation Add-In Directory
		/// </summary>
		public const string docRoot = "Template\\Layouts\\LormevikDocumentGeneration\\";

		/// <summary>
		/// The disk location of the Slide Generation Add-In directory
		/// </summary>
		public const string slideRoot = "Template\\Layouts\\LormevikSlideGeneration\\";

		/// <summary>
		/// The Lormevik Document Generation Directory inside SharePoint
		/// </summary>
		public const string DocGen = "LormevikDocumentGeneration";

		/// <summary>
		/// The Lormevik Slide Generation Directory inside SharePoint
		/// </summary>
		public const string SlideGen = "LormevikSlideGeneration";

		/// <summary>
		/// The 2007 specific add in directory name
		/// </summary>
		public const string AddIn2007 = "addin2007install";

		/// <summary>
		/// The 2010 specific add in directory name
		/// </summary>
		public const string AddIn2010 = "addininstall";

		/// <summary>
		/// The 2013 specific add in directory name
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
