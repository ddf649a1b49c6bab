/*
 * Lets the user define the tag fields of a custom data source and turns them into a DataSourceBase
 * that the rest of the document generator can use. The list view is the working model: each row
 * holds a tag's display name, its key, a friendly type name and, on the type sub-item, the full
 * type name, while table rows also carry their column definitions. Every add, edit or remove calls
 * Generate, which rebuilds the data source from the rows and reloads the tree preview. Renamed
 * fields are recorded as old/new name pairs in a static list shared by all instances. One of the
 * InitializePanel overloads must run before any button is used, because the template metadata and
 * unique id are set there.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;

using System.Windows.Forms;

using DevComponents.DotNetBar;

using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;
using Lormevik.DocGen.Office.DataProviders;
using Lormevik.DocGen.Office.UserControls;
using System.Web.Services.Protocols;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Office.Dialogs;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

#endregion

namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    /// <summary>
    /// This class sets up the data tags to be used in the document
    /// </summary>
    public class CustomDataBuilder : UserControl, IDataSourceBuilder
    {
        #region Variables

        /// <summary>
        /// Name written into the data source by GetDataSource and CreateDataSource;
        /// CreateDataSource overwrites it from the parent DataSourceBuilder form when one is found.
        /// </summary>
        private string _dataSourceName = string.Empty;
        /// <summary>
        /// Name of the data source as it was loaded, set only by the three-argument
        /// InitializePanel; nothing in this class changes it later.
        /// </summary>
        private string _currentDatasourceName = string.Empty;
        /// <summary>
        /// Template settings passed to InitializePanel; they supply the server URL for LoadValues
        /// and are handed to the tree view.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Most recent data source; it is replaced on every Generate and is read back when image
        /// sizes are carried over and when exporting.
        /// </summary>
        private DataSourceBase _dataSource;
        /// <summary>
        /// Identity stamped on each data source that CreateDataSource builds: a new Guid for a new
        /// source, or the existing source's id when one is edited.
        /// </summary>
        private Guid _uniqueId;
        /// <summary>
        /// Static, so every instance of this control reads and writes the same list of renames;
        /// each InitializePanel call clears it.
        /// </summary>
        public static List<UsedTags> _usedCustomTags = new List<UsedTags>();

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnAddField;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        /// <summary>
        /// Read-only preview of the generated tags; double-clicking an image node opens the size
        /// dialog.
        /// </summary>
        private Lormevik.DocGen.Office.UserControls.TagTreeView TagsTreeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel lnkLearnMoreCustomSourceBuilder;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        /// <summary>
        /// Field list that CreateDataSource reads; item.Name is the unique key that
        /// IsFieldNameAvailable checks.
        /// </summary>
        private System.Windows.Forms.ListView lstTagFields;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colType;
        private DevComponents.DotNetBar.ButtonX btnRemove;
        private DevComponents.DotNetBar.ButtonX btnEditField;
        private DevComponents.DotNetBar.ButtonX ExportButton;
        /// <summary>
        /// Notice panel shown when a loaded table has a child that is itself a table; while it is
        /// visible, export writes the loaded source rather than one rebuilt from the list.
        /// </summary>
        private System.Windows.Forms.Panel PanelNestedTables;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        #endregion

        #region Properties
        /// <summary>
        /// List of tags which has been changed and must be replaced in the document
        /// </summary>
        public List<UsedTags> UsedCustomTags
        {
            // Returns the shared static list, so a renamed field recorded by any instance shows up
            // here.
            get { return _usedCustomTags; }
            // Replaces the list for all instances, not just this one.
            set { _usedCustomTags = value; }
        }

        /// <summary>
        /// The name of the datasource
        /// </summary>
        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        /// <summary>
        /// The original name of the datasource
        /// </summary>
        public string CurrentDataSourceName
        {
            get { return _currentDatasourceName; }
            set { _currentDatasourceName = value; }
        }

        /// <summary>
        /// One rename: the tag name before an edit and the name it was given.
        /// </summary>
        public class UsedTags
        {
            /// <summary>
            /// Name before the rename.
            /// </summary>
            public string OldValue { get; set; }
            /// <summary>
            /// Name after the rename; btnRemove_Click matches on this value to drop the entry when
            /// the field is deleted.
            /// </summary>
            public string NewValue { get; set; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDataBuilder"/> class.
        /// </summary>
        public CustomDataBuilder()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">The template meta data.</param>
        /// <param name="spListFields">The sp list fields.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            try
            {
                // The wait cursor is restored in the finally block, whether loading succeeds or
                // not.
                this.Cursor = Cursors.WaitCursor;

                _templateMetadata = templateMetadata;
                // A new source gets a new identity; the editing overload reuses the existing
                // source's id instead.
                _uniqueId = Guid.NewGuid();

                // Renames left over from an earlier session would otherwise be carried into this
                // one, since the list is static.
                _usedCustomTags.Clear();

                // Any exception from the service lookup falls through to the catch blocks below
                // and is shown to the user, so the panel still opens.
                LoadValues();
                // Shows the "no tags" placeholder; this overload leaves _dataSource untouched
                // until the first Generate or SetDataSource call.
                ResetTagsView();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">The template meta data.</param>
        /// <param name="spListFields">The sp list fields.</param>
        /// <param name="dataSource">The data source.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                _templateMetadata = templateMetadata;
                // Keeping the existing UniqueId means that sources built later from this panel
                // replace the same source instead of adding a new one.
                _uniqueId = dataSource.UniqueId;

                _usedCustomTags.Clear();

                // Runs before the source fields are assigned, so a failure here skips filling the
                // list, but the tree is still loaded after the finally block.
                LoadValues();

                _dataSource = dataSource;
                _dataSourceName = dataSource.Name;
                _currentDatasourceName = _dataSourceName;

                lstTagFields.Items.Clear();
                // Calculated tags (Calculation not null) are left out of the list, so they are not
                // rebuilt by CreateDataSource.
                foreach (Tag tag in dataSource.Tags)
                {
                    if (tag.Calculation == null)
                    {
                        ListViewItem item = lstTagFields.Items.Add(tag.FriendlyName);
                        // The Name key must be unique; IsFieldNameAvailable checks it and
                        // CreateDataSource reads it back as the tag name.
                        item.Name = tag.Name;

                        string friendlyName = String.Empty;

                        // IsTable is stored as text, so it is compared in lower case: "True" and
                        // "true" both count as a table.
                        if (tag.IsTable.ToLower() == true.ToString().ToLower())
                        {
                            friendlyName = typeof(DataTable).Name;
                            // This changes the Type on the passed-in tag as well, so the DataTable
                            // check in CreateDataSource matches this row on the next rebuild.
                            tag.Type = typeof(DataTable).FullName;

                            // Each pair is { name, type }, the same layout ReadTableTag expects
                            // when turning the pairs back into child tags.
                            List<string[]> childs = new List<string[]>();
                            foreach (var child in tag.ChildTags)
                            {
                                if (child.Calculation == null)
                                {
                                    childs.Add(new string[] { child.Name, child.Type });
                                }

                                // This is checked on every child, calculated ones included; a
                                // single nested table is enough to show the notice panel.
                                if (Convert.ToBoolean(child.IsTable))
                                {
                                    PanelNestedTables.BringToFront();
                                    PanelNestedTables.Visible = true;
                                }
                            }

                            // The column pairs ride on the row so that editing and rebuilding can
                            // find them again.
                            item.Tag = childs;
                        }
                        else if (tag.Type != null)
                        {
                            // Type.GetType resolves only names it can find without an assembly
                            // qualifier (for example "System.String"); if the name cannot be
                            // resolved, the type column stays blank while the full name is still
                            // kept on the sub-item.
                            Type type = Type.GetType(tag.Type);
                            if (type != null)
                            {
                                friendlyName = type.Name;
                            }
                        }

                        ListViewItem.ListViewSubItem sub = item.SubItems.Add(friendlyName);
                        // The sub-item Tag holds the full type name that CreateDataSource later
                        // reads; null becomes an empty string so that the later ToString call
                        // works.
                        sub.Tag = tag.Type ?? string.Empty;
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // This runs after the finally block, so the tree is refreshed even when an error was
            // shown above.
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.ShowChildTableTags = true;
            TagsTreeView.TemplateMetadata = templateMetadata;
            TagsTreeView.LoadDataSourceTags(_dataSource);
            TagsTreeView.ExpandAll();

            // An empty tree would give no feedback, so the placeholder message is shown instead.
            if (TagsTreeView.NodesCollection.Count == 0)
            {
                ResetTagsView();
            }
        }

        /// <summary>
        /// Tests the data provider.
        /// </summary>
        public void Test()
        {
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <returns>The data source being built</returns>
        public DataSourceBase GetDataSource()
        {
            // Copies the current name in just before handing the source out, so a name set through
            // DataSourceName is included.
            _dataSource.Name = _dataSourceName;
            return _dataSource;
        }

        public void SetDataSource(DataSourceBase dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Loads the values.
        /// </summary>
        private void LoadValues()
        {
            // Asks the service manager for the data-sources service of the template's server; the
            // result is not kept here.
            ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
        }

        /// <summary>
        /// Builds the meta data.
        /// </summary>
        /// <param name="customDataDs">The data source.</param>
        private void BuildMetaData(DataSourceBase customDataDs)
        {
            try
            {
                // Every custom source gets a provider of type Custom; it carries no connection
                // details.
                CustomDataProviderBase dataProvider = new CustomDataProviderBase
                {
                    Type = SharePointSourceType.Custom
                };

                customDataDs.DataProvider = dataProvider;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Resets the tags view.
        /// </summary>
        private void ResetTagsView()
        {
            TagsTreeView.NodesCollection.Clear();
            // One placeholder node with the localized "no tags" message; the two 10s are passed to
            // NodesCollection.Add as they stand.
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Reads the table tag.
        /// </summary>
        /// <param name="parentTag">The parent tag.</param>
        /// <param name="fieldColumns">The field columns.</param>
        private void ReadTableTag(Tag parentTag, IEnumerable<string[]> fieldColumns)
        {
            Tag tag;
            // Each entry is { name, type }; an entry with fewer than two elements, or a null
            // sequence, throws, and CreateDataSource shows that as an error and returns null.
            foreach (string[] column in fieldColumns)
            {
                tag = new Tag
                {
                    Name = column[0],
                    FriendlyName = column[0],
                    Type = column[1],
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag = column[1] == typeof(byte[]).ToString() ? true.ToString() : false.ToString(),
                };
                // Child tags are added with IsInputTag "False", unlike the top-level tags, which
                // CreateDataSource marks as input tags.
                parentTag.ChildTags.Add(tag);
            }
        }

        /// <summary>
        /// Creates the data source.
        /// </summary>
        /// <returns>The data source created</returns>
        private DataSourceBase CreateDataSource()
        {
            try
            {
                // The host dialog's name field is the authority for the name; if the control has
                // no parent, the exception is caught below and null is returned.
                DataSourceBuilder parent = this.Parent.FindForm() as DataSourceBuilder;
                if (parent != null)
                {
                    _dataSourceName = parent.DatasourceName;
                }

                DataSourceBase customDataDs = new DataSourceBase
                {
                    Name = _dataSourceName,
                    Tags = new List<Tag>(),
                    UniqueId = _uniqueId
                };

                // Tags are created in list order, so the row order becomes the tag order of the
                // source.
                foreach (ListViewItem item in lstTagFields.Items)
                {
                    Tag tag = new Tag
                    {
                        Name = item.Name,
                        FriendlyName = item.Text,
                        Type = item.SubItems[1].Tag.ToString(),
                        IsInputTag = true.ToString()
                    };

                    // Table rows get their child tags from the column pairs stored on item.Tag.
                    if (tag.Type == typeof(DataTable).FullName)
                    {
                        tag.IsTable = true.ToString();
                        tag.ChildTags = new List<Tag>();
                        ReadTableTag(tag, item.Tag as List<string[]>);
                    }
                    else
                    {
                        tag.IsTable = false.ToString();
                    }

                    // "System.Byte[]" marks an image field, which also needs a width and a height.
                    if (item.SubItems[1].Tag.ToString() == typeof(byte[]).FullName)
                    {
                        tag.IsImageTag = true.ToString();
                        if (_dataSource != null)
                        {
                            // When Generate calls this, _dataSource still holds the previous
                            // build, because the new result is assigned only after this method
                            // returns; sizes set by double-clicking an image node therefore
                            // survive the rebuild.
                            Tag findTag = _dataSource.Tags.FirstOrDefault(t => t.Name == tag.Name);
                            if (findTag != null)
                            {
                                tag.ImageWidth = findTag.ImageWidth;
                                tag.ImageHeight = findTag.ImageHeight;
                            }
                        }

                        // Example: an image field added just now has no earlier match, so it gets
                        // "200" by "200"; an existing field set to 320 by 240 keeps 320 and 240.
                        if (tag.ImageWidth == null)
                        {
                            tag.ImageWidth = 200.ToString(CultureInfo.InvariantCulture);
                        }

                        if (tag.ImageHeight == null)
                        {
                            tag.ImageHeight = 200.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        tag.IsImageTag = false.ToString();
                    }

                    customDataDs.Tags.Add(tag);
                }

                // Attaches the Custom provider before the source is returned.
                BuildMetaData(customDataDs);

                return customDataDs;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikAssemblyLoadException ex)
            {
                CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikAssemblyReflectionLoadException ex)
            {
                CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                // Resets the cursor even though this method never sets it; callers such as
                // InitializePanel may have changed it.
                this.Cursor = Cursors.Default;
            }

            // Reached only after an exception was shown; Generate then leaves the tree empty, and
            // export writes nothing unless an earlier source exists.
            return null;
        }

        /// <summary>
        /// Determines whether [is field name available] [the specified current field name].
        /// </summary>
        /// <param name="currentFieldName">Name of the current field.</param>
        /// <param name="newFieldName">New name of the field.</param>
        /// <returns></returns>
        private bool IsFieldNameAvailable(string currentFieldName, string newFieldName)
        {
            // ListView.Items.ContainsKey compares keys without regard to case, so "Amount" clashes
            // with "amount". A name is still accepted when it equals the field's current name,
            // ignoring case, so an edit may keep its name or change only its case. Adds pass an
            // empty current name, so any clash is rejected.
            if (lstTagFields.Items.ContainsKey(newFieldName) && !currentFieldName.Equals(newFieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + newFieldName);
                return false;
            }

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the NodeMouseDoubleClick event of the TagsTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs"/> instance containing the event data.</param>
        private void TagsTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only image nodes open the size dialog; other node types are ignored.
            if (e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Image)
            {
                using (ImageTagDialog dialog = new ImageTagDialog())
                {
                    // Tags are matched by friendly name; if several image tags share that name,
                    // the dialog shows the values of the last match.
                    foreach (Tag tag in _dataSource.Tags)
                    {
                        if (tag.IsImageTag.ToLower() == true.ToString().ToLower() && tag.FriendlyName == e.Node.Text)
                        {
                            if (tag.ImageWidth != null)
                            {
                                // int.Parse reads the stored text; a value that is not a number
                                // throws here.
                                dialog.ImageWidth = int.Parse(tag.ImageWidth);
                            }

                            if (tag.ImageHeight != null)
                            {
                                dialog.ImageHeight = int.Parse(tag.ImageHeight);
                            }
                        }
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The new size is written into _dataSource directly; CreateDataSource
                        // copies it into the next build, matching tags by name.
                        foreach (Tag tag in _dataSource.Tags)
                        {
                            if (tag.IsImageTag.ToLower() == true.ToString().ToLower() && tag.FriendlyName == e.Node.Text)
                            {
                                tag.ImageWidth = dialog.ImageWidth.ToString(CultureInfo.InvariantCulture);
                                tag.ImageHeight = dialog.ImageHeight.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
        }

        // click on the [+] Add Field button
        // add a tag field to the list
        private void btnAddField_Click(object sender, EventArgs e)
        {
            using (AddFieldDialog addField = new AddFieldDialog(false))
            {
                if (addField.ShowDialog() == DialogResult.OK)
                {
                    // An empty current name means any existing key with the same name, ignoring
                    // case, blocks the add.
                    if (IsFieldNameAvailable(string.Empty, addField.FieldName))
                    {
                        ListViewItem item = lstTagFields.Items.Add(addField.FieldName);
                        item.Name = addField.FieldName;

                        ListViewItem.ListViewSubItem sub = item.SubItems.Add(addField.FriendlyDataType);
                        // The full type name is stored on the sub-item, because CreateDataSource
                        // and the edit dialog read the type from there rather than from the
                        // displayed text.
                        sub.Tag = addField.FullDataType;

                        if (addField.FullDataType == typeof(DataTable).FullName)
                        {
                            // Only tables keep column definitions on the row; other types leave
                            // item.Tag unset.
                            item.Tag = addField.FieldColumns;
                        }

                        // Rebuilds the source and tree at once, so the preview always matches the
                        // list.
                        Generate();
                    }
                }
            }
        }
        /// <summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
           
            if (lstTagFields.SelectedItems.Count > 0)
            {
                // Cleared first so the preview never shows a tag that is about to be removed.
                TagsTreeView.NodesCollection.Clear();

                if (UsedCustomTags != null && UsedCustomTags.Count > 0)
                {
                    // Only the first rename whose new name matches the removed field's text is
                    // dropped; other entries stay.
                    UsedTags usedTag = UsedCustomTags.FirstOrDefault(s => s.NewValue == lstTagFields.SelectedItems[0].Text);
                    if (usedTag != null)
                    {
                        UsedCustomTags.Remove(usedTag);
                    }
                }
                // When two or more rows are selected, only the first is removed.
                lstTagFields.Items.Remove(lstTagFields.SelectedItems[0]);
                Generate();
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkLearnMoreCustomSourceBuilder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkLearnMoreCustomSourceBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The caption image is cloned so that the balloon does not hold the control's own
            // image instance.
            CommonFunctions.ShowLearnMoreBalloon(this.FindForm(), lnkLearnMoreCustomSourceBuilder,
                ResourceManager.GetGlobalResourceObject("Message_CustomDataSource", CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject("Message_LearnMoreCustomSourceDesigner", CultureInfo.CurrentCulture),
                balloonTipLearnMore.CaptionImage.Clone() as System.Drawing.Image);
        }

        /// <summary>
        /// Opens the field dialog filled with the first selected row and writes the result back. If
        /// the name changed, an old/new pair is recorded so that the document can be updated, and
        /// the dialog's own renames are merged into the shared list.
        /// </summary>
        private void btnEditField_Click(object sender, EventArgs e)
        {
            if (lstTagFields.SelectedItems.Count > 0)
            {
                using (AddFieldDialog addField = new AddFieldDialog(false))
                {
                    // The dialog gets the stored full type name, not the friendly text shown in
                    // the column.
                    addField.FullDataType = lstTagFields.SelectedItems[0].SubItems[1].Tag.ToString();
                    if (addField.FullDataType == typeof(DataTable).FullName)
                    {
                        addField.FieldColumns = lstTagFields.SelectedItems[0].Tag as List<string[]>;
                    }

                    string originalValue = addField.FieldName = lstTagFields.SelectedItems[0].Text;
                    // The name check runs only when the dialog returns OK; a clash shows an error
                    // and leaves the row as it was.
                    if (addField.ShowDialog() == DialogResult.OK &&
                        IsFieldNameAvailable(lstTagFields.SelectedItems[0].Text, addField.FieldName))
                    {
                        if (originalValue != addField.FieldName)
                        {
                            // Store the old and new value of the renamed field
                            _usedCustomTags.Add(new UsedTags
                            {
                                OldValue =
                                    originalValue,
                                NewValue =
                                    addField.FieldName
                            });
                        }

                        lstTagFields.SelectedItems[0].Text = addField.FieldName;
                        lstTagFields.SelectedItems[0].Name = addField.FieldName;
                        lstTagFields.SelectedItems[0].SubItems[1].Text = addField.FriendlyDataType;
                        lstTagFields.SelectedItems[0].SubItems[1].Tag = addField.FullDataType;
                        // Column definitions are copied back for every type, so a field changed
                        // from a table to another type takes whatever FieldColumns the dialog
                        // holds.
                        lstTagFields.SelectedItems[0].Tag = addField.FieldColumns;
                        Generate();
                    }
                    // This runs whether or not the dialog was accepted, so renames reported by the
                    // dialog are recorded even after Cancel or a rejected name.
                    if (addField.UsedCustomTags != null && addField.UsedCustomTags.Count > 0)
                    {
                        foreach (var d in addField.UsedCustomTags)
                        {
                            _usedCustomTags.Add(new UsedTags { OldValue = d.OldValue, NewValue = d.NewValue });
                        }
                    }
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh build is made for export, so edits not yet run through Generate are
                // included.
                var dataSourceBase = CreateDataSource();
                var parent = this.Parent.FindForm() as Lormevik.DocGen.Office.Dialogs.DataSourceBuilder;
                if (parent != null)
                {
                    // The host form adds its calculated tags to the fresh build, since the list
                    // holds none of them.
                    parent.AddCalculatedTags(dataSourceBase);
                }


                // Nothing is exported until a source exists, from Generate, SetDataSource or the
                // editing InitializePanel overload.
                if (_dataSource != null)
                {
                    Test();
                    // Nested tables cannot be rebuilt from the flat list, so while the notice
                    // panel is visible the loaded source is written as it stands; otherwise the
                    // fresh build is used.
                    string s = Serialiser.SerializeToString((PanelNestedTables.Visible) ? _dataSource : dataSourceBase);

                    var sDialog = new SaveFileDialog
                                      {
                                          Filter = @"Lormevik Data Source|*.qdf",
                                          Title = @"Export a data source"
                                      };
                    if (sDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(sDialog.FileName))
                        {
                            // The whole file is overwritten with the serialized text.
                            System.IO.File.WriteAllText(sDialog.FileName, s);
                        }
                    }
                }

            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (System.IO.IOException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Generates the data source.
        /// </summary>
        private void Generate()
        {
            // The source is replaced even when the build fails; on failure it becomes null and the
            // tree stays empty.
            _dataSource = CreateDataSource();
            TagsTreeView.NodesCollection.Clear();
            if (_dataSource != null)
            {
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                // TemplateMetadata is set before loading, as in InitializePanel, so the tree has
                // the template settings when it reads the tags.
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();

                // A source with no tags gives no nodes, so the placeholder is shown instead.
                if (TagsTreeView.NodesCollection.Count == 0)
                {
                    ResetTagsView();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container together with the control; components is never assigned
        /// in InitializeComponent, so the check skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDataBuilder));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.btnEditField = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.lstTagFields = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.btnAddField = new DevComponents.DotNetBar.ButtonX();
            this.ExportButton = new DevComponents.DotNetBar.ButtonX();
            this.lnkLearnMoreCustomSourceBuilder = new System.Windows.Forms.LinkLabel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.TagsTreeView = new Lormevik.DocGen.Office.UserControls.TagTreeView();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.PanelNestedTables = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.PanelNestedTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labelX4);
            this.splitContainer1.Panel1.Controls.Add(this.btnEditField);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemove);
            this.splitContainer1.Panel1.Controls.Add(this.lstTagFields);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddField);
            this.splitContainer1.Panel1.Controls.Add(this.PanelNestedTables);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ExportButton);
            this.splitContainer1.Panel2.Controls.Add(this.lnkLearnMoreCustomSourceBuilder);
            this.splitContainer1.Panel2.Controls.Add(this.labelX5);
            this.splitContainer1.Panel2.Controls.Add(this.TagsTreeView);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // btnEditField
            // 
            this.btnEditField.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditField, "btnEditField");
            this.btnEditField.Name = "btnEditField";
            this.btnEditField.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnEditField.Click += new System.EventHandler(this.btnEditField_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lstTagFields
            // 
            this.lstTagFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType});
            resources.ApplyResources(this.lstTagFields, "lstTagFields");
            this.lstTagFields.Name = "lstTagFields";
            this.lstTagFields.UseCompatibleStateImageBehavior = false;
            this.lstTagFields.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // btnAddField
            // 
            this.btnAddField.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddField, "btnAddField");
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // ExportButton
            // 
            this.ExportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ExportButton, "ExportButton");
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.ExportButton.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lnkLearnMoreCustomSourceBuilder
            // 
            this.lnkLearnMoreCustomSourceBuilder.Image = global::Lormevik.DocGen.Office.Properties.Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreCustomSourceBuilder, "lnkLearnMoreCustomSourceBuilder");
            this.lnkLearnMoreCustomSourceBuilder.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lnkLearnMoreCustomSourceBuilder.Name = "lnkLearnMoreCustomSourceBuilder";
            this.lnkLearnMoreCustomSourceBuilder.TabStop = true;
            this.lnkLearnMoreCustomSourceBuilder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreCustomSourceBuilder_LinkClicked);
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // TagsTreeView
            // 
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            resources.ApplyResources(this.TagsTreeView, "TagsTreeView");
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
            this.TagsTreeView.NodeMouseDoubleClick += new Lormevik.DocGen.Office.UserControls.TagTreeView.OnNodeMouseDoubleClick(this.TagsTreeView_NodeMouseDoubleClick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = global::Lormevik.DocGen.Office.Properties.Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // PanelNestedTables
            // 
            this.PanelNestedTables.Controls.Add(this.pictureBox1);
            this.PanelNestedTables.Controls.Add(this.label1);
            resources.ApplyResources(this.PanelNestedTables, "PanelNestedTables");
            this.PanelNestedTables.Name = "PanelNestedTables";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Lormevik.DocGen.Office.Properties.Resources.About_32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.InitialImage = global::Lormevik.DocGen.Office.Properties.Resources.About_32;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // CustomDataBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelEx1);
            this.Name = "CustomDataBuilder";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.PanelNestedTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
