#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

#endregion

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
	[Serializable]
	public class License
	{
		#region Attributes

#if SLIDEGEN
		private const string Application = "Lormevik SlideGeneration";
#else
		private const string Application = "Lormevik DocGeneration";
#endif

		private string _provider = String.Empty;
		private string _issuedBy = String.Empty;
		private DateTime _dateIssued = DateTime.MinValue;
		private string _clientName = String.Empty;
		private string _issuedTo = String.Empty;
		private string _edition = String.Empty;
		private DateTime _trialExpireDate = DateTime.MinValue;
		private int _sitesAllowedPerServer;
		private List<string> _licensedServers = new List<string>();
		private bool _isLoaded;
		private bool _isValid;
		private bool _expired;
		private bool _enableSql;
		private bool _enableWebservices;
		private bool _enableOncompletion;
		private bool _enableDAW;
		private bool _enableStartupRules;

		#endregion Attriubutes

		#region Properties

		public string Provider
		{
			get { return _provider; }
			set { _provider = value; }
		}

		public string IssuedBy
		{
			get { return _issuedBy; }
			set { _issuedBy = value; }
		}

		public DateTime DateIssued
		{
			get { return _dateIssued; }
			set { _dateIssued = value; }
		}

		public string ClientName
		{
			get { return _clientName; }
			set { _clientName = value; }
		}

		public string IssuedTo
		{
			get { return _issuedTo; }
			set { _issuedTo = value; }
		}

		public DateTime TrialExpireDate
		{
			get { return _trialExpireDate; }
			set { _trialExpireDate = value; }
		}

		public string Edition
		{
			get { return _edition; }
			set { _edition = value; }
		}

		public int SitesAllowedPerServer
		{
			get { return _sitesAllowedPerServer; }
			set { _sitesAllowedPerServer = value; }
		}

		public List<string> Servers
		{
			get { return _licensedServers; }
			set { _licensedServers = value; }
		}

		public bool IsLoaded
		{
			get { return _isLoaded; }
			set { _isLoaded = value; }
		}

		public bool IsValid
		{
			get { return _isValid; }
			set { _isValid = value; }
		}

		public bool Expired
		{
			get { return _expired; }
			set { _expired = value; }
		}

		public bool EnableSql
		{
			get { return _enableSql; }
			set { _enableSql = value; }
		}

		public bool EnableWebservices
		{
			get { return _enableWebservices; }
			set { _enableWebservices = value; }
		}

		public bool EnableOncompletion
		{
			get { return _enableOncompletion; }
			set { _enableOncompletion = value; }
		}

		public bool EnableDAW
		{
			get { return _enableDAW; }
			set { _enableDAW = value; }
		}

		public bool EnableStartupRules
		{
			get { return _enableStartupRules; }
			set { _enableStartupRules = value; }
		}

		#endregion Properties

		#region IsLicensedServer

		/// <summary>
		/// A TRIAL edition passes on any machine; otherwise the upper-cased machine name must
		/// appear exactly in Servers, which GetLicense stores upper-cased.
		/// </summary>
		public bool IsCurrentServerLicensed()
		{
			if (_edition == "TRIAL")
			{
				return true;
			}

			if (Servers.Contains(Environment.MachineName.ToUpper()))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Merge servers may be listed with the "___$!MER!$" marker; it is stripped before
		/// comparing, so a marked entry matches here but not in IsCurrentServerLicensed.
		/// </summary>
		public bool IsCurrentMergeServerLicensed()
		{
			if (_edition == "TRIAL")
			{
				return true;
			}

			if (Servers.Where(server => server.Replace("___$!MER!$", string.Empty) == Environment.MachineName.ToUpper()).Count() > 0)
			{
				return true;
			}

			return false;
		}
		
		#endregion IsLicensedServer

		#region GetLicenses

		/// <summary>
		/// Returns a License with IsLoaded true even when the signature fails; in that case every
		/// other field keeps its default and IsValid stays false.
		/// </summary>
		public static License GetLicense(string base64License, CultureInfo cultureInfo)
		{
			try
			{
				License license = new License();

				license.IsLoaded = true;

				if (ValidateLicense(base64License, cultureInfo))
				{	
					XmlDocument document = new XmlDocument();
					// With a null resolver, external entities and DTDs referenced by the license
					// text are not fetched while loading.
					document.XmlResolver = null;
					// The base64 payload decodes to UTF-16 text, the same encoding ValidateLicense
					// uses, so both read the same document.
					document.LoadXml(Encoding.Unicode.GetString(Convert.FromBase64String(base64License)));

					// Any missing node here makes SelectSingleNode return null and throws, which
					// ends up wrapped as a LormevikSystemException rather than returning an
					// invalid license.
					if (document.SelectSingleNode("license/providerName").InnerText == String.Empty ||
						document.SelectSingleNode("license/issuedBy").InnerText == String.Empty ||
						document.SelectSingleNode("license/dateIssued").InnerText == String.Empty ||
						document.SelectSingleNode("license/clientName").InnerText == String.Empty ||
						document.SelectSingleNode("license/issuedTo").InnerText == String.Empty ||
						document.SelectSingleNode("license/edition").InnerText == String.Empty ||
						document.SelectSingleNode("license/trialexpiredate").InnerText == String.Empty ||
						document.SelectSingleNode("license/numberOfSitesAllowedPerServer").InnerText == String.Empty ||
						document.SelectSingleNode("license/numberOfSitesAllowedPerServer").InnerText == String.Empty)
					{
						license.IsValid = false;
						return license;
					}


					license.Provider = document.SelectSingleNode("license/providerName").InnerText;
					license.IssuedBy = document.SelectSingleNode("license/issuedBy").InnerText;
					// Convert.ToDateTime parses with the current thread culture, so the dateIssued
					// format must suit the server's culture.
					license.DateIssued = Convert.ToDateTime(document.SelectSingleNode("license/dateIssued").InnerText);
					license.ClientName = document.SelectSingleNode("license/clientName").InnerText;
					license.IssuedTo = document.SelectSingleNode("license/issuedTo").InnerText;
					// Edition is upper-cased so later "TRIAL" comparisons are case-insensitive
					// with respect to the file.
					license.Edition = document.SelectSingleNode("license/edition").InnerText.ToUpper();

					if (license.Edition == "TRIAL")
					{
						// Trial licenses are fixed to one site per server; the file value is only
						// checked for presence and never read.
						license.SitesAllowedPerServer = 1;
						try
						{	
							String trialDate = document.SelectSingleNode("license/trialexpiredate").InnerText;
							String[] trialDateSplit = trialDate.Split('/');
							// The trial date is read as year/month/day, e.g. "2030/1/15" gives 15
							// January 2030; any other shape lands in the catch.
							license.TrialExpireDate = new DateTime(int.Parse(trialDateSplit[0]), int.Parse(trialDateSplit[1]), int.Parse(trialDateSplit[2]));
						}
						catch
						{
							license.IsValid = false;
						}
						
						// A trial ending before its issue date is rejected here, but IsValid is
						// set to true again further down.
						if (license.TrialExpireDate < license.DateIssued)
						{
							license.IsValid = false;
						}
						
					}
					else
					{
						license.TrialExpireDate = DateTime.MinValue;
					}

					// Licensed Servers
					license.Servers.Clear();
					foreach (XmlNode xmlNode in document.SelectSingleNode("license/servers").ChildNodes)
					{
						license.Servers.Add(xmlNode.InnerText.ToUpper());
					}

					// This assignment overrides the false values set in the trial branch above.
					license.IsValid = true;

					// Expiry is judged against local time, and only TRIAL editions can expire.
					if (license.Edition == "TRIAL" && DateTime.Now > license.TrialExpireDate)
					{
						license.Expired = true;
					}
					else
					{
						license.Expired = false;
					}

					// Feature switches are optional; absent nodes leave the flag false, while text
					// that is not "True" or "False" throws and is wrapped.
					if (document.SelectSingleNode("license/enablesql") != null)
					{
						license.EnableSql = System.Convert.ToBoolean(document.SelectSingleNode("license/enablesql").InnerText);
					}

					if (document.SelectSingleNode("license/enablewebservices") != null)
					{
						license.EnableWebservices =
							System.Convert.ToBoolean(document.SelectSingleNode("license/enablewebservices").InnerText);
					}

					if (document.SelectSingleNode("license/enableoncompletion") != null)
					{
						license.EnableOncompletion =
							System.Convert.ToBoolean(document.SelectSingleNode("license/enableoncompletion").InnerText);
					}

					if (document.SelectSingleNode("license/enabledaw") != null)
					{
						license.EnableDAW =
							System.Convert.ToBoolean(document.SelectSingleNode("license/enabledaw").InnerText);
					}

					if (document.SelectSingleNode("license/enablestartuprules") != null)
					{
						license.EnableStartupRules =
							System.Convert.ToBoolean(document.SelectSingleNode("license/enablestartuprules").InnerText);
					}
				}

				return license;
			}
			catch (LormevikLicenseFileException lormevikLicenseFileException)
			{
				throw lormevikLicenseFileException;
			}
			catch (LormevikBusinessException lormevikBusinessException)
			{
				throw lormevikBusinessException;
			}
			catch (LormevikSystemException lormevikSystemException)
			{
				throw lormevikSystemException;
			}
			catch (LormevikValidationException lormevikValidationException)
			{
				throw lormevikValidationException;
			}
			catch (Exception exception)
			{
				// Anything not already a Lormevik exception is wrapped with the method's full name
				// as its location.
				throw new LormevikSystemException(exception, MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, "", Application);
			}
		}

		/// <summary>
		/// Validates the given license with the embedded certificate. Also validates
		/// whether the license has been signed with the private certificate made by the
		/// public certificate embedded into this code base. If the license could not be read, 
		/// a LormevikLicenseFileException will be thrown.
		/// </summary>
		/// <param name="base64License">The Slide Generation License.</param>
		/// <param name="cultureInfo">The Culture Info object of the currently logged on user.</param>
		/// <returns>A boolean indicating if the license file is valid or not.</returns>
		public static bool ValidateLicense(string base64License, CultureInfo cultureInfo)
		{
			try
			{
				RSACryptoServiceProvider certificate = new RSACryptoServiceProvider();
#if SLIDEGEN
				certificate.FromXmlString(@"<RSAKeyValue><Modulus>yUYNw9xXtvWnhhCqmiSjZpUGux1g2W+lrAsJZXegXZHgWiHNTfs3xG/+2z+FnUTEn6fK591B8zD/np6U0p4fQ9p30IP2zyZg2G1DlKFKmN/mRZtRB3EhIfYkb8UKLHKLEk6/aoXEeXHz1/b4iG7ZxQQBiWxkuyYynIJPCWc6y8E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
#else
				certificate.FromXmlString(Lormevik.Generation.Common.Constants.License.PublicKeyDocGen);
#endif

				string licenseString = Encoding.Unicode.GetString(Convert.FromBase64String(base64License));
				XmlDocument licenseDocument = new XmlDocument();
				licenseDocument.XmlResolver = null;
				licenseDocument.LoadXml(licenseString);
				SignedXml signedXml = new SignedXml(licenseDocument); // Load the signed XML.
				XmlNode nodeList = licenseDocument.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#")[0];
				signedXml.LoadXml((XmlElement)nodeList); // Get the XML Signature node and load it into the signed XML object.
				// The signature is checked only against this embedded public key; a key carried
				// inside the Signature element is not used.
				if (signedXml.CheckSignature(certificate))
				{
					return true;
				}

				return false;
			}
			catch
			{
				// Any failure, including bad base64, malformed XML or a missing Signature element,
				// surfaces as the same localized license-file exception.
				throw new LormevikLicenseFileException(ResourceManager.GetGlobalResourceObject("LormevikLicenseFileException", cultureInfo));
			}
		}

		/// <summary>
		/// True for an exact edition match, or for any edition while a TRIAL license has not
		/// expired; a null license gives false.
		/// </summary>
		public static bool IsEditionLicensed(License license, string edition, CultureInfo cultureInfo)
		{
			try
			{
				if (license != null)
				{
					if (license.Edition == edition)
					{
						return true;
					}
					else if (license.Edition == "TRIAL" && !license.Expired)
					{
						return true;
					}
				}
				return false;
			}
			catch (LormevikLicenseFileException lormevikLicenseFileException)
			{
				throw lormevikLicenseFileException;
			}
			catch (LormevikBusinessException lormevikBusinessException)
			{
				throw lormevikBusinessException;
			}
			catch (LormevikSystemException lormevikSystemException)
			{
				throw lormevikSystemException;
			}
			catch (LormevikValidationException lormevikValidationException)
			{
				throw lormevikValidationException;
			}
			catch (Exception exception)
			{
				throw new LormevikSystemException(exception, MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, "", Application);
			}
		}

		#endregion GetLicenses
	}
}
