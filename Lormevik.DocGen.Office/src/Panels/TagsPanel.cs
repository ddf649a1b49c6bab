/*
 * Hosts a Word task-pane control with three tabs: a tree of the template's data sources and their
 * tags, a search-results tree, and a list of the tags placed in the document. Data-source and
 * calculated-tag edits go into the TemplateMetadata's DataSourcesDefinition, are saved with
 * SaveProperties and are mirrored in TagsTreeView. When a custom data source's column or a
 * calculated tag is renamed, the old and new names are pushed into template properties,
 * conditions, calculated tags, charts and the document's content controls. Dragging a tree node
 * onto the document runs placement checks (CanDropTag, CanDropTable and repeat-section matching)
 * and then inserts a single tag, an image or a whole table. Table and chart settings live in
 * _templateDataProperties, which is read from and written back to the document's custom XML under
 * the key TemplateTableProperties. ShowTags rebuilds the used-tags list from the document's
 * content controls and inline shapes, then raises TagsRefresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.UtilWord;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using View = System.Windows.Forms.View;

namespace Lormevik.DocGen.Office.Panels
{
    /// <summary>
    /// Represents the tags panel.
    /// </summary>
    public class TagsPanel : UserControl
    {
        /// <summary>
        /// Signature for TagsRefresh. ShowTags passes the contents of _spListFields as an array,
        /// with one string[] per list field.
        /// </summary>
        public delegate void OnTagsRefreshHandler(string[][] listFields);
        public event OnTagsRefreshHandler TagsRefresh;
        /// <summary>
        /// List fields taken from TagsTreeView.ListFields at the end of construction and assigned
        /// nowhere else. They are handed to every DataSourceBuilder dialog and to TagsRefresh
        /// subscribers. The list stays empty if construction fails before that step.
        /// </summary>
        private List<string[]> _spListFields = new List<string[]>();

        /// <summary>
        /// Holds the current Template Metadata Object.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Holds the current Template Table Properties.
        /// </summary>
        private TemplateDataProperties _templateDataProperties;
        /// <summary>
        /// Holds The current Word document and Template controls.
        /// </summary>
        private Document _document;
        /// <summary>
        /// Holds the current license object
        /// </summary>
        private Contracts.License _license;
        /// <summary>
        /// Holds a reference to the Sharepoint Admin web service
        /// </summary>
        private SharePointAdmin _serviceAdmin;
        /// <summary>
        /// Holds a reference to the Templates web service.
        /// </summary>
        private Templates _templateService;
        /// <summary>
        /// Friendly text of the tree node that the last CheckDataSourceUsage* call found in use,
        /// set when that call returns false. btnDeleteSource_Click reads it to build its failure
        /// messages.
        /// </summary>
        private string _foundTagInDataSource = string.Empty;
        /// <summary>
        /// Name of the condition that CheckDataSourceUsageForConditions found using a tag. It is
        /// passed through Tools.DecodeXmlString before it is shown in the delete-source message.
        /// </summary>
        private string _foundConditionInDataSource = string.Empty;

        /// <summary>
        /// Designer container that owns the image list and the tab items. Dispose releases it
        /// together with the control.
        /// </summary>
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
        private System.Windows.Forms.Label CountLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel EditLinkLabel;
        private DevComponents.DotNetBar.ButtonX btnAddSource;
        private DevComponents.DotNetBar.ButtonX btnEditSource;
        private DevComponents.DotNetBar.ButtonX btnDeleteSource;
        /// <summary>
        /// Data-source tree on the first tab. Root nodes carry a DataSourceBase in Tag, and nodes
        /// whose Tag is the string "Table" are tables whose children are columns. Throughout this
        /// class a node's Name is the tag name and its Text is the friendly name.
        /// </summary>
        private TagTreeView TagsTreeView;
        /// <summary>
        /// Used-tags list. Each item's Tag holds the ContentControl or InlineShape it stands for,
        /// and SubItems[1] holds the control's Tag or the shape's AlternativeText. The link labels
        /// and the Delete key act on SelectedItems[0].
        /// </summary>
        private System.Windows.Forms.ListView DocListView;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Shared refresh link. Its caption, size, position and action change with the selected
        /// tab; see tabControl1_SelectedTabChanged and RefreshLinkLabel_LinkClicked.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private DevComponents.DotNetBar.ButtonX btnDeleteTag;
        private DevComponents.DotNetBar.ButtonX btnEditTag;
        private DevComponents.DotNetBar.ButtonX btnAddTag;
        private System.Windows.Forms.ImageList UsedTagsImageList;
        private DevComponents.DotNetBar.TabControl tabControl1;

        /// <summary>
        /// Initializes a new instance of TagsPanel class for a specific document.
        /// </summary>
        /// <param name="templateMetadata">
        /// The template metadata corresponding to the current document.
        /// </param>
        public TagsPanel(TemplateMetadata templateMetadata)
        {
            // The services and the Word document are taken from the metadata before
            // InitializeComponent runs, because every later step reaches them through these
            // fields.
            this._templateMetadata = templateMetadata;
            this._serviceAdmin = ServiceManager.GetSharePointAdminService(this._templateMetadata.ServerUrl);
            this._templateService = ServiceManager.GetTemplateService(this._templateMetadata.ServerUrl);
            // The Word document that owns the metadata is the one every insert, lookup and save in
            // this panel works on.
            this._document = templateMetadata.OwnerDocument;

            // The controls must exist before the try block below sets lnkRefresh and loads
            // TagsTreeView.
            this.InitializeComponent();

            // The license request carries the current culture's LCID. This call sits outside the
            // try block, so an exception thrown here leaves the constructor instead of being shown
            // by the dialogs below.
            this._license = Serialiser.DeserializeByteArray<Contracts.License>(this._serviceAdmin.GetCurrentLicense(Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.LCID)));

            try
            {
                // Requests the license again through a service instance from ServiceManager and
                // overwrites _license with the result.
                this._license = Serialiser.DeserializeByteArray<Contracts.License>(ServiceManager.GetSharePointAdminService(this._templateMetadata.ServerUrl).GetCurrentLicense(Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.LCID)));
                // Table and chart settings are stored as a serialized string in the document's
                // custom XML under TemplateTableProperties; EditLinkLabel_LinkClicked,
                // InsertTableTag and InsertChartTag write to the same key.
                this._templateDataProperties = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(this._document, "TemplateTableProperties"));

                // A document without that entry yields null, and an empty TemplateDataProperties
                // is used instead, so later code has an object to read and extend.
                if (this._templateDataProperties == null)
                {
                    this._templateDataProperties = new TemplateDataProperties();
                }

                // Hooks the tab header's click so the used-tags list is rebuilt each time that tab
                // is clicked.
                this.UsedTagsTabItem.Click += this.UsedTagsTabItem_Click;
                TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;

                // The refresh link is enabled only when some data source has Category "Input";
                // tabControl1_SelectedTabChanged applies the same rule on later tab changes.
                if (templateDataSourceDefinition.DataSources.FirstOrDefault(ds => ds.Category == "Input") != null)
                {
                    this.lnkRefresh.Enabled = true;
                }

                // TemplateMetadata and ShowChildTableTags are set on the tree before
                // LoadTemplateTags fills it from the data-source definition.
                this.TagsTreeView.TemplateMetadata = this._templateMetadata;
                this.TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.LoadTemplateTags(templateDataSourceDefinition);

                // A temporary node with one child is added for the ExpandAll and CollapseAll pass
                // and removed right after, so the tree ends up collapsed and holding only the
                // loaded nodes.
                TreeNode bufferNode = TagsTreeView.NodesCollection.Add("BufferNode");
                bufferNode.Nodes.Add("Node");
                TagsTreeView.ExpandAll();
                TagsTreeView.CollapseAll();
                bufferNode.Remove();

                // Read once here; a later reload of the tree does not refresh this list.
                this._spListFields = TagsTreeView.ListFields;
            }
            catch (SoapException e)
            {
                // Each failure kind gets its own dialog. Construction then finishes with whichever
                // fields were set before the exception, and the panel is still shown.
                CommonFunctions.ShowSoapError(e);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        //this is a fix to avoid missing the used tags once the application is loaded from publish mode.
        private void UsedTagsTabItem_Click(object sender, EventArgs e)
        {
            // Same rebuild as Reload: the list is refilled from the document, sorted and counted.
            this.ShowTags();
        }

        #region Tag Search.

        /// <summary>
        /// Handles drags from both TagsTreeView and SearchTreeView. The first branch covers table
        /// nodes and columns of tables; the second covers any other leaf as a single tag.
        /// DoDragDrop blocks until the drag ends, after which the insert happens at the current
        /// Word selection, but only if the cursor was released outside the panel's horizontal span.
        /// </summary>
        private void TagsTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // && binds tighter than ||, so this reads: the node's Tag is "Table", or the
                // node's parent exists and has Tag "Table".
                if ((e.Item as TreeNode).Tag != null && (e.Item as TreeNode).Tag.ToString() == "Table"
                    || (e.Item as TreeNode).Parent != null && (e.Item as TreeNode).Parent.Tag != null &&
                    (e.Item as TreeNode).Parent.Tag.ToString() == "Table")
                {
                    (sender as TreeView).DoDragDrop(string.Empty, DragDropEffects.Copy);
                    // Only X is tested. A release whose X lies from rect.Left up to, but not
                    // including, rect.Left + rect.Width counts as a drop on the panel itself, and
                    // nothing is inserted. Example: with the panel spanning screen X 1500 to 1800,
                    // a release at X 1650 returns, while one at X 900 goes on.
                    var rect = RectangleToScreen(this.ClientRectangle);
                    if (Cursor.Position.X >= rect.Left)
                    {
                        if (Cursor.Position.X < rect.Left + rect.Width)
                        {
                            return;
                        }
                    }

                    // The innermost content control around the selection decides which placement
                    // rules apply; null means the selection is in no content control.
                    ContentControl control = UtilContentControl.GetFirstParentContentControl(this._document);
                    // The dragged node itself is checked first, as an image tag when its icon is
                    // the image icon; a refusal ends the drag with the message CanDropTag shows.
                    if (!CanDropTag(this._document, (e.Item as TreeNode).ImageIndex == TagTreeView.TagImageIdentifiers.Image, true, control))
                    {
                        return;
                    }

                    // Tables are refused inside headers and footers, with a warning from
                    // CanDropTable.
                    if (!TagsPanel.CanDropTable(this._document, this._document.ActiveWindow.Selection))
                    {
                        return;
                    }

                    // Collects tag name to friendly text for the columns that the table dialog
                    // will offer. A repeated name makes Add throw, which ends the drag in the
                    // catch blocks below.
                    Dictionary<string, string> availableTags = new Dictionary<string, string>();

                    TreeNode selectedNode = e.Item as TreeNode;
                    TreeNode nodeToInsert = e.Item as TreeNode;
                    // Column-of-table case: a leaf with no Tag whose parent is a table. It is
                    // accepted only inside a content control, and the parent table becomes the
                    // node to insert.
                    if (selectedNode.Nodes.Count == 0 && selectedNode.Tag == null &&
                        selectedNode.Tag != "Table" && selectedNode.Parent.Tag.ToString() == "Table")
                    {
                        // A column released outside every content control inserts nothing.
                        if (control == null)
                        {
                            return;
                        }
                        else
                        {
                            // Only the dragged column is offered to the dialog, while its table is
                            // the node that gets inserted.
                            nodeToInsert = selectedNode.Parent;
                            availableTags.Add(selectedNode.Name, selectedNode.Text);
                            if (!CanDropTag(
                                this._document, selectedNode.SelectedImageIndex == TagTreeView.TagImageIdentifiers.Image, true, control))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Table-node case: every direct child except nested tables becomes an
                        // offered column, and each is checked with CanDropTag; a single refusal
                        // cancels the whole drag.
                        nodeToInsert = selectedNode;
                        foreach (TreeNode node in nodeToInsert.Nodes)
                        {
                            if (node.Tag != null && node.Tag.ToString() == "Table")
                            {
                                continue;
                            }

                            availableTags.Add(node.Name, node.Text);
                            if (!CanDropTag(
                                this._document,
                                node.SelectedImageIndex == TagTreeView.TagImageIdentifiers.Image,
                                true,
                                control))
                            {
                                return;
                            }
                        }
                    }

                    // Prefix list passed to the content-control lookups below to find the
                    // enclosing repeatable control.
                    List<string> controlList = new List<string>();
                    controlList.Add("WMLR");
                    controlList.Add("WMLTable_");
                    ContentControl repeatableControl;
                    // Inside a WMLRCond_ control the repeatable control is looked up one level
                    // further out; a control whose own tag starts with WMLR or WMLTable_ is used
                    // as it is; otherwise the nearest enclosing match is looked up.
                    if (control != null && control.Tag != null &&
                        control.Tag.StartsWith("WMLRCond_"))
                    {
                        repeatableControl = UtilContentControl.GetGrandParentContentControl(
                            this._document, controlList);
                    }
                    else if (control != null && control.Tag != null &&
                             (control.Tag.StartsWith("WMLR") ||
                              control.Tag.StartsWith("WMLTable_")))
                    {
                        repeatableControl = control;
                    }
                    else
                    {
                        repeatableControl = UtilContentControl.GetFirstParentContentControl(
                            this._document, controlList);
                    }

                    // Inside a repeatable control, placement depends on the table that control is
                    // linked to, read from the document through GetLinkedTableTagName.
                    if (repeatableControl != null && repeatableControl.Tag != null)
                    {
                        // Get the tag name of the linked table control.
                        TreeNode repeatableNode = (e.Item as TreeNode);
                        string tableName = CommonFunctions.GetLinkedTableTagName(
                            this._document, repeatableControl.Tag);
                        // A column of the same table the repeatable control is linked to goes in
                        // as a single tag. Example: the control is linked to Orders and the column
                        // Orders › Amount is dragged; nodeToInsert is Orders, which matches, so
                        // Amount alone is inserted.
                        if (tableName == nodeToInsert.Text && (repeatableNode.Tag == null || repeatableNode.Tag.ToString() != "Table"))
                        {
                            this.InsertSingleTag(repeatableNode);
                            return;
                        }
                        else if (repeatableNode.Tag != null && repeatableNode.Tag == "Table")
                        {
                            // Only consulted in the tree search below. A title match against the
                            // parent's text and a Level 1 table both fall through to
                            // InsertTableTag. Title.Split(':')[1] throws when the repeatable
                            // control's title has no colon.
                            bool repeatSectionrequired = false;

                            // validate if the table is in the repeating section or not
                            if (repeatableControl.Title.Split(':')[1].Trim() == nodeToInsert.Parent.Text)
                            {
                                //do nothing.
                            }
                            else if (repeatableNode.Level == 1)
                            {
                                repeatSectionrequired = true;
                            }
                            else // check if the table is in the repeating table set.
                            {
                                // Looks up the linked table node anywhere in the tree by Name. If
                                // it is the dropped table itself, the insert goes ahead.
                                TreeNode[] nodesFound = TagsTreeView.NodesCollection.Find(tableName, true);
                                if (nodesFound.Length > 0)
                                {
                                    if ((nodesFound[0].Text == nodeToInsert.Text))
                                    {
                                        repeatSectionrequired = true;
                                    }
                                    else
                                    {
                                        // Walks up from the linked table. At each ancestor that
                                        // has a parent, all children of that parent are compared
                                        // by Text with the dropped table; at the root, the root
                                        // itself is compared. Example: Lines under Orders under
                                        // the root; a dropped table that is a child of the root,
                                        // such as Orders or its sibling, is accepted, while a
                                        // sibling of Lines is not reached by this walk.
                                        while (nodesFound[0].Parent != null)
                                        {
                                            nodesFound[0] = nodesFound[0].Parent;
                                            if (nodesFound[0].Parent != null)
                                            {
                                                foreach (TreeNode node in nodesFound[0].Parent.Nodes)
                                                {
                                                    if (node.Text == nodeToInsert.Text)
                                                    {
                                                        repeatSectionrequired = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (nodesFound[0].Text == nodeToInsert.Text)
                                            {
                                                repeatSectionrequired = true;
                                                break;
                                            }

                                        }
                                    }
                                    // No relation was found, so the drag ends without a message.
                                    if (!repeatSectionrequired)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A column of a table other than the linked one is accepted only when
                            // its table is the linked table node or one of that node's ancestors.
                            // Example: the control is linked to Lines under Orders; a column of
                            // Orders dropped there is inserted alone.
                            bool repeatSectionrequired = false;
                            TreeNode[] nodesFound = TagsTreeView.NodesCollection.Find(tableName, true);
                            if (nodesFound.Length > 0)
                            {
                                if ((nodesFound[0].Text == nodeToInsert.Text))
                                {
                                    repeatSectionrequired = true;
                                }
                                else
                                {
                                    while (nodesFound[0].Parent != null)
                                    {
                                        nodesFound[0] = nodesFound[0].Parent;
                                        if (nodesFound[0].Text == nodeToInsert.Text)
                                        {
                                            repeatSectionrequired = true;
                                            break;
                                        }
                                    }
                                }
                                // On failure the warning depends on whether the enclosing control
                                // is a repeat section (WMLRSection_) or a table.
                                if (!repeatSectionrequired)
                                {
                                    if (repeatableControl.Tag.StartsWith("WMLRSection_"))
                                    {
                                        MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInInvalidRepeat",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);

                                    }
                                    else
                                    {
                                        MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInInvalidTable",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                    }
                                    return;
                                }
                                // Inserted alone at the selection; the table dialog is not shown
                                // for this case.
                                this.InsertSingleTag(repeatableNode);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Outside any repeatable control, a table whose parent node is itself a
                        // table is not inserted.
                        if (nodeToInsert.Parent.Tag.ToString() == "Table")
                        {
                            return;
                        }

                        // A leaf column starts a second drag. It is inserted alone if the release
                        // lands outside the panel and CanDropTag allows it at the selection.
                        if ((e.Item as TreeNode).Parent != null && (e.Item as TreeNode).Parent.Tag.ToString() == "Table" &&
                            (e.Item as TreeNode).Nodes.Count == 0)
                        {
                            (sender as TreeView).DoDragDrop(string.Empty, DragDropEffects.Copy);
                            var rectangle = RectangleToScreen(this.ClientRectangle);
                            if (Cursor.Position.X >= rectangle.Left)
                            {
                                if (Cursor.Position.X < rectangle.Left + rectangle.Width)
                                {
                                    return;
                                }
                            }

                            TreeNode repeatableNode = e.Item as TreeNode;
                            if (CanDropTag(this._document, repeatableNode.ImageIndex == TagTreeView.TagImageIdentifiers.Image, true))
                            {
                                this.InsertSingleTag(repeatableNode);
                                return;
                            }
                        }
                    }

                    // Only a dragged table node reaches the table dialog; any other node that gets
                    // here inserts nothing.
                    if (selectedNode.Tag != null && selectedNode.Tag.ToString() == "Table")
                    {
                        // The columns gathered in availableTags are the ones the table dialog
                        // offers.
                        this.InsertTableTag(nodeToInsert, availableTags);
                    }
                    else
                    {
                        return;
                    }
                }
                else if ((e.Item as TreeNode).Nodes.Count == 0)
                {
                    (sender as TreeView).DoDragDrop(string.Empty, DragDropEffects.Copy);
                    // Non-table leaf: same release test as above, then a single insert if
                    // CanDropTag allows the node at the selection.
                    var rectangle = RectangleToScreen(this.ClientRectangle);
                    if (Cursor.Position.X >= rectangle.Left)
                    {
                        if (Cursor.Position.X < rectangle.Left + rectangle.Width)
                        {
                            return;
                        }
                    }

                    TreeNode repeatableNode = e.Item as TreeNode;
                    if (CanDropTag(this._document, repeatableNode.ImageIndex == TagTreeView.TagImageIdentifiers.Image, true))
                    {
                        this.InsertSingleTag(repeatableNode);
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Enables the toolbar buttons from the selected node's kind and the license edition.
        /// Example: a table node with children under a STANDARD license enables Add tag; a node
        /// with a calculation icon enables Edit tag and Delete tag; a root with the
        /// DefaultDatasource icon enables Delete source and Add tag but not Edit source.
        /// </summary>
        private void TagsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A data source node is any node whose Tag is set to something other than "Table";
            // root nodes carry their DataSourceBase there.
            bool isDatasourceSelected = (e.Node != null && e.Node.Tag != null && e.Node.Tag.ToString() != "Table");
            bool isInputDataSource = isDatasourceSelected && e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.DefaultDatasource;
            // An empty table does not count, so Add tag stays disabled for a table with no
            // columns.
            bool isTableSelected = (e.Node != null && e.Node.Tag != null && e.Node.Tag.ToString() == "Table" && e.Node.Nodes.Count > 0);
            bool isChildTagSelected = e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.CustomCalculation || e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.AggregateCalculation;
            // Any edition other than WORKSPACE may add, edit or delete calculated tags.
            bool isLicenceValid = (this._license.Edition != "WORKSPACE");

            this.btnDeleteSource.Enabled = isDatasourceSelected;
            this.btnEditSource.Enabled = isDatasourceSelected && !isInputDataSource;
            // Add tag needs a data source or a non-empty table selected, and a permitted edition.
            this.btnAddTag.Enabled = !isDatasourceSelected && !isTableSelected ? false : isLicenceValid;
            this.btnEditTag.Enabled = !isChildTagSelected ? false : isLicenceValid;
            this.btnDeleteTag.Enabled = !isChildTagSelected ? false : isLicenceValid;
        }

        #endregion

        #region Handlers

        #region LinkLabels

        /// <summary>
        /// On any tab other than used tags, replaces the Input data source with a fresh default one
        /// from the Templates service while keeping its calculated tags. On the used-tags tab, or
        /// when no Input source exists, it only rebuilds the used-tags list.
        /// </summary>
        private void RefreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;
            // The first source with Category "Input" is the one replaced.
            DataSourceBase defaultMetadataDataSource = templateDataSourceDefinition.DataSources.FirstOrDefault(ds => ds.Category == "Input");

            if (defaultMetadataDataSource != null)
            {
                // The same link serves both tabs; the caption set in
                // tabControl1_SelectedTabChanged matches the branch taken here.
                if (this.tabControl1.SelectedTab != this.UsedTagsTabItem)
                {
                    byte[] defaultDataSource =
                    this._templateService.CreateDefaultDataSourcesDefinition(
                        this._templateMetadata.Properties.SiteID,
                        this._templateMetadata.Properties.WebID,
                        this._templateMetadata.Properties.AssociatedListID,
                        this._templateMetadata.Properties.UniqueID,
                        Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.LCID));
                    // The service returns the new source serialized as bytes, identified by the
                    // template's site, web, list and unique IDs and the culture's LCID.
                    DataSourceBase newDataSource = Serialiser.DeserializeByteArray<DataSourceBase>(defaultDataSource);

                    // The old source leaves the definition before its calculated tags are copied,
                    // so the definition never holds both Input sources.
                    templateDataSourceDefinition.DataSources.Remove(defaultMetadataDataSource);

                    // Calculated tags exist only in the template, so they are carried over from
                    // the old source. Only top-level tags are checked, and the same Tag objects
                    // are added to the new source.
                    List<Tag> metadataCalculatedTags = new List<Tag>();
                    foreach (Tag tag in defaultMetadataDataSource.Tags)
                    {
                        if (tag.Calculation != null)
                        {
                            metadataCalculatedTags.Add(tag);
                        }
                    }

                    newDataSource.Tags.AddRange(metadataCalculatedTags);
                    // The new source is appended at the end of the list.
                    templateDataSourceDefinition.DataSources.Add(newDataSource);
                    // The definition is saved before the tree reloads from it.
                    this._templateMetadata.SaveProperties();
                    this.TagsTreeView.LoadTemplateTags(templateDataSourceDefinition);
                }
                else
                {
                    this.Reload();
                }
            }
            else
            {
                this.Reload();
            }
        }

        /// <summary>
        /// Opens the table properties of the first selected used-tag item whose tag starts with
        /// WMLTable_. The rest of that tag must parse as a Guid; otherwise new Guid throws
        /// FormatException and the general error dialog is shown.
        /// </summary>
        private void EditLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                foreach (ListViewItem listViewItem in this.DocListView.SelectedItems)
                {
                    // SubItems[1] holds the control's Tag, as set in LoadContentControls.
                    string tagName = listViewItem.SubItems[1].Text;
                    if (tagName.StartsWith("WMLTable_"))
                    {
                        Guid tableId = new Guid(tagName.Replace("WMLTable_", string.Empty));
                        using (TablePropertiesDialog tablePropertiesDialog = new TablePropertiesDialog(this._templateMetadata, tableId))
                        {
                            if (tablePropertiesDialog.ShowDialog() == DialogResult.OK)
                            {
                                TemplateDataProperties updatedProperties = tablePropertiesDialog.TemplateDataProperties;
                                this._templateDataProperties = updatedProperties;
                                // The dialog's properties replace the in-memory copy and are
                                // written back under TemplateTableProperties, the key the
                                // constructor reads.
                                UtilCustomXml.SaveProperties(this._document, "TemplateTableProperties", Serialiser.SerializeToString(updatedProperties));
                            }
                        }

                        // Only one table item is edited per click.
                        break;
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException bX)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bX.Message);
            }
            catch (LormevikValidationException vX)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vX.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Moves the Word selection to the selected used-tag item; failures from Word or the
        /// helpers are shown by their type.
        /// </summary>
        private void GotoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.GotoSelectedItem();
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected used-tag item's object from the document, then the item, then
        /// rebuilds the list with ShowTags. With nothing selected, SelectedItems[0] throws and the
        /// last catch block takes it.
        /// </summary>
        private void DeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The item's Tag tells which kind of Word object it refers to: a content control,
                // a floating Shape or an InlineShape.
                if (this.DocListView.SelectedItems[0].Tag is ContentControl)
                {
                    ContentControl contentControl = this.DocListView.SelectedItems[0].Tag as ContentControl;
                    // Both locks are cleared first, since Word does not delete a content control
                    // while LockContentControl is set, and LockContents blocks removal of its
                    // contents.
                    contentControl.LockContentControl = false;
                    contentControl.LockContents = false;
                    // Tables and charts also have linked XML, which is removed before the control
                    // itself.
                    if (contentControl.Tag.StartsWith("WMLTable_") ||
                        contentControl.Tag.StartsWith("WMLChart_"))
                    {
                        CommonFunctions.DeleteLinkedXml(this._templateMetadata, contentControl);
                        if (contentControl.Tag.StartsWith("WMLChart_"))
                        {
                            // Delete(false) removes only the control and leaves the chart's
                            // contents in the document, while Delete(true) below removes the
                            // contents as well.
                            contentControl.Delete(false);
                        }
                        else
                        {
                            contentControl.Delete(true);
                        }
                    }
                    else
                    {
                        // Any other content control is removed together with its contents.
                        contentControl.Delete(true);
                    }
                }
                else if (this.DocListView.SelectedItems[0].Tag is Shape)
                {
                    (this.DocListView.SelectedItems[0].Tag as Shape).Delete();
                }
                else if (this.DocListView.SelectedItems[0].Tag is InlineShape)
                {
                    (this.DocListView.SelectedItems[0].Tag as InlineShape).Delete();
                }
                // The item's reference to the Word object is dropped before the item is removed.
                this.DocListView.SelectedItems[0].Tag = null;
                this.DocListView.SelectedItems[0].Remove();
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
            }
            // Runs after success or any caught error, so the list is rebuilt from the document
            // either way.
            this.ShowTags();
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Adds a data source built in DataSourceBuilder. The admin check and then the editable
        /// check must pass first, each showing its own warning on failure.
        /// </summary>
        private void btnAddSource_Click(object sender, EventArgs e)
        {
            if (!this.AdminAllowed())
            {
                return;
            }
            else if (!this.CanInsert())
            {
                return;
            }

            TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;
            // The builder receives the list fields captured at construction.
            using (DataSourceBuilder builder = new DataSourceBuilder(this._templateMetadata, this._spListFields))
            {
                if (builder.ShowDialog() == DialogResult.OK)
                {
                    this.TagsTreeView.TemplateMetadata = this._templateMetadata;
                    this.TagsTreeView.LoadDataSourceTags(builder.DataSource);
                    // The definition's list is rebuilt from the tree's root nodes, so the saved
                    // order follows the tree's order.
                    templateDataSourceDefinition.DataSources = new List<DataSourceBase>();
                    foreach (TreeNode treeNode in this.TagsTreeView.NodesCollection)
                    {
                        // Do not save the root labeled datasource to avoid duplications
                        if (treeNode.Nodes.Count > 0 && treeNode.Tag != null && treeNode.Tag is DataSourceBase)
                        {
                            // A root without children, or without a DataSourceBase in its Tag, is
                            // not saved.
                            templateDataSourceDefinition.DataSources.Add(treeNode.Tag as DataSourceBase);
                        }
                    }
                    // The rebuilt definition is assigned back and saved before the tree is
                    // collapsed.
                    this._templateMetadata.Properties.DataSourcesDefinition = templateDataSourceDefinition;
                    this._templateMetadata.SaveProperties();
                    this.TagsTreeView.ExpandAll();
                    this.TagsTreeView.CollapseAll();

                    // A new Input source enables the refresh link.
                    if (builder.DataSource.Category == "Input")
                    {
                        this.lnkRefresh.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selected data source with the one returned from DataSourceBuilder. The
        /// usage checks run in the order single tags, conditions, template properties; only the
        /// first check that finds a use asks for confirmation, and No cancels.
        /// </summary>
        private void btnEditSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.AdminAllowed())
                {
                    return;
                }
                else if (!this.CanInsert())
                {
                    return;
                }

                // With no node selected the button does nothing.
                if (this.TagsTreeView.SelectedNode != null)
                {
                    // These checks also store the found tag in _foundTagInDataSource; here only
                    // the yes-or-no answer is used.
                    if (!this.CheckDataSourceUsageForSingleTags())
                    {
                        var result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Warning_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        ResourceManager.GetGlobalResourceObject("Caption_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (!this.CheckDataSourceUsageForConditions())
                    {
                        var result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Warning_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        ResourceManager.GetGlobalResourceObject("Caption_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (!this.CheckDataSourceUsageForTemplateProperties())
                    {
                        var result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Warning_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        ResourceManager.GetGlobalResourceObject("Caption_EditDataSource", System.Globalization.CultureInfo.CurrentCulture),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }

                    TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;
                    // The builder receives the selected node's DataSourceBase to edit.
                    using (DataSourceBuilder builder = new DataSourceBuilder(this._templateMetadata, this._spListFields, this.TagsTreeView.SelectedNode.Tag as DataSourceBase))
                    {
                        if (builder.ShowDialog() == DialogResult.OK)
                        {
                            // The definition changes only when the selected node still carries a
                            // Tag.
                            if (templateDataSourceDefinition != null && this.TagsTreeView.SelectedNode.Tag != null)
                            {
                                TreeNode selectedTable = this.TagsTreeView.SelectedNode;

                                if (selectedTable != null && selectedTable.Tag != null)
                                {
                                    DataSourceBase selectedDataSource = (DataSourceBase)selectedTable.Tag;
                                    // Matched by Name, so the entry removed from the definition is
                                    // the one with the selected source's name, whichever object
                                    // instance it is.
                                    DataSourceBase dataSourceInMetadataPropertiesXml = templateDataSourceDefinition.DataSources.FirstOrDefault(ds => ds.Name == selectedDataSource.Name);

                                    if (dataSourceInMetadataPropertiesXml != null)
                                    {
                                        templateDataSourceDefinition.DataSources.Remove(dataSourceInMetadataPropertiesXml);
                                    }
                                }

                                // The old root node is removed before LoadDataSourceTags adds the
                                // edited one.
                                this.TagsTreeView.SelectedNode.Remove();

                                this.TagsTreeView.TemplateMetadata = this._templateMetadata;
                                this.TagsTreeView.LoadDataSourceTags(builder.DataSource);
                                // An Input source goes to index 0; any other source is appended.
                                if (builder.DataSource.Category == "Input")
                                {
                                    templateDataSourceDefinition.DataSources.Insert(0, builder.DataSource);
                                }
                                else
                                {
                                    templateDataSourceDefinition.DataSources.Add(builder.DataSource);
                                }
                            }

                            // The definition is assigned back and saved inside the OK branch,
                            // before the rename updates below.
                            this._templateMetadata.Properties.DataSourcesDefinition = templateDataSourceDefinition;
                            this._templateMetadata.SaveProperties();
                            this.TagsTreeView.ExpandAll();
                            this.TagsTreeView.CollapseAll();
                        }

                        // For a custom data source, each old-to-new rename recorded by the builder
                        // is pushed into charts first, then into the edited source's calculated
                        // tags, template properties, content controls and conditions. The Word
                        // document is saved afterwards.
                        if (builder.DataSource.DataProvider.Type == SharePointSourceType.Custom)//custom data
                        {
                            if (builder.CustomDataSourceUsedTags != null && builder.CustomDataSourceUsedTags.Count > 0)
                            {
                                // Charts are updated once for the whole rename list; the per-entry
                                // updates follow in the loop.
                                this.UpdateChartProperties(builder.CustomDataSourceUsedTags);
                                foreach (DataSourceBuilders.CustomDataBuilder.UsedTags entry in builder.CustomDataSourceUsedTags)
                                {
                                    this.UpdateCalculatedTags(entry.OldValue, entry.NewValue, builder.DataSource);
                                    this.UpdateTemplateProperties(entry.OldValue, entry.NewValue);
                                    this.UpdateSingleTags(entry.OldValue, entry.NewValue);
                                    this.UpdateTemplateConditions(entry.OldValue, entry.NewValue);
                                }
                            }
                            this._document.Save();
                        }
                    }

                    // Reloads the whole tree from the definition once the dialog is closed.
                    this.TagsTreeView.LoadTemplateTags(templateDataSourceDefinition);
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                // Restores the default cursor on every exit path.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the selected data source after checking that none of its tags is used by a
        /// content control, a condition or a template property. The first use found is reported
        /// with its friendly name, and the delete is abandoned.
        /// </summary>
        private void btnDeleteSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.AdminAllowed())
                {
                    return;
                }
                else if (!this.CanInsert())
                {
                    return;
                }

                if (this.TagsTreeView.SelectedNode != null)
                {
                    // A use in the document also selects that control, so the user sees where it
                    // is.
                    if (!this.CheckDataSourceUsageForSingleTags())
                    {
                        MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject(
                                "Message_FailDeleteDataSourceStart",
                                System.Globalization.CultureInfo.CurrentCulture) +
                            this._foundTagInDataSource +
                            ResourceManager.GetGlobalResourceObject(
                                "Message_FailDeleteDataSourceEnd",
                                System.Globalization.CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject(
                                "Caption_FailDeleteDataSource",
                                System.Globalization.CultureInfo.CurrentCulture),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    // The condition message adds the condition's name, decoded from its
                    // XML-encoded form.
                    if (!this.CheckDataSourceUsageForConditions())
                    {
                        MessageBox.Show(ResourceManager.GetGlobalResourceObject(
                                                            "Message_FailDeleteDataSourceStart",
                                                            System.Globalization.CultureInfo.CurrentCulture)
                            + this._foundTagInDataSource
                            + ResourceManager.GetGlobalResourceObject(
                                                            "Message_FailDeleteDataSourceConditionEnd",
                                                            System.Globalization.CultureInfo.CurrentCulture)
                            + Tools.DecodeXmlString(this._foundConditionInDataSource),
                                                            ResourceManager.GetGlobalResourceObject(
                                                            "Caption_FailDeleteDataSource",
                                                            System.Globalization.CultureInfo.CurrentCulture),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    if (!this.CheckDataSourceUsageForTemplateProperties())
                    {
                        MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_FailDeleteDataSourceStart",
                                                                            System.Globalization.CultureInfo.CurrentCulture)
                            + this._foundTagInDataSource
                            + ResourceManager.GetGlobalResourceObject(
                                                                           "Message_FailDeleteDataSourceEnd",
                                                                           System.Globalization.CultureInfo.CurrentCulture),
                                                        ResourceManager.GetGlobalResourceObject(
                                                                           "Caption_FailDeleteDataSource",
                                                                           System.Globalization.CultureInfo.CurrentCulture),
                                                                           MessageBoxButtons.OK,
                                                                           MessageBoxIcon.Warning);
                        return;
                    }
                    // The confirmation text is the resource prefix, the node's text, then a
                    // closing quote and question mark.
                    if (
                        MessageBox.Show(
                        ResourceManager.GetGlobalResourceObject(
                            "Message_ConfirmDeleteDataSource", System.Globalization.CultureInfo.CurrentCulture)
                        + this.TagsTreeView.SelectedNode.Text + "'?", ResourceManager.GetGlobalResourceObject(
                            "Caption_ConfirmDeleteDataSource", System.Globalization.CultureInfo.CurrentCulture),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;
                        if (templateDataSourceDefinition != null && this.TagsTreeView.SelectedNode.Tag != null)
                        {
                            // The definition entry is found by the selected source's Name, not by
                            // object identity.
                            DataSourceBase dataSourceInMetadataPropertiesXml = templateDataSourceDefinition.DataSources.FirstOrDefault(
                                ds => ds.Name == (this.TagsTreeView.SelectedNode.Tag as DataSourceBase).Name);
                            if (dataSourceInMetadataPropertiesXml != null)
                            {
                                templateDataSourceDefinition.DataSources.Remove(
                                    dataSourceInMetadataPropertiesXml);
                                // Removing the Input source disables the refresh link.
                                if (dataSourceInMetadataPropertiesXml.Category == "Input")
                                {
                                    this.lnkRefresh.Enabled = false;
                                }
                            }
                            // The definition is saved even when no matching entry was found.
                            this._templateMetadata.Properties.DataSourcesDefinition =
                                templateDataSourceDefinition;

                            this._templateMetadata.SaveProperties();
                        }

                        // The tree node is removed whether or not the definition held a matching
                        // entry.
                        this.TagsTreeView.SelectedNode.Remove();
                        this.TagsTreeView.ExpandAll();
                        this.TagsTreeView.CollapseAll();
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Looks up the tags in the table node to determine whether or not the data source is in use.
        /// </summary>
        /// <returns>
        /// true if the data source is not used; otherwise, false.
        /// </returns>
        private bool CheckDataSourceUsageForSingleTags()
        {
            // Scans the document's content controls; only rich-text controls with a tag are
            // compared against the selected node's direct children.
            List<ContentControl> controls = UtilContentControl.GetContentControls(this._document, false);

            foreach (ContentControl contentControl in controls)
            {
                if (contentControl.Type == WdContentControlType.wdContentControlRichText && contentControl.Tag != null)
                {
                    foreach (TreeNode childNode in this.TagsTreeView.SelectedNode.Nodes)
                    {
                        // Replace removes every occurrence of the prefix, so a plain tag equal to
                        // the node name matches too. Example: node Name Amount matches the tags
                        // Amount, WMLRepeat_Amount and WMLRSection_Amount.
                        if (childNode.Name == contentControl.Tag.Replace("WMLRepeat_", string.Empty) ||
                            childNode.Name == contentControl.Tag.Replace("WMLRSection_", string.Empty))
                        {
                            // Selecting the control shows the user where the data source is used;
                            // the friendly name is kept for the caller's message.
                            this.SelectRange(contentControl.Range);
                            this._foundTagInDataSource = childNode.Text;
                            return false;
                        }
                        else if (contentControl.Tag.StartsWith("WMLTable_") && childNode.Name.Contains(".") &&
                            (childNode.Name.Replace(childNode.Name.Substring(0, childNode.Name.IndexOf('.') + 1), string.Empty) == contentControl.Title))
                        {
                            this.SelectRange(contentControl.Range);
                            this._foundTagInDataSource = childNode.Text;
                            return false;
                        }
                    }
                }
            }

            // No rich-text control refers to any child of the selected node.
            return true;
        }

        /// <summary>
        /// Renames a tag inside the template properties: bracketed references in MergedTemplateName
        /// and storage field mappings whose From equals the old name. Example: old Customer and new
        /// Client turn "Invoice [Customer]" into "Invoice [Client]". Changes stay in memory; this
        /// method does not call SaveProperties.
        /// </summary>
        private void UpdateTemplateProperties(string oldTagName, string newTagName)
        {
            TemplatePropertiesDefinition templatePropertiesDefinition = this._templateMetadata.Properties.PropertiesDefinition;
            if (templatePropertiesDefinition.MergedTemplateName.Contains("[" + oldTagName + "]"))
            {
                templatePropertiesDefinition.MergedTemplateName = templatePropertiesDefinition.MergedTemplateName.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
            }

            // The storage section and its mapping must exist and contain at least one From equal
            // to the old name before the loop runs.
            if (templatePropertiesDefinition.Storage != null && templatePropertiesDefinition.Storage.FieldMapping != null && templatePropertiesDefinition.Storage.FieldMapping.Fields.Select(x => x.From == oldTagName) != null && templatePropertiesDefinition.Storage.FieldMapping.Fields.Any(x => x.From == oldTagName) && templatePropertiesDefinition.Storage.FieldMapping.Fields.Count > 0)
            {
                // Every mapping with the old name is rewritten, not only the first.
                foreach (TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement field in templatePropertiesDefinition.Storage.FieldMapping.Fields)
                {
                    if (field.From == oldTagName)
                    {
                        field.From = newTagName;
                    }
                }
            }
        }

        /// <summary>
        /// For each chart control in the document, reapplies the custom-data renames to its stored
        /// ChartProperties, redraws the linked chart through UtilChart.UpdateAssociatedChart and
        /// saves TemplateTableProperties when properties for that chart exist.
        /// </summary>
        private void UpdateChartProperties(List<DataSourceBuilders.CustomDataBuilder.UsedTags> customDataSourceUsedTags)
        {
            List<ContentControl> controls = UtilContentControl.GetContentControls(this._document, false);

            foreach (ContentControl contentControl in controls)
            {
                if (contentControl != null && contentControl.Tag != null && contentControl.Tag.StartsWith("WMLChart_"))
                {
                    // The chart's range is selected because GetChartInSelection reads the active
                    // window's selection.
                    contentControl.Range.Select();
                    // The part of the tag after WMLChart_ must be a Guid; it keys the
                    // ChartProperties entry.
                    Guid chartId = new Guid(contentControl.Tag.Replace("WMLChart_", string.Empty));

                    // The linked table name is read from the application's active document.
                    string tableName = CommonFunctions.GetLinkedTableTagName(this._templateMetadata.OwnerDocument.Application.ActiveDocument, contentControl.Tag);
                    Chart chart = UtilChart.GetChartInSelection(this._document.ActiveWindow.Selection, this._templateMetadata);

                    if (customDataSourceUsedTags.Any(x => x.OldValue == tableName))
                    {
                        // Single throws InvalidOperationException if two renames share the same
                        // OldValue.
                        tableName = customDataSourceUsedTags.Single(x => x.OldValue == tableName).NewValue;
                    }

                    if (this._templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == chartId) != null)
                    {
                        ChartProperties chartProperties = this._templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == chartId);

                        // The chart follows the renamed table, or keeps its table name when no
                        // rename applies.
                        chartProperties.TagName = tableName;

                        List<ChartProperties.Series> series = chartProperties.AssociatedSeries;
                        foreach (ChartProperties.Series serie in series)
                        {
                            // A series matches on either name, so a series already renamed is set
                            // again to the same value. Example: for the rename Qty to Quantity, a
                            // series named Qty becomes Quantity in Name and Value, and in
                            // AssociatedSeries unless it is the category series.
                            if (customDataSourceUsedTags.Any(x => x.OldValue == serie.Name || x.NewValue == serie.Name))
                            {
                                DataSourceBuilders.CustomDataBuilder.UsedTags usedTag = customDataSourceUsedTags.Single(x => x.OldValue == serie.Name || x.NewValue == serie.Name);
                                if (usedTag != null)
                                {
                                    serie.Name = serie.Value = usedTag.NewValue;
                                    if (!serie.IsCategory)
                                    {
                                        serie.AssociatedSeries = usedTag.NewValue;
                                    }
                                }
                            }
                        }

                        // Redraws the chart in the active document from the updated properties and
                        // table name.
                        UtilChart.UpdateAssociatedChart(
                        this._templateMetadata.OwnerDocument.Application.ActiveDocument,
                        contentControl,
                        chart,
                        chartProperties,
                        tableName);

                        // Writes the whole _templateDataProperties, not only this chart's entry.
                        UtilCustomXml.SaveProperties(
                            this._templateMetadata.OwnerDocument.Application.ActiveDocument, "TemplateTableProperties", Serialiser.SerializeToString(this._templateDataProperties));
                    }
                }
                // Saves the Word document after each content control in the list is visited.
                this._document.Save();
            }
        }

        /// <summary>
        /// Renames a tag in every condition: the display fields as described below, then the
        /// condition's Expression text. Nothing is saved here.
        /// </summary>
        private void UpdateTemplateConditions(string oldTagName, string newTagName)
        {
            TemplateConditionDefinition templateConditionDefinition = this._templateMetadata.Properties.ConditionDefinition;
            foreach (Condition conditions in templateConditionDefinition.ConditionList)
            {
                foreach (Contracts.Field field in conditions.DisplayFields.Field)
                {
                    // A match on ExpressionTag rewrites Expression and ExpressionTag. A match on
                    // CriteriaTag rewrites CriteriaTag.
                    if (field.ExpressionTag == oldTagName)
                    {
                        field.Expression = field.ExpressionTag = newTagName;
                    }

                    if (field.CriteriaTag == oldTagName)
                    {
                        field.CriteriaTag = newTagName;
                    }
                }

                // References are matched as @@name followed by a space, so renaming Total leaves
                // @@TotalDue alone. Example: "@@Total > 5" with Total renamed to Sum becomes
                // "@@Sum > 5"; a reference at the very end of the text, with no trailing space, is
                // not matched.
                string replaceValue = "@@" + oldTagName + " ";
                string newValue = "@@" + newTagName + " ";
                conditions.Expression = conditions.Expression.Replace(replaceValue, newValue);
            }
        }

        /// <summary>
        /// Renames a tag across the document's rich-text content controls. The branches exclude
        /// each other: an exact tag match renames tag, title and text; WMLRepeat_ and WMLRSection_
        /// controls get a new suffix; a WMLTable_ control titled with the old name gets the new
        /// title; a DCCSDOC control whose title names the old tag also updates its content section
        /// in the metadata.
        /// </summary>
        private void UpdateSingleTags(string oldTagName, string newTagName)
        {
            List<ContentControl> controls = UtilContentControl.GetContentControls(this._document, false);

            foreach (ContentControl contentControl in controls)
            {
                if (contentControl.Type == WdContentControlType.wdContentControlRichText && contentControl.Tag != null)
                {
                    if (oldTagName == contentControl.Tag)
                    {
                        // Tag, Title and the visible text all take the new name.
                        contentControl.Tag = newTagName;
                        contentControl.Title = newTagName;
                        // Setting Range.Text replaces the control's visible content with the new
                        // name.
                        contentControl.Range.Text = newTagName;

                        #region Update tag table inside tables.

                        // When the renamed control sits in a WMLTable_ control, cells in that
                        // control's tables that show exactly the old name are rewritten as well.
                        if (contentControl.ParentContentControl != null && contentControl.ParentContentControl.Tag != null && contentControl.ParentContentControl.Tag.StartsWith("WMLTable_"))
                        {
                            Microsoft.Office.Interop.Word.Range tableRange = contentControl.ParentContentControl.Range;
                            tableRange.Select();

                            Microsoft.Office.Interop.Word.Tables innerTables = tableRange.Tables;

                            foreach (Microsoft.Office.Interop.Word.Table table in innerTables)
                            {
                                // Single-row tables are skipped.
                                if (table.Rows.Count > 1)
                                {
                                    Microsoft.Office.Interop.Word.Columns columns = table.Columns;
                                    for (int i = 1; i <= table.Rows.Count; i++)
                                    {
                                        for (int j = 1; j <= columns.Count; j++)
                                        {
                                            // Word ends each cell's text with "\r\a", which is
                                            // stripped before comparing. Example: the cell text
                                            // "Qty\r\a" trimmed equals the old name Qty.
                                            if (table.Cell(i, j).Range.Text.Replace("\r\a", string.Empty).Trim() == oldTagName.Trim())
                                            {
                                                table.Cell(i, j).Range.Select();
                                                // The cell is selected before its text is replaced,
                                                // and the result is trimmed.
                                                table.Cell(i, j).Range.Text = table.Cell(i, j).Range.Text.Replace(oldTagName, newTagName).Trim();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                    else if (oldTagName == contentControl.Tag.Replace("WMLRepeat_", string.Empty))
                    {
                        contentControl.Tag = "WMLRepeat_" + newTagName;
                        // The title keeps everything up to its last colon, then a space and the
                        // new name. Example: "Repeat: Qty" becomes "Repeat: Quantity"; a title
                        // with no colon becomes " Quantity".
                        contentControl.Title = contentControl.Title.Substring(0, contentControl.Title.LastIndexOf(':') + 1) + " " + newTagName;
                    }
                    else if (oldTagName == contentControl.Tag.Replace("WMLRSection_", string.Empty))
                    {
                        // Repeat sections are renamed the same way, keeping their WMLRSection_
                        // prefix.
                        contentControl.Tag = "WMLRSection_" + newTagName;
                        contentControl.Title = contentControl.Title.Substring(0, contentControl.Title.LastIndexOf(':') + 1) + " " + newTagName;
                    }
                    else if (contentControl.Tag.StartsWith("WMLTable_") && oldTagName == contentControl.Title)
                    {
                        // Only the title changes, because a WMLTable_ tag carries the table's id
                        // rather than its name.
                        contentControl.Title = newTagName;
                    }
                    else if (contentControl.Tag.StartsWith("DCCSDOC"))
                    {
                        // The part after the first colon is compared. A title without a colon
                        // gives Split one element, and indexing [1] throws.
                        if (oldTagName == contentControl.Title.Split(':')[1].Trim())
                        {
                            contentControl.Title = contentControl.Title.Substring(
                                0,
                                contentControl.Title.LastIndexOf(':') + 1) + " " + newTagName;

                            // Get the section from the metadata.
                            TemplateContentDefinition templateContentDefinition = this._templateMetadata.Properties.ContentDefinition;
                            // The content section is found by the control's tag and is cast to
                            // DynamicWordContentSection; its Name and Ref take the new name and
                            // the metadata is saved.
                            ContentSection section = templateContentDefinition.Sections.FirstOrDefault(
                                section1 =>
                                section1.Tag ==
                                contentControl.Tag.ToString(System.Globalization.CultureInfo.InvariantCulture));

                            DynamicWordContentSection dynamicContent =
                                section as Contracts.DynamicWordContentSection;
                            dynamicContent.Name = newTagName;
                            dynamicContent.Ref = newTagName;
                            this._templateMetadata.SaveProperties();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames references to a column inside the calculated tags of one data source: bracketed
        /// names in CustomCalculation, and AggregateField or AggregateTable equal to the old name.
        /// Top-level tags and their direct child tags are covered; deeper levels are not visited.
        /// Metadata is saved when a source is given; null does nothing.
        /// </summary>
        private void UpdateCalculatedTags(string oldTagName, string newTagName, Contracts.DataSourceBase templateDataSources)
        {
            if (templateDataSources != null)
            {
                foreach (Tag tag in templateDataSources.Tags)
                {
                    if (tag.ChildTags != null && tag.ChildTags.Count > 0)
                    {
                        foreach (Tag ttag in tag.ChildTags)
                        {
                            if (ttag.Calculation != null)
                            {
                                if (!string.IsNullOrEmpty(ttag.Calculation.CustomCalculation))
                                {
                                    // Example: CustomCalculation "[Price]*[Qty]" with Qty renamed
                                    // to Quantity becomes "[Price]*[Quantity]".
                                    ttag.Calculation.CustomCalculation = ttag.Calculation.CustomCalculation.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
                                }

                                // Aggregate fields and tables must equal the old name exactly; no
                                // brackets are involved.
                                if (!string.IsNullOrEmpty(ttag.Calculation.AggregateField) && ttag.Calculation.AggregateField == oldTagName)
                                {
                                    ttag.Calculation.AggregateField = newTagName;
                                }

                                if (!string.IsNullOrEmpty(ttag.Calculation.AggregateTable) && ttag.Calculation.AggregateTable == oldTagName)
                                {
                                    ttag.Calculation.AggregateTable = newTagName;
                                }
                            }
                        }
                    }

                    // The parent tag's own calculation is updated after its children.
                    if (tag.Calculation != null)
                    {
                        if (!string.IsNullOrEmpty(tag.Calculation.CustomCalculation))
                        {
                            tag.Calculation.CustomCalculation = tag.Calculation.CustomCalculation.Replace("[" + oldTagName + "]", "[" + newTagName + "]");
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

                this._templateMetadata.SaveProperties();
            }
        }

        /// <summary>
        /// Looks up the tags in the metadata conditions to determine whether or not the data source is in use.
        /// </summary>
        /// <returns>
        /// true if the data source is not used; otherwise, false.
        /// </returns>
        private bool CheckDataSourceUsageForConditions()
        {
            // Compares each display field of each condition with the names of the selected node's
            // direct children; the condition's Expression text is not searched.
            TemplateConditionDefinition templateDefinition = this._templateMetadata.Properties.ConditionDefinition;

            foreach (Condition conditions in templateDefinition.ConditionList)
            {
                foreach (Contracts.Field field in conditions.DisplayFields.Field)
                {
                    foreach (TreeNode childNode in this.TagsTreeView.SelectedNode.Nodes)
                    {
                        if (field.ExpressionTag == childNode.Name ||
                            field.CriteriaTag == childNode.Name)
                        {
                            // Both names are kept for the delete message, which shows the tag and
                            // the decoded condition name.
                            this._foundConditionInDataSource = conditions.Name;
                            this._foundTagInDataSource = childNode.Text;
                            return false;
                        }
                    }
                }
            }

            // No condition field refers to any child of the selected node.
            return true;
        }

        /// <summary>
        /// Looks up the tags in the metadata properties to determine whether or not the data source is in use.
        /// </summary>
        /// <returns>
        /// true if the data source is not used; otherwise, false.
        /// </returns>
        private bool CheckDataSourceUsageForTemplateProperties()
        {
            TemplatePropertiesDefinition templatePropertiesDefinition = this._templateMetadata.Properties.PropertiesDefinition;

            foreach (TreeNode tagNode in this.TagsTreeView.SelectedNode.Nodes)
            {
                // This is matched with brackets. A tag named Date does not count as used when the
                // merged name contains only "[DueDate]".
                if (templatePropertiesDefinition.MergedTemplateName.Contains("[" + tagNode.Name + "]"))
                {
                    this._foundTagInDataSource = tagNode.Text;
                    return false;
                }

                // A storage field mapping whose From equals the tag name also counts as a use.
                if (templatePropertiesDefinition.Storage != null && templatePropertiesDefinition.Storage.FieldMapping != null && templatePropertiesDefinition.Storage.FieldMapping.Fields.Select(x => x.From == tagNode.Name) != null && templatePropertiesDefinition.Storage.FieldMapping.Fields.Any(x => x.From == tagNode.Name) && templatePropertiesDefinition.Storage.FieldMapping.Fields.Count > 0)
                {
                    this._foundTagInDataSource = tagNode.Text;
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Document Tags
        /// <summary>
        /// Same action as the Go to link, with the same error dialogs.
        /// </summary>
        private void DocListView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.GotoSelectedItem();
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Go to and Delete need a selected item that still references a Word object; Edit is
        /// turned on only for items whose SubItems[1] starts with WMLTable_.
        /// </summary>
        private void DocListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DocListView.SelectedItems.Count > 0 && this.DocListView.SelectedItems[0].Tag != null)
            {
                if (this.DocListView.SelectedItems[0].SubItems[1].Text.StartsWith("WMLTable_"))
                {
                    this.EditLinkLabel.Enabled = true;
                }

                this.GotoLinkLabel.Enabled = true;
                this.DeleteLinkLabel.Enabled = true;
            }
            else
            {
                this.EditLinkLabel.Enabled = false;
                this.GotoLinkLabel.Enabled = false;
                this.DeleteLinkLabel.Enabled = false;
            }
        }

        /// <summary>
        /// The Delete key runs the delete link's handler with null arguments, which that handler
        /// does not read.
        /// </summary>
        private void DocListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteLinkLabel_LinkClicked(null, null);
            }
        }
        #endregion

        #region Used Tags

        /// <summary>
        /// Adds a calculated tag to the data source or table selected in the tree, through
        /// CalculatedTagsDialog. The admin and editable checks run first.
        /// </summary>
        private void btnAddTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.AdminAllowed())
                {
                    return;
                }
                else if (!this.CanInsert())
                {
                    return;
                }

                TreeNode selectedNode = this.TagsTreeView.SelectedNode;

                if (selectedNode == null)
                {
                    return;
                }

                // The data source is found by the Text of the selected node's root.
                DataSourceBase templateDataSource = this.GetRelevantDatasource(selectedNode);
                Tag parentTag = null;
                List<Tag> availableTags;
                // The dialog works from the non-image tags at the selected level: top-level tags
                // for a data source node, the selected tag's children otherwise. IsImageTag is a
                // string; Convert.ToBoolean treats null as false and parses "True" or "False".
                if (selectedNode.ImageIndex == TagTreeView.TagImageIdentifiers.DefaultDatasource || selectedNode.ImageIndex == TagTreeView.TagImageIdentifiers.Datasource)
                {
                    availableTags = templateDataSource.Tags.Where(t => !Convert.ToBoolean(t.IsImageTag)).ToList();
                }
                else
                {
                    parentTag = templateDataSource.FindTagByName(selectedNode.Name);
                    availableTags = parentTag.ChildTags.Where(t => !Convert.ToBoolean(t.IsImageTag)).ToList();
                }

                if (availableTags.Count == 0)
                {
                    // With nothing to calculate from, the validation exception is caught below and
                    // shown to the user.
                    throw new LormevikValidationException(
                        ResourceManager.GetGlobalResourceObject(
                            "Calculation_NothingAvailable",
                            System.Globalization.CultureInfo.CurrentCulture));
                }

                string repeatSectionName = string.Empty;
                // A table node passes its name, so the dialog treats the calculation as part of
                // that table.
                if (selectedNode.ImageIndex == TagTreeView.TagImageIdentifiers.Table)
                {
                    //this is a datasource to add a calculated table
                    repeatSectionName = selectedNode.Name;
                }

                using (CalculatedTagsDialog calculatedTagsDialog = new CalculatedTagsDialog(this._templateMetadata, templateDataSource, repeatSectionName))
                {
                    if (calculatedTagsDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A calculated tag is marked non-image, non-input and non-table; these
                        // flags are stored as the string from bool.ToString, "False".
                        Tag tagInfo = new Tag();
                        tagInfo.FriendlyName = calculatedTagsDialog.FriendlyCalculationName;
                        tagInfo.Name = calculatedTagsDialog.CalculationName;
                        tagInfo.Calculation = calculatedTagsDialog.TagCalculation;
                        tagInfo.Type = calculatedTagsDialog.DataType;
                        tagInfo.IsImageTag = false.ToString();
                        tagInfo.IsInputTag = false.ToString();
                        tagInfo.IsTable = false.ToString();

                        Tag parentTag1;
                        if (selectedNode.ImageIndex == TagTreeView.TagImageIdentifiers.DefaultDatasource || selectedNode.ImageIndex == TagTreeView.TagImageIdentifiers.Datasource)
                        {
                            templateDataSource.Tags.Add(tagInfo);
                        }
                        else if (parentTag != null)
                        {
                            // A Sum calculation is stored one level up, on the tag of the selected
                            // node's parent, or as a top-level tag when that parent is not a tag.
                            // Other calculations go under the selected tag. Example: a Sum over
                            // Orders nested in Customer goes into Customer's child tags; a Sum
                            // over a top-level Orders goes into the data source's tags.
                            if (tagInfo.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Sum)
                            {
                                parentTag1 = templateDataSource.FindTagByName(selectedNode.Parent.Name);
                                if (parentTag1 == null)
                                {
                                    templateDataSource.Tags.Add(tagInfo);
                                }
                                else
                                {
                                    parentTag1.ChildTags.Add(tagInfo);
                                }
                            }
                            else
                            {
                                parentTag.ChildTags.Add(tagInfo);
                            }
                        }

                        int newImageIndex;
                        // The tree mirrors that placement: Sum nodes appear beside the selected
                        // node with the aggregate icon, others under it with the custom icon.
                        if (tagInfo.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Sum)
                        {
                            newImageIndex = TagTreeView.TagImageIdentifiers.AggregateCalculation;

                            selectedNode.Parent.Nodes.Add(
                                tagInfo.Name, tagInfo.FriendlyName, newImageIndex, newImageIndex);
                        }
                        else
                        {
                            newImageIndex = TagTreeView.TagImageIdentifiers.CustomCalculation;
                            selectedNode.Nodes.Add(
                                tagInfo.Name, tagInfo.FriendlyName, newImageIndex, newImageIndex);
                        }

                        this.UpdateDataSourceTag(tagInfo);

                        // The metadata is saved once the tree has been updated.
                        this._templateMetadata.SaveProperties();
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
        }

        /// <summary>
        /// Edits the selected calculated tag in CalculatedTagsDialog, then writes the results back
        /// to both the Tag object and its tree node.
        /// </summary>
        private void btnEditTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.AdminAllowed())
                {
                    return;
                }
                else if (!this.CanInsert())
                {
                    return;
                }

                TreeNode selectedNode = this.TagsTreeView.SelectedNode;
                DataSourceBase templateDataSource = this.GetRelevantDatasource(selectedNode);
                // The tag is found in the data source of the node's root by the node's Name.
                Tag tag = templateDataSource.FindTagByName(selectedNode.Name);

                string repeatSectionName = string.Empty;

                //this is child tag of a datasource
                if (selectedNode.Parent.ImageIndex == TagTreeView.TagImageIdentifiers.Table)
                {
                    // A tag under a table node passes that table's name to the dialog.
                    repeatSectionName = selectedNode.Parent.Name;
                }

                //this is a sum tag
                if (tag.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Sum)
                {
                    // For a Sum tag the aggregated table is passed instead, overriding the parent
                    // table's name.
                    repeatSectionName = tag.Calculation.AggregateTable;
                }

                // Kept to detect a rename once the dialog closes.
                string originalTagName = tag.Name;

                using (CalculatedTagsDialog calculatedTagsDialog = new CalculatedTagsDialog(this._templateMetadata, templateDataSource, repeatSectionName, tag))
                {
                    if (calculatedTagsDialog.ShowDialog() == DialogResult.OK)
                    {
                        tag.FriendlyName = calculatedTagsDialog.FriendlyCalculationName;
                        tag.Name = calculatedTagsDialog.CalculationName;
                        tag.Type = calculatedTagsDialog.DataType;
                        tag.Calculation = calculatedTagsDialog.TagCalculation;
                        // The tree node is updated along with the tag, so its Name stays usable by
                        // later FindTagByName lookups.
                        selectedNode.Text = tag.FriendlyName;
                        selectedNode.Name = tag.Name;

                        this._templateMetadata.SaveProperties();

                        // A renamed tag in a custom data source is also renamed in template
                        // properties, content controls and conditions, and then the document is
                        // saved.
                        if (originalTagName != tag.Name)
                        {
                            if (templateDataSource.DataProvider.Type == SharePointSourceType.Custom)
                            {
                                this.UpdateTemplateProperties(originalTagName, tag.Name);
                                this.UpdateSingleTags(originalTagName, tag.Name);
                                this.UpdateTemplateConditions(originalTagName, tag.Name);
                                this._document.Save();
                            }
                        }
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected calculated tag after confirmation: it is removed from its data
        /// source with DeleteTag, the metadata is saved, and then the tree node is removed.
        /// </summary>
        private void btnDeleteTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.AdminAllowed())
                {
                    return;
                }
                else if (!this.CanInsert())
                {
                    return;
                }

                if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteDataTag", System.Globalization.CultureInfo.CurrentCulture) +
                                                this.TagsTreeView.SelectedNode.Text + "'?",
                                                ResourceManager.GetGlobalResourceObject("Caption_ConfirmDeleteDataTag", System.Globalization.CultureInfo.CurrentCulture),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TreeNode selectedNode = this.TagsTreeView.SelectedNode;
                    DataSourceBase templateDataSource = this.GetRelevantDatasource(selectedNode);
                    // The tag is found by the node's Name in the data source of the node's root.
                    Tag tag = templateDataSource.FindTagByName(selectedNode.Name);
                    templateDataSource.DeleteTag(tag);
                    this._templateMetadata.SaveProperties();

                    selectedNode.Remove();
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region Tab Control
        /// <summary>
        /// Resets the refresh link on every tab change and relabels it for the new tab. On the
        /// used-tags tab it refreshes the list and is always enabled; elsewhere it refreshes the
        /// default data source and is enabled only when an Input source exists.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            this.lnkRefresh.Enabled = false;

            if (this.tabControl1.SelectedTab == this.UsedTagsTabItem)
            {
                this.lnkRefresh.Enabled = true;

                this.lnkRefresh.Text = "Refresh used tags";
                // Each caption has its own fixed pixel size and position.
                this.lnkRefresh.Size = new Size(120, 15);
                this.lnkRefresh.Location = new Point(170, 5);
            }
            else
            {
                TemplateDataSourcesDefinition templateDataSourceDefinition =
                    this._templateMetadata.Properties.DataSourcesDefinition;

                if (templateDataSourceDefinition.DataSources.Any(x => x.Category == "Input"))
                {
                    this.lnkRefresh.Enabled = true;
                }

                this.lnkRefresh.Text = "Refresh default data source";
                this.lnkRefresh.Size = new Size(176, 15);
                this.lnkRefresh.Location = new Point(110, 5);
            }
        }
        #endregion

        #region Search
        protected void HideSearch()
        {
        }

        /// <summary>
        /// Performs the search action in the passed tree view component.
        /// </summary>
        /// <param name="textBox">
        /// The search textbox control.
        /// </param>
        /// <param name="treeView">
        /// The tree view to perform the search in.
        /// </param>
        protected virtual void DoSearch(TextBox textBox, TreeView treeView)
        {
            // Results are shown only for a tree that has nodes: all nodes are expanded, the search
            // box is cleared, and the results tab, hidden by InitializeComponent, is made visible
            // and selected.
            if (treeView.Nodes.Count > 0)
            {
                treeView.ExpandAll();
                textBox.Text = string.Empty;
                this.tabControl1.SelectedTab = this.ResultsTabItem;
                this.ResultsTabItem.Visible = true;
            }
            else
            {
                // An empty tree gets an information message, and the current tab stays selected.
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_NoTagsFound", System.Globalization.CultureInfo.CurrentCulture),
                                                            ResourceManager.GetGlobalResourceObject("Caption_NoTagsFound", System.Globalization.CultureInfo.CurrentCulture),
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Loads the document Tags in Dataview.
        /// </summary>
        internal void LoadTags()
        {
            // The list is cleared before the try block, so a failure leaves it empty or partly
            // filled.
            this.DocListView.Items.Clear();

            try
            {
                //// Load document tags from the data source definition xml instead the saved metadata.

                List<string[]> tagList = new List<string[]>();
                TemplateDataSourcesDefinition templateDataSourceDefinition = this._templateMetadata.Properties.DataSourcesDefinition;
                // Only top-level tags of each data source are collected as name and friendly-name
                // pairs; LoadContentControls uses them to label images.
                foreach (DataSourceBase templateDataSource in templateDataSourceDefinition.DataSources)
                {
                    foreach (Tag tag in templateDataSource.Tags)
                    {
                        tagList.Add(new[] { tag.Name, tag.FriendlyName });
                    }
                }

                List<ContentControl> contentControls = UtilContentControl.GetContentControls(this._document, false);
                // Inline shapes are loaded through the metadata rather than through the document
                // field.
                List<InlineShape> images = UtilShape.LoadInlineShapes(this._templateMetadata);

                this.LoadContentControls(contentControls, images, tagList);
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Business",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Inserts a single tag triggered from the New Tag button in the ribbon.
        /// </summary>
        /// <param name="nodeToInsert">
        /// The tree node to insert.
        /// </param>
        private void InsertSingleTag(TreeNode nodeToInsert)
        {
            // Only ImageIndex 9 takes the image path; every other index inserts a content control.
            int imageIndex = nodeToInsert.ImageIndex;
            if (imageIndex == 9) ////image tag
            {
                // A root-level image node inserts nothing.
                if (nodeToInsert.Parent != null)
                {
                    TreeNode parentNode = nodeToInsert.Parent;
                    while (parentNode.Parent != null)
                    {
                        parentNode = parentNode.Parent;
                    }

                    // The root node's Tag must be the DataSourceBase; otherwise nothing is
                    // inserted.
                    DataSourceBase datasource = parentNode.Tag as DataSourceBase;
                    if (datasource == null)
                    {
                        return;
                    }

                    Tag tag = datasource.FindTagByName(nodeToInsert.Name);
                    if (tag == null)
                    {
                        return;
                    }

                    // A missing or zero size defaults to 100. Convert.ToInt32 returns 0 for a null
                    // string and throws FormatException for non-numeric text. The default is
                    // written back onto the Tag object.
                    if (Convert.ToInt32(tag.ImageWidth) == 0)
                    {
                        tag.ImageWidth = "100";
                    }

                    if (Convert.ToInt32(tag.ImageHeight) == 0)
                    {
                        tag.ImageHeight = "100";
                    }

                    // Inserted at the current selection, with the node's text and name handed to
                    // UtilImage.InsertImage.
                    UtilImage.InsertImage(this._document, this._document.ActiveWindow.Selection.Range, nodeToInsert.Text, nodeToInsert.Name, Convert.ToInt32(tag.ImageWidth), Convert.ToInt32(tag.ImageHeight));
                }
            }
            else
            {
                // Other nodes become a content control at the selection, after which
                // UtilSelection.MoveForwardOne is applied to the selection.
                UtilContentControl.InsertContentControl(this._templateMetadata, this._document.ActiveWindow.Selection.Range, nodeToInsert.Text, nodeToInsert.Name, null);
                UtilSelection.MoveForwardOne(this._document.ActiveWindow.Selection);
            }
        }

        /// <summary>
        /// Runs only for the STANDARD, ENTERPRISE and TRIAL editions; any other edition returns
        /// without showing a dialog. On OK the chart is associated with the table, and its
        /// properties are appended to _templateDataProperties and saved under
        /// TemplateTableProperties.
        /// </summary>
        private void InsertChartTag(TreeNode tableNode, Chart userChart)
        {
            if (this._license.Edition == "STANDARD" || this._license.Edition == "ENTERPRISE" || this._license.Edition == "TRIAL")
            {
                using (ChartPropertiesDialog chartPropertiesDialog = new ChartPropertiesDialog(this._templateMetadata, tableNode.Text, tableNode.Name))
                {
                    // The dialog is set up for the repeating table named by the node and for the
                    // chart being linked.
                    chartPropertiesDialog.IsRepeatingTable = true;
                    chartPropertiesDialog.RepeatingSectionTableName = tableNode.Name;
                    chartPropertiesDialog.Chart = userChart;
                    if (chartPropertiesDialog.ShowDialog() == DialogResult.OK)
                    {
                        ChartProperties chartProperties = chartPropertiesDialog.ChartProperties;
                        UtilChart.AssociateChart(this._templateMetadata, userChart, tableNode.Text, chartPropertiesDialog.ChartProperties);
                        this._templateDataProperties.ChartProperties.Add(chartProperties);
                        UtilCustomXml.SaveProperties(this._document, "TemplateTableProperties", Serialiser.SerializeToString(this._templateDataProperties));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Word table for a dragged table node. The dialog picks the columns and header
        /// layout; a WMLTable_ content control with the table's UniqueId is inserted at the
        /// selection; the table is created, header texts are written and each column's tag is
        /// inserted into its cell with InsertSingleTag; finally the TableProperties are added to
        /// _templateDataProperties and saved under TemplateTableProperties.
        /// </summary>
        private void InsertTableTag(TreeNode tableNode, Dictionary<string, string> availableTags)
        {
            using (TablePropertiesDialog tablePropertiesDialog = new TablePropertiesDialog(this._templateMetadata, availableTags))
            {
                // The dialog is told which repeating table the columns belong to.
                tablePropertiesDialog.IsRepeatingTable = true;
                tablePropertiesDialog.RepeatingSectionTableName = tableNode.Name;

                if (tablePropertiesDialog.ShowDialog() == DialogResult.OK)
                {
                    TableProperties tableProperties = tablePropertiesDialog.GetTableProperties();
                    // The properties are keyed to the table node's Name, the name
                    // LoadContentControls and the rename code look up.
                    tableProperties.TagName = tableNode.Name;
                    // Any header type other than None puts column names into the table.
                    bool tableContainsHeader = tableProperties.Header != TableProperties.HeaderType.None;
                    bool tableContainsFooter = tableProperties.IncludeFooter;
                    List<DataProperties.Column> orderedTags = tableProperties.SelectedColumns;
                    // Maps each column's Value, the tag name, to its Name, the header text, in the
                    // order chosen; Dictionary.Add throws on a repeated Value.
                    Dictionary<string, string> orderedTagsDictionary = new Dictionary<string, string>();
                    foreach (DataProperties.Column column in orderedTags)
                    {
                        orderedTagsDictionary.Add(column.Value, column.Name);
                    }

                    // A new line is added after the selection and the selection collapsed to its
                    // end, so the table control starts on its own line.
                    object direction = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
                    this._document.ActiveWindow.Selection.InsertAfter(Environment.NewLine);
                    this._document.ActiveWindow.Selection.Collapse(ref direction);

                    // insert the column and the row header together with the repeating section range.
                    Microsoft.Office.Interop.Word.Range range = this._document.ActiveWindow.Selection.Range;
                    // A second new line is added after that point before the range is wrapped in
                    // the control.
                    this._document.ActiveWindow.Selection.Range.InsertAfter(Environment.NewLine);
                    // The control's tag joins WMLTable_ with the table's UniqueId and its title is
                    // the table's friendly text; EditLinkLabel_LinkClicked later parses that id
                    // back out of the tag.
                    UtilContentControl.InsertContentControl(this._templateMetadata, range, string.Empty, "WMLTable_" + tableProperties.UniqueId, tableNode.Text, false, null);

                    #region Construct table structure.

                    Microsoft.Office.Interop.Word.Table insertedTable;

                    // Vertical and None layouts place one column per field; any other header type
                    // places one row per field and is autofitted at the end.
                    bool isHeader = tableProperties.Header == TableProperties.HeaderType.Vertical ||
                            tableProperties.Header == TableProperties.HeaderType.None;

                    // With no columns chosen, a dynamic table is created and given placeholder
                    // text in cells (1,1) and (2,1).
                    if (orderedTagsDictionary.Count == 0)
                    {
                        insertedTable = UtilTable.CreateDynamicTable(this._document, tableProperties);
                        if (insertedTable == null)
                        {
                            return;
                        }
                        Selection cellSelection = UtilTable.SelectCell(this._document, insertedTable, 1, 1);
                        cellSelection.Range.Text = "Sample Header";
                        cellSelection = UtilTable.SelectCell(this._document, insertedTable, 2, 1);
                        cellSelection.Range.Text = "Sample Data";
                    }
                    else if (isHeader)
                    {
                        insertedTable = UtilTable.CreateTable(
                            this._document,
                            tableProperties.Header,
                            tableContainsFooter,
                            orderedTagsDictionary.Count);
                    }
                    else
                    {
                        insertedTable = UtilTable.CreateTable(
                            this._document,
                            tableProperties.Header,
                            tableContainsFooter,
                            orderedTagsDictionary.Count);
                    }

                    // Either creation helper can return null, which ends the insert without saving
                    // table properties; the WMLTable_ control is already in the document by then.
                    if (insertedTable == null)
                    {
                        return;
                    }

                    Selection cellSwitcher;
                    int ctr = 0;
                    // ctr is the 1-based field position. Example with three fields: with a
                    // Vertical header, names go to (1,1), (1,2), (1,3) and tags to (2,1), (2,2),
                    // (2,3); with another header type, names go to rows 1 to 3 of column 1 and
                    // tags to column 2; with None, tags go to (1,1), (1,2), (1,3).
                    foreach (KeyValuePair<string, string> ordtag in orderedTagsDictionary)
                    {
                        ctr++;
                        if (tableContainsHeader)
                        {
                            if (tableProperties.Header == TableProperties.HeaderType.Vertical ||
                                tableProperties.Header == TableProperties.HeaderType.None)
                            {
                                cellSwitcher = UtilTable.SelectCell(this._document, insertedTable, 1, ctr);
                                cellSwitcher.Range.Text = ordtag.Value;
                                UtilTable.SelectCell(this._document, insertedTable, 2, ctr);
                            }
                            else
                            {
                                cellSwitcher = UtilTable.SelectCell(this._document, insertedTable, ctr, 1);
                                cellSwitcher.Range.Text = ordtag.Value;
                                UtilTable.SelectCell(this._document, insertedTable, ctr, 2);
                            }
                        }
                        else
                        {
                            if (tableProperties.Header == TableProperties.HeaderType.Vertical ||
                                tableProperties.Header == TableProperties.HeaderType.None)
                            {
                                UtilTable.SelectCell(this._document, insertedTable, 1, ctr);
                            }
                            else
                            {
                                UtilTable.SelectCell(this._document, insertedTable, ctr, 1);
                            }
                        }

                        // The tag node is found among the table node's direct children by the key,
                        // and a missing node makes [0] throw. InsertSingleTag inserts at the cell
                        // that SelectCell has just selected.
                        TreeNode linkedTag = tableNode.Nodes.Find(ordtag.Key, false)[0];
                        this.InsertSingleTag(linkedTag);
                    }

                    // Only the one-row-per-field layout is autofitted to its content.
                    if (!isHeader)
                    {
                        insertedTable.AutoFitBehavior(
                            WdAutoFitBehavior.wdAutoFitContent);
                    }

                    #endregion
                    // The table's properties are saved only after the whole table is built.
                    this._templateDataProperties.TableProperties.Add(tableProperties);
                    UtilCustomXml.SaveProperties(
                        this._document, "TemplateTableProperties", Serialiser.SerializeToString(this._templateDataProperties));
                }
            }
        }

        /// <summary>
        /// Loads the state of document controls in Control Tree View.
        /// </summary>
        /// <param name="contentControls">
        /// A collection of content controls.
        /// </param>
        /// <param name="images">
        /// A collection of image controls in the document.
        /// </param>
        /// <param name="tagList">
        /// A list containing the currently singed tags in the associated datasource.
        /// </param>
        private void LoadContentControls(List<ContentControl> contentControls, List<InlineShape> images, List<string[]> tagList)
        {
            // Index into UsedTagsImageList, whose keys are set in InitializeComponent; 2 is
            // Output-Tag_16.png, the default used here.
            const int OutputTagIndex = 2;
            foreach (ContentControl contentControl in contentControls)
            {
                #region use contentControl
                if (contentControl.Type == WdContentControlType.wdContentControlRichText && contentControl.Tag != null)
                {
                    int imageIndex = OutputTagIndex;

                    // Controls with these prefixes are never listed.
                    if (!contentControl.Tag.StartsWith("CCSTEMPLATE") &&
                               !contentControl.Tag.StartsWith("DCCSDOC") &&
                               !contentControl.Tag.StartsWith("CCSDOC") &&
                               !contentControl.Tag.StartsWith("WMLCondition_") &&
                               !contentControl.Tag.StartsWith("WMLRCond_") &&
                               !contentControl.Tag.StartsWith("WMLStyle_") &&
                               !contentControl.Tag.StartsWith("WMLRStyle_") &&
                               !contentControl.Tag.StartsWith("WMLRSection_") &&
                               !contentControl.Tag.StartsWith("WMLLock_") &&
                               !contentControl.Tag.StartsWith("STID_"))
                    {
                        if (contentControl.Tag.StartsWith("WMLRepeat_") ||
                            contentControl.Tag.StartsWith("WMLRepeatH_") ||
                            contentControl.Tag.StartsWith("WMLRSectionTable_") ||
                            contentControl.Tag.StartsWith("WMLRSectionTableH_") ||
                            contentControl.Tag.StartsWith("WMLTable_"))
                        {
                            // Repeat, repeat-section table and table controls show icon 0
                            // (Tables_16.png); chart controls show icon 6 (Graph_16.png).
                            imageIndex = 0;
                        }
                        else if (contentControl.Tag.StartsWith("WMLChart_"))
                        {
                            imageIndex = 6;
                        }

                        // Controls directly inside a WMLRepeat_ or WMLRepeatH_ control are not
                        // listed. && binds tighter than ||, so the test reads: no parent, or a
                        // parent without a tag, or a parent tag starting with neither prefix.
                        if (contentControl.ParentContentControl == null || contentControl.ParentContentControl.Tag == null ||
                            !contentControl.ParentContentControl.Tag.StartsWith("WMLRepeat_") &&
                            !contentControl.ParentContentControl.Tag.StartsWith("WMLRepeatH_"))
                        {
                            // A tag with a Calculation switches the icon to 10 (Sum-Tag_16.png)
                            // for Sum or 9 (Calculate-Tag_16.png) otherwise.
                            Tag tag = this._templateMetadata.Properties.DataSourcesDefinition.FindTagByName(contentControl.Tag);
                            if (tag != null && tag.Calculation != null)
                            {
                                if (tag.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Sum)
                                {
                                    imageIndex = 10;
                                }
                                else
                                {
                                    imageIndex = 9;
                                }
                            }

                            // The item's key is the control's Tag and its visible text the Title;
                            // the Tag is added again as SubItems[1], which the other handlers
                            // read.
                            ListViewItem selectedItem = this.DocListView.Items.Add(contentControl.Tag, contentControl.Title, imageIndex);
                            selectedItem.Tag = contentControl;
                            selectedItem.SubItems.Add(contentControl.Tag);
                        }
                    }
                }
                #endregion
            }

            foreach (InlineShape contentControl in images)
            {
                // An image's label is its alternative text up to the last underscore, swapped for
                // the friendly name when a data-source tag has that name. Example: "Logo_1" gives
                // Logo, shown as Company logo if tagList holds {Logo, Company logo}. Alternative
                // text without an underscore makes Substring throw ArgumentOutOfRangeException.
                string label = contentControl.AlternativeText.Substring(
                    0, contentControl.AlternativeText.LastIndexOf("_"));
                foreach (string[] tag in tagList)
                {
                    if (label == tag[0])
                    {
                        label = tag[1];
                        break;
                    }
                }

                // Images use icon 7 (Image-Tag_16.png).
                ListViewItem selectedItem = this.DocListView.Items.Add(
                    contentControl.AlternativeText, label, 7);
                selectedItem.Tag = contentControl;
                selectedItem.SubItems.Add(contentControl.AlternativeText);
            }
        }

        /// <summary>
        /// Rebuilds the used-tags list, sorts it by visible text, updates the count label and
        /// raises TagsRefresh.
        /// </summary>
        private void ShowTags()
        {
            this.LoadTags();

            //Sort items
            System.Collections.SortedList sortedList = new System.Collections.SortedList();
            foreach (ListViewItem lvi in this.DocListView.Items)
            {
                // SortedList rejects duplicate keys, so a repeated text gets a new Guid appended.
                // Example: two items titled Amount are keyed Amount and Amount_ followed by a
                // Guid; both are kept, and the suffixed key sorts after the plain one.
                if (sortedList.ContainsKey(lvi.Text))
                {
                    sortedList.Add(lvi.Text + "_" + Guid.NewGuid().ToString(), lvi);
                }
                else
                {
                    sortedList.Add(lvi.Text, lvi);
                }
            }

            // The list is cleared and refilled in key order with the same item objects.
            this.DocListView.Items.Clear();
            foreach (System.Collections.DictionaryEntry de in sortedList)
            {
                this.DocListView.Items.Add(de.Value as ListViewItem);
            }

            ////Set Status label
            this.CountLabel.Text = this.DocListView.Items.Count.ToString() + " " +
                ResourceManager.GetGlobalResourceObject("Label_TagsUsedInDocument", System.Globalization.CultureInfo.CurrentCulture);

            // Subscribers receive the list fields captured at construction.
            if (this.TagsRefresh != null)
            {
                this.TagsRefresh(this._spListFields.ToArray());
            }
        }

        /// <summary>
        /// Selects the Word range of the first selected item: a content control's range, an inline
        /// shape's range, or for a floating Shape the range from UtilRange.GetSafeTextRange,
        /// skipped when that range is null.
        /// </summary>
        private void GotoSelectedItem()
        {
            if (this.DocListView.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem selectedListViewItem = this.DocListView.SelectedItems[0];
            if (selectedListViewItem != null && selectedListViewItem.Tag != null)
            {
                if (selectedListViewItem.Tag is ContentControl)
                {
                    this.SelectRange((selectedListViewItem.Tag as ContentControl).Range);
                }
                else if (selectedListViewItem.Tag is Shape)
                {
                    Shape imageControl = selectedListViewItem.Tag as Shape;
                    Microsoft.Office.Interop.Word.Range range = UtilRange.GetSafeTextRange(imageControl);

                    if (range != null)
                    {
                        this.SelectRange(range);
                    }
                }
                else if (selectedListViewItem.Tag is InlineShape)
                {
                    this.SelectRange((selectedListViewItem.Tag as InlineShape).Range);
                }
            }
        }

        /// <summary>
        /// Shows the warning that explains why a tag or image cannot go inside the given control,
        /// chosen by the control's tag prefix and by whether an image is being dropped, and returns
        /// false. It returns true without a message only when the control has no tag.
        /// </summary>
        private static bool ShowAppropriateMessage(ContentControl control, bool imageTag)
        {
            if (control.Tag == null)
            {
                return true;
            }

            if (control.Tag.StartsWith("WMLChart_"))
            {
                if (imageTag)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageInChart",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInChart",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
            }
            else if (control.Tag.StartsWith("STID_"))
            {
                if (imageTag)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageInStitch",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInStitch",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
            }
            else if (control.Tag.StartsWith("DCCSDOC") ||
                control.Tag.StartsWith("CCSTEMPLATE") ||
                control.Tag.StartsWith("CCSDOC"))
            {
                if (imageTag)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageInContent",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInContent",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
            }
            else
            {
                if (imageTag)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageInTag",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTagInTag",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
            }

            return false;
        }

        /// <summary>
        /// Walks to the root of the selected node and returns the data source whose Name equals the
        /// root's Text, or null when none matches.
        /// </summary>
        private DataSourceBase GetRelevantDatasource(TreeNode selectedNode)
        {
            TreeNode parentNode = selectedNode;
            while (parentNode.Parent != null)
            {
                parentNode = parentNode.Parent;
            }

            return this._templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(
                ds => ds.Name == parentNode.Text);
        }

        private void UpdateDataSourceTag(Tag tag)
        {
            foreach (DataSourceBase templateDataSource in this._templateMetadata.Properties.DataSourcesDefinition.DataSources)
            {
                Tag existingTag = templateDataSource.FindTagByName(tag.Name);
                if (existingTag != null)
                {
                    existingTag = tag;
                }
            }
        }

        /// <summary>
        /// Gate used by every edit button: warns and returns false when CommonFunctions reports the
        /// template as not editable.
        /// </summary>
        private bool CanInsert()
        {
            if (!CommonFunctions.IsDocumentEditable(this._templateMetadata))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable",
                                                        System.Globalization.CultureInfo.CurrentCulture),
                                                ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly",
                                                                                        System.Globalization.CultureInfo.CurrentCulture),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gate checked before CanInsert by the edit buttons. When admin features are not allowed,
        /// the warning names the administrators from GetAdministrators through the resource
        /// string's format placeholder.
        /// </summary>
        private bool AdminAllowed()
        {
            if (!CommonFunctions.IsAdminFeatureAllowed(this._templateMetadata))
            {
                string admins = CommonFunctions.GetAdministrators(this._templateMetadata);
                MessageBox.Show(string.Format(ResourceManager.GetGlobalResourceObject("Message_AccessDenied", System.Globalization.CultureInfo.CurrentCulture), admins),
                ResourceManager.GetGlobalResourceObject("Caption_TemplatePermissions", System.Globalization.CultureInfo.CurrentCulture),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Public entry point for rebuilding the used-tags list.
        /// </summary>
        public void Reload()
        {
            this.ShowTags();
        }

        #endregion

        #region Events

        /// <summary>
        /// Selects a range, first moving a view other than normal view into the header or footer
        /// when the range lies there.
        /// </summary>
        private void SelectRange(Microsoft.Office.Interop.Word.Range range)
        {
            var activeWindow = this._document.ActiveWindow;

            if (activeWindow.View.Type != WdViewType.wdNormalView)
            {
                // The header and footer type code from Word decides the seek: 0, 1 and 4 go to the
                // current page header, 2, 3 and 5 to the current page footer, and any other value
                // leaves SeekView as it is. In normal view no seek is done.
                int view = Convert.ToInt32(range.get_Information(WdInformation.wdHeaderFooterType));
                if (view == 0 || view == 1 || view == 4)
                {
                    activeWindow.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                }

                if (view == 2 || view == 3 || view == 5)
                {
                    activeWindow.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
                }
            }

            // The selection is made after any seek, so it lands in the view that holds the range.
            range.Select();
        }

        /// <summary>
        /// Refuses a table drop when the selection is in a header or footer, showing a warning
        /// first.
        /// </summary>
        public static bool CanDropTable(Document document, Microsoft.Office.Interop.Word.Selection selection)
        {
            if (selection.HeaderFooter != null)
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTableInHF",
                                                                       System.Globalization.CultureInfo.CurrentCulture),
                                               ResourceManager.GetGlobalResourceObject("Caption_Error",
                                                                                       System.Globalization.CultureInfo.CurrentCulture),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overload that looks up the innermost content control around the selection itself before
        /// applying the rules.
        /// </summary>
        public static bool CanDropTag(Document document, bool imageTag, bool showError)
        {
            ContentControl parentContentControl = UtilContentControl.GetFirstParentContentControl(document);
            return CanDropTag(document, imageTag, showError, parentContentControl);
        }

        /// <summary>
        /// A drop is allowed outside any content control, inside one with no tag, or inside one
        /// whose tag starts with WMLCondition_, WMLR, WMLLock_ or WMLTable_; since WMLR is a prefix
        /// test, WMLRepeat_, WMLRSection_ and WMLRCond_ all pass. Any other tagged parent refuses
        /// the drop, with a warning from ShowAppropriateMessage when showError is true.
        /// </summary>
        public static bool CanDropTag(Document document, bool imageTag, bool showError, ContentControl parentContentControl)
        {
            if (parentContentControl != null && parentContentControl.Tag != null &&
                (!parentContentControl.Tag.StartsWith("WMLCondition_") &&
                !parentContentControl.Tag.StartsWith("WMLR") &&
                !parentContentControl.Tag.StartsWith("WMLLock_") &&
                 !parentContentControl.Tag.StartsWith("WMLTable_")))
            {
                if (showError)
                {
                    return ShowAppropriateMessage(parentContentControl, imageTag);
                }
                else if (parentContentControl.Tag == null)
                {
                    return true;
                }

                return false;
            }
            else if (imageTag)
            {
                // An allowed image drop is also checked by UtilShape.ValidateSelectionInShape; its
                // validation exception becomes a warning and a false result.
                try
                {
                    UtilShape.ValidateSelectionInShape(document);
                }
                catch (LormevikValidationException ex)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageInShape",
                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    ResourceManager.GetGlobalResourceObject("Caption_ValidationForbiddenContent",
                                                                                            System.Globalization.CultureInfo.CurrentCulture),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Releases the designer container's components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three tabs (the tags tree with its six buttons, the search results, and
        /// the used-tags list) plus the shared refresh link. SearchTreeView's ItemDrag is wired to
        /// the same handler as TagsTreeView, and the results tab starts hidden until DoSearch shows
        /// it. The key order set on UsedTagsImageList fixes the icon indices used in
        /// LoadContentControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagsPanel));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.btnDeleteTag = new DevComponents.DotNetBar.ButtonX();
            this.btnEditTag = new DevComponents.DotNetBar.ButtonX();
            this.btnAddTag = new DevComponents.DotNetBar.ButtonX();
            this.btnEditSource = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteSource = new DevComponents.DotNetBar.ButtonX();
            this.btnAddSource = new DevComponents.DotNetBar.ButtonX();
            this.TagsTreeView = new TagTreeView();
            this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DocListView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.UsedTagsImageList = new System.Windows.Forms.ImageList(this.components);
            this.GotoLinkLabel = new System.Windows.Forms.LinkLabel();
            this.DeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.CountLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.EditLinkLabel = new System.Windows.Forms.LinkLabel();
            this.UsedTagsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.SearchTreeView = new System.Windows.Forms.TreeView();
            this.ResultsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // tabControl1
            //
            this.tabControl1.BackColor = System.Drawing.Color.White;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.lnkRefresh);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = (DevComponents.DotNetBar.eTabStripStyle)4;
            this.tabControl1.TabLayoutType = (DevComponents.DotNetBar.eTabLayoutType)1;
            this.tabControl1.Tabs.Add(this.TagTabItem);
            this.tabControl1.Tabs.Add(this.ResultsTabItem);
            this.tabControl1.Tabs.Add(this.UsedTagsTabItem);
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            //
            // tabControlPanel1
            //
            this.tabControlPanel1.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)5;
            this.tabControlPanel1.Controls.Add(this.btnDeleteTag);
            this.tabControlPanel1.Controls.Add(this.btnEditTag);
            this.tabControlPanel1.Controls.Add(this.btnAddTag);
            this.tabControlPanel1.Controls.Add(this.btnEditSource);
            this.tabControlPanel1.Controls.Add(this.btnDeleteSource);
            this.tabControlPanel1.Controls.Add(this.btnAddSource);
            this.tabControlPanel1.Controls.Add(this.TagsTreeView);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.TagTabItem;
            //
            // btnDeleteTag
            //
            this.btnDeleteTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDeleteTag, "btnDeleteTag");
            this.btnDeleteTag.Name = "btnDeleteTag";
            this.btnDeleteTag.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnDeleteTag.Click += new System.EventHandler(this.btnDeleteTag_Click);
            //
            // btnEditTag
            //
            this.btnEditTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditTag, "btnEditTag");
            this.btnEditTag.Name = "btnEditTag";
            this.btnEditTag.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnEditTag.Click += new System.EventHandler(this.btnEditTag_Click);
            //
            // btnAddTag
            //
            this.btnAddTag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddTag, "btnAddTag");
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnAddTag.Click += new System.EventHandler(this.btnAddTag_Click);
            //
            // btnEditSource
            //
            this.btnEditSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditSource, "btnEditSource");
            this.btnEditSource.Name = "btnEditSource";
            this.btnEditSource.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnEditSource.Click += new System.EventHandler(this.btnEditSource_Click);
            //
            // btnDeleteSource
            //
            this.btnDeleteSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDeleteSource, "btnDeleteSource");
            this.btnDeleteSource.Name = "btnDeleteSource";
            this.btnDeleteSource.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnDeleteSource.Click += new System.EventHandler(this.btnDeleteSource_Click);
            //
            // btnAddSource
            //
            this.btnAddSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddSource, "btnAddSource");
            this.btnAddSource.Name = "btnAddSource";
            this.btnAddSource.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnAddSource.Click += new System.EventHandler(this.btnAddSource_Click);
            //
            // TagsTreeView
            //
            resources.ApplyResources(this.TagsTreeView, "TagsTreeView");
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
            this.TagsTreeView.AfterSelect += new TagTreeView.OnAfterSelectHandler(this.TagsTreeView_AfterSelect);
            this.TagsTreeView.ItemDrag += new TagTreeView.OnItemDragHandler(this.TagsTreeView_ItemDrag);
            //
            // TagTabItem
            //
            this.TagTabItem.AttachedControl = this.tabControlPanel1;
            this.TagTabItem.Name = "TagTabItem";
            resources.ApplyResources(this.TagTabItem, "TagTabItem");
            //
            // tabControlPanel3
            //
            this.tabControlPanel3.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.UsedTagsTabItem;
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.DocListView);
            this.panel2.Controls.Add(this.GotoLinkLabel);
            this.panel2.Controls.Add(this.DeleteLinkLabel);
            this.panel2.Controls.Add(this.CountLabel);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.EditLinkLabel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            //
            // DocListView
            //
            resources.ApplyResources(this.DocListView, "DocListView");
            this.DocListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6});
            this.DocListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups"),
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups1"),
                (System.Windows.Forms.ListViewGroup)resources.GetObject("DocListView.Groups2")});
            this.DocListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.DocListView.LargeImageList = this.UsedTagsImageList;
            this.DocListView.Name = "DocListView";
            this.DocListView.ShowGroups = false;
            this.DocListView.SmallImageList = this.UsedTagsImageList;
            this.DocListView.StateImageList = this.UsedTagsImageList;
            this.DocListView.UseCompatibleStateImageBehavior = false;
            this.DocListView.View = View.Details;
            this.DocListView.SelectedIndexChanged += new System.EventHandler(this.DocListView_SelectedIndexChanged);
            this.DocListView.DoubleClick += new System.EventHandler(this.DocListView_DoubleClick);
            this.DocListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DocListView_KeyUp);
            //
            // columnHeader4
            //
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            //
            // columnHeader5
            //
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            //
            // columnHeader6
            //
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            //
            // UsedTagsImageList
            //
            this.UsedTagsImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("UsedTagsImageList.ImageStream");
            this.UsedTagsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.UsedTagsImageList.Images.SetKeyName(0, "Tables_16.png");
            this.UsedTagsImageList.Images.SetKeyName(1, "MoveUp.png");
            this.UsedTagsImageList.Images.SetKeyName(2, "Output-Tag_16.png");
            this.UsedTagsImageList.Images.SetKeyName(3, "Input-Tag_16.png");
            this.UsedTagsImageList.Images.SetKeyName(4, "MoveDown.png");
            this.UsedTagsImageList.Images.SetKeyName(5, "Cabinet.png");
            this.UsedTagsImageList.Images.SetKeyName(6, "Graph_16.png");
            this.UsedTagsImageList.Images.SetKeyName(7, "Image-Tag_16.png");
            this.UsedTagsImageList.Images.SetKeyName(8, "Refresh-Tag_16.png");
            this.UsedTagsImageList.Images.SetKeyName(9, "Calculate-Tag_16.png");
            this.UsedTagsImageList.Images.SetKeyName(10, "Sum-Tag_16.png");
            //
            // GotoLinkLabel
            //
            resources.ApplyResources(this.GotoLinkLabel, "GotoLinkLabel");
            this.GotoLinkLabel.Image = Properties.Resources.Go_To_Selected_Tag_16;
            this.GotoLinkLabel.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.GotoLinkLabel.Name = "GotoLinkLabel";
            this.GotoLinkLabel.TabStop = true;
            this.GotoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GotoLinkLabel_LinkClicked);
            //
            // DeleteLinkLabel
            //
            resources.ApplyResources(this.DeleteLinkLabel, "DeleteLinkLabel");
            this.DeleteLinkLabel.Image = Properties.Resources.DeleteTag_16;
            this.DeleteLinkLabel.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.DeleteLinkLabel.Name = "DeleteLinkLabel";
            this.DeleteLinkLabel.TabStop = true;
            this.DeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteLinkLabel_LinkClicked);
            //
            // CountLabel
            //
            resources.ApplyResources(this.CountLabel, "CountLabel");
            this.CountLabel.ForeColor = System.Drawing.Color.Black;
            this.CountLabel.Name = "CountLabel";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // EditLinkLabel
            //
            resources.ApplyResources(this.EditLinkLabel, "EditLinkLabel");
            this.EditLinkLabel.Image = Properties.Resources.Edit_Tag_16;
            this.EditLinkLabel.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.EditLinkLabel.Name = "EditLinkLabel";
            this.EditLinkLabel.TabStop = true;
            this.EditLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLinkLabel_LinkClicked);
            //
            // UsedTagsTabItem
            //
            this.UsedTagsTabItem.AttachedControl = this.tabControlPanel3;
            this.UsedTagsTabItem.Name = "UsedTagsTabItem";
            resources.ApplyResources(this.UsedTagsTabItem, "UsedTagsTabItem");
            //
            // tabControlPanel2
            //
            this.tabControlPanel2.Controls.Add(this.SearchTreeView);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.ResultsTabItem;
            //
            // SearchTreeView
            //
            resources.ApplyResources(this.SearchTreeView, "SearchTreeView");
            this.SearchTreeView.FullRowSelect = true;
            this.SearchTreeView.Name = "SearchTreeView";
            this.SearchTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TagsTreeView_ItemDrag);
            //
            // ResultsTabItem
            //
            this.ResultsTabItem.AttachedControl = this.tabControlPanel2;
            this.ResultsTabItem.Name = "ResultsTabItem";
            resources.ApplyResources(this.ResultsTabItem, "ResultsTabItem");
            this.ResultsTabItem.Visible = false;
            //
            // lnkRefresh
            //
            resources.ApplyResources(this.lnkRefresh, "lnkRefresh");
            this.lnkRefresh.Image = Properties.Resources.Refresh_16;
            this.lnkRefresh.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RefreshLinkLabel_LinkClicked);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // TagsPanel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "TagsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
