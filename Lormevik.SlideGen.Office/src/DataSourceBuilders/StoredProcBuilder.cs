/*
 * Lets a user pick a SQL Server stored procedure, link each of its input parameters to a list
 * field or a typed value, and turn the procedure's output into a named, tagged data source with a
 * preview. InitializePanel binds the data-sources web service and, when editing, restores the
 * connection, procedure, table option and parameter choices from a saved source. Connecting fills
 * cmbProcedures, and selecting a procedure builds one label-and-input row per parameter in
 * InputFieldTable. Generate runs CreateDataSource, which calls the service with test inputs and
 * builds output and input tags, then Test shows the results. _dataSource acts as a cache that
 * CreateDataSource returns as is, so every handler that changes an input clears it.
 * InitializePanel must run before any handler that calls the service.
 */
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.WSDataSources;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
	/// <summary>
	/// Represents sql server stored procedures as tag datasource
	/// </summary>
	public partial class StoredProcBuilder : UserControl, IDataSourceBuilder
	{
		#region Member Variables

		/// <summary>
		/// Supplies ServerUrl for the service and the StartupType that decides whether parameter
		/// rows get text boxes (SharePointAPI) or combo boxes.
		/// </summary>
		private TemplateMetadata _templateMetadata;
		/// <summary>
		/// Copied from the parent DataSourceBuilder form in CreateDataSource and Test, and put in
		/// front of every tag Name, directly before "SQL.".
		/// </summary>
		private string _datasourceName = string.Empty;
		/// <summary>
		/// Cached result of CreateDataSource; while it is non-null, CreateDataSource returns it
		/// without calling the service, so ResetTagsView and the change handlers set it to null to
		/// force a rebuild.
		/// </summary>
		private DataSourceBase _dataSource;
		/// <summary>
		/// Assigned only in InitializePanel; every service call in the other methods depends on it.
		/// </summary>
		private DataSources _dataSourcesService;
		/// <summary>
		/// When true, Test returns at once. It is set after a successful preview, or when
		/// CreateDataSource finds nothing generated, and cleared by Generate and the table-tag
		/// checkbox.
		/// </summary>
		private bool _isTested;
		/// <summary>
		/// Set by Generate and cleared by ResetTagsView; while false, CreateDataSource returns null
		/// if the tree holds only the placeholder node.
		/// </summary>
		private bool _isGeneratedClicked;
		/// <summary>
		/// Each entry is read as [0] = field name (the combo value) and [1] = display text; these
		/// rows follow the fixed entries in every parameter combo.
		/// </summary>
		private List<string[]> _spListFields = new List<string[]>();
		/// <summary>
		/// A new GUID for a new source or the saved source's id when editing, stamped on each
		/// DataSourceBase that CreateDataSource builds.
		/// </summary>
		private Guid _uniqueId;
		/// <summary>
		/// Held in plain text; it is only encrypted when BuildMetaData copies it into the provider.
		/// </summary>
		private string _connectionString = string.Empty;
		/// <summary>
		/// Typed test values for the parameters; Test reuses them when non-empty and otherwise asks
		/// for new ones through ShowTestResult().
		/// </summary>
		private List<EngineTag> _inputTags = new List<EngineTag>();
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor to initialize stored procedure builder control
		/// </summary>
		public StoredProcBuilder()
		{
			// The designer controls must exist before the method combo can be filled.
			InitializeComponent();
			// The combo items are the resource values themselves;
			// ConnectionMethodComboBox_SelectedIndexChanged and BuildMetaData compare the combo
			// text against these same two resources, so index 0 is the wizard and index 1 is
			// manual entry.
			ConnectionMethodComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("SQLConnection_Wizard", CultureInfo.CurrentCulture));
			ConnectionMethodComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("SQLConnection_Manual", CultureInfo.CurrentCulture));
			// Moving from no selection to index 0 raises SelectedIndexChanged (wired in
			// InitializeComponent), which shows the wizard panel and hides the manual
			// connection-string panel.
			ConnectionMethodComboBox.SelectedIndex = 0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the SQL Server stored procedure tag data source.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> that represents the name of the SQL Server tag data source.
		/// </value>
		public string DataSourceName
		{
			get { return _datasourceName; }
			set { _datasourceName = value; }
		}

		#endregion

		#region IDataSourceBuilder Members

		/// <summary>
		/// Initializes the <see cref="StoredProcBuilder"/> user control.
		/// </summary>
		/// <param name="templateMetadata">Template metadata which holds server details</param>
		/// <param name="spListFields">A <see cref="List<string[]>"/> that represents sharepoint list fields</param>
		public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				_spListFields = spListFields;

				_templateMetadata = templateMetadata;

				// A fresh identity for a data source that has not been saved yet; the other
				// overload keeps the saved one instead.
				_uniqueId = Guid.NewGuid();

				// Binds the service to the template's server; later calls such as
				// LoadStoredProcedures and cmbProcedures_SelectedIndexChanged use this instance.
				_dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);

				TagsTreeView.TemplateMetadata = templateMetadata;
				// Puts the "no tags" placeholder in the tree and clears the generated flag and
				// cached source.
				ResetTagsView();
				Cursor = Cursors.Default;
			}
			catch (LormevikSqlException exp)
			{
				// Errors are shown and not rethrown, so a failure leaves the fields assigned
				// before the throw in place. A LormevikSqlException is reported under the business
				// caption. Derived exception types must come before the final catch of Exception.
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Initializes the <see cref="StoredProcBuilder"/> user control.
		/// </summary>
		/// <param name="templateMetadata">Template metadata which holds server details</param>
		/// <param name="spListFields">A <see cref="List<string[]>"/> that represents sharepoint list fields</param>
		/// <param name="dataSource">A <see cref="DataSourceBase"/> that represents the stored procedure datasource object to be initialized with.</param>
		public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				_spListFields = spListFields;

				_templateMetadata = templateMetadata;

				// Keeps the saved identity so the rebuilt data source replaces the one being
				// edited.
				_uniqueId = dataSource.UniqueId;

				_dataSourcesService = ServiceManager.GetDataSourcesService(templateMetadata.ServerUrl);

				TagsTreeView.TemplateMetadata = templateMetadata;

				_datasourceName = dataSource.Name;

				// If the saved provider is not a StoredProcDataProviderBase, the connection fields
				// stay empty and the procedure reselection below is skipped.
				StoredProcDataProviderBase sqlDataProvider = dataSource.DataProvider as StoredProcDataProviderBase;

				if (sqlDataProvider != null)
				{
					// The flag set by BuildMetaData tells whether the stored string has to go
					// through Tools.DecryptClientString first.
					if (sqlDataProvider.IsEncryptedConnectionString)
					{
						_connectionString = Tools.DecryptClientString(sqlDataProvider.ConnectionString, "ENCRYPTION_KEY_PLACEHOLDER");
					}
					else
					{
						_connectionString = sqlDataProvider.ConnectionString;
					}

					// The manual-entry text box always gets the plain connection string, whichever
					// connection method is then selected.
					ConnectionStringTextBox.Text = _connectionString;

					if (sqlDataProvider.IsManualConnectionString)
					{
						// Selecting the manual item raises
						// ConnectionMethodComboBox_SelectedIndexChanged, which shows the
						// connection-string panel in place of the wizard fields.
						ConnectionMethodComboBox.SelectedItem = ResourceManager.GetGlobalResourceObject("SQLConnection_Manual", CultureInfo.CurrentCulture);
					}
					else
					{
						// Wizard mode keeps no server or database fields of its own, so they are
						// read back from the connection string. For "Data Source=srv;Initial
						// Catalog=db;Integrated Security=SSPI" the three parts give "srv" for the
						// server box and "db" for the database box, and the third part is ignored.
						var connectionParts = _connectionString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

						foreach (string connectionPart in connectionParts)
						{
							if (connectionPart.Split(new char[] { '=' })[0].Trim() == "Data Source")
							{
								txtServerName.Text = connectionPart.Split(new char[] { '=' })[1].Trim();
							}
							else if (connectionPart.Split(new char[] { '=' })[0].Trim() == "Initial Catalog")
							{
								txtDatabase.Text = connectionPart.Split(new char[] { '=' })[1].Trim();
							}
						}
					}
				}

				// Fills cmbProcedures from _connectionString; selecting the first procedure there
				// already builds parameter rows for it.
				LoadStoredProcedures();

				// Reselects the saved procedure; if it differs from the first item, the selection
				// handler rebuilds the parameter rows for it. If the name is no longer returned by
				// the server, the first procedure stays selected.
				if (cmbProcedures.Items.Count > 0 && sqlDataProvider != null)
				{
					int spIndex = cmbProcedures.FindStringExact(sqlDataProvider.StoredProcedure);
					if (spIndex >= 0)
					{
						cmbProcedures.SelectedIndex = spIndex;
					}
				}

				// Restores the table option and each parameter's choice from the saved tags. The
				// change events this raises reset the tree and _dataSource, which is why the tree
				// is reloaded and _dataSource assigned only after this loop.
				foreach (Tag tag in dataSource.Tags)
				{
					if (tag.Type == typeof(DataTable).ToString())
					{
						// Checking the box raises chkTableTag_CheckedChanged, which enables the
						// name box and resets the view.
						chkTableTag.Checked = true;
						txtTableName.Text = tag.FriendlyName;
					}

					// A Mapped value is the name of a list field. CreateDataSource names tags as
					// data source name + "SQL." + parameter, so for "SalesSQL.Region" the split
					// gives "Region", which is compared with the row control's Name.
					if (!(String.IsNullOrEmpty(tag.Mapped)))
					{
						//SQL Server Column value is a reference value
						foreach (Control ctrl in InputFieldTable.Controls)
						{
							if (ctrl is ComboBox)
							{
								if (ctrl.Name == tag.Name.Split(new string[] { "SQL." }, StringSplitOptions.RemoveEmptyEntries)[1])
								{
									ComboBox cmb = ctrl as ComboBox;
									for (int i = 0; i < cmb.Items.Count; i++)
									{
										DataRowView rw = (DataRowView)cmb.Items[i];

										// Column 0 of the bound table is the Name (value) column,
										// so this finds the row whose field name was saved.
										if (rw.Row[0].ToString() == tag.Mapped)
										{
											// This raises Field_SelectedIndexChanged, which clears
											// the tree and _dataSource; both are restored after
											// the loop.
											cmb.SelectedIndex = i;

											break;
										}
									}
								}
							}
						}
					}

					// A UserValue is a literal the user typed in place of a list field.
					if (!(String.IsNullOrEmpty(tag.UserValue)))
					{
						//SQL Server Column value is not a reference and its a user given - load user value for combo and update combo text
						foreach (Control ctrl in InputFieldTable.Controls)
						{
							if (ctrl.Name == tag.Name.Split(new string[] { "SQL." }, StringSplitOptions.RemoveEmptyEntries)[1])
							{
								if (ctrl is ComboBox)
								{
									((ComboBox)ctrl).SelectedIndexChanged -= new EventHandler(Field_SelectedIndexChanged);
									// Rebinds the combo with "<Enter a value>" at row 0, the
									// user's value at row 1 under the "~UserValue~" key, and the
									// list fields after them.
									PopulateInputFieldWithUserValue(ctrl as ComboBox, tag.UserValue);

									ComboBox cmb = ctrl as ComboBox;
									for (int i = 0; i < cmb.Items.Count; i++)
									{
										DataRowView rw = (DataRowView)cmb.Items[i];

										if (rw.Row[0].ToString() == "~UserValue~")
										{
											cmb.SelectedIndex = i;

											break;
										}
									}

									cmb.SelectedIndexChanged += new EventHandler(Field_SelectedIndexChanged);
								}
								else if (ctrl is TextBox)
								{
									// For text boxes the value is restored only when the control
									// Name also equals the tag's FriendlyName.
									if (ctrl.Name == tag.FriendlyName)
									{
										TextBox txt = ctrl as TextBox;
										txt.Text = tag.UserValue;
									}
								}
							}
						}
					}
				}

				// Shows the saved tags; if the saved source has none, the placeholder node is put
				// back.
				TagsTreeView.NodesCollection.Clear();

				TagsTreeView.LoadDataSourceTags(dataSource);

				TagsTreeView.ExpandAll();

				if (TagsTreeView.NodesCollection.Count == 0)
				{
					ResetTagsView();
				}

				// Assigned last because the restore steps above reset _dataSource. While nothing
				// else changes it, CreateDataSource returns this saved source as is.
				this._dataSource = dataSource;
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Creates the datasource object from data source control
		/// </summary>
		/// <returns>Returns the <see cref="DataSourceBase"/></returns>
		public DataSourceBase GetDataSource()
		{
			try
			{
				// Returns the cached source if there is one, otherwise builds a new one; null
				// means nothing was generated or no parent form was found.
				_dataSource = CreateDataSource();

				if (_dataSource != null)
				{
					// An empty tag list only raises a warning; the source is still returned to the
					// caller.
					if (_dataSource.Tags == null || _dataSource.Tags.Count == 0)
					{
						CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags", CultureInfo.CurrentCulture));
					}
				}

				return _dataSource;
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}

			// Reached only after an exception has been shown, so callers get null on any failure.
			return null;
		}

		#endregion

		#region User Events

		/// <summary>
		/// Connect button event
		/// </summary>
		/// <param name="sender">Connect button</param>
		/// <param name="e">Event arguments</param>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			try
			{
				// Visibility of the wizard panel is the connection-mode state, as set by
				// ConnectionMethodComboBox_SelectedIndexChanged.
				if (SQLWizardPanel.Visible)
				{
					// Validation failures are thrown to the catch below, which shows them as
					// messages; nothing is loaded.
					if (txtServerName.Text == string.Empty)
					{
						throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationServerNameEmpty", CultureInfo.CurrentCulture));
					}

					if (txtDatabase.Text == string.Empty)
					{
						throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDatabaseName", CultureInfo.CurrentCulture));
					}

					// The credentials dialog receives the current connection string. If it is
					// cancelled, the connection and procedure list stay as they were.
					using (SqlCredentialsDialog credentialsDlg = new SqlCredentialsDialog(_connectionString))
					{
						if (credentialsDlg.ShowDialog() == DialogResult.OK)
						{
							Cursor = Cursors.WaitCursor;

							// The text box and _connectionString are both updated, so switching to
							// manual mode later shows the string built here.
							ConnectionStringTextBox.Text = GetConnectionString(credentialsDlg.UserAuthenticationType, credentialsDlg.Login, credentialsDlg.Password, credentialsDlg.Domain);

							_connectionString = ConnectionStringTextBox.Text;

							LoadStoredProcedures();
						}
					}
				}
				else
				{
					// Manual mode uses the typed string exactly as entered, with no checks before
					// the service call.
					_connectionString = ConnectionStringTextBox.Text;
					LoadStoredProcedures();
				}
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Clears the input fields associated with the parameters and refreshes them for the selected stored procedure
		/// </summary>
		/// <param name="sender">Stored procedures combo box</param>
		/// <param name="e">Arguments of the event</param>
		private void cmbProcedures_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Any procedure change drops generated tags, since they belong to the previous
				// procedure.
				ResetTagsView();

				InputFieldTable.Controls.Clear();

				// With RowCount at 1, the first parameter goes into row 0 (RowCount - 1), and each
				// added parameter raises RowCount by one.
				InputFieldTable.RowCount = 1;

				// The service returns the procedure's input parameters as a serialised List<Tag>,
				// described for the current culture's LCID.
				List<Tag> inputTags =
					 Serialiser.DeserializeByteArray<List<Tag>>(
						  _dataSourcesService.RetrieveSQLServerDataSourceInputTags(_connectionString, cmbProcedures.SelectedItem.ToString()
						  , CultureInfo.CurrentCulture.LCID));

				if (inputTags.Count > 0)
				{
					FieldsAvailablePanel.Visible = false;
					InputFieldTable.Visible = true;

					// More than three parameter rows switch on scrolling and narrow the table from
					// 375 to 370 pixels; with four parameters, for example, AutoScroll is on and
					// the width is 370.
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
					FieldsAvailablePanel.Visible = true;
					InputFieldTable.Visible = false;
				}

				// Populate parameter(s) 
				foreach (Tag tag in inputTags)
				{
					DevComponents.DotNetBar.LabelX lblParam = new DevComponents.DotNetBar.LabelX();

					// The label text becomes the parameter name that GetTestInputValues,
					// ShowTestResult and CreateDataSource read back from column 0 of the row.
					lblParam.Text = tag.FriendlyName;

					// The label's Tag holds the parameter type string, which CreateDataSource
					// turns into the input tag's Type through Tools.GetXMLDataType.
					lblParam.Tag = tag.Type;

					lblParam.Size = new System.Drawing.Size(100, 25);

					lblParam.AutoSize = true;

					lblParam.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;

					lblParam.PaddingTop = 5;

					lblParam.Anchor = AnchorStyles.Left;

					lblParam.TextLineAlignment = StringAlignment.Center;

					lblParam.TextAlignment = StringAlignment.Near;

					// Populate parameter(s) on UI
					InputFieldTable.SetColumn(lblParam, 0);

					// Puts the label in column 0 of the current last row. For two parameters the
					// first row is 0 and RowCount becomes 2, so the second row is 1.
					InputFieldTable.SetRow(lblParam, InputFieldTable.RowCount - 1);

					InputFieldTable.Controls.Add(lblParam);

					// In SharePointAPI mode each parameter gets a free-text box instead of a
					// field-choice combo.
					if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
					{
						// Populate input text box on UI

						TextBox txtPhysicalField = new TextBox
						{
							Name = tag.Name,
							Text = string.Empty,
							Size = new System.Drawing.Size(310, 25),
							Tag = tag.Type
						};

						DataTable spListFieldsTable = new DataTable();

						spListFieldsTable.Columns.Add("Name");
						spListFieldsTable.Columns.Add("DisplayName");
						spListFieldsTable.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture) });
						foreach (string[] results in this._spListFields)
							spListFieldsTable.Rows.Add(new object[] { results[0], results[1] });

						InputFieldTable.SetColumn(txtPhysicalField, 1);

						InputFieldTable.SetRow(txtPhysicalField, InputFieldTable.RowCount - 1);

						InputFieldTable.Controls.Add(txtPhysicalField);

						// Moves on to a new row for the next parameter.
						InputFieldTable.RowCount += 1;
					}
					else
					{
						// Lets the user choose a list field, or the "<Enter a value>" entry to
						// type a literal.
						ComboBox spListFields = new ComboBox
						{
							Name = tag.Name,
							DropDownStyle = ComboBoxStyle.DropDownList,
							Text = string.Empty,
							Size = new System.Drawing.Size(310, 25),
							Tag = tag.Type
						};

						DataTable spListFieldsTable = new DataTable();

						spListFieldsTable.Columns.Add("Name");
						spListFieldsTable.Columns.Add("DisplayName");
						// Row 0 is always the "<Enter a value>" sentinel; the list fields from
						// _spListFields follow in their given order.
						spListFieldsTable.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture) });
						foreach (string[] results in this._spListFields)
							spListFieldsTable.Rows.Add(new object[] { results[0], results[1] });

						InputFieldTable.SetColumn(spListFields, 1);

						InputFieldTable.SetRow(spListFields, InputFieldTable.RowCount - 1);

						InputFieldTable.Controls.Add(spListFields);

						// Bind column list for each field
						spListFields.DisplayMember = "DisplayName";
						spListFields.ValueMember = "Name";
						spListFields.DataSource = spListFieldsTable;

						if (_spListFields.Count > 0)
						{
							spListFields.SelectedIndex = 0;
						}

						// Attached only after the initial selection, so that landing on the
						// "<Enter a value>" row while the rows are being built does not open
						// EnterValueDialog.
						spListFields.SelectedIndexChanged += new EventHandler(Field_SelectedIndexChanged);

						InputFieldTable.RowCount += 1;
					}
				}
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Sharepoint list field selection changed event
		/// </summary>
		/// <param name="sender">A <see cref="ComboBox"/> that represents sharepoint list field</param>
		/// <param name="e">Arguments of the event</param>
		private void Field_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBox cmb = (ComboBox)sender;
				// SelectedValue is the Name column: the sentinel, "~UserValue~" or a list field
				// name.
				string selectedValue = cmb.SelectedValue.ToString();

				if (selectedValue == "<Enter a value>")
				{
					// Choosing the sentinel asks for a literal. If the dialog is cancelled, the
					// combo stays on the sentinel and CreateDataSource later refuses it with a
					// validation error.
					using (EnterValueDialog enterValueDialog = new EnterValueDialog())
					{
						enterValueDialog.DataSourceType = Generation.Common.Enumerations.DataSourceType.SharePointList;

						if (enterValueDialog.ShowDialog() == DialogResult.OK)
						{
							// The handler is detached so that rebinding and selecting the
							// "~UserValue~" row does not call this method again.
							cmb.SelectedIndexChanged -= new EventHandler(Field_SelectedIndexChanged);
							PopulateInputFieldWithUserValue(sender as ComboBox, enterValueDialog.UserValue);
							cmb.SelectedValue = "~UserValue~";
							cmb.SelectedIndexChanged += new EventHandler(Field_SelectedIndexChanged);
						}
					}
				}

				// Any change of value invalidates generated tags. Unlike ResetTagsView, this
				// leaves the tree empty without a placeholder and keeps _isGeneratedClicked.
				TagsTreeView.NodesCollection.Clear();
				_dataSource = null;
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Generate the output tags associated with the stored procedure
		/// </summary>
		/// <param name="sender">A Button</param>
		/// <param name="e">Arguments of the event</param>
		private void btnGenerate_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing _isTested lets Test run again; setting _isGeneratedClicked makes
				// CreateDataSource skip its "nothing generated" check.
				_isTested = false;
				_isGeneratedClicked = true;

				// If _dataSource is still cached from an earlier build, that same source is
				// returned and the service is not called again.
				_dataSource = CreateDataSource();

				// Clear existing tags
				TagsTreeView.NodesCollection.Clear();

				// Null here means no parent form was found.
				if (_dataSource == null)
				{
					return;
				}

				TagsTreeView.LoadDataSourceTags(_dataSource);

				TagsTreeView.ExpandAll();

				if (TagsTreeView.NodesCollection.Count == 0)
				{
					ResetTagsView();
				}

				//goto preview test result 
				Test();
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Table tag checked status changed
		/// </summary>
		/// <param name="sender">A <see cref="CheckBox"/> that represents table tag</param>
		/// <param name="e">Arguments of the event</param>
		private void chkTableTag_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// A changed table option changes the shape of the output, so the cache is dropped
				// and the preview must run again.
				txtTableName.Enabled = chkTableTag.Checked;
				ResetTagsView();
				_dataSource = null;
				_isTested = false;
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Text changed event of the table tag text box
		/// </summary>
		/// <param name="sender"> TextBox</param>
		/// <param name="e">Arguments of the event</param>
		private void txtTableName_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The table name ends up in the table tag, so a changed name discards the built
				// source through ResetTagsView.
				ResetTagsView();
			}
			catch (LormevikSqlException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Learn more link clicked
		/// </summary>
		/// <param name="sender">A <see cref="LinkLabel"/> that represents learn more link</param>
		/// <param name="e">Arguments of the event</param>
		private void lnkLearnMoreStoredProcBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Passes a copy of the balloon's caption image, so the image handed to
			// ShowLearnMoreBalloon is not the BalloonTip's own instance.
			CommonFunctions.ShowLearnMoreBalloon(this.FindForm(), lnkLearnMoreStoredProcBuilder, ResourceManager.GetGlobalResourceObject("Message_SQLServer", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreSQLServerDesigner", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets connection string with user security
		/// </summary>
		/// <param name="authenticationMode">Authentication mode</param>
		/// <param name="username">SQL login</param>
		/// <param name="password">SQL password</param>
		/// <param name="domain">Windows domain</param>
		/// <returns>Returns the connection string</returns>
		private string GetConnectionString(UserSecurity.AuthenticationType authenticationMode, string username, string password, string domain)
		{
			if (domain != string.Empty)
			{
				username = domain + "\\" + username;
			}

			// SQL authentication puts the login and password into the string; any other mode gives
			// "Data Source=<server>;Initial Catalog=<db>;Integrated Security=SSPI", and the
			// credentials are not used.
			if (authenticationMode == UserSecurity.AuthenticationType.SQL)
			{
				return string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};", txtServerName.Text, txtDatabase.Text, username, password);
			}

			else
			{
				return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=SSPI", txtServerName.Text, txtDatabase.Text);
			}
		}



		/// <summary>
		/// Populate passed input field with a default value and user given value
		/// </summary>
		/// <param name="inputField">A <see cref="ComboBox"/> that represents the default combo box</param>
		/// <param name="userValue">A <see cref="string"/> that represents the user value enter by the user</param>
		private void PopulateInputFieldWithUserValue(ComboBox inputField, string userValue)
		{
			try
			{
				// The columns here are Name and FriendlyName, unlike the DisplayName column used
				// when the rows are first built, so DisplayMember is set again below.
				DataTable spListFieldsTable = new DataTable();

				spListFieldsTable.Columns.Add("Name");
				spListFieldsTable.Columns.Add("FriendlyName");

				spListFieldsTable.Rows.Add(new object[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture) });
				// The user's literal sits at row 1 under the "~UserValue~" key; once that row is
				// selected, the combo's Text shows the literal, which is what CreateDataSource and
				// the test code read as the value.
				spListFieldsTable.Rows.Add(new object[] { "~UserValue~", userValue });

				foreach (string[] results in this._spListFields)
					spListFieldsTable.Rows.Add(new object[] { results[0], results[1] });

				inputField.DataSource = spListFieldsTable;

				inputField.DisplayMember = "FriendlyName";
				inputField.ValueMember = "Name";
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException exp)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikSystemException exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (LormevikValidationException exp)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
			catch (Exception exp)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exp.Message);
			}
		}

		/// <summary>
		/// Tests the stored procedure and shows the test result
		/// </summary>
		public void Test()
		{
			if (_isTested)
			{
				return;
			}

			try
			{
				// 1000 × 60 × 30 = 1,800,000 ms, a 30-minute timeout for the service call.
				_dataSourcesService.Timeout = (1000 * 60 * 30);

				if (cmbProcedures.SelectedItem != null)
				{
					if (_dataSource != null)
					{
						// The host form gives the data source name; a blank name stops the preview
						// with a validation error.
						DataSourceBuilder sqlServer = (DataSourceBuilder)this.Parent.FindForm();

						if (sqlServer != null)
						{
							if (sqlServer.DatasourceName.Trim() == string.Empty)
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", CultureInfo.CurrentCulture));
							}

							_datasourceName = sqlServer.DatasourceName;
						}
					}

					// With no test values yet, ShowTestResult() asks for them; otherwise the
					// values gathered earlier (for example by CreateDataSource) are reused.
					if (_inputTags == null || _inputTags.Count == 0)
					{
						ShowTestResult();
					}
					else
					{
						ShowTestResult(_inputTags);
					}
				}

				// Marked as tested only after the preview code returns without an error.
				_isTested = true;
			}
			catch (Exception)
			{
				// Clears the tree before rethrowing, so a failed preview does not leave tags on
				// screen; the caller's catch shows the error.
				TagsTreeView.NodesCollection.Clear();
				throw;
			}
		}

		/// <summary>
		/// Gathers typed test values for the parameters, asking for sample list-item values through
		/// SelectListItem; CreateDataSource sends the result to the service. It returns an empty
		/// list when there are no parameter rows and null when the dialog is cancelled.
		/// </summary>
		private List<EngineTag> GetTestInputValues()
		{
			_inputTags = new List<EngineTag>();

			if (InputFieldTable.Controls.Count <= 0)
			{
				return _inputTags;
			}

			// The dialog receives the list fields; its InputFields maps a field name to the sample
			// value used for that field.
			using (SelectListItem inputValueDialog = new SelectListItem(this._templateMetadata, this._spListFields.ToArray()))
			{
				if (inputValueDialog.ShowDialog() == DialogResult.OK)
				{
					// Populate tags based on the combo input fields
					foreach (Control ctrl in InputFieldTable.Controls)
					{
						if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
						{
							//get sql field friendly name, value and type

							if (ctrl is TextBox)
							{
								TextBox txt = ctrl as TextBox;

								// The parameter's label sits in column 0 of the same row as its
								// input control, and its text is the parameter name.
								TableLayoutPanelCellPosition pos = InputFieldTable.GetPositionFromControl(ctrl);

								Control lblParam = InputFieldTable.GetControlFromPosition(0, pos.Row);

								string sqlField = lblParam.Text;

								if (txt.Text == string.Empty)
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
								}

								// Selected SharePoint column value
								object selectedValue = null;

								if (txt.Text != string.Empty)
								{
									selectedValue = txt.Text;
								}
								else
								{
									string[] results = null;

									foreach (string[] spElement in this._spListFields)
									{
										if (spElement[0] == txt.Text)
										{
											results = spElement;

											if (inputValueDialog.InputFields != null)
												selectedValue = inputValueDialog.InputFields[results[0]];

											break;
										}
									}
								}

								// The parameter type text is mapped through Tools.GetXMLDataType
								// and resolved with Type.GetType; if no type is found, TagValue is
								// left unset.
								Type sType = Type.GetType(Tools.GetXMLDataType(txt.Tag.ToString()));

								EngineTag input = new EngineTag();
								try
								{
									input.TagName = sqlField;
									input.TagDataType = sType;

									if (sType != null)
									{
										// Convert.ChangeType turns the text into the parameter
										// type, e.g. "42" with Int32 gives 42, while "abc" throws
										// and is reported below as a type error naming the
										// parameter.
										input.TagValue = Convert.ChangeType(selectedValue, sType);
									}

									_inputTags.Add(input);
								}
								catch (Exception)
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + sqlField);
								}
							}
						}
						else if (ctrl is ComboBox)
						{
							//get sql field friendly name, value and type

							ComboBox cmb = ctrl as ComboBox;

							TableLayoutPanelCellPosition pos = InputFieldTable.GetPositionFromControl(ctrl);

							Control lblParam = InputFieldTable.GetControlFromPosition(0, pos.Row);

							string sqlField = lblParam.Text;

							// Parameters left on the sentinel stop the test with a message naming
							// the parameter.
							if (cmb.SelectedValue.ToString() == "<Enter a value>")
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
							}

							// Selected SharePoint column value
							object selectedValue = null;

							// For a typed literal the combo text, which is the displayed user
							// value, is the test value.
							if (cmb.SelectedValue.ToString() == "~UserValue~")
							{
								selectedValue = cmb.Text;
							}
							else
							{
								string[] results = null;

								// For a mapped field the sample value comes from the dialog's
								// InputFields under the field's name; if no list field matches,
								// the value stays null.
								foreach (string[] spElement in this._spListFields)
								{
									if (spElement[0] == cmb.SelectedValue.ToString())
									{
										results = spElement;

										if (inputValueDialog.InputFields != null)
											selectedValue = inputValueDialog.InputFields[results[0]];

										break;
									}
								}
							}

							Type sType = Type.GetType(Tools.GetXMLDataType(cmb.Tag.ToString()));

							EngineTag input = new EngineTag();
							try
							{
								input.TagName = sqlField;
								input.TagDataType = sType;

								if (sType != null)
								{
									input.TagValue = Convert.ChangeType(selectedValue, sType);
								}

								_inputTags.Add(input);
							}
							catch (Exception)
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + sqlField);
							}
						}
					}
				}
				else
				{
					// A cancelled dialog yields null, which CreateDataSource still passes to the
					// service as the serialised input list.
					_inputTags = null;
				}
			}

			return _inputTags;
		}

		/// <summary>
		/// Resets the tags view
		/// </summary>
		private void ResetTagsView()
		{
			_isGeneratedClicked = false;
			_dataSource = null;
			TagsTreeView.NodesCollection.Clear();
			// The placeholder node has an empty Name, which is the marker CreateDataSource checks
			// to decide that nothing has been generated.
			TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture), 10, 10);
		}

		/// <summary>
		/// Loads the stored procedure into stored procedure list
		/// </summary>
		private void LoadStoredProcedures()
		{
			try
			{
				// Asks the service for the procedure names reachable through _connectionString; an
				// exception propagates to the calling handler after the finally block.
				string[] storedProcedures = _dataSourcesService.RetrieveSQLServerDataSourceStoredProcedures(_connectionString);

				cmbProcedures.Items.Clear();

				foreach (string storedProcedure in storedProcedures)
					cmbProcedures.Items.Add(storedProcedure);

				if (cmbProcedures.Items.Count > 0)
				{
					// Selecting the first procedure raises cmbProcedures_SelectedIndexChanged,
					// which builds that procedure's parameter rows.
					cmbProcedures.SelectedIndex = 0;
				}
			}
			finally
			{
				// Runs even when the service call fails; if the failure came before Clear, the
				// earlier list is still there and decides the state below.
				Cursor = Cursors.Default;

				// Generate is enabled only while there is at least one procedure to choose from.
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
		/// Creates the data source with tags
		/// </summary>
		/// <returns>Returns the <see cref="DataSourceBase"/> with the SQL server stored procedure tags</returns>
		private DataSourceBase CreateDataSource()
		{
			try
			{
				// Without a Generate click, a tree that is empty or holds only the placeholder
				// means there is nothing to save: null is returned and _isTested is set so Test
				// does nothing.
				if (!_isGeneratedClicked)
				{
					if (TagsTreeView.NodesCollection.Count == 0 || TagsTreeView.NodesCollection[0].Name == string.Empty)
					{
						_isTested = true;

						return null;
					}
				}

				// Returns the cached or restored source unchanged; handlers that change inputs
				// clear it to force this method to rebuild.
				if (_dataSource != null)
				{
					return _dataSource;
				}

				_dataSourcesService.Timeout = (1000 * 60 * 30);

				Cursor = Cursors.WaitCursor;

				// The parent form supplies the data source name that is put in front of every tag
				// name.
				DataSourceBuilder sqlServer = (DataSourceBuilder)this.Parent.FindForm();

				if (sqlServer == null)
				{
					return null;
				}

				_datasourceName = sqlServer.DatasourceName;

				List<EngineTag> resultTags = new List<EngineTag>();

				if (cmbProcedures.SelectedItem != null && cmbProcedures.SelectedItem.ToString() != string.Empty)
				{
					// May open the sample-value dialog. The service then runs the procedure with
					// these inputs and returns its outputs as EngineTags, including a DataTable
					// tag when table mode is on.
					List<EngineTag> inputTagValues = GetTestInputValues();
					byte[] OutputTags = _dataSourcesService.RetrieveSQLServerDataSourceTags(_connectionString, cmbProcedures.SelectedItem.ToString(), Serialiser.SerializeToByteArray<List<EngineTag>>(inputTagValues), chkTableTag.Checked);
					resultTags = Serialiser.DeserializeByteArray<List<EngineTag>>(OutputTags);
				}

				DataSourceBase spDatasourceBase = new DataSourceBase();
				spDatasourceBase.Name = _datasourceName;
				spDatasourceBase.Tags = new List<Tag>();
				spDatasourceBase.UniqueId = this._uniqueId;

				// Populate Result tags
				foreach (EngineTag tag in resultTags)
				{
					string columnType;

					// Outputs with no value are treated as strings with an empty value.
					if (tag.TagValue == null)
					{
						columnType = typeof(string).FullName;
						tag.TagValue = string.Empty;
					}
					else
					{
						columnType = tag.TagDataType.FullName;
					}

					// A DataTable result becomes one table tag named after txtTableName with one
					// child tag per column. For data source "Sales", table "Orders" and column
					// "Total", the child is named "SalesSQL.Total" and its parent is
					// "SalesSQL.Orders".
					if (columnType == typeof(DataTable).FullName)
					{
						DataTable dataTable = tag.TagValue as DataTable;

						Tag tableTag = new Tag
						{
							Name = _datasourceName + "SQL." + txtTableName.Text,
							FriendlyName = txtTableName.Text,
							Type = typeof(DataTable).ToString(),
							IsTable = true.ToString(),
							IsInputTag = false.ToString(),
							IsImageTag = false.ToString(),
							ChildTags = new List<Tag>()
						};

						if (dataTable != null)
						{
							foreach (DataColumn column in dataTable.Columns)
							{
								Tag childTag = new Tag
								{
									Name = _datasourceName + "SQL." + column.ColumnName,
									FriendlyName = column.ColumnName,
									Type = column.DataType.FullName,
									IsInputTag = false.ToString(),
									IsTable = false.ToString(),
									IsImageTag = (column.DataType.FullName == typeof(byte[]).ToString() ? true.ToString() : false.ToString()),
									Parent = tableTag
								};

								tableTag.ChildTags.Add(childTag);
							}
						}

						// The table tag is linked back to its data source; child tags are linked
						// only to their parent tag.
						tableTag.DataSourceBase = spDatasourceBase;
						spDatasourceBase.Tags.Add(tableTag);
					}
					else
					{
						Tag dataTag = new Tag
						{
							Name = _datasourceName + "SQL." + tag.TagName,
							FriendlyName = tag.TagName,
							Type = columnType,
							IsInputTag = false.ToString(),
							IsTable = false.ToString(),
							IsImageTag = (columnType == typeof(byte[]).ToString() ? true.ToString() : false.ToString()),
							DataSourceBase = spDatasourceBase
						};

						spDatasourceBase.Tags.Add(dataTag);
					}
				}

				// Populate input tags
				foreach (Control ctrl in InputFieldTable.Controls)
				{
					if (ctrl is DevComponents.DotNetBar.LabelX)
					{
						DevComponents.DotNetBar.LabelX lblParam = ctrl as DevComponents.DotNetBar.LabelX;

						Tag input = new Tag
						{
							Name = _datasourceName + "SQL." + lblParam.Text,
							FriendlyName = lblParam.Text,
							Type = Tools.GetXMLDataType(ctrl.Tag.ToString()),
							IsInputTag = true.ToString()
						};

						if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
						{
							// In SharePointAPI mode the text in column 1 is saved as UserValue,
							// and an empty box is rejected.
							TextBox txtInputField = (TextBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(ctrl));
							if (txtInputField.Text != string.Empty)
							{
								input.UserValue = txtInputField.Text;
							}
							else
							{
								if (txtInputField.Text == string.Empty)
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
								}

								//SQL Server Column value is a reference value
								input.Mapped = txtInputField.Text;
							}
						}
						else
						{
							//default input field value
							ComboBox cmbInputField = (ComboBox)InputFieldTable.GetControlFromPosition(1, InputFieldTable.GetRow(ctrl));

							// "~UserValue~" saves the displayed literal as UserValue, the sentinel
							// is rejected, and any other value is saved as Mapped. These are the
							// two fields InitializePanel reads back to restore the combo.
							if (cmbInputField.SelectedValue.ToString() == "~UserValue~")
							{
								input.UserValue = cmbInputField.Text;
							}
							else
							{
								if (cmbInputField.SelectedValue.ToString() == "<Enter a value>")
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
								}

								//SQL Server Column value is a reference value
								input.Mapped = cmbInputField.SelectedValue.ToString();
							}
						}

						input.IsTable = false.ToString();
						input.IsImageTag = false.ToString();
						input.DataSourceBase = spDatasourceBase;
						spDatasourceBase.Tags.Add(input);
					}
				}

				// Attaches the provider holding the procedure name and connection settings that
				// InitializePanel reads when the source is edited.
				BuildMetaData(spDatasourceBase);

				return spDatasourceBase;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds metadata of the stored procedure to be stored in the datasource object
		/// </summary>
		/// <param name="spDatasourceBase">A <see cref="DataSourceBase"/> that represents the stored procedure data source object</param>
		private void BuildMetaData(DataSourceBase spDatasourceBase)
		{
			StoredProcDataProviderBase spDataProvider = new StoredProcDataProviderBase();

			// The provider type is the DataSourceType.StoredProcedure enum value as Int16, written
			// with invariant-culture digits.
			spDataProvider.Type = ((Int16)Generation.Common.Enumerations.DataSourceType.StoredProcedure).ToString(System.Globalization.CultureInfo.InvariantCulture);

			if (cmbProcedures.SelectedItem != null && cmbProcedures.SelectedItem.ToString() != string.Empty)
			{
				// The connection string and procedure name are stored only when a procedure is
				// selected, and the connection string is stored encrypted.
				spDataProvider.ConnectionString = Tools.EncryptClientString(_connectionString, "ENCRYPTION_KEY_PLACEHOLDER");

				spDataProvider.StoredProcedure = cmbProcedures.SelectedItem.ToString();
			}

			// Manual is recorded whenever the method combo does not show the wizard resource,
			// which is what InitializePanel uses to choose between the two panels.
			spDataProvider.IsManualConnectionString = (ConnectionMethodComboBox.Text != ResourceManager.GetGlobalResourceObject("SQLConnection_Wizard", CultureInfo.CurrentCulture));

			spDataProvider.IsEncryptedConnectionString = true;

			spDatasourceBase.DataProvider = spDataProvider;
		}

		private void ConnectionMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The visibility set here is what btnConnect_Click reads to decide between building
			// the connection string and using the typed one.
			if (ConnectionMethodComboBox.Text == ResourceManager.GetGlobalResourceObject("SQLConnection_Wizard", CultureInfo.CurrentCulture))
			{
				SQLWizardPanel.Visible = true;
				SQLSpecifyPanel.Visible = false;
			}
			else if (ConnectionMethodComboBox.Text == ResourceManager.GetGlobalResourceObject("SQLConnection_Manual", CultureInfo.CurrentCulture))
			{
				SQLWizardPanel.Visible = false;
				SQLSpecifyPanel.Visible = true;
			}
		}

		/// <summary>
		/// Shows the test result
		/// </summary>
		private void ShowTestResult()
		{
			// Gathers test values the same way as GetTestInputValues, then previews with them. A
			// cancelled dialog shows nothing and leaves the list empty, so Test still marks the
			// source as tested.
			_inputTags = new List<EngineTag>();

			if (InputFieldTable.Controls.Count <= 0)
			{
				// A procedure without parameters is previewed at once with an empty input list.
				ShowTestResult(_inputTags);
				return;
			}

			using (SelectListItem inputValueDialog = new SelectListItem(this._templateMetadata, this._spListFields.ToArray()))
			{
				if (inputValueDialog.ShowDialog() == DialogResult.OK)
				{
					// Populate tags based on the combo input fields
					foreach (Control ctrl in InputFieldTable.Controls)
					{
						if (_templateMetadata.Properties.StartupType == Enumerations.StartupType.SharePointAPI)
						{
							//get sql field friendly name, value and type

							if (ctrl is TextBox)
							{
								TextBox txt = ctrl as TextBox;

								TableLayoutPanelCellPosition pos = InputFieldTable.GetPositionFromControl(ctrl);

								Control lblParam = InputFieldTable.GetControlFromPosition(0, pos.Row);

								string sqlField = lblParam.Text;

								if (txt.Text == string.Empty)
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
								}

								// Selected input field value
								object selectedValue = null;

								if (txt.Text != string.Empty)
								{
									selectedValue = txt.Text;
								}
								else
								{
									string[] results = null;

									foreach (string[] spElement in this._spListFields)
									{
										if (spElement[0] == txt.Text)
										{
											results = spElement;

											if (inputValueDialog.InputFields != null)
												selectedValue = inputValueDialog.InputFields[results[0]];

											break;
										}
									}
								}

								Type sType = Type.GetType(Tools.GetXMLDataType(txt.Tag.ToString()));

								EngineTag input = new EngineTag();
								try
								{
									input.TagName = sqlField;
									input.TagDataType = sType;

									if (sType != null)
									{
										input.TagValue = Convert.ChangeType(selectedValue, sType);
									}

									_inputTags.Add(input);
								}
								catch (Exception)
								{
									throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + sqlField);
								}
							}
						}
						else if (ctrl is ComboBox)
						{
							//get sql field friendly name, value and type

							ComboBox cmb = ctrl as ComboBox;

							TableLayoutPanelCellPosition pos = InputFieldTable.GetPositionFromControl(ctrl);

							Control lblParam = InputFieldTable.GetControlFromPosition(0, pos.Row);

							string sqlField = lblParam.Text;

							if (cmb.SelectedValue.ToString() == "<Enter a value>")
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectValue", CultureInfo.CurrentCulture) + lblParam.Text);
							}

							// Selected input field value
							object selectedValue = null;

							if (cmb.SelectedValue.ToString() == "~UserValue~")
							{
								selectedValue = cmb.Text;
							}
							else
							{
								string[] results = null;

								foreach (string[] spElement in this._spListFields)
								{
									if (spElement[0] == cmb.SelectedValue.ToString())
									{
										results = spElement;

										if (inputValueDialog.InputFields != null)
											selectedValue = inputValueDialog.InputFields[results[0]];

										break;
									}
								}
							}

							Type sType = Type.GetType(Tools.GetXMLDataType(cmb.Tag.ToString()));

							EngineTag input = new EngineTag();
							try
							{
								input.TagName = sqlField;
								input.TagDataType = sType;

								if (sType != null)
								{
									input.TagValue = Convert.ChangeType(selectedValue, sType);
								}

								_inputTags.Add(input);
							}
							catch (Exception)
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + sqlField);
							}
						}
					}

					ShowTestResult(_inputTags);
				}
			}
		}

		/// <summary>
		/// Shows the test result
		/// </summary>
		/// <param name="inputTags">List of input tags selected by the user</param>
		private void ShowTestResult(List<EngineTag> inputTags)
		{
			// The built tags are passed to the results dialog alongside the fresh outputs; without
			// them the preview stops with a validation error.
			List<Tag> testInputTags = _dataSource == null ? null : _dataSource.Tags;

			if (_dataSource == null || _dataSource.Tags.Count == 0)
			{
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoTags", CultureInfo.CurrentCulture));
			}

			// Runs the procedure again on the service with the chosen inputs and the table option.
			byte[] OutputTags = _dataSourcesService.RetrieveSQLServerDataSourceTags(_connectionString, cmbProcedures.SelectedItem.ToString(), Serialiser.SerializeToByteArray<List<EngineTag>>(inputTags), chkTableTag.Checked);

			// In table mode the first DataTable output is renamed to the user's table name and the
			// list is serialised again, so the preview shows that name.
			if (chkTableTag.Checked)
			{
				List<EngineTag> outputTags = Serialiser.DeserializeByteArray<List<EngineTag>>(OutputTags);

				foreach (EngineTag tag in outputTags)
				{
					if (tag.TagDataType == typeof(DataTable))
					{
						DataTable dataTable = (DataTable)tag.TagValue;

						dataTable.TableName = txtTableName.Text;

						OutputTags = Serialiser.SerializeToByteArray<List<EngineTag>>(outputTags);

						break;
					}
				}
			}

			// Opens the results dialog modally and disposes it once the dialog is closed.
			using (TagTestResults testResult = new TagTestResults(Serialiser.DeserializeByteArray<List<EngineTag>>(OutputTags), testInputTags))
			{
				testResult.ShowDialog();
			}
		}

		#endregion
	}
}
