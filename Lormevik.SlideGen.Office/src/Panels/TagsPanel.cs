/*
 * Hosts the PowerPoint task-pane control that shows a template's data sources and tags in a tree,
 * inserts dragged tags into slides, and lists the tags the open presentation actually uses. The
 * constructor reads the license and the table properties stored in the presentation's custom XML.
 * It then fills the tree and prunes table properties whose shapes no longer exist. The source and
 * tag button handlers first call AdminAllowed and then CanInsert, and persist their changes
 * through _templateMetadata.SaveProperties. When a source edit renames custom fields, the new
 * names are pushed into charts, calculated tags, template properties, conditions and slide
 * content. ShowTags rebuilds the used-tags list and then raises TagsRefresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.DataSourceBuilders;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SlideGen.Office.WSTemplates;
using Lormevik.SystemFramework.Exceptions;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace Lormevik.SlideGen.Office.Panels
{
    /// <summary>
    /// Keeps the template metadata, the deserialized table properties, the license and two service
    /// proxies for the panel's whole lifetime. Handlers read these shared fields instead of
    /// reloading them, so a change made through one handler is seen by the next.
    /// </summary>
    public class TagsPanel : UserControl
    {
        #region Member Variables, Delegates and Events

        /// <summary>
        /// Receives the field entries that the tag tree exposed through ListFields when the panel
        /// was built, copied into an array by ShowTags.
        /// </summary>
        public delegate void OnTagsRefreshHandler(string[][] listFields);

        /// <summary>
        /// Raised at the end of ShowTags, after the used-tags list and the count label have been
        /// rebuilt; ShowTags skips it when nothing is subscribed.
        /// </summary>
        public event OnTagsRefreshHandler TagsRefresh;

        #endregion

        #region Private Fields

        /// <summary>
        /// Supplies the server URL, the owner presentation and the data-source, property and
        /// condition definitions; calling SaveProperties on it persists edits made from this panel.
        /// </summary>
        private TemplateMetadata _templateMetadata;

        /// <summary>
        /// Table and chart properties stored as one serialized string under the custom XML key
        /// TemplateTableProperties. Every change is written back by serializing the whole object
        /// again, never a single entry.
        /// </summary>
        private TemplateDataProperties _templateDataProperties;

        /// <summary>
        /// Replaced in the constructor by the tree's ListFields, then handed to DataSourceBuilder
        /// and raised through TagsRefresh.
        /// </summary>
        private List<string[]> _SPListFields = new List<string[]>();

        /// <summary>
        /// The presentation that slides, shapes, sections and custom XML are read from and written
        /// to.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Presentation _presentation;

        /// <summary>
        /// Set by the CheckDataSourceUsage methods to the tag or node that blocks a source change,
        /// then used to build the delete message. It only holds a current value right after a check
        /// has returned false.
        /// </summary>
        private string _foundTagInDataSource = string.Empty;

        /// <summary>
        /// Set only by CheckDataSourceUsageForShape, to the title of the table or chart shape that
        /// uses the source; the delete handler passes it as the second format argument.
        /// </summary>
        private string _foundShapeInDataSource = string.Empty;

        /// <summary>
        /// Its Edition is read on every tree selection: WORKSPACE turns off the add, edit and
        /// delete tag buttons.
        /// </summary>
        private Lormevik.SlideGen.Contracts.License _license;

        /// <summary>
        /// Admin service proxy; used here to fetch the current license.
        /// </summary>
        private SharePointAdmin _serviceAdmin;

        /// <summary>
        /// Template service proxy; used to build a fresh default data-source definition on refresh.
        /// </summary>
        private Templates _templateService;

        #endregion

        #region Constructors

        /// <summary>
        /// The services and the owner presentation are taken from templateMetadata before
        /// InitializeComponent, because the try block needs both. SoapException, business and
        /// validation errors are shown to the user. Any other exception is shown as a system error,
        /// and the fields assigned after the failing step keep their defaults.
        /// </summary>
        public TagsPanel(TemplateMetadata templateMetadata)
        {
            //Initialise value
            _templateMetadata = templateMetadata;
            // Both proxies are created from the same server URL outside the try block below, so an
            // exception here leaves the constructor instead of being shown by those catch
            // handlers.
            _serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
            _templateService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);
            _presentation = templateMetadata.OwnerPresentation;

            //Initialise component
            InitializeComponent();

            // Load necessary properties and service
            try
            {
                // The license arrives as bytes, requested for the user's culture LCID, and is
                // deserialized into a License.
                _license =
                    Serialiser.DeserializeByteArray<Lormevik.SlideGen.Contracts.License>(
                        _serviceAdmin.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));
                // The same custom XML key is written again by InsertTableTag,
                // UpdateChartProperties and CleanupTables, so all of them share one stored object.
                _templateDataProperties =
                    Serialiser.DeserializeString<TemplateDataProperties>(
                        UtilCustomXml.GetProperties(_presentation, "TemplateTableProperties"));

                // A presentation without saved table properties yields null; an empty instance
                // gives the later Add and cleanup calls an object to work on.
                if (_templateDataProperties == null)
                {
                    _templateDataProperties = new TemplateDataProperties();
                }

                // Wired here rather than in InitializeComponent; each click on the used-tags tab
                // rescans the presentation through ShowTags instead of reusing an earlier list.
                UsedTagsTabItem.Click += UsedTagsTabItem_Click;
                TemplateDataSourcesDefinition source = _templateMetadata.Properties.DataSourcesDefinition;
                // The refresh link is only enabled here when an Input-category source exists;
                // otherwise this code leaves it as InitializeComponent set it.
                DataSourceBase firstDataSource = source.DataSources.FirstOrDefault(ds => ds.Category == "Input");
                if (firstDataSource != null)
                {
                    lnkRefresh.Enabled = true;
                }

                // The tree needs the metadata before LoadTemplateTags runs; ShowChildTableTags is
                // switched on so the children of tables appear beneath them.
                TagsTreeView.TemplateMetadata = templateMetadata;
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.LoadTemplateTags(source);

                // A temporary node with one child is added, the whole tree is expanded and
                // collapsed while it is there, and the node is removed again. Later tree reloads
                // in the add, edit and delete source handlers also follow up with an ExpandAll and
                // CollapseAll pair.
                TreeNode tmpNode = TagsTreeView.NodesCollection.Add("BufferNode");
                tmpNode.Nodes.Add("Node");

                TagsTreeView.ExpandAll();
                TagsTreeView.CollapseAll();

                tmpNode.Remove();

                // Read after LoadTemplateTags, so the list reflects the sources that were just
                // loaded.
                _SPListFields = TagsTreeView.ListFields;
                // Runs last because it prunes _templateDataProperties, which has to be assigned
                // first.
                CleanupTables();
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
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
                // The message is built from the localized prefix for the exception category, a
                // line break and the exception text; every handler in this panel uses the same
                // pattern.
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Every click on the used-tags tab rebuilds the list from the presentation.
        /// </summary>
        private void UsedTagsTabItem_Click(object sender, EventArgs e)
        {
            ShowTags();
        }

        /// <summary>
        /// Handles drags from both TagsTreeView and SearchTreeView, which InitializeComponent wires
        /// to this method. The clipboard is saved and cleared first, and the finally block puts it
        /// back even when an insert fails. An empty clipboard, returned as null, is not restored.
        /// </summary>
        private void TagsTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Backup the current clipboard and clear
            IDataObject backupData = Clipboard.GetDataObject();
            Clipboard.Clear();

            try
            {
                // DPI is read before the drag starts and passed down to the insert helpers
                // together with the cursor position.
                float dpi = CreateGraphics().DpiX;
                var draggedNode = e.Item as TreeNode;
                var tv = sender as TreeView;
                if (draggedNode == null || tv == null)
                {
                    return;
                }

                // DoDragDrop returns only when the drag ends. The empty string payload only drives
                // the drag feedback; the insert below uses the node and the cursor position at the
                // time of release.
                tv.DoDragDrop("", DragDropEffects.Copy);

                //Get the current cursor value
                Rectangle screenRectangle = RectangleToScreen(ClientRectangle);
                // A release whose X falls inside this panel's horizontal screen span counts as
                // cancelled. Example: a panel at Left 1200 with Width 300 covers X 1200 to 1499,
                // so a release at 1350 returns and a release at 600 goes on to insert. Only X is
                // tested.
                if (Cursor.Position.X >= screenRectangle.Left
                    && Cursor.Position.X < (screenRectangle.Left + screenRectangle.Width))
                {
                    return;
                }

                // Three cases follow. A node tagged Table is inserted as a table shape through the
                // properties dialog. A child of a Table node is inserted only on a repeating slide
                // for that same table. Any other node is passed to InsertTag.
                if (draggedNode.Tag != null && draggedNode.Tag.ToString() == "Table")
                {
                    var dataSource = GetDataSourceBase(draggedNode);
                    // The table tag is searched for by Name among the owning source's top-level
                    // Tags only; if none is found, the drag ends without inserting anything.
                    Tag tableTag = dataSource.Tags.FirstOrDefault(tag => tag.Name == draggedNode.Name);
                    if (tableTag == null)
                    {
                        return;
                    }

                    InsertTableTag(tableTag, dpi);
                }
                else if (draggedNode.Parent != null && draggedNode.Parent.Tag != null &&
                         draggedNode.Parent.Tag.ToString() == "Table")
                {
                    // The selected slide's REPEATINGTABLEKEY must equal the parent table node's
                    // Name, otherwise the dropped column tag is not inserted.
                    string tableName = GetRepeatingSlideTableName();
                    if (tableName == draggedNode.Parent.Name)
                    {
                        InsertTag(draggedNode, dpi);
                    }
                }
                else
                {
                    InsertTag(draggedNode, dpi);
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally // Restore the clipboard
            {
                if (backupData != null)
                {
                    Clipboard.SetDataObject(backupData);
                }
            }
        }

        /// <summary>
        /// Shows the table properties dialog for a dragged table tag, draws the table at the drop
        /// point and records its properties in the presentation's custom XML.
        /// </summary>
        private void InsertTableTag(Tag tableTag, float dpi)
        {
            // Coordinates are taken from the cursor before the modal dialog opens, while the
            // cursor still marks the drop point.
            float[] coordinates = UtilSlide.TransformCursorToSlideCoordinates(_presentation, dpi);

            //Show table properties dialog
            using (var dialog = new TablePropertiesDialog(_templateMetadata, tableTag))
            {
                // Cancelling returns before anything is added or saved, so the presentation and
                // stored properties stay as they were.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                TableProperties properties = dialog.GetTableProperties();

                //Initialize table properties 
                properties.TagName = tableTag.Name;

                //Draw the table with the initialized values
                Shape newTable = null;
                // A table tag without child tags is drawn as a dynamic table built from the tag
                // itself and is flagged IsDynamic; a tag with children goes through CreateTable
                // using only the dialog's properties.
                if (tableTag.ChildTags.Count == 0)
                {
                    properties.IsDynamic = true;
                    newTable = UtilTable.CreateDynamicTable(
                        _presentation, properties.UniqueId,
                        tableTag, properties, coordinates);
                }
                else
                {
                    newTable = UtilTable.CreateTable(_presentation, properties, coordinates);
                }

                // When no shape was drawn, nothing is recorded, so entries are only added for
                // tables that exist. CleanupTables later drops entries whose TABLEID no longer
                // appears on any slide, master or layout.
                if (newTable == null)
                {
                    return;
                }

                // Save information about the drawn table
                _templateDataProperties.TableProperties.Add(properties);
            }

            // Runs after the dialog is disposed and replaces the whole TemplateTableProperties
            // part with a fresh serialization.
            UtilCustomXml.SaveProperties(
                _presentation, "TemplateTableProperties",
                Serialiser.SerializeToString(_templateDataProperties));
        }

        /// <summary>
        /// Looks the tag up by Name anywhere in the owning source through FindTagByName and inserts
        /// it at the cursor, either as an image or as text; if no tag is found, nothing is
        /// inserted.
        /// </summary>
        private void InsertTag(TreeNode draggedNode, float dpi)
        {
            // Extract node properties
            DataSourceBase dataSource = GetDataSourceBase(draggedNode);
            Tag tag = dataSource.FindTagByName(draggedNode.Name);

            if (tag == null)
            {
                return;
            }

            int imageIndex = draggedNode.ImageIndex;
            // For nodes with tree image index 9, a missing width or height defaults to "200" and
            // is written back onto the tag. Both values go through Int32.Parse, so a non-numeric
            // size throws and is shown by the drag handler's catch.
            if (imageIndex == 9)
            {
                if (tag.ImageWidth == null)
                {
                    tag.ImageWidth = "200";
                }

                if (tag.ImageHeight == null)
                {
                    tag.ImageHeight = "200";
                }

                UtilImage.InsertImage(
                    _presentation, draggedNode.Name,
                    tag.FriendlyName, Int32.Parse(tag.ImageWidth), Int32.Parse(tag.ImageHeight), dpi);
            }
            else
            {
                // Any other node is inserted as a text tag using the tag's Name, not its friendly
                // name.
                UtilTextBox.SafeInsertTextTag(_presentation, _presentation.Application, tag.Name, dpi);
            }
        }

        private DataSourceBase GetDataSourceBase(TreeNode node)
        {
            object objectFolder = node.Tag;
            while (objectFolder == null || objectFolder.GetType() != typeof(DataSourceBase))
            {
                node = node.Parent;
                objectFolder = node.Tag;
                if (node == null)
                {
                    return null;
                }
            }

            return (DataSourceBase)node.Tag;
        }

        /// <summary>
        /// Updates the enabled state of the six source and tag buttons for the node that was just
        /// selected.
        /// </summary>
        private void TagsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A tag here means a node whose Tag is set and is not the string Table; the default
            // input source is recognised by the tree's DefaultDatasource image.
            bool isTag = (e.Node != null) && (e.Node.Tag != null) && (e.Node.Tag.ToString() != "Table");
            bool isInputDataSource = isTag && e.Node.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.DefaultDatasource;
            bool isTable = (e.Node != null) && (e.Node.Tag != null) && (e.Node.Tag.ToString() == "Table") && e.Node.Nodes.Count > 0;
            bool isChildTag = (e.Node != null) && e.Node.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.CustomCalculation || e.Node.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.AggregateCalculation;

            // The WORKSPACE edition turns the three tag buttons off even where the selection would
            // allow them; other editions follow the selection alone.
            bool isnotWorkspaceEnabled = _license.Edition != "WORKSPACE";
            btnDeleteSource.Enabled = isTag;
            // The default data source can be deleted from here but not edited.
            btnEditSource.Enabled = isTag & !isInputDataSource;

            // Adding a calculated tag needs a tag node or a table node with children.
            btnAddTag.Enabled = (!isTag && !isTable) ? false : isnotWorkspaceEnabled;
            btnEditTag.Enabled = !isChildTag ? false : isnotWorkspaceEnabled;
            btnDeleteTag.Enabled = !isChildTag ? false : isnotWorkspaceEnabled;
        }

        /// <summary>
        /// On the tags tab, with an Input source present, replaces that source with a default
        /// definition that the template service builds from the site, web, list and template IDs,
        /// keeping the old source's calculated tags. On the used-tags tab, or when there is no
        /// Input source, it only rescans the used tags.
        /// </summary>
        private void RefreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TemplateDataSourcesDefinition tds = _templateMetadata.Properties.DataSourcesDefinition;
            DataSourceBase firstDataSource = tds.DataSources.FirstOrDefault(ds => ds.Category == "Input");
            if (firstDataSource != null && tabControl1.SelectedTab != UsedTagsTabItem)
            {
                byte[] defaultsource = _templateService.CreateDefaultDataSourcesDefinition(
                    _templateMetadata.Properties.SiteID,
                    _templateMetadata.Properties.WebID,
                    _templateMetadata.Properties.AssociatedListID,
                    _templateMetadata.Properties.UniqueID,
                    CultureInfo.CurrentCulture.LCID);

                // The service returns the definition as bytes, which are deserialized into a
                // single DataSourceBase.
                DataSourceBase defaultDataSource = Serialiser.DeserializeByteArray<DataSourceBase>(defaultsource);
                // The old source is removed before the new one is added, so the refreshed source
                // ends up last in DataSources rather than in its earlier position.
                tds.DataSources.Remove(firstDataSource);

                //Set calculated tags
                var CalculatedTags = new List<Tag>();
                // Only top-level tags that carry a Calculation are copied onto the new source;
                // plain field tags come from the new definition.
                foreach (Tag tag in firstDataSource.Tags)
                {
                    if (tag.Calculation != null)
                    {
                        CalculatedTags.Add(tag);
                    }
                }

                defaultDataSource.Tags.AddRange(CalculatedTags);

                tds.DataSources.Add(defaultDataSource);
                // The metadata is saved before the tree is reloaded from the updated definition.
                _templateMetadata.SaveProperties();
                TagsTreeView.LoadTemplateTags(tds);
            }
            else
            {
                Reload();
            }
        }

        private void GotoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                GotoSelectedItem();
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the first selected entry of the used-tags list. For a shape entry, the linked
        /// XML, the TAG and TITLE tags and then the shape itself are removed. The list item is
        /// dropped as well, and ShowTags rebuilds the list afterwards.
        /// </summary>
        private void DeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (DocListView.SelectedItems[0].Tag is Shape)
                {
                    var eachShape = DocListView.SelectedItems[0].Tag as Shape;

                    // Delete the associated XML linked to the shape
                    CommonFunctions.DeleteLinkedXml(_templateMetadata, eachShape);

                    eachShape.Tags.Delete("TAG");
                    eachShape.Tags.Delete("TITLE");
                    (DocListView.SelectedItems[0].Tag as Shape).Delete();
                }

                // The Tag is cleared before Remove, so the detached item no longer refers to the
                // deleted shape.
                DocListView.SelectedItems[0].Tag = null;
                DocListView.SelectedItems[0].Remove();
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception)
            { }

            // Sits outside the try block, so the list is rebuilt from the presentation whatever
            // happened above.
            ShowTags();
        }

        /// <summary>
        /// After the builder dialog returns OK, the tree loads the new source and DataSources is
        /// rebuilt from the tree's top-level nodes. Only nodes that have children and whose Tag is
        /// a DataSourceBase are kept, so a source that shows no tags in the tree is not stored.
        /// </summary>
        private void btnAddSource_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                TemplateDataSourcesDefinition tds = _templateMetadata.Properties.DataSourcesDefinition;

                using (var builder = new DataSourceBuilder(_templateMetadata, _SPListFields))
                {
                    if (builder.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    TagsTreeView.LoadDataSourceTags(builder.DataSource);
                    // The list is replaced rather than appended to, so the stored order follows
                    // the tree's node order.
                    tds.DataSources = new List<DataSourceBase>();
                    foreach (TreeNode eachNode in TagsTreeView.NodesCollection)
                    {
                        if (eachNode.Nodes.Count > 0 && eachNode.Tag is DataSourceBase)
                        {
                            tds.DataSources.Add(eachNode.Tag as DataSourceBase);
                        }
                    }

                    _templateMetadata.SaveProperties();
                    TagsTreeView.ExpandAll();
                    TagsTreeView.CollapseAll();

                    // Adding an Input source enables the default-source refresh link.
                    if (builder.DataSource.Category == "Input")
                    {
                        lnkRefresh.Enabled = true;
                    }
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception)
            { }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds the stored source whose Name matches the selected node's source. If that source is
        /// used in single tags, content sections, repeating sections or table and chart shapes, the
        /// user is warned and may stop. Then the builder dialog replaces the source, and renames of
        /// custom fields are pushed through the presentation.
        /// </summary>
        private void btnEditSource_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                if (TagsTreeView.SelectedNode == null)
                {
                    return;
                }

                TemplateDataSourcesDefinition tds = _templateMetadata.Properties.DataSourcesDefinition;

                DataSourceBase dataSource = tds.DataSources.FirstOrDefault(ds =>
                {
                    var selectedDataSource = TagsTreeView.SelectedNode.Tag as DataSourceBase;
                    return selectedDataSource != null && ds.Name == selectedDataSource.Name;
                });

                if (dataSource != null)
                {
                    // The checks form an else-if chain, so a later check runs only when the
                    // earlier ones pass, and at most one warning is shown.
                    if (!CheckDataSourceUsageForSingleTags(dataSource.Tags))
                    {
                        DialogResult answer = MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject(
                                "Warning_EditDataSource",
                                CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject(
                                "Caption_EditDataSource",
                                CultureInfo.CurrentCulture),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                        if (answer == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (!CheckDataSourceUsageForContentSection())
                    {
                        DialogResult answer = MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject(
                                "Warning_EditDataSource",
                                CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject(
                                "Caption_EditDataSource",
                                CultureInfo.CurrentCulture),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                        if (answer == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (!CheckDataSourceUsageForRepeatingSection())
                    {
                        DialogResult answer = MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject(
                                "Warning_EditDataSource",
                                CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject(
                                "Caption_EditDataSource",
                                CultureInfo.CurrentCulture),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                        if (answer == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (!CheckDataSourceUsageForShape())
                    {
                        DialogResult answer = MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject(
                                "Warning_EditDataSource",
                                CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject(
                                "Caption_EditDataSource",
                                CultureInfo.CurrentCulture),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                        if (answer == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                // The builder is opened with the selected node's source even when no stored copy
                // was found. On OK, the stored copy, if there is one, is removed and the tree node
                // is replaced by the builder's result.
                using (var builder = new DataSourceBuilder(_templateMetadata, _SPListFields, TagsTreeView.SelectedNode.Tag as DataSourceBase))
                {
                    if (builder.ShowDialog() == DialogResult.OK)
                    {
                        if (tds != null && TagsTreeView.SelectedNode.Tag != null && dataSource != null)       // remove the data source
                        {
                            tds.DataSources.Remove(dataSource);
                        }

                        TagsTreeView.SelectedNode.Remove();
                        TagsTreeView.LoadDataSourceTags(builder.DataSource);

                        if (tds != null)
                        {
                            // An Input source is inserted at index 0 and any other source is
                            // appended, so the default source comes first in DataSources.
                            if (builder.DataSource.Category == "Input")     // Append or insert the new data source
                            {
                                tds.DataSources.Insert(0, builder.DataSource);
                            }
                            else
                            {
                                tds.DataSources.Add(builder.DataSource);
                            }
                        }

                        _templateMetadata.SaveProperties();
                        TagsTreeView.ExpandAll();
                        TagsTreeView.CollapseAll();
                    }

                    // For a source with the Custom provider type, each old-to-new rename reported
                    // by the builder is pushed into charts, calculated tags, template properties,
                    // conditions and slide content, and then the presentation is saved.
                    if (builder.DataSource.DataProvider.Type == SharePointSourceType.Custom)
                    {
                        if (builder.CustomDataSourceUsedTags != null && builder.CustomDataSourceUsedTags.Count > 0)
                        {
                            // Charts are updated once with the whole rename list, before the
                            // per-rename loop, because UpdateChartProperties matches series
                            // against all renames at once.
                            UpdateChartProperties(builder.CustomDataSourceUsedTags);
                            foreach (var eachUsedTag in builder.CustomDataSourceUsedTags)
                            {
                                // Order within one rename: calculated tags, which also saves the
                                // metadata, then the template name and field mapping, then
                                // conditions, and finally slide tags and text.
                                UpdateCalculatedTags(eachUsedTag.OldValue, eachUsedTag.NewValue, builder.DataSource);
                                UpdateTemplateProperties(eachUsedTag.OldValue, eachUsedTag.NewValue);
                                UpdateTemplateConditions(eachUsedTag.OldValue, eachUsedTag.NewValue);
                                UpdateSingleTags(eachUsedTag.OldValue, eachUsedTag.NewValue);
                            }
                        }
                        _presentation.Save();
                    }
                }

                // Reached on every path that does not return early, so the tree is rebuilt from
                // the full definition after any change.
                TagsTreeView.LoadTemplateTags(tds);
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refuses deletion when any usage check fails and names the blocking tag, plus the shape
        /// for tables and charts, from the shared _found fields. Only when all four checks pass
        /// does it ask for confirmation, then removes and saves the source before removing its
        /// node.
        /// </summary>
        private void btnDeleteSource_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                if (TagsTreeView.SelectedNode == null)
                {
                    return;
                }

                TemplateDataSourcesDefinition tds = _templateMetadata.Properties.DataSourcesDefinition;

                //Convert to Datasource object, 
                // to check if it is in use
                if (tds != null)
                {
                    if (TagsTreeView.SelectedNode.Tag != null)
                    {
                        DataSourceBase dataSource =
                            tds.DataSources.FirstOrDefault(ds =>
                            {
                                var selectedDataSource = TagsTreeView.SelectedNode.Tag as DataSourceBase;
                                return selectedDataSource != null && ds.Name == selectedDataSource.Name;
                            });

                        if (dataSource != null)
                        {
                            // The checks run in the same order as in btnEditSource_Click; the
                            // first failure selects which message is shown.
                            if (!CheckDataSourceUsageForSingleTags(dataSource.Tags))
                            {
                                string deletingDsMsg =
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_FailDeleteDataSourceTags",
                                        CultureInfo.CurrentCulture);
                                MessageBox.Show(
                                    string.Format(deletingDsMsg, _foundTagInDataSource),
                                    ResourceManager.GetGlobalResourceObject(
                                        "Caption_FailDeleteDataSource",
                                        CultureInfo.CurrentCulture),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                return;
                            }
                            else if (!CheckDataSourceUsageForContentSection())
                            {

                                // This message is built by concatenating the start and end
                                // resources around the found node text rather than by formatting.
                                MessageBox.Show(
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_FailDeleteDataSourceStart",
                                        CultureInfo.CurrentCulture) + _foundTagInDataSource +
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_FailDeleteDataSourceEnd",
                                        CultureInfo.CurrentCulture),
                                    ResourceManager.GetGlobalResourceObject(
                                        "Caption_FailDeleteDataSource",
                                        CultureInfo.CurrentCulture),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                return;
                            }
                            else if (!CheckDataSourceUsageForRepeatingSection())
                            {
                                string deletingDsMsg =
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_FailDeleteDataSourceRepeatingSections",
                                        CultureInfo.CurrentCulture);
                                MessageBox.Show(
                                    string.Format(deletingDsMsg, _foundTagInDataSource),
                                    ResourceManager.GetGlobalResourceObject(
                                        "Caption_FailDeleteDataSource",
                                        CultureInfo.CurrentCulture),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                return;
                            }
                            else if (!CheckDataSourceUsageForShape())
                            {
                                string deletingDsMsg =
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_FailDeleteDataSourceTable",
                                        CultureInfo.CurrentCulture);
                                // This format call receives two arguments: {0} is the tag name and
                                // {1} is the title of the shape that uses it.
                                MessageBox.Show(
                                    string.Format(deletingDsMsg, _foundTagInDataSource, _foundShapeInDataSource),
                                    ResourceManager.GetGlobalResourceObject(
                                        "Caption_FailDeleteDataSource",
                                        CultureInfo.CurrentCulture),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                return;
                            }
                            else
                            {
                                // The selected node's text is appended to the question, followed
                                // by a closing quote and a question mark.
                                if (MessageBox.Show(
                                    ResourceManager.GetGlobalResourceObject(
                                        "Message_ConfirmDeleteDataSource",
                                        CultureInfo.CurrentCulture) + TagsTreeView.SelectedNode.Text + "'?",
                                    ResourceManager.GetGlobalResourceObject(
                                        "Caption_ConfirmDeleteDataSource",
                                        CultureInfo.CurrentCulture),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Removing an Input source disables the refresh link, the
                                    // reverse of the enabling in the constructor and the add
                                    // handler.
                                    if (dataSource.Category == "Input")
                                    {
                                        lnkRefresh.Enabled = false;
                                    }

                                    // The model is updated and saved before the tree node is
                                    // removed.
                                    tds.DataSources.Remove(dataSource);
                                    _templateMetadata.SaveProperties();

                                    TagsTreeView.SelectedNode.Remove();
                                    TagsTreeView.ExpandAll();
                                    TagsTreeView.CollapseAll();
                                }
                            }
                        }
                    }
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception)
            { }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// For each shape whose TAG starts with SMLChart_ and that holds a chart, looks up the
        /// chart properties by the GUID after the prefix. It then renames matching series, sets the
        /// renamed title as TagName, redraws the chart and saves the table properties.
        /// </summary>
        private void UpdateChartProperties(List<CustomDataBuilder.UsedTags> customDataSourceUsedTags)
        {
            Slides slides = _presentation.Slides;
            bool needToSave = false;
            foreach (Slide eachSlide in slides)
            {
                foreach (Shape shape in eachSlide.Shapes)
                {
                    // A missing tag reads as an empty string here, which the string.Empty checks
                    // elsewhere in this file also rely on, so only prefixed chart shapes go on.
                    if (shape.Tags["TAG"].StartsWith("SMLChart_"))
                    {
                        string tagFriendlyName = shape.Tags["TITLE"];

                        // TITLE holds the chart's tag name; if it equals a rename's OldValue it
                        // becomes the NewValue. Single requires exactly one rename with that
                        // OldValue.
                        if (customDataSourceUsedTags.Any(x => x.OldValue == tagFriendlyName))
                        {
                            tagFriendlyName = customDataSourceUsedTags.Single(x => x.OldValue == tagFriendlyName).NewValue;
                        }

                        //Check if the shape holds a chart
                        if (shape.HasChart == MsoTriState.msoTrue)
                        {
                            //Get the chart if linked to chart
                            Guid tableId = new Guid(shape.Tags["TAG"].Replace("SMLChart_", string.Empty));
                            // Rewrites TAG from the parsed GUID, which stores it in
                            // Guid.ToString's default form: lowercase hex in 8-4-4-4-12 groups
                            // with hyphens.
                            UtilShape.UpdateShapeTag(shape, "TAG", "SMLChart_" + tableId);

                            //Table properties which has the chart id
                            if (_templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == tableId) != null)
                            {
                                ChartProperties associatedChartProp = _templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == tableId);
                                List<ChartProperties.Series> allAssociatedSeries = associatedChartProp.AssociatedSeries;
                                foreach (var series in allAssociatedSeries)
                                {
                                    //Table Properties which has the chart id and has associated series with the newly created id
                                    var usedTag = customDataSourceUsedTags.Any(x => x.OldValue == series.Name || x.NewValue == series.Name) ? customDataSourceUsedTags.Single(x => x.OldValue == series.Name || x.NewValue == series.Name) : null;
                                    // A series matches when its Name equals either side of a
                                    // rename, so a series that was already renamed matches again
                                    // and keeps NewValue. Name and Value both take the new name;
                                    // only non-category series also get AssociatedSeries.
                                    if (usedTag != null)
                                    {
                                        series.Name = series.Value = usedTag.NewValue;

                                        if (!series.IsCategory)
                                        {
                                            series.AssociatedSeries = usedTag.NewValue;
                                        }

                                        if (!needToSave)
                                        {
                                            needToSave = true;
                                        }
                                    }
                                }

                                // TagName is set to the title, renamed or not, even when no series
                                // changed.
                                associatedChartProp.TagName = tagFriendlyName;
                                //Update the series based on the values from the properties
                                UtilChart.UpdateAssociatedChart(
                                    _templateMetadata.OwnerPresentation.Application.ActivePresentation,
                                    shape,
                                    associatedChartProp, tagFriendlyName);
                                // Written to the application's ActivePresentation, reached through
                                // OwnerPresentation, once for each chart that has properties, so
                                // the XML part is rewritten once per chart.
                                UtilCustomXml.SaveProperties(
                                    _templateMetadata.OwnerPresentation.Application.ActivePresentation,
                                    "TemplateTableProperties",
                                    Serialiser.SerializeToString(_templateDataProperties));
                            }
                        }
                    }
                }
            }

            // needToSave is only set by a series rename; the caller saves the presentation again
            // afterwards in any case.
            if (needToSave)
            {
                _presentation.Save();
            }
        }
        /// <summary>
        /// Replaces [old] with [new] in the merged template name and points storage field mappings
        /// whose From equals the old name at the new one. Example: "Report [Client]" with Client
        /// renamed to Customer becomes "Report [Customer]". No save happens in this method.
        /// </summary>
        private void UpdateTemplateProperties(string oldTagName, string newTagName)
        {
            TemplatePropertiesDefinition tmpDef = _templateMetadata.Properties.PropertiesDefinition;

            // Template name
            if (tmpDef.MergedTemplateName.Contains("[" + oldTagName + "]"))
            {
                tmpDef.MergedTemplateName = tmpDef.MergedTemplateName.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
            }

            // Storage - Field Mapping
            if (tmpDef.Storage != null && tmpDef.Storage.FieldMapping != null &&
                (tmpDef.Storage.FieldMapping.Fields.Select(x => x.From == oldTagName) != null) &&
                tmpDef.Storage.FieldMapping.Fields.Any(x => x.From == oldTagName) && tmpDef.Storage.FieldMapping.Fields.Count > 0)
            {
                // Only fields whose From exactly equals the old name change; all other mappings
                // are left alone.
                foreach (var field in tmpDef.Storage.FieldMapping.Fields)
                {
                    if (field.From == oldTagName)
                    {
                        field.From = newTagName;
                    }
                }
            }
        }
        /// <summary>
        /// Renames tags in condition display fields and expressions. A matching ExpressionTag sets
        /// both Expression and ExpressionTag, while a matching CriteriaTag changes only
        /// CriteriaTag. No save happens in this method.
        /// </summary>
        private void UpdateTemplateConditions(string oldTagName, string newTagName)
        {
            TemplateConditionDefinition conditionDef = _templateMetadata.Properties.ConditionDefinition;

            // Conditions
            foreach (Condition eachCondition in conditionDef.ConditionList)
            {
                foreach (Field eachField in eachCondition.DisplayFields.Field)
                {
                    if (eachField.ExpressionTag == oldTagName)
                    {
                        eachField.Expression = eachField.ExpressionTag = newTagName;
                    }

                    if (eachField.CriteriaTag == oldTagName)
                    {
                        eachField.CriteriaTag = newTagName;
                    }
                }

                // Update the expression
                string oldTagFullNotation = "@@" + oldTagName + " ";
                string newTagFullNotation = "@@" + newTagName + " ";
                // The match includes the trailing space, so the name must be followed by a space.
                // Example: "@@Amount > 5" with Amount renamed to Total becomes "@@Total > 5".
                if (eachCondition.Expression.Contains(oldTagFullNotation))
                {
                    eachCondition.Expression = eachCondition.Expression.Replace(oldTagFullNotation, newTagFullNotation);
                }
            }
        }
        /// <summary>
        /// Walks every slide. Repeating slides keyed by the old name get the new key and a renamed
        /// section. Each shape's TABLENAME, table cell text, delimited title and text frame content
        /// are updated in turn.
        /// </summary>
        private void UpdateSingleTags(string oldTagName, string newTagName)
        {
            Slides slides = _presentation.Slides;
            foreach (Slide eachSlide in slides)
            {
                // Update repeating slide
                if (eachSlide.Tags["REPEATINGTABLEKEY"] == oldTagName)
                {
                    UtilSlide.UpdateSlideTag(eachSlide, "REPEATINGTABLEKEY", newTagName);
                    // The section that contains the slide is retitled with the new tag name.
                    _presentation.SectionProperties.Rename(eachSlide.sectionIndex, newTagName);
                }

                foreach (Shape eachShape in eachSlide.Shapes)
                {
                    // Update table name
                    if (eachShape.Tags["TABLENAME"] == oldTagName)
                    {
                        UtilShape.UpdateShapeTag(eachShape, "TABLENAME", newTagName);
                    }

                    if (eachShape.HasTable == MsoTriState.msoTrue)
                    {
                        //This table within a slide
                        Microsoft.Office.Interop.PowerPoint.Table table = eachShape.Table;
                        Rows rows = table.Rows;
                        // Rows and columns are 1-based in the PowerPoint table model, which is why
                        // both loops start at 1.
                        if (rows.Count > 0)
                        {
                            Columns columns = table.Columns;
                            //Loop row by row
                            for (int row = 1; row <= rows.Count; row++)
                            {
                                //Loop each text in a row
                                for (int col = 1; col <= columns.Count; col++)
                                {
                                    // A cell matches only when its text, after the Replace call
                                    // and trimming, equals the old name exactly; a cell with other
                                    // text around the name is not changed by this step.
                                    if (table.Cell(row, col).Shape.TextFrame.TextRange.Text.Replace("\r\u0007", string.Empty).Trim() == oldTagName.Trim())
                                    {
                                        table.Cell(row, col).Shape.TextFrame.TextRange.Text = table.Cell(row, col).Shape.TextFrame.TextRange.Text.Replace(oldTagName, newTagName).Trim();
                                    }
                                }
                            }
                        }
                    }

                    // Update image and other shapes
                    if (eachShape.Tags["TITLE"] == "╞" + oldTagName + "╡")
                    {
                        // Shapes whose TITLE is the old name between ╞ and ╡ get a new title,
                        // name, visible text (when they have a text frame) and both tags. TAG
                        // keeps the bare name while TITLE keeps the delimiters.
                        string repShapeFriendlyName = "╞" + newTagName + "╡";

                        eachShape.Title = repShapeFriendlyName;
                        eachShape.Name = newTagName;

                        if (eachShape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            eachShape.TextFrame.TextRange.Text = repShapeFriendlyName;
                        }

                        UtilShape.UpdateShapeTag(eachShape, "TAG", newTagName);
                        UtilShape.UpdateShapeTag(eachShape, "TITLE", repShapeFriendlyName);
                    }

                    // Update text in the textframe
                    if (eachShape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        // Any text frame that contains ╞old╡ has every occurrence replaced; this
                        // step also reaches shapes already handled just above.
                        string oldTagFullNotation = "╞" + oldTagName + "╡";
                        string newTagFullNotation = "╞" + newTagName + "╡";

                        if (eachShape.TextFrame.TextRange.Text.Contains(oldTagFullNotation))
                        {
                            eachShape.TextFrame.TextRange.Text = eachShape.TextFrame.TextRange.Text.Replace(oldTagFullNotation, newTagFullNotation);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites references in the given source's calculated tags, covering top-level tags and
        /// one level of table children. [old] in a custom formula becomes [new], and AggregateField
        /// or AggregateTable equal to the old name take the new name. Example: "Price * [Qty]" with
        /// Qty renamed to Quantity gives "Price * [Quantity]". A null source does nothing, and the
        /// save at the end is skipped too.
        /// </summary>
        private void UpdateCalculatedTags(string oldTagName, string newTagName, DataSourceBase templateDataSources)
        {            
            if (templateDataSources != null)
            {
                foreach (var tag in templateDataSources.Tags)
                {
                    if (tag.ChildTags != null && tag.ChildTags.Count > 0)
                    {
                        // table folder - containing calculated tags
                        foreach (Tag childTag in tag.ChildTags)
                        {
                            if (childTag.Calculation != null)
                            {
                                if (!string.IsNullOrEmpty(childTag.Calculation.CustomCalculation))
                                {
                                    childTag.Calculation.CustomCalculation =
                                        childTag.Calculation.CustomCalculation.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
                                }

                                if (!string.IsNullOrEmpty(childTag.Calculation.AggregateField) && childTag.Calculation.AggregateField == oldTagName)
                                {
                                    childTag.Calculation.AggregateField = newTagName;
                                }

                                if (!string.IsNullOrEmpty(childTag.Calculation.AggregateTable) && childTag.Calculation.AggregateTable == oldTagName)
                                {
                                    childTag.Calculation.AggregateTable = newTagName;
                                }
                            }
                        }
                    }

                    if(tag.Calculation != null)
                    {
                        if (!string.IsNullOrEmpty(tag.Calculation.CustomCalculation))
                        {
                            tag.Calculation.CustomCalculation =
                                tag.Calculation.CustomCalculation.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
                        }

                        if (!string.IsNullOrEmpty(tag.Calculation.AggregateField) && tag.Calculation.AggregateField == oldTagName)
                        {
                            tag.Calculation.AggregateField = newTagName;
                        }

                        if (!string.IsNullOrEmpty(tag.Calculation.AggregateTable) && tag.Calculation.AggregateTable == oldTagName)
                        {
                            tag.Calculation.AggregateTable = newTagName;
                        }
                    }
                }

                _templateMetadata.SaveProperties();
            }
        }

        /// <summary>
        /// Returns false at the first shape whose TABLENAME equals the Name of a direct child of
        /// the selected node, or a chart shape whose TITLE equals it. It records that name and the
        /// shape's Title. Both callers check that a node is selected before this runs.
        /// </summary>
        private bool CheckDataSourceUsageForShape()
        {
            // get all the shapes from all the templates and run down the shapes with tags.
            Slides slides = _presentation.Slides;
            foreach (Slide eachSlide in slides)
            {
                foreach (TreeNode tn in TagsTreeView.SelectedNode.Nodes)
                {
                    foreach (Shape shape in eachSlide.Shapes)
                    {
                        if (shape.Tags["TABLENAME"] == tn.Name)       // shapes
                        {
                            _foundTagInDataSource = tn.Name;
                            _foundShapeInDataSource = shape.Title;
                            return false;
                        }
                        else if (shape.Tags["TAG"].StartsWith("SMLChart_") && shape.Tags["TITLE"] == tn.Name)
                        {
                            _foundTagInDataSource = tn.Name;
                            _foundShapeInDataSource = shape.Title;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Matches each slide's CONTENTSECTIONTAG against the child node Names, but records the
        /// node's display Text rather than its Name.
        /// </summary>
        private bool CheckDataSourceUsageForContentSection()
        {
            Slides slides = _presentation.Slides;
            foreach (Slide eachSlide in slides)
            {
                foreach (TreeNode tn in TagsTreeView.SelectedNode.Nodes)
                {
                    if (eachSlide.Tags["CONTENTSECTIONTAG"] == tn.Name)       // Content section
                    {
                        _foundTagInDataSource = tn.Text;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Compares each slide's REPEATINGTABLEKEY directly with the child node Names, with no
        /// prefix stripping.
        /// </summary>
        private bool CheckDataSourceUsageForRepeatingSection()
        {
            Slides slides = _presentation.Slides;
            foreach (Slide eachSlide in slides)
            {
                foreach (TreeNode tn in TagsTreeView.SelectedNode.Nodes)
                {
                    if (eachSlide.Tags["REPEATINGTABLEKEY"] == tn.Name)       // repeating section
                    {
                        _foundTagInDataSource = tn.Name;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Recursive check over a tag list. It returns false at the first tag used as a text or
        /// image tag in the presentation, in the storage field mapping, as [name] in the merged
        /// template name, as a repeating section id, or in a condition's display fields.
        /// </summary>
        private bool CheckDataSourceUsageForSingleTags(List<Tag> tags)
        {
            //Get all the text from the document and 
            //check if the tag is used
            List<string> localTags = LoadTags();
            // Section ids come back with SMLRepeat_ stripped, so they compare directly with bare
            // tag names.
            List<string> repeatingTableSections = GetRepeatingSections(_presentation.Slides);
            foreach (Tag tag in tags)
            {
                //Text boxes and images (shapes_)
                if (localTags.Contains(tag.Name))
                {
                    _foundTagInDataSource = tag.Name;
                    return false;
                }

                TemplatePropertiesDefinition tmpDef = _templateMetadata.Properties.PropertiesDefinition;

                // Storage - Field Mapping
                if (tmpDef.Storage != null && tmpDef.Storage.FieldMapping != null &&
                   (tmpDef.Storage.FieldMapping.Fields.Select(x => x.From == tag.Name) != null) &&
                    tmpDef.Storage.FieldMapping.Fields.Any(x => x.From == tag.Name))
                {
                    _foundTagInDataSource = tag.Name;
                    return false;
                }

                // Template name
                if (tmpDef.MergedTemplateName.Contains("[" + tag.Name + "]"))
                {
                    _foundTagInDataSource = tag.Name;
                    return false;
                }

                // Tags with children are first checked as repeating tables and then recursed into;
                // each nested call runs LoadTags again.
                if (tag.ChildTags.Count > 0)
                {
                    // repeating tables
                    if (repeatingTableSections.Contains(tag.Name))
                    {
                        _foundTagInDataSource = tag.Name;
                        return false;
                    }

                    if (!CheckDataSourceUsageForSingleTags(tag.ChildTags))
                    {
                        return false;
                    }
                }

                // Conditions
                foreach (Condition eachCondition in _templateMetadata.Properties.ConditionDefinition.ConditionList)
                {
                    foreach (Field eachField in eachCondition.DisplayFields.Field)
                    {
                        if (eachField.ExpressionTag == tag.Name || eachField.CriteriaTag == tag.Name)
                        {
                            _foundTagInDataSource = tag.Name;
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// With results in the tree, expands them, clears the search box and shows the results tab,
        /// which InitializeComponent hides. With an empty tree it reports that no tags were found.
        /// </summary>
        protected virtual void DoSearch(TextBox textBox, TreeView treeView)
        {
            if (treeView.Nodes.Count > 0)
            {
                treeView.ExpandAll();

                textBox.Text = string.Empty;
                tabControl1.SelectedTab = ResultsTabItem;
                ResultsTabItem.Visible = true;
            }
            else
            {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject(
                        "Message_NoTagsFound",
                        CultureInfo.CurrentCulture),
                    ResourceManager.GetGlobalResourceObject(
                        "Caption_NoTagsFound",
                        CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Clears DocListView and refills it from every slide, then from each design's slide master
        /// and its custom layouts. Returns every tag name found, duplicates included. On an error,
        /// what was collected so far is returned.
        /// </summary>
        internal List<string> LoadTags()
        {
            List<string> usedTags = new List<string>();
            // Empty the document list
            DocListView.Items.Clear();
            try
            {
                Slides slides = _presentation.Slides;

                foreach (Slide eachSlide in slides)
                {
                    usedTags.AddRange(LoadTags(eachSlide.Shapes));
                }

                // Slide masters and layouts
                Designs presentationDesigns = _presentation.Designs;
                foreach (Design design in presentationDesigns)
                {
                    usedTags.AddRange(LoadTags(design.SlideMaster.Shapes));

                    foreach (CustomLayout customLayout in design.SlideMaster.CustomLayouts)
                    {
                        usedTags.AddRange(LoadTags(customLayout.Shapes));
                    }
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception)
            { }

            return usedTags;
        }

        /// <summary>
        /// Collects every TABLEID on slides, masters and layouts, then removes TableProperties
        /// entries whose UniqueId is not among them, saving only if something was removed.
        /// </summary>
        private void CleanupTables()
        {
            List<string> usedTables = new List<string>();
            // Sweep the properties file, remove the unused tables, if any
            try
            {
                Slides slides = _presentation.Slides;

                foreach (Slide eachSlide in slides)
                {
                    usedTables.AddRange(GetLormevikTables(eachSlide.Shapes));
                }

                // Slide masters and layouts
                Designs presentationDesigns = _presentation.Designs;
                foreach (Design design in presentationDesigns)
                {
                    usedTables.AddRange(GetLormevikTables(design.SlideMaster.Shapes));

                    foreach (CustomLayout customLayout in design.SlideMaster.CustomLayouts)
                    {
                        usedTables.AddRange(GetLormevikTables(customLayout.Shapes));
                    }
                }

                bool needsSave = false;
                // Now clean up the unused tables
                for (int i = _templateDataProperties.TableProperties.Count - 1; i >= 0; i--)
                {
                    var tableProperties = _templateDataProperties.TableProperties[i];
                    // UniqueId is compared as its string form, so the TABLEID tag must hold the
                    // same text that ToString produces.
                    if (!usedTables.Exists(id => id == tableProperties.UniqueId.ToString()))
                    {
                        _templateDataProperties.TableProperties.RemoveAt(i);
                        needsSave = true;
                    }
                }

                if (needsSave)
                {
                    UtilCustomXml.SaveProperties(
                        _templateMetadata.OwnerPresentation,
                        "TemplateTableProperties",
                        Serialiser.SerializeToString(_templateDataProperties));
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns the selected slide's REPEATINGTABLEKEY, or an empty string when the indexer
        /// returns null.
        /// </summary>
        private string GetRepeatingSlideTableName()
        {
            Slide selectedSlide = UtilSlide.GetSelectedSlide(_presentation);
            return selectedSlide.Tags["REPEATINGTABLEKEY"] == null ?
                string.Empty :
                selectedSlide.Tags["REPEATINGTABLEKEY"];
        }

        /// <summary>
        /// Only keys starting with SMLRepeat_ are returned, with that prefix removed; for example,
        /// SMLRepeat_Orders gives Orders. Other non-empty keys are skipped.
        /// </summary>
        private List<string> GetRepeatingSections(Slides slides)
        {
            List<string> ids = new List<string>();

            foreach (Slide eachSlide in slides)
            {
                if (eachSlide.Tags["REPEATINGTABLEKEY"] != string.Empty)
                {
                    string repeatingSectionId = eachSlide.Tags["REPEATINGTABLEKEY"];
                    if (repeatingSectionId.StartsWith("SMLRepeat_"))
                    {
                        ids.Add(repeatingSectionId.Replace("SMLRepeat_", string.Empty));
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Returns the TABLEID tag of each shape in the collection that has one, in shape order.
        /// </summary>
        private IEnumerable<string> GetLormevikTables(Shapes shapes)
        {
            var tables = new List<string>();
            foreach (Shape shape in shapes)
            {
                if (shape.Tags["TABLEID"] != string.Empty)
                {
                    tables.Add(shape.Tags["TABLEID"]);
                }
            }

            return tables;
        }

        /// <summary>
        /// Adds one DocListView item for each shape tagged TAG, each shape with a TABLEID, and each
        /// ╞name╡ found in plain text frames. The shape is stored as the item's Tag, and the added
        /// names are returned.
        /// </summary>
        private IEnumerable<string> LoadTags(Shapes shapes)
        {
            // index selects an image in UsedTagsImageList, whose keys are set in
            // InitializeComponent: 2 is the output tag, 0 a table, 6 a graph, 9 a calculation and
            // 10 a sum.
            int index = 2;
            var usedTags = new List<string>();

            //Loop the shape to view the tags descriptions
            //It either loads the image or text box information
            foreach (Shape shape in shapes)
            {
                //Text Frame Object
                if (shape.Tags["TAG"] != string.Empty)
                {
                    // A table or a chart is detected first; a calculated tag then overrides either
                    // choice, with aggregates getting 10 and other calculations 9.
                    if (shape.HasTextFrame == MsoTriState.msoFalse && shape.HasTable == MsoTriState.msoTrue)
                    {
                        //Tables are dynamic
                        index = 0;
                    }
                    else if (shape.HasChart == MsoTriState.msoTrue && shape.Tags["TAG"].StartsWith("SMLChart_"))
                    {
                        //Charts
                        index = 6;
                    }

                    var tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(shape.Tags["TAG"]);
                    if (tag != null)
                    {
                        if (tag.Calculation != null)
                        {
                            if (tag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                            {
                                index = 10;
                            }
                            else
                            {
                                index = 9;
                            }
                        }
                    }

                    // The item key is TAG, the visible text is TITLE without the delimiters, and
                    // the second column shows TAG.
                    var item = DocListView.Items.Add(shape.Tags["TAG"], shape.Tags["TITLE"].Replace("╡", string.Empty).Replace("╞", string.Empty), index);
                    item.Tag = shape;
                    item.SubItems.Add(shape.Tags["TAG"]);
                    usedTags.Add(shape.Tags["TAG"]);
                }
                else if (shape.Tags["TABLEID"] != string.Empty)
                {
                    index = 0;
                    string tableName = shape.Tags["TABLENAME"];
                    // A TABLENAME containing a dot shows only its second dot-separated segment:
                    // Sales.Orders gives Orders, and a.b.c gives b.
                    if (tableName.Contains(@"."))
                    {
                        tableName = tableName.Split('.')[1];
                    }

                    var item = DocListView.Items.Add(tableName, index);
                    item.Tag = shape;
                    item.SubItems.Add(tableName);
                    usedTags.Add(tableName);
                }
                else if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    // Text frames on shapes without a TAG or TABLEID are scanned for inline ╞name╡
                    // tags.
                    if (shape.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        if (shape.TextFrame.TextRange.Text.Contains(@"╞"))
                        {
                            GetTextTagIds(shape, shape.TextFrame.TextRange.Text, ref usedTags);
                        }
                    }
                }
            }

            return usedTags;
        }

        /// <summary>
        /// Recursively extracts each delimited name. It takes the text between the first ╞ and the
        /// first ╡, adds an item with image 2 and the delimited form in the second column, and then
        /// recurses on the text after that ╡. Example: "Hi ╞A╡ and ╞B╡" adds A, recurses on " and
        /// ╞B╡" and adds B.
        /// </summary>
        private void GetTextTagIds(Shape shape, string text, ref List<string> usedTags)
        {
            if (!text.Contains(@"╞"))
            {
                return;
            }

            string tag = text.Substring(text.IndexOf("╞", System.StringComparison.Ordinal) + 1, text.IndexOf("╡", System.StringComparison.Ordinal) - text.IndexOf("╞", System.StringComparison.Ordinal) - 1);
            var item = DocListView.Items.Add(tag, tag, 2);
            item.Tag = shape;
            item.SubItems.Add(@"╞" + tag + @"╡");
            usedTags.Add(tag);

            GetTextTagIds(shape, text.Substring(text.IndexOf("╡", System.StringComparison.Ordinal) + 1), ref usedTags);
        }

        /// <summary>
        /// Rebuilds the used-tags list sorted by display text, updates the count label and raises
        /// TagsRefresh.
        /// </summary>
        private void ShowTags()
        {
            // Build used tags list
            LoadTags();
            SortedList sortedTags = new SortedList();
            foreach (ListViewItem usedTag in DocListView.Items)
            {
                // SortedList rejects duplicate keys, so a repeated text gets _ and a new GUID
                // appended. For example, a second "Amount" is stored as Amount_ followed by a
                // GUID, and both entries are kept.
                if (sortedTags.ContainsKey(usedTag.Text))
                {
                    sortedTags.Add(usedTag.Text + @"_" + Guid.NewGuid(), usedTag);
                }
                else
                {
                    sortedTags.Add(usedTag.Text, usedTag);
                }
            }

            // Remove all existing items in the view
            DocListView.Items.Clear();

            // Add the items to the document listview
            foreach (DictionaryEntry eachEntry in sortedTags)
            {
                ListViewItem item = eachEntry.Value as ListViewItem;
                if (item == null)
                {
                    continue;
                }

                // Items are re-added in the SortedList's key order after the list was cleared.
                DocListView.Items.Add(item);
            }

            // Update the label
            CountLabel.Text = DocListView.Items.Count + @" " + ResourceManager.GetGlobalResourceObject(
                    "Label_TagsUsedInDocument",
                    CultureInfo.CurrentCulture);

            if (TagsRefresh != null)
            {
                TagsRefresh(_SPListFields.ToArray());
            }
        }

        /// <summary>
        /// Selects the shape behind the first selected entry. Entries without a Shape do nothing,
        /// and any failure while selecting is ignored.
        /// </summary>
        private void GotoSelectedItem()
        {
            if (DocListView.SelectedItems.Count == 0)
            {
                return;
            }

            // Retrieve the shape
            ListViewItem item = DocListView.SelectedItems[0];
            if (item == null || item.Tag == null || !(item.Tag is Shape))
            {
                return;
            }

            // Select the shape in the document
            try
            {
                Shape shape = item.Tag as Shape;
                UtilShape.SelectShape(_presentation.Application, shape);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Climbs to the root node and matches its display Text against the source Names; returns
        /// null when no source has that name.
        /// </summary>
        private DataSourceBase GetRelevantDatasource(TreeNode selectedNode)
        {
            TreeNode parentNode = selectedNode;
            while (parentNode.Parent != null)
            {
                parentNode = parentNode.Parent;
            }
            return _templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(
                ds => ds.Name == parentNode.Text);
        }

        private void UpdateDataSourceTag(Tag newTag)
        {
            foreach (DataSourceBase dataSource in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
            {
                Tag tag = dataSource.FindTagByName(newTag.Name);
                if (tag != null)
                    tag = newTag;
            }
        }

        /// <summary>
        /// Returns true when the presentation is editable; otherwise it shows the read-only warning
        /// and returns false. The handlers call it after AdminAllowed.
        /// </summary>
        private bool CanInsert()
        {
            if (CommonFunctions.IsPresentationEditable(_templateMetadata))
            {
                return true;
            }

            MessageBox.Show(
                ResourceManager.GetGlobalResourceObject(
                    "Message_TemplateNotEditable",
                    CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject(
                    "Caption_TemplateReadOnly",
                    CultureInfo.CurrentCulture),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// On refusal, the access-denied text is formatted with the administrators string as {0}.
        /// </summary>
        private bool AdminAllowed()
        {
            if (CommonFunctions.IsAdminFeatureAllowed(_templateMetadata))
            {
                return true;
            }

            string admins = CommonFunctions.GetAdministrators(_templateMetadata);
            MessageBox.Show(
                string.Format(
                    ResourceManager.GetGlobalResourceObject(
                        "Message_AccessDenied",
                        CultureInfo.CurrentCulture), admins),
                ResourceManager.GetGlobalResourceObject(
                    "Caption_TemplatePermissions",
                    CultureInfo.CurrentCulture),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            return false;
        }

        #endregion

        // For external invocation of ShowTags
        public void Reload()
        {
            // Lets a host rescan the used tags without the user clicking the tab.
            ShowTags();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DocListView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                GotoSelectedItem();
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Enables Goto for any entry backed by a shape. Delete is turned off for entries whose
        /// second column contains ╞, which are the inline text tags added by GetTextTagIds. An
        /// entry with a null Tag leaves both links unchanged.
        /// </summary>
        private void DocListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DocListView.SelectedItems.Count > 0)
            {
                if (DocListView.SelectedItems[0].Tag == null) // Nothing selected
                {
                    return;
                }

                GotoLinkLabel.Enabled = true;

                if (DocListView.SelectedItems[0].SubItems[1].Text.Contains("╞"))
                {
                    DeleteLinkLabel.Enabled = false;
                }
                else
                {
                    DeleteLinkLabel.Enabled = true;
                }
            }
            else
            {
                GotoLinkLabel.Enabled = false;
                DeleteLinkLabel.Enabled = false;
            }
        }

        /// <summary>
        /// The Delete key reuses the link handler with null arguments; that handler does not read
        /// them.
        /// </summary>
        private void DocListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteLinkLabel_LinkClicked(null, null);
            }
        }

        /// <summary>
        /// Switches lnkRefresh between rescanning used tags and refreshing the default source,
        /// changing its text, size and position. On the other tabs it is enabled when an Input
        /// source exists and is not disabled otherwise.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (tabControl1.SelectedTab == UsedTagsTabItem)
            {
                lnkRefresh.Enabled = true;
                lnkRefresh.Text = @"Refresh used tags";
                lnkRefresh.Size = new System.Drawing.Size(120, 15);
                lnkRefresh.Location = new System.Drawing.Point(170, 5);
            }
            else
            {
                if (_templateMetadata.Properties.DataSourcesDefinition.DataSources.Any(x => x.Category == "Input"))
                {
                    lnkRefresh.Enabled = true;
                }

                lnkRefresh.Text = @"Refresh default data source";
                lnkRefresh.Size = new System.Drawing.Size(176, 15);
                lnkRefresh.Location = new System.Drawing.Point(110, 5);
            }
        }

        /// <summary>
        /// Collects the non-image tags of the selected source, or of the selected table's children.
        /// If there are none, it throws a validation error that the catch below shows. Otherwise it
        /// opens the calculated-tag dialog and places the new tag in both the model and the tree.
        /// </summary>
        private void btnAddTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                // Check if a node is selected
                TreeNode selectedNode = TagsTreeView.SelectedNode;
                if (selectedNode == null)
                {
                    return;
                }

                // Get the master table, the parent data source needed
                List<Tag> tags;
                DataSourceBase dataSource = GetRelevantDatasource(selectedNode);
                Tag table = null;
                // The DefaultDatasource and Datasource images mark source nodes; any other
                // selection is looked up by Name as a table or an existing aggregate.
                if (selectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.DefaultDatasource || selectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.Datasource) // Data Source
                {
                    // IsImageTag is a string. Convert.ToBoolean reads "True" or "False" and treats
                    // null as false.
                    tags = dataSource.Tags.Where(t => !Convert.ToBoolean(t.IsImageTag)).ToList();
                }
                else // Table or existing aggregate
                {
                    table = dataSource.FindTagByName(selectedNode.Name);
                    tags = table.ChildTags.Where(t => !Convert.ToBoolean(t.IsImageTag)).ToList();
                }

                if (tags.Count == 0)
                {
                    throw new LormevikValidationException(
                        ResourceManager.GetGlobalResourceObject(
                            "Calculation_NothingAvailable",
                            CultureInfo.CurrentCulture));
                }

                //Check if the aggregate or tag
                string tableName = string.Empty;
                // Only a node with the Table image passes its Name to the dialog as the table
                // scope; every other node passes an empty name.
                if (selectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.Table) //Table
                {
                    tableName = selectedNode.Name;
                }

                using (var calculatedTagDialog = new CalculatedTagsDialog(_templateMetadata, dataSource, tableName))
                {
                    if (calculatedTagDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Create the calculated tag
                        var calculatedTag = new Tag();
                        calculatedTag.FriendlyName = calculatedTagDialog.FriendlyCalculationName;
                        calculatedTag.Name = calculatedTagDialog.CalculationName;
                        calculatedTag.Calculation = calculatedTagDialog.TagCalculation;
                        calculatedTag.Type = calculatedTagDialog.DataType;
                        // The flags are stored as the string "False", as produced by
                        // bool.ToString.
                        calculatedTag.IsImageTag = false.ToString();
                        calculatedTag.IsInputTag = false.ToString();
                        calculatedTag.IsTable = false.ToString();
                        calculatedTag.DataSourceBase = dataSource;

                        // At source level the tag joins the source's top-level list. Under a
                        // table, an aggregate goes to the tag of the selected node's parent when
                        // it resolves, or to the top-level list otherwise; other calculations join
                        // the table's children with Parent set.
                        if (selectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.DefaultDatasource || selectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.Datasource) // Datasource level
                        {
                            dataSource.Tags.Add(calculatedTag);
                        }
                        else // Table already created & Child of aggregate
                        {
                            if (table != null)
                            {
                                if (calculatedTag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                                {
                                    Tag parentTable = dataSource.FindTagByName(selectedNode.Parent.Name);
                                    if (parentTable == null)
                                    {
                                        dataSource.Tags.Add(calculatedTag);
                                    }
                                    else
                                    {
                                        calculatedTag.Parent = parentTable;
                                        parentTable.ChildTags.Add(calculatedTag);
                                    }
                                }
                                else
                                {
                                    // table
                                    calculatedTag.Parent = table;
                                    table.ChildTags.Add(calculatedTag);
                                }
                            }
                        }

                        int tagType;
                        // Tree placement follows the model: an aggregate is added under the
                        // selected node's parent, and any other calculation under the selected
                        // node itself.
                        if (calculatedTag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                        {
                            tagType = 12;       // group
                            selectedNode.Parent.Nodes.Add(calculatedTag.Name, calculatedTag.FriendlyName, tagType, tagType);
                        }
                        else
                        {
                            tagType = 11;       // tag
                            selectedNode.Nodes.Add(calculatedTag.Name, calculatedTag.FriendlyName, tagType, tagType);
                        }

                        UpdateDataSourceTag(calculatedTag);
                        // A single save persists the new tag after both the model and the tree
                        // have been updated.
                        _templateMetadata.SaveProperties();
                    }
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the dialog on the selected calculated tag. For an aggregate, the tag's
        /// AggregateTable replaces the parent table name as the scope. On OK, the tag is
        /// overwritten in place, the node is renamed to match, and the metadata is saved.
        /// </summary>
        private void btnEditTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                TreeNode selectedNode = TagsTreeView.SelectedNode;
                DataSourceBase dataSource = GetRelevantDatasource(selectedNode);
                Tag tag = dataSource.FindTagByName(selectedNode.Name);
                var tableName = string.Empty;
                if (selectedNode.Parent.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.Table)
                {
                    tableName = selectedNode.Parent.Name;
                }

                if (tag.Calculation.Type == Lormevik.SlideGen.Contracts.Tag.TagCalculation.TagCalculationType.Aggregate)
                {
                    tableName = tag.Calculation.AggregateTable;
                }

                using (var calculatedTagDialog = new CalculatedTagsDialog(_templateMetadata, dataSource, tableName, tag))
                {
                    if (calculatedTagDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Update the calculated tag
                        tag.FriendlyName = calculatedTagDialog.FriendlyCalculationName;
                        // The rename helpers used by btnEditSource_Click are not called here; only
                        // the tag and its tree node take the new name.
                        tag.Name = calculatedTagDialog.CalculationName;
                        tag.Type = calculatedTagDialog.DataType;
                        tag.Calculation = calculatedTagDialog.TagCalculation;

                        // review the tree
                        selectedNode.Text = tag.FriendlyName;
                        selectedNode.Name = tag.Name;

                        _templateMetadata.SaveProperties();
                    }
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation using the selected node's text, then removes the tag from its
        /// source by Name, saves, and removes the node. Unlike source deletion, no usage in slides
        /// is checked first.
        /// </summary>
        private void btnDeleteTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AdminAllowed())
                {
                    return;
                }

                if (!CanInsert())
                {
                    return;
                }

                if (MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject(
                        "Message_ConfirmDeleteDataTag",
                        CultureInfo.CurrentCulture) + TagsTreeView.SelectedNode.Text + "'?",
                    ResourceManager.GetGlobalResourceObject(
                        "Caption_ConfirmDeleteDataTag",
                        CultureInfo.CurrentCulture),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TreeNode selectedNode = TagsTreeView.SelectedNode;
                    DataSourceBase dataSource = GetRelevantDatasource(selectedNode);

                    Tag tag = dataSource.FindTagByName(selectedNode.Name);
                    dataSource.DeleteTag(tag);

                    _templateMetadata.SaveProperties();
                    selectedNode.Remove();
                }
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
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
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem TagTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem ResultsTabItem;
        private System.Windows.Forms.TreeView SearchTreeView;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem UsedTagsTabItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel GotoLinkLabel;
        private System.Windows.Forms.LinkLabel DeleteLinkLabel;
        /// <summary>
        /// Its key names, set in InitializeComponent, match the indexes LoadTags assigns: 0 tables,
        /// 2 output tag, 6 graph, 9 calculate and 10 sum.
        /// </summary>
        private System.Windows.Forms.ImageList UsedTagsImageList;
        private System.Windows.Forms.Label CountLabel;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ButtonX btnAddSource;
        private DevComponents.DotNetBar.ButtonX btnEditSource;
        private DevComponents.DotNetBar.ButtonX btnDeleteSource;
        /// <summary>
        /// Tag tree filled by LoadTemplateTags and LoadDataSourceTags; the handlers also rely on
        /// its ListFields, NodesCollection and TagImageIdentifiers.
        /// </summary>
        private Lormevik.SlideGen.Office.UserControls.TagTreeView TagsTreeView;
        /// <summary>
        /// Used-tags list: each item's Tag is the shape it came from, and its second column shows
        /// the tag text.
        /// </summary>
        private System.Windows.Forms.ListView DocListView;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Shared by both refresh actions; tabControl1_SelectedTabChanged swaps its text, size and
        /// position.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.ButtonX btnDeleteTag;
        private DevComponents.DotNetBar.ButtonX btnEditTag;
        private DevComponents.DotNetBar.ButtonX btnAddTag;

        /// <summary>
        /// Builds three tabs: the tag tree with the source and tag buttons, a search results tab
        /// hidden until DoSearch shows it, and the used-tags list with its Goto and Delete links.
        /// lnkRefresh sits on the tab control itself, and both tree views send ItemDrag to
        /// TagsTreeView_ItemDrag.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagsPanel));
            tabControl1 = new DevComponents.DotNetBar.TabControl();
            tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            btnDeleteTag = new DevComponents.DotNetBar.ButtonX();
            btnEditTag = new DevComponents.DotNetBar.ButtonX();
            btnAddTag = new DevComponents.DotNetBar.ButtonX();
            TagsTreeView = new Lormevik.SlideGen.Office.UserControls.TagTreeView();
            btnEditSource = new DevComponents.DotNetBar.ButtonX();
            btnDeleteSource = new DevComponents.DotNetBar.ButtonX();
            btnAddSource = new DevComponents.DotNetBar.ButtonX();
            TagTabItem = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            panel2 = new System.Windows.Forms.Panel();
            DocListView = new System.Windows.Forms.ListView();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            UsedTagsImageList = new System.Windows.Forms.ImageList(components);
            GotoLinkLabel = new System.Windows.Forms.LinkLabel();
            DeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            CountLabel = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            UsedTagsTabItem = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            SearchTreeView = new System.Windows.Forms.TreeView();
            ResultsTabItem = new DevComponents.DotNetBar.TabItem(components);
            lnkRefresh = new System.Windows.Forms.LinkLabel();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            tabControlPanel1.SuspendLayout();
            tabControlPanel3.SuspendLayout();
            panel2.SuspendLayout();
            tabControlPanel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.BackColor = System.Drawing.Color.White;
            tabControl1.CanReorderTabs = true;
            tabControl1.ColorScheme.TabBackground = System.Drawing.Color.White;
            tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            tabControl1.Controls.Add(tabControlPanel1);
            tabControl1.Controls.Add(tabControlPanel3);
            tabControl1.Controls.Add(tabControlPanel2);
            tabControl1.Controls.Add(lnkRefresh);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            tabControl1.SelectedTabIndex = 0;
            tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tabControl1.Tabs.Add(TagTabItem);
            tabControl1.Tabs.Add(ResultsTabItem);
            tabControl1.Tabs.Add(UsedTagsTabItem);
            tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tabControl1_SelectedTabChanged);
            // 
            // tabControlPanel1
            // 
            tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            tabControlPanel1.Controls.Add(btnDeleteTag);
            tabControlPanel1.Controls.Add(btnEditTag);
            tabControlPanel1.Controls.Add(btnAddTag);
            tabControlPanel1.Controls.Add(TagsTreeView);
            tabControlPanel1.Controls.Add(btnEditSource);
            tabControlPanel1.Controls.Add(btnDeleteSource);
            tabControlPanel1.Controls.Add(btnAddSource);
            resources.ApplyResources(tabControlPanel1, "tabControlPanel1");
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel1.Style.GradientAngle = 90;
            tabControlPanel1.TabItem = TagTabItem;
            // 
            // btnDeleteTag
            // 
            btnDeleteTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnDeleteTag, "btnDeleteTag");
            btnDeleteTag.Name = "btnDeleteTag";
            btnDeleteTag.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnDeleteTag.Click += new System.EventHandler(btnDeleteTag_Click);
            // 
            // btnEditTag
            // 
            btnEditTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnEditTag, "btnEditTag");
            btnEditTag.Name = "btnEditTag";
            btnEditTag.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnEditTag.Click += new System.EventHandler(btnEditTag_Click);
            // 
            // btnAddTag
            // 
            btnAddTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnAddTag, "btnAddTag");
            btnAddTag.Name = "btnAddTag";
            btnAddTag.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnAddTag.Click += new System.EventHandler(btnAddTag_Click);
            // 
            // TagsTreeView
            // 
            resources.ApplyResources(TagsTreeView, "TagsTreeView");
            TagsTreeView.FilterTag = "";
            TagsTreeView.FilterTagType = "";
            TagsTreeView.Name = "TagsTreeView";
            TagsTreeView.SelectedNode = null;
            TagsTreeView.ShowChildTableTags = false;
            TagsTreeView.TablesOnly = false;
            TagsTreeView.TemplateMetadata = null;
            TagsTreeView.AfterSelect += new Lormevik.SlideGen.Office.UserControls.TagTreeView.OnAfterSelectHandler(TagsTreeView_AfterSelect);
            TagsTreeView.ItemDrag += new Lormevik.SlideGen.Office.UserControls.TagTreeView.OnItemDragHandler(TagsTreeView_ItemDrag);
            // 
            // btnEditSource
            // 
            btnEditSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnEditSource, "btnEditSource");
            btnEditSource.Name = "btnEditSource";
            btnEditSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnEditSource.Click += new System.EventHandler(btnEditSource_Click);
            // 
            // btnDeleteSource
            // 
            btnDeleteSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnDeleteSource, "btnDeleteSource");
            btnDeleteSource.Name = "btnDeleteSource";
            btnDeleteSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnDeleteSource.Click += new System.EventHandler(btnDeleteSource_Click);
            // 
            // btnAddSource
            // 
            btnAddSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnAddSource, "btnAddSource");
            btnAddSource.Name = "btnAddSource";
            btnAddSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            btnAddSource.Click += new System.EventHandler(btnAddSource_Click);
            // 
            // TagTabItem
            // 
            TagTabItem.AttachedControl = tabControlPanel1;
            TagTabItem.Name = "TagTabItem";
            resources.ApplyResources(TagTabItem, "TagTabItem");
            // 
            // tabControlPanel3
            // 
            tabControlPanel3.Controls.Add(panel2);
            resources.ApplyResources(tabControlPanel3, "tabControlPanel3");
            tabControlPanel3.Name = "tabControlPanel3";
            tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel3.Style.GradientAngle = 90;
            tabControlPanel3.TabItem = UsedTagsTabItem;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(DocListView);
            panel2.Controls.Add(GotoLinkLabel);
            panel2.Controls.Add(DeleteLinkLabel);
            panel2.Controls.Add(CountLabel);
            panel2.Controls.Add(label2);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // DocListView
            // 
            resources.ApplyResources(DocListView, "DocListView");
            DocListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                columnHeader4,
                columnHeader5,
                columnHeader6});
            DocListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups"),
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups1"),
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups2")});
            DocListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            DocListView.LargeImageList = UsedTagsImageList;
            DocListView.Name = "DocListView";
            DocListView.ShowGroups = false;
            DocListView.SmallImageList = UsedTagsImageList;
            DocListView.StateImageList = UsedTagsImageList;
            DocListView.UseCompatibleStateImageBehavior = false;
            DocListView.View = System.Windows.Forms.View.Details;
            DocListView.SelectedIndexChanged += new System.EventHandler(DocListView_SelectedIndexChanged);
            DocListView.DoubleClick += new System.EventHandler(DocListView_DoubleClick);
            DocListView.KeyUp += new System.Windows.Forms.KeyEventHandler(DocListView_KeyUp);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(columnHeader6, "columnHeader6");
            // 
            // UsedTagsImageList
            // 
            UsedTagsImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("UsedTagsImageList.ImageStream");
            UsedTagsImageList.TransparentColor = System.Drawing.Color.Transparent;
            UsedTagsImageList.Images.SetKeyName(0, "Tables_16.png");
            UsedTagsImageList.Images.SetKeyName(1, "MoveUp.png");
            UsedTagsImageList.Images.SetKeyName(2, "Output-Tag_16.png");
            UsedTagsImageList.Images.SetKeyName(3, "Input-Tag_16.png");
            UsedTagsImageList.Images.SetKeyName(4, "MoveDown.png");
            UsedTagsImageList.Images.SetKeyName(5, "Cabinet.png");
            UsedTagsImageList.Images.SetKeyName(6, "Graph_16.png");
            UsedTagsImageList.Images.SetKeyName(7, "Image-Tag_16.png");
            UsedTagsImageList.Images.SetKeyName(8, "Refresh-Tag_16.png");
            UsedTagsImageList.Images.SetKeyName(9, "Calculate-Tag_16.png");
            UsedTagsImageList.Images.SetKeyName(10, "Sum-Tag_16.png");
            // 
            // GotoLinkLabel
            // 
            resources.ApplyResources(GotoLinkLabel, "GotoLinkLabel");
            GotoLinkLabel.Image = Resources.Edit_Tag_16;
            GotoLinkLabel.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            GotoLinkLabel.Name = "GotoLinkLabel";
            GotoLinkLabel.TabStop = true;
            GotoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(GotoLinkLabel_LinkClicked);
            // 
            // DeleteLinkLabel
            // 
            resources.ApplyResources(DeleteLinkLabel, "DeleteLinkLabel");
            DeleteLinkLabel.Image = Resources.DeleteTag_16;
            DeleteLinkLabel.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            DeleteLinkLabel.Name = "DeleteLinkLabel";
            DeleteLinkLabel.TabStop = true;
            DeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(DeleteLinkLabel_LinkClicked);
            // 
            // CountLabel
            // 
            resources.ApplyResources(CountLabel, "CountLabel");
            CountLabel.ForeColor = System.Drawing.Color.Black;
            CountLabel.Name = "CountLabel";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // UsedTagsTabItem
            // 
            UsedTagsTabItem.AttachedControl = tabControlPanel3;
            UsedTagsTabItem.Name = "UsedTagsTabItem";
            resources.ApplyResources(UsedTagsTabItem, "UsedTagsTabItem");
            // 
            // tabControlPanel2
            // 
            tabControlPanel2.Controls.Add(SearchTreeView);
            resources.ApplyResources(tabControlPanel2, "tabControlPanel2");
            tabControlPanel2.Name = "tabControlPanel2";
            tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel2.Style.GradientAngle = 90;
            tabControlPanel2.TabItem = ResultsTabItem;
            // 
            // SearchTreeView
            // 
            resources.ApplyResources(SearchTreeView, "SearchTreeView");
            SearchTreeView.FullRowSelect = true;
            SearchTreeView.Name = "SearchTreeView";
            SearchTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(TagsTreeView_ItemDrag);
            // 
            // ResultsTabItem
            // 
            ResultsTabItem.AttachedControl = tabControlPanel2;
            ResultsTabItem.Name = "ResultsTabItem";
            resources.ApplyResources(ResultsTabItem, "ResultsTabItem");
            ResultsTabItem.Visible = false;
            // 
            // lnkRefresh
            // 
            resources.ApplyResources(lnkRefresh, "lnkRefresh");
            lnkRefresh.Image = Resources.Refresh_Tag_16;
            lnkRefresh.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            lnkRefresh.Name = "lnkRefresh";
            lnkRefresh.TabStop = true;
            lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(RefreshLinkLabel_LinkClicked);
            // 
            // panel1
            // 
            panel1.Controls.Add(tabControl1);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // TagsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(panel1);
            Name = "TagsPanel";
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            tabControlPanel1.ResumeLayout(false);
            tabControlPanel3.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            tabControlPanel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
