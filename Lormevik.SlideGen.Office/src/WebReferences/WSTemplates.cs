using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Lormevik.SlideGen.Office.WSTemplates
{
    /// <summary>
    /// Client proxy for the template library web service (Templates.asmx). Templates travel as
    /// serialised byte arrays.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "TemplatesSoap", Namespace = "http://lormevik.com/SlideGeneration/")]
    public partial class Templates : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetTemplateCheckoutStatus", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetTemplateCheckoutStatus(Guid siteId, Guid webId, Guid parentListId, Guid templateUniqueId, int lcid)
        {
            object[] results = this.Invoke("GetTemplateCheckoutStatus", new object[] { siteId, webId, parentListId, templateUniqueId, lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/CreateDefaultDataSourcesDefinition", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CreateDefaultDataSourcesDefinition(Guid siteId, Guid webId, Guid associatedListId, Guid templateUniqueId, int lcid)
        {
            object[] results = this.Invoke("CreateDefaultDataSourcesDefinition", new object[] { siteId, webId, associatedListId, templateUniqueId, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetOldLatestTemplateProperties", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetOldLatestTemplateProperties(Guid siteId, Guid webId, string documentName, int lcid)
        {
            object[] results = this.Invoke("GetOldLatestTemplateProperties", new object[] { siteId, webId, documentName, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/DisassociateRemoteTemplate", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DisassociateRemoteTemplate(byte[] templateProperties, int lcid)
        {
            this.Invoke("DisassociateRemoteTemplate", new object[] { templateProperties, lcid });
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetTemplateUrl", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTemplateUrl(Guid siteId, Guid webId, Guid parentListId, string documentName, int lcid)
        {
            object[] results = this.Invoke("GetTemplateUrl", new object[] { siteId, webId, parentListId, documentName, lcid });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/IsOnCompletionWebMethodAvailable", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsOnCompletionWebMethodAvailable(string serviceUrl, int lcid, out string targetNamespace)
        {
            object[] results = this.Invoke("IsOnCompletionWebMethodAvailable", new object[] { serviceUrl, lcid });
            targetNamespace = (string)results[1];
            return (bool)results[0];
        }
    }
}
