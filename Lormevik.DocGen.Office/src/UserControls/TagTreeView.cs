/*
 * Builds and filters a tree of template tags inside a user control, and records the type of each
 * loaded tag. LoadTemplateTags is the entry point: it gets a SharePoint service from
 * TemplateMetadata.ServerUrl and resets state. It then reads list fields into ListFields and
 * TagTypes, which produce no tree nodes, and adds one root node per data source with its table,
 * input and output tags beneath. Table tags recurse through LoadTableChildTags, and CanDisplayNode
 * with FindChildTag decides which tables pass a FilterTag. FilterTagType, FilterTag, TablesOnly
 * and ShowChildTableTags are only read while nodes are built, so they must be set before loading;
 * selection, double-click and drag events of the inner TreeView are re-raised through this
 * control's own events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.WSSharePoint;

using Lormevik.Generation.Common;

using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.UserControls
{
    /// <summary>
    /// TreeView that lists template tags
    /// </summary>
    public partial class TagTreeView : UserControl
    {
        #region --Constructor--
        /// <summary>
        /// TagTreeView Constructor
        /// </summary>
        public TagTreeView()
        {
            // Creates the inner TreeView and its image list; TagTreeViewControl is null until this
            // runs, so every member that touches nodes depends on it.
            InitializeComponent();
        }
        #endregion

        #region --Properties--

        /// <summary>
        /// The TemplateMetadata related to the template
        /// </summary>
        public TemplateMetadata TemplateMetadata
        {
            // Must be set before any load call: ServerUrl picks the service, and SiteId, WebId and
            // ListId pick the list whose fields are read.
            get
            {
                return this._templateMetadata;
            }
            set
            {
                this._templateMetadata = value;
            }

        }

        /// <summary>
        /// A list of ListField objects
        /// </summary>
        public List<String[]> ListFields
        {
            // Returns the live list the control fills, not a copy; each entry holds three strings,
            // with [0] the name that is also a TagTypes key and [2] its raw type. Only
            // LoadTemplateTags clears it.
            get
            {
                return this._listFields;
            }
        }

        /// <summary>
        /// Public access to the control's tree nodes
        /// </summary>
        public TreeNodeCollection NodesCollection
        {
            get
            {
                // A node's Name is the tag's technical name and its Text the friendly name, so
                // searches by key must use names, as FindTagByName does.
                return this.TagTreeViewControl.Nodes;
            }
        }

        /// <summary>
        /// Public access to the control's selected node
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return this.TagTreeViewControl.SelectedNode;
            }
            // Setting this raises the inner tree's BeforeSelect and AfterSelect, so the bold
            // styling applies and AfterSelect subscribers are notified just as for a mouse
            // selection.
            set
            {
                this.TagTreeViewControl.SelectedNode = value;
            }
        }

        /// <summary>
        /// The basic types of all the tags. 
        /// </summary>
        public Hashtable TagTypes
        {
            // Maps tag name to type string; list fields store the raw third field from SharePoint,
            // while data source tags store Tag.Type, and a later data source tag with the same
            // name overwrites the entry.
            get
            {
                return this._tagTypes;
            }
        }

        /// <summary>
        /// Used when the tag list should only display tags of a specific type
        /// </summary>
        public string FilterTagType
        {
            get
            {
                // Compared with Tools.GetXMLDataType for list fields and with Tag.Type for data
                // source tags; string.Empty means no type filter.
                return this._filterTagType;
            }
            set
            {
                this._filterTagType = value;
            }
        }

        /// <summary>
        /// Used when the tag list should only display a certain Tag
        /// </summary>
        public string FilterTag
        {
            get
            {
                // Matching strips the WMLRSection_ prefix first, so WMLRSection_Orders and Orders
                // select the same tag name.
                return this._filterTag;
            }
            set
            {
                this._filterTag = value;
            }
        }
        /// <summary>
        /// Used when the tag list should only display tables tags
        /// </summary>
        public bool TablesOnly
        {
            get
            {
                // When true, list fields and non-table tags are left out and only table and
                // subtable nodes are built, with nested tables loaded only when FilterTag is set.
                return this._tablesOnly; 
            }
            set
            {
                this._tablesOnly = value;
            }
        }
        /// <summary>
        /// Used when the tag list should display child table tags
        /// </summary>
        public bool ShowChildTableTags
        {
            get
            {
                // When true, the skip test for nested tables under a top-level table is bypassed,
                // so they load regardless of the type and tag filters.
                return this._showChildTableTags;
            }
            set
            {
                this._showChildTableTags = value;
            }
        }
        #endregion

        #region --Methods--

        /// <summary>
        /// Fills _listFields and _tagTypes from the SharePoint list named by TemplateMetadata and
        /// adds no tree nodes; it relies on _service, which LoadTemplateTags sets just before
        /// calling it.
        /// </summary>
        private void LoadListFields()
        {
            try
            {
                // Clears the tree, so it must run before any data source nodes are added, which is
                // the order LoadTemplateTags keeps.
                this.TagTreeViewControl.Nodes.Clear();
                // Each returned row must hold at least three entries, since [0], [1] and [2] are
                // read below.
                string[][] listFields = this._service.GetSharePointListFieldsInfo(this._templateMetadata.SiteId, this._templateMetadata.WebId, this._templateMetadata.ListId, false, true, true, CultureInfo.CurrentCulture.LCID);
                foreach (string[] listField in listFields)
                {
                    // With a type filter, fields whose mapped XML data type differs are skipped
                    // and reach neither list nor TagTypes.
                    if (this.FilterTagType != string.Empty && Tools.GetXMLDataType(listField[2]) != this.FilterTagType)
                        continue;
                    // Hashtable.Add throws on a repeated name, which ends the loop and is reported
                    // through the generic catch; fields added before it stay.
                    this._tagTypes.Add(listField[0], listField[2]);
                    this._listFields.Add(new string[]{listField[0], listField[1], listField[2]});
                }
            }
            catch(SoapException soapEx)
            {
                // The specific Lormevik exceptions must be caught before Exception, which is shown
                // under the system-error title and message; none of these blocks rethrows.
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Loads the, list, complex and table data source tags 
        /// </summary>
        /// <param name="dataSourcesDefinition">The template's data source definition</param>
        public void LoadTemplateTags(TemplateDataSourcesDefinition dataSourcesDefinition)
        {
            // Any error here, including a null TemplateMetadata, is shown to the user and
            // swallowed, so a caller cannot tell a failed load from a successful one.
            try
            {
                // The service is fetched before anything is cleared, so a failure here leaves the
                // previous lists and nodes as they were.
                this._service = ServiceManager.GetSharePointService(this._templateMetadata.ServerUrl);
                // Both collections are reset only on a full load; calling LoadDataSourceTags on
                // its own never clears them.
                this._listFields.Clear();
                this._tagTypes.Clear();
                //First load list fields
                this.TagTreeViewControl.Nodes.Clear();

                // In tables-only mode list fields are not read, so TagTypes holds only data source
                // tags.
                if (!this.TablesOnly)
                    LoadListFields();

                //Load all the other tags
                if (dataSourcesDefinition != null)
                {
                    // A null definition leaves the tree without nodes, since list fields add none.
                    LoadDataSourceTags(dataSourcesDefinition.DataSources);
                }
            }
            catch(SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Loads the Data Source Tags in a list 
        /// </summary>
        /// <param name="dataSourceList"></param>
        public void LoadDataSourceTags(List<DataSourceBase> dataSourceList)
        {
            // No try block here: a null list throws to the caller, while errors inside one data
            // source are handled by the single-source overload and the loop goes on.
            foreach (DataSourceBase dataSource in dataSourceList)
            {
                LoadDataSourceTags(dataSource);
            }
        }

        /// <summary>
        /// Used for loading only one data source's children tags 
        /// </summary>
        /// <param name="dataSource">The data source that should be loaded</param>
        public void LoadDataSourceTags(DataSourceBase dataSource)
        {
            try
            {
                // The wait cursor is reset in the finally block, even when loading fails.
                Cursor = Cursors.WaitCursor;
                // A null data source adds nothing and leaves the tree unchanged.
                if (dataSource != null)
                {
                    this._service = ServiceManager.GetSharePointService(this._templateMetadata.ServerUrl);
                    String dsName = dataSource.Name;
                    // Category is compared case-sensitively; only exactly Input gets the
                    // DefaultDatasource icon, every other value gets Datasource.
                    int dataSourceImage = TagImageIdentifiers.Datasource;
                    if (dataSource.Category == "Input")
                    {
                        dataSourceImage = TagImageIdentifiers.DefaultDatasource;
                    }
                    // Roots are appended without clearing, so each call adds one more root; the
                    // data source name serves as both key and text.
                    TreeNode parentNode = TagTreeViewControl.Nodes.Add(dsName, dsName, dataSourceImage, dataSourceImage);
                    // Root nodes carry the DataSourceBase, table nodes the string Table and leaf
                    // nodes no Tag, which lets event handlers tell the kinds apart.
                    parentNode.Tag = dataSource;
                    
                    foreach (Tag dataSourceTag in dataSource.Tags)
                    {
                        // IsTable is a string; a tag counts as a table only when it reads true in
                        // any casing, and a null value is treated as non-table.
                        if (dataSourceTag.IsTable != null && dataSourceTag.IsTable.ToLower() == true.ToString().ToLower())
                        {
                            // Since && binds tighter than ||, a table is skipped when a type
                            // filter is set with no tag filter, or when a tag filter is set and
                            // CanDisplayNode rejects it. Example: FilterTagType T with FilterTag
                            // empty skips every table; FilterTag WMLRSection_Orders skips a
                            // Customers table with no Orders anywhere beneath it.
                            if (this.FilterTagType != string.Empty && this.FilterTag == string.Empty || this.FilterTag != string.Empty && !this.CanDisplayNode(dataSourceTag.ChildTags, dataSourceTag.Name))
                            {
                                continue;
                              
                            }
                                // The table node's key is the technical name and its text the
                                // friendly name.
                                TreeNode dataSourceTableNode = parentNode.Nodes.Add(dataSourceTag.Name,
                                                                               dataSourceTag.FriendlyName,
                                                                               TagImageIdentifiers.Table, TagImageIdentifiers.Table);
                                dataSourceTableNode.Tag = "Table";
                                foreach (Tag childTag in dataSourceTag.ChildTags)
                                {
                                    // A null IsTable falls to the else branch, where
                                    // LoadTableChildTags handles it as a leaf.
                                    if (childTag.IsTable != null && childTag.IsTable.ToLower() == false.ToString().ToLower())
                                    {
                                        // Tables-only mode draws no plain columns, but their types
                                        // are still recorded below.
                                        if (!this.TablesOnly)
                                        {
                                            // All three conditions are needed to skip:
                                            // FilterTagType T, FilterTag Orders and a column of
                                            // type U is skipped, while the same column with
                                            // FilterTag empty is kept.
                                            if (this.FilterTagType != string.Empty && childTag.Type != this.FilterTagType &&
                                                this.FilterTag != string.Empty)
                                                continue;
                                            TreeNode dataSourceTableNodeChild =
                                                dataSourceTableNode.Nodes.Add(childTag.Name, childTag.FriendlyName,
                                                                              TagImageIdentifiers.Output, TagImageIdentifiers.Output);
                                            if (childTag.Calculation != null)
                                            {
                                                if (childTag.Calculation.Type == Lormevik.DocGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                                                {
                                                    dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.AggregateCalculation;
                                                    dataSourceTableNodeChild.SelectedImageIndex =
                                                        TagImageIdentifiers.AggregateCalculation;
                                                }
                                                else
                                                {
                                                    dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.CustomCalculation;
                                                    dataSourceTableNodeChild.SelectedImageIndex =
                                                        TagImageIdentifiers.CustomCalculation;
                                                }
                                            }
                                            // This image check runs after the calculation check,
                                            // so an image column shows the image icon even when it
                                            // also has a calculation.
                                            if (childTag.IsImageTag.ToLower() == true.ToString().ToLower())
                                            {
                                                dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.Image;
                                                dataSourceTableNodeChild.SelectedImageIndex =
                                                    TagImageIdentifiers.Image;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without ShowChildTableTags, a nested table is skipped
                                        // when its type differs from FilterTagType and no
                                        // FilterTag is set, or when FilterTag names neither it nor
                                        // its parent table nor anything beneath it. The next test
                                        // then loads it unless FilterTag equals both the parent
                                        // and the nested table names.
                                        if (!TablesOnly)
                                        {
                                            // If Show Child Table Tags is not checked, but table is specified as the tag filter, do not display child table tags of this dataSource Table tag
                                            if (!this.ShowChildTableTags && (childTag.Type != this.FilterTagType && this.FilterTag == string.Empty || 
                                                !string.IsNullOrEmpty(this.FilterTag) && childTag.Name != this.FilterTag.Replace("WMLRSection_", string.Empty) && dataSourceTag.Name != this.FilterTag.Replace("WMLRSection_", string.Empty) && 
                                                !this.CanDisplayNode(childTag.ChildTags, childTag.Name)))
                                                continue;
                                            // If filter tag is not set to dataSourceTag or dataSourceTag/childTag, then load child table tags
                                            if (this.FilterTag == string.Empty || this.FilterTag != dataSourceTag.Name || this.FilterTag != childTag.Name)
                                                LoadTableChildTags(dataSourceTableNode, childTag);
                                        }
                                        else
                                        {
                                            // In tables-only mode nested tables are loaded only
                                            // when a FilterTag is set.
                                            if (this.FilterTag != string.Empty) LoadTableChildTags(dataSourceTableNode, childTag);
                                        }
                                    }

                                    // Reached for every child not skipped by continue, including
                                    // those not drawn in tables-only mode; an existing name is
                                    // overwritten rather than added twice.
                                    if (this._tagTypes.Contains(childTag.Name))
                                        this._tagTypes[childTag.Name] = childTag.Type;
                                    else
                                        this._tagTypes.Add(childTag.Name, childTag.Type);
                                }
                            // Keeps a table tag from also being added as an input or output node
                            // below.
                            continue;
                        }
                        if (!this.TablesOnly)
                        {
                            // FilterTag plays no part for non-table tags; only the type filter
                            // applies.
                            if (this.FilterTagType == string.Empty || dataSourceTag.Type == this.FilterTagType)
                            {
                                TreeNode dataSourceNode;
                                // Any IsInputTag value other than true in any casing gives the
                                // output icon.
                                if (dataSourceTag.IsInputTag.ToLower() == "true")
                                {
                                    dataSourceNode = parentNode.Nodes.Add(dataSourceTag.Name,
                                                                                                dataSourceTag.FriendlyName,
                                                                                                TagImageIdentifiers.Input,
                                                                                                TagImageIdentifiers.Input);
                                }
                                else
                                {
                                    dataSourceNode = parentNode.Nodes.Add(dataSourceTag.Name,
                                                                                                dataSourceTag.FriendlyName,
                                                                                                TagImageIdentifiers.Output,
                                                                                                TagImageIdentifiers.Output);
                                }
                                if (dataSourceTag.IsImageTag.ToLower() == "true")
                                {
                                    dataSourceNode.ImageIndex = TagImageIdentifiers.Image;
                                    dataSourceNode.SelectedImageIndex = TagImageIdentifiers.Image;
                                }

                                // Here the calculation check runs after the image check, so a
                                // calculated image tag shows the calculation icon, the reverse of
                                // table columns above.
                                if (dataSourceTag.Calculation != null)
                                {
                                    // Every calculation type other than Aggregate gets the custom
                                    // calculation icon.
                                    if (dataSourceTag.Calculation.Type == Lormevik.DocGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                                    {
                                        dataSourceNode.ImageIndex = TagImageIdentifiers.AggregateCalculation;
                                        dataSourceNode.SelectedImageIndex = TagImageIdentifiers.AggregateCalculation;
                                    }
                                    else
                                    {
                                        dataSourceNode.ImageIndex = TagImageIdentifiers.CustomCalculation;
                                        dataSourceNode.SelectedImageIndex = TagImageIdentifiers.CustomCalculation;
                                    }
                                }
                                if (this._tagTypes.Contains(dataSourceTag.Name))
                                    this._tagTypes[dataSourceTag.Name] = dataSourceTag.Type;
                                else
                                    this._tagTypes.Add(dataSourceTag.Name, dataSourceTag.Type); 
                            }

                        }
                    }
                }
            }
            catch(SoapException soapEx)
            {
                // An exception stops this data source part way; nodes already added remain, and
                // the list overload moves on to the next source.
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Recursive method that finds a child tag within the list of tags 
        /// </summary>
        /// <param name="tags">The list of tags to search in</param>
        /// <param name="tagName">The name of the tag to search for</param>
        private Tag FindChildTag(List<Tag> tags, string tagName)
        {
            // Depth-first in list order: each tag is checked before its descendants, and the first
            // match ends the search. A null ChildTags is skipped, but a null top-level list
            // throws, so callers check for it.
            foreach (Tag t in tags)
            {
                if (t.Name == tagName)
                    return t;
                if (t.ChildTags == null)
                    continue;
                Tag tag = FindChildTag(t.ChildTags, tagName);
                if (tag != null)
                    return tag;

            }
            // Null means no tag of that name at any depth.
            return null;
        }

        /// <summary>
        /// Determines if a Tag Tree Node can be rendered based on the filter tag passed into the control
        /// </summary>
        /// <param name="tags">List of tags in dataSource</param>
        /// <param name="name">Tag name in dataSource</param>
        /// <returns></returns>
        private bool CanDisplayNode(List<Tag> tags, string name)
        {
            // An empty FilterTag lets every node through.
            if (this.FilterTag != string.Empty)
            {
                // FindChildTag also checks the top level, so childTag is found whenever tag is;
                // with a null list only the name comparison below can pass.
                var tag = tags == null ? null : tags.FirstOrDefault(t => t.Name == this.FilterTag.Replace("WMLRSection_", string.Empty));
                var childTag = tags == null ? null : FindChildTag(tags, this.FilterTag.Replace("WMLRSection_", string.Empty));
                // Example: FilterTag WMLRSection_Orders and name Customers returns true when an
                // Orders tag sits anywhere under Customers' children, and false otherwise.
                if (tag == null && childTag == null && name != this.FilterTag.Replace("WMLRSection_", string.Empty))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handle loading DataSource Table Child Tags (for any categories in the DataSource Table)
        /// Recursive method for loading a table tag's children
        /// </summary>
        /// <param name="dataSourceTableNode"></param>
        /// <param name="childTag"></param>
        private void LoadTableChildTags(TreeNode dataSourceTableNode, Tag childTag)
        {
            // A tag whose IsTable is null or not true goes to the leaf branch below.
            if (childTag.IsTable != null)
            {
                if (childTag.IsTable.ToLower() == true.ToString().ToLower())
                {
                    // Nested tables become subtable nodes tagged Table, the same as top-level
                    // tables.
                    TreeNode dataSourceTableSubtableNode = dataSourceTableNode.Nodes.Add(childTag.Name,
                                                                                         childTag.FriendlyName,
                                                                                         TagImageIdentifiers.Table,
                                                                                         TagImageIdentifiers.Table);
                    dataSourceTableSubtableNode.Tag = "Table";

                    if (childTag.IsImageTag.ToLower() == true.ToString().ToLower())
                    {
                        dataSourceTableSubtableNode.ImageIndex = TagImageIdentifiers.Image;
                        dataSourceTableSubtableNode.SelectedImageIndex = TagImageIdentifiers.Image;
                    }
                    // When the parent node's name equals the stripped FilterTag, nested tables
                    // under this subtable are left out while its plain columns still load.
                    // Example: FilterTag WMLRSection_Orders and parent node Orders, so a
                    // grandchild table is skipped.
                    var showChildTagsIfThisIsTheWMLRSection = true;
                    if (this.FilterTag != string.Empty && dataSourceTableNode.Name == this.FilterTag.Replace("WMLRSection_", string.Empty))
                    {
                        showChildTagsIfThisIsTheWMLRSection = false;
                    }
                    // Each child recurses once: non-table children end in the leaf branch, tables
                    // nest further.
                    foreach (Tag childTagsTag in childTag.ChildTags)
                    {
                        if (childTagsTag.IsTable.ToLower() == true.ToString().ToLower() &&
                            showChildTagsIfThisIsTheWMLRSection)
                        {
                            LoadTableChildTags(dataSourceTableSubtableNode, childTagsTag);
                        }
                        else if (childTagsTag.IsTable.ToLower() == false.ToString().ToLower())
                        {
                            LoadTableChildTags(dataSourceTableSubtableNode, childTagsTag);
                        }
                    }
                    return;
                }
            }
            // In tables-only mode a leaf adds neither a node nor a TagTypes entry.
            if (!this.TablesOnly)
            {
                // Same three-part skip rule as for top-level table columns: it applies only when
                // both filters are set and the type differs.
                if (this.FilterTagType != string.Empty && childTag.Type != this.FilterTagType &&
                    this.FilterTag != string.Empty)
                    return;
                TreeNode dataSourceTableNodeChild = dataSourceTableNode.Nodes.Add(childTag.Name, childTag.FriendlyName,
                                                                                  TagImageIdentifiers.Output, TagImageIdentifiers.Output);

                if (childTag.IsImageTag.ToLower() == true.ToString().ToLower())
                {
                    dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.Image;
                    dataSourceTableNodeChild.SelectedImageIndex = TagImageIdentifiers.Image;
                }

                // The calculation check runs after the image check here, so the calculation icon
                // wins for leaves added through this method.
                if (childTag.Calculation != null)
                {
                    if (childTag.Calculation.Type == Lormevik.DocGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                    {
                        dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.AggregateCalculation;
                        dataSourceTableNodeChild.SelectedImageIndex = TagImageIdentifiers.AggregateCalculation;
                    }
                    else
                    {
                        dataSourceTableNodeChild.ImageIndex = TagImageIdentifiers.CustomCalculation;
                        dataSourceTableNodeChild.SelectedImageIndex = TagImageIdentifiers.CustomCalculation;
                    }
                }
                if (this._tagTypes.Contains(childTag.Name))
                    this._tagTypes[childTag.Name] = childTag.Type;
                else
                    this._tagTypes.Add(childTag.Name, childTag.Type);
            }
        }

        /// <summary>
        /// Expands all the tree view nodes
        /// </summary>
        public void ExpandAll()
        {
            TagTreeViewControl.ExpandAll();
        }

        /// <summary>
        /// Collapses all the tree view nodes
        /// </summary>
        public void CollapseAll()
        {
            TagTreeViewControl.CollapseAll();
        }

        /// <summary>
        /// Depth-first search by node key, which is the tag's technical name and not its friendly
        /// text; returns the first match in tree order, or null. Pass NodesCollection to search the
        /// whole tree.
        /// </summary>
        public TreeNode FindTagByName(TreeNodeCollection nodeCollection, string tagTechnicalName)
        {
            TreeNode foundNode = null;
            foreach(TreeNode node in nodeCollection)
            {
                if (node.Name == tagTechnicalName)
                {
                    foundNode = node;
                    break;
                }

                // The recursive result replaces foundNode each time, so it is null again after a
                // subtree without a match and the loop continues.
                foundNode = FindTagByName(node.Nodes, tagTechnicalName);
                if (foundNode != null)
                    break;
            }
            return foundNode;
        }
        #endregion

        #region Class Variables
        
        /// <summary>
        /// Positions in TagImageList as set by the designer; reordering the image list changes
        /// which icon each constant shows.
        /// </summary>
        public class TagImageIdentifiers
        {
            public const int Table = 0;
            public const int Input = 2;
            public const int Output = 3;
            public const int Datasource = 5;
            public const int Image = 9;
            public const int CustomCalculation = 11;
            public const int AggregateCalculation = 12;
            public const int DefaultDatasource = 13;
        }

        #region Handle OnAfterSelect
        /// <summary>
        /// These events are re-raised from the inner TreeView with its own sender, so handlers
        /// receive the TreeView rather than this control.
        /// </summary>
        public delegate void OnAfterSelectHandler(object sender, TreeViewEventArgs e);
        public event OnAfterSelectHandler AfterSelect;
        #endregion

        #region Handle OnNodeMouseDoubleClick
        public delegate void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e);
        public event OnNodeMouseDoubleClick NodeMouseDoubleClick;
        #endregion

        #region Handle DragItems
        public delegate void OnItemDragHandler(object sender, ItemDragEventArgs e);
        public event OnItemDragHandler ItemDrag;
        #endregion

        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Replaced on every load call from TemplateMetadata.ServerUrl.
        /// </summary>
        private SharePoint _service;

        private bool _tablesOnly = false;
        private bool _showChildTableTags;

        /// <summary>
        /// A list of ListField objects
        /// </summary>
        private List<String[]> _listFields = new List<String[]>();

        /// <summary>
        /// The Basic types of all the Tags
        /// </summary>
        private Hashtable _tagTypes = new Hashtable();

        /// <summary>
        /// The filters are compared with string.Empty and not checked for null, so assigning null
        /// does not count as turning a filter off.
        /// </summary>
        private string _filterTagType = string.Empty;
        private string _filterTag = String.Empty;
        #endregion


        #region Event Handlers

        /// <summary>
        /// Handle Invoking After_Select delegate
        /// </summary>
        private void TagTreeViewControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Forwarded only when a subscriber is attached; otherwise the selection passes
            // silently.
            if(AfterSelect != null)
            {
                AfterSelect(sender, e);
            }

        }

        /// <summary>
        /// Handle Item_Drag delegate being invoked
        /// </summary>
        private void TagTreeViewControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.ItemDrag != null)
            {
                this.ItemDrag(sender, e);
            }
        }

        /// <summary>
        /// Handle Invoke Node Double Click Event
        /// </summary>
        private void TagTreeViewControl_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (NodeMouseDoubleClick != null)
            {
                NodeMouseDoubleClick(sender, e);
            }
        }
        /// <summary>
        /// Handle appropriate font styling for current selected node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagTreeViewControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // The previous node's font is reset before the new one is bolded, so only the node
            // being selected keeps bold styling from here; each call builds new Font objects from
            // the tree's own font.
            if (this.TagTreeViewControl.SelectedNode != null)
            {
                this.TagTreeViewControl.SelectedNode.NodeFont = new System.Drawing.Font(this.TagTreeViewControl.Font.FontFamily, this.TagTreeViewControl.Font.Size, System.Drawing.FontStyle.Regular);
            }

            e.Node.NodeFont = new System.Drawing.Font(this.TagTreeViewControl.Font.FontFamily, this.TagTreeViewControl.Font.Size, System.Drawing.FontStyle.Bold);
        }
        #endregion
    }
    
}
