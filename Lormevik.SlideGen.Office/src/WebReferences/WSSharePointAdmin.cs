using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Lormevik.SlideGen.Office.WSSharePointAdmin
{
    /// <summary>
    /// Client proxy for the server administration web service (SharePointAdmin.asmx): reachability,
    /// the server's licence and its configured services.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SharePointAdminSoap", Namespace = "http://lormevik.com/SlideGeneration/")]
    public partial class SharePointAdmin : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/Ping", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Ping()
        {
            object[] results = this.Invoke("Ping", new object[0]);
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetCurrentLicense", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetCurrentLicense(int lcid)
        {
            object[] results = this.Invoke("GetCurrentLicense", new object[] { lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/IsMergeServerSet", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsMergeServerSet(int lcid)
        {
            object[] results = this.Invoke("IsMergeServerSet", new object[] { lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetOnCompletionWebServices", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetOnCompletionWebServices()
        {
            object[] results = this.Invoke("GetOnCompletionWebServices", new object[0]);
            return (byte[])results[0];
        }
    }
}
