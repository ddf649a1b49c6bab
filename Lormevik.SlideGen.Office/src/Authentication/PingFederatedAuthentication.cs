using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using Microsoft.IdentityModel.Protocols.WSFederation;
using Microsoft.IdentityModel.Protocols.WSTrust;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.ServiceModel;
// WIF's channel factory and channel, not the framework's of the same names, which this platform lacks.
using IWSTrustChannelContract = Microsoft.IdentityModel.Protocols.WSTrust.IWSTrustChannelContract;
using WSTrustChannelFactory = Microsoft.IdentityModel.Protocols.WSTrust.WSTrustChannelFactory;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Authentication
#else
namespace Lormevik.DocGen.Office.Authentication
#endif
{
    public class PingFederatedAuthentication
    {
        private const int InternetCookieHttponly = 0x2000;

        /// <summary>
        /// Store Session Cookie.
        /// </summary>
        /// <param name="lpszUrlName">URL value</param>
        /// <param name="lbszCookieName">Cookie Name</param>
        /// <param name="lpszCookieData">FedAuth cookie value</param>
        /// <returns>store Cookie</returns>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        /// <summary>
        /// Gets Session Cookie
        /// </summary>
        /// <param name="pchUrl">URL string</param>
        /// <param name="pchCookieName">Cookie Name</param>
        /// <param name="pchCookieData">Cookie Value</param>
        /// <param name="pcchCookieData">pcchCookieData</param>
        /// <param name="dwFlags">dwFlags</param>
        /// <param name="lpReserved">lpReserved</param>
        /// <returns>Session Cookie</returns>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool InternetGetCookieEx(string pchUrl, string pchCookieName, StringBuilder pchCookieData, ref uint pcchCookieData, int dwFlags, IntPtr lpReserved);

        /// <summary>
        /// Sets Session Cookie
        /// </summary>
        /// <param name="spServerUrl">spServerUrl value</param>
        /// <returns>FedAuth Cookie</returns>
        public static Cookie SetCookie(string spServerUrl)
        {
            // The stored cookie is tried first so that a sign-in which is still valid does not
            // send the credentials to the STS again.
            string fedAuth = GetGlobalCookies(spServerUrl);
            // If we didn't find one, go get a fresh one from the STS
            if (null == fedAuth)
            {
                // Calls STS to get SAML token. Another helper function
                fedAuth = GetSamlToken(UserSecurity.GetInstance().SecureTokenServiceUrl, spServerUrl, UserSecurity.GetInstance().Username, UserSecurity.GetInstance().Password);
            }
            else
            {
                // The stored value comes back as "name=value", so the name prefix is stripped
                // before it is put into a new Cookie, which takes the value alone.
                fedAuth = fedAuth.Replace("FedAuth=", string.Empty);
            }

            // Set the FedAuth cookie
            var c = new Cookie("FedAuth", fedAuth)
            {
                Expires = DateTime.Now.AddHours(12),
                Path = "/",
                Secure = true,
                HttpOnly = true,
                Domain = new Uri(spServerUrl).Host,
                Comment = UserSecurity.GetInstance().Username
            };
            c = ParseCookie(c);
            // The cookie goes into the WinINet store under the portal URL, so that
            // GetGlobalCookies can find it the next time SetCookie runs.
            InternetSetCookie(spServerUrl, c.Name, c.Value);
            return c;
        }

        /// <summary>
        /// Modify the Cookie String
        /// </summary>
        /// <param name="cookie">Cookie object</param>
        /// <returns>cookie</returns>
        private static Cookie ParseCookie(Cookie cookie)
        {
            // WinINet returns every stored FedAuth pair in one string, and GetGlobalCookies turns
            // the ';' separators into ','. Only the text after the last comma is kept, so
            // "FedAuth=a,FedAuth=b" becomes "FedAuth=b". A value with no comma is left as it is.
            if (cookie.Value.Contains(","))
                cookie.Value = cookie.Value.Remove(0, cookie.Value.LastIndexOf(",", StringComparison.Ordinal)+1);
            return cookie;
        }

        /// <summary>
        /// Helper function for obtaining SAML token using the username and password.
        /// </summary>
        /// <param name="stsRootUri">URI of the STS services</param>
        /// <param name="sharePointRootUrl">SharePoint site requested. Example: http://sitename/_trust </param>
        /// <param name="userName">Login Username</param>
        /// <param name="password">login Password</param>
        /// <returns>SAML token string</returns>
        private static string GetSamlToken(string stsRootUri, string sharePointRootUrl, string userName, string password)
        {
            // wctx sends the portal back to its root after sign-in. Source=%2F is already encoded,
            // and UrlEncode encodes it again when the whole wctx is written into the body.
            string wctx = sharePointRootUrl + "/_layouts/Authenticate.aspx?Source=%2F";
            // The realm must match the one sent to the STS as AppliesTo, or the portal will not
            // accept the token.
            string wtrealm = sharePointRootUrl + "/_trust/";

            string stsResponse = GetStsResponse(stsRootUri, wtrealm, userName, password);

            var binding = WebRequest.Create(wtrealm) as HttpWebRequest;
            if (binding != null)
            {
                binding.Method = "POST";
                binding.ContentType = "application/x-www-form-urlencoded";
                // A CookieContainer has to be set, or HttpWebResponse.Cookies is not filled in and
                // FedAuth cannot be read.
                binding.CookieContainer = new CookieContainer();
                // Redirects are not followed because the portal sets FedAuth on its 302 reply.
                // Following the redirect would return the next page's cookies instead.
                binding.AllowAutoRedirect = false;

                Stream requestStream = binding.GetRequestStream();
                string requestBody = string.Format("wa=wsignin1.0&wctx={0}&wresult={1}",
                                          HttpUtility.UrlEncode(wctx),
                                          HttpUtility.UrlEncode(stsResponse));
                byte[] bodyBytes = Encoding.UTF8.GetBytes(requestBody);

                requestStream.Write(bodyBytes, 0, bodyBytes.Length);
                requestStream.Close();

                var response = binding.GetResponse() as HttpWebResponse;
                if (response != null && response.Cookies != null && response.Cookies.Count > 0)
                {
                    foreach (Cookie cookie in response.Cookies.Cast<Cookie>().Where(cookie => cookie.Name == "FedAuth"))
                    {
                        return cookie.Value;
                    }
                }
            }

            // An empty string is returned when the portal sets no FedAuth cookie. The caller then
            // stores an empty FedAuth value.
            return string.Empty;
        }

        /// <summary>
        /// To create and sends a Web Service Trust Language (WS-Trust) token request.
        /// </summary>
        /// <param name="stsRootUri">Root URL of the STS.</param>
        /// <param name="realm">Realm identifies a partner.</param>
        /// <param name="userName">Login Username for the STS</param>
        /// <param name="password">Login password for the the STS</param>
        /// <returns>SerializedXml</returns>
        private static string GetStsResponse(string stsRootUri, string realm, string userName, string password)
        {
            // Create a channel factory using the security binding template.
            WSTrustChannelFactory factory = GetChannelFactory(stsRootUri, userName, password);

            // Create a request token.
            var rst = new RequestSecurityToken("http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue")
            {
                AppliesTo = new EndpointAddress(realm)
            };
            RequestSecurityTokenResponse rstResult;

            // Issue the request and get the response.
            IWSTrustChannelContract channel = factory.CreateChannel();

            try
            {
                channel.Issue(rst, out rstResult);
            }
            catch (Exception e)
            {
                // The inner message is rethrown because WCF usually wraps the STS fault, and the
                // inner text is the readable cause. The stack and exception type are lost.
                throw new Exception(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
            // Return the token as a string.
            return new WSFederationSerializer().GetResponseAsString(rstResult, new WSTrustSerializationContext());
        }

        /// <summary>
        /// Generates a WS-Trust channel factory.
        /// </summary>
        /// <param name="stsAddress">URL of STS</param>
        /// <param name="userName">Login Username</param>
        /// <param name="password">Login passoword</param>
        /// <returns>WSTrustChannelFactory</returns>
        private static WSTrustChannelFactory GetChannelFactory(string stsAddress, string userName, string password)
        {
            Binding binding = GetBinding();
            var address = new EndpointAddress(stsAddress);
            var factory = new WSTrustChannelFactory(binding, address)
            {
                TrustVersion = TrustVersion.WSTrust13
            };
            if (factory.Credentials != null)
            {
                factory.Credentials.UserName.UserName = userName;
                factory.Credentials.UserName.Password = password;
            }
            return factory;
        }

        /// <summary>
        /// Defines bindings for and WSHttpBinding
        /// </summary>
        /// <returns>WSHttpbinding </returns>
        private static Binding GetBinding()
        {
            // TransportWithMessageCredential needs an https STS address. The username and password
            // travel in the message over TLS.
            var binding = new WSHttpBinding(SecurityMode.TransportWithMessageCredential);
            binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            // No security context session is set up, because only one Issue call is made per
            // factory.
            binding.Security.Message.EstablishSecurityContext = false;
            // The service credential is not negotiated, so the TLS certificate alone identifies
            // the STS.
            binding.Security.Message.NegotiateServiceCredential = false;
            return binding;
        }

        /// <summary>
        /// Gets the FedAuth cookie from the WinINet cookie store
        /// </summary>
        /// <param name="uri">url adddress paramter</param>
        /// <returns>Cookie</returns>
        public static string GetGlobalCookies(string uri)
        {
            // The buffer starts at 1024 characters. InternetGetCookieEx writes the size it needs
            // back into currentCapacity, but no second call is made, so a larger cookie is treated
            // as not found.
            uint currentCapacity = 1024;
            var lpdwDataSize = new StringBuilder((int)currentCapacity);
            // check global cache
            if (InternetGetCookieEx(uri, "FedAuth", lpdwDataSize, ref currentCapacity, InternetCookieHttponly, IntPtr.Zero)
                && (lpdwDataSize.Length > 0))
            {
                //Cookie was found
                string cookieValue = lpdwDataSize.ToString();
                // Separators are changed to ',' so that ParseCookie can take the last entry with
                // LastIndexOf.
                return cookieValue.Replace(';', ',');
            }
            // Null, not an empty string, tells SetCookie that it has to go to the STS for a new
            // token.
            return null;
        }
    }
}
