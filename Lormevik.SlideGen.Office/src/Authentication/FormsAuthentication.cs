using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Office.WSAuthentication;
#else
using Lormevik.DocGen.Office.WSAuthentication;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Authentication
#else
namespace Lormevik.DocGen.Office.Authentication
#endif
{
    /// <summary>
    /// Gets the forms-login cookie through the authentication web service, using the user name and
    /// password held by UserSecurity.
    /// </summary>
    public static class FormsAuthentication
    {
        /// <summary>
        /// Holds the cookie from the latest GetCookie call; each call overwrites it.
        /// </summary>
        private static Cookie _cookie;

        /// <summary>
        /// Handle authentication cookies for non-windows platform.
        /// </summary>
        /// <param name="spServerUrl">
        /// Lormevik base uri
        /// </param>
        /// <returns>
        /// System.Net.Cookie
        /// </returns>
        private static Cookie GetAuthenticationCookie(string spServerUrl)
        {
            // The validation callback is set on ServicePointManager, so it applies to every HTTPS
            // request in the process, not only this login.
            var authenticationService = ServiceManager.GetAuthenticationService(spServerUrl);
            //  Sets the certificate validation callback so that only certificates without
            //  policy errors are accepted.

            ServicePointManager.ServerCertificateValidationCallback =
                new RemoteCertificateValidationCallback((sender, certificate, chain, errors) => errors == SslPolicyErrors.None);

            // The login response fills the service's CookieContainer, which is read back below.
            LoginResult lr = authenticationService.Login(UserSecurity.GetInstance().Username,
                                                         UserSecurity.GetInstance().Password);

            if (lr.ErrorCode == LoginErrorCode.NoError)
            {
                // Cookies are looked up by the service URL, so the auth cookie has to be valid for
                // that URL's path and domain.
                CookieCollection authCookies = authenticationService.CookieContainer.GetCookies(new Uri(authenticationService.Url));

                // The indexer gives null when no cookie has the name the server returned, so a
                // successful login can still yield a null cookie.
                return authCookies[lr.CookieName];
            }

            if (lr.ErrorCode == LoginErrorCode.PasswordNotMatch)
            {
                throw new Exception(
                    ResourceManager.GetGlobalResourceObject("Message_FormsBasedLogonFail",
                                                             System.Globalization.CultureInfo.CurrentCulture));
            }

            if (lr.ErrorCode == LoginErrorCode.NotInFormsAuthenticationMode)
            {
                throw new Exception(
                    ResourceManager.GetGlobalResourceObject("Message_NotFormsBasedLogon",
                                                             System.Globalization.CultureInfo.CurrentCulture));
            }

            // Any error code not handled above ends in the generic logon-failure message.
            throw new Exception(
                ResourceManager.GetGlobalResourceObject("Message_SecurityLogonFail",
                                                         System.Globalization.CultureInfo.CurrentCulture));
        }


        /// <summary>
        /// A new web-service login is made on every call; the previous cookie is not reused.
        /// </summary>
        public static Cookie GetCookie(string spServerUrl)
        {
            _cookie = GetAuthenticationCookie(spServerUrl);
            return _cookie;
        }
    }

}
