/*
 * Builds a document-generation data source from a SmartObject service URL. Each query-string key
 * of the URL becomes an input row: a label, plus either a text box (under SharePoint API startup)
 * or a drop-down that offers a typed value or one of the supplied list fields. Generate collects
 * test values through a list-item dialog and executes the SmartObject through the data sources web
 * service. It then turns the returned properties into output tags, adds one input tag per row,
 * attaches a K2 provider holding the URL and credentials, shows the tags, and runs a test that
 * executes the SmartObject again. When an existing source is edited, the rows are rebuilt from its
 * URL and each saved choice is reselected. One of the InitializePanel overloads must run first,
 * because it sets the metadata, list fields and service proxy that every later step reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Properties;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.WSDataSources;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SystemFramework.Exceptions;
using System.Web.Services.Protocols;
using DataSourceBuilder = Lormevik.DocGen.Office.Dialogs.DataSourceBuilder;

namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    /// <summary>
    /// Hosted as a wizard page; when generating or testing it casts its form to the
    /// DataSourceBuilder dialog and reads the source name typed there.
    /// </summary>
    public class K2DataBuilder : UserControl, IDataSourceBuilder
    {
        #region Class level declarations
        /// <summary>
        /// Contains wizard configuration details: e.g. Start application type and url
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Holds the data source that is currently being built.
        /// </summary>
        private DataSourceBase _dataSource;
        /// <summary>
        /// Holds a reference to the data sources Web Service.
        /// </summary>
        private DataSources _dataSourcesService;
        /// <summary>
        /// Prefix of every tag name and drop-down name, used as name + "K2S." + field. It is
        /// refreshed from the host dialog's name box whenever a source is generated or tested.
        /// </summary>
        private string _dataSourceName = string.Empty;
        /// <summary>
        /// Pairs of [name, display name] passed in by the caller. Each pair becomes a drop-down row
        /// after the sentinel row. When collecting test inputs, the name is the key looked up in
        /// the list-item dialog's InputFields.
        /// </summary>
        private System.Collections.Generic.List<string[]> _spListFields = new System.Collections.Generic.List<string[]>();
        /// <summary>
        /// A fresh Guid for a new source, or the edited source's own id. CreateDataSource copies it
        /// onto every source it builds.
        /// </summary>
        private Guid _uniqueId;
        /// <summary>
        /// Set once Test has run the results. GenerateButton_Click clears it, so each generated
        /// source is tested once.
        /// </summary>
        private bool _isTested;
        /// <summary>
        /// Test inputs as rows of [field name, converted value, Type]. It is written by
        /// GetTestInputValues and by the parameterless ShowTestResult, and Test reuses it so the
        /// test runs with the values chosen during generation.
        /// </summary>
        private object[][] _inputValues;
        /// <summary>
        /// Exposed as CurrentDataSourceName; this control writes it only when an existing source is
        /// loaded for editing.
        /// </summary>
        private string _currentDatasourceName = string.Empty;
        /// <summary>
        /// Starts as a default instance and is replaced by the provider's credentials when editing.
        /// LoadCredentials edits it, every SmartObject call sends it serialised to bytes, and
        /// BuildMetaData stores it on the provider.
        /// </summary>
        private LormevikCredentials _credentials = new LormevikCredentials();

        /// <summary>
        /// ReadTableTag reads this property as its name prefix, so it always matches the
        /// _dataSourceName prefix used for the other tags.
        /// </summary>
        public string DataSourceName
        {
            get => _dataSourceName;
            set => _dataSourceName = value;
        }

        /// <summary>
        /// Stays empty for a new source; after an edit load it keeps the name the source had then,
        /// even if the dialog's name later changes.
        /// </summary>
        public string CurrentDataSourceName
        {
            get => _currentDatasourceName;
            set => _currentDatasourceName = value;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="K2DataBuilder"/> class.
        /// </summary>
        public K2DataBuilder()
        {
            // Input rows stack downward, so only vertical scrolling is kept on the input table.
            InitializeComponent();
            InputFieldTable.HorizontalScroll.Enabled = false;
            InputFieldTable.HorizontalScroll.Visible = false;
        }
        #endregion

        #region IDataSourceBuilder Members
        /// <summary>
        /// Prepares the panel for a new source: a new identity, the service proxy for the
        /// template's server, an emptied input area and a placeholder tree. Failures, including an
        /// unreachable server, are shown in an error dialog and not thrown, so the panel keeps
        /// whatever state was set before the failure.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, System.Collections.Generic.List<string[]> spListFields)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _templateMetadata = templateMetadata;
                _spListFields = spListFields;
                // Each call gets its own Guid, which every source generated afterwards carries as
                // UniqueId.
                _uniqueId = Guid.NewGuid();                 
                _dataSourcesService = ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
                // The returned proxy is discarded; any exception this call raises skips LoadValues
                // and the tree setup below.
                ServiceManager.GetEngineService(_templateMetadata.ServerUrl); // just to ping the service
                
                // The URL box is normally still empty here, so LoadValues only resets the tag
                // tree.
                LoadValues();

                TagsTreeView.TemplateMetadata = templateMetadata;
                ResetTagsView();
            }
            catch (SoapException webEx)
            {
                // Each failure kind is shown with its own resource caption, and any other
                // exception is reported as a system error. The same handler ladder recurs in most
                // methods of this control.
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                // Runs on every path, so the wait cursor never stays after an error.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prepares the panel to edit an existing source. It restores the URL, credentials,
        /// identity and name, rebuilds the input rows from the URL, reselects each saved mapping or
        /// typed value, and finally reloads the tag tree from the source's existing tags.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, System.Collections.Generic.List<string[]> spListFields, DataSourceBase dataSource)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _spListFields = spListFields;
                _templateMetadata = templateMetadata;                
                _dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);
                // The name must be set before LoadValues runs, because drop-downs are named name +
                // "K2S." + key. That is exactly the name CreateDataSource gave the saved input
                // tags, and the loops below match rows by it.
                _dataSourceName = dataSource.Name;
                _currentDatasourceName = _dataSourceName;
                _dataSource = dataSource;
                // Keeping the existing id means a source regenerated from this panel carries the
                // same UniqueId as the one being edited.
                _uniqueId = dataSource.UniqueId;

                // The URL and credentials are restored only when the provider is a
                // K2DataProviderBase. Otherwise the URL box keeps its text and the default
                // credentials remain.
                var webserviceDs = dataSource.DataProvider as K2DataProviderBase;
                if (webserviceDs != null)
                {
                    SmartObjectTextBox.Text = webserviceDs.ServiceEndpoint;                    
                    _credentials = webserviceDs.Credentials;
                }
                // Builds the input rows from the restored URL, with every drop-down on its
                // sentinel row.
                LoadValues();

                // Only tags that carry a Mapped or UserValue string change the rows;
                // CreateDataSource writes one of the two on every input tag it builds.
                foreach (Tag tag in dataSource.Tags)
                {
                    // set combo box as per mapping if exist
                    if (!string.IsNullOrEmpty(tag.Mapped))
                    {
                        // A mapped input stores a list field name, which is the Name column
                        // (Row[0]) of the drop-down's table. For example, Mapped "Title" selects
                        // the row whose name is "Title".
                        foreach (Control field in InputFieldTable.Controls)
                        {
                            if (field is ComboBox && field.Name == tag.Name)
                            {
                                ComboBox combo = field as ComboBox;

                                for (int j = 0; j < combo.Items.Count; j++)
                                {
                                    DataRowView itemRow = combo.Items[j] as DataRowView;
                                    if (itemRow != null && itemRow.Row[0].ToString() == tag.Mapped)
                                    {
                                        // This selection fires Field_SelectedIndexChanged, which
                                        // opens no dialog for a list field row. The tree it clears
                                        // is reloaded at the end of this method.
                                        combo.SelectedIndex = j;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A typed value is restored by rebuilding the drop-down with a "~UserValue~"
                    // row that displays the value, and then selecting that row.
                    if (!string.IsNullOrEmpty(tag.UserValue))
                    {
                        // set combobox as per user value provided in Edit Input
                        foreach (Control field in InputFieldTable.Controls)
                        {
                            if (field is ComboBox)
                            {
                                if (field.Name == tag.Name)
                                {
                                    ((ComboBox)field).SelectedIndexChanged -= Field_SelectedIndexChanged;
                                    // The handler has just been detached. Rebinding moves the
                                    // selection onto the "<Enter a value>" row, and with the
                                    // handler attached that would open the value dialog.
                                    PopulateInputFieldWithUserValue(field as ComboBox, tag.UserValue);
                                    ComboBox combo = field as ComboBox;

                                    for (int j = 0; j < combo.Items.Count; j++)
                                    {
                                        DataRowView itemRow = combo.Items[j] as DataRowView;
                                        // Items are DataRowView rows of the bound table; the
                                        // marker row is found by its Name column, not by the text
                                        // shown.
                                        if (itemRow != null && itemRow.Row[0].ToString() == "~UserValue~")
                                        {
                                            combo.SelectedIndex = j;
                                            break;
                                        }
                                    }
                                    // Reattached only after the marker row is selected, so later
                                    // changes by the user reach the handler again.
                                    combo.SelectedIndexChanged += Field_SelectedIndexChanged;
                                }
                            }
                            else if (field is TextBox && (field.Name == tag.Name || field.Name == tag.FriendlyName))
                            {
                                // Text boxes are named by the bare key, which equals the input
                                // tag's FriendlyName, so the FriendlyName test is the one that
                                // matches them.
                                var textbox = field as TextBox;
                                textbox.Text = tag.UserValue;
                            }
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Runs after the try block, so the tree is reloaded from the source even when
            // restoring rows failed. An empty result falls back to the placeholder node.
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.ShowChildTableTags = true;
            TagsTreeView.TemplateMetadata = _templateMetadata;
            TagsTreeView.LoadDataSourceTags(_dataSource);
            TagsTreeView.ExpandAll();
            if (TagsTreeView.NodesCollection.Count == 0)
                ResetTagsView();

        }

        /// <summary>
        /// Runs the built SmartObject once more and shows its results. Later calls return at once
        /// until GenerateButton_Click clears _isTested. Errors are not shown here: the tree is
        /// cleared and the exception rethrown to the caller.
        /// </summary>
        public void Test()
        {
            if (_isTested) return;

            // The proxy timeout set first is in milliseconds, so 1800000 gives 30 minutes.
            try
            {
                // The following lines were put because we get a timeout exception when the service
                // is long requests that take > 2 minute to process
                _dataSourcesService.Timeout = 1800000;
                
                // The name is refreshed from the host dialog only when a source already exists; a
                // blank name stops the test with a validation error.
                if (_dataSource != null)
                {
                    // The cast requires the panel to sit inside a DataSourceBuilder form.
                    DataSourceBuilder wizardDialog = (DataSourceBuilder)Parent.FindForm();
                    if (wizardDialog != null)  // Container is a dialog box
                    {
                        if (wizardDialog.DatasourceName.Trim() == string.Empty)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", System.Globalization.CultureInfo.CurrentCulture));
                        }

                        // ShowTestResult builds its result names from this refreshed prefix.
                        _dataSourceName = wizardDialog.DatasourceName;
                    }
                }

                // With no stored inputs, the inputs are collected again through the list-item
                // dialog; otherwise the values gathered during generation are reused. A URL
                // without query keys leaves a zero-length array, and the parameterless overload
                // then finds no input controls and runs nothing.
                if (_inputValues == null || _inputValues.Length == 0)
                {
                    ShowTestResult();
                }
                else
                {
                    ShowTestResult(_inputValues);
                }
                // Set only when no exception was thrown, which includes a list-item dialog that
                // was cancelled inside the parameterless ShowTestResult.
                _isTested = true;
            }
            catch (Exception)
            {
                // Clearing the tree before rethrowing means no tags stay on screen for a source
                // whose test failed; GenerateButton_Click shows the error.
                TagsTreeView.NodesCollection.Clear();
                throw;
            }
        }

        /// <summary>
        /// Null until Generate succeeds or SetDataSource is called; a failed Generate sets it back
        /// to null.
        /// </summary>
        public DataSourceBase GetDataSource()
        {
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
        #endregion        

        /// <summary>
        /// Rebuilds the input rows from the query-string keys of the URL box; the values in the URL
        /// are ignored. For ".../Get?OrderId=5&amp;Region=N" the result is two rows, OrderId and
        /// Region. An empty box changes nothing but the tree. An unparsable URL is reported, and
        /// the previous rows stay because the failure comes before they are cleared.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                // The tags on screen belong to the previous inputs, so the tree returns to its
                // placeholder before anything else changes.
                ResetTagsView();

                if (!(SmartObjectTextBox.Text.Trim() == string.Empty))
                {
                    System.Collections.Generic.List<SmartProperty> smartObjectTags = new System.Collections.Generic.List<SmartProperty>();

                    // The text must be an absolute URI; relative or malformed text throws
                    // UriFormatException, which the generic handler below reports.
                    Uri smartObjectUri = new Uri(SmartObjectTextBox.Text);
                    // Duplicate keys such as "?a=1&a=2" collapse into one NameValueCollection key,
                    // so they give a single row.
                    System.Collections.Specialized.NameValueCollection qscoll = System.Web.HttpUtility.ParseQueryString(smartObjectUri.Query);

                    foreach (string key in qscoll.AllKeys)
                    {
                        // Each key is paired with the object type name. The property's Value is
                        // stored in the row controls' Tag, and later Tools.GetXMLDataType turns it
                        // into the input type.
                        smartObjectTags.Add(new SmartProperty(key, typeof(object).FullName));
                    }

                    // The table drops back to one row. Each input then fills row RowCount - 1 and
                    // increments RowCount, so N inputs leave RowCount at N + 1. The value
                    // collectors rely on this to size their arrays at N.
                    InputFieldTable.AutoScroll = false;
                    InputFieldTable.VerticalScroll.Visible = false;
                    InputFieldTable.Controls.Clear();
                    InputFieldTable.RowCount = 1;
                    InputFieldTable.VerticalScroll.Visible = true;
                    InputFieldTable.AutoScroll = true;

                    // With no keys, the fields-available panel replaces the input table.
                    if (smartObjectTags.Count > 0)
                    {
                        FieldsAvailablePanel.Visible = false;
                        InputFieldTable.Visible = true;
                    }
                    else
                    {
                        FieldsAvailablePanel.Visible = true;
                        InputFieldTable.Visible = false;
                    }

                    // Each row keeps its label in column 0 and its value control in column 1. The
                    // value collectors and CreateDataSource find each pair again by looking in the
                    // other column of the same row.
                    foreach (var p in smartObjectTags)
                    {
                        LabelX lblTag = new LabelX
                        {
                            Text = p.Name,
                            Tag = p.Value,
                            Size = new Size(100, 25),
                            AutoSize = false
                        };
                        // The label is fixed at 100 pixels and does not autosize, so the tooltip
                        // carries the full key when a long name is cut off.
                        ToolTip toolTip = new ToolTip {ShowAlways = true};
                        toolTip.SetToolTip(lblTag, lblTag.Text);
                        lblTag.PaddingTop = 5;
                        lblTag.Anchor = AnchorStyles.Left;
                        lblTag.Style = eDotNetBarStyle.OfficeXP;
                        lblTag.TextLineAlignment = StringAlignment.Center;
                        lblTag.TextAlignment = StringAlignment.Near;
                        InputFieldTable.SetColumn(lblTag, 0);
                        InputFieldTable.SetRow(lblTag, InputFieldTable.RowCount - 1);
                        InputFieldTable.Controls.Add(lblTag);

                        // Under SharePoint API startup each input is a plain text box named by the
                        // bare key; every other startup type gets a drop-down.
                        if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                        {
                            TextBox fieldComboBox = new TextBox {Name = p.Name, Text = string.Empty};
                            if (smartObjectTags.Count > 3)
                                fieldComboBox.Size = new Size(310, 25);
                            else
                                fieldComboBox.Size = new Size(328, 25);
                            fieldComboBox.Tag = p.Value;

                            // Populate the combobox with the inputs selected on the Query List step
                            DataTable inputsDataTable = new DataTable();
                            inputsDataTable.Columns.Add("Name");
                            inputsDataTable.Columns.Add("DisplayName");
                           
                            inputsDataTable.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue",System.Globalization.CultureInfo.CurrentCulture));

                            foreach (var item in _spListFields)
                            {
                                inputsDataTable.Rows.Add(item[0], item[1]);
                            }

                            InputFieldTable.SetColumn(fieldComboBox, 1);
                            InputFieldTable.SetRow(fieldComboBox, InputFieldTable.RowCount - 1);
                            InputFieldTable.Controls.Add(fieldComboBox);
                            // The row count grows only after the controls are placed, so the next
                            // input lands on the following row.
                            InputFieldTable.RowCount++;
                        }
                        else
                        {
                            // The drop-down is named name + "K2S." + key, the same string
                            // CreateDataSource uses for the input tag, which lets the edit
                            // overload find it. The DropDownList style blocks free typing, so
                            // typed values go through the value dialog instead.
                            ComboBox fieldComboBox = new ComboBox
                            {
                                Name = _dataSourceName + "K2S." + p.Name,
                                DropDownStyle = ComboBoxStyle.DropDownList,
                                Text = string.Empty
                            };
                            if (smartObjectTags.Count > 3)
                                fieldComboBox.Size = new Size(310, 25);
                            else
                                fieldComboBox.Size = new Size(328, 25);
                            fieldComboBox.Tag = p.Value;

                            // Populate the combobox with the inputs selected on the Query List step
                            DataTable inputFieldsDataTable = new DataTable();
                            inputFieldsDataTable.Columns.Add("Name");
                            inputFieldsDataTable.Columns.Add("DisplayName");
                           
                            // The first row is always the "<Enter a value>" sentinel. Choosing it
                            // opens the value dialog, and leaving it selected fails validation
                            // when generating.
                            inputFieldsDataTable.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue",System.Globalization.CultureInfo.CurrentCulture));

                            foreach (var item in _spListFields)
                            {
                                inputFieldsDataTable.Rows.Add(item[0], item[1]);
                            }

                            InputFieldTable.SetColumn(fieldComboBox, 1);
                            InputFieldTable.SetRow(fieldComboBox, InputFieldTable.RowCount - 1);
                            InputFieldTable.Controls.Add(fieldComboBox);
                            // The Name column holds the list field name or a marker and is what
                            // SelectedValue returns; DisplayName is only what the user sees.
                            fieldComboBox.DisplayMember = "DisplayName";
                            fieldComboBox.ValueMember = "Name";
                            fieldComboBox.DataSource = inputFieldsDataTable;
                            // Index 0 is selected while the handler is not yet attached, so
                            // building the row opens no dialog.
                            if (_spListFields.Count > 0)
                                fieldComboBox.SelectedIndex = 0;

                            // genric event that confirms the selected field value
                            fieldComboBox.SelectedIndexChanged += new EventHandler(Field_SelectedIndexChanged);

                            InputFieldTable.RowCount++;
                        }
                    }
                    // Generate becomes available only after a non-empty URL has been parsed.
                    GenerateButton.Enabled = true;
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Attaches a K2 provider to the given source, built from the current URL text and the
        /// credentials object. CreateDataSource calls it last, after all tags exist.
        /// </summary>
        private void BuildMetaData(DataSourceBase smartObjectDs)
        {
            try
            {
                K2DataProviderBase k2DataProvider = new K2DataProviderBase
                {
                    Type = SharePointSourceType.K2,
                    ServiceEndpoint = SmartObjectTextBox.Text,
                    Credentials = _credentials
                };

                smartObjectDs.DataProvider = k2DataProvider;
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Reset the tags view.
        /// </summary>
        private void ResetTagsView()
        {
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable",System.Globalization.CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Adds a table tag with one child tag per column described by the table metadata.
        /// </summary>
        /// <param name="smartObjectDs">The data source receiving the tag.</param>
        /// <param name="tagPrefix">The tag name prefix.</param>
        /// <param name="tableName">The table name.</param>
        /// <param name="tableMetaData">The table metadata as XML.</param>
        private void ReadTableTag(DataSourceBase smartObjectDs, string tagPrefix, string tableName, string tableMetaData)
        {
            // Parses the table description XML into a DataSet and uses only the columns of its
            // first table. XML that yields no table makes Tables[0] throw, and CreateDataSource
            // reports it.
            DataSet ods = new DataSet();
            var reader = new StringReader(tableMetaData);
            ods.ReadXml(reader);

            // Name keeps the raw table name. FriendlyName turns "%20" into spaces and drops
            // underscores, so "Order%20Lines_2" becomes "Order Lines2".
            Tag tableTag = new Tag
            {
                ChildTags = new System.Collections.Generic.List<Tag>(),
                Name = DataSourceName + tagPrefix + tableName,
                FriendlyName = tableName.Replace("%20", " ").Replace("_",""),
                Type = typeof(DataTable).ToString(),
                IsTable = true.ToString(),
                DataSourceBase = smartObjectDs,
                IsInputTag = false.ToString(),
                IsImageTag = false.ToString()
            };
            smartObjectDs.Tags.Add(tableTag);

            foreach (DataColumn col in ods.Tables[0].Columns)
            {
                // Child names hold only the column name after the prefix, with no table part. For
                // the source "Sales", the column Qty becomes "SalesK2S.Qty".
                Tag childTag = new Tag
                {
                    Name = DataSourceName + tagPrefix + col.ColumnName,
                    FriendlyName = col.ColumnName,
                    Type = col.DataType.FullName,
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString()
                };
                // A column of type System.Byte[] is flagged as an image tag.
                childTag.IsImageTag = col.DataType.FullName == typeof(Byte[]).ToString() ? true.ToString() : false.ToString();

                tableTag.ChildTags.Add(childTag);
            }
        }

        /// <summary>
        /// Gets the value of input fields specified in the web smart object URL.
        /// Creates an object array of objects containing the field names, their values and their types.
        /// </summary>
        /// <returns>
        /// Returns object array of objects *testInputValues* containing the field names, their values and their types.
        /// </returns>
        private object[][] GetTestInputValues()
        {
            // One slot per input row, since RowCount is one more than the number of inputs; two
            // URL keys give a two-element array. The array is also kept in _inputValues for Test.
            _inputValues = new object[InputFieldTable.RowCount - 1][];
            int index = 0;

            // When the table holds no controls, the empty array is returned without showing the
            // list-item dialog.
            if (InputFieldTable.Controls.Count > 0)
            {
                //access list item
                using (SelectListItem dlgListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                {
                    // The list-item dialog supplies the list field values for this run. Cancelling
                    // it sets the result to null, and CreateDataSource then stops without building
                    // a source.
                    if (dlgListItem.ShowDialog() == DialogResult.OK)
                    {
                        // Controls come in the order they were added, a label and then its value
                        // control per row, so index follows row order; labels match neither type
                        // test.
                        foreach (Control field in InputFieldTable.Controls)
                        {
                            // In SharePoint API mode only text boxes are read and drop-downs are
                            // ignored; in every other mode only drop-downs are read.
                            if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                            {
                                if (field is TextBox)
                                {
                                    TextBox fieldComboBox = field as TextBox;
                                    // The field name is the text of the label in column 0 of the
                                    // same row.
                                    TableLayoutPanelCellPosition reportPosition = InputFieldTable.GetPositionFromControl(field);
                                    Control labelReportControlPreceding = InputFieldTable.GetControlFromPosition(0,
                                        reportPosition.Row);
                                    string fieldName = labelReportControlPreceding.Text;

                                    // A blank text box stops collection with a validation error
                                    // that names the field.
                                    if (fieldComboBox.Text.Trim() == string.Empty)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",System.Globalization.CultureInfo.CurrentCulture) + labelReportControlPreceding.Text);
                                    }

                                    object fieldValue = null;

                                    if (fieldComboBox.Text.Trim() != string.Empty)
                                        fieldValue = fieldComboBox.Text;
                                    else
                                    {
                                        foreach (string[] statementField in _spListFields)
                                        {
                                            if (statementField[0] == fieldComboBox.Text.Trim())
                                            {
                                                string[] fieldItem = statementField;
                                                if (dlgListItem.InputFields == null) break;
                                                // Get field value
                                                fieldValue = dlgListItem.InputFields[fieldItem[0]];
                                                break;
                                            }
                                        }
                                    }

                                    // The input type comes from the row's Tag through
                                    // Tools.GetXMLDataType. When Type.GetType cannot resolve that
                                    // name, slots 1 and 2 stay null and only the field name is
                                    // sent.
                                    Type inputType = Type.GetType(Tools.GetXMLDataType(fieldComboBox.Tag.ToString()));

                                    // Build input value
                                    try
                                    {
                                        // Each entry is [field name, value converted to the input
                                        // type, that Type]. A value that will not convert, for
                                        // example "abc" to an integer type, becomes a validation
                                        // error naming the field.
                                        _inputValues[index] = new object[3];
                                        _inputValues[index][0] = fieldName;

                                        if (inputType != null)
                                        {
                                            _inputValues[index][1] = Convert.ChangeType(fieldValue, inputType);
                                            _inputValues[index][2] = inputType;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",System.Globalization.CultureInfo.CurrentCulture) +
                                            fieldName);
                                    }
                                    index++;
                                }
                            }                            
                            else if (field is ComboBox)
                            {
                                ComboBox fieldComboBox = field as ComboBox;
                                TableLayoutPanelCellPosition reportPosition = InputFieldTable.GetPositionFromControl(field);
                                Control labelReportControlPreceding = InputFieldTable.GetControlFromPosition(0, reportPosition.Row);
                                string fieldName = labelReportControlPreceding.Text;

                                // SelectedValue comes from the Name column, so the sentinel and
                                // "~UserValue~" are recognised by value, not by the text shown.
                                if (fieldComboBox.SelectedValue.ToString() == "<Enter a value>")
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",System.Globalization.CultureInfo.CurrentCulture) + labelReportControlPreceding.Text);
                                }

                                object fieldValue = null;

                                // For a typed value the drop-down text is the value itself,
                                // because the "~UserValue~" row displays it.
                                if (fieldComboBox.SelectedValue.ToString() == "~UserValue~")
                                    fieldValue = fieldComboBox.Text;
                                else
                                {
                                    // Otherwise the selected list field name is looked up in
                                    // _spListFields and its value read from the dialog's
                                    // InputFields. With no InputFields or no matching field the
                                    // value stays null. Convert.ChangeType passes a null through
                                    // for reference types but throws for value types such as
                                    // Int32, which ends as a validation error.
                                    foreach (string[] statementField in _spListFields)
                                    {
                                        if (statementField[0] == fieldComboBox.SelectedValue.ToString())
                                        {
                                            string[] fieldItem = statementField;
                                            if (dlgListItem.InputFields == null) break;
                                            // Get field value
                                            fieldValue = dlgListItem.InputFields[fieldItem[0]];
                                            break;
                                        }
                                    }
                                }

                                Type inputType = Type.GetType(Tools.GetXMLDataType(fieldComboBox.Tag.ToString()));

                                // Build input value     
                                try
                                {
                                    _inputValues[index] = new object[3];
                                    _inputValues[index][0] = fieldName;

                                    if (inputType != null)
                                    {
                                        _inputValues[index][1] = Convert.ChangeType(fieldValue, inputType);
                                        _inputValues[index][2] = inputType;
                                    }
                                }
                                catch (Exception)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",System.Globalization.CultureInfo.CurrentCulture) +
                                        fieldName);
                                }
                                index++;
                            }
                        }
                    }
                    else
                    {
                        _inputValues = null;
                    }
                }
            }

            return _inputValues;
        }

        /// <summary>
        /// Builds a new source from the panel. It checks the name, collects test inputs, executes
        /// the SmartObject for its output properties, adds an input tag for every row and attaches
        /// the provider. It returns null when the list-item dialog is cancelled or any step fails;
        /// failures are shown here, not thrown.
        /// </summary>
        private DataSourceBase CreateDataSource()
        {            
            string file=string.Empty;
            // The proxy timeout is set to the same 30 minutes as in Test before the long
            // SmartObject call.
            try
            {
                // The following lines were put because we get a timeout exception when the service
                // is long requests that take > 2 minute to process
                _dataSourcesService.Timeout = 1800000;
                Cursor = Cursors.WaitCursor;

                // Unlike Test, the name is checked whenever the panel has a parent; a blank name
                // stops generation with a validation error.
                if (Parent != null)
                {
                    DataSourceBuilder wizardDialog = (DataSourceBuilder)Parent.FindForm();
                    if (wizardDialog != null)  // Container is a dialog box
                    {
                        if (wizardDialog.DatasourceName.Trim() == string.Empty)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", System.Globalization.CultureInfo.CurrentCulture));
                        }

                        _dataSourceName = wizardDialog.DatasourceName;
                    }
                }

                // Prefix shared by output and input tags. For the name "Sales" it is "SalesK2S.",
                // so a property Total becomes "SalesK2S.Total".
                string structureName = _dataSourceName + "K2S.";
                DataSourceBase smartObjectDs = new DataSourceBase{
                    Name = _dataSourceName,
                    Tags = new System.Collections.Generic.List<Tag>(),
                    UniqueId = _uniqueId
                };

                // The list-item dialog opens here; a null result means it was cancelled.
                object[][] testInputValues = GetTestInputValues();

                if (testInputValues == null)
                {
                    return null;
                }

                object[] workbookInputs = new object[testInputValues.Length];

                for (int i = 0; i < testInputValues.Length; i++)
                {
                    workbookInputs[i] = testInputValues[i][1];                        
                }

                // The SmartObject runs with the full [name, value, Type] rows and the credentials,
                // each serialised by Serialiser. Its returned properties define the output tags.
                SmartProperty[] returnValues = _dataSourcesService.ExecuteSmartObject(SmartObjectTextBox.Text, Serialiser.SerializeArrayOfObjectArray(testInputValues), Serialiser.SerializeToByteArray(_credentials));

                ReadTagsFromSmartProperties(returnValues, smartObjectDs, structureName);
                // Each label marks one input row; its value control is read from column 1 of the
                // same row.
                foreach (Control control in InputFieldTable.Controls)
                {
                    // Set input tags value                    
                    if (control is LabelX)
                    {
                        if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                        {
                            //TextBox Controls
                            LabelX reportControlLabel = control as LabelX;
                            TextBox fieldCombo = (TextBox) InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                            Tag inputTag = new Tag
                            {
                                Name = structureName + reportControlLabel.Text,
                                FriendlyName = reportControlLabel.Text,
                                Type = Tools.GetXMLDataType(control.Tag.ToString()),
                                IsInputTag = true.ToString()
                            };                                                        
                            // A text box entry is always stored as a typed UserValue; an empty box
                            // stops generation with a validation error.
                            if (fieldCombo.Text != string.Empty)
                                inputTag.UserValue = fieldCombo.Text; 
                            else
                            {
                                if (fieldCombo.Text == string.Empty)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", System.Globalization.CultureInfo.CurrentCulture) + reportControlLabel.Text);
                                }
                                inputTag.Mapped = fieldCombo.Text;
                            }

                            inputTag.IsTable = false.ToString();
                            inputTag.IsImageTag = false.ToString();
                            // For tags, overwrite ones that already exist
                            Tag t = smartObjectDs.FindTagByName(inputTag.Name);
                            // An output property whose name matches an input key is removed, so
                            // the input tag replaces it.
                            if (t != null)
                                smartObjectDs.Tags.Remove(t);
                            smartObjectDs.Tags.Add(inputTag);
                        }
                        else
                        {
                            //ComboBox Controls

                            LabelX reportControlLabel = control as LabelX;
                            ComboBox fieldCombo = (ComboBox) InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                            Tag inputTag = new Tag
                            {
                                Name = structureName + reportControlLabel.Text,
                                FriendlyName = reportControlLabel.Text,
                                Type = Tools.GetXMLDataType(control.Tag.ToString()),
                                IsInputTag = true.ToString()
                            };                                                        
                            // A typed value is stored as UserValue using the text shown. A list
                            // field choice is stored in Mapped by its name, which the edit
                            // overload of InitializePanel later reselects through Row[0].
                            if (fieldCombo.SelectedValue.ToString() == "~UserValue~")
                                inputTag.UserValue = fieldCombo.Text; 
                            else
                            {
                                if (fieldCombo.SelectedValue.ToString() == "<Enter a value>")
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", System.Globalization.CultureInfo.CurrentCulture) + reportControlLabel.Text);
                                }
                                inputTag.Mapped = fieldCombo.SelectedValue.ToString();
                            }
                       
                            inputTag.IsTable = false.ToString();
                            inputTag.IsImageTag = false.ToString();
                            // For tags, overwrite ones that already exist
                            Tag t = smartObjectDs.FindTagByName(inputTag.Name);
                            // Same replacement rule as for text boxes: an existing tag of this
                            // name is dropped in favour of the input tag.
                            if (t != null)
                                smartObjectDs.Tags.Remove(t);
                            smartObjectDs.Tags.Add(inputTag);
                        }
                    }
                }

                BuildMetaData(smartObjectDs);
                return smartObjectDs;
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (LormevikAssemblyLoadException assemblyLoadException)
            {
                CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + assemblyLoadException.Message);
            }
            catch (LormevikAssemblyReflectionLoadException assemblyReflectionLoadException)
            {
                CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + assemblyReflectionLoadException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                if (file!=string.Empty)
                    System.IO.File.Delete(file);
                Cursor = Cursors.Default;
            }
            // Reached only after a handled failure, so callers see null.
            return null;
        }

        private void ReadTagsFromSmartProperties(SmartProperty[] returnValues, DataSourceBase smartObjectDs, string tagPrefix)
        {
            // Turns each returned property into a tag under tagPrefix, or into a table tag with
            // one child per column when its type is DataTable.
            foreach (SmartProperty property in returnValues)
            {
                // A null entry shows a warning and stops the loop. Properties before it keep their
                // tags; those after it get none.
                if (property == null)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationNullValues", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error",System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                }

                string datatype;

                // For null values, don't even bother with checking the datatype
                if (property.Value == null)
                {
                    // A null value becomes an empty string typed as System.String, whatever type
                    // the property reported.
                    property.Value = string.Empty;
                    datatype = typeof(string).FullName;
                }
                else
                {
                    datatype = property.DataType;
                }

                if (datatype == typeof(DataTable).FullName)
                {
                    // The "K2S." prefix passed here, with ReadTableTag putting DataSourceName in
                    // front, yields the same form as tagPrefix.
                    ReadTableTag(smartObjectDs, "K2S.", property.Name, property.Value.ToString());
                }
                else
                {
                    // Scalar properties become plain output tags, and System.Byte[] values are
                    // flagged as image tags.
                    Tag tag = new Tag
                    {
                        Name = tagPrefix + property.Name,
                        FriendlyName = property.Name,
                        Type = datatype,
                        IsInputTag = false.ToString(),
                        IsTable = false.ToString(),
                        IsImageTag = datatype == typeof(Byte[]).ToString() ? true.ToString() : false.ToString()
                    };

                    smartObjectDs.Tags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Populates the input field (combobox) with user value. Appears when user elects to specify a textbox for a
        /// given input.
        /// </summary>
        /// <param name="inputField"></param>
        /// <param name="userValue"></param>
        private void PopulateInputFieldWithUserValue(ComboBox inputField, string userValue)
        {
            // Rebinds the drop-down to three kinds of rows: the sentinel, then a "~UserValue~" row
            // that displays the typed value, then the list fields. For the value "42" the second
            // row is ("~UserValue~", "42"), so selecting it shows 42 while SelectedValue stays the
            // marker. Callers detach Field_SelectedIndexChanged first because rebinding moves the
            // selection.
            try
            {                
                DataTable inputsDataTable = new DataTable();
                inputsDataTable.Columns.Add("Name");
                // This table names its display column FriendlyName rather than DisplayName, and
                // DisplayMember below is set to match.
                inputsDataTable.Columns.Add("FriendlyName");
                
                inputsDataTable.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue",System.Globalization.CultureInfo.CurrentCulture));
                inputsDataTable.Rows.Add("~UserValue~", userValue);                
               
                foreach (var item in _spListFields)
                {
                    inputsDataTable.Rows.Add(item[0], item[1]);
                }
                inputField.DataSource = inputsDataTable;
                inputField.DisplayMember = "FriendlyName";
                inputField.ValueMember = "Name";                
            }
            catch (SoapException webEx)
            {
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
        #region Events
        private void Field_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opens the value dialog when the sentinel row is picked and, on OK, rebinds the
            // drop-down with the typed value and selects it. Cancelling leaves the sentinel
            // selected, which fails validation at Generate. Every change clears the tag tree,
            // since the tags shown no longer match the inputs.
            ComboBox currentCombo = sender as ComboBox;

            if (currentCombo != null)
            {
                string value = currentCombo.SelectedValue.ToString();
                switch (value)
                {
                    case "<Enter a value>":
                    {
                        using (var dlgEnterValue = new EnterValueDialog())
                        {
                            // Tells the shared value dialog that the value is for a K2 source.
                            dlgEnterValue.DataSourceType = DataSourceType.K2DataSource; // K2 sourced dlg
                            if (dlgEnterValue.ShowDialog() == DialogResult.OK)
                            {
                                // Detaching stops this handler from running again while the rows
                                // are rebuilt and reselected.
                                currentCombo.SelectedIndexChanged -=
                                    Field_SelectedIndexChanged;
                                PopulateInputFieldWithUserValue(currentCombo, dlgEnterValue.UserValue);                                
                                // Selecting by value picks the "~UserValue~" row, so the typed
                                // text becomes what the drop-down shows.
                                currentCombo.SelectedValue = "~UserValue~";
                                currentCombo.SelectedIndexChanged += Field_SelectedIndexChanged;
                            }
                        }
                        
                        break;
                    }
                }
            }           
            TagsTreeView.NodesCollection.Clear();
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            // Cleared first so Test runs again for the newly generated source.
            _isTested = false;
            try
            {
                // A failed or cancelled generation sets the source to null, and the tree is left
                // empty.
                _dataSource = CreateDataSource();
                TagsTreeView.NodesCollection.Clear();
                if (_dataSource != null)
                {
                    TagsTreeView.ShowChildTableTags = true;

                    TagsTreeView.LoadDataSourceTags(_dataSource);
                    TagsTreeView.ExpandAll();
                    if (TagsTreeView.NodesCollection.Count == 0)
                        ResetTagsView();
                    // Test rethrows its exceptions, and they are reported by this handler.
                    Test();
                }
            }

            catch (SoapException webEx)
            {
                // Failures inside CreateDataSource are already shown there; errors reaching these
                // handlers come from the tree or from Test.
                CommonFunctions.ShowSoapError(webEx);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void BrowseSmartObjectButton_Click(object sender, EventArgs e)
        {
            // Only re-reads the URL box; nothing is fetched from the server.
            LoadValues();
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabelCredentials control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadCredentials();            
        }

        /// <summary>
        /// Loads the credentials.
        /// </summary>
        private void LoadCredentials()
        {
            WebserviceCredentialsDialog dialog = new WebserviceCredentialsDialog
            {
                Username = _credentials.Domain + "\\" + _credentials.UserName,
                Password = _credentials.Password
            };
            // On OK the three values are written into the existing credentials object, which later
            // SmartObject calls and BuildMetaData read.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _credentials.UserName = dialog.Username;
                _credentials.Password = dialog.Password;
                _credentials.Domain = dialog.Domain;
            }
        }

        /// <summary>
        /// Lets the user rename a table tag and edit its non-calculated columns through
        /// AddFieldDialog. It then swaps the rebuilt table tag into the source and redraws the
        /// tree.
        /// </summary>
        private void btnEditTable_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless a node carrying a tag is selected.
                if (TagsTreeView.SelectedNode != null && TagsTreeView.SelectedNode.Tag != null)
                {
                    // The table tag is looked up by name + "K2S." + the node text.
                    Tag regularTableTag = _dataSource.FindTagByName(_dataSourceName + "K2S." + TagsTreeView.SelectedNode.Text);

                    using (AddFieldDialog editFieldDlg = new AddFieldDialog(false, true))
                    {                    
                        editFieldDlg.FullDataType = regularTableTag.Type;
                        editFieldDlg.FieldName = regularTableTag.FriendlyName;
                        // Calculated columns are left out of the dialog; CreateTableTag adds them
                        // back unchanged.
                        editFieldDlg.FieldColumns = ConvertTagsToFields(regularTableTag.ChildTags);

                        if (editFieldDlg.ShowDialog() == DialogResult.OK)
                        {
                            // A rename that collides with another tag shows an error and keeps the
                            // old tag.
                            if (IsFieldNameAvailable(regularTableTag.FriendlyName, editFieldDlg.FieldName))
                            {
                                Tag newTableTag = CreateTableTag(editFieldDlg, regularTableTag.ChildTags);
                                // ExcelTable is copied so the replacement keeps the old tag's
                                // setting.
                                newTableTag.ExcelTable = regularTableTag.ExcelTable;
                                _dataSource.UpdateTag(regularTableTag, newTableTag);

                                LoadTagsTreeView();
                            }
                        }
                    }
                }
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a replacement table tag from the dialog: one child per [name, type] column, each
        /// with the new table as Parent, followed by the original calculated children. With columns
        /// A and B and a calculated C, the result lists A, B, C.
        /// </summary>
        private Tag CreateTableTag(AddFieldDialog addFieldDialog, System.Collections.Generic.IEnumerable<Tag> originalTags)
        {
            Tag newTableTag = new Tag
            {
                Name = _dataSourceName + "K2S." + addFieldDialog.FieldName,
                FriendlyName = addFieldDialog.FieldName,
                Type = "System.Data.DataTable",
                IsInputTag = false.ToString(),
                IsImageTag = false.ToString(),
                IsTable = true.ToString(),
                ChildTags = new System.Collections.Generic.List<Tag>(),
                DataSourceBase = _dataSource
            };


            foreach (string[] fieldString in addFieldDialog.FieldColumns)
            {
                Tag newChildTag = new Tag
                {
                    Name = _dataSourceName + "K2S." + fieldString[0],
                    FriendlyName = fieldString[0],
                    Type = fieldString[1],
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag = false.ToString(),
                    Parent = newTableTag
                };

                newTableTag.ChildTags.Add(newChildTag);
            }
            
            // Calculated children are moved over as they are, not copied.
            System.Collections.Generic.List<Tag> customClStatements = originalTags.Where(t => t.Calculation != null).ToList();
            foreach (Tag clStatement in customClStatements)
            {
                newTableTag.ChildTags.Add(clStatement);
            }

            return newTableTag;
        }

        /// <summary>
        /// Redraws the tree from _dataSource after setting its name to the current one. It falls
        /// back to the placeholder when there is no source or nothing to show.
        /// </summary>
        private void LoadTagsTreeView()
        {
            TagsTreeView.NodesCollection.Clear();
            if (_dataSource != null)
            {
                _dataSource.Name = _dataSourceName;
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();
                if (TagsTreeView.NodesCollection.Count == 0)
                    ResetTagsView();
            }
            else
                ResetTagsView();
        }

        /// <summary>
        /// Keeping the current name always passes. Renaming "Orders" to "Items" fails, with an
        /// error shown, when a tag named name + "K2S." + "Items" already exists.
        /// </summary>
        private bool IsFieldNameAvailable(string currentFieldName, string newFieldName)
        {
            Tag sameNameTag = _dataSource.FindTagByName(_dataSourceName + "K2S." + newFieldName);
            if (sameNameTag != null && currentFieldName != newFieldName)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", System.Globalization.CultureInfo.CurrentCulture) + newFieldName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Yields [FriendlyName, Type] pairs for each tag without a Calculation, which is the shape
        /// AddFieldDialog.FieldColumns takes and CreateTableTag reads back.
        /// </summary>
        private System.Collections.Generic.List<string[]> ConvertTagsToFields(System.Collections.Generic.IEnumerable<Tag> tags)
        {
            System.Collections.Generic.List<string[]> fieldStrings = new System.Collections.Generic.List<string[]>();
            foreach (Tag tag in tags)
            {
                if (tag.Calculation == null)
                {
                    fieldStrings.Add(new[] {tag.FriendlyName, tag.Type});
                }
            }

            return fieldStrings;
        }

        private void TagsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only table nodes, recognised by their image index, enable the edit button.
                btnEditTable.Enabled = e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Table;
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Collects test inputs as GetTestInputValues does, with the same list-item dialog,
        /// validation and conversion, and then runs the parameterised overload with them. With no
        /// input controls, or when the dialog is cancelled, nothing is executed or shown.
        /// </summary>
        private void ShowTestResult()
        {           
            // Overwrites _inputValues with one slot per input row; on cancel the array stays with
            // empty slots.
            _inputValues = new object[InputFieldTable.RowCount - 1][];
            int index = 0;

            if (InputFieldTable.Controls.Count > 0)
            {
                //access list item
                using (SelectListItem dlgListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                {
                    if (dlgListItem.ShowDialog() == DialogResult.OK)
                    {
                        foreach (Control field in InputFieldTable.Controls)
                        {
                            if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                            {
                                if (field is TextBox)
                                {
                                    TextBox fieldComboBox = field as TextBox;
                                    TableLayoutPanelCellPosition reportPosition = InputFieldTable.GetPositionFromControl(field);
                                    Control labelReportControlPreceding = InputFieldTable.GetControlFromPosition(0,
                                        reportPosition.Row);
                                    string fieldName = labelReportControlPreceding.Text;

                                    if (fieldComboBox.Text.Trim() == string.Empty)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", System.Globalization.CultureInfo.CurrentCulture) + labelReportControlPreceding.Text);
                                    }

                                    object fieldValue = null;

                                    if (fieldComboBox.Text.Trim() != string.Empty)
                                        fieldValue = fieldComboBox.Text;
                                    else
                                    {
                                        foreach (string[] statementField in _spListFields)
                                        {
                                            if (statementField[0] == fieldComboBox.Text.Trim())
                                            {
                                                string[] fieldItem = statementField;
                                                if (dlgListItem.InputFields == null) break;
                                                // Get field value
                                                fieldValue = dlgListItem.InputFields[fieldItem[0]];
                                                break;
                                            }
                                        }
                                    }

                                    Type inputType = Type.GetType(Tools.GetXMLDataType(fieldComboBox.Tag.ToString()));

                                    // Build input value                            
                                    try
                                    {
                                        _inputValues[index] = new object[3];
                                        _inputValues[index][0] = fieldName;

                                        if (inputType != null)
                                        {
                                            _inputValues[index][1] = Convert.ChangeType(fieldValue, inputType);
                                            _inputValues[index][2] = inputType;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", System.Globalization.CultureInfo.CurrentCulture) +
                                            fieldName);
                                    }

                                    index++;
                                }
                            }
                            else if (field is ComboBox)
                            {
                                #region
                                ComboBox fieldComboBox = field as ComboBox;
                                TableLayoutPanelCellPosition reportPosition = InputFieldTable.GetPositionFromControl(field);
                                Control labelReportControlPreceding = InputFieldTable.GetControlFromPosition(0, reportPosition.Row);
                                string fieldName = labelReportControlPreceding.Text;

                                if (fieldComboBox.SelectedValue.ToString() == "<Enter a value>")
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", System.Globalization.CultureInfo.CurrentCulture) + labelReportControlPreceding.Text);
                                }

                                object fieldValue = null;

                                if (fieldComboBox.SelectedValue.ToString() == "~UserValue~")
                                    fieldValue = fieldComboBox.Text;
                                else
                                {
                                    foreach (string[] statementField in _spListFields)
                                    {
                                        if (statementField[0] == fieldComboBox.SelectedValue.ToString())
                                        {
                                            string[] fieldItem = statementField;
                                            if (dlgListItem.InputFields == null) break;
                                            // Get field value
                                            fieldValue = dlgListItem.InputFields[fieldItem[0]];
                                            break;
                                        }
                                    }
                                }

                                Type inputType = Type.GetType(Tools.GetXMLDataType(fieldComboBox.Tag.ToString()));

                                // Build input value     
                                try
                                {
                                    _inputValues[index] = new object[3];
                                    _inputValues[index][0] = fieldName;

                                    if (inputType != null)
                                    {
                                        _inputValues[index][1] = Convert.ChangeType(fieldValue, inputType);
                                        _inputValues[index][2] = inputType;
                                    }
                                }
                                catch (Exception)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", System.Globalization.CultureInfo.CurrentCulture) +
                                        fieldName);
                                }
                                index++;
                                #endregion
                            }
                    
                        }
                        // Runs only after every row was collected without a validation error.
                        ShowTestResult(_inputValues);                        
                    }
                }
            }                        
        }

        /// <summary>
        /// Executes the SmartObject again with the given inputs. Throws LormevikValidationException
        /// when no data source exists or it has no tags.
        /// </summary>
        private void ShowTestResult(object[][] inputValues)
        {
            // The tags are captured before the check; a test needs a source with at least one tag.
            System.Collections.Generic.List<Tag> tags = _dataSource != null ? _dataSource.Tags : null;
            
            if ((_dataSource==null) || (_dataSource.Tags.Count==0))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoTags", System.Globalization.CultureInfo.CurrentCulture));
            }

            // Uses the same prefix as CreateDataSource, so returned names match the tag names:
            // property Total under "Sales" becomes "SalesK2S.Total".
            string structureName = _dataSourceName + "K2S.";
            SmartProperty[] returnValues = _dataSourcesService.ExecuteSmartObject(SmartObjectTextBox.Text, Serialiser.SerializeArrayOfObjectArray(inputValues), Serialiser.SerializeToByteArray(_credentials));
            System.Collections.Generic.List<EngineTag> engineTags = new System.Collections.Generic.List<EngineTag>();
            
            foreach (SmartProperty property in returnValues)
            {                    
                #region For each variable returned from SmartObject
                // Type.GetType gives null for a data type name it cannot resolve, so that result
                // carries no type.
                EngineTag engineTag = new EngineTag
                {
                    TagValue = property.Value,
                    TagDataType = Type.GetType(property.DataType),
                    TagName = structureName + property.Name
                };
                engineTags.Add(engineTag);
                #endregion
            }

            // TagTestResults receives both the returned values and the source's tags.
            using (TagTestResults dlgResults = new TagTestResults(engineTags, tags))
            {
                dlgResults.ShowDialog();
            }
        }

        #region Designer
        /// <summary>
        /// Created by InitializeComponent. The code above works through InputFieldTable,
        /// SmartObjectTextBox, TagsTreeView, GenerateButton, FieldsAvailablePanel and btnEditTable.
        /// </summary>
        private IContainer components;
        private BalloonTip balloonTipLearnMore;
        private LinkLabel lnkLearnMoreWebServiceBuilder;
        private TagTreeView TagsTreeView;
        private LabelX labelX5;
        private ButtonX GenerateButton;
        private TableLayoutPanel InputFieldTable;
        private LabelX labelX3;
        private LabelX labelX6;
        private SplitContainer splitContainer2;
        private PanelEx FieldsAvailablePanel;
        private PictureBox pictureBox1;
        private TextBox SmartObjectTextBox;
        private LabelX labelX4;
        private LabelX labelX1;
        private SplitContainer splitContainer1;
        private PanelEx panelEx1;
        private ButtonX BrowseSmartObjectButton;
        private LinkLabel linkLabelCredentials;
        private Button btnEditTable;

        /// <summary>
        /// Disposes the designer container when one exists, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The first pane of the outer split holds the URL box, the Browse
        /// button and the credentials link. The inner split pairs the input rows and Generate with
        /// the tag tree and the table edit button. Texts, sizes and positions come from the
        /// resource file, and the event handlers above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(K2DataBuilder));
            balloonTipLearnMore = new BalloonTip();
            lnkLearnMoreWebServiceBuilder = new LinkLabel();
            labelX5 = new LabelX();
            GenerateButton = new ButtonX();
            InputFieldTable = new TableLayoutPanel();
            labelX3 = new LabelX();
            labelX6 = new LabelX();
            splitContainer2 = new SplitContainer();
            FieldsAvailablePanel = new PanelEx();
            pictureBox1 = new PictureBox();
            btnEditTable = new Button();
            TagsTreeView = new TagTreeView();
            SmartObjectTextBox = new TextBox();
            labelX4 = new LabelX();
            labelX1 = new LabelX();
            splitContainer1 = new SplitContainer();
            linkLabelCredentials = new LinkLabel();
            BrowseSmartObjectButton = new ButtonX();
            panelEx1 = new PanelEx();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            FieldsAvailablePanel.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // balloonTipLearnMore
            // 
            balloonTipLearnMore.CaptionImage = Properties.Resources.Help2;
            balloonTipLearnMore.Enabled = false;
            // 
            // lnkLearnMoreWebServiceBuilder
            // 
            lnkLearnMoreWebServiceBuilder.Image = Properties.Resources.Help;
            resources.ApplyResources(lnkLearnMoreWebServiceBuilder, "lnkLearnMoreWebServiceBuilder");
            lnkLearnMoreWebServiceBuilder.LinkColor = Color.FromArgb(192, 64, 0);
            lnkLearnMoreWebServiceBuilder.Name = "lnkLearnMoreWebServiceBuilder";
            lnkLearnMoreWebServiceBuilder.TabStop = true;
            // 
            // labelX5
            // 
            labelX5.BackgroundStyle.Class = "";
            labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX5, "labelX5");
            labelX5.Name = "labelX5";
            labelX5.Style = eDotNetBarStyle.OfficeXP;
            // 
            // GenerateButton
            // 
            GenerateButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(GenerateButton, "GenerateButton");
            GenerateButton.Name = "GenerateButton";
            GenerateButton.Style = eDotNetBarStyle.Office2003;
            GenerateButton.Click += new EventHandler(GenerateButton_Click);
            // 
            // InputFieldTable
            // 
            resources.ApplyResources(InputFieldTable, "InputFieldTable");
            InputFieldTable.BackColor = Color.White;
            InputFieldTable.Name = "InputFieldTable";
            // 
            // labelX3
            // 
            labelX3.BackgroundStyle.Class = "";
            labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX3, "labelX3");
            labelX3.Name = "labelX3";
            labelX3.Style = eDotNetBarStyle.OfficeXP;
            // 
            // labelX6
            // 
            labelX6.BackgroundStyle.Class = "";
            labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX6, "labelX6");
            labelX6.Name = "labelX6";
            labelX6.Style = eDotNetBarStyle.OfficeXP;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.FixedPanel = FixedPanel.Panel1;
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(FieldsAvailablePanel);
            splitContainer2.Panel1.Controls.Add(GenerateButton);
            splitContainer2.Panel1.Controls.Add(InputFieldTable);
            splitContainer2.Panel1.Controls.Add(labelX3);
            splitContainer2.Panel2.Controls.Add(btnEditTable);
            splitContainer2.Panel2.Controls.Add(lnkLearnMoreWebServiceBuilder);
            splitContainer2.Panel2.Controls.Add(TagsTreeView);
            splitContainer2.Panel2.Controls.Add(labelX5);
            // 
            // FieldsAvailablePanel
            // 
            resources.ApplyResources(FieldsAvailablePanel, "FieldsAvailablePanel");
            FieldsAvailablePanel.CanvasColor = SystemColors.Control;
            FieldsAvailablePanel.Controls.Add(labelX6);
            FieldsAvailablePanel.Controls.Add(pictureBox1);
            FieldsAvailablePanel.Name = "FieldsAvailablePanel";
            FieldsAvailablePanel.Style.Alignment = StringAlignment.Center;
            FieldsAvailablePanel.Style.BackColor1.Color = Color.White;
            FieldsAvailablePanel.Style.BackColor2.Color = Color.White;
            FieldsAvailablePanel.Style.Border = eBorderType.SingleLine;
            FieldsAvailablePanel.Style.BorderColor.Color = Color.White;
            FieldsAvailablePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            FieldsAvailablePanel.Style.GradientAngle = 90;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.About_32;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.InitialImage = Properties.Resources.About_32;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // btnEditTable
            // 
            resources.ApplyResources(btnEditTable, "btnEditTable");
            btnEditTable.Name = "btnEditTable";
            btnEditTable.UseVisualStyleBackColor = true;
            btnEditTable.Click += new EventHandler(btnEditTable_Click);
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
            TagsTreeView.AfterSelect += new TagTreeView.OnAfterSelectHandler(TagsTreeView_AfterSelect);
            // 
            // SmartObjectTextBox
            // 
            resources.ApplyResources(SmartObjectTextBox, "SmartObjectTextBox");
            SmartObjectTextBox.Name = "SmartObjectTextBox";
            // 
            // labelX4
            // 
            labelX4.BackgroundStyle.Class = "";
            labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX4, "labelX4");
            labelX4.Name = "labelX4";
            labelX4.Style = eDotNetBarStyle.OfficeXP;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.Name = "labelX1";
            labelX1.Style = eDotNetBarStyle.OfficeXP;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(linkLabelCredentials);
            splitContainer1.Panel1.Controls.Add(BrowseSmartObjectButton);
            splitContainer1.Panel1.Controls.Add(SmartObjectTextBox);
            splitContainer1.Panel1.Controls.Add(labelX4);
            splitContainer1.Panel1.Controls.Add(labelX1);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            // 
            // linkLabelCredentials
            // 
            resources.ApplyResources(linkLabelCredentials, "linkLabelCredentials");
            linkLabelCredentials.LinkColor = Color.FromArgb(192, 64, 0);
            linkLabelCredentials.Name = "linkLabelCredentials";
            linkLabelCredentials.TabStop = true;
            linkLabelCredentials.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelCredentials_LinkClicked);
            // 
            // BrowseSmartObjectButton
            // 
            BrowseSmartObjectButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(BrowseSmartObjectButton, "BrowseSmartObjectButton");
            BrowseSmartObjectButton.Name = "BrowseSmartObjectButton";
            BrowseSmartObjectButton.Style = eDotNetBarStyle.Office2003;
            BrowseSmartObjectButton.Click += new EventHandler(BrowseSmartObjectButton_Click);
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
            // K2DataBuilder
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(splitContainer1);
            Controls.Add(panelEx1);
            Name = "K2DataBuilder";
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            FieldsAvailablePanel.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
