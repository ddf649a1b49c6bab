/*
 * Lets a designer user define a custom data source as a list of named, typed fields, and keeps a
 * tag tree preview in step with that list. The ListView lstTagFields is the working model. Every
 * add, edit or remove calls Generate, which rebuilds a DataSourceBase from the list items through
 * CreateDataSource and ReadTableTag, stores it in _dataSource and reloads TagsTreeView. One
 * InitializePanel overload starts an empty source with a fresh GUID. The other fills the list from
 * an existing source and keeps its GUID, so rebuilds keep the same identity. Field renames are
 * logged as old/new pairs in a static list, and Export serializes a freshly built source to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Contracts.Metadata;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UserControls;
using Resx = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
    /// <summary>
    /// The CustomDataBuilder class for creating custom data sources 
    /// within the Lormevik Designer.
    /// </summary>
    public class CustomDataBuilder : UserControl, IDataSourceBuilder
    {
        #region Fields

        /// <summary>
        /// Rename log of old/new field names. Because it is static, every CustomDataBuilder
        /// instance shares it. Both InitializePanel overloads clear it, and btnEditField_Click
        /// appends to it.
        /// </summary>
        public static List<UsedTags> _usedCustomTags = new List<UsedTags>();

        /// <summary>
        /// Supplies the server URL for LoadValues and is handed to TagsTreeView before each tree
        /// reload.
        /// </summary>
        private TemplateMetadata _templateMetadata;

        /// <summary>
        /// The most recently built or loaded source. Generate replaces it on every list change, and
        /// it is null until InitializePanel, SetDataSource or Generate assigns it. CreateDataSource
        /// reads it to carry image sizes over, and Export only writes a file when it is non-null.
        /// </summary>
        private DataSourceBase _dataSource;

        /// <summary>
        /// Name given to each built source. CreateDataSource overwrites it from the hosting
        /// DataSourceBuilder form when one is found.
        /// </summary>
        private string _dataSourceName = string.Empty;

        /// <summary>
        /// Set to the loaded source's name when an existing source is opened.
        /// </summary>
        private string _currentDatasourceName = string.Empty;

        /// <summary>
        /// Identity copied into every source that CreateDataSource builds, so repeated rebuilds
        /// keep one id. It is a new GUID for a new source and the existing id otherwise.
        /// </summary>
        private Guid _uniqueId;

        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private IContainer components;

        private ButtonX AddFieldButton;

        private PanelEx panelEx1;

        private LabelX labelX4;

        private LabelX labelX5;

        /// <summary>
        /// Preview of the built source's tags. Double-clicking an image node opens the image size
        /// dialog.
        /// </summary>
        private TagTreeView TagsTreeView;

        private SplitContainer splitContainer1;

        private LinkLabel lnkLearnMoreCustomSourceBuilder;

        /// <summary>
        /// Disabled balloon tip, used only as the source of the caption image shown by the
        /// learn-more link.
        /// </summary>
        private BalloonTip balloonTipLearnMore;

        /// <summary>
        /// Each item is one field. Name is the tag name (the lookup key), Text is the friendly
        /// name, SubItems[1].Text is the short type name and SubItems[1].Tag is the full type name.
        /// For DataTable fields, the item Tag holds a List&lt;string[]&gt; of {column name, column
        /// type} pairs.
        /// </summary>
        private ListView lstTagFields;

        private ColumnHeader colName;

        private ColumnHeader colType;

        private ButtonX RemoveButton;

        private ButtonX EditFieldButton;

        private ButtonX ExportButton;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the UsedCustomTags.
        /// </summary>
        ///
        /// <value>
        /// The UsedCustomTags.
        /// </value>
        public List<UsedTags> UsedCustomTags
        {
            // Returns the shared static list, not a per-instance copy.
            get { return _usedCustomTags; }
            // Assigning replaces the static list for all instances, not only this one.
            set { _usedCustomTags = value; }
        }

        /// <summary>
        /// Gets or sets the DataSourceName.
        /// </summary>
        ///
        /// <value>
        /// The DataSourceName.
        /// </value>
        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentDataSourceName.
        /// </summary>
        ///
        /// <value>
        /// The CurrentDataSourceName.
        /// </value>
        public string CurrentDataSourceName
        {
            get { return _currentDatasourceName; }
            set { _currentDatasourceName = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDataBuilder"/> class.
        /// </summary>
        public CustomDataBuilder()
        {
            // Builds and wires the child controls. Nothing is loaded until InitializePanel is
            // called.
            InitializeComponent();
        }

        #endregion

        #region Member Methods

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">
        /// Template metadata object.
        /// </param>
        public void InitializePanel(TemplateMetadata templateMetadata,
            List<string[]> spListFields)
        {
            // Prepares the control for a brand-new source: it logs no renames, gets a new identity
            // and shows an empty tree. Errors are shown to the user and not rethrown.
            try
            {
                // The wait cursor is restored in the finally block, whatever the outcome.
                Cursor = Cursors.WaitCursor;
                _templateMetadata = templateMetadata;
                // Starts a fresh rename log, so pairs from an earlier session do not carry over.
                _usedCustomTags.Clear();
                // A new GUID gives the new source its own identity. CreateDataSource copies it
                // into every rebuild.
                _uniqueId = Guid.NewGuid();

                // Contacts the data sources service for the template's server URL. Failures of
                // that call land in the catch blocks below.
                LoadValues();
                // No fields exist yet, so the tree shows only the informational placeholder node.
                ResetTagsView();
            }
            catch (SoapException ex)
            {
                // Each exception family is mapped to its own resource message plus the exception
                // text. Nothing is rethrown, so the caller always gets control back normally.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    Resx.GetGlobalResourceObject("ExceptionMessage_Business",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Resx.GetGlobalResourceObject("ExceptionMessage_System",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            finally
            {
                // Runs on success and after every handled error.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">
        /// Template metadata object.
        /// </param>
        /// <param name="spListFields">
        /// List fields.
        /// </param>
        /// <param name="dataSource">
        /// Data source.
        /// </param>
        public void InitializePanel(TemplateMetadata templateMetadata,
            List<string[]> spListFields, DataSourceBase dataSource)
        {
            // Prepares the control for editing an existing source. It fills the field list from
            // the source's non-calculated tags and then reloads the tree from that source. The
            // tree reload sits after the try block, so it also runs when loading failed part way.
            try
            {
                Cursor = Cursors.WaitCursor;
                _templateMetadata = templateMetadata;
                // Keeps the existing identity, so sources rebuilt by Generate replace the original
                // rather than creating a new one.
                _uniqueId = dataSource.UniqueId;
                _usedCustomTags.Clear();
                LoadValues();

                _dataSource = dataSource;
                _dataSourceName = dataSource.Name;
                // Records the name the source had when it was opened.
                _currentDatasourceName = _dataSourceName;

                // Empties the list before repopulating it, so reopening a source does not
                // duplicate fields.
                lstTagFields.Items.Clear();

                // Set when any table field has a child that is itself a table. The control
                // disables itself in that case.
                var containsNestedTable = false;
                foreach (Tag Tag in
                            dataSource.Tags)
                {
                    // Calculated tags are left out of the field list, so they do not appear in
                    // sources rebuilt from the list. Export asks the hosting form to add
                    // calculated tags back.
                    if (Tag.Calculation == null)
                    {
                        // The list shows the friendly name, while the item key (Name) holds the
                        // tag name that IsFieldNameAvailable checks.
                        var item = lstTagFields.Items.Add(Tag.FriendlyName);
                        item.Name = Tag.Name;
                        var typeName = string.Empty;

                        // IsTable is a string compared case-insensitively with "true", so both
                        // "True" and "true" mark a table.
                        if (Tag.IsTable.ToLower() ==
                            true.ToString().ToLower())
                        {
                            typeName = typeof(DataTable).Name;
                            // Normalizes the tag's type to "System.Data.DataTable". This value is
                            // stored in SubItems[1].Tag below, and it is the exact string
                            // CreateDataSource and btnEditField_Click test to recognise a table
                            // field.
                            Tag.Type = typeof(DataTable).FullName;

                            // Column pairs use the same {name, type} order that ReadTableTag reads
                            // back as column[0] and column[1].
                            var columns = new List<string[]>();
                            foreach (Tag childTag in
                                        Tag.ChildTags)
                            {
                                // Calculated child columns are dropped, just as calculated
                                // top-level tags are.
                                if (childTag.Calculation == null)
                                {
                                    columns.Add(new[]
                                        {
                                            childTag.Name,
                                            childTag.Type
                                        });
                                }

                                // Convert.ToBoolean accepts "True" or "False" in any case and
                                // treats null as false. Any other text throws and is reported by
                                // the general catch.
                                if (Convert.ToBoolean(childTag.IsTable))
                                {
                                    containsNestedTable = true;
                                }
                            }
                            item.Tag = columns;
                        }
                        else if (Tag.Type != null)
                        {
                            // Type.GetType resolves the stored full type name. It returns null for
                            // names it cannot resolve, which leaves the type column blank. For
                            // example, "System.String" becomes "String".
                            var type = System.Type.GetType(Tag.Type);

                            if (type != null)
                            {
                                typeName = type.Name;
                            }
                        }

                        var column = item.SubItems.Add(typeName);
                        // The full type name is kept in the subitem's Tag, using an empty string
                        // when the type is null, because CreateDataSource calls ToString on this
                        // Tag.
                        column.Tag = Tag.Type ?? string.Empty;
                    }
                }

                // Nested tables are not supported here. The fields stay listed, but the whole
                // control is disabled and the user is told why.
                if (containsNestedTable)
                {
                    Enabled = false;
                    CommonFunctions.ShowError("LormevikBusinessException",
                        Resx.GetGlobalResourceObject(
                            "BusinessException_NestedCustomSource",
                            CultureInfo.CurrentCulture));
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException
                ex)
            {
                CommonFunctions.ShowError(
                        "LormevikBusinessException",
                        Resx.GetGlobalResourceObject("ExceptionMessage_Business",
                            CultureInfo.CurrentCulture) + Environment.NewLine +
                        ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Resx.GetGlobalResourceObject("ExceptionMessage_System",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Rebuilds the preview from the source as loaded, with child table tags shown and
            // fully expanded.
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.ShowChildTableTags = true;
            TagsTreeView.TemplateMetadata = templateMetadata;
            TagsTreeView.LoadDataSourceTags(_dataSource);
            TagsTreeView.ExpandAll();

            // A source without displayable tags gets the placeholder node instead of an empty
            // tree.
            if (TagsTreeView.NodesCollection.Count == 0)
            {
                ResetTagsView();
            }
        }

        //For Test
        ///<summary>
        /// Test.
        /// </summary>
        public void Test()
        {
        }

        /// <summary>
        /// Gets the DataSource.
        /// </summary>
        /// <returns>
        /// The DataSourceBase object.
        /// </returns>
        public DataSourceBase GetDataSource()
        {
            // Returns the last built or loaded source, or null if none has been set yet.
            return _dataSource;
        }

        /// <summary>
        /// Sets the DataSource.
        /// </summary>
        /// <param name="dataSource">
        /// DataSourceBase object.
        /// </param>
        public void SetDataSource(DataSourceBase dataSource)
        {
            // Replaces the current source without touching the field list or the tree.
            _dataSource = dataSource;
        }

        /// <summary>
        /// Loads the values.
        /// </summary>
        private void LoadValues()
        {
            // Only requests the service for the server URL held in the template metadata, so
            // _templateMetadata must be set first.
            ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
        }

        /// <summary>
        /// Builds the meta data.
        /// </summary>
        /// <param name="customDataDs">
        /// The DataSourceBase
        /// </param>
        private void BuildMetaData(DataSourceBase customDataDs)
        {
            //Create Custom data provider.
            try
            {
                // Marks the built source as custom-provided by attaching a provider of type
                // Custom. Any provider already on the source is replaced.
                var dataProvider = new CustomDataProviderBase
                {
                    Type = SharePointSourceType.Custom
                };

                customDataDs.DataProvider = dataProvider;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException
                ex)
            {
                CommonFunctions.ShowError(
                        "LormevikBusinessException",
                        Resx.GetGlobalResourceObject("ExceptionMessage_Business",
                            CultureInfo.CurrentCulture) + Environment.NewLine +
                        ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Resx.GetGlobalResourceObject("ExceptionMessage_System",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
        }

        //TO RESET TAG VIEW
        ///<summary>
        /// Resets the TagsTreeView.
        /// </summary>
        private void ResetTagsView()
        {
            // Replaces every tree node with one informational node that has an empty key and image
            // index 10 for both images.
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add(string.Empty,
                Resx.GetGlobalResourceObject(
                    "Message_InfoNoTagsAvailable",
                    CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Reads the table Tag.
        /// </summary>
        /// <param name="parentTag">
        /// The parentTag.
        /// </param>
        /// <param name="fieldColumns">
        /// The fieldColumns.
        /// </param>
        private void ReadTableTag(Tag parentTag,
            IEnumerable<string[]> fieldColumns)
        {
            // Adds one child tag per {name, type} pair to the parent table tag.
            // parentTag.ChildTags must already be a list, which CreateDataSource guarantees, and
            // fieldColumns must not be null.
            foreach (var column in fieldColumns)
            {
                // Child columns are never input tags or tables. Only a "System.Byte[]" column type
                // marks a child as an image tag.
                var childTag = new Tag
                {
                    Name = column[0],
                    FriendlyName = column[0],
                    Type = column[1],
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag =
                        column[1] == typeof(byte[]).ToString()
                        ? true.ToString()
                        : false.ToString(),
                    Parent = parentTag
                };
                parentTag.ChildTags.Add(childTag);
            }
        }

        /// <summary>
        /// Creates the data source.
        /// </summary>
        /// <returns>
        /// A DataSourceBase object.
        /// </returns>
        private DataSourceBase CreateDataSource()
        {
            // Turns the current list items into a new DataSourceBase. The source's name comes from
            // the hosting form and its id from _uniqueId. On any handled error it shows a message
            // and returns null, which Generate treats as "nothing to show".
            try
            {
                // The name typed in the hosting DataSourceBuilder form wins. Without such a form,
                // the last known name is kept.
                var form = Parent.FindForm() as DataSourceBuilder;
                if (form != null)
                {
                    _dataSourceName = form.DatasourceName;
                }
                var dataSource = new DataSourceBase
                {
                    Name = _dataSourceName,
                    Tags = new List<Tag>(),
                    UniqueId = _uniqueId
                };
                // The loop variable is a ListViewItem despite its name. Each item becomes one
                // input tag.
                foreach (ListViewItem Tag in lstTagFields.Items)
                {
                    var newTag = new Tag
                    {
                        Name = Tag.Name,
                        FriendlyName = Tag.Text,
                        Type = Tag.SubItems[1].Tag.ToString(),
                        IsInputTag = true.ToString(),
                        DataSourceBase = _dataSource
                    };

                    // A table is recognised only by the exact type string "System.Data.DataTable",
                    // which both the add and edit paths store in SubItems[1].Tag.
                    if (newTag.Type == typeof(DataTable).FullName)
                    {
                        newTag.IsTable = true.ToString();
                        newTag.ChildTags = new List<Tag>();
                        // Column pairs stored in the item Tag become child tags. A null column
                        // list here throws and is reported by the catch blocks.
                        ReadTableTag(newTag, Tag.Tag as List<string[]>);
                    }
                    else
                    {
                        newTag.IsTable = false.ToString();
                    }

                    // A "System.Byte[]" field is treated as an image tag.
                    if (Tag.SubItems[1].Tag.ToString() ==
                        typeof(byte[]).FullName)
                    {
                        newTag.IsImageTag = true.ToString();
                        // Copies the width and height from the previously built tag with the same
                        // name. This lets sizes chosen in the image dialog survive each rebuild.
                        if (_dataSource != null)
                        {
                            var oldTag =
                                _dataSource.Tags.FirstOrDefault(
                                    t => t.Name == newTag.Name);
                            if (oldTag != null)
                            {
                                newTag.ImageWidth = oldTag.ImageWidth;
                                newTag.ImageHeight = oldTag.ImageHeight;
                            }
                        }
                        // Images with no stored size default to "200" by "200". Invariant
                        // formatting keeps the strings culture-independent.
                        if (newTag.ImageWidth == null)
                        {
                            newTag.ImageWidth =
                                200.ToString(
                                        CultureInfo.InvariantCulture);
                        }
                        if (newTag.ImageHeight == null)
                        {
                            newTag.ImageHeight =
                                200.ToString(
                                        CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        newTag.IsImageTag = false.ToString();
                    }

                    dataSource.Tags.Add(newTag);
                }
                // Attaches the custom provider before the source is returned.
                BuildMetaData(dataSource);
                return dataSource;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException
                ex)
            {
                CommonFunctions.ShowError(
                        "LormevikBusinessException",
                        Resx.GetGlobalResourceObject("ExceptionMessage_Business",
                            CultureInfo.CurrentCulture) + Environment.NewLine +
                        ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Resx.GetGlobalResourceObject("ExceptionMessage_System",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_Validation",
                        CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikAssemblyLoadException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikAssemblyLoadException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_AssemblyLoad",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikAssemblyReflectionLoadException
                ex)
            {
                CommonFunctions.ShowError(
                    "LormevikAssemblyLoadException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_AssemblyLoad",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            finally
            {
                // Restores the default cursor on both success and error.
                Cursor = Cursors.Default;
            }

            // Reached only after a handled error.
            return null;
        }

        /// <summary>
        /// Determines whether [is field name available] [the specified
        /// current field name].
        /// </summary>
        /// <param name="currentFieldName">
        /// Current field name.
        /// </param>
        /// <param name="newFieldName">
        /// New field name.
        /// </param>
        /// <returns>
        /// <c>true</c> if [is field name available] [the specified current
        /// field name]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsFieldNameAvailable(string currentFieldName,
            string newFieldName)
        {
            // ListView key lookup ignores case, and so does the comparison with the current name.
            // As a result, a clash with another field is rejected, but a case-only change of the
            // field's own name passes. For example, editing "Price" to "price" is allowed, while
            // adding "price" next to an existing "Price" (current name empty) is rejected.
            if (lstTagFields.Items.ContainsKey(newFieldName) && !
                currentFieldName.Equals(
                    newFieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                // Shows the duplicate-name message with the rejected name appended, and returns
                // false.
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    Resx.GetGlobalResourceObject(
                        "Message_ValidationDuplicateTagInSameSource",
                        CultureInfo.CurrentCulture) + newFieldName);
                return false;
            }
            return true;
        }

        #endregion

        //TOP OPEN TAG EDITOR IN CASE OF IMAGE TAG
        ///<summary>
        /// Handles the NodeMouseDoubleClick event of the TagsTreeView
        /// control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param cref="e">
        /// The <see cref="NodeMouseClickEventArgs" /> instance containing the
        /// event data.
        /// </param>
        private void TagsTreeView_NodeMouseDoubleClick(object sender,
            TreeNodeMouseClickEventArgs e)
        {
            // Lets the user set the output size of an image tag. It only reacts to nodes drawn
            // with the image-tag icon. Tags are matched by friendly name against the node text,
            // and only top-level tags of _dataSource are searched.
            if (e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Image)
            {
                using (var imageDialog = new ImageTagDialog())
                {
                    // Seeds the dialog with the stored size of each matching image tag. The last
                    // match wins if several share the friendly name.
                    foreach (Tag currenttag in _dataSource.Tags)
                    {
                        if (currenttag.IsImageTag.ToLower() ==
                            true.ToString().ToLower() &&
                            currenttag.FriendlyName == e.Node.Text)
                        {
                            if (currenttag.ImageWidth != null)
                            {
                                // The stored sizes are numeric strings, such as the "200" defaults
                                // written by CreateDataSource.
                                imageDialog.ImageWidth =
                                    Convert.ToInt32(currenttag.ImageWidth);
                            }
                            if (currenttag.ImageHeight != null)
                            {
                                imageDialog.ImageHeight =
                                    Convert.ToInt32(currenttag.ImageHeight);
                            }
                        }
                    }
                    // Sizes are written back only on OK, to every matching tag, as invariant
                    // strings. CreateDataSource then carries them into later rebuilds.
                    if (imageDialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (Tag currenttag in _dataSource.Tags)
                        {
                            if (currenttag.IsImageTag.ToLower() ==
                                true.ToString().ToLower() &&
                                currenttag.FriendlyName == e.Node.Text)
                            {
                                currenttag.ImageWidth =
                                    imageDialog.ImageWidth.ToString(
                                            CultureInfo.InvariantCulture);
                                currenttag.ImageHeight =
                                    imageDialog.ImageHeight.ToString(
                                            CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
        }

        // ADD FIELD CLICK
        ///<summary>
        /// Handles the Click event of the btnAddField control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void btnAddField_Click(object sender, EventArgs e)
        {
            // Adds a new field from the dialog when the name is free. The same name becomes both
            // the display text and the lookup key.
            using (var dialog = new AddFieldDialog(false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (IsFieldNameAvailable(string.Empty, dialog.FieldName))
                    {
                        var item = lstTagFields.Items.Add(dialog.FieldName);
                        item.Name = dialog.FieldName;
                        var column = item.SubItems.Add(dialog.FriendlyDataType);
                        // The full type name goes into the subitem's Tag. CreateDataSource and the
                        // edit handler read the type from there.
                        column.Tag = dialog.FullDataType;
                        // Column definitions are kept only for DataTable fields. Other types leave
                        // the item Tag null.
                        if (dialog.FullDataType == typeof(DataTable).FullName)
                        {
                            item.Tag = dialog.FieldColumns;
                        }
                        // Rebuilds the source and the tree, so the preview matches the list.
                        Generate();
                    }
                }
            }
        }

        //REMOVE FIELD FROM FIELD LIST
        ///<summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection. Otherwise only the first selected item is removed.
            if (lstTagFields.SelectedItems.Count <= 0)
            {
                return;
            }

            TagsTreeView.NodesCollection.Clear();
            lstTagFields.Items.Remove(lstTagFields.SelectedItems[0]);
            // Rebuilds from the remaining items. Generate clears and refills the tree.
            Generate();
        }

        // TO SHOW LEARN MORE
        ///<summary>
        /// Handles the LinkClicked event of the
        /// lnkLearnMoreCustomSourceBuilder control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param cref="e">
        /// The <see cref="LinkLabelLinkClickedEventArgs" /> instance
        /// containing the event data.
        /// </param>
        private void lnkLearnMoreCustomSourceBuilder_LinkClicked(
            object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the learn-more balloon next to the link. The caption image is cloned, so the
            // balloon gets its own Image instance rather than the tip's.
            CommonFunctions.ShowLearnMoreBalloon(
                FindForm(),
                lnkLearnMoreCustomSourceBuilder,
                Resx.GetGlobalResourceObject(
                    "Message_CustomDataSource",
                    CultureInfo.CurrentCulture),
                Resx.GetGlobalResourceObject(
                    "Message_LearnMoreCustomSourceDesigner",
                    CultureInfo.CurrentCulture),
                balloonTipLearnMore.CaptionImage.Clone() as Image);
        }

        // TO EDIT THE FIELD
        ///<summary>
        /// Handles the Click event of the btnEditField control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void btnEditField_Click(object sender, EventArgs e)
        {
            // Edits the first selected field. It preloads the dialog with the field's full type,
            // its columns if it is a table, and its displayed name.
            if (lstTagFields.SelectedItems.Count <= 0)
            {
                return;
            }

            using (var dialog = new AddFieldDialog(false))
            {
                dialog.FullDataType =
                    lstTagFields.SelectedItems[0].SubItems[1].Tag.ToString();
                if (dialog.FullDataType == typeof(DataTable).FullName)
                {
                    dialog.FieldColumns =
                        lstTagFields.SelectedItems[0].Tag as List<string[]>;
                }
                // The chained assignment both fills the dialog and remembers the name before
                // editing, for the rename log.
                var oldTagName = dialog.FieldName =
                    lstTagFields.SelectedItems[0].Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The item's current text is passed as the name it may keep, so saving with an
                    // unchanged or case-changed name is not treated as a duplicate.
                    if (IsFieldNameAvailable(lstTagFields.SelectedItems[0].Text,
                        dialog.FieldName))
                    {
                        // This ordinal comparison logs case-only renames too. For example, "Price"
                        // to "price" adds an entry.
                        if (oldTagName != dialog.FieldName)
                        {
                            _usedCustomTags.Add(new UsedTags
                            {
                                OldValue = oldTagName,
                                NewValue = dialog.FieldName
                            });
                        }
                        lstTagFields.SelectedItems[0].Text = dialog.FieldName;
                        lstTagFields.SelectedItems[0].Name = dialog.FieldName;
                        lstTagFields.SelectedItems[0].SubItems[1].Text =
                            dialog.FriendlyDataType;
                        lstTagFields.SelectedItems[0].SubItems[1].Tag =
                            dialog.FullDataType;
                        // Column definitions are replaced with whatever the dialog returns,
                        // whatever the new type is.
                        lstTagFields.SelectedItems[0].Tag =
                            dialog.FieldColumns;
                        Generate();
                    }
                    // Renames reported by the dialog itself are logged whenever the dialog returns
                    // OK, regardless of the field name check above.
                    if (dialog.UsedCustomTags != null && dialog.UsedCustomTags.Count > 0)
                    {
                        foreach (var item in dialog.UsedCustomTags)
                        {
                            _usedCustomTags.Add(new UsedTags
                            {
                                OldValue = item.OldValue,
                                NewValue = item.NewValue
                            });
                        }
                    }
                }
            }
        }

        //EXPORT THE DATASOURCE
        ///<summary>
        /// Handles the Click event of the btnExport control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Builds a fresh source from the list rather than exporting _dataSource. The hosting
            // form adds calculated tags to it, and the serialized text is saved to a file the user
            // picks.
            try
            {
                DataSourceBase datasource = CreateDataSource();
                var form = Parent.FindForm() as DataSourceBuilder;
                if (form != null)
                {
                    // Calculated tags are absent from the list-built source, so the hosting form
                    // adds them before serialization.
                    form.AddCalculatedTags(datasource);
                }
                // Export proceeds only once a source has been loaded or built. With nothing
                // defined yet, the click does nothing.
                if (_dataSource != null)
                {
                    Test();
                    var serializedData =
                        Contracts.Serialiser.SerializeToString(datasource);

                    // The filter limits the dialog to .qdf files.
                    var dialog = new SaveFileDialog
                    {
                        Filter = @"Lormevik Data Source|*.qdf",
                        Title = @"Export a data source"
                    };
                    DialogResult exportDialogResult = dialog.ShowDialog();

                    if (exportDialogResult == DialogResult.OK &&
                        !String.IsNullOrEmpty(dialog.FileName))
                    {
                        // WriteAllText replaces an existing file. File errors are shown as a
                        // system error by this handler.
                        File.WriteAllText(dialog.FileName, serializedData);
                    }
                }
            }
            catch (SoapException ex)
            {
                // Only SOAP and file errors are handled here. CreateDataSource reports its own
                // errors.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (IOException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    Resx.GetGlobalResourceObject(
                        "ExceptionMessage_System",
                        CultureInfo.CurrentCulture) + Environment.NewLine +
                    ex.Message);
            }
        }

        //TO ADD AND REMOVE NODES IN CURRENT DATASOURCE
        ///<summary>
        /// Generates this instance.
        /// </summary>
        private void Generate()
        {
            // Rebuilds the source from the list and reloads the preview. When CreateDataSource
            // returns null, the tree is left empty without a placeholder.
            _dataSource = CreateDataSource();
            TagsTreeView.NodesCollection.Clear();
            if (_dataSource != null)
            {
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();

                // A built source with no displayable tags gets the placeholder node.
                if (TagsTreeView.NodesCollection.Count == 0)
                {
                    ResetTagsView();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        ///
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose call, not when the finalizer
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Creates the split layout, with the field list and its buttons on the left and the tag
        /// tree, learn-more link and export button on the right. It applies localized resources and
        /// wires each button, the link and the tree double-click to their handlers. Layout is
        /// suspended while children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CustomDataBuilder));
            splitContainer1 = new SplitContainer();
            EditFieldButton = new ButtonX();
            RemoveButton = new ButtonX();
            lstTagFields = new ListView();
            colName = new ColumnHeader();
            colType = new ColumnHeader();
            AddFieldButton = new ButtonX();
            labelX4 = new LabelX();
            ExportButton = new ButtonX();
            lnkLearnMoreCustomSourceBuilder = new LinkLabel();
            labelX5 = new LabelX();
            TagsTreeView = new TagTreeView();
            panelEx1 = new PanelEx();
            balloonTipLearnMore = new BalloonTip();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            //
            // splitContainer1
            //
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            splitContainer1.Panel1.Controls.Add(EditFieldButton);
            splitContainer1.Panel1.Controls.Add(RemoveButton);
            splitContainer1.Panel1.Controls.Add(lstTagFields);
            splitContainer1.Panel1.Controls.Add(AddFieldButton);
            splitContainer1.Panel1.Controls.Add(labelX4);
            //
            // splitContainer1.Panel2
            //
            splitContainer1.Panel2.Controls.Add(ExportButton);
            splitContainer1.Panel2.Controls.Add(lnkLearnMoreCustomSourceBuilder);
            splitContainer1.Panel2.Controls.Add(labelX5);
            splitContainer1.Panel2.Controls.Add(TagsTreeView);
            //
            // EditFieldButton
            //
            EditFieldButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(EditFieldButton, "EditFieldButton");
            EditFieldButton.Name = "EditFieldButton";
            EditFieldButton.Style = eDotNetBarStyle.Office2007;
            EditFieldButton.Click += new EventHandler(btnEditField_Click);
            //
            // RemoveButton
            //
            RemoveButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(RemoveButton, "RemoveButton");
            RemoveButton.Name = "RemoveButton";
            RemoveButton.Style = eDotNetBarStyle.Office2007;
            RemoveButton.Click += new EventHandler(btnRemove_Click);
            //
            // lstTagFields
            //
            lstTagFields.Columns.AddRange(new[] { colName, colType });
            resources.ApplyResources(lstTagFields, "lstTagFields");
            lstTagFields.Name = "lstTagFields";
            lstTagFields.UseCompatibleStateImageBehavior = false;
            lstTagFields.View = View.Details;
            //
            // colName
            //
            resources.ApplyResources(colName, "colName");
            //
            // colType
            //
            resources.ApplyResources(colType, "colType");
            //
            // AddFieldButton
            //
            AddFieldButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(AddFieldButton, "AddFieldButton");
            AddFieldButton.Name = "AddFieldButton";
            AddFieldButton.Style = eDotNetBarStyle.Office2007;
            AddFieldButton.Click += new EventHandler(btnAddField_Click);
            //
            // labelX4
            //
            resources.ApplyResources(labelX4, "labelX4");
            labelX4.Name = "labelX4";
            labelX4.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // ExportButton
            //
            ExportButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(ExportButton, "ExportButton");
            ExportButton.Name = "ExportButton";
            ExportButton.Style = eDotNetBarStyle.Office2007;
            ExportButton.Click += new EventHandler(btnExport_Click);
            //
            // lnkLearnMoreCustomSourceBuilder
            //
            lnkLearnMoreCustomSourceBuilder.Image = Resources.Learn_More_32;
            resources.ApplyResources(lnkLearnMoreCustomSourceBuilder, "lnkLearnMoreCustomSourceBuilder");
            lnkLearnMoreCustomSourceBuilder.LinkColor = Color.FromArgb(192, 64, 0);
            lnkLearnMoreCustomSourceBuilder.Name = "lnkLearnMoreCustomSourceBuilder";
            lnkLearnMoreCustomSourceBuilder.TabStop = true;
            lnkLearnMoreCustomSourceBuilder.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkLearnMoreCustomSourceBuilder_LinkClicked);
            //
            // labelX5
            //
            resources.ApplyResources(labelX5, "labelX5");
            labelX5.Name = "labelX5";
            labelX5.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // TagsTreeView
            //
            TagsTreeView.FilterTag = "";
            TagsTreeView.FilterTagType = "";
            resources.ApplyResources(TagsTreeView, "TagsTreeView");
            TagsTreeView.Name = "TagsTreeView";
            TagsTreeView.SelectedNode = null;
            TagsTreeView.ShowChildTableTags = false;
            TagsTreeView.TablesOnly = false;
            TagsTreeView.TemplateMetadata = null;
            TagsTreeView.NodeMouseDoubleClick += new TagTreeView.OnNodeMouseDoubleClick(TagsTreeView_NodeMouseDoubleClick);
            //
            // panelEx1
            //
            panelEx1.CanvasColor = SystemColors.Control;
            resources.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.Color = Color.White;
            panelEx1.Style.BackColor2.Color = Color.White;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.Color = Color.FromArgb(146, 165, 199);
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            //
            // balloonTipLearnMore
            //
            balloonTipLearnMore.CaptionImage = Resources.Help2;
            balloonTipLearnMore.Enabled = false;
            //
            // CustomDataBuilder
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(splitContainer1);
            Controls.Add(panelEx1);
            Name = "CustomDataBuilder";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// One rename entry, holding the field name before and after an edit, as recorded in the
        /// shared rename log.
        /// </summary>
        public class UsedTags
        {
            public string OldValue { get; set; }
            public string NewValue { get; set; }
        }
    }
}
