using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lormevik.SlideGen.Contracts;

namespace Lormevik.SlideGen.Office.WSSharePoint
{
    /// <summary>
    /// Client proxy for the collaboration-site web service (SharePoint.asmx). ServiceManager sets
    /// the address, credentials and cookies.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SharePointSoap", Namespace = "http://lormevik.com/SlideGeneration/")]
    public partial class SharePoint : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSharePointListFieldsInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetSharePointListFieldsInfo(Guid siteId, Guid webId, Guid listId, bool includeHidden, bool includeDependentLookups, bool includeReadOnly, int lcid)
        {
            object[] results = this.Invoke("GetSharePointListFieldsInfo", new object[] { siteId, webId, listId, includeHidden, includeDependentLookups, includeReadOnly, lcid });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSharePointListInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetSharePointListInfo(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            object[] results = this.Invoke("GetSharePointListInfo", new object[] { siteId, webId, listId, lcid });
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetUserIdentity", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserIdentity(Guid siteId, Guid webId)
        {
            object[] results = this.Invoke("GetUserIdentity", new object[] { siteId, webId });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSiteSiblings", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetSiteSiblings(Guid siteId)
        {
            object[] results = this.Invoke("GetSiteSiblings", new object[] { siteId });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSharePointFolderUrl", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSharePointFolderUrl(Guid siteId, Guid webId, Guid listId, Guid folderId, string serverUrl)
        {
            object[] results = this.Invoke("GetSharePointFolderUrl", new object[] { siteId, webId, listId, folderId, serverUrl });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetListItemsForQuery", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SharePointListItem[] GetListItemsForQuery(Guid siteId, Guid webId, Guid listId, string viewFields, string query, byte[] inputValues, int rowLimit)
        {
            object[] results = this.Invoke("GetListItemsForQuery", new object[] { siteId, webId, listId, viewFields, query, inputValues, rowLimit });
            return (SharePointListItem[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSharePointListItems", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetSharePointListItems(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            object[] results = this.Invoke("GetSharePointListItems", new object[] { siteId, webId, listId, lcid });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetFile", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFile(Guid siteId, Guid webId, string fileUrl, int lcid)
        {
            object[] results = this.Invoke("GetFile", new object[] { siteId, webId, fileUrl, lcid });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebUrl", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetWebUrl(Guid siteId, Guid webId)
        {
            object[] results = this.Invoke("GetWebUrl", new object[] { siteId, webId });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetUsers", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetUsers(Guid siteId, int lcid)
        {
            object[] results = this.Invoke("GetUsers", new object[] { siteId, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetCurrentUserPermission", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetCurrentUserPermission(Guid siteId, byte[] permissions, string userName, int lcid)
        {
            object[] results = this.Invoke("GetCurrentUserPermission", new object[] { siteId, permissions, userName, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetCurrentUserFromSharePoint", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCurrentUserFromSharePoint(Guid siteId, int lcid)
        {
            object[] results = this.Invoke("GetCurrentUserFromSharePoint", new object[] { siteId, lcid });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/IsAssociationListAvailable", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsAssociationListAvailable(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            object[] results = this.Invoke("IsAssociationListAvailable", new object[] { siteId, webId, listId, lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/IsLicenseValid", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsLicenseValid(int lcid)
        {
            object[] results = this.Invoke("IsLicenseValid", new object[] { lcid });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetLicenseErrors", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLicenseErrors(int lcid)
        {
            object[] results = this.Invoke("GetLicenseErrors", new object[] { lcid });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetSiteRootIdAndTitle", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetSiteRootIdAndTitle(Guid siteId)
        {
            object[] results = this.Invoke("GetSiteRootIdAndTitle", new object[] { siteId });
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebIdAndTitle", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetWebIdAndTitle(Guid siteId, Guid webId)
        {
            object[] results = this.Invoke("GetWebIdAndTitle", new object[] { siteId, webId });
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebListsInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetWebListsInfo(Guid siteId, Guid webId, string userIdentity)
        {
            object[] results = this.Invoke("GetWebListsInfo", new object[] { siteId, webId, userIdentity });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebListFoldersInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetWebListFoldersInfo(Guid siteId, Guid webId, Guid listId)
        {
            object[] results = this.Invoke("GetWebListFoldersInfo", new object[] { siteId, webId, listId });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebSubWebsInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetWebSubWebsInfo(Guid siteId, Guid webId, string userIdentity)
        {
            object[] results = this.Invoke("GetWebSubWebsInfo", new object[] { siteId, webId, userIdentity });
            return (string[][])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/GetWebListFolderSubfoldersInfo", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetWebListFolderSubfoldersInfo(Guid siteId, Guid webId, Guid listId, Guid folderId)
        {
            object[] results = this.Invoke("GetWebListFolderSubfoldersInfo", new object[] { siteId, webId, listId, folderId });
            return (string[][])results[0];
        }
    }
}
