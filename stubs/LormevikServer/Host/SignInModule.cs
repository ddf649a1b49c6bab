// Stand-in for the product's server: the SiteMinder sign-in pages in front of the farm, checking the sample farm's users.
using System.Web;

namespace Lormevik.Server
{
    /// <summary>
    /// The site's root sends a browser to the sign-in form; posting a user's login and password
    /// sets SMSESSION and answers with a form whose post completes the sign-in and sets FedAuth.
    /// </summary>
    public class SignInModule : IHttpModule
    {
        private const string LoginPage = "/_login/siteminder.fcc";
        private const string CompletePage = "/_login/complete.fcc";

        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => Handle(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        private static void Handle(HttpContext context)
        {
            var request = context.Request;
            var response = context.Response;
            if (request.Path == "/")
            {
                response.Redirect(LoginPage, false);
            }
            else if (request.Path == LoginPage && request.HttpMethod == "POST" && SampleSite.SignIn(request.Form["USER"], request.Form["PASSWORD"]) != null)
            {
                string login = SampleSite.Attr(SampleSite.SignIn(request.Form["USER"], request.Form["PASSWORD"]), "Login");
                response.Cookies.Add(new HttpCookie(SignInCookie.SiteMinder, SignInCookie.Value(login)) { Path = "/" });
                Page(response, "Signing in", CompletePage, "<input type=\"hidden\" name=\"TARGET\" value=\"/\" />");
            }
            else if (request.Path == LoginPage)
            {
                string failed = request.HttpMethod == "POST" ? "<p>The user name or password is not correct.</p>" : string.Empty;
                Page(response, "Sign in", LoginPage, failed +
                    "<input type=\"hidden\" name=\"TARGET\" value=\"/\" /><input type=\"hidden\" name=\"smauthreason\" value=\"0\" />" +
                    "User <input type=\"text\" name=\"USER\" /> Password <input type=\"password\" name=\"PASSWORD\" /> <input type=\"submit\" value=\"Sign in\" />");
            }
            else if (request.Path == CompletePage && request.Cookies[SignInCookie.SiteMinder] != null)
            {
                response.Cookies.Add(new HttpCookie(SignInCookie.Claims, request.Cookies[SignInCookie.SiteMinder].Value) { Path = "/" });
                Page(response, "Signed in", "/", string.Empty);
            }
            else
            {
                return;
            }
            context.ApplicationInstance.CompleteRequest();
        }

        /// <summary>Writes a page with one form, posting to the absolute address of the action.</summary>
        private static void Page(HttpResponse response, string title, string action, string inputs)
        {
            response.ContentType = "text/html";
            response.Write("<html><head><title>" + title + "</title></head><body><form method=\"post\" action=\"" + SampleSite.ServerUrl + action + "\">" + inputs + "</form></body></html>");
        }
    }
}
