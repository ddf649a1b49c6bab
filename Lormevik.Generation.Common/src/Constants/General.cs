using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A general class made to contain universal constants
	/// </summary>
	public class General
	{
		/// <summary>
		/// A string representing the name of the program shown on the add and remove programs
		/// </summary>
		public const String ApplicationNameDocGen = "Lormevik DocGeneration";

		/// <summary>
		/// A string representing the name of the program shown on the add and remove programs
		/// </summary>
		public const String ApplicationNameSlideGen = "Lormevik SlideGeneration";

		/// <summary>
		/// The unique ID for the Object Bag Document Generation
		/// </summary>
		public const String ObjectBagGuidDocGen = "B6D4E2A5-5E10-4B58-9847-5FCC1B38338C";

		/// <summary>
		/// The unique ID for the Object Bag Slide Generation
		/// </summary>
		public const String ObjectBagGuidSlideGen = "C3E42685-F0AF-4653-A81F-6C47B5687037";

		/// <summary>
		/// Object Bag Name
		/// </summary>
		public const String ObjectBagName = "LormevikObjectBag2013";

		/// <summary>
		/// The Sitebag key prefix for the 2010 version
		/// </summary>
		public const string SiteActivationBagPrefixDocGen = "Lormevik_Site_";

		/// <summary>
		/// The Sitebag key prefix for the 2010 version
		/// </summary>
		public const string SiteActivationBagPrefixSlideGen = "LormevikSlide_Site_";



		/// <summary>
		/// The passphrase for encryption and decryption
		/// </summary>
		public const String PassPhrase = "PASSPHRASE_PLACEHOLDER";
	}
}
