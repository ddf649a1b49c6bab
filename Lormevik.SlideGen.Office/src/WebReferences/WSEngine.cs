using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Lormevik.SlideGen.Office.WSEngine
{
    /// <summary>
    /// Client proxy for the merge engine web service (Engine.asmx).
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "EngineSoap", Namespace = "http://lormevik.com/SlideGeneration/")]
    public partial class Engine : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetServerVersion", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetServerVersion()
        {
            object[] results = this.Invoke("GetServerVersion", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/FormatValue", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string FormatValue(int formatType, string format, object value)
        {
            object[] results = this.Invoke("FormatValue", new object[] { formatType, format, value });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/TestMerge", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] TestMerge(Guid siteId, Guid webId, Guid listId, Guid itemUniqueId, string documentName, byte[] document, int listItemId, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("TestMerge", new object[] { siteId, webId, listId, itemUniqueId, documentName, document, listItemId, templateProperties, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/CustomTestMergeXml", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CustomTestMergeXml(Guid siteId, Guid webId, Guid listId, string xmlData, string documentName, byte[] document, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("CustomTestMergeXml", new object[] { siteId, webId, listId, xmlData, documentName, document, templateProperties, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/CustomTestMerge", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] CustomTestMerge(Guid siteId, Guid webId, Guid listId, byte[] inputValues, string documentName, byte[] document, string templateProperties, int lcid)
        {
            object[] results = this.Invoke("CustomTestMerge", new object[] { siteId, webId, listId, inputValues, documentName, document, templateProperties, lcid });
            return (byte[])results[0];
        }
    }
}
