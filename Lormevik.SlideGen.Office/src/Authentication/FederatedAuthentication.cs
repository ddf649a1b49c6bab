using System;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Authentication
#else
namespace Lormevik.DocGen.Office.Authentication
#endif
{
    
    /// <summary>
    /// Builds a FedAuth cookie from the one the shared browser cookie store already holds for the
    /// server, and writes it back so other clients see the same value.
    /// </summary>
    public class FederatedAuthentication
    {
        
        /// <summary>
        /// Include #HttpOnly Cookies
        /// </summary>
        const int InternetCookieHttponly = 0x2000;

        /// <summary>
        /// ref: msdn [ http://msdn.microsoft.com/en-us/library/aa384710(VS.85).aspx ]
        /// dll lib: wininet.dll
        /// Creates, retrieves, or deletes a cookie.
        /// </summary>
        /// <param name="lpszUrlName">
        /// Address of a null-terminated string containing the URL of the cookie to be set. 
        /// </param>
        /// <param name="lbszCookieName">
        /// Address of a null-terminated string containing the cookie name.
        /// </param>
        /// <param name="lpszCookieData">
        /// Address of a null-terminated string containing the cookie data. 
        /// </param>
        /// <returns>
        /// true is set; otherwise, false.
        /// </returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        /// <summary>
        /// ref: msdn [ http://msdn.microsoft.com/en-us/library/aa384710(VS.85).aspx ]
        /// dll lib: wininet.dll
        /// Retrieves the cookies for the specified URL.
        /// </summary>
        /// <param name="pchUrl">
        /// Address of a null-terminated string that contains the URL of the cookie to be retrieved. 
        /// </param>
        /// <param name="pchCookieName">
        /// null; use flags to specify a return behavior. 
        /// </param>
        /// <param name="pchCookieData">
        /// Address of the buffer that contains the cookies. 
        /// </param>
        /// <param name="pcchCookieData">
        /// On input, contains the length of the buffer passed in pchCookieData; on output, this parameter is not changed.
        /// </param>
        /// <param name="dwFlags">
        /// use flags to specify a return behavior. 
        /// </param>
        /// <param name="lpReserved">
        /// Reserved, must set to NULL. 
        /// </param>
        /// <returns>
        /// true is successed; otherwise false.
        /// </returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool InternetGetCookieEx(
                string pchUrl,
                string pchCookieName,
                StringBuilder pchCookieData,
                ref uint pcchCookieData,
                int dwFlags,
                IntPtr lpReserved);

        
        /// <summary>
        /// Returns a FedAuth cookie even when none was found; its value is then empty, but it is
        /// still written to the shared store.
        /// </summary>
        public static Cookie SetCookie(string spServerUrl)
        {
            // Get existing Cookies
            string cookieStr = GetGlobalCookies(spServerUrl);
            // Strip the cookie name from the retrieved value.
            if (cookieStr != null)
                cookieStr = cookieStr.Replace("FedAuth=", string.Empty);
            else
                cookieStr = string.Empty;

            // New Cookie with Federated Authentication
            var fedAuth = new Cookie("FedAuth", cookieStr)
            {
                Expires = DateTime.Now.AddHours(12),
                Path = "/",
                Secure = true,
                HttpOnly = true,
                Domain = new Uri(spServerUrl).Host,
                Comment = UserSecurity.GetInstance().Username
            };
            // The value can hold several comma-joined entries, because GetGlobalCookies turns ';'
            // into ','; only the text after the last comma is kept.
            fedAuth = ParseCookie(fedAuth);
            // Set Cookie into IE, so that it is shared with other clients.
            InternetSetCookie(spServerUrl, fedAuth.Name, fedAuth.Value);

            // The returned cookie carries the user name in Comment and expires twelve hours after
            // the call, in local time.
            return fedAuth;
        }


        /// <summary>
        /// The Cookie server side generated is include some unnecessary flag, parse it.
        /// </summary>
        /// <param name="cookie">
        /// System.Net.Cookie
        /// </param>
        /// <returns>
        /// new System.Net.Cookie
        /// </returns>
        private static Cookie ParseCookie(Cookie cookie)
        {
            // Keeps only the text after the last comma, so "a=1,FedAuth=xyz" becomes
            // "FedAuth=xyz"; a value without a comma is returned unchanged. The cookie is changed
            // in place and the same instance is returned.
            if (cookie.Value.Contains(","))
                cookie.Value = cookie.Value.Remove(0, cookie.Value.LastIndexOf(",", StringComparison.Ordinal) + 1);
            return cookie;
        }

        /// <summary>
        /// Get the FedAuth cookie for the uri.
        /// </summary>
        /// <param name="uri">Lormevik base uri</param>
        /// <returns>The cookie data, or null if none was found.</returns>
        public static string GetGlobalCookies(string uri)
        {
            // The buffer holds 1024 characters; a larger cookie makes the call fail, and the
            // method then returns null.
            uint datasize = 1024;
            var cookieData = new StringBuilder((int) datasize);
            // The HttpOnly flag is needed because a FedAuth cookie set as HttpOnly is otherwise
            // left out of the result.
            if (InternetGetCookieEx(uri, "FedAuth", cookieData, ref datasize, InternetCookieHttponly, IntPtr.Zero) &&
                    cookieData.Length > 0)
                return cookieData.ToString().Replace(';', ',');
            // Null means either that the call failed or that no cookie data came back; callers
            // must tell this apart from an empty value.
            return null;
        }
    }
}
