// Stand-in for the product's server: the Breeze knowledge-source search service, answering from the sample farm's Breeze documents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;

namespace Lormevik.Server
{
    [WebService(Namespace = "http://lormevik.com/Breeze/KnowledgeSource/")]
    public class BreezeService : WebService
    {
        private static XElement Breeze
        {
            get { return SampleSite.Farm.Element("Breeze"); }
        }

        /// <summary>Documents of the organisations whose URL is among the selected webs (all when none are given).</summary>
        private static IEnumerable<XElement> Documents(string[] selectedWebs)
        {
            return Breeze.Elements("Organisation")
                .Where(o => selectedWebs == null || selectedWebs.Length == 0 || selectedWebs.Any(w => Matches(w, SampleSite.Attr(o, "SiteUrl"))))
                .SelectMany(o => o.Elements("Document"));
        }

        private static bool Matches(string web, string siteUrl)
        {
            Uri uri;
            string path = Uri.TryCreate(web, UriKind.Absolute, out uri) ? uri.AbsolutePath : web;
            return string.Equals(path.TrimEnd('/'), siteUrl.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        [WebMethod]
        public OrganisationItem[] GetOrganisationUrls(string serverUrl)
        {
            return Fault.Run(() => Breeze.Elements("Organisation")
                .Select(o => new OrganisationItem { SiteName = SampleSite.Attr(o, "SiteName"), SiteUrl = serverUrl.TrimEnd('/') + SampleSite.Attr(o, "SiteUrl") })
                .ToArray());
        }

        [WebMethod]
        public SearchInformation GetFilterMenuStructure(string[] selectedWebs)
        {
            return Fault.Run(() =>
            {
                var documents = Documents(selectedWebs).ToList();
                return new SearchInformation
                {
                    ContentTypes = documents.Select(d => SampleSite.Attr(d, "ContentType")).Distinct().OrderBy(n => n).Select(n => new ContentTypeItem { Name = n }).ToArray(),
                    MetaDataItems = Breeze.Elements("Metadata").Select(m => SampleSite.Attr(m, "Name")).Select(name => new MetaDataItem
                    {
                        Name = name,
                        Values = documents.Select(d => SampleSite.Attr(d, name)).Where(v => v != string.Empty).Distinct().OrderBy(v => v)
                            .Select(v => new MetaDataValue { MetaItemDisplayText = v }).ToArray()
                    }).ToArray(),
                    States = documents.Select(d => SampleSite.Attr(d, "State")).Distinct().OrderBy(s => s).ToArray()
                };
            });
        }

        /// <summary>Searches are answered by this same service.</summary>
        [WebMethod]
        public string GetKsSearchUrl()
        {
            return Fault.Run(() => Context.Request.Url.GetLeftPart(UriPartial.Path));
        }

        [WebMethod]
        public SearchResult PerformSearch(SearchParameter searchParameter)
        {
            return Fault.Run(() =>
            {
                var p = searchParameter;
                var found = Breeze.Elements("Organisation").SelectMany(o => o.Elements("Document").Select(d => new { Organisation = o, Document = d }))
                    .Where(x => p.SelectedWebs == null || p.SelectedWebs.Length == 0 || p.SelectedWebs.Any(w => Matches(w, SampleSite.Attr(x.Organisation, "SiteUrl"))))
                    .Where(x => string.IsNullOrEmpty(p.AdvancedSearchText) || Relevance(x.Document, p.AdvancedSearchText) > 0)
                    .Where(x => Selected(p.SelectedContentTypes, SampleSite.Attr(x.Document, "ContentType")))
                    .Where(x => FileTypeSelected(p.SelectedFileTypes, SampleSite.Attr(x.Document, "File")))
                    .Where(x => Selected(p.SelectedStates, SampleSite.Attr(x.Document, "State")))
                    .Where(x => MetadataSelected(p.SelectedMetadataLists, x.Document));

                // "Relevance" puts the documents whose text holds most of the search words first.
                var sorted = p.SortField == "Relevance"
                    ? found.OrderByDescending(x => Relevance(x.Document, p.AdvancedSearchText)).ThenBy(x => SampleSite.Attr(x.Document, "Title"))
                    : p.OrderBy == "DESC" ? found.OrderByDescending(x => SampleSite.Attr(x.Document, "Title")) : found.OrderBy(x => SampleSite.Attr(x.Document, "Title"));
                var all = sorted.ToList();
                int perPage = p.ResultsPerPage > 0 ? p.ResultsPerPage : Math.Max(all.Count, 1);
                string server = Context.Request.Url.GetLeftPart(UriPartial.Authority);
                return new SearchResult
                {
                    TotalResults = all.Count,
                    TotalPages = (all.Count + perPage - 1) / perPage,
                    SearchResultItemList = all.Skip(Math.Max(p.StartAtRow - 1, 0)).Take(perPage).Select(x => new SearchResultItem
                    {
                        Title = SampleSite.Attr(x.Document, "Title"),
                        DocumentDownloadUrl = server + SampleSite.Attr(x.Organisation, "SiteUrl") + "/" + Uri.EscapeDataString(SampleSite.Attr(x.Document, "File"))
                    }).ToArray()
                };
            });
        }

        private static int Relevance(XElement document, string text)
        {
            string all = string.Join(" ", document.Attributes().Select(a => a.Value));
            return (text ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Count(word => all.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static bool Selected(string[] selection, string value)
        {
            return selection == null || selection.Length == 0 || selection.Contains(value, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>File types are patterns such as "*.doc; *.docx".</summary>
        private static bool FileTypeSelected(string[] patterns, string file)
        {
            return patterns == null || patterns.Length == 0 || patterns.SelectMany(p => p.Split(';'))
                .Any(p => file.EndsWith(p.Trim().TrimStart('*'), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Entries are "Name|Value"; a document must match one value of every named field.</summary>
        private static bool MetadataSelected(string[] selection, XElement document)
        {
            if (selection == null)
                return true;
            return selection.Select(s => s.Split(new[] { '|' }, 2)).Where(s => s.Length == 2).GroupBy(s => s[0])
                .All(g => g.Any(s => string.Equals(SampleSite.Attr(document, g.Key), s[1], StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class OrganisationItem
    {
        public string SiteName { get; set; }
        public string SiteUrl { get; set; }
    }

    public class SearchInformation
    {
        public ContentTypeItem[] ContentTypes { get; set; }
        public MetaDataItem[] MetaDataItems { get; set; }
        public string[] States { get; set; }
    }

    public class ContentTypeItem
    {
        public string Name { get; set; }
    }

    public class MetaDataItem
    {
        public string Name { get; set; }
        public MetaDataValue[] Values { get; set; }
    }

    public class MetaDataValue
    {
        public string MetaItemDisplayText { get; set; }
    }

    public class SearchParameter
    {
        public string AdvancedSearchText { get; set; }
        public string OrderBy { get; set; }
        public string SortField { get; set; }
        public int ResultsPerPage { get; set; }
        public int StartAtRow { get; set; }
        public string[] SelectedWebs { get; set; }
        public string[] SelectedContentTypes { get; set; }
        public string[] SelectedFileTypes { get; set; }
        public string[] SelectedStates { get; set; }
        public string[] SelectedMetadataLists { get; set; }
    }

    public class SearchResult
    {
        public SearchResultItem[] SearchResultItemList { get; set; }
        public int TotalPages { get; set; }
        public int TotalResults { get; set; }
    }

    public class SearchResultItem
    {
        public string Title { get; set; }
        public string DocumentDownloadUrl { get; set; }
    }
}
