/*
 * Logs in through a form-based SiteMinder flow by fetching a login page derived from a service
 * URL, posting its input fields with the credentials, then posting the fields of the returned form
 * to that form's action. The resulting cookies are kept in static properties, so every caller
 * shares them and each call to Authenticate replaces them. SmSession and FedAuth return null until
 * Authenticate has stored cookies.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace Lormevik.SlideGen.Office.Authentication
{
    public static class SiteMinderAuthentication
    {
        public static string SmSession
        {
            get { return GetCookieByName("SMSession"); }
        }

        public static string FedAuth
        {
            get { return GetCookieByName("FedAuth"); }
        }

        public static CookieContainer CookieContainer { get; private set; }

        public static CookieCollection Cookies { get; private set; }

        public static bool Authenticate(Assembly callingApp, string userName, string password, string serviceUrl)
        {
            // Cleared first, so a call that throws part-way leaves no cookies from an earlier
            // login.
            CookieContainer = null;
            Cookies = null;
            // This is a process-wide setting: posts are sent without waiting for a 100-Continue
            // reply.
            ServicePointManager.Expect100Continue = false;

            // construct authentication url
            var authUrl = GetAuthenticationUrlFromServiceUrl(serviceUrl);

            using (var request = new SimpleWebRequest(callingApp, authUrl))
            {
                // initial request
                var docHtml = request.Get(10);
                var autoSubmitInputs = ReadInputFields(docHtml);
                // The dictionary ignores case, so these entries replace any same-named field read
                // from the page, whatever its casing.
                autoSubmitInputs["USER"] = userName;
                autoSubmitInputs["USERNAME"] = userName;
                autoSubmitInputs["PASSWORD"] = password;
                autoSubmitInputs["smretries"] = "1";
                autoSubmitInputs["smpasswordfcc"] = "1";
                autoSubmitInputs["smpwselfchange"] = "0";

                // 1st submit
                docHtml = request.Post(autoSubmitInputs, 10);
                var form = HtmlHelper.FindDescendentsByTagName(HtmlHelper.ParseHtml(docHtml).DocumentNode, "form", true).FirstOrDefault();
                // The decoded, trimmed form action becomes the target of the second post.
                request.Url = System.Web.HttpUtility.HtmlDecode(form.Attributes["action"].Value ?? "").Trim();
                autoSubmitInputs = ReadInputFields(docHtml);
                docHtml = request.Post(autoSubmitInputs, 10);

                // after that we should have our cookies, so store them in a static place to be accessible from outside
                CookieContainer = request.Cookies;
                Cookies = request.CurrentCookies;

                // set expires date to max => because we see the cookies are removed upon Request/Response cycle
                for (var i = 0; i < Cookies.Count; i++)
                {
                    Cookies[i].Expires = DateTime.MaxValue;
                    Cookies[i].Expired = false;
                }
            }

            // Success requires both named cookies to be present with non-empty values.
            return !string.IsNullOrEmpty(FedAuth) && !string.IsNullOrEmpty(SmSession);
        }

        private static string GetCookieByName(string cookieName)
        {
            if (Cookies != null)
            {
                foreach (Cookie cookie in Cookies)
                {
                    // Names match ignoring case, and the first matching cookie wins.
                    if (string.Equals(cookie.Name, cookieName, StringComparison.OrdinalIgnoreCase))
                    {
                        return cookie.Value;
                    }
                }
            }
            return null;
        }

        private static string GetAuthenticationUrlFromServiceUrl(string serviceUrl)
        {
            var serviceUri = new Uri(serviceUrl);
            // The port is always written out, even when it is the scheme's default.
            var authUri = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}", serviceUri.Scheme, serviceUri.Host, serviceUri.Port));
            for (var i = 0; i < serviceUri.Segments.Length - 3; i++)
            {
                authUri.Append(serviceUri.Segments[i]);
            }
            return authUri.ToString();
        }

        private static Dictionary<string, string> ReadInputFields(string docHtml)
        {
            // A later input with the same name, in any case, overwrites an earlier one.
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var htmlDoc = HtmlHelper.ParseHtml(docHtml);
            var inputs = HtmlHelper.FindDescendentsByTagName(htmlDoc.DocumentNode, "input", true);
            foreach (var input in inputs)
            {
                var inputKey = System.Web.HttpUtility.HtmlDecode(input.Attributes["name"] == null ? "" : (input.Attributes["name"].Value ?? ""));
                var inputValue = System.Web.HttpUtility.HtmlDecode(input.Attributes["value"] == null ? "" : (input.Attributes["value"].Value ?? ""));
                // Inputs without a name are skipped; a missing value is stored as an empty string.
                if (!string.IsNullOrEmpty(inputKey))
                {
                    result[inputKey] = inputValue;
                }
            }
            return result;
        }
    }
}
