namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store all the license constants.
	/// </summary>
	public class License
	{

		/// <summary>
		/// The Public Key for Document Generation
		/// </summary>
		public const string PublicKeyDocGen = "<RSAKeyValue><Modulus>s8sg7i55sB/KET+Upmi6dp3TyoVJu2br2CMgzyHH1W7Njgbf1LAddAQLKKf7QaJ2w3jTxDfQ7xxH5CCacB0/rcsFmD++ZVKKDCNVR94YfiuKBIUePuEgrKiLjDk0cNaB9dsUmiLFYYZ6trgQTqeK0X87yY5Yja1etnPMhvkLdAk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		/// <summary>
		/// The Public Key for Slide Generation
		/// </summary>
		public const string PublicKeySlideGen = "<RSAKeyValue><Modulus>yUYNw9xXtvWnhhCqmiSjZpUGux1g2W+lrAsJZXegXZHgWiHNTfs3xG/+2z+FnUTEn6fK591B8zD/np6U0p4fQ9p30IP2zyZg2G1DlKFKmN/mRZtRB3EhIfYkb8UKLHKLEk6/aoXEeXHz1/b4iG7ZxQQBiWxkuyYynIJPCWc6y8E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		/// <summary>
		/// The geninfo key for document generation license
		/// </summary>
		public const string DocGenKey = "docgenlic";

		/// <summary>
		/// The geninfo key for slide generation license
		/// </summary>
		public const string SlideGenKey = "slidegenlic";

		/// <summary>
		/// The geninfo key for sites per server count
		/// </summary>
		public const string SitesPerServerCount = "sitesperservercount";

		/// <summary>
		/// The server name suffix used for merge servers when checking for licenses
		/// </summary>
		public const string MergeServerSuffix = "___$!MER!$";


	}

	/// <summary>
	/// Values for the license edition
	/// </summary>
	public class LicenseEdition
	{
		/// <summary>
		/// Trial Edition
		/// </summary>
		public const string Trial = "TRIAL";
		/// <summary>
		/// Workspace Edition
		/// </summary>
		public const string WorkSpace = "WORKSPACE";
		/// <summary>
		/// Standard Edition
		/// </summary>
		public const string Standard = "STANDARD";
		/// <summary>
		/// Enterprise Edition
		/// </summary>
		public const string Enterprise = "ENTERPRISE";
	}
}
