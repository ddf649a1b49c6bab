// Stand-in for the product's server: the template libraries of the sample farm and the properties it keeps for each template.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lormevik.Generation.Common;
using Lormevik.Generation.Common.Constants;
using Lormevik.SystemFramework.Exceptions;
using static Lormevik.Generation.Common.Enumerations;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
namespace Lormevik.Server.SlideGen
#else
using Lormevik.DocGen.Contracts;
namespace Lormevik.Server.DocGen
#endif
{
    /// <summary>
    /// A template is a library item whose Product is this product; its AssociatedList is the list
    /// whose items it merges, its Permission children the users' rights on it.
    /// </summary>
    internal static class Library
    {
        public static IEnumerable<XElement> Templates(XElement web, bool includeSubWebs, bool publishedOnly)
        {
            return (includeSubWebs ? web.DescendantsAndSelf("Web") : new[] { web })
                .SelectMany(w => w.Elements("List")).Where(l => SampleSite.Attr(l, "BaseType") == "DocumentLibrary")
                .SelectMany(l => l.Descendants("Item"))
                .Where(i => SampleSite.Attr(i, "Product") == Product.Name && !(publishedOnly && SampleSite.Attr(i, "Published") == "false"));
        }

        public static XElement Template(XElement list, Guid uniqueId)
        {
            var item = list.Descendants("Item").FirstOrDefault(i => SampleSite.Attr(i, "UniqueId") == uniqueId.ToString());
            if (item == null || SampleSite.Attr(item, "Product") != Product.Name)
                throw new LormevikBusinessException("The template " + uniqueId + " is not in the library " + SampleSite.Attr(list, "Title") + ".");
            return item;
        }

        /// <summary>The template's properties, without its content.</summary>
        public static TemplateBase Properties(XElement item)
        {
            var list = item.Ancestors("List").First();
            var web = item.Ancestors("Web").First();
            var site = item.Ancestors("Site").First();
            var associated = SampleSite.Attr(item, "AssociatedList") == string.Empty ? list : SampleSite.List(new Guid(SampleSite.Attr(item, "AssociatedList")));
            var template = new TemplateBase(SampleSite.Attr(item, "FileLeafRef"), SampleSite.Id(site), SampleSite.Id(web), SampleSite.Id(associated))
            {
                UniqueID = new Guid(SampleSite.Attr(item, "UniqueId")),
                ParentListID = SampleSite.Id(list),
                ListName = SampleSite.Attr(associated, "Title"),
                Description = SampleSite.Attr(item, "Description"),
                StartupType = StartupType.None,
                ManualMergeEnabled = true,
                PermissionsEnabled = item.Elements("Permission").Any(),
                Permissions = item.Elements("Permission").Select(p => new Permissions
                {
                    User = SharePoint.ToUser(SampleSite.UserByLogin(site, SampleSite.Attr(p, "User"))),
                    TemplatePermission = (TemplatePermission)Enum.Parse(typeof(TemplatePermission), SampleSite.Attr(p, "Level"))
                }).ToList(),
                DataSourcesDefinition = new TemplateDataSourcesDefinition(),
                PropertiesDefinition = new TemplatePropertiesDefinition(SampleSite.Attr(item, "Title"), false),
                ContentDefinition = new TemplateContentDefinition(),
                ConditionDefinition = new TemplateConditionDefinition(),
            };
            if (associated != list)
                template.Association = new SPAssociation { Type = AssociationType.SharePointList, ListId = SampleSite.Id(associated), Name = SampleSite.Attr(associated, "Title") };
            template.DataSourcesDefinition.DataSources.Add(InputDataSource(associated));
            return template;
        }

        /// <summary>
        /// The "Input" data source: the list item that a merge runs for, one tag per visible field,
        /// named after the data source as the SharePoint data source builder names its tags.
        /// </summary>
        public static DataSourceBase InputDataSource(XElement list)
        {
            var web = list.Ancestors("Web").First();
            var site = list.Ancestors("Site").First();
            var fields = list.Elements("Field").Where(f => !SampleSite.Flag(f, "Hidden")).ToList();
            string name = DataSourceCategory.Input;
            return new DataSourceBase
            {
                Name = name,
                Category = DataSourceCategory.Input,
                UniqueId = SampleSite.Id(list),
                Tags = fields.Select(f => new Tag
                {
                    Name = name + "SPS." + SampleSite.Attr(f, "Name"),
                    FriendlyName = SampleSite.Attr(f, "DisplayName"),
                    Type = Tools.GetXMLDataType(SampleSite.Attr(f, "Type")),
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag = (SampleSite.Attr(list, "TemplateName") == "PictureLibrary" && SampleSite.Attr(f, "Type") == "File").ToString(),
                }).ToList(),
                DataProvider = new SharePointDataProviderBase
                {
                    Type = SharePointSourceType.SharePoint,
                    SiteID = SampleSite.Attr(site, "Id"),
                    WebID = SampleSite.Attr(web, "Id"),
                    ListID = SampleSite.Attr(list, "Id"),
                    FolderID = string.Empty,
                    FullPath = SampleSite.Attr(SampleSite.RootWeb(site), "Title") + "\\" + SampleSite.Attr(list, "Title"),
                    FullUrl = SampleSite.ServerUrl + SampleSite.Attr(list, "Url"),
                    ViewFolderItems = true,
                    ViewFields = fields.Select(f => new SharePointDataProviderBase.FieldRef { Name = SampleSite.Attr(f, "Name") }).ToList(),
                    Query = "<Where><Eq><FieldRef Name=\"ID\" /><Value Type=\"Counter\">@ID</Value></Eq></Where>",
                },
            };
        }
    }
}
