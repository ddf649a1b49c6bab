// Stand-in for the product's server: reads the sample farm (data/site.xml) and the files of its libraries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.Server
{
    /// <summary>
    /// The sample farm: sites hold users and webs, webs hold lists and sub-webs, lists hold fields,
    /// folders and items; a library item's file lies under the site root at its list's URL.
    /// </summary>
    internal static class SampleSite
    {
        public static string DataFolder
        {
            get { return Environment.GetEnvironmentVariable("LORMEVIK_SERVER_DATA"); }
        }

        public static string Root
        {
            get { return HostingEnvironment.ApplicationPhysicalPath ?? Environment.GetEnvironmentVariable("LORMEVIK_SERVER_ROOT"); }
        }

        public static XElement Farm
        {
            get { return XDocument.Load(Path.Combine(DataFolder, "site.xml")).Root; }
        }

        /// <summary>The address that the caller reached this server at, without a trailing slash.</summary>
        public static string ServerUrl
        {
            get
            {
                var context = HttpContext.Current;
                return context != null ? context.Request.Url.GetLeftPart(UriPartial.Authority) : Environment.GetEnvironmentVariable("LORMEVIK_SERVER_URL");
            }
        }

        public static string Attr(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        public static bool Flag(XElement element, string name)
        {
            return Attr(element, name) == "true";
        }

        public static Guid Id(XElement element)
        {
            return new Guid(Attr(element, "Id"));
        }

        private static XElement Find(IEnumerable<XElement> elements, Guid id, string what)
        {
            var found = elements.FirstOrDefault(e => Id(e) == id);
            if (found == null)
                throw new LormevikBusinessException(string.Format(CultureInfo.InvariantCulture, "The {0} {1} does not exist on this server.", what, id));
            return found;
        }

        public static XElement SiteById(Guid siteId)
        {
            return Find(Farm.Elements("Site"), siteId, "site");
        }

        public static XElement Web(Guid siteId, Guid webId)
        {
            return Find(SiteById(siteId).Descendants("Web"), webId, "web");
        }

        public static XElement RootWeb(XElement site)
        {
            return site.Element("Web");
        }

        public static XElement List(Guid siteId, Guid webId, Guid listId)
        {
            return Find(Web(siteId, webId).Elements("List"), listId, "list");
        }

        /// <summary>Finds a list by its id alone, in whatever site and web it is.</summary>
        public static XElement List(Guid listId)
        {
            return Find(Farm.Descendants("List"), listId, "list");
        }

        public static XElement Folder(XElement list, Guid folderId)
        {
            return Find(list.Descendants("Folder"), folderId, "folder");
        }

        public static XElement Field(XElement list, string name)
        {
            return list.Elements("Field").FirstOrDefault(f => Attr(f, "Name") == name);
        }

        /// <summary>The items of a list or folder; with recursive, those of its folders too.</summary>
        public static IEnumerable<XElement> Items(XElement listOrFolder, bool recursive)
        {
            return recursive ? listOrFolder.Descendants("Item") : listOrFolder.Elements("Item");
        }

        /// <summary>A field's value on an item, typed after the field's SharePoint type; null when the item has none.</summary>
        public static object Value(XElement list, XElement item, string fieldName)
        {
            if (fieldName == "FSObjType")
                return item.Name == "Folder" ? 1 : 0;
            if (fieldName == "UniqueId")
                return new Guid(Attr(item, "UniqueId"));
            var attribute = item.Attribute(fieldName);
            if (attribute == null)
                return null;
            var field = Field(list, fieldName);
            return ToType(attribute.Value, field == null ? "Text" : Attr(field, "Type"));
        }

        public static object ToType(string value, string sharePointType)
        {
            var type = Type.GetType(Tools.GetXMLDataType(sharePointType)) ?? typeof(string);
            if (type == typeof(Guid))
                return new Guid(value);
            if (type == typeof(System.Data.DataTable))
                return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The server-relative URL of the list or folder that holds the item.</summary>
        public static string FolderUrl(XElement list, XElement item)
        {
            return item.Parent.Name == "Folder" ? FolderPath(list, item.Parent) : Attr(list, "Url");
        }

        public static string FolderPath(XElement list, XElement folder)
        {
            var names = folder.AncestorsAndSelf("Folder").Reverse().Select(f => Attr(f, "Name"));
            return Attr(list, "Url") + "/" + string.Join("/", names);
        }

        public static IEnumerable<XElement> Users(XElement site)
        {
            return site.Elements("User");
        }

        public static XElement UserByLogin(XElement site, string login)
        {
            return Users(site).FirstOrDefault(u => string.Equals(Attr(u, "Login"), Tools.GetSafeLoginName(login), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The farm's user with this login (with or without its domain) and password, or null.</summary>
        public static XElement SignIn(string login, string password)
        {
            return Farm.Descendants("User").FirstOrDefault(u => Attr(u, "Password") == password &&
                (string.Equals(Attr(u, "Login"), login, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(Attr(u, "Login").Split('\\').Last(), login, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The signed-in user: the one named by a sign-in cookie (forms, SiteMinder or claims), else
        /// the farm's DefaultUser, whom Windows authentication signs in.
        /// </summary>
        public static string CurrentLogin
        {
            get
            {
                var context = HttpContext.Current;
                if (context != null)
                {
                    foreach (var name in new[] { SignInCookie.Forms, SignInCookie.SiteMinder, SignInCookie.Claims })
                    {
                        var cookie = context.Request.Cookies[name];
                        var login = cookie == null ? null : SignInCookie.Login(cookie.Value);
                        if (!string.IsNullOrEmpty(login))
                            return login;
                    }
                }
                return Attr(Farm, "DefaultUser");
            }
        }

        /// <summary>The physical file behind a server-relative or absolute URL of a library file.</summary>
        public static string FilePath(string url)
        {
            Uri absolute;
            string path = Uri.TryCreate(url, UriKind.Absolute, out absolute) ? Uri.UnescapeDataString(absolute.AbsolutePath) : url;
            string file = Path.GetFullPath(Path.Combine(Root, path.TrimStart('/')));
            if (!file.StartsWith(Path.GetFullPath(Root), StringComparison.Ordinal) || !File.Exists(file))
                throw new LormevikBusinessException("The file " + url + " does not exist on this server.");
            return file;
        }
    }

    /// <summary>The sign-in cookies that the stand-in's sign-in pages and service hand out.</summary>
    internal static class SignInCookie
    {
        public const string Forms = ".ASPXAUTH";
        public const string SiteMinder = "SMSESSION";
        public const string Claims = "FedAuth";

        public static string Value(string login)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(login));
        }

        public static string Login(string value)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(value));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
