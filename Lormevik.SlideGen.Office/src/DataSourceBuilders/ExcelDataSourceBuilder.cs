/*
 * Provides the panel for defining an Excel data source: the user picks a workbook, a local copy is
 * downloaded, and named table ranges on that workbook become tags of a DataSourceBase. The shared
 * field _dataSource is built or refreshed by CreateDataSource, and changed by the range, table and
 * dynamic path handlers. Picking a file sets txtExcelFile.Text, which downloads the workbook and
 * calls CreateDataSource; Add Range and Edit Range refuse to run until that download has left a
 * temp file path. Every tag name follows the pattern data source name + "XLS." + friendly name,
 * and lookups, renames and removals all rebuild names this way. GetDataSource runs
 * CreateDataSource again before returning the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.WSSharePoint;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
    /// <summary>
    /// Hosted as a user control and driven through IDataSourceBuilder; one of the InitializePanel
    /// overloads must run before the handlers, since they read _templateMetadata.
    /// </summary>
    public class ExcelDataSourceBuilder : UserControl, IDataSourceBuilder
    {
        #region Fields

        /// <summary>
        /// Template context used for SharePoint access, file and tag selection dialogs and
        /// resolving mapped tags.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Data source being edited; null until a file is chosen on a new panel, and reset to null
        /// when the file path is cleared.
        /// </summary>
        private DataSourceBase _dataSource;
        /// <summary>
        /// Local copy of the workbook that the range dialogs read; emptied after any failed
        /// download, which blocks Add Range and Edit Range.
        /// </summary>
        private string _tempExcelFilePath;
        /// <summary>
        /// Identity stamped onto the data source by CreateDataSource: a fresh Guid for a new panel,
        /// or the existing source's id when editing.
        /// </summary>
        private Guid _uniqueId;

        private IContainer components;
        private TextBox txtExcelFile;
        private ButtonX btnLoadExcelFile;
        private LinkLabel lnkLearnMoreCustomSourceBuilder;
        private LabelX labelX5;
        private TagTreeView TagsTreeView;
        private LabelX labelX2;
        private ButtonX btnEditRange;
        private ButtonX btnRemoveRange;
        private ButtonX btnAddRange;
        private ButtonX btnEditTable;
        private ListView lstExcelTables;
        private ColumnHeader columnHeaderTable;
        private ColumnHeader columnHeaderWorksheet;
        private ColumnHeader columnHeaderRange;
        private BalloonTip balloonTipLearnMore;
        private ButtonX MapTagButton;
        private CheckBox DynamicPathCheckBox;
        private LabelX labelX1;
        private TextBox DynamicPathTextBox;

        #endregion

        #region Constructor

        /// <summary>
        /// AfterSelect is wired here rather than in InitializeComponent, so the Edit Table button
        /// tracks the selected tree node.
        /// </summary>
        public ExcelDataSourceBuilder()
        {
            InitializeComponent();
            TagsTreeView.AfterSelect += TagsTreeView_AfterSelect;
        }

        #endregion

        #region Public Methods

        #region Interface Implementation

        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        /// <value>The name of the data source.</value>
        public string DataSourceName { get { return _dataSourceName; } set { _dataSourceName = value; } }
        /// <summary>
        /// Starts empty; CreateDataSource replaces it with the hosting form's DatasourceName when
        /// one is found.
        /// </summary>
        private string _dataSourceName = string.Empty;

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">The sp list fields.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            // For a new source _dataSource usually stays null here, so the tree shows only its
            // placeholder until a file is picked.
            _templateMetadata = templateMetadata;
            _uniqueId = Guid.NewGuid();
            LoadTagsTreeView();
        }

        /// <summary>
        /// Initializes the panel with an existing excel data source.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">The sp list fields.</param>
        /// <param name="dataSourceBase">The data source.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSourceBase)
        {
            // _dataSource and _uniqueId are assigned before txtExcelFile.Text because setting the
            // text raises TextChanged, which downloads the file and calls CreateDataSource with
            // these values.
            _templateMetadata = templateMetadata;
            _dataSource = dataSourceBase;
            _dataSourceName = _dataSource.Name;
            _uniqueId = dataSourceBase.UniqueId;
            // The cast assumes the existing source carries an Excel provider.
            var currentSettings = (ExcelDataProviderBase)_dataSource.DataProvider;
            txtExcelFile.Text = currentSettings.DocumentUrl;
            SetToolTip();
            LoadTableListView();
            LoadTagsTreeView();

            // Exact match on the full name, e.g. source "Budget" gives "BudgetXLS.DynamicPath".
            var dynamicPathTag = dataSourceBase.Tags.FirstOrDefault(tag => tag.Name == _dataSourceName + "XLS.DynamicPath");

            if (dynamicPathTag != null)
            {
                // The handler is detached while Checked is set, because it would call
                // SetDynamicPathTag, which copies DynamicPathTextBox.Tag (still null at this
                // point) into Mapped and erases the saved mapping before it is read below.
                DynamicPathCheckBox.CheckedChanged -= DynamicPathCheckBox_CheckedChanged;
                DynamicPathCheckBox.Checked = true;
                DynamicPathTextBox.Enabled = DynamicPathCheckBox.Checked;
                MapTagButton.Enabled = DynamicPathCheckBox.Checked;
                DynamicPathCheckBox.CheckedChanged += DynamicPathCheckBox_CheckedChanged;

                // Mapped holds a full tag name; it is looked up across the template's data sources
                // so the box can show the friendly name while Tag keeps the full name, which
                // SetDynamicPathTag later writes back to Mapped.
                var mappedTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(dynamicPathTag.Mapped);

                if (mappedTag != null)
                {
                    DynamicPathTextBox.Text = mappedTag.FriendlyName;
                    DynamicPathTextBox.Tag = mappedTag.Name;
                }
            }
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <returns>DataSourceBase.</returns>
        public DataSourceBase GetDataSource()
        {
            // CreateDataSource runs each time, so the returned source always carries the current
            // file path, hosting form name, tag names and UniqueId.
            CreateDataSource();
            return _dataSource;
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public void SetDataSource(DataSourceBase dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// This method is called when the the user is hitting the test button from UI.
        /// </summary>
        public void Test()
        {
            // Validation passes as long as at least one table range is listed; nothing else is
            // checked.
            if (lstExcelTables.Items.Count == 0)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("BusinessException_ExcelNoTableRanges", CultureInfo.CurrentCulture));
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        private void SetToolTip()
        {
            // A new ToolTip is created on every call and shows the full path, which may be wider
            // than the text box.
            var toolTip = new ToolTip { ShowAlways = true };
            toolTip.SetToolTip(txtExcelFile, txtExcelFile.Text);
        }

        /// <summary>
        /// Tests to see if the field name is availble
        /// </summary>
        /// <param name="currentFieldName"></param>
        /// <param name="newFieldName"></param>
        /// <returns></returns>
        private bool IsFieldNameAvailable(string currentFieldName, string newFieldName)
        {
            // Builds the full tag name the same way CreateTableTag does, so the duplicate check
            // matches the names that would be stored.
            var tag = _dataSource.FindTagByName(_dataSourceName + "XLS." + newFieldName);

            // Keeping the current name is allowed even though that tag exists: renaming "Sales" to
            // "Sales" returns true, while renaming "Sales" to "Costs" when a "Costs" tag exists
            // shows an error and returns false.
            if (tag != null && currentFieldName != newFieldName)
            {
                //new field name
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + newFieldName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the table list view.
        /// </summary>
        private void LoadTableListView()
        {
            // Rebuilt from scratch so the list matches the data source's tags after edits.
            lstExcelTables.Items.Clear();
            foreach (var tag in _dataSource.Tags)
            {
                // Only non-calculated tags whose IsTable string reads "true" in any letter case
                // become rows; child tags are not visited.
                if (tag.Calculation == null)
                {
                    if (tag.IsTable.ToLower() == bool.TrueString.ToLower())
                    {
                        AddExcelTableListItem(tag);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the tags tree view.
        /// </summary>
        private void LoadTagsTreeView()
        {
            //remove current nodes
            TagsTreeView.NodesCollection.Clear();

            if (_dataSource != null)
            {
                // The source's Name is brought in line with _dataSourceName before the tree loads
                // it.
                _dataSource.Name = _dataSourceName;

                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();

                // A loaded source with no tags falls back to the same placeholder used when there
                // is no source.
                if (TagsTreeView.NodesCollection.Count == 0)
                {
                    ResetTagsView();
                }
            }
            else
            {
                ResetTagsView();
            }
        }

        /// <summary>
        /// Replaces the tree contents with a single placeholder node that has an empty key and the
        /// "no tags available" message.
        /// </summary>
        private void ResetTagsView()
        {
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Creates a new data source.
        /// </summary>
        private void CreateDataSource()
        {
            // The hosting form's name wins over any name stored earlier, so a rename in that form
            // is applied on the next call.
            var dataSourceBuilder = Parent.FindForm() as DataSourceBuilder;

            if (dataSourceBuilder != null)
            {
                _dataSourceName = dataSourceBuilder.DatasourceName;
            }

            if (_dataSource == null)
            {
                // First call for a new source: an empty tag list and an Excel provider pointing at
                // the current file path.
                _dataSource = new DataSourceBase
                                  {
                                      Name = _dataSourceName,
                                      Tags = new List<Tag>()
                                  };

                var provider = new ExcelDataProviderBase
                                   {
                                       Type = ((int)DataProviderType.Excel).ToString(CultureInfo.InvariantCulture),
                                       DocumentUrl = txtExcelFile.Text,
                                   };
                _dataSource.DataProvider = provider;
            }
            else
            {
                _dataSource.Name = _dataSourceName;

                // Every tag and child tag is renamed from its friendly name, so a renamed source
                // carries its tags along: source "Budget" with table "Q1" and column "Amount"
                // yields "BudgetXLS.Q1" and "BudgetXLS.Amount"; child names do not include the
                // table name.
                foreach (var tag in _dataSource.Tags)
                {
                    tag.Name = _dataSourceName + "XLS." + tag.FriendlyName;

                    foreach (var childTag in tag.ChildTags)
                    {
                        childTag.Name = _dataSourceName + "XLS." + childTag.FriendlyName;
                    }
                }

                var dataProvider = (ExcelDataProviderBase)_dataSource.DataProvider;
                // The existing provider object is updated in place with the current file path.
                dataProvider.DocumentUrl = txtExcelFile.Text;
            }

            // Set on both branches, so a new source and an edited one both carry the panel's id.
            _dataSource.UniqueId = _uniqueId;
        }

        /// <summary>
        /// Converts tags into fields
        /// </summary>
        /// <param name="tags"></param>
        /// <returns></returns>
        private static List<string[]> ConvertTagsToFields(IEnumerable<Tag> tags)
        {
            // Produces the [name, type] pairs that AddFieldDialog edits; calculated tags are left
            // out here and are re-attached later by CreateTableTag.
            var fields = new List<string[]>();
            foreach (var tag in tags)
            {
                if (tag.Calculation == null)
                {
                    fields.Add(new[] { tag.FriendlyName, tag.Type });
                }
            }
            return fields;
        }

        /// <summary>
        /// Adds a item to the ListView.
        /// </summary>
        /// <param name="tableTag">The table tag.</param>
        private void AddExcelTableListItem(Tag tableTag)
        {
            // Sub-items follow the column order Table, Worksheet, Range; the Tag property keeps
            // the Tag object that Edit Range hands to its dialog.
            var item = new ListViewItem { Text = tableTag.FriendlyName };

            item.SubItems.Add(tableTag.ExcelTable.Worksheet);
            item.SubItems.Add(tableTag.ExcelTable.Range);
            item.Tag = tableTag;

            lstExcelTables.Items.Add(item);
        }

        /// <summary>
        /// Creates a table tag.
        /// </summary>
        /// <param name="addFieldDialog">The add field dialog.</param>
        /// <param name="originalTags">The original tags.</param>
        /// <returns>Tag.</returns>
        private Tag CreateTableTag(AddFieldDialog addFieldDialog, IEnumerable<Tag> originalTags)
        {
            // Builds a table tag of type DataTable from the dialog's name and columns; it gets no
            // ExcelTable, so the caller has to copy that from the old tag.
            var tableTag = new Tag()
            {
                Name = _dataSourceName + "XLS." + addFieldDialog.FieldName,
                FriendlyName = addFieldDialog.FieldName,
                Type = typeof(DataTable).FullName,
                IsInputTag = bool.FalseString,
                IsImageTag = bool.FalseString,
                IsTable = bool.TrueString,
                ChildTags = new List<Tag>(),
                DataSourceBase = _dataSource
            };

            // Each column entry is read as [name, type]; children get a full name with the source
            // prefix and point back to the new table tag.
            foreach (var column in addFieldDialog.FieldColumns)
            {
                var tag = new Tag()
                {
                    Name = _dataSourceName + "XLS." + column[0],
                    FriendlyName = column[0],
                    Type = column[1],
                    IsInputTag = bool.FalseString,
                    IsTable = bool.FalseString,
                    IsImageTag = bool.FalseString,
                    Parent = tableTag,
                };

                tableTag.ChildTags.Add(tag);
            }

            //add original calculated tags
            var calculatedTags = originalTags.Where(t => t.Calculation != null).ToList();

            foreach (var tag in calculatedTags)
            {
                tableTag.ChildTags.Add(tag);
            }


            return tableTag;
        }

        /// <summary>
        /// Downloads the Excel file and saves locally
        /// </summary>
        private void DownloadExcelFile()
        {
            try
            {
                // The path is reserved before any download so both branches write to the same
                // file.
                _tempExcelFilePath = CommonFunctions.GetTempFile(".xlsx");

                try
                {
                    // First attempt: a direct HTTP download using the current user's default
                    // credentials.
                    var webClient = new WebClient { Credentials = CredentialCache.DefaultCredentials };
                    var fileContent = webClient.DownloadData(txtExcelFile.Text);

                    File.WriteAllBytes(_tempExcelFilePath, fileContent);
                }
                catch (Exception)
                {
                    // Any failure of the direct download falls back to the SharePoint web service
                    // of the template's server.
                    SharePoint sharePoint = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);

                    //check for SSL transport
                    var url = txtExcelFile.Text;
                    // When the server URL begins with "https" and the file path only matches it
                    // once "http" is replaced by "https", the replaced path is used so it matches
                    // the server's scheme.
                    if (_templateMetadata.ServerUrl.ToLower().StartsWith("https") && url.Replace("http", "https").ToLower().StartsWith(_templateMetadata.ServerUrl.ToLower()))
                    {
                        url = url.Replace("http", "https");
                    }

                    // The service returns the file as a Base64 string, which is decoded before
                    // writing.
                    string fileContent = sharePoint.GetFile(_templateMetadata.SiteId, _templateMetadata.WebId, url, CultureInfo.CurrentCulture.LCID);
                    var decodedFileData = Convert.FromBase64String(fileContent);

                    File.WriteAllBytes(_tempExcelFilePath, decodedFileData);
                }
            }
            catch (Exception)
            {
                // Any failure, including a failed fallback, clears the temp path and is reported
                // as a single business exception naming the file path.
                _tempExcelFilePath = string.Empty;
                throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture), txtExcelFile.Text));
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The text box is read-only, so this dialog is the usual way a file path is entered;
        /// setting the text starts the download through TextChanged.
        /// </summary>
        private void btnLoadExcelFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (var selectFile = new SelectLibraryFile(_templateMetadata, "xlsx"))
                {
                    if (selectFile.ShowDialog() == DialogResult.OK)
                    {
                        txtExcelFile.Text = selectFile.FilePath;
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                // The cursor is reset on every path, including failures.
                Cursor = Cursors.Default;
            }
        }

        private void MapTagButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A mapping is refused until a workbook path is present.
                if (string.IsNullOrEmpty(txtExcelFile.Text.Trim()))
                {
                    throw new LormevikValidationException("Please select a valid Excel file first.");
                }

                using (var selectTag = new SelectTag(_templateMetadata))
                {
                    // Only sources whose category is "Input" or whose provider is a custom
                    // provider are offered as targets for the dynamic path.
                    var tags = _templateMetadata.Properties.DataSourcesDefinition.DataSources.Where(dataSource => dataSource.Category == "Input" || dataSource.DataProvider is CustomDataProviderBase).ToList();
                    // Only string-typed top-level tags can be chosen, since the mapped value
                    // stands for a path.
                    selectTag.FilterTagType = typeof(string).FullName;
                    selectTag.AllowChildTags = false;
                    selectTag.AllowChildrenTableChildSelection = false;
                    selectTag.LoadTags(tags);

                    if (selectTag.ShowDialog() == DialogResult.OK)
                    {
                        // Value is the display text shown in the box; Key is the full tag name
                        // that SetDynamicPathTag stores in Mapped.
                        DynamicPathTextBox.Text = selectTag.SelectedTag.Value;
                        DynamicPathTextBox.Tag = selectTag.SelectedTag.Key;

                        SetDynamicPathTag();
                        LoadTagsTreeView();
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAddRange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnAddRange_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty temp path means no successful download, either because no file was
                // chosen or because DownloadExcelFile failed.
                if (string.IsNullOrEmpty(_tempExcelFilePath))
                {
                    throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture), txtExcelFile.Text));
                }

                using (var addRangeDialog = new ExcelTableDialog(_tempExcelFilePath, _dataSource, _dataSourceName))
                {
                    if (addRangeDialog.ShowDialog() == DialogResult.OK)
                    {
                        var newTableTag = addRangeDialog.TableTag;

                        // The new table is added to the list and to the data source before the
                        // tree reloads, so both views show it.
                        AddExcelTableListItem(newTableTag);
                        _dataSource.Tags.Add(newTableTag);

                        LoadTagsTreeView();
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnEditRange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnEditRange_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_tempExcelFilePath))
                {
                    throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture), txtExcelFile.Text));
                }

                // MultiSelect is off, so at most one row is processed here.
                foreach (ListViewItem item in lstExcelTables.SelectedItems)
                {
                    var oldTag = (Tag)item.Tag;

                    // The dialog receives the row's current tag to edit; the row is refreshed in
                    // place only when OK is pressed.
                    using (var addRangeDialog = new ExcelTableDialog(_tempExcelFilePath, _dataSource, _dataSourceName, (Tag)item.Tag))
                    {
                        if (addRangeDialog.ShowDialog() == DialogResult.OK)
                        {
                            var newTag = addRangeDialog.TableTag;
                            item.Text = newTag.FriendlyName;
                            item.SubItems[1].Text = newTag.ExcelTable.Worksheet;
                            item.SubItems[2].Text = newTag.ExcelTable.Range;
                            item.Tag = newTag;
                            // The data source swaps the old tag object for the one the dialog
                            // returned.
                            _dataSource.UpdateTag(oldTag, newTag);

                            LoadTagsTreeView();
                        }
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRemoveRange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnRemoveRange_Click(object sender, EventArgs e)
        {
            try
            {
                // The tag is found by rebuilding its full name from the row's table text; the
                // button is enabled only while a row is selected, which keeps SelectedItems[0]
                // valid.
                var tag = _dataSource.FindTagByName(_dataSourceName + "XLS." + lstExcelTables.SelectedItems[0].Text);

                // If no tag matches that name, neither the data source nor the list changes.
                if (tag != null)
                {
                    _dataSource.DeleteTag(tag);
                    lstExcelTables.SelectedItems[0].Remove();
                    LoadTagsTreeView();
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnEditTable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnEditTable_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is enabled only for table nodes (see TagsTreeView_AfterSelect), and
                // the node text is taken as the table's friendly name.
                if (TagsTreeView.SelectedNode != null && TagsTreeView.SelectedNode.Tag != null)
                {
                    var currentTag = _dataSource.FindTagByName(_dataSourceName + "XLS." + TagsTreeView.SelectedNode.Text);

                    using (var addField = new AddFieldDialog(false, true))
                    {
                        addField.FullDataType = currentTag.Type;
                        addField.FieldName = currentTag.FriendlyName;
                        addField.FieldColumns = ConvertTagsToFields(currentTag.ChildTags);

                        // The duplicate-name check runs only after OK, because && stops at the
                        // first false value.
                        if (addField.ShowDialog() == DialogResult.OK
                            && IsFieldNameAvailable(currentTag.FriendlyName, addField.FieldName))
                        {
                            var newTag = CreateTableTag(addField, currentTag.ChildTags);
                            // CreateTableTag leaves ExcelTable unset, so the worksheet and range
                            // are carried over from the old tag here.
                            newTag.ExcelTable = currentTag.ExcelTable;
                            _dataSource.UpdateTag(currentTag, newTag);

                            // Both views reload because the table's name appears in the list as
                            // well as in the tree.
                            LoadTableListView();
                            LoadTagsTreeView();
                        }
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtExcelFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtExcelFile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Add Range needs a path; Edit Range and Remove Range follow the list selection
                // instead.
                btnAddRange.Enabled = !string.IsNullOrEmpty(txtExcelFile.Text);

                if (!string.IsNullOrEmpty(txtExcelFile.Text))
                {
                    // The download runs before CreateDataSource, so if the download throws, the
                    // data source is left unchanged and only the error is shown.
                    DownloadExcelFile();
                    CreateDataSource();
                }
                else
                {
                    // Clearing the path drops the data source, so the next GetDataSource builds a
                    // new one.
                    _dataSource = null;
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lstExcelTables control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lstExcelTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Edit Range and Remove Range are usable only while a row is selected.
                btnEditRange.Enabled = lstExcelTables.SelectedItems.Count > 0;
                btnRemoveRange.Enabled = lstExcelTables.SelectedItems.Count > 0;
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Tables the tree_ after select.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs" /> instance containing the event data.</param>
        private void TagsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Edit Table is enabled only for nodes showing the table image, which keeps
                // btnEditTable_Click to table tags.
                btnEditTable.Enabled = e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Table;
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkLearnMoreCustomSourceBuilder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void lnkLearnMoreCustomSourceBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A copy of the caption image is passed rather than the balloon tip's own instance.
            CommonFunctions.ShowLearnMoreBalloon(FindForm(), lnkLearnMoreCustomSourceBuilder, ResourceManager.GetGlobalResourceObject("Message_ExcelDataSource", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreExcelSourceDesigner", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the DynamicPathCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void DynamicPathCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The path box and Map Tag button follow the check box, so a mapping can only be
            // chosen while dynamic path is on.
            DynamicPathTextBox.Enabled = DynamicPathCheckBox.Checked;
            MapTagButton.Enabled = DynamicPathCheckBox.Checked;

            if (!DynamicPathCheckBox.Checked)
            {
                //remove dynamic path tag
                var tagToRemove = _dataSource == null ? null : _dataSource.Tags.FirstOrDefault(tag => tag.Name.EndsWith("XLS.DynamicPath"));
                if (tagToRemove != null)
                {
                    _dataSource.Tags.Remove(tagToRemove);
                }

                // The displayed mapping is cleared with the tag, so turning the option on again
                // starts with no mapping.
                DynamicPathTextBox.Text = string.Empty;
                DynamicPathTextBox.Tag = null;
            }
            else
            {
                // Checking the box creates or refreshes the tag right away, with whatever mapping
                // the box holds, which may be none.
                SetDynamicPathTag();
            }

            LoadTagsTreeView();
        }

        private void SetDynamicPathTag()
        {
            // Does nothing while no data source exists; the tag is created once a file has
            // produced one.
            if (_dataSource == null)
            {
                return;
            }

            // Finds the tag by its exact current name or creates a new one, and then sets every
            // field, so an existing tag is brought fully up to date.
            var dynamicPathTag = _dataSource.Tags.FirstOrDefault(tag => tag.Name == _dataSourceName + "XLS.DynamicPath");
            if (dynamicPathTag == null)
            {
                dynamicPathTag = new Tag();
                _dataSource.Tags.Add(dynamicPathTag);
            }

            dynamicPathTag.Name = _dataSourceName + "XLS.DynamicPath";
            dynamicPathTag.FriendlyName = "DynamicPath";
            dynamicPathTag.Type = typeof(string).ToString();
            // The dynamic path tag is the only tag this panel marks as an input tag.
            dynamicPathTag.IsInputTag = bool.TrueString;
            dynamicPathTag.IsImageTag = bool.FalseString;
            dynamicPathTag.IsTable = bool.FalseString;
            dynamicPathTag.DataSourceBase = _dataSource;
            // Mapped becomes null when no tag has been picked, which the panel reads back as "no
            // mapping".
            dynamicPathTag.Mapped = DynamicPathTextBox.Tag != null ? DynamicPathTextBox.Tag.ToString() : null;
        }

        /// <summary>
        /// Handles the KeyUp event of the DynamicPathTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
        private void DynamicPathTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The box is read-only, so Backspace or Delete clears the entire mapping at once; the
            // tag remains in the source with Mapped set to null.
            var textBox = (TextBox)sender;
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                textBox.Text = string.Empty;
                textBox.Tag = null;
                SetDynamicPathTag();
            }
        }

        /// <summary>
        /// Handles the MouseHover event of the txtExcelFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void txtExcelFile_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is rebuilt on each hover so it shows the current path.
            SetToolTip();
        }

        #endregion

        /// <summary>
        /// Call the base dispose
        /// </summary>
        /// <param name="disposing">True if unmanaged resources should be released; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases components only on explicit disposal, then lets the base class dispose the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: txtExcelFile and DynamicPathTextBox are read-only, the range, table and
        /// map buttons start disabled, and the table list allows a single selection, which the
        /// handlers above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            txtExcelFile = new TextBox();
            btnLoadExcelFile = new ButtonX();
            labelX5 = new LabelX();
            labelX2 = new LabelX();
            lnkLearnMoreCustomSourceBuilder = new LinkLabel();
            btnEditRange = new ButtonX();
            btnRemoveRange = new ButtonX();
            btnAddRange = new ButtonX();
            btnEditTable = new ButtonX();
            lstExcelTables = new ListView();
            columnHeaderTable = new ColumnHeader();
            columnHeaderWorksheet = new ColumnHeader();
            columnHeaderRange = new ColumnHeader();
            balloonTipLearnMore = new BalloonTip();
            TagsTreeView = new TagTreeView();
            MapTagButton = new ButtonX();
            DynamicPathCheckBox = new CheckBox();
            labelX1 = new LabelX();
            DynamicPathTextBox = new TextBox();
            SuspendLayout();
            // 
            // txtExcelFile
            // 
            txtExcelFile.Location = new Point(95, 13);
            txtExcelFile.Name = "txtExcelFile";
            txtExcelFile.ReadOnly = true;
            txtExcelFile.Size = new Size(316, 20);
            txtExcelFile.TabIndex = 50;
            txtExcelFile.TextChanged += txtExcelFile_TextChanged;
            txtExcelFile.MouseHover += txtExcelFile_MouseHover;
            // 
            // btnLoadExcelFile
            // 
            btnLoadExcelFile.AccessibleRole = AccessibleRole.PushButton;
            btnLoadExcelFile.Location = new Point(421, 13);
            btnLoadExcelFile.Name = "btnLoadExcelFile";
            btnLoadExcelFile.Size = new Size(82, 20);
            btnLoadExcelFile.Style = (eDotNetBarStyle)3;
            btnLoadExcelFile.TabIndex = 52;
            btnLoadExcelFile.Text = "Browse";
            btnLoadExcelFile.Click += btnLoadExcelFile_Click;
            // 
            // labelX5
            // 
            labelX5.BackgroundStyle.Class = "";
            labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            labelX5.Font = new Font("Calibri", 9.75f);
            labelX5.Location = new Point(36, 236);
            labelX5.Name = "labelX5";
            labelX5.Size = new Size(90, 13);
            labelX5.Style = (eDotNetBarStyle)0;
            labelX5.TabIndex = 48;
            labelX5.Text = "Generated tags";
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.Class = "";
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            labelX2.Font = new Font("Calibri", 9.75f);
            labelX2.Location = new Point(14, 15);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(54, 13);
            labelX2.Style = (eDotNetBarStyle)0;
            labelX2.TabIndex = 85;
            labelX2.Text = "File path :";
            // 
            // lnkLearnMoreCustomSourceBuilder
            // 
            lnkLearnMoreCustomSourceBuilder.Image = Properties.Resources.Learn_More_32;
            lnkLearnMoreCustomSourceBuilder.ImageAlign = ContentAlignment.TopLeft;
            lnkLearnMoreCustomSourceBuilder.ImeMode = ImeMode.NoControl;
            lnkLearnMoreCustomSourceBuilder.LinkColor = Color.FromArgb(192, 64, 0);
            lnkLearnMoreCustomSourceBuilder.Location = new Point(326, 396);
            lnkLearnMoreCustomSourceBuilder.Name = "lnkLearnMoreCustomSourceBuilder";
            lnkLearnMoreCustomSourceBuilder.Size = new Size(166, 30);
            lnkLearnMoreCustomSourceBuilder.TabIndex = 50;
            lnkLearnMoreCustomSourceBuilder.TabStop = true;
            lnkLearnMoreCustomSourceBuilder.Text = "Click here to learn more";
            lnkLearnMoreCustomSourceBuilder.TextAlign = ContentAlignment.MiddleRight;
            lnkLearnMoreCustomSourceBuilder.LinkClicked += lnkLearnMoreCustomSourceBuilder_LinkClicked;
            // 
            // btnEditRange
            // 
            btnEditRange.AccessibleRole = AccessibleRole.PushButton;
            btnEditRange.Enabled = false;
            btnEditRange.Location = new Point(421, 99);
            btnEditRange.Name = "btnEditRange";
            btnEditRange.Size = new Size(82, 20);
            btnEditRange.Style = (eDotNetBarStyle)3;
            btnEditRange.TabIndex = 89;
            btnEditRange.Text = "Edit Range";
            btnEditRange.Click += btnEditRange_Click;
            // 
            // btnRemoveRange
            // 
            btnRemoveRange.AccessibleRole = AccessibleRole.PushButton;
            btnRemoveRange.Enabled = false;
            btnRemoveRange.Location = new Point(421, 125);
            btnRemoveRange.Name = "btnRemoveRange";
            btnRemoveRange.Size = new Size(82, 20);
            btnRemoveRange.Style = (eDotNetBarStyle)3;
            btnRemoveRange.TabIndex = 88;
            btnRemoveRange.Text = "Remove Range";
            btnRemoveRange.Click += btnRemoveRange_Click;
            // 
            // btnAddRange
            // 
            btnAddRange.AccessibleRole = AccessibleRole.PushButton;
            btnAddRange.Enabled = false;
            btnAddRange.Location = new Point(421, 73);
            btnAddRange.Name = "btnAddRange";
            btnAddRange.Size = new Size(82, 20);
            btnAddRange.Style = (eDotNetBarStyle)3;
            btnAddRange.TabIndex = 86;
            btnAddRange.Text = "Add Range";
            btnAddRange.Click += btnAddRange_Click;
            // 
            // btnEditTable
            // 
            btnEditTable.AccessibleRole = AccessibleRole.PushButton;
            btnEditTable.Enabled = false;
            btnEditTable.Location = new Point(421, 236);
            btnEditTable.Name = "btnEditTable";
            btnEditTable.Size = new Size(82, 20);
            btnEditTable.Style = (eDotNetBarStyle)3;
            btnEditTable.TabIndex = 90;
            btnEditTable.Text = "Edit Table";
            btnEditTable.Click += btnEditTable_Click;
            // 
            // lstExcelTables
            // 
            lstExcelTables.Columns.AddRange(new[] { columnHeaderTable, columnHeaderWorksheet, columnHeaderRange });
            lstExcelTables.FullRowSelect = true;
            lstExcelTables.Location = new Point(36, 73);
            lstExcelTables.MultiSelect = false;
            lstExcelTables.Name = "lstExcelTables";
            lstExcelTables.Size = new Size(375, 140);
            lstExcelTables.TabIndex = 91;
            lstExcelTables.UseCompatibleStateImageBehavior = false;
            lstExcelTables.View = View.Details;
            lstExcelTables.SelectedIndexChanged += lstExcelTables_SelectedIndexChanged;
            // 
            // columnHeaderTable
            // 
            columnHeaderTable.Text = "Table";
            columnHeaderTable.Width = 125;
            // 
            // columnHeaderWorksheet
            // 
            columnHeaderWorksheet.Text = "Worksheet";
            columnHeaderWorksheet.Width = 125;
            // 
            // columnHeaderRange
            // 
            columnHeaderRange.Text = "Range";
            columnHeaderRange.Width = 125;
            // 
            // balloonTipLearnMore
            // 
            balloonTipLearnMore.CaptionImage = Properties.Resources.Help2;
            balloonTipLearnMore.Enabled = false;
            // 
            // TagsTreeView
            // 
            TagsTreeView.FilterTag = "";
            TagsTreeView.FilterTagType = "";
            TagsTreeView.Location = new Point(129, 236);
            TagsTreeView.Name = "TagsTreeView";
            TagsTreeView.SelectedNode = null;
            TagsTreeView.ShowChildTableTags = false;
            TagsTreeView.Size = new Size(282, 148);
            TagsTreeView.TabIndex = 49;
            TagsTreeView.TablesOnly = false;
            TagsTreeView.TemplateMetadata = null;
            // 
            // MapTagButton
            // 
            MapTagButton.AccessibleRole = AccessibleRole.PushButton;
            MapTagButton.Enabled = false;
            MapTagButton.Location = new Point(421, 44);
            MapTagButton.Name = "MapTagButton";
            MapTagButton.Size = new Size(82, 20);
            MapTagButton.Style = (eDotNetBarStyle)3;
            MapTagButton.TabIndex = 99;
            MapTagButton.Text = "Map Tag";
            MapTagButton.Click += MapTagButton_Click;
            // 
            // DynamicPathCheckBox
            // 
            DynamicPathCheckBox.AutoSize = true;
            DynamicPathCheckBox.ImeMode = ImeMode.NoControl;
            DynamicPathCheckBox.Location = new Point(95, 47);
            DynamicPathCheckBox.Name = "DynamicPathCheckBox";
            DynamicPathCheckBox.Size = new Size(15, 14);
            DynamicPathCheckBox.TabIndex = 98;
            DynamicPathCheckBox.UseVisualStyleBackColor = true;
            DynamicPathCheckBox.CheckedChanged += DynamicPathCheckBox_CheckedChanged;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Font = new Font("Calibri", 9.75f);
            labelX1.Location = new Point(116, 45);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(80, 17);
            labelX1.Style = (eDotNetBarStyle)0;
            labelX1.TabIndex = 97;
            labelX1.Text = "Dynamic path:";
            // 
            // DynamicPathTextBox
            // 
            DynamicPathTextBox.Enabled = false;
            DynamicPathTextBox.Location = new Point(202, 44);
            DynamicPathTextBox.Name = "DynamicPathTextBox";
            DynamicPathTextBox.ReadOnly = true;
            DynamicPathTextBox.Size = new Size(209, 20);
            DynamicPathTextBox.TabIndex = 96;
            DynamicPathTextBox.KeyUp += DynamicPathTextBox_KeyUp;
            // 
            // ExcelDataSourceBuilder
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(MapTagButton);
            Controls.Add(DynamicPathCheckBox);
            Controls.Add(labelX1);
            Controls.Add(DynamicPathTextBox);
            Controls.Add(lstExcelTables);
            Controls.Add(btnEditTable);
            Controls.Add(btnEditRange);
            Controls.Add(btnRemoveRange);
            Controls.Add(btnAddRange);
            Controls.Add(labelX2);
            Controls.Add(lnkLearnMoreCustomSourceBuilder);
            Controls.Add(labelX5);
            Controls.Add(TagsTreeView);
            Controls.Add(btnLoadExcelFile);
            Controls.Add(txtExcelFile);
            Name = "ExcelDataSourceBuilder";
            Size = new Size(515, 419);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
