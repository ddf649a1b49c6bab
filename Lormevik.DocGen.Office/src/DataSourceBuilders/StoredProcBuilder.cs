/*
 * Lets a user pick a SQL Server stored procedure, describe its inputs and turn its output into a
 * DataSourceBase of tags for document generation. The user connects either through server and
 * database fields plus a credentials dialog or by typing a full connection string.
 * LoadStoredProcedures then fills the procedure list from the remote data-sources service, and
 * choosing a procedure rebuilds one label-plus-input row per procedure parameter. Generate runs
 * CreateDataSource, which asks the service for output tags, adds input tags from those rows and
 * attaches provider metadata; Test then shows sample results. The cached _dataSource and the
 * _isTested and _isGeneratedClicked flags are shared state that the edit handlers reset, and an
 * InitializePanel overload must run first so the service and template metadata are set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.WSDataSources;
using System.Globalization;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Office.UserControls;
using System.Web.Services.Protocols;


namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    public partial class StoredProcBuilder : UserControl, IDataSourceBuilder
    {
        #region Fields

        /// <summary>
        /// Prefix of every tag name built here. CreateDataSource and Test overwrite it from the
        /// host DataSourceBuilder form's DatasourceName before use, so the property value only
        /// matters until then.
        /// </summary>
        private string _datasourceName = string.Empty;
        /// <summary>
        /// Set by InitializePanel. Its Properties.StartupType decides whether input rows use text
        /// boxes (SharePointAPI) or combo boxes, and it is passed to the SelectListItem dialog.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Last built or restored data source, which CreateDataSource returns as is while it is
        /// non-null. ResetTagsView, Field_SelectedIndexChanged and chkTableTag_CheckedChanged set
        /// it to null so the next build queries the service again; ShowTestResult(List) refuses to
        /// run without it.
        /// </summary>
        private DataSourceBase _dataSource;
        /// <summary>
        /// Service proxy obtained for templateMetadata.ServerUrl in InitializePanel. Every
        /// procedure, input-tag and output-tag lookup goes through it, so nothing in this control
        /// works until an InitializePanel overload has run.
        /// </summary>
        private DataSources _dataSourcesService;
        /// <summary>
        /// Each entry pairs a field key at index 0, used as the combo box value and stored in
        /// Tag.Mapped, with its display text at index 1. The same list feeds every input combo box
        /// and the SelectListItem dialog.
        /// </summary>
        private List<string[]> _spListFields = new List<string[]>();
        /// <summary>
        /// Connection string sent with every service call. It is kept in plain text here and is
        /// encrypted only when BuildMetaData stores it in the provider.
        /// </summary>
        private string _connectionString = String.Empty;
        /// <summary>
        /// True once Test has run for the current data source, which makes later Test calls return
        /// at once. Generate and the table checkbox reset it; CreateDataSource also sets it when
        /// there is nothing to build, so a following Test does nothing.
        /// </summary>
        private bool _isTested;
        /// <summary>
        /// Input values gathered for the last test run. GetTestInputValues leaves it null when its
        /// dialog is cancelled, and Test treats null and empty alike.
        /// </summary>
        private List<EngineTag> _inputTags = new List<EngineTag>();
        /// <summary>
        /// Set by Generate and cleared by ResetTagsView. While it is false, CreateDataSource
        /// returns null if the tree only holds the placeholder node or is empty.
        /// </summary>
        private bool _isGeneratedClicked;
        /// <summary>
        /// Identity given to every DataSourceBase built here: a new Guid for a new data source, or
        /// the edited data source's UniqueId, so a rebuilt data source keeps the identity it was
        /// opened with.
        /// </summary>
        private Guid _uniqueId;
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the name of the data source.
        /// </summary>
        public string DataSourceName
        {
            get { return _datasourceName; }
            set { _datasourceName = value; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        public StoredProcBuilder()
        {
            // InitializeComponent must run first so that ConnectionMethodComboBox exists before
            // items are added to it.
            InitializeComponent();
            // The two entries are the localized wizard and manual captions.
            // ConnectionMethodComboBox_SelectedIndexChanged and BuildMetaData later compare the
            // box's text against these same resources, so the keys used here and there must stay
            // the same.
            ConnectionMethodComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                "SQLConnection_Wizard", System.Globalization.CultureInfo.CurrentCulture));
            ConnectionMethodComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                "SQLConnection_Manual", System.Globalization.CultureInfo.CurrentCulture));
            // Selecting index 0 raises SelectedIndexChanged, so the control starts with the wizard
            // panel shown and the manual panel hidden.
            ConnectionMethodComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">The sp list fields.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            // Used for a new data source: it gets a fresh identity and an empty tag tree, and no
            // procedures are loaded until the user connects.
            try
            {
                // The wait cursor is put back to Default at the end of the try block.
                Cursor = Cursors.WaitCursor;
                _spListFields = spListFields;
                _templateMetadata = templateMetadata;
                // A fresh Guid marks this as a new data source; CreateDataSource copies it into
                // whatever it builds.
                _uniqueId = Guid.NewGuid();
                // The service must exist before anything else runs, since connecting, selecting a
                // procedure and generating all call it.
                _dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);
                TagsTreeView.TemplateMetadata = templateMetadata;
                // Shows the placeholder node and clears any cached data source and the generate
                // flag.
                ResetTagsView();
                Cursor = Cursors.Default;
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                // Each catch shows a localized caption plus the exception message.
                // LormevikSqlException is reported under the business caption, and the final
                // Exception catch shows anything else as a system error, so nothing thrown inside
                // the try leaves the method. The same chain is repeated in the other handlers.
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                // SOAP faults from the service are shown through their own helper instead of the
                // generic error dialog.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }

        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">The sp list fields.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
        {
            // Used to edit a saved data source. It restores the connection, the selected
            // procedure, each input mapping or typed value and the tag tree from dataSource, and
            // finally caches dataSource as the current result.
            try
            {
                Cursor = Cursors.WaitCursor;
                _spListFields = spListFields;
                _templateMetadata = templateMetadata;
                // Keeps the saved identity, which CreateDataSource copies into any data source
                // rebuilt from this panel.
                _uniqueId = dataSource.UniqueId;
                _dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);
                TagsTreeView.TemplateMetadata = templateMetadata;
                _datasourceName = dataSource.Name;
                // Only a StoredProcDataProviderBase carries connection details; with any other
                // provider the connection fields and the procedure selection are left as they are.
                StoredProcDataProviderBase dataProvider = dataSource.DataProvider as StoredProcDataProviderBase;
                if (dataProvider != null)
                {
                    // BuildMetaData always encrypts the string and sets this flag, so data sources
                    // saved from this control take the decrypt branch with the same key that
                    // BuildMetaData uses.
                    if (dataProvider.IsEncryptedConnectionString)
                        _connectionString = Tools.DecryptClientString(dataProvider.ConnectionString, "<client-connection-key>");
                    else
                        _connectionString = dataProvider.ConnectionString;
                    // The text box gets the full string in both modes, so switching to manual
                    // entry shows the string in use.
                    ConnectionStringTextBox.Text = _connectionString;
                    // A manual string is only restored into the text box. Selecting the manual
                    // item raises ConnectionMethodComboBox_SelectedIndexChanged, which shows the
                    // manual panel.
                    if (dataProvider.IsManualConnectionString)
                        ConnectionMethodComboBox.SelectedItem = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                            "SQLConnection_Manual", System.Globalization.CultureInfo.CurrentCulture);
                    else
                    {
                        // A wizard string is split back into server and database. For "Data
                        // Source=srv;Initial Catalog=Sales;Integrated Security=SSPI" this sets
                        // txtServerName to "srv" and txtDatabase to "Sales"; all other keys,
                        // including any credentials, are put in no field.
                        string[] keys = _connectionString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string connetionStringKey in keys)
                        {
                            // Keys are compared exactly after trimming, so spellings such as "data
                            // source" or "Server" are not recognized.
                            if (connetionStringKey.Split(new char[] { '=' })[0].Trim() == "Data Source")
                                txtServerName.Text = connetionStringKey.Split(new char[] { '=' })[1].Trim();
                            else if (connetionStringKey.Split(new char[] { '=' })[0].Trim() == "Initial Catalog")
                                txtDatabase.Text = connetionStringKey.Split(new char[] { '=' })[1].Trim();
                        }
                    }
                }

                // Loading procedures selects the first one, which raises
                // cmbProcedures_SelectedIndexChanged and builds its input rows; selecting the
                // saved procedure below rebuilds the rows for it. The rows must exist before the
                // tag loop maps saved values into them.
                LoadStoredProcedures();
                if (cmbProcedures.Items.Count > 0 && dataProvider != null)
                {
                    // FindStringExact returns -1 when the saved procedure is not in the loaded
                    // list; the first procedure then stays selected.
                    var index = cmbProcedures.FindStringExact(dataProvider.StoredProcedure);
                    if (index >= 0)
                        cmbProcedures.SelectedIndex = index;
                }
                // Saved tags drive three restorations: a DataTable tag turns the table option back
                // on with its name, a Mapped value reselects a list field, and a UserValue
                // rebuilds the row around the typed value.
                foreach (Tag tag in dataSource.Tags)
                {
                    if (tag.Type == typeof(DataTable).ToString())
                    {
                        // Setting Checked raises chkTableTag_CheckedChanged, which enables
                        // txtTableName and resets the tree; the tree is reloaded after this loop.
                        chkTableTag.Checked = true;
                        txtTableName.Text = tag.FriendlyName;

                    }
                    if (!String.IsNullOrEmpty(tag.Mapped))
                    {
                        foreach (Control control in InputFieldTable.Controls)
                        {
                            if (control is ComboBox)
                            {
                                // Saved names have the form <data source name>SQL.<input name>, so
                                // splitting on "SQL." and taking the second part recovers the
                                // input name; "OrdersSQL.CustomerId" gives "CustomerId", which
                                // must equal the Name the combo box got from its input tag.
                                if (control.Name == tag.Name.Split(new string[] { "SQL." }, StringSplitOptions.RemoveEmptyEntries)[1])
                                {
                                    ComboBox comboBox = control as ComboBox;
                                    for (int i = 0; i < comboBox.Items.Count; i++)
                                    {
                                        // Items are DataRowView rows because the combo box is
                                        // bound to a DataTable; column 0 is the "Name" column
                                        // holding the list-field key that was stored in Mapped.
                                        DataRowView dataRowView = (DataRowView)comboBox.Items[i];
                                        if (dataRowView.Row[0].ToString() == tag.Mapped)
                                        {
                                            comboBox.SelectedIndex = i;
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(tag.UserValue))
                    {
                        foreach (Control control in InputFieldTable.Controls)
                        {
                            if (control.Name == tag.Name.Split(new string[] { "SQL." }, StringSplitOptions.RemoveEmptyEntries)[1])
                            {
                                if (control is ComboBox)
                                {
                                    // Rebinding adds the "~UserValue~" row, with the saved value
                                    // as its display text. The loop below then selects that row.
                                    // Field_SelectedIndexChanged is detached meanwhile, so the
                                    // marker row does not open the enter-value dialog.
                                    (control as ComboBox).SelectedIndexChanged -= Field_SelectedIndexChanged;
                                    PopulateInputFieldWithUserValue((control as ComboBox), tag.UserValue);
                                    var comboBox = control as ComboBox;
                                    for (int i = 0; i < comboBox.Items.Count; i++)
                                    {
                                        DataRowView dataRowView = (DataRowView)comboBox.Items[i];
                                        if (dataRowView.Row[0].ToString() == "~UserValue~")
                                        {
                                            comboBox.SelectedIndex = i;
                                            break;
                                        }
                                    }
                                    comboBox.SelectedIndexChanged += Field_SelectedIndexChanged;
                                }
                                else if (control is TextBox && control.Name == tag.FriendlyName)
                                {
                                    // In SharePointAPI mode the row holds a text box, which is
                                    // matched on both its Name and the tag's FriendlyName and
                                    // simply refilled with the saved value.
                                    TextBox textBox = control as TextBox;
                                    textBox.Text = tag.UserValue;
                                }
                            }
                        }
                    }
                }
                // The tree is rebuilt from the saved tags rather than regenerated, so opening a
                // data source sends no output-tag query.
                TagsTreeView.NodesCollection.Clear();
                TagsTreeView.LoadDataSourceTags(dataSource);
                TagsTreeView.ExpandAll();
                // A data source without tags falls back to the placeholder node, which also clears
                // _dataSource; the assignment below sets it again.
                if (TagsTreeView.NodesCollection.Count == 0)
                {
                    ResetTagsView();
                }

                // Assigned last because the handlers raised above (procedure selection, table
                // checkbox and table name change, all through ResetTagsView) set _dataSource to
                // null. Caching it here lets GetDataSource hand back the saved data source
                // unchanged when the user edits nothing.
                _dataSource = dataSource;
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException val)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + val.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
            finally
            {
                // The cursor is reset in finally, so it is restored whether or not an exception
                // was shown.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets the final data source reference, based on the options selected.
        /// </summary>
        /// <returns></returns>
        public DataSourceBase GetDataSource()
        {
            // Called by the hosting form to collect the result. It returns the cached data source
            // if one exists and otherwise builds one; on any error it shows a message and returns
            // null.
            try
            {
                _dataSource = CreateDataSource();
                if (_dataSource != null)
                {
                    // An empty tag list only raises a warning dialog; the data source is still
                    // returned to the caller.
                    if (_dataSource.Tags == null || (_dataSource.Tags.Count == 0))
                    {
                        CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error",
                            System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags",
                            System.Globalization.CultureInfo.CurrentCulture));
                    }
                }
                return _dataSource;
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
            // Reached only after one of the catches above has shown its message.
            return null;
        }

        /// <summary>
        /// Handles the Click event of the BtnConnect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // In wizard mode the server and database are checked and credentials collected before
            // the string is built; in manual mode the typed string is used as it is. Both paths
            // end in LoadStoredProcedures.
            try
            {
                if (SQLWizardPanel.Visible)
                {
                    // An empty field raises a validation exception, which the catches below show
                    // with the validation caption, and no credentials dialog opens.
                    if (txtServerName.Text == string.Empty)
                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                            "Message_ValidationServerNameEmpty", CultureInfo.CurrentCulture));
                    if (txtDatabase.Text == string.Empty)
                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                            "Message_ValidationDatabaseName", CultureInfo.CurrentCulture));

                    // The dialog is given the current connection string. Cancelling it leaves the
                    // connection and the procedure list unchanged.
                    using (var credentialsDialog = new SqlCredentialsDialog(_connectionString))
                    {
                        if (credentialsDialog.ShowDialog() == DialogResult.OK)
                        {
                            // LoadStoredProcedures puts the cursor back to Default in its finally
                            // block.
                            Cursor = Cursors.WaitCursor;
                            // The text box is filled first and _connectionString is taken from it,
                            // so in both modes the two hold the same value.
                            ConnectionStringTextBox.Text = GetConnectionString(credentialsDialog.UserAuthenticationType, credentialsDialog.Login,
                                credentialsDialog.Password, credentialsDialog.Domain);
                            _connectionString = ConnectionStringTextBox.Text;
                            LoadStoredProcedures();
                        }
                    }
                }
                else
                {
                    // The manual string is not checked here; a string the service cannot use
                    // surfaces as an exception from LoadStoredProcedures and is shown by the
                    // catches below.
                    _connectionString = ConnectionStringTextBox.Text;
                    LoadStoredProcedures();
                }
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException LormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CmbProcedures control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cmbProcedures_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the input area for the selected procedure: it drops the old rows and tree,
            // asks the service for the procedure's input tags and adds one row per tag.
            try
            {
                // Generated tags belonged to the previous procedure, so the tree, the cached data
                // source and the generate flag are cleared first.
                ResetTagsView();
                InputFieldTable.Controls.Clear();
                // Rows are filled at index RowCount - 1 and RowCount is raised after each, so two
                // input tags land in rows 0 and 1 and leave RowCount at 3.
                InputFieldTable.RowCount = 1;
                // The service returns a serialized List<Tag>; the connection string, the procedure
                // name and the current culture's LCID are sent with the request.
                var inputTags =
                    Serialiser.DeserializeByteArray<List<Tag>>(_dataSourcesService.RetrieveSQLServerDataSourceInputTags(_connectionString,
                        cmbProcedures.SelectedItem.ToString(), CultureInfo.CurrentCulture.LCID));
                if (inputTags.Count > 0)
                {
                    FieldsAvailablePanel.Visible = false;
                    InputFieldTable.Visible = true;
                    // With more than three inputs the panel scrolls and the table is narrowed: 4
                    // tags give AutoScroll on and width 370, while 3 tags give AutoScroll off and
                    // width 375.
                    if (inputTags.Count > 3)
                    {
                        InputFieldPanel.AutoScroll = true;
                        InputFieldTable.Width = 370;
                    }
                    else
                    {
                        InputFieldPanel.AutoScroll = false;
                        InputFieldTable.Width = 375;
                    }
                }
                else
                {
                    // A procedure without inputs shows the fields-available panel in place of the
                    // empty table.
                    FieldsAvailablePanel.Visible = true;
                    InputFieldTable.Visible = false;
                }
                foreach (Tag inputTag in inputTags)
                {
                    var label = new LabelX();
                    label.Text = inputTag.FriendlyName;
                    // The label's Tag holds the input's type string; CreateDataSource reads it
                    // from the label, while the test paths read the same value from the input
                    // control's Tag.
                    label.Tag = inputTag.Type;
                    label.Size = new Size(100, 25);
                    label.AutoSize = true;
                    label.Style = eDotNetBarStyle.OfficeXP;
                    label.PaddingTop = 5;
                    label.Anchor = AnchorStyles.Left;
                    label.TextLineAlignment = StringAlignment.Center;
                    label.TextAlignment = StringAlignment.Near;
                    LabelX controlLabel = label;
                    InputFieldTable.SetColumn(controlLabel, 0);
                    InputFieldTable.SetRow(controlLabel, InputFieldTable.RowCount - 1);
                    InputFieldTable.Controls.Add(controlLabel);
                    // SharePointAPI templates get a free-text box per input; all other startup
                    // types get a combo box of list fields.
                    if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                    {
                        TextBox textBox = new TextBox();
                        textBox.Name = inputTag.Name;
                        textBox.Text = string.Empty;
                        textBox.Size = new Size(310, 25);
                        textBox.Tag = inputTag.Type;
                        DataTable fieldNames = new DataTable();
                        fieldNames.Columns.Add("Name");
                        fieldNames.Columns.Add("DisplayName");
                        fieldNames.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue",
                            System.Globalization.CultureInfo.CurrentCulture) });
                        foreach (string[] spListField in _spListFields)
                        {
                            fieldNames.Rows.Add(new object[] { spListField[0], spListField[1] });
                        }
                        InputFieldTable.SetColumn(textBox, 1);
                        InputFieldTable.SetRow(textBox, InputFieldTable.RowCount - 1);
                        InputFieldTable.Controls.Add(textBox);
                        InputFieldTable.RowCount++;
                    }
                    else
                    {
                        // The combo box Name is the input tag's Name, which InitializePanel uses
                        // to find the row again when restoring saved values.
                        var comboBox = new ComboBox
                        {
                            Name = inputTag.Name,
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Text = string.Empty,
                            Size = new Size(310, 25),
                            Tag = inputTag.Type
                        };

                        var fieldNames = new DataTable();
                        fieldNames.Columns.Add("Name");
                        fieldNames.Columns.Add("DisplayName");
                        // The first row is the "<Enter a value>" entry, which
                        // Field_SelectedIndexChanged turns into the enter-value dialog and which
                        // the build and test paths reject if it is still selected.
                        fieldNames.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", System.Globalization.CultureInfo.CurrentCulture) });

                        foreach (string[] spListField in _spListFields)
                        {
                            fieldNames.Rows.Add(new object[] { spListField[0], spListField[1] });
                        }

                        InputFieldTable.SetColumn(comboBox, 1);
                        InputFieldTable.SetRow(comboBox, InputFieldTable.RowCount - 1);
                        InputFieldTable.Controls.Add(comboBox);

                        // DisplayMember and ValueMember are set before DataSource so the binding
                        // uses the right columns from the start; SelectedValue then yields the
                        // "Name" column.
                        comboBox.DisplayMember = "DisplayName";
                        comboBox.ValueMember = "Name";
                        comboBox.DataSource = fieldNames;
                        if (_spListFields.Count > 0)
                        {
                            comboBox.SelectedIndex = 0;
                        }
                        // The handler is attached only after binding and the initial selection, so
                        // building the row does not open the enter-value dialog.
                        comboBox.SelectedIndexChanged += Field_SelectedIndexChanged;
                        InputFieldTable.RowCount++;
                    }
                }
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException LormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of an input field combo box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Field_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs when an input combo box changes. Choosing "<Enter a value>" opens the
            // enter-value dialog, and on OK the box is rebound with an extra "~UserValue~" row
            // carrying the typed text and that row is selected. Any change, including a cancelled
            // dialog, clears the tree and the cached data source, so Generate has to run again.
            try
            {
                var comboBoxField = (ComboBox)sender;
                var comboBoxValue = comboBoxField.SelectedValue.ToString();
                if (comboBoxValue == "<Enter a value>")
                {
                    using (var enterValueDialog = new EnterValueDialog())
                    {
                        enterValueDialog.DataSourceType = Lormevik.Generation.Common.Enumerations.DataSourceType.Sql;
                        if (enterValueDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The handler is detached so that selection changes during rebinding
                            // and the SelectedValue assignment below do not re-enter this method
                            // and open the dialog again.
                            comboBoxField.SelectedIndexChanged -= Field_SelectedIndexChanged;
                            PopulateInputFieldWithUserValue(sender as ComboBox, enterValueDialog.UserValue);
                            // SelectedValue matches on the "Name" column, so this selects the row
                            // whose display text is the typed value.
                            comboBoxField.SelectedValue = "~UserValue~";
                            comboBoxField.SelectedIndexChanged += Field_SelectedIndexChanged;
                        }
                    }
                }
                // The tree is cleared without adding the placeholder, so until Generate runs it is
                // empty, which CreateDataSource treats as nothing to build.
                TagsTreeView.NodesCollection.Clear();
                _dataSource = null;
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnGenerate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Builds or reuses the data source, shows its tags in the tree and then runs a test
            // with input values.
            try
            {
                // Clearing _isTested lets the Test call below run; setting _isGeneratedClicked
                // lets CreateDataSource build even though the tree only shows the placeholder.
                _isTested = false;
                _isGeneratedClicked = true;
                // Returns the cached _dataSource when no edit handler has cleared it since the
                // last build.
                _dataSource = CreateDataSource();
                TagsTreeView.NodesCollection.Clear();
                // CreateDataSource returns null when no host DataSourceBuilder form is found, and
                // the tree is then left empty.
                if (_dataSource == null)
                {
                    return;
                }
                TagsTreeView.LoadDataSourceTags(_dataSource);
                TagsTreeView.ExpandAll();
                // ResetTagsView also clears _dataSource, so a test that then reaches
                // ShowTestResult(List) fails with the no-tags validation message.
                if (TagsTreeView.NodesCollection.Count == 0)
                {
                    ResetTagsView();
                }
                // Test does not show errors itself but rethrows them, so its failures land in the
                // catches below.
                Test();
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the ChkTableTag control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void chkTableTag_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The table name box is editable only while the DataTable option is on. Changing
                // the option changes what the service returns, so the tree, the cache and the
                // tested flag are all reset.
                txtTableName.Enabled = chkTableTag.Checked;
                ResetTagsView();
                _dataSource = null;
                _isTested = false;
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + exception.Message);
            }
        }

        private void txtTableName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The table name becomes the DataTable tag's name, so the generated tags are
                // discarded; _isTested is left as it is here.
                ResetTagsView();
            }
            catch (LormevikSqlException lormevikSqlException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + lormevikSqlException.Message);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + "" + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Handles the LinkCliked event of the LnkLearnMoreStoredProcBuilder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void lnkLearnMoreStoredProcBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the parent form, the link, the localized caption and text, and a clone of the
            // balloon component's caption image instead of the shared instance.
            CommonFunctions.ShowLearnMoreBalloon(FindForm(), lnkLearnMoreStoredProcBuilder,
                ResourceManager.GetGlobalResourceObject("Message_SQLServer", CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject("Message_LearnMoreSQLServerDesigner", CultureInfo.CurrentCulture),
                (Image)balloonTipLearnMore.CaptionImage.Clone());
        }
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="authenticationMode">
        ///     The authentication mode.
        /// </param>
        /// <param name="username">
        ///     The Username.
        /// </param>
        /// <param name="password">
        ///     The password.
        /// </param>
        /// <param name="domain">
        ///     The Domain.
        /// </param>
        /// <returns>
        ///     The SQL connection string.
        /// </returns>
        private string GetConnectionString(UserSecurity.AuthenticationType authenticationMode, string username, string password, string domain)
        {
            if (domain != string.Empty)
            {
                username = domain + "\\" + username;
            }
            if (authenticationMode == UserSecurity.AuthenticationType.SQL)
            {
                return string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};", txtServerName.Text, txtDatabase.Text, username, password);
            }
            // Every other authentication type uses integrated security and ignores the user,
            // domain and password; InitializePanel's parser reads back only Data Source and
            // Initial Catalog from either form.
            return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=SSPI", txtServerName.Text, txtDatabase.Text);
        }

        /// <summary>
        /// Populates the input field with user value.
        /// </summary>
        /// <param name="inputField">The input field.</param>
        /// <param name="userValue">Value of the user.</param>
        private void PopulateInputFieldWithUserValue(ComboBox inputField, string userValue)
        {
            try
            {
                // Rebuilds the box's rows as "<Enter a value>", a "~UserValue~" row whose display
                // text is userValue, and then every list field. Because the display column holds
                // userValue, the box's Text reads back the typed value, which CreateDataSource and
                // the test paths use as the input value.
                var userValueTable = new DataTable();
                userValueTable.Columns.Add("Name");
                userValueTable.Columns.Add("FriendlyName");
                userValueTable.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", System.Globalization.CultureInfo.CurrentCulture) });
                userValueTable.Rows.Add(new object[] { "~UserValue~", userValue });
                foreach (string[] spListField in _spListFields)
                {
                    userValueTable.Rows.Add(new object[] { spListField[0], spListField[1] });
                }
                // Callers detach Field_SelectedIndexChanged before calling this, so selection
                // changes caused by the new binding do not open the enter-value dialog.
                inputField.DataSource = userValueTable;
                inputField.DisplayMember = "FriendlyName";
                inputField.ValueMember = "Name";
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException LormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikSystemException.Message);
            }
            catch (LormevikValidationException LormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + LormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + 
                    Environment.NewLine + exception.Message);
            }
        }


        /// <summary>
        /// Tests the Data Source
        /// </summary>
        public void Test()
        {
            // Runs the selected procedure with input values and shows the results dialog. It
            // returns at once if the data source was already tested; errors are not shown here but
            // rethrown after the tree is cleared, so every caller must catch them.
            if (_isTested)
                return;
            try
            {
                // The service timeout is raised before the procedure is run.
                _dataSourcesService.Timeout = 1800000;
                if (cmbProcedures.SelectedItem != null)
                {
                    // With a built data source the name is read again from the host form and must
                    // not be blank; without one, a test that reaches ShowTestResult(List) fails
                    // with the no-tags message.
                    if (_dataSource != null)
                    {
                        // The hosting form is cast to DataSourceBuilder; a form of another type
                        // raises InvalidCastException, which the catch below handles by clearing
                        // the tree and rethrowing.
                        var dataSourceBuilder = (DataSourceBuilder)Parent.FindForm();
                        if (dataSourceBuilder != null)
                        {
                            if (dataSourceBuilder.DatasourceName.Trim() == string.Empty)
                            {
                                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", CultureInfo.CurrentCulture));
                            }
                            _datasourceName = dataSourceBuilder.DatasourceName;
                        }
                    }
                    // Without stored inputs the user is asked for values again through
                    // ShowTestResult(); otherwise the values gathered earlier, such as during
                    // CreateDataSource, are reused.
                    if (_inputTags == null || _inputTags.Count == 0)
                    {
                        ShowTestResult();
                    }
                    else
                    {
                        ShowTestResult(_inputTags);
                    }
                }
                // Set only when nothing threw; a failed test leaves _isTested false so the next
                // Test call tries again.
                _isTested = true;
            }
            catch (Exception)
            {
                // The tree is cleared so no tags from a failed test stay on screen, and the
                // exception goes on to the caller.
                TagsTreeView.NodesCollection.Clear();
                throw;
            }
        }

        /// <summary>
        /// Collects one typed EngineTag per input row for the output-tag query. The SelectListItem
        /// dialog supplies values for mapped list fields; on OK each row is read, on cancel the
        /// result is null, and with no input rows an empty list is returned without any dialog.
        /// </summary>
        private List<EngineTag> GetTestInputValues()
        {
            _inputTags = new List<EngineTag>();
            if (InputFieldTable.Controls.Count > 0)
            {
                // The dialog gets the template metadata and the list-field pairs; its InputFields,
                // keyed by a field's index-0 key, supplies the value for a row mapped to that
                // field.
                using (var selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                {
                    if (selectListItem.ShowDialog() == DialogResult.OK)
                    {
                        foreach (Control control in InputFieldTable.Controls)
                        {
                            if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                            {
                                if (control is TextBox)
                                {
                                    var textControl = control as TextBox;
                                    // The row's label sits in column 0 of the same row, and its
                                    // text is the input name sent to the service.
                                    var cellPosition = InputFieldTable.GetPositionFromControl(control);
                                    var labelControl = InputFieldTable.GetControlFromPosition(0, cellPosition.Row);
                                    var inputName = labelControl.Text;
                                    if (textControl.Text == string.Empty)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                            CultureInfo.CurrentCulture) + labelControl.Text);
                                    }
                                    object inputValue = null;
                                    if (textControl.Text != string.Empty)
                                    {
                                        inputValue = textControl.Text;
                                    }
                                    else
                                    {
                                        foreach (string[] spListField in _spListFields)
                                        {
                                            if (spListField[0] == textControl.Text)
                                            {
                                                var fieldName = spListField;
                                                if (selectListItem.InputFields != null) inputValue = selectListItem.InputFields[fieldName[0]];
                                                break;
                                            }
                                        }
                                    }
                                    // The input's type string from the control's Tag is turned
                                    // into an XML data type name and then into a System.Type; when
                                    // Type.GetType returns null, TagValue is left unset but the
                                    // tag is still added.
                                    var xmlDataType = Tools.GetXMLDataType(textControl.Tag.ToString());
                                    var inputDataType = System.Type.GetType(xmlDataType);
                                    var engineTag = new EngineTag();
                                    try
                                    {
                                        engineTag.TagName = inputName;
                                        engineTag.TagDataType = inputDataType;
                                        // Convert.ChangeType coerces the value to the input's
                                        // type: if that type is System.Int32, "12" becomes 12
                                        // while "abc" throws, and the catch reports the input name
                                        // as having a value of the wrong type.
                                        if (inputDataType != null) engineTag.TagValue = Convert.ChangeType(inputValue, inputDataType);
                                        _inputTags.Add(engineTag);

                                    }
                                    catch (Exception)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",
                                            CultureInfo.CurrentCulture) + inputName);
                                    }
                                }
                            }
                            else
                            {
                                if (control is ComboBox)
                                {
                                    var comboControl = control as ComboBox;
                                    var cellPosition = InputFieldTable.GetPositionFromControl(control);
                                    var labelControl = InputFieldTable.GetControlFromPosition(0, cellPosition.Row);
                                    var inputName = labelControl.Text;
                                    // "<Enter a value>" still selected means no value was chosen,
                                    // which stops the whole collection with a validation message
                                    // naming the input.
                                    if (comboControl.SelectedValue.ToString() == "<Enter a value>")
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                            CultureInfo.CurrentCulture) + labelControl.Text);
                                    }
                                    object inputValue = null;
                                    // A typed value is read from the box's Text, which shows the
                                    // "~UserValue~" row's display text; otherwise the selected key
                                    // is looked up in _spListFields and its value is taken from
                                    // the dialog.
                                    if (comboControl.SelectedValue.ToString() == "~UserValue~")
                                    {
                                        inputValue = comboControl.Text;
                                    }
                                    else
                                    {
                                        foreach (string[] spListField in _spListFields)
                                        {
                                            if (spListField[0] == comboControl.SelectedValue.ToString())
                                            {
                                                var fieldName = spListField;
                                                if (selectListItem.InputFields != null) inputValue = selectListItem.InputFields[fieldName[0]];
                                                break;
                                            }
                                        }
                                    }
                                    var xmlDataType = Tools.GetXMLDataType(comboControl.Tag.ToString());
                                    var inputDataType = System.Type.GetType(xmlDataType);
                                    var engineTag = new EngineTag();
                                    try
                                    {
                                        engineTag.TagName = inputName;
                                        engineTag.TagDataType = inputDataType;
                                        if (inputDataType != null) engineTag.TagValue = Convert.ChangeType(inputValue, inputDataType);
                                        _inputTags.Add(engineTag);

                                    }
                                    catch (Exception)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",
                                            CultureInfo.CurrentCulture) + inputName);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Cancelling the dialog yields null, which CreateDataSource still
                        // serializes and sends to the service and which Test treats as having no
                        // stored inputs.
                        _inputTags = null;
                    }
                }
            }

            return _inputTags;
        }

        /// <summary>
        /// Resets the tags view.
        /// </summary>
        private void ResetTagsView()
        {
            // Returns the control to the not-generated state: the flag and the cache are cleared,
            // and a single placeholder node with an empty key and the no-tags message is shown.
            // CreateDataSource recognizes this empty-keyed first node as nothing to build.
            _isGeneratedClicked = false;
            _dataSource = null;
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Loads the stored procedures.
        /// </summary>
        private void LoadStoredProcedures()
        {
            try
            {

                // Queries the service for the procedures reachable with _connectionString. There
                // is no catch, so a failure goes to the caller's handler while the finally block
                // still resets the cursor and the panels.
                var storedProcedures = _dataSourcesService.RetrieveSQLServerDataSourceStoredProcedures(_connectionString);
                // The list is cleared only after the service call has returned, so a failed call
                // keeps the earlier list.
                cmbProcedures.Items.Clear();
                foreach (var procedure in storedProcedures)
                {
                    cmbProcedures.Items.Add(procedure);
                }
                // Selecting the first procedure raises cmbProcedures_SelectedIndexChanged, which
                // fetches the procedure's inputs and builds their rows.
                if (cmbProcedures.Items.Count > 0) cmbProcedures.SelectedIndex = 0;
            }
            finally
            {
                Cursor = Cursors.Default;
                // The panels and the Generate button follow the item count even after a failure:
                // an empty list disables Generate and shows the fields-available panel, and a
                // non-empty list enables it.
                if (cmbProcedures.Items.Count > 0)
                {
                    cmbProcedures.SelectedIndex = 0;
                    FieldsAvailablePanel.Visible = false;
                    InputFieldTable.Visible = true;
                    btnGenerate.Enabled = true;
                }
                else
                {
                    FieldsAvailablePanel.Visible = true;
                    InputFieldTable.Visible = false;
                    btnGenerate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Creates the stored procedure data source.
        /// </summary>
        /// <returns></returns>
        private DataSourceBase CreateDataSource()
        {
            // Builds a new DataSourceBase from the current choices or returns early. Output tags
            // come from the service, input tags from the rows in InputFieldTable and provider
            // metadata from BuildMetaData; validation failures are thrown to the caller.
            try
            {
                if (!_isGeneratedClicked)
                {
                    // Without Generate, an empty tree or the placeholder node means nothing was
                    // generated; _isTested is set so a later Test call does nothing, and null is
                    // returned.
                    if (TagsTreeView.NodesCollection.Count == 0 || TagsTreeView.NodesCollection[0].Name == string.Empty)
                    {
                        _isTested = true;
                        return null;
                    }
                }

                // A data source that no edit handler has cleared is reused as is, including one
                // restored by InitializePanel.
                if (_dataSource != null)
                {
                    return _dataSource;
                }
                _dataSourcesService.Timeout = 1800000;
                Cursor = Cursors.WaitCursor;
                // The data source name is read from the host form; without such a form nothing is
                // built.
                var dataSourceBuilder = (DataSourceBuilder)Parent.FindForm();
                if (dataSourceBuilder == null)
                {
                    return null;
                }
                _datasourceName = dataSourceBuilder.DatasourceName;
                List<EngineTag> engineTags = new List<EngineTag>();
                // With no procedure selected, engineTags stays empty and only input tags are
                // added.
                if (cmbProcedures.SelectedItem != null && cmbProcedures.SelectedItem.ToString() != string.Empty)
                {
                    // This may open the SelectListItem dialog. Its values are serialized and sent
                    // with the procedure name and the table option, and the reply is deserialized
                    // into the output EngineTags.
                    var inputValues = GetTestInputValues();
                    var engineTagByteArray =
                        _dataSourcesService.RetrieveSQLServerDataSourceTags(_connectionString, cmbProcedures.SelectedItem.ToString(),
                            Serialiser.SerializeToByteArray(inputValues), chkTableTag.Checked);
                    engineTags = Serialiser.DeserializeByteArray<List<EngineTag>>(engineTagByteArray);
                }
                var dataSource = new DataSourceBase
                {
                    Name = _datasourceName,
                    Tags = new List<Tag>(),
                    UniqueId = _uniqueId
                };
                foreach (EngineTag engineTag in engineTags)
                {
                    string engineTagType;
                    // An output whose value is null is recorded as a String with an empty value,
                    // whatever its TagDataType says.
                    if (engineTag.TagValue == null)
                    {
                        engineTagType =
                            typeof(String).FullName;
                        engineTag.TagValue = string.Empty;
                    }
                    else
                    {
                        engineTagType = engineTag.TagDataType.FullName;
                    }
                    // A DataTable output becomes one table tag named from txtTableName, with a
                    // child tag per column; data source "Orders", table name "Lines" and column
                    // "Qty" give "OrdersSQL.Lines" with the child "OrdersSQL.Qty".
                    if (engineTagType == typeof(DataTable).FullName)
                    {
                        var engineTagValue = engineTag.TagValue as DataTable;

                        var dataTableTag = new Tag
                        {
                            Name = _datasourceName + "SQL." + txtTableName.Text,
                            FriendlyName = txtTableName.Text,
                            Type = typeof(DataTable).ToString(),
                            IsTable = true.ToString(),
                            IsInputTag = false.ToString(),
                            IsImageTag = false.ToString(),
                            ChildTags = new List<Tag>()
                        };
                        // A DataTable output whose value is null gets a table tag with no child
                        // tags.
                        if (engineTagValue != null)
                        {
                            foreach (DataColumn column in engineTagValue.Columns)
                            {
                                // Child tags get the column's .NET type name and are marked as
                                // image tags when that name is "System.Byte[]"; they point to the
                                // table tag through Parent but are not given a DataSourceBase.
                                var colTag = new Tag
                                {
                                    Name = _datasourceName + "SQL." + column.ColumnName,
                                    FriendlyName = column.ColumnName,
                                    Type = column.DataType.FullName,
                                    IsInputTag = false.ToString(),
                                    IsTable = false.ToString(),
                                    IsImageTag = column.DataType.FullName == (typeof(byte[]).ToString()) ? true.ToString() : false.ToString(),
                                    Parent = dataTableTag
                                };
                                dataTableTag.ChildTags.Add(colTag);
                            }
                        }
                        dataTableTag.DataSourceBase = dataSource;
                        dataSource.Tags.Add(dataTableTag);
                    }
                    else
                    {
                        // Each scalar output becomes one flat tag, with the same byte-array rule
                        // for IsImageTag.
                        var tag = new Tag
                        {
                            Name = _datasourceName + "SQL." + engineTag.TagName,
                            FriendlyName = engineTag.TagName,
                            Type = engineTagType,
                            IsInputTag = false.ToString(),
                            IsTable = false.ToString(),
                            IsImageTag = engineTagType ==
                                         (typeof(byte[]).ToString())
                                         ? true.ToString()
                                         : false.ToString(),
                            DataSourceBase = dataSource
                        };
                        dataSource.Tags.Add(tag);
                    }
                }
                // Input tags are made from the labels, one per row, and the value control is found
                // in column 1 of the label's row. Each input tag gets either a UserValue or a
                // Mapped list key, never both.
                foreach (Control control in InputFieldTable.Controls)
                {
                    if (control is LabelX)
                    {
                        var labelControl = control as LabelX;
                        // Unlike output tags, the type comes from Tools.GetXMLDataType applied to
                        // the label's type string.
                        var tag = new Tag
                        {
                            Name = _datasourceName + "SQL." + labelControl.Text,
                            FriendlyName = labelControl.Text,
                            Type = Tools.GetXMLDataType(control.Tag.ToString()),
                            IsInputTag = true.ToString()
                        };

                        if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                        {
                            TextBox textControl =
                                (TextBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                            // In SharePointAPI mode any non-empty text becomes UserValue, and an
                            // empty box throws a validation exception naming the input.
                            if (textControl.Text != String.Empty)
                            {
                                tag.UserValue = textControl.Text;
                            }
                            else
                            {
                                if (textControl.Text == string.Empty)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                    CultureInfo.CurrentCulture) + labelControl.Text);
                                }
                                tag.Mapped = textControl.Text;
                            }
                        }
                        else
                        {
                            var comboControl = (ComboBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(control));
                            // "~UserValue~" stores the typed text as UserValue, "<Enter a value>"
                            // throws, and any other selection stores the list-field key as Mapped,
                            // which InitializePanel later reselects.
                            if (comboControl.SelectedValue.ToString() == "~UserValue~")
                            {
                                tag.UserValue = comboControl.Text;

                            }
                            else
                            {
                                if (comboControl.SelectedValue.ToString() == "<Enter a value>")
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                    CultureInfo.CurrentCulture) + labelControl.Text);
                                }
                                tag.Mapped = comboControl.SelectedValue.ToString();
                            }
                        }
                        tag.IsTable = false.ToString();
                        tag.IsImageTag = false.ToString();
                        tag.DataSourceBase = dataSource;
                        dataSource.Tags.Add(tag);
                    }
                }
                // Provider metadata is attached last; a validation exception above returns
                // nothing, so the caller's _dataSource keeps its previous value.
                BuildMetaData(dataSource);
                return dataSource;
            }
            finally
            {
                // The wait cursor set above is restored even when validation throws.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the meta data.
        /// </summary>
        /// <param name="spDatasourceBase">The sp datasource base.</param>
        private void BuildMetaData(DataSourceBase spDatasourceBase)
        {
            // Describes how to run the data source again: provider type SqlSP as an
            // invariant-culture number, the encrypted connection string and procedure name when a
            // procedure is selected, and the connection mode.
            var spDataSource = new StoredProcDataProviderBase();
            spDataSource.Type = ((int)Enumerations.DataSourceType.SqlSP).ToString(CultureInfo.InvariantCulture);
            if (cmbProcedures.SelectedItem != null && cmbProcedures.SelectedItem.ToString() != string.Empty)
            {
                spDataSource.ConnectionString = Tools.EncryptClientString(_connectionString, "<client-connection-key>");
                spDataSource.StoredProcedure = cmbProcedures.SelectedItem.ToString();
            }
            // Anything other than the wizard caption counts as manual; InitializePanel uses this
            // flag to choose between restoring only the text box and parsing out the server and
            // database.
            spDataSource.IsManualConnectionString = ConnectionMethodComboBox.Text != Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                            "SQLConnection_Wizard", System.Globalization.CultureInfo.CurrentCulture);
            // Set to true because the string is encrypted above; when no procedure is selected, no
            // connection string is set at all.
            spDataSource.IsEncryptedConnectionString = true;
            spDatasourceBase.DataProvider = spDataSource;
        }

        /// <summary>
        /// Shows the test result.
        /// </summary>
        private void ShowTestResult()
        {
            // Gathers input values through the SelectListItem dialog, in the same way as
            // GetTestInputValues, and on OK runs the test with them; cancelling shows nothing and
            // leaves _inputTags empty.
            _inputTags = new List<EngineTag>();
            if (_inputTags.Count > 0 && InputFieldTable.Controls.Count <= 0)
            {
                ShowTestResult(_inputTags);
                return;
            }
            using (var selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
            {
                if (selectListItem.ShowDialog() == DialogResult.OK)
                {
                    foreach (Control control in InputFieldTable.Controls)
                    {
                        if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
                        {
                            if (control is TextBox)
                            {
                                var textControl = control as TextBox;
                                var cellPosition = InputFieldTable.GetPositionFromControl(control);
                                var labelControl = InputFieldTable.GetControlFromPosition(0, cellPosition.Row);
                                var inputName = labelControl.Text;
                                if (textControl.Text == string.Empty)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                        CultureInfo.CurrentCulture) + labelControl.Text);
                                }
                                object inputValue = null;
                                if (textControl.Text != string.Empty)
                                {
                                    inputValue = textControl.Text;
                                }
                                else
                                {
                                    foreach (string[] spListField in _spListFields)
                                    {
                                        if (spListField[0] == textControl.Text)
                                        {
                                            var fieldName = spListField;
                                            if (selectListItem.InputFields != null)
                                                inputValue = selectListItem.InputFields[fieldName[0]];
                                            break;
                                        }
                                    }
                                }
                                var xmlDataType = Tools.GetXMLDataType(textControl.Tag.ToString());
                                var inputDataType = System.Type.GetType(xmlDataType);
                                var engineTag = new EngineTag();
                                try
                                {
                                    engineTag.TagName = inputName;
                                    engineTag.TagDataType = inputDataType;
                                    if (inputDataType != null) engineTag.TagValue = Convert.ChangeType(inputValue, inputDataType);
                                    _inputTags.Add(engineTag);

                                }
                                catch (Exception)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",
                                        CultureInfo.CurrentCulture) + inputName);
                                }
                            }
                        }
                        else
                        {
                            if (control is ComboBox)
                            {
                                var comboControl = control as ComboBox;
                                var cellPosition = InputFieldTable.GetPositionFromControl(control);
                                var labelControl = InputFieldTable.GetControlFromPosition(0, cellPosition.Row);
                                var inputName = labelControl.Text;
                                if (comboControl.SelectedValue.ToString() == "<Enter a value>")
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue",
                                        CultureInfo.CurrentCulture) + labelControl.Text);
                                }
                                object inputValue = null;
                                if (comboControl.SelectedValue.ToString() == "~UserValue~")
                                {
                                    inputValue = comboControl.Text;
                                }
                                else
                                {
                                    foreach (string[] spListField in _spListFields)
                                    {
                                        if (spListField[0] == comboControl.SelectedValue.ToString())
                                        {
                                            var fieldName = spListField;
                                            if (selectListItem.InputFields != null)
                                                inputValue = selectListItem.InputFields[fieldName[0]];
                                            break;
                                        }
                                    }
                                }
                                var xmlDataType = Tools.GetXMLDataType(comboControl.Tag.ToString());
                                var inputDataType = System.Type.GetType(xmlDataType);
                                var engineTag = new EngineTag();
                                try
                                {
                                    engineTag.TagName = inputName;
                                    engineTag.TagDataType = inputDataType;
                                    if (inputDataType != null) engineTag.TagValue = Convert.ChangeType(inputValue, inputDataType);
                                    _inputTags.Add(engineTag);

                                }
                                catch (Exception)
                                {
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect",
                                        CultureInfo.CurrentCulture) + inputName);
                                }
                            }
                        }
                    }
                    ShowTestResult(_inputTags);
                }
            }
        }

        /// <summary>
        /// Shows the test result.
        /// </summary>
        /// <param name="inputTags">The input tags.</param>
        private void ShowTestResult(List<EngineTag> inputTags)
        {
            // Sends the procedure, the inputs and the table option to the service and shows the
            // returned EngineTags next to the data source's tags in TagTestResults. A missing data
            // source or one without tags raises the no-tags validation message before any query is
            // sent.
            var tagList = _dataSource != null ? _dataSource.Tags : null;
            if (_dataSource == null || _dataSource.Tags.Count == 0)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoTags", CultureInfo.CurrentCulture));
            }
            // Runs the procedure through the service again with the given inputs, so the results
            // dialog shows the output of this run.
            var engineTagByteArray = _dataSourcesService.RetrieveSQLServerDataSourceTags(_connectionString, cmbProcedures.SelectedItem.ToString(), Serialiser.SerializeToByteArray(inputTags), chkTableTag.Checked);
            if (chkTableTag.Checked)
            {
                var engineTags = Serialiser.DeserializeByteArray<List<EngineTag>>(engineTagByteArray);
                foreach (EngineTag engineTag in engineTags)
                {
                    if (engineTag.TagDataType == typeof(DataTable))
                    {
                        var dataTableValue = (DataTable)engineTag.TagValue;
                        dataTableValue.TableName = txtTableName.Text;
                        break;
                    }
                }
            }
            // The results dialog is modal and is disposed when it closes.
            using (var testResultsForm = new TagTestResults(Serialiser.DeserializeByteArray<List<EngineTag>>(engineTagByteArray), tagList))
            {
                testResultsForm.ShowDialog();

            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ConnectionMethodComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ConnectionMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Swaps the wizard and manual panels by comparing the visible caption with the
            // resources added in the constructor; text matching neither leaves both panels as they
            // are.
            if (ConnectionMethodComboBox.Text == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                            "SQLConnection_Wizard", System.Globalization.CultureInfo.CurrentCulture))
            {
                SQLWizardPanel.Visible = true;
                SQLSpecifyPanel.Visible = false;
            }
            else if (ConnectionMethodComboBox.Text == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(
                "SQLConnection_Manual", System.Globalization.CultureInfo.CurrentCulture))
            {
                SQLWizardPanel.Visible = false;
                SQLSpecifyPanel.Visible = true;
            }
        }
        #endregion
    }
}
