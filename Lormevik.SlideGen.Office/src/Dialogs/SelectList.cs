/*
 * Shows a SharePoint tree and reports the list the user picks. LoadSiteLists asks the SharePoint
 * service for the user identity, sets the tree's display flags and filters, and only then calls
 * Initialize with the site, web, server URL and that identity. Okay accepts only a selected node
 * tagged List or ExternalList and copies its text, its name and the tree's selected web id into
 * the public properties.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lormevik.SlideGen.Dialogs;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Office.WSSharePoint;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class SelectList : DialogParent
    {
        public string SelectedListTitle { get; set; }
        public string SelectedWebId { get; set; }
        public string SelectedListId { get; set; }

        public SelectList()
        {
            InitializeComponent();
        }

        public void LoadSiteLists(TemplateMetadata templateMetadata, bool filterByWeb, string listTypeFilter, bool showFolders, bool showSubWebs, bool showOnlyWebs)
        {
            Lormevik.SlideGen.Office.WSSharePoint.SharePoint svc = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
            // The value returned here is passed to Initialize as its last argument, currentWebUrl.
            string currentWebUrl = svc.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);

            SharePointTreeView.ShowFolders = showFolders;
            SharePointTreeView.ShowSubWebs = showSubWebs;
            SharePointTreeView.ShowOnlyWebs = showOnlyWebs;

            // Without filterByWeb, WebFilter keeps whatever value it already had.
            if (filterByWeb)
            {
                SharePointTreeView.WebFilter = templateMetadata.WebId;
            }

            // A null or empty filter leaves ListTypeFilter as it was, which the designer sets to
            // an empty string.
            if (!string.IsNullOrEmpty(listTypeFilter))
            {
                SharePointTreeView.ListTypeFilter = listTypeFilter;
            }

            SharePointTreeView.Initialize(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ServerUrl, currentWebUrl);
        }

        public override bool Okay()
        {
            if (SharePointTreeView.SelectedNode != null)
            {
                // Tags are compared as strings; a selected node with any other tag fails and
                // leaves the three properties unchanged.
                if (SharePointTreeView.SelectedNode.Tag.ToString() == "List" || SharePointTreeView.SelectedNode.Tag.ToString() == "ExternalList")
                {
                    SelectedListTitle = SharePointTreeView.SelectedNode.Text;
                    // The node's Name becomes the list id and its Text the title.
                    SelectedListId = SharePointTreeView.SelectedNode.Name;
                    SelectedWebId = SharePointTreeView.SelectedWebId;

                    return true;
                }
            }

            // No selection also returns false, and no message is shown here.
            return false;
        }
    }
}
