// Stand-in for the product's server: the SharePoint web service (SharePoint.asmx), answering from the sample farm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
namespace Lormevik.Server.SlideGen
#else
using Lormevik.DocGen.Contracts;
namespace Lormevik.Server.DocGen
#endif
{
    [WebService(Namespace = Product.Namespace)]
    public class SharePoint : WebService
    {
        /// <summary>Rows of [internal name, display name, field type].</summary>
        [WebMethod]
        public string[][] GetSharePointListFieldsInfo(Guid siteId, Guid webId, Guid listId, bool includeHidden, bool includeDependentLookups, bool includeReadOnly, int lcid)
        {
            return Fault.Run(() => SampleSite.List(siteId, webId, listId).Elements("Field")
                .Where(f => (includeHidden || !SampleSite.Flag(f, "Hidden")) && (includeDependentLookups || !SampleSite.Flag(f, "DependentLookup")) && (includeReadOnly || !SampleSite.Flag(f, "ReadOnly")))
                .Select(f => new[] { SampleSite.Attr(f, "Name"), SampleSite.Attr(f, "DisplayName"), SampleSite.Attr(f, "Type") })
                .ToArray());
        }

        /// <summary>[title, server-relative URL, list template name].</summary>
        [WebMethod]
        public string[] GetSharePointListInfo(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            return Fault.Run(() =>
            {
                var list = SampleSite.List(siteId, webId, listId);
                return new[] { SampleSite.Attr(list, "Title"), SampleSite.Attr(list, "Url"), SampleSite.Attr(list, "TemplateName") };
            });
        }

        [WebMethod]
        public string GetUserIdentity(Guid siteId, Guid webId)
        {
            return Fault.Run(() =>
            {
                SampleSite.Web(siteId, webId);
                return CurrentUser(siteId).Attribute("Login").Value;
            });
        }

        /// <summary>The farm's site collections: [id, title, URL].</summary>
        [WebMethod]
        public string[][] GetSiteSiblings(Guid siteId)
        {
            return Fault.Run(() =>
            {
                SampleSite.SiteById(siteId);
                return SampleSite.Farm.Elements("Site").Select(s => new[] { SampleSite.Attr(s, "Id"), SampleSite.Attr(s, "Title"), SampleSite.ServerUrl + SampleSite.Attr(s, "Url") }).ToArray();
            });
        }

        /// <summary>The list's address when folderId is the list's id, else the folder's.</summary>
        [WebMethod]
        public string GetSharePointFolderUrl(Guid siteId, Guid webId, Guid listId, Guid folderId, string serverUrl)
        {
            return Fault.Run(() =>
            {
                var list = SampleSite.List(siteId, webId, listId);
                string path = folderId == listId ? SampleSite.Attr(list, "Url") : SampleSite.FolderPath(list, SampleSite.Folder(list, folderId));
                return serverUrl.TrimEnd('/') + path;
            });
        }

        /// <summary>Items that the CAML query picks, "@name" values taken from the input values; at most rowLimit (0: all).</summary>
        [WebMethod]
        public SharePointListItem[] GetListItemsForQuery(Guid siteId, Guid webId, Guid listId, string viewFields, string query, byte[] inputValues, int rowLimit)
        {
            return Fault.Run(() =>
            {
                var list = SampleSite.List(siteId, webId, listId);
                var inputs = inputValues == null ? new List<EngineTag>() : Serialiser.DeserializeByteArray<List<EngineTag>>(inputValues);
                var items = Caml.Query(list, list, true, query, inputs.ToDictionary(t => t.TagName, t => t.TagValue)).Where(i => i.Name == "Item");
                if (rowLimit > 0)
                    items = items.Take(rowLimit);
                return items.Select(item => new SharePointListItem
                {
                    UniqueId = new Guid(SampleSite.Attr(item, "UniqueId")),
                    Name = SampleSite.Attr(item, "FileLeafRef") != string.Empty ? SampleSite.Attr(item, "FileLeafRef") : SampleSite.Attr(item, "ID"),
                    DisplayName = SampleSite.Attr(item, "Title"),
                    Title = SampleSite.Attr(item, "Title"),
                    Url = ItemUrl(list, item)
                }).ToArray();
            });
        }

        private static string ItemUrl(XElement list, XElement item)
        {
            return SampleSite.ServerUrl + (SampleSite.Attr(item, "FileLeafRef") != string.Empty
                ? SampleSite.FolderUrl(list, item) + "/" + SampleSite.Attr(item, "FileLeafRef")
                : SampleSite.Attr(list, "Url") + "/DispForm.aspx?ID=" + SampleSite.Attr(item, "ID"));
        }

        /// <summary>
        /// The list's items (in its folders too): a first row of field names (ID, UniqueId and the
        /// visible fields), then one row of invariant values per item.
        /// </summary>
        [WebMethod]
        public string[][] GetSharePointListItems(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            return Fault.Run(() =>
            {
                var list = SampleSite.List(siteId, webId, listId);
                var names = new[] { "ID", "UniqueId" }.Concat(list.Elements("Field").Where(f => !SampleSite.Flag(f, "Hidden")).Select(f => SampleSite.Attr(f, "Name"))).Distinct().ToArray();
                return new[] { names }.Concat(list.Descendants("Item").Select(item => names.Select(n => SampleSite.Attr(item, n)).ToArray())).ToArray();
            });
        }

        /// <summary>A library file's content as Base64; the URL may be absolute or server-relative.</summary>
        [WebMethod]
        public string GetFile(Guid siteId, Guid webId, string fileUrl, int lcid)
        {
            return Fault.Run(() =>
            {
                SampleSite.Web(siteId, webId);
                return Convert.ToBase64String(File.ReadAllBytes(SampleSite.FilePath(fileUrl)));
            });
        }

        [WebMethod]
        public string GetWebUrl(Guid siteId, Guid webId)
        {
            return Fault.Run(() => SampleSite.ServerUrl + SampleSite.Attr(SampleSite.Web(siteId, webId), "Url").TrimEnd('/'));
        }

        /// <summary>The site's users, serialised as a List of User.</summary>
        [WebMethod]
        public byte[] GetUsers(Guid siteId, int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(SampleSite.Users(SampleSite.SiteById(siteId)).Select(ToUser).ToList()));
        }

        /// <summary>
        /// The user's permission on a template: the template's entry for the user when it has one,
        /// else full rights for a site administrator, else none.
        /// </summary>
        [WebMethod]
        public byte[] GetCurrentUserPermission(Guid siteId, byte[] permissions, string userName, int lcid)
        {
            return Fault.Run(() =>
            {
                var site = SampleSite.SiteById(siteId);
                var user = SampleSite.UserByLogin(site, string.IsNullOrEmpty(userName) ? SampleSite.CurrentLogin : userName) ?? CurrentUser(siteId);
                var list = permissions == null ? new List<Permissions>() : Serialiser.DeserializeByteArray<List<Permissions>>(permissions) ?? new List<Permissions>();
                var own = list.FirstOrDefault(p => p.User != null && (p.User.Id == SampleSite.Attr(user, "Id") || string.Equals(p.User.Name, SampleSite.Attr(user, "Name"), StringComparison.OrdinalIgnoreCase)));
                if (own != null)
                    return Serialiser.SerializeToByteArray(own);
                return Serialiser.SerializeToByteArray(new Permissions
                {
                    User = ToUser(user),
                    TemplatePermission = SampleSite.Flag(user, "SiteAdmin") || list.Count == 0 ? TemplatePermission.All : TemplatePermission.None
                });
            });
        }

        /// <summary>The signed-in user's claims login.</summary>
        [WebMethod]
        public string GetCurrentUserFromSharePoint(Guid siteId, int lcid)
        {
            return Fault.Run(() => "i:0#.w|" + SampleSite.Attr(CurrentUser(siteId), "Login"));
        }

        [WebMethod]
        public bool IsAssociationListAvailable(Guid siteId, Guid webId, Guid listId, int lcid)
        {
            return Fault.Run(() => SampleSite.Web(siteId, webId).Elements("List").Any(l => SampleSite.Id(l) == listId));
        }

        /// <summary>No licence is installed on this server, and none can be.</summary>
        [WebMethod]
        public bool IsLicenseValid(int lcid)
        {
            return false;
        }

        [WebMethod]
        public string GetLicenseErrors(int lcid)
        {
            return "[LicenseMissing] No licence is installed on this server.";
        }

        /// <summary>[root web id, site title].</summary>
        [WebMethod]
        public string[] GetSiteRootIdAndTitle(Guid siteId)
        {
            return Fault.Run(() =>
            {
                var site = SampleSite.SiteById(siteId);
                return new[] { SampleSite.Attr(SampleSite.RootWeb(site), "Id"), SampleSite.Attr(site, "Title") };
            });
        }

        [WebMethod]
        public string[] GetWebIdAndTitle(Guid siteId, Guid webId)
        {
            return Fault.Run(() =>
            {
                var web = SampleSite.Web(siteId, webId);
                return new[] { SampleSite.Attr(web, "Id"), SampleSite.Attr(web, "Title") };
            });
        }

        /// <summary>The web's lists: [id, title, base type, list template number].</summary>
        [WebMethod]
        public string[][] GetWebListsInfo(Guid siteId, Guid webId, string userIdentity)
        {
            return Fault.Run(() => SampleSite.Web(siteId, webId).Elements("List")
                .Select(l => new[] { SampleSite.Attr(l, "Id"), SampleSite.Attr(l, "Title"), SampleSite.Attr(l, "BaseType"), SampleSite.Attr(l, "Template") })
                .ToArray());
        }

        /// <summary>The list's top folders: [id, name].</summary>
        [WebMethod]
        public string[][] GetWebListFoldersInfo(Guid siteId, Guid webId, Guid listId)
        {
            return Fault.Run(() => Folders(SampleSite.List(siteId, webId, listId)));
        }

        [WebMethod]
        public string[][] GetWebSubWebsInfo(Guid siteId, Guid webId, string userIdentity)
        {
            return Fault.Run(() => SampleSite.Web(siteId, webId).Elements("Web").Select(w => new[] { SampleSite.Attr(w, "Id"), SampleSite.Attr(w, "Title") }).ToArray());
        }

        [WebMethod]
        public string[][] GetWebListFolderSubfoldersInfo(Guid siteId, Guid webId, Guid listId, Guid folderId)
        {
            return Fault.Run(() => Folders(SampleSite.Folder(SampleSite.List(siteId, webId, listId), folderId)));
        }

        private static string[][] Folders(XElement parent)
        {
            return parent.Elements("Folder").Select(f => new[] { SampleSite.Attr(f, "Id"), SampleSite.Attr(f, "Name") }).ToArray();
        }

        internal static XElement CurrentUser(Guid siteId)
        {
            var site = SampleSite.SiteById(siteId);
            var user = SampleSite.UserByLogin(site, SampleSite.CurrentLogin);
            if (user == null)
                throw new UnauthorizedAccessException("401 Unauthorized: " + SampleSite.CurrentLogin + " is not a user of " + SampleSite.Attr(site, "Title") + ".");
            return user;
        }

        internal static User ToUser(XElement user)
        {
            return new User { Id = SampleSite.Attr(user, "Id"), Name = SampleSite.Attr(user, "Name") };
        }
    }
}
