// Stand-in for the product's server: the SiteMinder sign-in pages in front of the farm, and a claims token service
// with the farm's trust endpoint, checking the sample farm's users; the tokens are plain, unsigned assertions.
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace Lormevik.Server
{
    /// <summary>
    /// The site's root sends a browser to the sign-in form; posting a user's login and password
    /// sets SMSESSION and answers with a form whose post completes the sign-in and sets FedAuth.
    /// The token service answers a WS-Trust request with a user name token with an assertion
    /// naming the user; the trust endpoint takes the assertion as a WS-Federation sign-in and sets
    /// FedAuth.
    /// </summary>
    public class SignInModule : IHttpModule
    {
        private const string LoginPage = "/_login/siteminder.fcc";
        private const string CompletePage = "/_login/complete.fcc";
        private const string TokenService = "/_sts/trust";
        private const string TrustPage = "/_trust/";

        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Security = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Trust = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
        private static readonly XNamespace Saml = "urn:oasis:names:tc:SAML:1.0:assertion";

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
            else if (request.Path == TokenService && request.HttpMethod == "POST")
            {
                XDocument message = XDocument.Load(request.InputStream);
                var user = SampleSite.SignIn((string)message.Descendants(Security + "Username").FirstOrDefault(), (string)message.Descendants(Security + "Password").FirstOrDefault());
                response.ContentType = "application/soap+xml; charset=utf-8";
                if (user == null)
                {
                    response.StatusCode = 500;
                    response.Write(new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement(Soap + "Code", new XElement(Soap + "Value", "s:Sender")),
                        new XElement(Soap + "Reason", new XElement(Soap + "Text", "The user name or password is not correct."))))).ToString());
                }
                else
                {
                    response.Write(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                        new XElement(Trust + "RequestSecurityTokenResponseCollection", new XElement(Trust + "RequestSecurityTokenResponse",
                            new XElement(Trust + "RequestedSecurityToken", new XElement(Saml + "Assertion",
                                new XElement(Saml + "AuthenticationStatement", new XElement(Saml + "Subject", new XElement(Saml + "NameIdentifier", SampleSite.Attr(user, "Login")))))))))).ToString());
                }
            }
            else if (request.Path == TrustPage && request.HttpMethod == "POST" && request.Unvalidated.Form["wa"] == "wsignin1.0")
            {
                // The token comes as XML, which request validation would refuse.
                string login = (string)XElement.Parse(request.Unvalidated.Form["wresult"]).Descendants(Saml + "NameIdentifier").FirstOrDefault();
                if (login == null)
                    response.StatusCode = 403;
                else
                {
                    response.Cookies.Add(new HttpCookie(SignInCookie.Claims, SignInCookie.Value(login)) { Path = "/" });
                    response.Redirect(request.Unvalidated.Form["wctx"], false);
                }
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
