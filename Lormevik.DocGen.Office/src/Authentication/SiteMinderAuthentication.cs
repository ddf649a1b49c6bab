using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using HtmlAgilityPack;
using System.Net;
using System.Web;

namespace Lormevik.DocGen.Office.Authentication
{
    /// <summary>
    /// Helper functions for authentication using RadSecure Module SiteMinder.
    /// </summary>
    public static class SiteMinderAuthentication
    {
        /// <summary>
        /// Gets the sm session.
        /// </summary>
        /// <value>The sm session.</value>
        public static string SmSession
        {
            get
            {
                return GetCookieByName("SMSession");
            }
        }

        /// <summary>
        /// Gets the fed auth.
        /// </summary>
        /// <value>The fed auth.</value>
        public static string FedAuth
        {
            get
            {
                return GetCookieByName("FedAuth");
            }
        }

        public static CookieContainer CookieContainer
        {
            get;
            private set;
        }

        public static CookieCollection Cookies
        {
            get;
            private set;
        }

        /// <summary>
        /// Authenticates the specified calling app.
        /// </summary>
        /// <param name="callingApp">The calling app.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="serviceUrl">The service URL.</param>
        /// <returns></returns>
        public static bool Authenticate(Assembly callingApp, string userName, string password, string serviceUrl)
        {
            // reset static properties for subsequent invocations
            CookieContainer = null;
            // Both are cleared before the request so a failed or thrown login leaves no cookies
            // from an earlier session, and FedAuth and SmSession then read as null.
            Cookies = null;

            // Disables the Expect: 100-continue handshake for every later request in the process,
            // so form posts send their body at once.
            ServicePointManager.Expect100Continue = false;

            //Derive authentication URL from the Service URL we're logging in for
            string authenticationUrl = GetAuthenticationUrlFromServiceUrl(serviceUrl);

            using (SimpleWebRequest request = new SimpleWebRequest(callingApp, authenticationUrl))
            {
                // get the form posting back to the id.whatever.com page
                string html = request.Get(10);

                // parse the input fields out of the form
                Dictionary<string, string> fields = ReadInputFields(html);

                // enter the credentials into the form
                fields["USER"] = userName;
                fields["USERNAME"] = userName;
                fields["PASSWORD"] = password;

                // bypass the confirmation screen
                fields["smretries"] = "1";
                fields["smpasswordfcc"] = "1";
                fields["smpwselfchange"] = "0";

                // post the login credentials back to the login URL
                html = request.Post(fields, 10);

                // get the posting URL to submit to the next step
                var form = HtmlHelper.FindDescendentsByTagName(HtmlHelper.ParseHtml(html).DocumentNode, "form").FirstOrDefault();
                // Only the first form on the page is used; its action becomes the target of the
                // next post. A page with no form, or a form without an action attribute, throws
                // here.
                request.Url = HttpUtility.HtmlDecode(form.Attributes["action"].Value ?? string.Empty).Trim(); // the url to post back to

                // post form back to the given URL
                fields = ReadInputFields(html);
                html = request.Post(fields, 10);

                CookieContainer = request.Cookies;
                Cookies = request.CurrentCookies;

                // Cookies are made to look as if they never expire, so callers that check the
                // Expired flag keep using them for the life of the process.
                for (int i = 0; i < Cookies.Count; i++)
                {
                    Cookies[i].Expires = DateTime.MaxValue;
                    Cookies[i].Expired = false;
                }
            }

            // Login counts as successful only when the final cookies hold both a FedAuth and an
            // SMSession value; a login page served again with neither gives false.
            return ((!string.IsNullOrEmpty(FedAuth)) && (!string.IsNullOrEmpty(SmSession)));
        }

        /// <summary>
        /// Gets the name of the cookie by.
        /// </summary>
        /// <param name="cookieName">Name of the cookie.</param>
        /// <returns></returns>
        private static string GetCookieByName(string cookieName)
        {
            if (Cookies != null)
            {
                foreach (Cookie cookie in Cookies)
                {
                    // Cookie names are matched without regard to case, and the first match wins
                    // when a name appears more than once.
                    if (string.Equals(cookie.Name, cookieName, StringComparison.OrdinalIgnoreCase))
                    {
                        return cookie.Value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the authentication URL from service URL.
        /// </summary>
        /// <param name="serviceUrl">The service URL.</param>
        /// <returns></returns>
        private static string GetAuthenticationUrlFromServiceUrl(string serviceUrl)
        {
            Uri serviceUri = new Uri(serviceUrl);

            StringBuilder authenticationUrl = new StringBuilder(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}://{1}:{2}", serviceUri.Scheme, serviceUri.Host, serviceUri.Port));

            for (int i = 0; i < serviceUri.Segments.Length - 3; i++)
            {
                authenticationUrl.Append(serviceUri.Segments[i]);
            }

            return authenticationUrl.ToString();
        }

        /// <summary>
        /// Reads the input fields.
        /// </summary>
        /// <param name="docHtml">The doc HTML.</param>
        /// <returns></returns>
        private static Dictionary<string, string> ReadInputFields(string docHtml)
        {
            // Field names are matched without regard to case, so the credential keys set by the
            // caller replace the form's own inputs whatever their case.
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var doc = HtmlHelper.ParseHtml(docHtml);

            var inputTags = HtmlHelper.FindDescendentsByTagName(doc.DocumentNode, "input");
            foreach (var input in inputTags)
            {
                string key = HttpUtility.HtmlDecode(input.Attributes["name"] == null ? string.Empty : (input.Attributes["name"].Value ?? string.Empty));
                string value = HttpUtility.HtmlDecode(input.Attributes["value"] == null ? string.Empty : (input.Attributes["value"].Value ?? string.Empty));

                // Inputs without a name are skipped. When a name appears more than once, the last
                // value read wins.
                if (!string.IsNullOrEmpty(key))
                {
                    fields[key] = value;
                }
            }

            return fields;
        }
    }
}
