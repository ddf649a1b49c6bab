/*
 * Builds a data source from a service endpoint URL in a WinForms panel: each query-string key of
 * the URL becomes an input row, and running the endpoint through the DataSources web service
 * yields the output tags. InitializePanel prepares the panel for a new source or reloads a saved
 * one, LoadValues builds the input rows, and the Generate button drives CreateDataSource, which
 * collects input values, calls ExecuteSmartObject, builds input and output tags and then runs Test
 * to show the results. The fields _dataSourceName, _inputValues, _credentials and _dataSource are
 * shared across these steps. Every tag and combo name uses the prefix _dataSourceName + "K2S.", so
 * the name must be set before rows are built or tags are matched. Most errors are shown in message
 * boxes rather than thrown; Test and ShowTestResult are the exceptions and pass theirs on to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.WSDataSources;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
    /// <summary>
    /// View logic for K2 Datasource. Implementing the contract for a datasource
    /// </summary>
    public class K2DataBuilder: UserControl, IDataSourceBuilder
    {
        #region Variable Decalarations
            /// <summary>
            /// Prefix of every tag name and input combo name, as name + "K2S." + field. It is set
            /// from the saved data source on edit and overwritten from the host form's
            /// DatasourceName in Test and CreateDataSource.
            /// </summary>
            private string _dataSourceName = string.Empty;
            /// <summary>
            /// Holds the data source name as it was when an existing source was loaded; only the
            /// edit overload of InitializePanel assigns it here.
            /// </summary>
            private string _currentDatasourceName = string.Empty;
            /// <summary>
            /// Template settings. ServerUrl selects the web services, and Properties.StartupType
            /// decides whether the input rows are TextBoxes (SharePointAPI) or ComboBoxes.
            /// </summary>
            private TemplateMetadata _templateMetadata;
            /// <summary>
            /// The data source last generated or loaded for editing. It is null until then, and
            /// CreateDataSource sets it back to null when generation fails or is cancelled.
            /// </summary>
            private DataSourceBase _dataSource;
            /// <summary>
            /// Web service proxy used to execute the endpoint. It is obtained for the template's
            /// ServerUrl in InitializePanel, so Test and CreateDataSource must not run before that.
            /// </summary>
            private DataSources _dataSourcesService;
            /// <summary>
            /// Pairs of [name, display text] offered as mappings in each input combo after the
            /// "&lt;Enter a value&gt;" row. Element 0 is what a saved Mapped value is compared
            /// against.
            /// </summary>
            private List<string[]> _spListFields = new List<string[]>();
            /// <summary>
            /// Identity given to the generated DataSourceBase: a fresh Guid for a new source, or
            /// the saved UniqueId when editing, so a regenerated source keeps the same id.
            /// </summary>
            private Guid _uniqueId;
            /// <summary>
            /// Set once Test has run without an exception; GenerateButton_Click clears it so each
            /// generation is tested once.
            /// </summary>
            private bool _isTested;
            /// <summary>
            /// Input rows sent to ExecuteSmartObject, each as [field name, value converted to the
            /// field's type, that Type]. It is filled when values are collected, and Test reuses it
            /// so the user is not prompted twice.
            /// </summary>
            private object[][] _inputValues;
            /// <summary>
            /// Credentials serialized into every ExecuteSmartObject call and stored on the
            /// provider. They are replaced by the saved provider's credentials on edit and changed
            /// in place by LoadCredentials.
            /// </summary>
            private LormevikCredentials _credentials = new LormevikCredentials();

            private IContainer components;
            private BalloonTip balloonTipLearnMore;
            private LinkLabel lnkLearnMoreWebServiceBuilder;
            /// <summary>
            /// Shows the generated tags. It is cleared whenever the inputs change so that old tags
            /// are not shown against new inputs.
            /// </summary>
            private TagTreeView TagsTreeView;
            private LabelX labelX5;
            private ButtonX GenerateButton;
            /// <summary>
            /// Holds one row per endpoint parameter: a label in column 0 and an input control in
            /// column 1. Value collection finds a row's label by cell position, so both controls
            /// must stay in the same row.
            /// </summary>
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
            /// <summary>
            /// Enabled only for table nodes, by TagsTreeView_AfterSelect.
            /// </summary>
            private Button btnEditTable;

            /// <summary>
            /// Exposes _dataSourceName. ReadTableTag builds table tag names through this property.
            /// </summary>
            public string DataSourceName
            {
                get { return _dataSourceName; }
                set { _dataSourceName = value; }
            }

            public string CurrentDataSourceName
            {
                get { return _currentDatasourceName; }
                set { _currentDatasourceName = value; }
            }
        #endregion

        #region Constructor

            /// <summary>
            /// Horizontal scrolling is turned off after designer initialization, so the input table
            /// only scrolls vertically as rows are added.
            /// </summary>
            public K2DataBuilder()
            {
                InitializeComponent();
                InputFieldTable.HorizontalScroll.Enabled = false;
                InputFieldTable.HorizontalScroll.Visible = false;
            }

        #endregion

        #region Implementation of IDataSourceBuilder contract

            /// <summary>
            /// Prepares the panel for a new data source. It stores the template and list fields,
            /// creates a new identity, obtains the web services for the template's server and shows
            /// the "no tags" placeholder. Failures are reported in message boxes and not rethrown,
            /// and the cursor is restored in every case.
            /// </summary>
            public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    _templateMetadata = templateMetadata;
                    _spListFields = spListFields;
                    _uniqueId = Guid.NewGuid();
                    // Set here because Test and CreateDataSource use the service without checking
                    // it for null.
                    _dataSourcesService = ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
                    ServiceManager.GetEngineService(_templateMetadata.ServerUrl);
                    // LoadValues builds rows only when the URL text box is not blank; otherwise it
                    // only resets the tree.
                    LoadValues();
                    TagsTreeView.TemplateMetadata = templateMetadata;
                    ResetTagsView();

                }
                catch (SoapException ex)
                {
                    // SOAP faults from the service calls go through ShowSoapError. The Lormevik
                    // exceptions and any other exception are shown with a resource message for
                    // their category followed by the exception text.
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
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
            /// Reloads a saved data source for editing. It restores the endpoint and credentials,
            /// rebuilds the input rows, reselects each saved mapping or user value, and finally
            /// shows the saved tags. Exceptions inside the try are shown, but the tree loading
            /// after it runs in every case and is not guarded.
            /// </summary>
            public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    _spListFields = spListFields;
                    _templateMetadata = templateMetadata;
                    _dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);
                    // _dataSourceName must be set before LoadValues, because LoadValues names each
                    // combo name + "K2S." + parameter, and the loop below matches those names
                    // against tag names built with the same prefix.
                    _dataSourceName = dataSource.Name;
                    _currentDatasourceName = _dataSourceName;
                    _dataSource = dataSource;
                    // Keeping the saved UniqueId lets a regenerated source keep its identity.
                    _uniqueId = dataSource.UniqueId;
                    // Only a K2DataProviderBase carries the endpoint and credentials. With any
                    // other provider, the text box keeps its current text and the existing
                    // credentials stay.
                    K2DataProviderBase dataProviderBase = dataSource.DataProvider as K2DataProviderBase;
                    if (dataProviderBase != null)
                    {
                        SmartObjectTextBox.Text = dataProviderBase.ServiceEndpoint;
                        _credentials = dataProviderBase.Credentials;
                    }

                    // Rebuilds the input rows from the query keys of the restored endpoint. Every
                    // combo starts on its first row.
                    LoadValues(); 

                    // Input tags carry either Mapped (a list field name) or UserValue. Output tags
                    // carry neither, so they pass through both checks without effect.
                    foreach (Tag tag in dataSource.Tags)
                    {
                        if (!String.IsNullOrEmpty(tag.Mapped))
                        {
                            foreach (Control control in InputFieldTable.Controls)
                            {
                                //the SP input field names have additional text appended to the name to
                                //allow the preservation of each field with multiple datasources
                                //of the same type. Any code which interacts with these controls has
                                //to recognise this
                                if (control is ComboBox && control.Name == tag.Name)
                                {
                                    // A combo's name equals the saved tag name only if the data
                                    // source name is the same as when the tag was saved. Example:
                                    // "OrdersK2S.Id" matches only while the name is still Orders.
                                    var combo = control as ComboBox;
                                    // go through the rows in the data source to set index of item in the combo box that corresponds to the saved mapping.
                                    for (int i = 0; i < combo.Items.Count; i++)
                                    {
                                        // Column 0 of each bound row is the Name column. If no row
                                        // matches the saved Mapped value, the combo keeps its
                                        // current selection.
                                        var row = combo.Items[i] as DataRowView;
                                        if (row != null)
                                            if (row.Row[0].ToString() == tag.Mapped)
                                            {
                                                combo.SelectedIndex = i;
                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        if (!String.IsNullOrEmpty(tag.UserValue))
                        {
                            foreach (Control control in InputFieldTable.Controls)
                            {
                                //the K2 input field names have additional text appended to the name to
                                //allow for the preservation of each field with multiple datasources
                                //of the same type. Any code which interacts with these controls has
                                //to recognise this
                                if (control is ComboBox)
                                {
                                    if (control.Name == tag.Name)
                                    {
                                        (control as ComboBox).SelectedIndexChanged -= Field_SelectedIndexChanged;
                                        // The handler is detached first because rebinding and
                                        // selecting the ~UserValue~ row would otherwise run
                                        // Field_SelectedIndexChanged, which clears the tree. The
                                        // rebind adds a row whose display text is the saved value,
                                        // so a saved "42" shows as 42.
                                        PopulateInputFieldWithUserValue(control as ComboBox, tag.UserValue);
                                        //set index of item in the combo box that corresponds to the saved mapping. In this case ~User Value~
                                        var combo = control as ComboBox;
                                        for (int i = 0; i < combo.Items.Count; i++)
                                        {
                                            var row = combo.Items[i] as DataRowView;
                                            if (row != null)
                                                if (row.Row[0].ToString() == "~UserValue~")
                                                {
                                                    combo.SelectedIndex = i;
                                                    break;
                                                }
                                        }
                                        combo.SelectedIndexChanged += Field_SelectedIndexChanged;
                                    }
                                }
                                else if (control is TextBox)
                                {
                                    // TextBoxes are named with the bare parameter name, without
                                    // the prefix. They are found through the tag's FriendlyName,
                                    // which holds that parameter name.
                                    if (control.Name == tag.Name || control.Name == tag.FriendlyName)
                                    {
                                        var textBox = control as TextBox;
                                        textBox.Text = tag.UserValue;
                                    }
                                }
                            }
                        }

                    }
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }

                // Runs after the try even when the try reported an error. The saved tags are shown
                // from _dataSource with child table tags expanded.
                TagsTreeView.NodesCollection.Clear();
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();


                // If the source produced no nodes, the placeholder is shown instead of an empty
                // tree.
                if (TagsTreeView.NodesCollection.Count == 0)
                    ResetTagsView();
            }

            /// <summary>
            /// Executes the endpoint with the collected inputs and shows the returned values beside
            /// the data source's tags. It returns at once if this generation was already tested.
            /// Unlike most methods here it rethrows every exception, after clearing the tree, so
            /// the caller must handle it.
            /// </summary>
            public void Test()
            {
                if (_isTested) return;
                try
                {
                    // The proxy timeout is raised to 1800000, which is 30 minutes when counted in
                    // milliseconds.
                    _dataSourcesService.Timeout = 1800000;
                    if (_dataSource != null)
                    {
                        // The cast requires the host form to be a DataSourceBuilder. A blank name
                        // in that form is rejected before the service is called; otherwise it
                        // becomes the tag prefix.
                        var DSBuilder = (DataSourceBuilder)Parent.FindForm();
                        if (DSBuilder != null)
                        {
                            if (DSBuilder.DatasourceName.Trim() == String.Empty)
                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", CultureInfo.CurrentCulture));
                            _dataSourceName = DSBuilder.DatasourceName;
                        }
                    }
                    // Values collected during generation are reused. A null or empty array makes
                    // ShowTestResult() collect them again through the dialog. With no parameters
                    // the array has length 0, so the parameterless path runs, finds no input
                    // controls and shows nothing.
                    if (_inputValues == null || _inputValues.Length == 0)
                        ShowTestResult();
                    else
                        ShowTestResult(_inputValues);
                    // Reached only when no exception was thrown, so a failed test can be retried
                    // without regenerating.
                    _isTested = true;

                }
                catch (Exception)
                {
                    // Clearing the tree before rethrowing keeps tags from a failed test off
                    // screen.
                    TagsTreeView.NodesCollection.Clear();
                    throw;
                }

            }

            /// <summary>
            /// Returns the last generated or loaded source. This is null if nothing was generated
            /// or the last generation failed.
            /// </summary>
            public DataSourceBase GetDataSource()
            {
                return _dataSource;
            }

            /// <summary>
            /// Replaces the source directly; the tree and input rows are not refreshed.
            /// </summary>
            public void SetDataSource(DataSourceBase dataSource)
            {
                _dataSource = dataSource;
            }

        #endregion

        #region Helper Functions

            private void LoadValues()
            {
                try
                {
                    // The old tags no longer match once rows are rebuilt, so the tree is reset
                    // first, even when the URL is blank.
                    ResetTagsView();

                    if (SmartObjectTextBox.Text.Trim() != String.Empty)
                    {
                        var smartObjectMethodParams = new List<SmartProperty>();
                        var webServiceUri = new Uri(SmartObjectTextBox.Text);

                        // Only the keys are read. A key that appears twice, as in "?a=1&a=2",
                        // appears once in AllKeys and so yields one row.
                        NameValueCollection collection = HttpUtility.ParseQueryString(webServiceUri.Query);

                        foreach (string key in collection.AllKeys)
                        {
                            // Every parameter gets the type name "System.Object". It is kept in
                            // the controls' Tag and later passed through Tools.GetXMLDataType to
                            // choose the conversion type.
                            smartObjectMethodParams.Add(new SmartProperty(key, typeof(object).FullName));
                        }

                        // Scrolling is paused while the table is emptied and RowCount reset to 1.
                        // Each new parameter goes into row RowCount - 1 before RowCount grows, so
                        // n parameters leave RowCount at n + 1.
                        InputFieldTable.AutoScroll = false;
                        InputFieldTable.VerticalScroll.Visible = false;
                        InputFieldTable.Controls.Clear();
                        InputFieldTable.RowCount = 1;
                        InputFieldTable.VerticalScroll.Visible = true;
                        InputFieldTable.AutoScroll = true;
                        // With no query keys, the info panel takes the place of the empty table.
                        if (smartObjectMethodParams.Count > 0)
                        {
                            FieldsAvailablePanel.Visible = false;
                            InputFieldTable.Visible = true;
                        }
                        else
                        {
                            FieldsAvailablePanel.Visible = true;
                            InputFieldTable.Visible = false;
                        }
                        foreach (SmartProperty parameter in smartObjectMethodParams)
                        {
                            // The label text is the parameter name that value collection reads
                            // back by row position. Its Tag holds the type name used for the input
                            // tag's type.
                            var fieldName = new LabelX
                            {
                                Text = parameter.Name,
                                Tag = parameter.Value,
                                Size = new Size(100, 25),
                                AutoSize = false
                            };

                            // The label is fixed at 100 pixels wide, so the tooltip shows the full
                            // text of names that do not fit.
                            var ttText = new ToolTip();
                            ttText.ShowAlways = true;
                            ttText.SetToolTip(fieldName, fieldName.Text);

                            fieldName.PaddingTop = 5;
                            fieldName.Anchor = AnchorStyles.Left;
                            fieldName.Style = eDotNetBarStyle.OfficeXP;
                            fieldName.TextLineAlignment = StringAlignment.Center;
                            fieldName.TextAlignment = StringAlignment.Near;

                            
                            InputFieldTable.SetColumn(fieldName, 0);
                            InputFieldTable.SetRow(fieldName, InputFieldTable.RowCount - 1);
                            InputFieldTable.Controls.Add(fieldName);

                            // SharePointAPI templates get free-text boxes named with the bare
                            // parameter name; all other templates get bound combos.
                            if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                            {
                                var inputField = new TextBox();
                                inputField.Name = parameter.Name;
                                inputField.Text = String.Empty;
                                // With more than three parameters the input is 310 wide instead of
                                // 328.
                                inputField.Size = smartObjectMethodParams.Count > 3 ? new Size(310, 25) : new Size(328, 25);
                                inputField.Tag = parameter.Value;

                                InputFieldTable.SetColumn(inputField, 1);
                                InputFieldTable.SetRow(inputField, InputFieldTable.RowCount - 1);
                                InputFieldTable.Controls.Add(inputField);
                                InputFieldTable.RowCount += 1;
                            }
                            else
                            {
                                // The combo name carries the data source prefix so the edit
                                // overload can match it to the saved tag name. DropDownList allows
                                // only bound rows, so free values go through the ~UserValue~ row.
                                var inputField = new ComboBox
                                {
                                    Name = _dataSourceName + "K2S." + parameter.Name,
                                    DropDownStyle = ComboBoxStyle.DropDownList,
                                    Text = String.Empty,
                                    Size = smartObjectMethodParams.Count > 3 ? new Size(310, 25) : new Size(328, 25),
                                    Tag = parameter.Value
                                };

                                //load the combobox with nothing into it. This is so if the user changes the web service,
                                //an empty combo box gets shown.
                                var spInputValues = new DataTable();
                                spInputValues.Columns.Add("Name");
                                spInputValues.Columns.Add("DisplayName");

                                // Row 0 is the "<Enter a value>" sentinel: selecting it opens the
                                // value dialog, and value collection rejects it. The list fields
                                // follow in their given order.
                                spInputValues.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture));
                                foreach (var item in _spListFields)
                                {
                                    spInputValues.Rows.Add(item[0], item[1]);
                                }

                                InputFieldTable.SetColumn(inputField, 1);
                                InputFieldTable.SetRow(inputField, InputFieldTable.RowCount - 1);
                                InputFieldTable.Controls.Add(inputField);

                                // Display and value members are set before DataSource, so
                                // SelectedValue returns the Name column as soon as the combo is
                                // bound.
                                inputField.DisplayMember = "DisplayName";
                                inputField.ValueMember = "Name";
                                inputField.DataSource = spInputValues;
                                // The sentinel row is selected explicitly only when list fields
                                // exist.
                                if (_spListFields.Count > 0)
                                    inputField.SelectedIndex = 0;
                            
                                // The handler is attached after binding and selection, so building
                                // the row does not open the value dialog.
                                inputField.SelectedIndexChanged += Field_SelectedIndexChanged;

                                InputFieldTable.RowCount += 1;
                            }
                        }

                        // Generate is enabled once a non-blank URL has been parsed; this method
                        // never disables it.
                        GenerateButton.Enabled = true;
                    }
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
            }

            /// <summary>
            /// Attaches a new provider that records the endpoint URL, the current credentials and
            /// the provider type. The type is the integer value of DataSourceType.K2UserWebService
            /// written as an invariant-culture string. If an error is shown, the data source is
            /// left without this provider.
            /// </summary>
            private void BuildMetaData(DataSourceBase smartObjectDs)
            {
                try
                {               
                    var dataProvider = new K2DataProviderBase();
                    {
                        dataProvider.Type = ((int)DataSourceType.K2UserWebService).ToString(CultureInfo.InvariantCulture);
                        dataProvider.ServiceEndpoint = SmartObjectTextBox.Text;
                        dataProvider.Credentials = _credentials;
                    }

                    smartObjectDs.DataProvider = dataProvider;
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
            }

            /// <summary>
            /// Replaces all nodes with a single placeholder node that carries the "no tags
            /// available" message, using image index 10 for both the normal and the selected image.
            /// </summary>
            private void ResetTagsView()
            {
                TagsTreeView.NodesCollection.Clear();
                TagsTreeView.NodesCollection.Add(String.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture), 10, 10);
            }

            /// <summary>
            /// Turns a returned DataTable property into a table tag whose children are the columns
            /// of the first table in the XML. The XML is read with DataSet.ReadXml, so if it
            /// contains no table, Tables[0] throws and CreateDataSource reports the error. Names
            /// are the DataSourceName property + tagPrefix + table or column name.
            /// </summary>
            private void ReadTableTag(DataSourceBase smartObjectDs, string tagPrefix, string tableName, string tableMetaData)
            {
                var returnDataTable = new DataSet();
                var reader = new StringReader(tableMetaData);
                returnDataTable.ReadXml(reader);

                // The friendly name replaces "%20" and "_" with spaces, so "Sales_Order%20Lines"
                // becomes "Sales Order Lines". Both the table tag and its columns are named with
                // the same prefix.
                var newTag = new Tag()
                {
                    ChildTags = new List<Tag>(),
                    Name = DataSourceName + tagPrefix + tableName,
                    FriendlyName = tableName.Replace("%20", " ").Replace("_", " "),
                    Type = typeof(DataTable).ToString(),
                    IsTable = true.ToString(),
                    DataSourceBase = smartObjectDs,
                    IsInputTag = false.ToString(),
                    IsImageTag = false.ToString()
                };

                smartObjectDs.Tags.Add(newTag);

                foreach (DataColumn column in returnDataTable.Tables[0].Columns)
                {
                    // A column counts as an image only when its type is byte[], whose full name
                    // "System.Byte[]" equals typeof(byte[]).ToString().
                    var childTag = new Tag()
                    {
                        Name = DataSourceName + tagPrefix + column.ColumnName,
                        FriendlyName = column.ColumnName,
                        Type = column.DataType.FullName,
                        IsInputTag = false.ToString(),
                        IsTable = false.ToString(),
                        IsImageTag = (column.DataType.FullName == typeof(byte[]).ToString()) ? true.ToString() : false.ToString(),
                    };

                    newTag.ChildTags.Add(childTag);
                }
            }
            /// <summary>
            /// Collects one row per input control as [label text, converted value, type] into
            /// _inputValues, after the user confirms the SelectListItem dialog. It returns null,
            /// and clears the cached values, when the dialog is cancelled. It throws a validation
            /// exception naming the field when an input is blank, is still on the sentinel, or
            /// cannot be converted.
            /// </summary>
            private object[][] GetTestInputValues()
            {
                // RowCount is one more than the number of parameters, so this gives one slot per
                // input. With 2 parameters RowCount is 3 and the array has 2 slots. Without input
                // controls the array is returned with its slots still null.
                _inputValues = new object[InputFieldTable.RowCount - 1][];
                int i = 0;
                if (InputFieldTable.Controls.Count > 0)
                {
                    using (var listDialog = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                    {
                        if (listDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Controls are enumerated in the order they were added, label then
                            // input for each row. Since i counts only inputs, the rows follow
                            // parameter order.
                            foreach (Control control in InputFieldTable.Controls)
                            {
                                if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                                {
                                    if (control is TextBox)
                                    {
                                        var currentInput = control as TextBox;
                                        //search  column for the Name
                                        TableLayoutPanelCellPosition position = InputFieldTable.GetPositionFromControl(control);
                                        // The label in column 0 of the same row supplies the field
                                        // name sent to the service.
                                        Control outputField = InputFieldTable.GetControlFromPosition(0, position.Row);
                                        string localName = outputField.Text;

                                        if (currentInput.Text.Trim() == String.Empty)
                                        {
                                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                        }

                                        object value = null;
                                        if (currentInput.Text.Trim() != String.Empty)
                                        {
                                            value = currentInput.Text;
                                        }
                                        else
                                        {
                                            foreach (string[] item in _spListFields)
                                            {
                                                if (item[0] == currentInput.Text.Trim())
                                                {
                                                    var field = item;
                                                    if (listDialog.InputFields == null) break;
                                                    value = listDialog.InputFields[field[0]];
                                                    break;
                                                }
                                            }
                                        }

                                        // The control's Tag holds the type name, which
                                        // GetXMLDataType maps and Type.GetType resolves. If that
                                        // yields null, the row holds only the name, and its value
                                        // and type stay null.
                                        var dataType = Type.GetType(Tools.GetXMLDataType(currentInput.Tag.ToString()));

                                        try
                                        {
                                            _inputValues[i] = new object[3];
                                            _inputValues[i][0] = localName;
                                            if (dataType != null)
                                            {
                                                // Convert.ChangeType throws when the text does not
                                                // fit the type, and also when the value is null and
                                                // the type is a value type. Both cases become a
                                                // validation error that names the field.
                                                _inputValues[i][1] = Convert.ChangeType(value, dataType);
                                                _inputValues[i][2] = dataType;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + localName);
                                        }

                                        i++;
                                    }

                                }
                                else
                                {
                                    if (control is ComboBox)
                                    {
                                        var combo = control as ComboBox;
                                        //search  column for the Name
                                        TableLayoutPanelCellPosition position = InputFieldTable.GetPositionFromControl(control);
                                        Control outputField = InputFieldTable.GetControlFromPosition(0, position.Row);
                                        string localName = outputField.Text;

                                        // The sentinel row means no value was chosen, so the field
                                        // is rejected before anything is sent.
                                        if (combo.SelectedValue.ToString() == "<Enter a value>")
                                        {
                                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                        }

                                        object value = null;
                                        // For the ~UserValue~ row, the combo's display text is the
                                        // user's value, such as "42", because
                                        // PopulateInputFieldWithUserValue made that value the
                                        // row's display column.
                                        if (combo.SelectedValue.ToString() == "~UserValue~")
                                        {
                                            value = combo.Text;
                                        }
                                        else
                                        {
                                            // A mapped list field takes the value the user entered
                                            // for it in the SelectListItem dialog, looked up by
                                            // field name. If the dialog has no InputFields, the
                                            // value stays null.
                                            foreach (string[] item in _spListFields)
                                            {
                                                if (item[0] == combo.SelectedValue.ToString())
                                                {
                                                    var field = item;
                                                    if (listDialog.InputFields == null) break;
                                                    value = listDialog.InputFields[field[0]];
                                                    break;
                                                }
                                            }
                                        }

                                        var dataType = Type.GetType(Tools.GetXMLDataType(combo.Tag.ToString()));

                                        try
                                        {
                                            _inputValues[i] = new object[3];
                                            _inputValues[i][0] = localName;
                                            if (dataType != null)
                                            {
                                                _inputValues[i][1] = Convert.ChangeType(value, dataType);
                                                _inputValues[i][2] = dataType;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + localName);
                                        }

                                        i++;
                                    }

                                }

                            }
                        }
                        else
                        {
                            // Cancelling clears the cached values, so Test will prompt again.
                            return _inputValues = null;
                        }
                    }
                }

                return _inputValues;
            }
            /// <summary>
            /// Builds a new data source. It collects input values, executes the endpoint once
            /// through the web service, and turns the returned properties into output tags and each
            /// input row into an input tag. It returns null when the user cancels the value dialog
            /// or an error occurs, after showing the error. The wait cursor is reset in every case.
            /// </summary>
            private DataSourceBase CreateDataSource()
            {
                try
                {
                    _dataSourcesService.Timeout = 1800000;
                    Cursor = Cursors.WaitCursor;

                    // Unlike Test, this checks Parent for null. When the host form is a
                    // DataSourceBuilder, a blank name stops generation; otherwise its name becomes
                    // the prefix.
                    if (Parent != null)
                    {
                        var dsFrm = (DataSourceBuilder)Parent.FindForm();
                        if (dsFrm != null)
                        {
                            if (dsFrm.DatasourceName.Trim() == String.Empty)
                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", CultureInfo.CurrentCulture));
                            _dataSourceName = dsFrm.DatasourceName;
                        }
                    }

                    // Example: a source named Orders gives the prefix "OrdersK2S.", so parameter
                    // Id becomes tag "OrdersK2S.Id".
                    string tagPrefix = _dataSourceName + "K2S.";

                    // The new source starts with no tags, and _uniqueId carries over so
                    // regenerating an edited source keeps its id.
                    var smartObjectDs = new DataSourceBase
                    {
                        Name = _dataSourceName,
                        Tags = new List<Tag>(),
                        UniqueId = _uniqueId
                    };
 
                    // Values are collected and validated before the service call; a null result
                    // means the dialog was cancelled.
                    object[][] testValues = GetTestInputValues();
                    if (testValues == null)
                        return null;

                    // Runs the endpoint with the serialized inputs and credentials; each returned
                    // property becomes an output tag.
                    SmartProperty[] returnValues = _dataSourcesService.ExecuteSmartObject(SmartObjectTextBox.Text, Serialiser.SerializeArrayOfObjectArray(testValues), Serialiser.SerializeToByteArray(_credentials));

                    ReadTagsFromSmartProperties(returnValues, smartObjectDs, tagPrefix);

                    // Each row has exactly one label, so iterating labels visits each input once.
                    // The input is found in column 1 of the label's row.
                    foreach (Control control in InputFieldTable.Controls)
                    {
                        if (control is LabelX)
                        {
                            if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                            {
                                var outputField = control as LabelX;
                                var inputField = (TextBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                                var inputTag = new Tag()
                                {
                                    Name = tagPrefix + outputField.Text,
                                    FriendlyName = outputField.Text,
                                    Type = Tools.GetXMLDataType(control.Tag.ToString()),
                                    IsInputTag = true.ToString()
                                };
                                // Non-empty text becomes the tag's UserValue; blank text is
                                // rejected with the field's name.
                                if (inputField.Text != String.Empty)
                                {
                                    inputTag.UserValue = inputField.Text;
                                }
                                else
                                {
                                    if (inputField.Text == String.Empty)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                    }
                                    inputTag.Mapped = inputField.Text;
                                }

                                inputTag.IsTable = false.ToString();
                                inputTag.IsImageTag = false.ToString();
                                // An input tag replaces any output tag of the same name. A
                                // parameter and a returned property both named Id leave only the
                                // input tag.
                                Tag tagToDelete = smartObjectDs.FindTagByName(inputTag.Name);
                                if (tagToDelete != null)
                                {
                                    smartObjectDs.Tags.Remove(tagToDelete);
                                }
                                smartObjectDs.Tags.Add(inputTag);
                            }
                            else
                            {
                                var outputField = control as LabelX;
                                var inputField = (ComboBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                                var inputTag = new Tag()
                                {
                                    Name = tagPrefix + outputField.Text,
                                    FriendlyName = outputField.Text,
                                    Type = Tools.GetXMLDataType(control.Tag.ToString()),
                                    IsInputTag = true.ToString()
                                };
                                // The ~UserValue~ row stores the typed value as UserValue. Any
                                // other row except the sentinel stores the chosen list field name
                                // as Mapped, which the edit overload later matches against the
                                // row's Name column.
                                if (inputField.SelectedValue.ToString() == "~UserValue~")
                                {
                                    inputTag.UserValue = inputField.Text;
                                }
                                else
                                {
                                    if (inputField.SelectedValue.ToString() == "<Enter a value>")
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                    }
                                    inputTag.Mapped = inputField.SelectedValue.ToString();
                                }

                                inputTag.IsTable = false.ToString();
                                inputTag.IsImageTag = false.ToString();
                                Tag tagToDelete = smartObjectDs.FindTagByName(inputTag.Name);
                                if (tagToDelete != null)
                                {
                                    smartObjectDs.Tags.Remove(tagToDelete);
                                }
                                smartObjectDs.Tags.Add(inputTag);
                            }
                        }
                    }

                    // The provider with endpoint and credentials is attached last, once all tags
                    // are in place.
                    BuildMetaData(smartObjectDs);
                    return smartObjectDs;
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                }
                catch (LormevikAssemblyLoadException alEx)
                {
                    CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad", CultureInfo.CurrentCulture) + Environment.NewLine + alEx.Message);
                }
                catch (LormevikAssemblyReflectionLoadException arEx)
                {
                    CommonFunctions.ShowError("LormevikAssemblyLoadException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_AssemblyLoad", CultureInfo.CurrentCulture) + Environment.NewLine + arEx.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }

                // Reached only after an exception has been shown.
                return null;
            }

            /// <summary>
            /// Adds one tag per returned property. DataTable-typed properties become table tags
            /// through ReadTableTag; all others become scalar tags named tagPrefix + property name.
            /// A property with a null value is treated as a string, and its Value is set to empty,
            /// which changes the returned object.
            /// </summary>
            private void ReadTagsFromSmartProperties(SmartProperty[] returnValues, DataSourceBase smartObjectDs, string tagPrefix)
            {
                // iterate through all of the properties in the array and create a tag for each.
                foreach (SmartProperty returnedProperty in returnValues)
                {
                    // A null entry shows a warning and stops the loop; tags added before it are
                    // kept.
                    if (returnedProperty == null)
                    {
                        MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationNullValues", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    string typeOfDataSmartProperty;
                    if (returnedProperty.Value == null)
                    {
                        returnedProperty.Value = String.Empty;
                        typeOfDataSmartProperty = typeof(string).FullName;
                    }
                    else
                    {
                        typeOfDataSmartProperty = returnedProperty.DataType;
                    }

                    if (typeOfDataSmartProperty == typeof(DataTable).FullName)
                    {
                        // The property value holds the table's XML. Only "K2S." is passed because
                        // ReadTableTag puts the data source name in front itself.
                        ReadTableTag(smartObjectDs, "K2S.", returnedProperty.Name, returnedProperty.Value.ToString());
                    }
                    else
                    {
                        // Type holds the property's DataType as returned, and a "System.Byte[]"
                        // type marks the tag as an image.
                        var objectTag = new Tag
                        {
                            Name = tagPrefix + returnedProperty.Name,
                            FriendlyName = returnedProperty.Name,
                            Type = typeOfDataSmartProperty,
                            IsInputTag = false.ToString(),
                            IsTable = false.ToString(),
                            IsImageTag = (typeOfDataSmartProperty == typeof(byte[]).ToString()) ? true.ToString() : false.ToString(),
                        };

                        smartObjectDs.Tags.Add(objectTag);
                    }
                }
            }

            /// <summary>
            /// Rebinds a combo with three kinds of rows: the "&lt;Enter a value&gt;" sentinel, a
            /// "~UserValue~" row whose display text is the user's value, and then the list fields.
            /// Callers detach Field_SelectedIndexChanged first because rebinding changes the
            /// selection. Errors are shown, not thrown.
            /// </summary>
            private void PopulateInputFieldWithUserValue(ComboBox inputField, string userValue)
            {
                try
                {
                    var spInputValues = new DataTable();
                    spInputValues.Columns.Add("Name");
                    // The display column is named FriendlyName here, not DisplayName as in
                    // LoadValues, so DisplayMember is set again after binding.
                    spInputValues.Columns.Add("FriendlyName");
                    spInputValues.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture));
                    spInputValues.Rows.Add("~UserValue~", userValue);

                    foreach (var item in _spListFields)
                    {
                        spInputValues.Rows.Add(item[0], item[1]);
                    }

                    inputField.DataSource = spInputValues;
                    inputField.DisplayMember = "FriendlyName";
                    inputField.ValueMember = "Name";
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
            }


            #region Event Handlers
                /// <summary>
                /// Opens the value dialog when a combo moves onto the "&lt;Enter a value&gt;" row.
                /// On OK, the combo is rebound with the entered value and switched to its
                /// ~UserValue~ row. On cancel the sentinel stays selected, and value collection
                /// later rejects it. Any selection change clears the tag tree because the generated
                /// tags may no longer match the inputs.
                /// </summary>
                private void Field_SelectedIndexChanged(object sender, EventArgs e)
                {
                    string value = (sender as ComboBox).SelectedValue.ToString();

                    if (value == "<Enter a value>")
                    {
                        using (var dialog = new EnterValueDialog())
                        {
                            dialog.DataSourceType = DataSourceType.Infopath2007;
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                (sender as ComboBox).SelectedIndexChanged -= Field_SelectedIndexChanged;
                                // Detaching the handler around the rebind and the SelectedValue
                                // change keeps this handler from running again for the combo's own
                                // update.
                                PopulateInputFieldWithUserValue(sender as ComboBox, dialog.UserValue);
                                (sender as ComboBox).SelectedValue = "~UserValue~";
                                (sender as ComboBox).SelectedIndexChanged += Field_SelectedIndexChanged;
                            }
                        }
                    }

                    TagsTreeView.NodesCollection.Clear(); 
                }
                /// <summary>
                /// Generates the data source, shows its tags and then tests it. _isTested is
                /// cleared first so Test runs for this generation. Test reuses the values collected
                /// during generation instead of prompting again, so the endpoint is executed twice.
                /// Exceptions rethrown by Test are shown here.
                /// </summary>
                private void GenerateButton_Click(object sender, EventArgs e)
                {
                    _isTested = false;
                    try
                    {
                        _dataSource = CreateDataSource();

                        // The tree is cleared even when generation returned null, so a failed run
                        // leaves no old tags.
                        TagsTreeView.NodesCollection.Clear();
                        if (_dataSource != null)
                        {
                            TagsTreeView.ShowChildTableTags = true;
                            TagsTreeView.LoadDataSourceTags(_dataSource);
                            TagsTreeView.ExpandAll();
                            if (TagsTreeView.NodesCollection.Count == 0)
                                ResetTagsView();
                            Test();
                        }
                    }
                    catch (SoapException ex)
                    {
                        CommonFunctions.ShowSoapError(ex);
                    }
                    catch (LormevikValidationException vex)
                    {
                        CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                    }
                    catch (Exception ex)
                    {
                        CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                    }
                }
                /// <summary>
                /// Rebuilds the input rows from the current URL text; earlier selections and values
                /// are lost.
                /// </summary>
                private void BrowseSmartObjectButton_Click(object sender, EventArgs e)
                {
                    LoadValues();
                }
                private void linkLabelCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    LoadCredentials();
                }

                /// <summary>
                /// Edits the credentials through a dialog prefilled with "Domain\UserName" and the
                /// password. Only on OK are the user name, password and domain copied back, into
                /// the same _credentials object that the next service call serializes.
                /// </summary>
                private void LoadCredentials()
                {
                    var dialog = new WebserviceCredentialsDialog();
                    dialog.Username = _credentials.Domain + "\\" + _credentials.UserName;
                    dialog.Password = _credentials.Password;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        _credentials.UserName = dialog.Username;
                        _credentials.Password = dialog.Password;
                        _credentials.Domain = dialog.Domain;
                    }
                }

                /// <summary>
                /// Lets the user rename a selected table tag and edit its columns, then rebuilds
                /// the tag and reloads the tree. The tag is looked up as _dataSourceName + "K2S." +
                /// node text, so the node text must equal the tag name after the prefix. If the
                /// lookup finds nothing, the error is shown by the general handler.
                /// </summary>
                private void btnEditTable_Click(object sender, EventArgs e)
                {
                    try
                    {
                        if (TagsTreeView.SelectedNode != null && TagsTreeView.SelectedNode.Tag != null)
                        {
                            Tag currentTag = _dataSource.FindTagByName(_dataSourceName + "K2S." + TagsTreeView.SelectedNode.Text);

                            using (var addFieldsDialog = new AddFieldDialog(false, true)
                            {
                                FullDataType = currentTag.Type,
                                FieldName = currentTag.FriendlyName,
                                FieldColumns = ConvertTagsToFields(currentTag.ChildTags)
                            })
                            {

                                if (addFieldsDialog.ShowDialog().Equals(DialogResult.OK))
                                {
                                    if (IsFieldNameAvailable(currentTag.FriendlyName, addFieldsDialog.FieldName))
                                    {
                                        var newTableTag = CreateTableTag(addFieldsDialog, currentTag.ChildTags);
                                        // The new tag keeps the ExcelTable value of the tag it
                                        // replaces.
                                        newTableTag.ExcelTable = currentTag.ExcelTable;

                                        _dataSource.UpdateTag(currentTag, newTableTag);

                                        LoadTagsTreeView();
                                    }
                                }
                            }
                        }
                    }
                    catch (LormevikBusinessException bex)
                    {
                        CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                    }
                    catch (LormevikSystemException sex)
                    {
                        CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                    }
                    catch (LormevikValidationException vex)
                    {
                        CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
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
                /// Lists [friendly name, type] pairs for child tags without a calculation, in the
                /// form AddFieldDialog expects. Calculated tags are left out here and appended
                /// again by CreateTableTag.
                /// </summary>
                private List<string[]> ConvertTagsToFields(IEnumerable<Tag> tags)
                {
                    var fields = new List<string[]>();

                    foreach (Tag tag in tags)
                    {
                        if (tag.Calculation == null)
                            fields.Add(new[] { tag.FriendlyName, tag.Type });
                    }

                    return fields;
                }

                /// <summary>
                /// Returns false, after showing a duplicate-name error, only when a tag named
                /// _dataSourceName + "XLS." + the new name exists and the name has changed. Keeping
                /// the current name always passes.
                /// </summary>
                private bool IsFieldNameAvailable(string currentFieldName, string newFieldName)
                {
                    Tag existingTag = _dataSource.FindTagByName(_dataSourceName + "XLS." + newFieldName);
                    if (existingTag != null && currentFieldName != newFieldName)
                    {
                        CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + newFieldName);
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Builds the replacement table tag from the dialog: one child per [name, type]
                /// column, each with Parent set to the new tag, followed by the original tag's
                /// calculated children unchanged. Example: dialog column [Qty, System.Int32] plus
                /// one original calculation gives two children, Qty then the calculation.
                /// </summary>
                private Tag CreateTableTag(AddFieldDialog addFieldDialog, IEnumerable<Tag> originalTags)
                {
                    var newTableTag = new Tag()
                    {
                        Name = _dataSourceName + "K2S." + addFieldDialog.FieldName,
                        FriendlyName = addFieldDialog.FieldName,
                        Type = "System.Data.DataTable",
                        IsInputTag = false.ToString(),
                        IsImageTag = false.ToString(),
                        IsTable = true.ToString(),
                        ChildTags = new List<Tag>(),
                        DataSourceBase = _dataSource
                    };

                    foreach (string[] column in addFieldDialog.FieldColumns)
                    {
                        var newChildTag = new Tag()
                        {
                            Name = _dataSourceName + "K2S." + column[0],
                            FriendlyName = column[0],
                            Type = column[1],
                            IsInputTag = false.ToString(),
                            IsTable = false.ToString(),
                            IsImageTag = false.ToString(),
                            Parent = newTableTag
                        };

                        newTableTag.ChildTags.Add(newChildTag);
                    }

                    List<Tag> calculations = originalTags.Where(t => t.Calculation != null).ToList();

                    foreach (Tag calculationTag in calculations)
                        newTableTag.ChildTags.Add(calculationTag);

                    return newTableTag;
                }
                /// <summary>
                /// Enables the edit button only when the selected node's image index is the table
                /// image, so btnEditTable_Click normally acts on table nodes.
                /// </summary>
                private void TagsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
                {
                    try
                    {
                        btnEditTable.Enabled = (e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Table);
                    }
                    catch (LormevikBusinessException bex)
                    {
                        CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                    }
                    catch (LormevikSystemException sex)
                    {
                        CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                    }
                    catch (LormevikValidationException vex)
                    {
                        CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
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
                /// Reloads the tree from _dataSource, first copying _dataSourceName into its Name
                /// so the source follows the current name. It falls back to the placeholder when
                /// there is no source or no node was added.
                /// </summary>
                private void LoadTagsTreeView()
                {
                    //reload the treeview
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
                /// Collects input values the same way as GetTestInputValues and then runs the test
                /// with them. Cancelling the dialog leaves _inputValues as an array of null slots
                /// and shows nothing, and with no input controls nothing is shown either.
                /// Validation failures are thrown to the caller.
                /// </summary>
                private void ShowTestResult()
                {
                    // Sized like GetTestInputValues: RowCount - 1 slots, one per input row.
                    _inputValues = new object[InputFieldTable.RowCount - 1][];
                    int i = 0;
                    if (InputFieldTable.Controls.Count > 0)
                    {
                        using (var listDialog = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                        {
                            if (listDialog.ShowDialog() == DialogResult.OK)
                            {
                                foreach (Control control in InputFieldTable.Controls)
                                {
                                    if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                                    {
                                        if (control is TextBox)
                                        {
                                            var currentInput = control as TextBox;
                                            //search  column for the Name
                                            TableLayoutPanelCellPosition position = InputFieldTable.GetPositionFromControl(control);
                                            Control outputField = InputFieldTable.GetControlFromPosition(0, position.Row);
                                            string localName = outputField.Text;

                                            if (currentInput.Text.Trim() == String.Empty)
                                            {
                                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                            }

                                            object value = null;
                                            if (currentInput.Text.Trim() != String.Empty)
                                            {
                                                value = currentInput.Text;
                                            }
                                            else
                                            {
                                                foreach (string[] item in _spListFields)
                                                {
                                                    if (item[0] == currentInput.Text.Trim())
                                                    {
                                                        var field = item;
                                                        if (listDialog.InputFields == null) break;
                                                        value = listDialog.InputFields[field[0]];
                                                        break;
                                                    }
                                                }
                                            }

                                            var dataType = Type.GetType(Tools.GetXMLDataType(currentInput.Tag.ToString()));

                                            try
                                            {
                                                _inputValues[i] = new object[3];
                                                _inputValues[i][0] = localName;
                                                if (dataType != null)
                                                {
                                                    _inputValues[i][1] = Convert.ChangeType(value, dataType);
                                                    _inputValues[i][2] = dataType;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + localName);
                                            }

                                            i++;
                                        }

                                    }
                                    else
                                    {
                                        if (control is ComboBox)
                                        {
                                            var combo = control as ComboBox;
                                            //search  column for the Name
                                            TableLayoutPanelCellPosition position = InputFieldTable.GetPositionFromControl(control);
                                            Control outputField = InputFieldTable.GetControlFromPosition(0, position.Row);
                                            string localName = outputField.Text;

                                            if (combo.SelectedValue.ToString() == "<Enter a value>")
                                            {
                                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + outputField.Text);
                                            }

                                            object value = null;
                                            if (combo.SelectedValue.ToString() == "~UserValue~")
                                            {
                                                value = combo.Text;
                                            }
                                            else
                                            {
                                                foreach (string[] item in _spListFields)
                                                {
                                                    if (item[0] == combo.SelectedValue.ToString())
                                                    {
                                                        var field = item;
                                                        if (listDialog.InputFields == null) break;
                                                        value = listDialog.InputFields[field[0]];
                                                        break;
                                                    }
                                                }
                                            }

                                            var dataType = Type.GetType(Tools.GetXMLDataType(combo.Tag.ToString()));

                                            try
                                            {
                                                _inputValues[i] = new object[3];
                                                _inputValues[i][0] = localName;
                                                if (dataType != null)
                                                {
                                                    _inputValues[i][1] = Convert.ChangeType(value, dataType);
                                                    _inputValues[i][2] = dataType;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + localName);
                                            }

                                            i++;
                                        }

                                    }

                                }
                                // Runs only after the dialog was confirmed and every input passed
                                // validation.
                                ShowTestResult(_inputValues);
                            }
                        }
                    }
                }
                /// <summary>
                /// Executes the endpoint with the given inputs and shows each returned value beside
                /// the data source's tags in TagTestResults. Each value is wrapped as an EngineTag
                /// named with the data source prefix. A missing source, or one without tags, is
                /// rejected before the service is called.
                /// </summary>
                private void ShowTestResult(object[][] inputValues)
                {
                    var tags = _dataSource == null ? null : _dataSource.Tags;

                    if (_dataSource == null || _dataSource.Tags.Count == 0)
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoTags", CultureInfo.CurrentCulture));

                    // Same prefix that CreateDataSource used, so the returned names line up with
                    // the names of the source's tags.
                    string tagPrefix = _dataSourceName + "K2S.";

                    SmartProperty[] returnValues = _dataSourcesService.ExecuteSmartObject(SmartObjectTextBox.Text, Serialiser.SerializeArrayOfObjectArray(inputValues), Serialiser.SerializeToByteArray(_credentials));

                    var engineTags = new List<EngineTag>();
                    foreach (SmartProperty returnedProperty in returnValues)
                    {
                        // Type.GetType returns null when the returned type name cannot be
                        // resolved, and the tag then has no data type.
                        var engineTag = new EngineTag
                        {
                            TagValue = returnedProperty.Value,
                            TagDataType = Type.GetType(returnedProperty.DataType),
                            TagName = tagPrefix + returnedProperty.Name

                        };
                        engineTags.Add(engineTag);
                    }

                    using (var testResults = new TagTestResults(engineTags, tags))
                    {
                        testResults.ShowDialog();
                    }
                }
            #endregion
        #endregion

        #region Component Designer generated code

            /// <summary>
            /// Disposes the designer components container together with the control.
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
            /// Designer layout. The first panel of splitContainer1 holds the URL box, reload button
            /// and credentials link. Its second panel holds splitContainer2, with the input table,
            /// info panel and Generate button in the first panel and the tag tree, edit button and
            /// help link in the second. Sizes and texts come from the resource file. The Generate,
            /// reload, credentials, edit-table and tree-selection events are wired here.
            /// </summary>
            private void InitializeComponent()
            {
                var resources = new ComponentResourceManager(typeof(K2DataBuilder));
                this.balloonTipLearnMore = new BalloonTip();
                this.lnkLearnMoreWebServiceBuilder = new LinkLabel();
                this.labelX5 = new LabelX();
                this.GenerateButton = new ButtonX();
                this.InputFieldTable = new TableLayoutPanel();
                this.labelX3 = new LabelX();
                this.labelX6 = new LabelX();
                this.splitContainer2 = new SplitContainer();
                this.FieldsAvailablePanel = new PanelEx();
                this.pictureBox1 = new PictureBox();
                this.btnEditTable = new Button();
                this.TagsTreeView = new TagTreeView();
                this.SmartObjectTextBox = new TextBox();
                this.labelX4 = new LabelX();
                this.labelX1 = new LabelX();
                this.splitContainer1 = new SplitContainer();
                this.linkLabelCredentials = new LinkLabel();
                this.BrowseSmartObjectButton = new ButtonX();
                this.panelEx1 = new PanelEx();
                ((ISupportInitialize)(this.splitContainer2)).BeginInit();
                this.splitContainer2.Panel1.SuspendLayout();
                this.splitContainer2.Panel2.SuspendLayout();
                this.splitContainer2.SuspendLayout();
                this.FieldsAvailablePanel.SuspendLayout();
                ((ISupportInitialize)(this.pictureBox1)).BeginInit();
                ((ISupportInitialize)(this.splitContainer1)).BeginInit();
                this.splitContainer1.Panel1.SuspendLayout();
                this.splitContainer1.Panel2.SuspendLayout();
                this.splitContainer1.SuspendLayout();
                this.SuspendLayout();
                // 
                // balloonTipLearnMore
                // 
                this.balloonTipLearnMore.CaptionImage = Resources.Help2;
                this.balloonTipLearnMore.Enabled = false;
                // 
                // lnkLearnMoreWebServiceBuilder
                // 
                this.lnkLearnMoreWebServiceBuilder.Image = Resources.Help;
                resources.ApplyResources(this.lnkLearnMoreWebServiceBuilder, "lnkLearnMoreWebServiceBuilder");
                this.lnkLearnMoreWebServiceBuilder.LinkColor = Color.FromArgb(192, 64, 0);
                this.lnkLearnMoreWebServiceBuilder.Name = "lnkLearnMoreWebServiceBuilder";
                this.lnkLearnMoreWebServiceBuilder.TabStop = true;
                // 
                // labelX5
                // 
                this.labelX5.BackgroundStyle.Class = "";
                this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
                resources.ApplyResources(this.labelX5, "labelX5");
                this.labelX5.Name = "labelX5";
                this.labelX5.Style = eDotNetBarStyle.OfficeXP;
                // 
                // GenerateButton
                // 
                this.GenerateButton.AccessibleRole = AccessibleRole.PushButton;
                resources.ApplyResources(this.GenerateButton, "GenerateButton");
                this.GenerateButton.Name = "GenerateButton";
                this.GenerateButton.Style = eDotNetBarStyle.Office2003;
                this.GenerateButton.Click += new EventHandler(this.GenerateButton_Click);
                // 
                // InputFieldTable
                // 
                resources.ApplyResources(this.InputFieldTable, "InputFieldTable");
                this.InputFieldTable.BackColor = Color.White;
                this.InputFieldTable.Name = "InputFieldTable";
                // 
                // labelX3
                // 
                this.labelX3.BackgroundStyle.Class = "";
                this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
                resources.ApplyResources(this.labelX3, "labelX3");
                this.labelX3.Name = "labelX3";
                this.labelX3.Style = eDotNetBarStyle.OfficeXP;
                // 
                // labelX6
                // 
                this.labelX6.BackgroundStyle.Class = "";
                this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
                resources.ApplyResources(this.labelX6, "labelX6");
                this.labelX6.Name = "labelX6";
                this.labelX6.Style = eDotNetBarStyle.OfficeXP;
                // 
                // splitContainer2
                // 
                resources.ApplyResources(this.splitContainer2, "splitContainer2");
                this.splitContainer2.FixedPanel = FixedPanel.Panel1;
                this.splitContainer2.Name = "splitContainer2";
                this.splitContainer2.Panel1.Controls.Add(this.FieldsAvailablePanel);
                this.splitContainer2.Panel1.Controls.Add(this.GenerateButton);
                this.splitContainer2.Panel1.Controls.Add(this.InputFieldTable);
                this.splitContainer2.Panel1.Controls.Add(this.labelX3);
                this.splitContainer2.Panel2.Controls.Add(this.btnEditTable);
                this.splitContainer2.Panel2.Controls.Add(this.lnkLearnMoreWebServiceBuilder);
                this.splitContainer2.Panel2.Controls.Add(this.TagsTreeView);
                this.splitContainer2.Panel2.Controls.Add(this.labelX5);
                // 
                // FieldsAvailablePanel
                // 
                resources.ApplyResources(this.FieldsAvailablePanel, "FieldsAvailablePanel");
                this.FieldsAvailablePanel.CanvasColor = SystemColors.Control;
                this.FieldsAvailablePanel.Controls.Add(this.labelX6);
                this.FieldsAvailablePanel.Controls.Add(this.pictureBox1);
                this.FieldsAvailablePanel.Name = "FieldsAvailablePanel";
                this.FieldsAvailablePanel.Style.Alignment = StringAlignment.Center;
                this.FieldsAvailablePanel.Style.BackColor1.Color = Color.White;
                this.FieldsAvailablePanel.Style.BackColor2.Color = Color.White;
                this.FieldsAvailablePanel.Style.Border = eBorderType.SingleLine;
                this.FieldsAvailablePanel.Style.BorderColor.Color = Color.White;
                this.FieldsAvailablePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                this.FieldsAvailablePanel.Style.GradientAngle = 90;
                // 
                // pictureBox1
                // 
                this.pictureBox1.Image = Resources.About_32;
                resources.ApplyResources(this.pictureBox1, "pictureBox1");
                this.pictureBox1.InitialImage = Resources.About_32;
                this.pictureBox1.Name = "pictureBox1";
                this.pictureBox1.TabStop = false;
                // 
                // btnEditTable
                // 
                resources.ApplyResources(this.btnEditTable, "btnEditTable");
                this.btnEditTable.Name = "btnEditTable";
                this.btnEditTable.UseVisualStyleBackColor = true;
                this.btnEditTable.Click += new EventHandler(this.btnEditTable_Click);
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
                this.TagsTreeView.AfterSelect += new TagTreeView.OnAfterSelectHandler(this.TagsTreeView_AfterSelect);
                // 
                // SmartObjectTextBox
                // 
                resources.ApplyResources(this.SmartObjectTextBox, "SmartObjectTextBox");
                this.SmartObjectTextBox.Name = "SmartObjectTextBox";
                // 
                // labelX4
                // 
                this.labelX4.BackgroundStyle.Class = "";
                this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
                resources.ApplyResources(this.labelX4, "labelX4");
                this.labelX4.Name = "labelX4";
                this.labelX4.Style = eDotNetBarStyle.OfficeXP;
                // 
                // labelX1
                // 
                this.labelX1.BackgroundStyle.Class = "";
                this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
                resources.ApplyResources(this.labelX1, "labelX1");
                this.labelX1.Name = "labelX1";
                this.labelX1.Style = eDotNetBarStyle.OfficeXP;
                // 
                // splitContainer1
                // 
                resources.ApplyResources(this.splitContainer1, "splitContainer1");
                this.splitContainer1.FixedPanel = FixedPanel.Panel1;
                this.splitContainer1.Name = "splitContainer1";
                this.splitContainer1.Panel1.Controls.Add(this.linkLabelCredentials);
                this.splitContainer1.Panel1.Controls.Add(this.BrowseSmartObjectButton);
                this.splitContainer1.Panel1.Controls.Add(this.SmartObjectTextBox);
                this.splitContainer1.Panel1.Controls.Add(this.labelX4);
                this.splitContainer1.Panel1.Controls.Add(this.labelX1);
                this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
                // 
                // linkLabelCredentials
                // 
                resources.ApplyResources(this.linkLabelCredentials, "linkLabelCredentials");
                this.linkLabelCredentials.LinkColor = Color.FromArgb(192, 64, 0);
                this.linkLabelCredentials.Name = "linkLabelCredentials";
                this.linkLabelCredentials.TabStop = true;
                this.linkLabelCredentials.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCredentials_LinkClicked);
                // 
                // BrowseSmartObjectButton
                // 
                this.BrowseSmartObjectButton.AccessibleRole = AccessibleRole.PushButton;
                resources.ApplyResources(this.BrowseSmartObjectButton, "BrowseSmartObjectButton");
                this.BrowseSmartObjectButton.Name = "BrowseSmartObjectButton";
                this.BrowseSmartObjectButton.Style = eDotNetBarStyle.Office2003;
                this.BrowseSmartObjectButton.Click += new EventHandler(this.BrowseSmartObjectButton_Click);
                // 
                // panelEx1
                // 
                this.panelEx1.CanvasColor = SystemColors.Control;
                resources.ApplyResources(this.panelEx1, "panelEx1");
                this.panelEx1.Name = "panelEx1";
                this.panelEx1.Style.Alignment = StringAlignment.Center;
                this.panelEx1.Style.BackColor1.Color = Color.White;
                this.panelEx1.Style.BackColor2.Color = Color.White;
                this.panelEx1.Style.Border = eBorderType.SingleLine;
                this.panelEx1.Style.BorderColor.Color = Color.FromArgb(146, 165, 199);
                this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                this.panelEx1.Style.GradientAngle = 90;
                // 
                // K2DataBuilder
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = AutoScaleMode.Font;
                this.BackColor = Color.Transparent;
                this.Controls.Add(this.splitContainer1);
                this.Controls.Add(this.panelEx1);
                this.Name = "K2DataBuilder";
                this.splitContainer2.Panel1.ResumeLayout(false);
                this.splitContainer2.Panel2.ResumeLayout(false);
                ((ISupportInitialize)(this.splitContainer2)).EndInit();
                this.splitContainer2.ResumeLayout(false);
                this.FieldsAvailablePanel.ResumeLayout(false);
                ((ISupportInitialize)(this.pictureBox1)).EndInit();
                this.splitContainer1.Panel1.ResumeLayout(false);
                this.splitContainer1.Panel1.PerformLayout();
                this.splitContainer1.Panel2.ResumeLayout(false);
                ((ISupportInitialize)(this.splitContainer1)).EndInit();
                this.splitContainer1.ResumeLayout(false);
                this.ResumeLayout(false);
            }

        #endregion
   }
}
