/*
 * Shows a template's tags in a tree and records each tag's data type for callers. A caller sets
 * TemplateMetadata, and optionally the filters and TablesOnly, then calls LoadTemplateTags. That
 * method clears earlier results, reads list field info from the SharePoint service into ListFields
 * and TagTypes, and adds one root node per data source with its table and plain tags beneath. The
 * filter fields decide which tags get nodes, and the tree's selection, drag and double-click
 * events are passed on to this control's own events. Load errors are shown to the user through
 * CommonFunctions and are not thrown to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;

namespace Lormevik.SlideGen.Office.UserControls
{
    public partial class TagTreeView : UserControl
    {
        #region Private members

        /// <summary>
        /// Supplies ServerUrl, SiteId, WebId and ListId to every load. It must be set through
        /// TemplateMetadata before LoadTemplateTags or LoadDataSourceTags runs; otherwise the null
        /// dereference is caught by the generic catch and only shown as a system error.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Service proxy, fetched again from ServiceManager at the start of each load for the
        /// current ServerUrl.
        /// </summary>
        private WSSharePoint.SharePoint _service;
        /// <summary>
        /// When true, only table nodes are built and plain tags and table columns are left out,
        /// although table children still have their types recorded in _tagTypes.
        /// </summary>
        private bool _tablesOnly = false;
        private bool _showChildTableTags;
        /// <summary>
        /// Each entry holds the first three values of one remote field row. Index 0 is the field
        /// name and index 2 its type, the same pair written into _tagTypes.
        /// </summary>
        private List<string[]> _listFields = new List<string[]>();
        /// <summary>
        /// Maps tag or field name to its type string. List fields are added first, and data source
        /// tags then overwrite any entry with the same name.
        /// </summary>
        private Hashtable _tagTypes = new Hashtable();
        /// <summary>
        /// An empty string means no type filter. Otherwise it is compared to tag Type values and,
        /// for list fields, to the result of Tools.GetXMLDataType.
        /// </summary>
        private string _filterTagType = string.Empty;
        /// <summary>
        /// An empty string means no tag filter. Any "SMLRepeat_" text is removed before the value
        /// is compared with tag names, so "SMLRepeat_Orders" matches a tag named "Orders".
        /// </summary>
        private string _filterTag = string.Empty;

        #endregion
        #region Inner classes

        /// <summary>
        /// Class representing the tag image identifiers
        /// </summary>
        public class TagImageIdentifiers
        {
            /// <summary>
            /// The table image identifier
            /// </summary>
            public const int Table = 0;
            /// <summary>
            /// The input tag image identifier
            /// </summary>
            public const int Input = 2;
            /// <summary>
            /// The output tag image identifier
            /// </summary>
            public const int Output = 3;
            /// <summary>
            /// The datasource image identifier
            /// </summary>
            public const int Datasource = 5;
            /// <summary>
            /// The image tag image identifer
            /// </summary>
            public const int Image = 9;
            /// <summary>
            /// The custom calculation image identifier
            /// </summary>
            public const int CustomCalculation = 11;
            /// <summary>
            /// The aggregate calculation image identifier
            /// </summary>
            public const int AggregateCalculation = 12;
            /// <summary>
            /// The default datasource image identifier
            /// </summary>
            public const int DefaultDatasource = 13;
        }

        #endregion
        #region Events

        //Define the delegate for the event
        public delegate void OnAfterSelectHandler(object sender, TreeViewEventArgs e);
        /// <summary>
        /// Signatures match the inner TreeView's events, so the handlers below can forward the
        /// TreeView's own sender and arguments unchanged.
        /// </summary>
        public delegate void OnItemDragHandler(object sender, ItemDragEventArgs e);
        public delegate void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e);

        /// <summary>
        /// AfterSelect event
        /// </summary>
        public event OnAfterSelectHandler AfterSelect;

        /// <summary>
        /// Double click event
        /// </summary>
        public event OnNodeMouseDoubleClick NodeMouseDoubleClick;
        /// <summary>
        /// Item drag event
        /// </summary>
        public event OnItemDragHandler ItemDrag;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public TagTreeView()
        {
            // Builds the TreeView and image list. TagImageIdentifiers values are positions in that
            // image list.
            InitializeComponent();
        }

        #endregion

        #region Private methods

        /// <summary>
        ///  Load List fields
        /// </summary>
        private void LoadListFields()
        {
            // Errors are handled inside this method, so a failing field lookup does not stop
            // LoadTemplateTags from going on to load the data source tags.
            try
            {
                // Clears nodes again even though LoadTemplateTags already did. The method itself
                // adds no nodes; it only fills _listFields and _tagTypes.
                TagTreeViewControl.Nodes.Clear();

                // Retrieve the fields info on the remote list
                string[][] fieldsInfo = _service.GetSharePointListFieldsInfo(_templateMetadata.SiteId, _templateMetadata.WebId,
                    _templateMetadata.ListId, false, true, true,
                    System.Globalization.CultureInfo.CurrentCulture.LCID);

                // With a type filter set, a field is kept only when Tools.GetXMLDataType of its
                // type value equals the filter. With no filter, every field is kept.
                foreach (string[] item in fieldsInfo)
                {
                    // display only the list fields matching the tag type filter
                    if ((_filterTagType == string.Empty || (Tools.GetXMLDataType(item[2]) == _filterTagType)))
                    {
                        // Hashtable.Add throws on a name already present. That exception is
                        // reported by the last catch and ends the loop, leaving the fields read
                        // before it in place.
                        _tagTypes.Add(item[0], item[2]);
                        _listFields.Add(new string[] { item[0], item[1], item[2] });
                    }
                }
            }
            catch (SoapException exception)
            {
                // The four catches below all show a localized heading plus the exception message.
                // The last one treats any other exception as a system error.
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
        }

         # endregion

        #region Public methods

        /// <summary>
        /// Load the specified template data
        /// </summary>
        /// <param name="dataSourcesDefinition"> Template data sources definition</param> 
        public void LoadTemplateTags(TemplateDataSourcesDefinition dataSourcesDefinition)
        {
            // All three result stores are reset before loading, so repeated calls replace the
            // earlier tree rather than adding to it.
            try
            {
                // Needs TemplateMetadata to be set first; both LoadListFields and
                // LoadDataSourceTags use this proxy.
                _service = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);

                _listFields.Clear();
                _tagTypes.Clear();
                TagTreeViewControl.Nodes.Clear();

                // fields corresponding to the selected list
                // load if not tables only
                if (!TablesOnly)
                {
                    // List fields are skipped in tables-only mode, so ListFields stays empty and
                    // TagTypes then holds only data source tags.
                    LoadListFields();
                }

                // load tags corresponding to the template
                if (dataSourcesDefinition != null)
                {
                    // load the datasources tags
                    LoadDataSourceTags(dataSourcesDefinition.DataSources);
                }
            }
            catch (SoapException exception)
            {
                // Errors from this method and from a null DataSources list land here. Errors from
                // a single data source are caught inside LoadDataSourceTags instead.
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Load the specified datasources list
        /// </summary>
        /// <param name="dataSourceList"> The list of data sources</param>  
        public void LoadDataSourceTags(List<DataSourceBase> dataSourceList)
        {
            // Each data source has its own try/catch, so one that fails is reported and the loop
            // goes on to the next. A null list throws before the loop starts.
            foreach (DataSourceBase dataSource in dataSourceList)
            {
                // Calling this directly, outside LoadTemplateTags, appends nodes and type entries
                // without clearing the earlier ones.
                LoadDataSourceTags(dataSource);
            }
        }

        /// <summary>
        /// Load the specified datasource
        /// </summary>
        /// <param name="dataSource"> The tag datasource</param>  
        public void LoadDataSourceTags(DataSourceBase dataSource)
        {
            // Shows the wait cursor for the whole build; the finally block restores the default
            // cursor even when an error is shown.
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // A null data source adds nothing and raises no error.
                if (dataSource != null)
                {
                    // The proxy is fetched again because this method can be called without
                    // LoadTemplateTags; nothing below uses it.
                    _service = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);

                    // The name is both node key and text, so FindTagByName can find data source
                    // nodes by name.
                    string datasourceTagName = dataSource.Name;

                    // data source node
                    int datasourceImageIndex = TagImageIdentifiers.Datasource;

                    // Data sources whose Category is "Input" get the DefaultDatasource icon (index
                    // 13); all others get index 5.
                    if (dataSource.Category == "Input")
                    {
                        datasourceImageIndex = TagImageIdentifiers.DefaultDatasource;
                    }
                    // The data source object itself is stored in Tag, while table nodes below
                    // store the string "Table". Callers can use this to tell node kinds apart.
                    TreeNode datasourceNode = TagTreeViewControl.Nodes.Add(datasourceTagName, datasourceTagName, datasourceImageIndex, datasourceImageIndex);
                    datasourceNode.Tag = dataSource;

                    // keep track of all the available datasource tags
                    foreach (Tag datasourceTag in dataSource.Tags)
                    {
                        // IsTable is a string and not a bool. It is compared in lower case with
                        // "true", so "True" and "TRUE" both count; null or any other value treats
                        // the tag as a plain tag.
                        if (datasourceTag.IsTable != null)
                        {
                            if (datasourceTag.IsTable.ToLower() == bool.TrueString.ToLower())
                            {
                                // With a type filter but no tag filter, whole tables are hidden,
                                // so only plain tags of that type are shown.
                                if ((_filterTagType != string.Empty) && (_filterTag == string.Empty))
                                {
                                    continue;
                                }

                                // With a tag filter, the table is kept only if its own name or any
                                // descendant name matches the filter. For example, filter
                                // "SMLRepeat_Amount" keeps table "Orders" when one of its children
                                // is named "Amount".
                                if ((_filterTag != string.Empty) && (!CanDisplayNode(datasourceTag.ChildTags, datasourceTag.Name)))
                                {
                                    continue;
                                }

                                // Table item image
                                TreeNode tableNode = datasourceNode.Nodes.Add(datasourceTag.Name,
                                                                                datasourceTag.FriendlyName,
                                                                                TagImageIdentifiers.Table,
                                                                                TagImageIdentifiers.Table);

                                // Marks the node as a table for code that reads TreeNode.Tag.
                                // Unlike data source nodes, the tag object itself is not stored.
                                tableNode.Tag = "Table";

                                // Children with IsTable equal to "false" are columns and are
                                // handled first. Any other value goes to the else branch below.
                                foreach (Tag childTag in datasourceTag.ChildTags)
                                {
                                    // A column whose IsTable is "false" is the case of a plain
                                    // value inside a table.
                                    if (childTag.IsTable != null && childTag.IsTable.ToLower() == bool.FalseString.ToLower())
                                    {
                                        if (!TablesOnly)
                                        {
                                            // A column is dropped for a type mismatch only when a
                                            // tag filter is also set. With a type filter alone,
                                            // every column of a shown table stays.
                                            if ((_filterTagType != string.Empty) && (childTag.Type != _filterTagType) && (_filterTag != string.Empty))
                                            {
                                                continue;
                                            }

                                            // Tag item image
                                            TreeNode displayText = tableNode.Nodes.Add(childTag.Name, childTag.FriendlyName, TagImageIdentifiers.Output, TagImageIdentifiers.Output);

                                            // calculated tags have a different image than input tags
                                            switch (childTag.Calculation != null)
                                            {
                                                case true:
                                                    // The Output icon is replaced by Sum-Tag for
                                                    // Aggregate calculations and by Calculate-Tag for
                                                    // any other calculation type.
                                                    displayText.ImageIndex = childTag.Calculation.Type ==
                                                        Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate ? TagImageIdentifiers.AggregateCalculation : TagImageIdentifiers.CustomCalculation;
                                                    displayText.SelectedImageIndex = displayText.ImageIndex;
                                                    break;
                                            }

                                            // Checked after the calculation icon, so a calculated
                                            // image tag inside a table ends up with the Image
                                            // icon.
                                            switch (childTag.IsImageTag.ToLower() == bool.TrueString.ToLower())
                                            {
                                                case true:
                                                    displayText.ImageIndex = TagImageIdentifiers.Image;
                                                    displayText.SelectedImageIndex = TagImageIdentifiers.Image;
                                                    break;
                                            }
                                        }
                                    }
                                    else if (!TablesOnly)
                                    {
                                        // The child is skipped in two cases. First, with no tag
                                        // filter, when its Type differs from the type filter; both
                                        // being empty counts as equal. Second, with a tag filter,
                                        // when the filter matches neither the child's name, nor
                                        // the table's name, nor any name below the child.
                                        if (((childTag.Type != _filterTagType) && (_filterTag == string.Empty)) ||
                                            (!string.IsNullOrEmpty(_filterTag)
                                                && (childTag.Name != _filterTag.Replace("SMLRepeat_", string.Empty))
                                                && (datasourceTag.Name != _filterTag.Replace("SMLRepeat_", string.Empty))
                                                && !CanDisplayNode(childTag.ChildTags, childTag.Name)))
                                        {
                                            continue;
                                        }

                                        // This is false only when the tag filter is set and equals
                                        // both the table name and the child name. For example,
                                        // filter "Orders" on table "Orders" with child "Orders"
                                        // adds no node.
                                        if (_filterTag == string.Empty || _filterTag != datasourceTag.Name || _filterTag != childTag.Name)
                                        {
                                            // Added without an image index; one of the two
                                            // branches below always sets it.
                                            TreeNode displayText = tableNode.Nodes.Add(childTag.Name, childTag.FriendlyName);
                                            if (childTag.IsInputTag.ToLower() == bool.TrueString.ToLower())
                                            {
                                                displayText.ImageIndex = TagImageIdentifiers.Input;
                                                displayText.SelectedImageIndex = TagImageIdentifiers.Input;
                                            }
                                            else
                                            {
                                                displayText.ImageIndex = TagImageIdentifiers.Output;
                                                displayText.SelectedImageIndex = TagImageIdentifiers.Output;
                                            }
                                            // Overrides the Input or Output icon with the Image
                                            // icon.
                                            if (childTag.IsImageTag.ToLower() == bool.TrueString.ToLower())
                                            {
                                                displayText.ImageIndex = TagImageIdentifiers.Image;
                                                displayText.SelectedImageIndex = TagImageIdentifiers.Image;
                                            }
                                        }
                                    }
                                    // Runs for every table child that reaches here, including in
                                    // tables-only mode. Children skipped by the filters above are
                                    // not recorded. A later tag with the same name overwrites the
                                    // earlier type.
                                    if(_tagTypes.Contains(childTag.Name))
                                    {
                                        _tagTypes[childTag.Name] = childTag.Type;
                                    }
                                    else
                                    {
                                       _tagTypes.Add(childTag.Name, childTag.Type);
                                    }
                                }
                                // Table tags never reach the plain-tag handling below, even when
                                // nothing was added under them.
                                continue;
                            }
                        }

                        // Plain tags are a tag whose IsTable is null or not "true". No plain-tag
                        // nodes are built in tables-only mode, and their types are not recorded
                        // either.
                        if (!TablesOnly)
                        {
                            // Only the type filter applies to plain tags; the tag-name filter is
                            // not checked here.
                            if ((_filterTagType != string.Empty) && (datasourceTag.Type != _filterTagType))
                            {
                                continue;
                            }
                            // The switch on a bool picks the Input icon (index 2) or the Output
                            // icon (index 3) for the new node.
                            switch (datasourceTag.IsInputTag.ToLower() == bool.TrueString.ToLower())
                            {
                                case true:
                                    TreeNode textValue = datasourceNode.Nodes.Add(datasourceTag.Name, datasourceTag.FriendlyName,
                                                                                    TagImageIdentifiers.Input,
                                                                                    TagImageIdentifiers.Input);
                                    // For plain tags the calculation check comes after the image
                                    // check, so a calculated image tag ends up with a calculation
                                    // icon. This is the reverse of the order used for table
                                    // columns.
                                    switch (datasourceTag.IsImageTag.ToLower() == bool.TrueString.ToLower())
                                    {
                                        case true:
                                            textValue.ImageIndex = TagImageIdentifiers.Image;
                                            textValue.SelectedImageIndex = TagImageIdentifiers.Image;
                                            break;
                                    }
                                    // calculated tags have a different image than input tags
                                    switch (datasourceTag.Calculation != null)
                                    {
                                       case true:
                                        textValue.ImageIndex = datasourceTag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate ? TagImageIdentifiers.AggregateCalculation : TagImageIdentifiers.CustomCalculation;
                                        textValue.SelectedImageIndex = textValue.ImageIndex;
                                        break;
                                    }
                                    break;
                                // Same icon steps as the input case, starting from the Output
                                // icon.
                                case false:
                                    TreeNode otherTextValue = datasourceNode.Nodes.Add(datasourceTag.Name, datasourceTag.FriendlyName,
                                                                                    TagImageIdentifiers.Output,
                                                                                    TagImageIdentifiers.Output);
                                    switch (datasourceTag.IsImageTag.ToLower() == bool.TrueString.ToLower())
                                    {
                                        case true:
                                            otherTextValue.ImageIndex = TagImageIdentifiers.Image;
                                            otherTextValue.SelectedImageIndex = TagImageIdentifiers.Image;
                                            break;
                                    }
                                    // calculated tags have a different image than input tags
                                    switch (datasourceTag.Calculation != null)
                                    {
                                        case true:
                                            otherTextValue.ImageIndex = datasourceTag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate ? TagImageIdentifiers.AggregateCalculation : TagImageIdentifiers.CustomCalculation;
                                            otherTextValue.SelectedImageIndex = otherTextValue.ImageIndex;
                                            break;
                                    }
                                    break;
                            }

                            // Overwrites any entry for the same name, including one added earlier
                            // by LoadListFields.
                            if (_tagTypes.Contains(datasourceTag.Name))
                            {
                                _tagTypes[datasourceTag.Name] = datasourceTag.Type;
                            }
                            else
                            {
                                _tagTypes.Add(datasourceTag.Name, datasourceTag.Type);
                            }
                        }
                    }
                }
            }
            catch (SoapException exception)
            {
                // An error ends only the current data source; nodes already added for it remain in
                // the tree.
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + exception.Message);
            }
            finally
            {
                // Runs on success and on every caught error, so the cursor never stays as the wait
                // cursor.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Depth-first search by tag name. At each level a tag's own name is checked before its
        /// children, and the first match is returned. It returns null when nothing matches. A null
        /// list throws, so callers check for null first.
        /// </summary>
        private Tag FindChildTag(List<Tag> tags, string tagName)
        {
            Tag findedTag = null;

            foreach (Tag tag in tags)
            {
                if (tag.Name == tagName)
                {
                    findedTag = tag;
                    break;
                }
                else if (tag.ChildTags != null)
                {
                    var foundTag = FindChildTag(tag.ChildTags, tagName);
                    if (foundTag != null)
                    {
                        findedTag = foundTag;
                        break;
                    }
                }
            }

            return findedTag;
        }

        /// <summary>
        /// Returns false only when a tag filter is set and the stripped filter matches neither name
        /// nor any tag in the tags tree. With no tag filter it always returns true.
        /// </summary>
        private bool CanDisplayNode(List<Tag> tags, string name)
        {
            if (_filterTag != string.Empty)
            {
                // A null tags list, as when a tag has no children, counts as no match, so only
                // name decides.
                var parentTag = tags == null ? null : tags.FirstOrDefault(t => t.Name == _filterTag.Replace("SMLRepeat_", string.Empty));
                var foundTag = tags == null ? null : FindChildTag(tags, _filterTag.Replace("SMLRepeat_", string.Empty));
                // For example, with filter "SMLRepeat_Total", name "Orders" and children that
                // contain no "Total" anywhere, the result is false.
                if ((parentTag == null) && (foundTag == null) && (name != _filterTag.Replace("SMLRepeat_", string.Empty)))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Expand all the tag tree view nodes
        /// </summary>
        public void ExpandAll()
        {
            TagTreeViewControl.ExpandAll();
        }

        /// <summary>
        /// Collapse all the tag tree view nodes
        /// </summary>
        public void CollapseAll()
        {
            TagTreeViewControl.CollapseAll();
        }

        /// <summary>
        /// Search for the specified tag name in the Treeview
        /// </summary>
        /// <param name="nodeCollection">Treenodecollection</param>
        /// <param name="tagTechnicalName">The tag name</param>
        public TreeNode FindTagByName(TreeNodeCollection nodeCollection, string tagTechnicalName)
        {
            // Depth-first search over node keys (TreeNode.Name). Each node is checked before its
            // subtree, and the search stops at the first match. Pass NodesCollection to search the
            // whole tree. It returns null when no node matches.
            TreeNode selectedNode = null;
            foreach (TreeNode node in nodeCollection)
            {
                if (node.Name == tagTechnicalName)
                {
                    selectedNode = node;
                    break;
                }

                // The recursive result overwrites selectedNode; a null result lets the loop move
                // on to the next sibling.
                selectedNode = FindTagByName(node.Nodes, tagTechnicalName);
                if (selectedNode != null)
                {
                    break;
                }
            }

            return selectedNode;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Fired when clicking a TreeView node. It raises
        /// the AfterSelect event
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void TagTreeViewControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Forwards the inner TreeView as sender, not this control.
            if (AfterSelect != null)
            {
                AfterSelect(sender, e);
            }
        }

        /// <summary>
        /// Event handler for the ItemDrag event
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void TagTreeViewControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Subscribers get the dragged TreeNode in e.Item and can start a drag from it.
            if (ItemDrag != null)
            {
                ItemDrag(sender, e);
            }
        }

        /// <summary>
        /// Event handler for the NodeMouseDoubleClick event
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void TagTreeViewControl_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Forwards the double-click only when a subscriber exists; nothing else happens on a
            // double-click here.
            if (NodeMouseDoubleClick != null)
            {
                NodeMouseDoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Event handler for the BeforeSelect event
        /// </summary>
        /// <param name="sender">default parameter</param>
        /// <param name="e">default parameter</param>
        private void TagTreeViewControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Makes the previous selection regular and the newly selected node bold, so the bold
            // node always marks the current selection. The selection itself is never cancelled
            // here.
            if(TagTreeViewControl.SelectedNode != null)
            {
                TagTreeViewControl.SelectedNode.NodeFont = new Font(this.TagTreeViewControl.Font.FontFamily, this.TagTreeViewControl.Font.Size, FontStyle.Regular);
            }
            e.Node.NodeFont = new Font(this.TagTreeViewControl.Font.FontFamily, this.TagTreeViewControl.Font.Size, FontStyle.Bold);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Get or set template data
        /// </summary>
        public TemplateMetadata TemplateMetadata
        {
            // Read by every load method to reach the service and the list, so it must be set
            // before loading.
            get
            {
                return _templateMetadata;
            }

            set
            {
                _templateMetadata = value;
            }
        }

        /// <summary>
        /// Getter for ListFields
        /// </summary>
        public List<string[]> ListFields
        {
            // Returns the live list; the next LoadTemplateTags clears it in place.
            get
            {
                return _listFields;
            }
        }

        /// <summary>
        /// Get the tag tree view nodes
        /// </summary>
        public TreeNodeCollection NodesCollection
        {
            get
            {
                // The inner tree's root nodes, one per loaded data source. This is the starting
                // collection for FindTagByName.
                return TagTreeViewControl.Nodes;
            }
        }

        /// <summary>
        /// Get or set the selected tag tree view node
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return TagTreeViewControl.SelectedNode;
            }
            set
            {
                // Setting this selects the node in the inner tree, which goes through BeforeSelect
                // and AfterSelect like a click.
                TagTreeViewControl.SelectedNode = value;
            }
        }

        /// <summary>
        /// Get the template tags types
        /// </summary>
        public Hashtable TagTypes
        {
            get
            {
                // Live table mapping tag name to type string, rebuilt by each LoadTemplateTags.
                return _tagTypes;
            }
        }

        /// <summary>
        /// Get or set the tag type filter
        /// </summary>
        public string FilterTagType
        {
            get
            {
                return _filterTagType;
            }
            // Applies only to the next load; the nodes already shown are not filtered again.
            set
            {
                _filterTagType = value;
            }
        }

        /// <summary>
        /// Tag name used to narrow the tree. A leading "SMLRepeat_" is ignored when it is compared.
        /// </summary>
        public string FilterTag
        {
            get { return _filterTag; }
            set { _filterTag = value; }
        }

        /// <summary>
        /// Flag to indicate to display only Table tags
        /// </summary>
        public bool TablesOnly
        {
            get
            {
                return _tablesOnly;
            }
            // Read during loading, so it must be set before LoadTemplateTags to take effect.
            set
            {
                _tablesOnly = value;
            }
        }

        public bool ShowChildTableTags
        {
            get { return _showChildTableTags; }
            set { _showChildTableTags = value; }
        }

        #endregion
    }
}
