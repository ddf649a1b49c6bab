/*
 * Builds a search panel where the user picks knowledge-source search criteria: free text, a
 * checkbox tree of organisations, and a filter tree of content types, metadata values and states.
 * InitializePanel must run first. It stores the template metadata, gets the service for its server
 * URL and loads the organisations, all checked. It then builds the filter tree from the service
 * for those organisations and re-applies any saved filters. Checking or unchecking an organisation
 * rebuilds the filter tree. GetSearchFilters turns the current checks into a BreezeSearchFilters
 * object, and Search turns that into a SearchParameter for the service. Errors are shown to the
 * user in dialogs instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.WSBreeze;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.UserControls
{
    public partial class BreezeSearch : UserControl
    {
        #region Variables

        /// <summary>
        /// Set by InitializePanel; its ServerUrl picks the service and is passed again when
        /// organisation URLs are fetched.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Null until InitializePanel runs, so Search and both tree loaders depend on that call
        /// having happened first.
        /// </summary>
        private BreezeService _breezeService;

        #endregion

        /// <summary>
        /// Only creates the designer controls; the trees stay empty until InitializePanel is
        /// called.
        /// </summary>
        public BreezeSearch()
        {
            this.InitializeComponent();
        }

        #region Public methods

        /// <summary>
        /// Sets initial values
        /// </summary>
        /// <param name="templateMetadata">Template meta data</param>
        /// <param name="searchFilters">Existing search filters</param>
        public void InitializePanel(TemplateMetadata templateMetadata, BreezeSearchFilters searchFilters)
        {
            // Every failure is caught and shown, so a failed service call can leave the fields set
            // but the trees empty or half filled.
            try
            {
                _templateMetadata = templateMetadata;
                _breezeService = ServiceManager.GetBreezeService(_templateMetadata.ServerUrl);

                // Organisations must be loaded before saved filters are applied, because
                // PopulateSearchFilters looks up nodes that this call creates.
                LoadGuidedSearchOrganisations();

                // With no saved filters, the panel keeps the defaults: every organisation checked
                // and no filter value checked.
                if (searchFilters != null)
                {
                    PopulateSearchFilters(searchFilters);
                }
                
            }
            catch (System.Web.Services.Protocols.SoapException soapError)
            {
                CommonFunctions.ShowSoapError(soapError);
            }
            catch (LormevikBusinessException bEx)
            {
                // The resource message is joined to the exception text with a line break, and the
                // first argument names the exception kind.
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Business",
                    CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                // Any exception not matched by the more specific catches above is reported with
                // the system message.
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Gets search result from breeze
        /// </summary>
        /// <returns>Search results.</returns>
        public SearchResult Search(string sortField, string orderBy, int resultsPerPage, int startAtRow)
        {
            try
            {
                // Wait cursor for the length of the call; the finally block below resets it
                // whether the search succeeds or fails.
                Cursor.Current = Cursors.WaitCursor;

                // Throws LormevikValidationException when nothing is selected, which the catch
                // below shows, and Search then returns null.
                BreezeSearchFilters searchFilters = GetSearchFilters();

                SearchParameter searchParameters = new SearchParameter();
                searchParameters.OrderBy = orderBy;
                // Only "Title" is renamed to "KnowledgeSourceTitle"; any other sort field is
                // passed through unchanged.
                searchParameters.SortField = (sortField == "Title") ? "KnowledgeSourceTitle" : sortField;
                searchParameters.ResultsPerPage = resultsPerPage;
                searchParameters.StartAtRow = startAtRow;

                List<string> selectedMetaDataFields = new List<string>();
                // Flattens each metadata field into one entry per value, so a field "Region" with
                // values "North" and "South" gives "Region|North" and "Region|South".
                foreach (BreezeField field in searchFilters.Filters.Field)
                {
                    foreach (string value in field.Value)
                    {
                        selectedMetaDataFields.Add(field.Name + "|" + value);
                    }
                }

                searchParameters.AdvancedSearchText = searchFilters.FreeSearchText;
                searchParameters.SelectedWebs = searchFilters.SelectedWebs.ToArray();
                searchParameters.SelectedContentTypes = searchFilters.SelectedContentTypes.ToArray();
                searchParameters.SelectedFileTypes = searchFilters.SelectedFileTypes.ToArray();
                searchParameters.SelectedStates = searchFilters.SelectedStates.ToArray();
                searchParameters.SelectedMetadataLists = selectedMetaDataFields.ToArray();

                // The service URL is switched to the search endpoint for this one call and put
                // back in the finally block, so later calls such as GetFilterMenuStructure still
                // use the original URL even if PerformSearch throws.
                string savedUrl = _breezeService.Url;
                SearchResult result;
                try
                {
                    _breezeService.Url = _breezeService.GetKsSearchUrl();
                    result = _breezeService.PerformSearch(searchParameters);
                }
                finally
                {
                    _breezeService.Url = savedUrl;
                }

                return result;
            }
            catch (System.Web.Services.Protocols.SoapException soapError)
            {
                CommonFunctions.ShowSoapError(soapError);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Business",
                    CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Reached only after an exception was caught and shown, so callers must handle a null
            // result.
            return null;
        }

        /// <summary>
        /// Gets the search filters selected by user
        /// </summary>
        /// <returns>The search filters selected by user.</returns>
        public BreezeSearchFilters GetSearchFilters()
        {
            BreezeSearchFilters searchFilters = new BreezeSearchFilters();

            // An empty text box leaves FreeSearchText unset instead of storing an empty string.
            if (!string.IsNullOrEmpty(FreeTextBox.Text))
            {
                searchFilters.FreeSearchText = FreeTextBox.Text;
            }

            foreach (Node item in OrganisationsTree.Nodes)
            {
                if (item.Checked)
                {
                    BreezeOrganisation organisation = new BreezeOrganisation();
                    // The Tag holds the site URL set in LoadGuidedSearchOrganisations.
                    organisation.Url = item.Tag.ToString();
                    searchFilters.Organisations.Organisation.Add(organisation);
                }
            }

            List<BreezeField> fields = new List<BreezeField>();
            // Only the top-level roots and their direct children are read; roots themselves carry
            // no checkbox, so the children are what the user can select.
            foreach (Node item in SearchFilterTree.Nodes)
            {
                BreezeField field = new BreezeField();
                field.Name = item.Text;

                // Loop through child nodes and check if checked
                foreach (Node child in item.Nodes)
                {
                    if (child.Checked)
                    {
                        // The root's text picks the bucket, so these strings must match the root
                        // names used in LoadGuidedSearchTree. For the "Content Types" and "State"
                        // roots, the BreezeField built here gets no values and is dropped by the
                        // count check below.
                        if (item.Text == "Content Types")
                        {
                            BreezeContentType ct = new BreezeContentType();
                            ct.Name = child.Text;
                            searchFilters.ContentTypes.ContentType.Add(ct);
                        }
                        else if (item.Text == "State")
                        {
                            BreezeState state = new BreezeState();
                            state.Value = child.Text;
                            searchFilters.States.State.Add(state);
                        }
                        else
                        {
                            field.Value.Add(child.Text);
                        }
                    }
                }

                // Metadata fields with no checked value are left out, so the service never
                // receives a field without values.
                if (field.Value.Count > 0)
                {
                    fields.Add(field);
                }
            }

            searchFilters.Filters.Field = fields;

            // For example, if every organisation is unchecked and the text box is empty, the
            // filter tree has been cleared and nothing is selected, so this throws.
            ValidateSelection(searchFilters);

            return searchFilters;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retrieves and loads guided search organisations
        /// </summary>
        private void LoadGuidedSearchOrganisations()
        {
            // Clearing first means calling InitializePanel again does not duplicate organisation
            // nodes.
            OrganisationsTree.Nodes.Clear();

            // The query only copies the returned items into a list.
            List<OrganisationItem> organisations = (from orgItem in _breezeService.GetOrganisationUrls(_templateMetadata.ServerUrl)
                                                    select orgItem).ToList();

            foreach (OrganisationItem org in organisations)
            {
                // Every organisation starts checked, so the first filter tree covers all of them.
                Node orgNode = new Node { Text = org.SiteName, Tag = org.SiteUrl, CheckBoxVisible = true, Checked = true };
                OrganisationsTree.Nodes.Add(orgNode);
            }

            // Runs after the organisation nodes exist, because the filter tree is built only for
            // checked organisations.
            this.LoadGuidedSearchTree();
        }

        /// <summary>
        /// Populate search filters with previous selection
        /// </summary>
        /// <param name="searchFilters">The search filters selected for current document.</param>
        private void PopulateSearchFilters(BreezeSearchFilters searchFilters)
        {
            // An empty saved text leaves the text box as it is.
            if (!string.IsNullOrEmpty(searchFilters.FreeSearchText))
            {
                this.FreeTextBox.Text = searchFilters.FreeSearchText;
            }

            // update organisations
            foreach (Node orgNode in this.OrganisationsTree.Nodes)
            {
                // Nodes without a Tag are skipped. Each other node ends up checked exactly when
                // its URL is in the saved list, so organisations missing from the saved filters
                // are unchecked.
                if (orgNode.Tag != null)
                {
                    var organisation = searchFilters.Organisations.Organisation.FirstOrDefault(org => org.Url == orgNode.Tag.ToString());
                    orgNode.Checked = organisation != null;
                }
            }

            // update content types
            foreach (BreezeContentType breezeContentType in searchFilters.ContentTypes.ContentType)
            {
                // Names are matched on node text; a saved content type that the tree no longer
                // offers is skipped without a message.
                Node contentTypeRootNode = this.FindNodeByText(SearchFilterTree.Nodes, "Content Types");
                Node childNode = this.FindNodeByText(contentTypeRootNode.Nodes, breezeContentType.Name);

                if (childNode != null)
                {
                    childNode.Checked = true;
                    // The root is expanded so the restored selection is visible.
                    contentTypeRootNode.Expanded = true;
                }
            }

            // update meta data item values
            foreach (BreezeField breezeField in searchFilters.Filters.Field)
            {
                // Saved metadata fields whose root is no longer in the tree are ignored, and so
                // are values that no longer match a child.
                Node rootNode = this.FindNodeByText(SearchFilterTree.Nodes, breezeField.Name);
                if (rootNode != null)
                {
                    foreach (string metaValue in breezeField.Value)
                    {
                        Node metaValueNode = this.FindNodeByText(rootNode.Nodes, metaValue);
                        if (metaValueNode != null)
                        {
                            metaValueNode.Checked = true;
                            rootNode.Expanded = true;
                        }
                    }
                }
            }

            // update states
            foreach (BreezeState breezeState in searchFilters.States.State)
            {
                // Saved states are matched against the children of the "State" root in the same
                // way as content types.
                Node rootNode = this.FindNodeByText(SearchFilterTree.Nodes, "State");
                Node stateNode = this.FindNodeByText(rootNode.Nodes, breezeState.Value);

                if (stateNode != null)
                {
                    stateNode.Checked = true;
                    rootNode.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Gets selected list of web paths
        /// </summary>
        /// <returns>The selected web paths.</returns>
        private List<string> GetSelectedWebs()
        {
            // Returns the Tag URLs of the checked organisations, in tree order; the list is empty
            // when none is checked.
            List<string> selectedWebs = new List<string>();

            foreach (Node item in OrganisationsTree.Nodes)
            {
                if (item.Checked)
                {
                    selectedWebs.Add(item.Tag.ToString());
                }
            }

            return selectedWebs;
        }

        /// <summary>
        /// Loads Guided Search Tree with result from breeze FiltersMenu
        /// </summary>
        private void LoadGuidedSearchTree()
        {
            // Clearing first means every rebuild discards all checks made in the filter tree.
            SearchFilterTree.Nodes.Clear();

            // get organisation web paths
            List<string> selectedWebs = this.GetSelectedWebs();

            // With no organisation checked, the service is not called and the filter tree stays
            // empty.
            if (selectedWebs.Count() > 0)
            {
                // One service call returns the content types, metadata items and states available
                // for the selected webs.
                SearchInformation searchInfo = _breezeService.GetFilterMenuStructure(selectedWebs.ToArray());

                #region Content Types

                // Root nodes get no checkbox; only their children are checkable, which matches
                // GetSearchFilters reading only children.
                Node rootContentTypesNode = new Node { Text = "Content Types", ExpandVisibility = eNodeExpandVisibility.Visible };
                this.SearchFilterTree.Nodes.Add(rootContentTypesNode);
                foreach (ContentTypeItem item in searchInfo.ContentTypes)
                {
                    var child = new Node { Text = item.Name, CheckBoxVisible = true };
                    rootContentTypesNode.Nodes.Add(child);
                }

                #endregion

                #region Meta Data Items
                foreach (MetaDataItem item in searchInfo.MetaDataItems)
                {
                    Node root = new Node { Text = item.Name, ExpandVisibility = eNodeExpandVisibility.Visible };
                    this.SearchFilterTree.Nodes.Add(root);
                    foreach (MetaDataValue meta in item.Values)
                    {
                        // The display text shown here is the value later sent as "Name|Value" in
                        // the search.
                        Node childNode = new Node { Text = meta.MetaItemDisplayText, CheckBoxVisible = true };
                        root.Nodes.Add(childNode);
                    }
                }
                #endregion

                #region State

                // The "State" root is added last, after the content type and metadata roots.
                Node rootStateNode = new Node { Text = "State", ExpandVisibility = eNodeExpandVisibility.Visible };
                this.SearchFilterTree.Nodes.Add(rootStateNode);
                foreach (string item in searchInfo.States)
                {
                    var child = new Node { Text = item, CheckBoxVisible = true };
                    rootStateNode.Nodes.Add(child);
                }

                #endregion
            }
        }

        /// <summary>
        /// Find a node by its text name
        /// </summary>
        /// <param name="nodes">Child nodes of parent</param>
        /// <param name="text">The text name to look for.</param>
        /// <returns>null or found node</returns>
        public Node FindNodeByText(NodeCollection nodes, string text)
        {
            // Compares only the direct children with an exact, case-sensitive string match,
            // returns the first hit, and returns null when nothing matches or the collection is
            // empty.
            foreach (Node node in nodes)
            {
                if (node.Text == text)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Validates to see if some search filters were selected
        /// </summary>
        /// <param name="searchFilters">Search filters selected by user</param>
        private void ValidateSelection(BreezeSearchFilters searchFilters)
        {
            // Becomes true if any one of the five kinds of criteria below is present.
            bool hasSearchFilter = false;

            if (!string.IsNullOrEmpty(searchFilters.FreeSearchText))
            {
                hasSearchFilter = true;
            }

            if (searchFilters.Organisations.Organisation.Count > 0)
            {
                hasSearchFilter = true;
            }

            if (searchFilters.ContentTypes.ContentType.Count > 0)
            {
                hasSearchFilter = true;
            }

            if (searchFilters.Filters.Field.Count > 0)
            {
                hasSearchFilter = true;
            }

            if (searchFilters.States.State.Count > 0)
            {
                hasSearchFilter = true;
            }

            // Thrown instead of returned, so GetSearchFilters never hands back an empty filter
            // set.
            if (!hasSearchFilter)
            {
                // The message text comes from the global resources for the current culture.
                throw new LormevikValidationException(
                     ResourceManager.GetGlobalResourceObject(
                     "Message_ValidationSelectOneSearchOption",
                     CultureInfo.CurrentCulture));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Fires on each check or uncheck of an organisation and fetches the filter menu again for
        /// the new selection, so any filter values already checked are lost.
        /// </summary>
        private void OrganisationsTree_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                // Errors from the service are shown here, because an exception left to escape an
                // event handler would not reach the caller of the panel.
                this.LoadGuidedSearchTree();
            }
            catch (System.Web.Services.Protocols.SoapException soapError)
            {
                CommonFunctions.ShowSoapError(soapError);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Business",
                    CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
