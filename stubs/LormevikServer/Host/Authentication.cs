// Stand-in for the product's server: SharePoint's forms sign-in service (/_vti_bin/Authentication.asmx), checking the sample farm's users.
using System.Web;
using System.Web.Services;

namespace Lormevik.Server
{
    [WebService(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public class Authentication : WebService
    {
        /// <summary>On a match of login and password the sign-in cookie is set on the response.</summary>
        [WebMethod]
        public LoginResult Login(string username, string password)
        {
            return Fault.Run(() =>
            {
                var user = SampleSite.SignIn(username, password);
                if (user == null)
                    return new LoginResult { ErrorCode = LoginErrorCode.PasswordNotMatch };
                Context.Response.Cookies.Add(new HttpCookie(SignInCookie.Forms, SignInCookie.Value(SampleSite.Attr(user, "Login"))) { Path = "/", HttpOnly = true });
                return new LoginResult { CookieName = SignInCookie.Forms, ErrorCode = LoginErrorCode.NoError };
            });
        }
    }

    public class LoginResult
    {
        public string CookieName { get; set; }
        public LoginErrorCode ErrorCode { get; set; }
    }

    public enum LoginErrorCode
    {
        NoError,
        NotInFormsAuthenticationMode,
        PasswordNotMatch,
    }
}
