using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Lormevik.DocGen.Office.WSEngine
{
    /// <summary>
    /// Client proxy for the merge engine web service (Engine.asmx).
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "EngineSoap", Namespace = "http://lormevik.com/DocumentGeneration/")]
    public partial class Engine : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/GetServerVersion", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetServerVersion()
        {
            object[] results = this.Invoke("GetServerVersion", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/FormatValue", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string FormatValue(int formatType, string format, object value)
        {
            object[] results = this.Invoke("FormatValue", new object[] { formatType, format, value });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/TestMerge", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] TestMerge(Guid siteId, Guid webId, Guid listId, Guid itemUniqueId, string documentName, byte[] document, int listItemId, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("TestMerge", new object[] { siteId, webId, listId, itemUniqueId, documentName, document, listItemId, templateProperties, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/CustomTestMergeXml", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CustomTestMergeXml(Guid siteId, Guid webId, Guid listId, string xmlData, string documentName, byte[] document, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("CustomTestMergeXml", new object[] { siteId, webId, listId, xmlData, documentName, document, templateProperties, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/DocumentGeneration/CustomTestMerge", RequestNamespace = "http://lormevik.com/DocumentGeneration/", ResponseNamespace = "http://lormevik.com/DocumentGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CustomTestMerge(Guid siteId, Guid webId, Guid listId, byte[] inputValues, string documentName, byte[] document, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("CustomTestMerge", new object[] { siteId, webId, listId, inputValues, documentName, document, templateProperties, lcid });
            return (byte[])results[0];
        }
    }
}
