/*
 * Runs the dialog that builds or edits one data source for a template. The user picks a source
 * type on a side bar, the matching builder panel produces a DataSourceBase, and ValidateDataSource
 * checks its name and tags against the template's other data sources. Both full constructors call
 * InitializePanels to set up every panel and CheckAvailableFunctions to enable or disable source
 * types from the server licence and template settings; the edit constructor also selects the panel
 * matching the existing provider. Calculated tags are stripped before a panel rebuilds the source
 * and then grafted back from a copy of the original, with renames taken from the custom panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.DataSourceBuilders;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class DataSourceBuilder : DialogParent
    {
        #region Properties

        /// <summary>
        /// Field rows for the SharePoint list, passed unchanged to every builder panel and to
        /// ValidateDataSource.
        /// </summary>
        private List<string[]> _SPListFields = new List<string[]>();
        /// <summary>
        /// Template being edited; its server address, data source definitions, startup type and
        /// association drive licensing and validation.
        /// </summary>
        private TemplateMetadata _templateMetadata = null;
        /// <summary>
        /// Result of the dialog: the data source being edited, then the one returned by the
        /// selected panel once Okay succeeds.
        /// </summary>
        private DataSourceBase _dataSource = null;
        private DataSourceType _sourceType;
        private SharePointAdmin _serviceAdmin = null;

        /// <summary>
        /// Set only by the edit constructor; when true, ValidateDataSource skips the duplicate data
        /// source name check.
        /// </summary>
        private bool _editing = false;

        /// <summary>
        /// Copy of the edited data source taken before any panel touches it, so its calculated tags
        /// can be re-added later; stays null in create mode, which makes AddCalculatedTags do
        /// nothing.
        /// </summary>
        private DataSourceBase _originalDataSource = null;


        /// <summary>
        /// Old-to-new tag name pairs read from the custom panel in Okay; AddCalculations uses them
        /// to look up calculated tags under their renamed names.
        /// </summary>
        public List<CustomDataBuilder.UsedTags> CustomDataSourceUsedTags;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SideBar SideBar;
        private DevComponents.DotNetBar.SideBarPanelItem sideBarPanelItem1;
        private DevComponents.DotNetBar.ButtonItem SharePointButton;
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem TabItemSharePoint;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem TabItemSQL;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem TabItemWebService;
        private SharePointBuilder SharePointBuilderPanel;
        private System.Windows.Forms.TextBox txtDatasourceName;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonItem CustomButton;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem TabItemCustom;
        private CustomDataBuilder CustomDataBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem SavedButton;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private SavedDataSourceBuilder SavedDataSourceBuilderPanel;
        private DevComponents.DotNetBar.TabItem TabItemSaved;
        private DevComponents.DotNetBar.ButtonItem ExcelButton;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.TabItem TabItemExcel;
        private ExcelDataSourceBuilder ExcelDataSourceBuilderPanel;
        private WebServiceBuilder WebServiceBuilderPanel;
        private StoredProcBuilder StoredProcBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem WebServiceButton;
        private DevComponents.DotNetBar.ButtonItem StoredProcButton;
        private DevComponents.DotNetBar.ButtonItem K2Button;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem TabItemK2;
        private K2DataBuilder K2DataSourceBuilder1;
        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ButtonX OKButton;

        /// <summary>
        /// The datasouce definition.
        /// </summary>
        public DataSourceBase DataSource
        {
            // Okay replaces this value, so read it only after the dialog closes with success.
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string DatasourceName
        {
            get
            {
                // Trimmed, whereas ValidateDataSource compares the data source name against the
                // untrimmed text box.
                return txtDatasourceName.Text.Trim();
            }
        }
        public DataSourceType DatasourceType
        {
            get { return _sourceType; }
        }
        public bool IsEditing
        {
            get { return _editing; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Standard constructor for the Data source builder.
        /// </summary>
        public DataSourceBuilder()
        {
            // Only builds the controls; panels are not initialized and no licence check runs, so
            // this form is only usable from the designer.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the Data source builder.
        /// </summary>
        /// <param name="templateMetadata">The metadata of the current template.</param>
        /// <param name="SPListFields">List of fields for the SharePoint list.</param>
        public DataSourceBuilder(TemplateMetadata templateMetadata, List<string[]> SPListFields)
        {
            // Stored before InitializeComponent because InitializePanels and
            // CheckAvailableFunctions read these fields.
            _SPListFields = SPListFields;
            _templateMetadata = templateMetadata;
            _editing = false;

            InitializeComponent();
            // Initializes every panel in blank state and selects the SharePoint tab, which
            // CheckAvailableFunctions may then override.
            InitializePanels();
            CheckAvailableFunctions();
        }

        /// <summary>
        /// Constructor for the Data source builder.
        /// </summary>
        /// <param name="templateMetadata">The metadata of the current template.</param>
        /// <param name="SPListFields">List of fields for the SharePoint list.</param>
        /// <param name="dataSource">The data source to edit.</param>
        public DataSourceBuilder(TemplateMetadata templateMetadata, List<string[]> SPListFields, DataSourceBase dataSource)
        {
            // Same setup as the create constructor, then the panel matching the existing provider
            // is loaded with the data source.
            _SPListFields = SPListFields;
            _templateMetadata = templateMetadata;
            _dataSource = dataSource;
            _editing = true;

            InitializeComponent();
            InitializePanels();

            try
            {
                // The name is shown and locked, then replaced below by the name the chosen panel
                // reports after loading.
                txtDatasourceName.Text = dataSource.Name;
                txtDatasourceName.Enabled = false;//Cannot rename ds using edit. Renaming must be done at control level.

                //Disable all buttons first.
                SharePointButton.Checked = false;
                WebServiceButton.Checked = false;
                StoredProcButton.Checked = false;
                CustomButton.Checked = false;
                ExcelButton.Checked = false;

                // Copied before any panel loads the source, so the calculated tags kept here are
                // the ones saved with the template.
                _originalDataSource = dataSource.Copy();

                //Check wether the datasource is SP, SQL, WS or Custom...
                if (dataSource.DataProvider is SharePointDataProviderBase)
                {
                    // Provider type picks the tab and checked button; a provider matching none of
                    // these branches leaves the SharePoint tab selected by InitializePanels with
                    // every button unchecked.
                    TabControlBuilders.SelectedTab = TabItemSharePoint;
                    SharePointButton.Checked = true;

                    SharePointBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = SharePointBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is WebServiceDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemWebService;
                    WebServiceButton.Checked = true;

                    WebServiceBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = WebServiceBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is StoredProcDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemSQL;
                    StoredProcButton.Checked = true;

                    StoredProcBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = StoredProcBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is CustomDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemCustom;
                    CustomButton.Checked = true;

                    CustomDataBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    // A custom source is also loaded into the saved-source panel, the only branch
                    // that fills two panels.
                    SavedDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = CustomDataBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is ExcelDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemExcel;
                    ExcelButton.Checked = true;

                    ExcelDataSourceBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = ExcelDataSourceBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is K2DataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemK2;
                    K2Button.Checked = true;

                    K2DataSourceBuilder1.InitializePanel(_templateMetadata, SPListFields, dataSource);

                    //Get generic name...
                    txtDatasourceName.Text = K2DataSourceBuilder1.DataSourceName;
                }

                txtDatasourceName.Enabled = false;//Cannot rename ds using edit. Renaming must be done at control level.

                // Licence and template rules run last so they can disable or re-check buttons
                // after the provider branch has chosen one.
                CheckAvailableFunctions();
            }
            catch (System.Web.Services.Protocols.SoapException exception)
            {
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            finally
            {
                // Errors are shown rather than rethrown, so the dialog still opens with whatever
                // was loaded before the failure.
                Cursor = Cursors.Default;
            }
        }
        #endregion
        /// <summary>
        /// Grafts the calculated tags of the original data source onto the given one; does nothing
        /// when creating or when the target is null.
        /// </summary>
        public void AddCalculatedTags(DataSourceBase targetDataSource)
        {
            if (_originalDataSource != null && targetDataSource != null)
            {
                AddCalculations(_originalDataSource.Name, _originalDataSource.Tags, targetDataSource);
            }
        }

        #region Implementation of abstract methods defined in base class

        /// <summary>
        /// Defines the data handling or other processing required when dialog window is closed by OK button.
        /// </summary>
        /// <returns>True if dialog form may be closed</returns>
        public override bool Okay()
        {
            // Kept so the calculated tags stripped below can be restored onto it when the dialog
            // must stay open.
            DataSourceBase previousDataSource = _dataSource;
            try
            {
                // The first checked button in this order wins; the side bar handler unchecks all
                // others, so normally exactly one is set.
                IDataSourceBuilder builder = null;

                if (SharePointButton.Checked)
                {
                    builder = SharePointBuilderPanel;
                }
                else if (CustomButton.Checked)
                {
                    builder = CustomDataBuilderPanel;

                    // Rename pairs must be captured before AddCalculatedTags runs at the end,
                    // since AddCalculations consults them.
                    CustomDataSourceUsedTags = ((CustomDataBuilder)builder).UsedCustomTags;
                }
                else if (SavedButton.Checked)
                {
                    builder = SavedDataSourceBuilderPanel;
                }
                else if (WebServiceButton.Checked)
                {
                    builder = WebServiceBuilderPanel;
                }
                else if (StoredProcButton.Checked)
                {
                    builder = StoredProcBuilderPanel;
                }
                else if (ExcelButton.Checked)
                {
                    builder = ExcelDataSourceBuilderPanel;
                }
                else if (K2Button.Checked)
                {
                    builder = K2DataSourceBuilder1;
                }

                /****** Remove calculated tags here ******/
                RemoveCalculatedTags(_dataSource);
                /*****************************************/

                builder.DataSourceName = txtDatasourceName.Text;
                // Calculated tags are removed from the current source first and the panel receives
                // the name typed by the user, so the rebuilt source carries that name and no stale
                // calculations.
                _dataSource = builder.GetDataSource();

                if (_dataSource == null)
                {
                    CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags", System.Globalization.CultureInfo.CurrentCulture));
                    // A null result means the panel produced no output tags; calculations go back
                    // onto the old source before the dialog stays open.
                    AddCalculatedTags(previousDataSource);
                    return false;
                }

                // Throws a validation exception on the first rule that fails, landing in the catch
                // blocks below.
                ValidateDataSource(_templateMetadata.Properties.DataSourcesDefinition, _dataSource, _SPListFields);

                // The panel's own test runs after validation; only if both pass are the original
                // calculated tags grafted onto the new source and true returned.
                builder.Test();

                /****** Add calculated tags here ******/

                AddCalculatedTags(_dataSource);

                /**************************************/

                return true;
            }
            catch (System.Web.Services.Protocols.SoapException exception)
            {
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // This is reached only after an exception has been shown, and it keeps the dialog
            // open. The calculations are put back into the previous data source.
            AddCalculatedTags(previousDataSource);
            return false;
        }
        #endregion


        /// <summary>
        /// Strips every tag carrying a calculation, at any depth, from the given source; null is
        /// ignored.
        /// </summary>
        private void RemoveCalculatedTags(DataSourceBase dataSource)
        {
            if (dataSource != null)
            {
                RemoveCalculations(dataSource.Tags);
            }
        }

        private void RemoveCalculations(List<Tag> tags)
        {
            // Walks backwards so RemoveAt never shifts an index not yet visited; for tags A,
            // B(calc), C it checks C, removes B, then checks A.
            for (int x = tags.Count - 1; x >= 0; x--)
            {
                if (tags[x].Calculation != null)
                {
                    // A calculated tag is dropped together with its child tags; recursion only
                    // descends into tags without a calculation.
                    tags.RemoveAt(x);
                }
                else if (tags[x].ChildTags.Count > 0)
                {
                    RemoveCalculations(tags[x].ChildTags);
                }
            }
        }

        /// <summary>
        /// Copies calculated tags from the original tree into the target, placing each under the
        /// tag or data source named parentTagName; the first call passes the original data source
        /// name.
        /// </summary>
        private void AddCalculations(string parentTagName, List<Tag> tags, DataSourceBase targetDataSource)
        {
            foreach (var tag in tags)
            {
                // If the custom panel renamed a tag, its new name is used both for the existence
                // check and as the parent name when recursing; SingleOrDefault throws if two pairs
                // share one old name.
                var newTagName = tag.Name;
                //Check for tag changed
                if (CustomDataSourceUsedTags != null && CustomDataSourceUsedTags.Count > 0)
                {
                    var changedTag = CustomDataSourceUsedTags.SingleOrDefault(x => x.OldValue == tag.Name);
                    if (changedTag != null)
                    {
                        newTagName = changedTag.NewValue;
                    }
                }

                // A calculated tag is added only when the target has no tag with that name yet, so
                // grafting twice does not duplicate it; the Tag object is added as is.
                if (tag.Calculation != null && targetDataSource.FindTagByName(newTagName) == null)
                {
                    //this is a calculated tag add to contextual target ds.
                    if (targetDataSource.Name == parentTagName)
                    {
                        //this is the correct ds
                        targetDataSource.Tags.Add(tag);
                    }
                    else
                    {
                        //this is a child tag
                        var parentTag = targetDataSource.FindTagByName(parentTagName);
                        // When no tag in the target carries the parent's name the calculated tag
                        // is dropped.
                        if (parentTag != null)
                        {
                            parentTag.ChildTags.Add(tag);   
                        }
                    }
                }
                else if (tag.ChildTags.Count > 0)
                {
                    //recurse
                    AddCalculations(newTagName, tag.ChildTags, targetDataSource);
                }
            }
        }

        #region Private functions
        /// <summary>
        /// Initializes the data controls.
        /// </summary>
        private void InitializePanels()
        {
            // Every panel is initialized in blank state, even in edit mode, before the edit
            // constructor reloads the one matching the provider.
            TabControlBuilders.SelectedTab = TabItemSharePoint;
            SharePointBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            WebServiceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            StoredProcBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            CustomDataBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            SavedDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            ExcelDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            K2DataSourceBuilder1.InitializePanel(_templateMetadata, _SPListFields);
        }

        /// <summary>
        /// Checks the available functions.
        /// </summary>
        private void CheckAvailableFunctions()
        {
            // Asks the template's server for its licence; later rules here override earlier ones,
            // so the order of the checks decides the final button states.
            _serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
            
            // The licence arrives as a serialized byte array for the current UI culture and is
            // deserialized into a License.
            var license = Serialiser.DeserializeByteArray<License>(_serviceAdmin.GetCurrentLicense(System.Globalization.CultureInfo.CurrentCulture.LCID));

            // Only ENTERPRISE and TRIAL editions keep the custom and saved source types.
            if (license.Edition != "ENTERPRISE" && license.Edition != "TRIAL")
            {
                CustomButton.Enabled = false;
                SavedButton.Enabled = false;
            }

            // These flags only enable; the edition check below can still disable the same buttons.
            // With edition STANDARD and EnableSql set, the stored procedure button stays enabled.
            if (license.EnableSql)
            {
                StoredProcButton.Enabled = true;
            }
            if (license.EnableWebservices)
            {
                WebServiceButton.Enabled = true;
            }

            // Any edition other than ENTERPRISE, STANDARD or TRIAL loses Excel, web service,
            // stored procedure and K2 even when the licence flags enabled them above.
            if (license.Edition != "ENTERPRISE" && license.Edition != "STANDARD" && license.Edition != "TRIAL")
            {
                ExcelButton.Enabled = false;
                WebServiceButton.Enabled = false;
                StoredProcButton.Enabled = false;
                K2Button.Enabled = false;
            }

            // A template started without a data source allows only custom data; the custom button
            // is checked and its tab shown, while the saved button keeps its state.
            if (_templateMetadata.Properties.StartupType == StartupType.CustomWithoutDataSource)
            {
                ExcelButton.Enabled = false;
                SharePointButton.Enabled = false;
                WebServiceButton.Enabled = false;
                StoredProcButton.Enabled = false;
                SharePointButton.Checked = false;
                CustomButton.Checked = true;
                K2Button.Enabled = false;

                // Tabs are hidden in the designer, so selecting the tab in code is what makes the
                // custom panel appear.
                TabControlBuilders.SelectedTab = TabItemCustom;
            }
            else if (_templateMetadata.Properties.StartupType == StartupType.ExcelExport || _templateMetadata.Properties.StartupType == StartupType.ExcelImport)
            {
                CustomButton.Enabled = false;
                SavedButton.Enabled = false;
            }

            // A K2 event wizard association leaves only K2 usable; the null check guards templates
            // without an association.
            if (_templateMetadata.Properties.Association != null && _templateMetadata.Properties.Association.Type == AssociationType.K2EventWizard)
            {
                SharePointButton.Enabled = false;
                ExcelButton.Enabled = false;
                WebServiceButton.Enabled = false;
                StoredProcButton.Enabled = false;
                CustomButton.Enabled = false;
                SavedButton.Enabled = false;
                // Reuses the side bar handler to uncheck every button, check K2 and switch to the
                // K2 tab; the null event args are not read.
                DataSourceTypeButton_Click(K2Button, null);
            }
        }

        /// <summary>
        /// Validates the data source.
        /// </summary>
        /// <param name="templateDataSourcesDefinition">The template data sources definition.</param>
        /// <param name="newDataSource">The new data source.</param>
        /// <param name="listFields">The SharePoint list fields.</param>
        private void ValidateDataSource(TemplateDataSourcesDefinition templateDataSourcesDefinition, DataSourceBase newDataSource, List<string[]> listFields)
        {
            // Rules run in order and the first failure throws a LormevikValidationException whose
            // message comes from the resource manager.
            try
            {
                // Other data sources of the template, matched by UniqueId, so the edited source is
                // not compared with its own stored version.
                var allDataSourcesButNew = new List<DataSourceBase>(from DataSourceBase ds in templateDataSourcesDefinition.DataSources
                                                                    where ds.UniqueId != newDataSource.UniqueId
                                                                    select ds);

                // The panel must return the exact text in the name box, untrimmed, so a name the
                // panel altered is rejected.
                if (newDataSource.Name != txtDatasourceName.Text)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDataSourceNameChange", System.Globalization.CultureInfo.CurrentCulture));
                }
                if (newDataSource.Name.Trim() == string.Empty)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", System.Globalization.CultureInfo.CurrentCulture));
                }

                // The result's message list is appended to the error text when it is not empty.
                var validationResult = Validation.ValidateSystemName(newDataSource.Name);
                if (validationResult.Messages.Count > 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsDataSourceName", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
                }

                // Duplicate names are rejected only when creating; during editing the name box is
                // disabled.
                if (allDataSourcesButNew.Where(ds => ds.Name == newDataSource.Name).Count() > 0 && !_editing)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateDataSourceName", System.Globalization.CultureInfo.CurrentCulture));
                }

                // A source with no top-level output tags is rejected even if the panel returned
                // it.
                if (newDataSource.Tags.Count == 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationOutputFieldsCount", System.Globalization.CultureInfo.CurrentCulture));
                }

                foreach (var tag in newDataSource.Tags)
                {
                    // IsTable is a string, compared with "true" without regard to case.
                    if (tag.IsTable.ToLower() == true.ToString().ToLower())
                    {
                        var tagName = tag.Name;
                        
                        // Strips the data source name plus a provider prefix wherever it occurs.
                        // For source Sales and table tag SalesSQL.Order_Lines the name checked is
                        // OrderLines.
                        tagName = tagName.Replace(newDataSource.Name + "SPS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "SQL.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "XLS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "WSS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "K2S.", string.Empty);
                        // Encoded spaces and underscores are removed only for table names, before
                        // the system name check.
                        tagName = tagName.Replace("%20", string.Empty).Replace("_", string.Empty);

                        // A table tag made of nothing but a prefix, underscores or encoded spaces
                        // fails here.
                        if (tagName == string.Empty)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTableName", System.Globalization.CultureInfo.CurrentCulture));
                        }

                        validationResult = Validation.ValidateSystemName(tagName);
                        if (validationResult.Messages.Count > 0)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsTableName", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
                        }
                    }
                    else
                    {
                        // Non-table tags lose only the provider prefix and are checked with the
                        // tag name rules instead.
                        var tagName = tag.Name;

                        tagName = tagName.Replace(newDataSource.Name + "SPS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "SQL.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "XLS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "WSS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "K2S.", string.Empty);

                        validationResult = Validation.ValidateTagName(tagName);
                        if (validationResult.Messages.Count > 0)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalTagName", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
                        }

                        // A tag whose friendly name is DynamicPath must be mapped to a non-blank
                        // value.
                        if (tag.FriendlyName.Equals("DynamicPath") && string.IsNullOrWhiteSpace(tag.Mapped))
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDynamicPath", System.Globalization.CultureInfo.CurrentCulture));
                        }
                    }

                    // For Stored Procedures we want to compare against the tags within the same datasource, because we can have multiple.
                    var compareToSelf = !(newDataSource.DataProvider is SharePointDataProviderBase || newDataSource.DataProvider is K2DataProviderBase);
                    
                    // A duplicate top-level tag throws straight out of this method for every
                    // provider; only the child tag check below can be overridden.
                    FindDuplicateTags(tag, templateDataSourcesDefinition.DataSources, newDataSource, compareToSelf);

                    // Holds the friendly name of the child being checked so the warning can name
                    // it.
                    var conflict = string.Empty;
                    try
                    {

                        if (tag.ChildTags != null)
                        {
                            foreach (var childTag in tag.ChildTags)
                            {
                                // Set before each check, so after an exception it names the child
                                // that clashed; the remaining children of that tag are not
                                // checked.
                                conflict = childTag.FriendlyName;
                                FindDuplicateTags(childTag, templateDataSourcesDefinition.DataSources, newDataSource, compareToSelf);
                            }
                        }
                    }
                    catch (LormevikValidationException)
                    {
                        // For Stored Procedures we want to have the possibility to have multiple columns with the same name.
                        if (newDataSource.DataProvider is StoredProcDataProviderBase)
                        {
                            // For stored procedure sources the user may accept the clash; choosing
                            // Yes continues with the next top-level tag.
                            DialogResult result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Warning_SqlDataSource", System.Globalization.CultureInfo.CurrentCulture).Replace("[Conflicting Tags]", conflict), ResourceManager.GetGlobalResourceObject("Caption_EditDataSource", System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result != DialogResult.Yes)
                            {
                                // Any answer other than Yes rethrows the original duplicate tag
                                // exception.
                                throw;
                            }
                        }
                        else
                        {
                            // Non stored procedure sources always reject a duplicate child tag.
                            throw;
                        }
                    }
                }

            }
            catch (LormevikBusinessException)
            {
                throw;
            }
            catch (LormevikSystemException)
            {
                throw;
            }
            catch (LormevikValidationException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Unexpected exceptions are wrapped as LormevikSystemException with this method's
                // name. The three Lormevik types are rethrown unchanged so Okay can show each one
                // with its own message.
                throw new LormevikSystemException(e, MethodBase.GetCurrentMethod().DeclaringType + @"." + MethodBase.GetCurrentMethod().Name, String.Empty, "Lormevik SlideGeneration");
            }
        }

        /// <summary>
        /// Counts tags with the same name in every other data source, matched by name, plus the
        /// source itself when compareToSelf is set, and throws when the total exceeds one.
        /// </summary>
        private static void FindDuplicateTags(Tag tag, List<DataSourceBase> dataSources, DataSourceBase newDataSource, bool compareToSelf)
        {
            //Count instances in all data sources except the one that is being verified
            var instances = 0;
            foreach (var ds in dataSources)
            {
                // Sources are skipped by name here, unlike the UniqueId filter used for the name
                // check.
                if (ds.Name != newDataSource.Name)
                {
                    instances = instances + GetTagInstances(tag, ds.Tags);
                }
            }
            // Counting the own source adds the tag itself, so with compareToSelf true one match
            // elsewhere makes 2 and throws; with it false the tag must occur twice in other
            // sources to reach 2.
            if (compareToSelf)
            {
                instances = instances + GetTagInstances(tag, newDataSource.Tags);
            }

            if (instances > 1)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTag", System.Globalization.CultureInfo.CurrentCulture).Replace("[Conflicting Tags]", tag.FriendlyName));
            }
        }

        /// <summary>
        /// Returns how many tags in the tree have the same name as tag, at any depth; a null list
        /// counts 0.
        /// </summary>
        private static int GetTagInstances(Tag tag, List<Tag> tagList)
        {
            //A recursive function to count a tag's instances.
            if (tagList != null)
            {
                var dsTagsCount = 0;
                foreach (var dsTag in tagList)
                {
                    // Matching tags count 1 and their children are still searched, so a parent and
                    // child both named X count 2.
                    if (tag.Name == dsTag.Name)
                    {   //if instance, add 1 and recurse
                        dsTagsCount = dsTagsCount + 1 + GetTagInstances(tag, dsTag.ChildTags);
                    }
                    else
                    {
                        dsTagsCount = dsTagsCount + GetTagInstances(tag, dsTag.ChildTags);
                    }
                }

                return dsTagsCount;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Shared handler for every side bar button: checks only the clicked button and shows the
        /// tab whose Name equals the button's Tag text.
        /// </summary>
        private void DataSourceTypeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // All buttons are unchecked first, which keeps Okay's first checked button rule
                // meaningful.
                SideBar.UncheckButtons();

                // Non-button senders return after the uncheck, leaving no button checked.
                var clickedButton = sender as ButtonItem;
                if (clickedButton == null)
                {
                    return;
                }
                clickedButton.Checked = true;

                // When no tab name matches, the tab already shown stays selected.
                foreach (TabItem tab in TabControlBuilders.Tabs)
                {
                    if (tab.Name == clickedButton.Tag.ToString())
                    {
                        TabControlBuilders.SelectedTab = tab;
                        break;
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException exception)
            {
                CommonFunctions.ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then the base dialog's resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the seven side bar buttons share one click handler, each builder panel
        /// sits on its own tab panel, and tab headers are hidden so tabs change only from code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceBuilder));
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.OKButton = new DevComponents.DotNetBar.ButtonX();
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.sideBarPanelItem1 = new DevComponents.DotNetBar.SideBarPanelItem();
            this.SharePointButton = new DevComponents.DotNetBar.ButtonItem();
            this.WebServiceButton = new DevComponents.DotNetBar.ButtonItem();
            this.StoredProcButton = new DevComponents.DotNetBar.ButtonItem();
            this.ExcelButton = new DevComponents.DotNetBar.ButtonItem();
            this.K2Button = new DevComponents.DotNetBar.ButtonItem();
            this.CustomButton = new DevComponents.DotNetBar.ButtonItem();
            this.SavedButton = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtDatasourceName = new System.Windows.Forms.TextBox();
            this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.SharePointBuilderPanel = new SharePointBuilder();
            this.TabItemSharePoint = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.K2DataSourceBuilder1 = new K2DataBuilder();
            this.TabItemK2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.CustomDataBuilderPanel = new CustomDataBuilder();
            this.TabItemCustom = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.WebServiceBuilderPanel = new WebServiceBuilder();
            this.TabItemWebService = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.StoredProcBuilderPanel = new StoredProcBuilder();
            this.TabItemSQL = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.SavedDataSourceBuilderPanel = new SavedDataSourceBuilder();
            this.TabItemSaved = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.ExcelDataSourceBuilderPanel = new ExcelDataSourceBuilder();
            this.TabItemExcel = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
            this.TabControlBuilders.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panelEx1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Data_Tags_64;
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // OKButton
            // 
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x580;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.AllowUserCustomize = false;
            this.SideBar.ExpandedPanel = this.sideBarPanelItem1;
            resources.ApplyResources(this.SideBar, "SideBar");
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sideBarPanelItem1});
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.SideBar.UsingSystemColors = true;
            // 
            // sideBarPanelItem1
            // 
            this.sideBarPanelItem1.Name = "sideBarPanelItem1";
            this.sideBarPanelItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SharePointButton,
            this.WebServiceButton,
            this.StoredProcButton,
            this.ExcelButton,
            this.K2Button,
            this.CustomButton,
            this.SavedButton});
            resources.ApplyResources(this.sideBarPanelItem1, "sideBarPanelItem1");
            // 
            // SharePointButton
            // 
            this.SharePointButton.BeginGroup = true;
            this.SharePointButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.SharePointButton.Checked = true;
            this.SharePointButton.ImagePaddingHorizontal = 12;
            this.SharePointButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.SharePointButton.Name = "SharePointButton";
            resources.ApplyResources(this.SharePointButton, "SharePointButton");
            this.SharePointButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // WebServiceButton
            // 
            this.WebServiceButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.WebServiceButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.WebServiceButton.Name = "WebServiceButton";
            resources.ApplyResources(this.WebServiceButton, "WebServiceButton");
            this.WebServiceButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // StoredProcButton
            // 
            this.StoredProcButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.StoredProcButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.StoredProcButton.Name = "StoredProcButton";
            resources.ApplyResources(this.StoredProcButton, "StoredProcButton");
            this.StoredProcButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // ExcelButton
            // 
            this.ExcelButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ExcelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ExcelButton.Name = "ExcelButton";
            resources.ApplyResources(this.ExcelButton, "ExcelButton");
            this.ExcelButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // K2Button
            // 
            this.K2Button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.K2Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.K2Button.Name = "K2Button";
            resources.ApplyResources(this.K2Button, "K2Button");
            this.K2Button.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // CustomButton
            // 
            this.CustomButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.CustomButton.ImagePaddingHorizontal = 12;
            this.CustomButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.CustomButton.Name = "CustomButton";
            resources.ApplyResources(this.CustomButton, "CustomButton");
            this.CustomButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // SavedButton
            // 
            this.SavedButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.SavedButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.SavedButton.Name = "SavedButton";
            resources.ApplyResources(this.SavedButton, "SavedButton");
            this.SavedButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // txtDatasourceName
            // 
            resources.ApplyResources(this.txtDatasourceName, "txtDatasourceName");
            this.txtDatasourceName.Name = "txtDatasourceName";
            // 
            // TabControlBuilders
            // 
            this.TabControlBuilders.BackColor = System.Drawing.SystemColors.Window;
            this.TabControlBuilders.CanReorderTabs = true;
            this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.TabControlBuilders.ColorScheme.TabItemBorder = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBorderDark = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.TabControlBuilders.ColorScheme.TabItemHotBorder = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBorderDark = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBorderLight = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            this.TabControlBuilders.ColorScheme.TabPanelBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabPanelBorder = System.Drawing.Color.White;
            this.TabControlBuilders.Controls.Add(this.tabControlPanel7);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel1);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel4);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel5);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel3);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel2);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel6);
            resources.ApplyResources(this.TabControlBuilders, "TabControlBuilders");
            this.TabControlBuilders.Name = "TabControlBuilders";
            this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.TabControlBuilders.SelectedTabIndex = 3;
            this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlBuilders.Tabs.Add(this.TabItemSharePoint);
            this.TabControlBuilders.Tabs.Add(this.TabItemSQL);
            this.TabControlBuilders.Tabs.Add(this.TabItemWebService);
            this.TabControlBuilders.Tabs.Add(this.TabItemExcel);
            this.TabControlBuilders.Tabs.Add(this.TabItemCustom);
            this.TabControlBuilders.Tabs.Add(this.TabItemSaved);
            this.TabControlBuilders.Tabs.Add(this.TabItemK2);
            this.TabControlBuilders.TabsVisible = false;
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.SharePointBuilderPanel);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabItem = this.TabItemSharePoint;
            // 
            // SharePointBuilderPanel
            // 
            this.SharePointBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.SharePointBuilderPanel.CurrentDataSourceName = "";
            this.SharePointBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.SharePointBuilderPanel, "SharePointBuilderPanel");
            this.SharePointBuilderPanel.Name = "SharePointBuilderPanel";
            // 
            // TabItemSharePoint
            // 
            this.TabItemSharePoint.AttachedControl = this.tabControlPanel1;
            this.TabItemSharePoint.Name = "TabItemSharePoint";
            resources.ApplyResources(this.TabItemSharePoint, "TabItemSharePoint");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.K2DataSourceBuilder1);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.GradientAngle = 180;
            this.tabControlPanel4.TabItem = this.TabItemK2;
            // 
            // K2DataSourceBuilder1
            // 
            this.K2DataSourceBuilder1.BackColor = System.Drawing.Color.Transparent;
            this.K2DataSourceBuilder1.CurrentDataSourceName = "";
            this.K2DataSourceBuilder1.DataSourceName = "";
            resources.ApplyResources(this.K2DataSourceBuilder1, "K2DataSourceBuilder1");
            this.K2DataSourceBuilder1.Name = "K2DataSourceBuilder1";
            // 
            // TabItemK2
            // 
            this.TabItemK2.AttachedControl = this.tabControlPanel4;
            this.TabItemK2.Name = "TabItemK2";
            resources.ApplyResources(this.TabItemK2, "TabItemK2");
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.CustomDataBuilderPanel);
            resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.GradientAngle = 180;
            this.tabControlPanel5.TabItem = this.TabItemCustom;
            // 
            // CustomDataBuilderPanel
            // 
            this.CustomDataBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.CustomDataBuilderPanel.CurrentDataSourceName = "";
            this.CustomDataBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.CustomDataBuilderPanel, "CustomDataBuilderPanel");
            this.CustomDataBuilderPanel.Name = "CustomDataBuilderPanel";
            // 
            // TabItemCustom
            // 
            this.TabItemCustom.AttachedControl = this.tabControlPanel5;
            this.TabItemCustom.Name = "TabItemCustom";
            resources.ApplyResources(this.TabItemCustom, "TabItemCustom");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.WebServiceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabItem = this.TabItemWebService;
            // 
            // WebServiceBuilderPanel
            // 
            this.WebServiceBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.WebServiceBuilderPanel.CurrentDataSourceName = "";
            this.WebServiceBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.WebServiceBuilderPanel, "WebServiceBuilderPanel");
            this.WebServiceBuilderPanel.Name = "WebServiceBuilderPanel";
            // 
            // TabItemWebService
            // 
            this.TabItemWebService.AttachedControl = this.tabControlPanel3;
            this.TabItemWebService.Name = "TabItemWebService";
            resources.ApplyResources(this.TabItemWebService, "TabItemWebService");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.StoredProcBuilderPanel);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabItem = this.TabItemSQL;
            // 
            // StoredProcBuilderPanel
            // 
            this.StoredProcBuilderPanel.BackColor = System.Drawing.Color.White;
            this.StoredProcBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.StoredProcBuilderPanel, "StoredProcBuilderPanel");
            this.StoredProcBuilderPanel.Name = "StoredProcBuilderPanel";
            // 
            // TabItemSQL
            // 
            this.TabItemSQL.AttachedControl = this.tabControlPanel2;
            this.TabItemSQL.Name = "TabItemSQL";
            resources.ApplyResources(this.TabItemSQL, "TabItemSQL");
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.SavedDataSourceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel6, "tabControlPanel6");
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabItem = this.TabItemSaved;
            // 
            // SavedDataSourceBuilderPanel
            // 
            this.SavedDataSourceBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.SavedDataSourceBuilderPanel.CurrentDataSourceName = "";
            this.SavedDataSourceBuilderPanel.DataSourceName = null;
            resources.ApplyResources(this.SavedDataSourceBuilderPanel, "SavedDataSourceBuilderPanel");
            this.SavedDataSourceBuilderPanel.Name = "SavedDataSourceBuilderPanel";
            // 
            // TabItemSaved
            // 
            this.TabItemSaved.AttachedControl = this.tabControlPanel6;
            this.TabItemSaved.Name = "TabItemSaved";
            resources.ApplyResources(this.TabItemSaved, "TabItemSaved");
            // 
            // tabControlPanel7
            // 
            this.tabControlPanel7.Controls.Add(this.ExcelDataSourceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel7, "tabControlPanel7");
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabItem = this.TabItemExcel;
            // 
            // ExcelDataSourceBuilderPanel
            // 
            this.ExcelDataSourceBuilderPanel.BackColor = System.Drawing.Color.White;
            this.ExcelDataSourceBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.ExcelDataSourceBuilderPanel, "ExcelDataSourceBuilderPanel");
            this.ExcelDataSourceBuilderPanel.Name = "ExcelDataSourceBuilderPanel";
            // 
            // TabItemExcel
            // 
            this.TabItemExcel.AttachedControl = this.tabControlPanel7;
            this.TabItemExcel.Name = "TabItemExcel";
            resources.ApplyResources(this.TabItemExcel, "TabItemExcel");
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.txtDatasourceName);
            this.panelEx1.Controls.Add(this.TabControlBuilders);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.Black;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // DataSourceBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "DataSourceBuilder";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
            this.TabControlBuilders.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel7.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }


}
