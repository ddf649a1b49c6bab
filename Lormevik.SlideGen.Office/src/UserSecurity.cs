using System;
using System.Net;
using System.Security.Principal;
using Lormevik.Generation;
#if SLIDEGEN
namespace Lormevik.SlideGen.Office
#else
namespace Lormevik.DocGen.Office
#endif
{
    using Common = Lormevik.Generation.Common;

    /// <summary>
    /// Holds the sign-in, authentication mode, token service address and proxy settings. They are
    /// loaded from the encrypted SecuritySettings and written back by Save.
    /// </summary>
    public class UserSecurity
    {
        private static UserSecurity _instance;
        /// <summary>
        /// Created on first call, and later calls return the same instance. Property changes are
        /// therefore shared by every caller for the life of the process.
        /// </summary>
        public static UserSecurity GetInstance()
        {
            if (_instance == null)
                _instance = new UserSecurity();
            return _instance;
        }

        private ICredentials _credentials;
        private string _username = string.Empty;
        private string _domain = string.Empty;
        private string _password = string.Empty;
        private AuthenticationType _userAuthenticationType;
        private string _secureTokenServiceUrl = string.Empty;


        private string _proxyUsername = string.Empty;
        private string _proxyDomain = string.Empty;
        private string _proxyPassword = string.Empty;

        private bool _useProxySettings;

        private bool _useDefaultCredentials;

        /// <summary>
        /// Each setting is decrypted with the same key that Save encrypts with. A setting that is
        /// blank after trimming leaves its field at string.Empty, or false for the two flags.
        /// </summary>
        private UserSecurity()
        {
            // A blank stored user name means the process's own Windows credentials are used
            // instead of a NetworkCredential.
            if (Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthUser,"CLIENT_ENCRYPTION_KEY").Trim() == string.Empty)
                _credentials = CredentialCache.DefaultCredentials;
            else
                _credentials = new NetworkCredential(Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthUser, "CLIENT_ENCRYPTION_KEY"), 
                Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthPass, "CLIENT_ENCRYPTION_KEY"), Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthDomain, "CLIENT_ENCRYPTION_KEY"));


            if (Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthUser, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _username = Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthUser, "CLIENT_ENCRYPTION_KEY");

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthDomain, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _domain = Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthDomain, "CLIENT_ENCRYPTION_KEY");

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthPass, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _password = Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthPass, "CLIENT_ENCRYPTION_KEY");


            string userAuthenticationType = Common.Tools.DecryptClientString(SecuritySettings.Default.LormevikAuthentication, "CLIENT_ENCRYPTION_KEY");


            // Save writes the enum as its integer in invariant culture, for example Claimsbased as
            // "2". When nothing is stored, Windows is used.
            if (string.IsNullOrEmpty(userAuthenticationType))
                _userAuthenticationType = AuthenticationType.Windows;

            else
                _userAuthenticationType = (AuthenticationType)Convert.ToInt32(userAuthenticationType);

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.SecureTokenServiceUrl, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _secureTokenServiceUrl = Common.Tools.DecryptClientString(SecuritySettings.Default.SecureTokenServiceUrl, "CLIENT_ENCRYPTION_KEY");

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthUser, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _proxyUsername = Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthUser, "CLIENT_ENCRYPTION_KEY");

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthDomain, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _proxyDomain = Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthDomain, "CLIENT_ENCRYPTION_KEY");

            if (Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthPass, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _proxyPassword = Common.Tools.DecryptClientString(SecuritySettings.Default.ProxyAuthPass, "CLIENT_ENCRYPTION_KEY");

            // Save writes bool.ToString(), which gives "True" or "False", and Convert.ToBoolean
            // reads either back.
            if (Common.Tools.DecryptClientString(SecuritySettings.Default.UseProxySettings, "CLIENT_ENCRYPTION_KEY").Trim() != string.Empty)
                _useProxySettings = Convert.ToBoolean(Common.Tools.DecryptClientString(SecuritySettings.Default.UseProxySettings, "CLIENT_ENCRYPTION_KEY"));

            if (!string.IsNullOrEmpty(Common.Tools.DecryptClientString(SecuritySettings.Default.UseDefaultCredentials, "CLIENT_ENCRYPTION_KEY").Trim()))
                _useDefaultCredentials = Convert.ToBoolean(Common.Tools.DecryptClientString(SecuritySettings.Default.UseDefaultCredentials, "CLIENT_ENCRYPTION_KEY"));
        }

        #region AuthenticationType enum

        /// <summary>
        /// Values are persisted as their integers, so renumbering members changes what saved
        /// settings load as.
        /// </summary>
        public enum AuthenticationType
        {
            Windows = 0,
            Formsbased = 1,
            Claimsbased = 2,
            SiteMinder = 3,
            Federated = 4,
            SQL = 5
        }

        #endregion

        #region Properties

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public AuthenticationType UserAuthenticationType
        {
            get { return _userAuthenticationType; }
            set { _userAuthenticationType = value; }
        }

        public string SecureTokenServiceUrl
        {
            get { return _secureTokenServiceUrl; }
            set { _secureTokenServiceUrl = value; }
        }

        public string ProxyUsername
        {
            get { return _proxyUsername; }
            set { _proxyUsername = value; }
        }

        public string ProxyPassword
        {
            get { return _proxyPassword; }
            set { _proxyPassword = value; }
        }

        public string ProxyDomain
        {
            get { return _proxyDomain; }
            set { _proxyDomain = value; }
        }

        public bool UseProxySettings
        {
            get { return _useProxySettings; }
            set { _useProxySettings = value; }
        }

        public bool UseDefaultCredentials
        {
            get { return _useDefaultCredentials; }
            set { _useDefaultCredentials = value; }
        }

        public ICredentials Credentials
        {
            get
            {
                // Rebuilt on every read from the current fields, so changes to Username, Password
                // or Domain apply at once, without Save.
                if (_username.Trim() == string.Empty)
                    _credentials = CredentialCache.DefaultCredentials;
                else
                    _credentials = new NetworkCredential(_username, _password, _domain);

                return _credentials;
            }
        }

        public NetworkCredential ProxyCredentials
        {
            get 
            {

                // A new credential is returned on every read, even when all proxy fields are
                // empty.
                return new NetworkCredential(_proxyUsername, _proxyPassword, _proxyDomain);
            }
        }

        public string CurrentSignedInUserName
        {
            get
            {
                if (_username.Trim() != string.Empty)
                    return _username;
                else
                    return WindowsIdentity.GetCurrent().Name;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Encrypts every field, blanks included, then persists them all in one
        /// SecuritySettings.Save call. Without that call the new values are lost when the process
        /// ends.
        /// </summary>
        public void Save()
        {
            SecuritySettings.Default.LormevikAuthUser = Common.Tools.EncryptClientString(_username, "CLIENT_ENCRYPTION_KEY");
            SecuritySettings.Default.LormevikAuthPass = Common.Tools.EncryptClientString(_password, "CLIENT_ENCRYPTION_KEY");
            SecuritySettings.Default.LormevikAuthDomain = Common.Tools.EncryptClientString(_domain, "CLIENT_ENCRYPTION_KEY");
            // Written as an integer string so that the constructor's Convert.ToInt32 can parse it
            // back.
            SecuritySettings.Default.LormevikAuthentication = Common.Tools.EncryptClientString(((int)_userAuthenticationType).ToString(System.Globalization.CultureInfo.InvariantCulture), "CLIENT_ENCRYPTION_KEY");

            SecuritySettings.Default.ProxyAuthUser = Common.Tools.EncryptClientString(_proxyUsername, "CLIENT_ENCRYPTION_KEY");
            SecuritySettings.Default.ProxyAuthPass = Common.Tools.EncryptClientString(_proxyPassword, "CLIENT_ENCRYPTION_KEY");
            SecuritySettings.Default.ProxyAuthDomain = Common.Tools.EncryptClientString(_proxyDomain, "CLIENT_ENCRYPTION_KEY");

            SecuritySettings.Default.UseProxySettings = Common.Tools.EncryptClientString(_useProxySettings.ToString(), "CLIENT_ENCRYPTION_KEY");
            SecuritySettings.Default.UseDefaultCredentials = Common.Tools.EncryptClientString(_useDefaultCredentials.ToString(), "CLIENT_ENCRYPTION_KEY");

            SecuritySettings.Default.SecureTokenServiceUrl = Common.Tools.EncryptClientString(_secureTokenServiceUrl, "CLIENT_ENCRYPTION_KEY");

            SecuritySettings.Default.Save();
        }

        #endregion
    }
}
