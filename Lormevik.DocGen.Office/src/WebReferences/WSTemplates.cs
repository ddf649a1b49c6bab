using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Lormevik.DocGen.Office.WSTemplates
{
    /// <summary>
    /// Client proxy for the template library web service (Templates.asmx). Templates travel as
    /// serialised byte arrays.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "TemplatesSoap", Namespace = "http://lormevik.com/DocumentGeneration/")]
    public partial class Templates : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetTemplateCheckoutStatus", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetTemplateCheckoutStatus(Guid siteId, Guid webId, Guid parentListId, Guid templateUniqueId, int lcid)
        {
            object[] results = this.Invoke("GetTemplateCheckoutStatus", new object[] { siteId, webId, parentListId, templateUniqueId, lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/CreateDefaultDataSourcesDefinition", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CreateDefaultDataSourcesDefinition(Guid siteId, Guid webId, Guid associatedListId, Guid templateUniqueId, int lcid)
        {
            object[] results = this.Invoke("CreateDefaultDataSourcesDefinition", new object[] { siteId, webId, associatedListId, templateUniqueId, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetOldLatestTemplateProperties", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetOldLatestTemplateProperties(Guid siteId, Guid webId, string documentName, int lcid)
        {
            object[] results = this.Invoke("GetOldLatestTemplateProperties", new object[] { siteId, webId, documentName, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/DisassociateRemoteTemplate", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DisassociateRemoteTemplate(byte[] templateProperties, int lcid)
        {
            this.Invoke("DisassociateRemoteTemplate", new object[] { templateProperties, lcid });
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetTemplatesWithoutContents", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetTemplatesWithoutContents(Guid siteId, Guid webId, bool publishedOnly, bool includeSubWebs, int lcid)
        {
            object[] results = this.Invoke("GetTemplatesWithoutContents", new object[] { siteId, webId, publishedOnly, includeSubWebs, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetAssociatedTemplatesWithoutContents", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetAssociatedTemplatesWithoutContents(Guid siteId, Guid webId, Guid associatedListId, bool publishedOnly, bool includeSubWebs, int lcid)
        {
            object[] results = this.Invoke("GetAssociatedTemplatesWithoutContents", new object[] { siteId, webId, associatedListId, publishedOnly, includeSubWebs, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetTemplatePropertiesByUrl", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetTemplatePropertiesByUrl(string url, int lcid)
        {
            object[] results = this.Invoke("GetTemplatePropertiesByUrl", new object[] { url, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/IsWordContentTemplate", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsWordContentTemplate(string url, int lcid)
        {
            object[] results = this.Invoke("IsWordContentTemplate", new object[] { url, lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetTemplateUrl", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTemplateUrl(Guid siteId, Guid webId, Guid parentListId, string documentName, int lcid)
        {
            object[] results = this.Invoke("GetTemplateUrl", new object[] { siteId, webId, parentListId, documentName, lcid });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/IsOnCompletionWebMethodAvailable", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsOnCompletionWebMethodAvailable(string serviceUrl, int lcid, out string targetNamespace)
        {
            object[] results = this.Invoke("IsOnCompletionWebMethodAvailable", new object[] { serviceUrl, lcid });
            targetNamespace = (string)results[1];
            return (bool)results[0];
        }
    }
}
