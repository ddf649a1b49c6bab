#region

using System;
using System.Net;
using Lormevik.Generation.Common;

#endregion

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
	/// <summary>
	/// Used to keep the Lormevik username, password and domain
	/// </summary>
	[Serializable]
	public class LormevikCredentials
	{
		private string _userName = string.Empty;
		private string _password = string.Empty;
		private string _domain = string.Empty;

		public string UserName
		{
			// Getters return trimmed values and never null, even when null was assigned.
			get { return _userName == null ? String.Empty : _userName.Trim(); }
			set { _userName = value; }
		}

		public string Password
		{
			get { return _password == null ? String.Empty : _password.Trim(); }
			// Text that decrypts to something non-blank is taken as already encrypted and stored
			// as is; text that fails to decrypt is encrypted first. Text that decrypts to blank
			// leaves the old value unchanged.
			set
			{
				try
				{
					if (!string.IsNullOrEmpty(Tools.DecryptClientString(value, "CLIENT_STRING_KEY_PLACEHOLDER").Trim()))
					{
						_password = value;
					}
				}
				catch (Exception)
				{
					_password = Tools.EncryptClientString(value, "CLIENT_STRING_KEY_PLACEHOLDER").Trim();
				}
			}
		}

		public string Domain
		{
			get { return _domain == null ? String.Empty : _domain.Trim(); }
			set { _domain = value; }
		}

		public ICredentials GetICredentials()
		{
			// No user name means the process's default credentials are used and password and
			// domain are ignored.
			if (string.IsNullOrEmpty(UserName))
			{
				return CredentialCache.DefaultCredentials;
			}

			return new NetworkCredential(UserName, Tools.DecryptClientString(_password, "CLIENT_STRING_KEY_PLACEHOLDER"), Domain);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is LormevikCredentials))
			{
				return false;
			}
			LormevikCredentials lormevikCredentials = (LormevikCredentials)obj;
			if (UserName != null && !UserName.Equals(lormevikCredentials.UserName))
			{
				return false;
			}
			// Compares the stored encrypted forms, not decrypted passwords.
			if (Password != null && !Password.Equals(lormevikCredentials.Password))
			{
				return false;
			}
			if (Domain != null && !Domain.Equals(lormevikCredentials.Domain))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash is per instance, so two Equals-equal credentials can hash differently in
		/// dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
