using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.WSAuthentication
#else
namespace Lormevik.DocGen.Office.WSAuthentication
#endif
{
    /// <summary>
    /// Client proxy for the server's forms sign-in web service (/_vti_bin/Authentication.asmx). A
    /// successful Login sets the sign-in cookie in this client's CookieContainer.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AuthenticationSoap", Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class Authentication : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/Login", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginResult Login(string username, string password)
        {
            object[] results = this.Invoke("Login", new object[] { username, password });
            return (LoginResult)results[0];
        }
    }

    public partial class LoginResult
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
