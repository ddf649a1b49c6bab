/*
 * Provides a search panel that turns a free-text box and two check-box trees into Breeze search
 * filters and runs a knowledge-source search through a Breeze web service. InitializePanel must
 * run first: it obtains the service for the template's server, fills the organisation tree with
 * every organisation ticked, builds the filter tree from those organisations, and can then
 * re-apply saved filters by matching node text. Ticking or unticking an organisation rebuilds the
 * filter tree. GetSearchFilters reads the controls back into a BreezeSearchFilters object, which
 * Search flattens into a SearchParameter for the service's search endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Globalization;
using Lormevik.SlideGen.Util;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.WSBreeze;
using DevComponents.AdvTree;

namespace Lormevik.SlideGen.Office.UserControls
{
   public partial class BreezeSearch : UserControl
   {
      #region Private fields

      /// <summary>
      /// Supplies the server URL for both the service lookup and the organisation query; it is set
      /// only in InitializePanel.
      /// </summary>
      private TemplateMetadata _templateMetadata;
      /// <summary>
      /// Shared by every service call in this class and null until InitializePanel runs; Search
      /// changes its Url for the length of one call and then restores it.
      /// </summary>
      private BreezeService _breezeService;

      #endregion

      public BreezeSearch()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Order matters here: the filter tree is built inside LoadGuidedSearchOrganisations, and
      /// PopulateSearchFilters can only tick nodes that already exist, so saved filters are applied
      /// after loading.
      /// </summary>
      public void InitializePanel(TemplateMetadata templateMetadata, BreezeSearchFilters searchFilters)
      {
         try
         {
            _templateMetadata = templateMetadata;
            _breezeService = ServiceManager.GetBreezeService(_templateMetadata.ServerUrl);

            // At this point the filter tree is built from all organisations, before any saved
            // filters are applied.
            LoadGuidedSearchOrganisations();
            if (searchFilters != null)
            {
               PopulateSearchFilters(searchFilters);
            }
         }
         catch (SoapException ex)
         {
            // Each handler shows a dialog and returns normally, so the caller is not told that
            // initialization failed and the panel may be only partly filled.
            CommonFunctions.ShowSoapError(ex);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException bEx)
         {
            CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException sEx)
         {
            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException vEx)
         {
            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
         }
         catch (Exception ex)
         {
            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
         }
      }

      /// <summary>
      /// Returns the service result, or null when any exception is handled below, including the
      /// validation exception GetSearchFilters throws when nothing is selected.
      /// </summary>
      public SearchResult Search(string sortField, string orderBy, int resultsPerPage, int startAtRow)
      {
         try
         {
            // The outer finally restores the default cursor whether the search succeeds or fails.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            
            // May throw LormevikValidationException, which is caught below and shown to the user.
            var searchFilters = GetSearchFilters();

            var searchParameter = new SearchParameter();
            searchParameter.OrderBy = orderBy;
            // The Title column name is translated to the service's field name; any other sort
            // field passes through unchanged.
            searchParameter.SortField = sortField == "Title" ? "KnowledgeSourceTitle" : sortField;
            searchParameter.ResultsPerPage = resultsPerPage;
            searchParameter.StartAtRow = startAtRow;
            // Metadata filters are flattened into one "Name|value" string per checked value; a
            // field Region with values North and South gives "Region|North" and "Region|South".
            var list = new List<string>();
            foreach (var field in searchFilters.Filters.Field)
            {
               foreach (var val in field.Value)
               {
                  list.Add(field.Name + "|" + val);
               }
            }

            searchParameter.AdvancedSearchText = searchFilters.FreeSearchText;
            searchParameter.SelectedWebs = searchFilters.SelectedWebs.ToArray();
            searchParameter.SelectedContentTypes = searchFilters.SelectedContentTypes.ToArray();
            searchParameter.SelectedFileTypes = searchFilters.SelectedFileTypes.ToArray();
            searchParameter.SelectedStates = searchFilters.SelectedStates.ToArray();
            searchParameter.SelectedMetadataLists = list.ToArray();

            // The service points at its search URL only for PerformSearch; the inner finally
            // restores the original URL even if the call throws, so later calls such as
            // GetFilterMenuStructure still reach the original endpoint.
            string _origURL = _breezeService.Url;
            _breezeService.Url = _breezeService.GetKsSearchUrl();
            SearchResult searchResult;
            try
            {
               searchResult = _breezeService.PerformSearch(searchParameter);
            }
            finally
            {
               _breezeService.Url = _origURL;
            }

            return searchResult;
         }
         catch (SoapException ex)
         {
            CommonFunctions.ShowSoapError(ex);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException bEx)
         {
            CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException sEx)
         {
            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
         }
         catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException vEx)
         {
            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
         }
         catch (Exception ex)
         {
            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
         }
         finally
         {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
         }

         // Reached only after an exception has been handled above.
         return null;
      }

      /// <summary>
      /// Builds a new filter object from the current control state; only top-level organisation
      /// nodes and the direct children of each filter-tree root are read.
      /// </summary>
      public BreezeSearchFilters GetSearchFilters()
      {
         var searchFilters = new BreezeSearchFilters();
         // Empty text leaves FreeSearchText unset, so ValidateSelection does not count it as a
         // selection.
         if (!string.IsNullOrEmpty(FreeTextBox.Text))
         {
            searchFilters.FreeSearchText = FreeTextBox.Text;
         }

         foreach (Node node in OrganisationsTree.Nodes)
         {
            if (node.Checked)
            {
               // The node Tag holds the site URL stored by LoadGuidedSearchOrganisations.
               var org = new BreezeOrganisation { Url = node.Tag.ToString() };
               searchFilters.Organisations.Organisation.Add(org);
            }
         }

         var fields = new List<BreezeField>();

         // Each root is Content Types, State or a metadata field; the two literal names must match
         // those created in LoadGuidedSearchTree and looked up in PopulateSearchFilters.
         foreach (Node treeNode in SearchFilterTree.Nodes)
         {
            // A field is created for every root, including Content Types and State, but only the
            // else branch adds values, so those two roots never reach the fields list.
            var field = new BreezeField();
            field.Name = treeNode.Text;
            foreach (Node treeNodeChild in treeNode.Nodes)
            {
               if (treeNodeChild.Checked)
               {
                  if (treeNode.Text == "Content Types")
                  {
                     var contentType = new BreezeContentType {Name = treeNodeChild.Text};
                     searchFilters.ContentTypes.ContentType.Add(contentType);
                  }
                  else if (treeNode.Text == "State")
                  {
                     var state = new BreezeState {Value = treeNodeChild.Text};
                     searchFilters.States.State.Add(state);
                  }
                  else
                  {
                     field.Value.Add(treeNodeChild.Text);
                  }
               }
            }

            // Fields with no checked values are dropped, so an untouched metadata root adds
            // nothing.
            if (field.Value.Count > 0)
            {
               fields.Add(field);
            }
         }

         searchFilters.Filters.Field = fields;
         // Throws LormevikValidationException when nothing is selected, so the filters are never
         // returned empty.
         ValidateSelection(searchFilters);
         return searchFilters;
      }

      /// <summary>
      /// Organisations are reloaded from the service each time and all start ticked, so the first
      /// filter tree covers every one of them.
      /// </summary>
      private void LoadGuidedSearchOrganisations()
      {
         OrganisationsTree.Nodes.Clear();
         var organisations = _breezeService.GetOrganisationUrls(_templateMetadata.ServerUrl).ToList();
         foreach (var org in organisations)
         {
            var orgNode = new Node
                             {
                                Text = org.SiteName,
                                Tag = org.SiteUrl,
                                CheckBoxVisible = true,
                                Checked = true
                             };
            OrganisationsTree.Nodes.Add(orgNode);
         }

         // Must follow the node additions, because LoadGuidedSearchTree reads which organisations
         // are checked.
         LoadGuidedSearchTree();
      }

      /// <summary>
      /// Matching is by exact node text, so a saved value whose text does not appear in the current
      /// tree is skipped without notice.
      /// </summary>
      private void PopulateSearchFilters(BreezeSearchFilters searchFilters)
      {
         if (!string.IsNullOrEmpty(searchFilters.FreeSearchText))
         {
            FreeTextBox.Text = searchFilters.FreeSearchText;
         }

         // An organisation stays ticked only if its URL appears in the saved filters;
         // organisations missing from them are unticked.
         foreach (Node orgNode in OrganisationsTree.Nodes)
         {
            if (orgNode.Tag != null)
            {
               BreezeOrganisation org = searchFilters.Organisations.Organisation.FirstOrDefault(org1 => org1.Url == orgNode.Tag.ToString());
               orgNode.Checked = org != null;
            }
         }

         foreach (var contentType in searchFilters.ContentTypes.ContentType)
         {
            Node contentTypeRoot = FindNodeByText(SearchFilterTree.Nodes, "Content Types");
            Node contentTypeNode = FindNodeByText(contentTypeRoot.Nodes, contentType.Name);

            if (contentTypeNode != null)
            {
               contentTypeNode.Checked = true;
               // Expanding the root shows the user which values were restored.
               contentTypeRoot.Expanded = true;
            }
         }

         // A field name that matches no root is skipped together with all of its values.
         foreach (var field in searchFilters.Filters.Field)
         {
            Node rootNode = FindNodeByText(SearchFilterTree.Nodes, field.Name);

            if (rootNode != null)
            {
               foreach (string tValue in field.Value)
               {
                  Node node = FindNodeByText(rootNode.Nodes, tValue);
                  if (node != null)
                  {
                     node.Checked = true;
                     rootNode.Expanded = true;
                  }
               }
            }
         }

         foreach (var state in searchFilters.States.State)
         {
            Node stateRoot = FindNodeByText(SearchFilterTree.Nodes, "State");
            Node stateNode = FindNodeByText(stateRoot.Nodes, state.Value);

            if (stateNode != null)
            {
               stateNode.Checked = true;
               stateRoot.Expanded = true;
            }
         }
      }

      /// <summary>
      /// Returns the Tag URLs of checked top-level organisation nodes in tree order; the list is
      /// empty when none are checked.
      /// </summary>
      private List<string> GetSelectedWebs()
      {
         var selectedOrganisations = new List<string>();
         foreach (Node node in OrganisationsTree.Nodes)
         {
            if (node.Checked)
            {
               selectedOrganisations.Add(node.Tag.ToString());
            }
         }

         return selectedOrganisations;
      }

      /// <summary>
      /// Clearing first discards every tick in the filter tree, so changing the organisation
      /// selection resets all content-type, metadata and state choices.
      /// </summary>
      private void LoadGuidedSearchTree()
      {
         SearchFilterTree.Nodes.Clear();

         var selectedOrganisations = GetSelectedWebs();
         var selectedOrganisationCount = selectedOrganisations.Count();

         // With no organisation checked the service is not called and the tree stays empty, so
         // only free text can then satisfy ValidateSelection.
         if (selectedOrganisationCount > 0)
         {
            SearchInformation result = _breezeService.GetFilterMenuStructure(selectedOrganisations.ToArray());

            // Root nodes get no check box; only their children can be ticked and read back as
            // filter values.
            var rootContentType = new Node {Text = "Content Types", ExpandVisibility = eNodeExpandVisibility.Visible};
            SearchFilterTree.Nodes.Add(rootContentType);

            foreach (var contentType in result.ContentTypes)
            {
               var contentNode = new Node {Text = contentType.Name, CheckBoxVisible = true};
               rootContentType.Nodes.Add(contentNode);
            }

            foreach (var metaData in result.MetaDataItems)
            {
               var metaDataNode = new Node {Text = metaData.Name, ExpandVisibility = eNodeExpandVisibility.Visible};
               SearchFilterTree.Nodes.Add(metaDataNode);

               foreach (var metadataValues in metaData.Values)
               {
                  // The display text is what GetSearchFilters later sends as the value, so saved
                  // filters and searches both rely on this text.
                  var valueNode = new Node
                                     {
                                        Text = metadataValues.MetaItemDisplayText,
                                        CheckBoxVisible = true
                                     };
                  metaDataNode.Nodes.Add(valueNode);
               }
            }

            var rootStateNode = new Node { Text = "State", ExpandVisibility = eNodeExpandVisibility.Visible };
            SearchFilterTree.Nodes.Add(rootStateNode);

            foreach (var state in result.States)
            {
               var stateNode = new Node
               {
                  Text = state,
                  CheckBoxVisible = true
               };
               rootStateNode.Nodes.Add(stateNode);
            }


         }  
      }

      /// <summary>
      /// Searches one level of the given collection in order with an ordinal, case-sensitive
      /// comparison and returns the first match, or null if none matches.
      /// </summary>
      public Node FindNodeByText(NodeCollection nodes, string text)
      {
         foreach (Node node in nodes)
         {
            if (node.Text == text) return node;
         }
         return null;
      }

      /// <summary>
      /// Passes if at least one of the five criteria is non-empty; a blank text box with one
      /// organisation ticked is enough.
      /// </summary>
      private void ValidateSelection(BreezeSearchFilters searchFilters)
      {
         var anySelection = false;
         if (!string.IsNullOrEmpty(searchFilters.FreeSearchText))
         {
            anySelection = true;
         }

         if (searchFilters.Organisations.Organisation.Count > 0)
         {
            anySelection = true;
         }

         if (searchFilters.ContentTypes.ContentType.Count > 0)
         {
            anySelection = true;
         }

         if (searchFilters.Filters.Field.Count > 0)
         {
            anySelection = true;
         }

         if (searchFilters.States.State.Count > 0)
         {
            anySelection = true;
         }

         if (!anySelection)
         {
            throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectOneSearchOption", CultureInfo.CurrentCulture));
         }
      }

      /// <summary>
      /// Any check change on an organisation rebuilds the filter tree for the new selection; errors
      /// are shown in a dialog rather than thrown.
      /// </summary>
      private void OrganisationsTree_AfterCheck(object sender, AdvTreeCellEventArgs e)
      {
         try
         {
                  LoadGuidedSearchTree();
               }
               catch (SoapException ex)
               {
                  CommonFunctions.ShowSoapError(ex);
               }
               catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException bEx)
               {
                  CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
               }
               catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException sEx)
               {
                  CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sEx.Message);
               }
               catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException vEx)
               {
                  CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
               }
               catch (Exception ex)
               {
                  CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
               }
               finally
               {
                  Cursor.Current = Cursors.Default;
               }
         }
   }
}
