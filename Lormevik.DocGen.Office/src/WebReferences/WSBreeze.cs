using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.WSBreeze
#else
namespace Lormevik.DocGen.Office.WSBreeze
#endif
{
    /// <summary>
    /// Client proxy for the knowledge-source search web service (BreezeService.asmx). Searches go
    /// to the address that GetKsSearchUrl returns; the caller swaps Url for that call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "BreezeServiceSoap", Namespace = "http://lormevik.com/Breeze/KnowledgeSource/")]
    public partial class BreezeService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/Breeze/KnowledgeSource/GetOrganisationUrls", RequestNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", ResponseNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public OrganisationItem[] GetOrganisationUrls(string serverUrl)
        {
            object[] results = this.Invoke("GetOrganisationUrls", new object[] { serverUrl });
            return (OrganisationItem[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/Breeze/KnowledgeSource/GetFilterMenuStructure", RequestNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", ResponseNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SearchInformation GetFilterMenuStructure(string[] selectedWebs)
        {
            object[] results = this.Invoke("GetFilterMenuStructure", new object[] { selectedWebs });
            return (SearchInformation)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/Breeze/KnowledgeSource/GetKsSearchUrl", RequestNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", ResponseNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetKsSearchUrl()
        {
            object[] results = this.Invoke("GetKsSearchUrl", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/Breeze/KnowledgeSource/PerformSearch", RequestNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", ResponseNamespace = "http://lormevik.com/Breeze/KnowledgeSource/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SearchResult PerformSearch(SearchParameter searchParameter)
        {
            object[] results = this.Invoke("PerformSearch", new object[] { searchParameter });
            return (SearchResult)results[0];
        }
    }

    public partial class OrganisationItem
    {
        public string SiteName { get; set; }
        public string SiteUrl { get; set; }
    }

    public partial class SearchInformation
    {
        public ContentTypeItem[] ContentTypes { get; set; }
        public MetaDataItem[] MetaDataItems { get; set; }
        public string[] States { get; set; }
    }

    public partial class ContentTypeItem
    {
        public string Name { get; set; }
    }

    public partial class MetaDataItem
    {
        public string Name { get; set; }
        public MetaDataValue[] Values { get; set; }
    }

    public partial class MetaDataValue
    {
        public string MetaItemDisplayText { get; set; }
    }

    public partial class SearchParameter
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

    public partial class SearchResult
    {
        public SearchResultItem[] SearchResultItemList { get; set; }
        public int TotalPages { get; set; }
        public int TotalResults { get; set; }
    }

    public partial class SearchResultItem
    {
        public string Title { get; set; }
        public string DocumentDownloadUrl { get; set; }
    }
}
