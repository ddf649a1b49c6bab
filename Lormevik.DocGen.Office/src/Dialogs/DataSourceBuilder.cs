/*
 * Dialog where the user picks a data source type from a side bar, fills in the matching builder
 * panel and confirms with Okay, which validates the built source before keeping it. Side bar
 * buttons and hidden tabs move together: DataSourceTypeButton_Click checks one button and shows
 * the tab whose Name matches that button's Tag, and Okay uses whichever button is checked to
 * choose the panel. Both full constructors initialize every panel and then call
 * CheckAvailableFunctions, which enables or disables buttons from the server license and the
 * template settings. When editing, a copy of the original source is kept so that its calculated
 * tags can be put onto the rebuilt source, or restored after a failure, because Okay strips them
 * before rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System.Linq;
using System.Web.Services.Protocols;
using System.Reflection;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.DataSourceBuilders;
using Lormevik.DocGen.Dialogs;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Office.Dialogs;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// DataSourceBuilder dialog box
    /// </summary>
    public partial class DataSourceBuilder : DialogParent
    {
        /// <summary>
        /// Template metadata reference
        /// </summary>
        private TemplateMetadata _templateMetadata;

        /// <summary>
        /// SharePoint data source reference
        /// </summary>
        private DataSourceBase _dataSource;

        /// <summary>
        /// Source type
        /// </summary>
        private DataSourceType _sourceType;

        /// <summary>
        /// SharePoint service administrator
        /// </summary>
        private SharePointAdmin _serviceAdmin;

        /// <summary>
        /// Editing?
        /// </summary>
        private bool _editing;

        /// <summary>
        /// Original data source
        /// </summary>
        private DataSourceBase _originalDataSource;

        /// <summary>
        /// Custum data source used tags
        /// </summary>
        public List<CustomDataBuilder.UsedTags> CustomDataSourceUsedTags;
        
        /// <summary>
        /// Gets the SharePoint data source
        /// </summary>
        public DataSourceBase DataSource
        {
            // After Okay returns true this is the source built by the selected panel. Once a panel
            // has been asked for its result, this holds that result even when Okay then fails, and
            // it is null when the panel returned nothing.
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Gets the data source name
        /// </summary>
        public string DatasourceName
        {
            // Trimmed on read, whereas Okay and ValidateDataSource use the untrimmed text box
            // value.
            get { return txtDatasourceName.Text.Trim(); }
        }

        /// <summary>
        /// Gets the data source type
        /// </summary>
        public DataSourceType DatasourceType
        {
            get { return _sourceType; }
        }
        
        /// <summary>
        /// Gets if we are in editing mode
        /// </summary>
        public bool IsEditing
        {
            // True only after the edit constructor, and ValidateDataSource then accepts a name
            // that another source of the template already uses.
            get { return _editing; }
        }

        /// <summary>
        /// SharePoint list fields
        /// </summary>
        private List<string[]> _SPListFields = new List<string[]>();

        /// <summary>
        /// Builds the controls only: no panel is initialized, no license check runs and
        /// _templateMetadata stays null.
        /// </summary>
        public DataSourceBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Data source add constructor
        /// </summary>
        public DataSourceBuilder(TemplateMetadata templateMetadata, List<String[]> SPListFields)
        {
            // The caller's list is stored by reference, and every panel receives this same list.
            _SPListFields = SPListFields;
            _templateMetadata = templateMetadata;
            _editing = false;

            // Controls must exist before InitializePanels touches the builder panels, and the
            // panels must be ready before CheckAvailableFunctions, which may switch tabs. There is
            // no exception handling here, so a failing license call reaches the caller.
            InitializeComponent();
            InitializePanels();
            CheckAvailableFunctions();
        }

        /// <summary>
        /// Data source edit constructor
        /// </summary>
        public DataSourceBuilder(TemplateMetadata templateMetadata, List<String[]> SPListFields, DataSourceBase dataSource)
        {
            _SPListFields = SPListFields;
            _templateMetadata = templateMetadata;
            _dataSource = dataSource;
            _editing = true;
            
	        // Same order as the add constructor. The rest runs inside try, so an error is shown
	        // and a dialog is still constructed.
	        InitializeComponent();
            InitializePanels();

            try
            {
                // Data source name
                txtDatasourceName.Text = dataSource.Name;
                // Editing keeps the name fixed, and the field is disabled again after the type
                // branch.
                txtDatasourceName.Enabled = false;
                // Clears the checked state set in InitializeComponent so that the branch below
                // marks the matching type.
                SharePointButton.Checked = false;
                WebServiceButton.Checked = false;
                StoredProcButton.Checked = false;
                CustomButton.Checked = false;
                ExcelButton.Checked = false;

                // Snapshot taken before any panel sees dataSource. AddCalculatedTags later reads
                // its tags to restore calculations that Okay strips from the live object.
                _originalDataSource = dataSource.Copy();
                
                // Data source provider type
                if (dataSource.DataProvider is SharePointDataProviderBase)
                {
                    // The first matching provider base type wins. A provider matching none of them
                    // leaves the SharePoint tab from InitializePanels selected, and this chain
                    // checks no button.
                    TabControlBuilders.SelectedTab = TabItemSharePoint;
                    SharePointButton.Checked = true;
                    // The panel is initialized again with the existing source so that it shows its
                    // values, and the name box then takes the panel's name.
                    SharePointBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    txtDatasourceName.Text = SharePointBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is WebServiceDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemWebService;
                    WebServiceButton.Checked = true;
                    WebServiceBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    txtDatasourceName.Text = WebServiceBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is StoredProcDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemSQL;
                    StoredProcButton.Checked = true;
                    StoredProcBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    txtDatasourceName.Text = StoredProcBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is CustomDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemCustom;
                    CustomButton.Checked = true;
                    CustomDataBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    // In the custom case the saved-source panel also receives the existing source.
                    SavedDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields, dataSource);
                    txtDatasourceName.Text = CustomDataBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is ExcelDataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemExcel;
                    ExcelButton.Checked = true;
                    ExcelDataSourceBuilderPanel.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    txtDatasourceName.Text = ExcelDataSourceBuilderPanel.DataSourceName;
                }
                else if (dataSource.DataProvider is K2DataProviderBase)
                {
                    TabControlBuilders.SelectedTab = TabItemK2;
                    K2Button.Checked = true;
                    K2DataSourceBuilder1.InitializePanel(_templateMetadata, SPListFields, dataSource);
                    txtDatasourceName.Text = K2DataSourceBuilder1.DataSourceName;
                }
                txtDatasourceName.Enabled = false;
                
                // Runs after the type is chosen, so the license and template rules can still
                // disable buttons or switch the selected tab for PDF or SharePoint-list templates.
                CheckAvailableFunctions();
            }
            catch (SoapException ex)
            {
                // Every failure kind is shown with its own localized text and none is rethrown, so
                // the dialog still opens when a panel fails to load the source.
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
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends any calculation that was not modified to the new datasource
        /// </summary>
        /// <param name="targetDataSource"></param>
        public void AddCalculatedTags(DataSourceBase targetDataSource)
        {
            // Does nothing in add mode, where no original copy exists, or when the target is null.
            // Example: editing source Orders whose copy has a calculated root tag Total; if the
            // rebuilt source has no tag named Total, the copy's Total tag object is appended to
            // the rebuilt source's root tags.
            if (_originalDataSource != null && targetDataSource != null)
            {
                AddCalculations(_originalDataSource.Name, _originalDataSource.Tags, targetDataSource);
            }
        }

        /// <summary>
        /// User's selection
        /// </summary>
        /// <returns></returns>
        public override bool Okay()
        {
            // Kept so that calculations can go back into the source held before this attempt if
            // the new one is rejected.
            DataSourceBase previousDataSource = _dataSource;
            try
            {
                IDataSourceBuilder panel = null;

                // The first checked button in this chain decides which panel is used, so the order
                // matters only if more than one is checked.
                if (SharePointButton.Checked)
                    panel = SharePointBuilderPanel;
                else if (CustomButton.Checked)
                {
                    panel = CustomDataBuilderPanel;
                    // Captured before any AddCalculatedTags call in this method, so that
                    // AddCalculations can follow tags the custom panel renamed.
                    CustomDataSourceUsedTags = ((CustomDataBuilder)panel).UsedCustomTags;
                }
                else if (SavedButton.Checked)
                    panel = SavedDataSourceBuilderPanel;
                else if (WebServiceButton.Checked)
                    panel = WebServiceBuilderPanel;
                else if (StoredProcButton.Checked)
                    panel = StoredProcBuilderPanel;
                else if (ExcelButton.Checked)
                    panel = ExcelDataSourceBuilderPanel;
                else if (K2Button.Checked)
                    panel = K2DataSourceBuilder1;

                // Remove only the calculations
                RemoveCalculatedTags(_dataSource);

                // Calculated tags were just removed in place from the current source, so each exit
                // below calls AddCalculatedTags. The panel gets the raw text box name, which
                // ValidateDataSource later compares exactly.
                panel.DataSourceName = txtDatasourceName.Text;
                // A null result is treated as a source with no output tags.
                _dataSource = panel.GetDataSource();
                if (_dataSource == null)
                {
                    CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags", CultureInfo.CurrentCulture));
                    AddCalculatedTags(previousDataSource);
                    return false;
                }

                // Throws on the first broken rule. The catches below show the error and fall
                // through to the restore at the end.
                ValidateDataSource(_templateMetadata.Properties.DataSourcesDefinition, _dataSource, _SPListFields);
                // Use the data source in order to perform ofther validations
                panel.Test();

                // Runs only after validation and Test succeed. On failure the calculations are
                // put back into the previous data source.
                AddCalculatedTags(_dataSource);
                // The only path that returns true.
                return true;
            }
            catch (SoapException ex)
            {
                // Every caught exception is only displayed, and control then reaches the restore
                // and the false result after the finally block.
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
                Cursor = Cursors.Default;
            }

            // Puts the stripped calculations back into the source held before this attempt. In add
            // mode nothing comes back because no original copy exists.
            AddCalculatedTags(previousDataSource);
            return false;
        }

        /// <summary>
        /// Removes any calculation from the datasource
        /// </summary>
        /// <param name="dataSource"></param>
        private void RemoveCalculatedTags(DataSourceBase dataSource)
        {
            // A null source, as on the first Okay in add mode, is skipped.
            if (dataSource != null)
            {
                RemoveCalculations(dataSource.Tags);
            }
        }

        /// <summary>
        /// Removes any calculation from the tags recursively, including children
        /// </summary>
        /// <param name="tags"></param>
        private void RemoveCalculations(List<Tag> tags)
        {
            // Walks backwards so that RemoveAt does not shift items still to be visited. A tag
            // with a calculation is removed together with its children, and only tags without one
            // are searched deeper. Example: [A, B(calc), C(children [D(calc)])] becomes [A,
            // C(children [])]. ChildTags must be non-null for every tag without a calculation.
            for (int i = tags.Count - 1; i >= 0; i--)
            {
                if (tags[i].Calculation != null)
                    tags.RemoveAt(i);
                else if(tags[i].ChildTags.Count > 0)
                    RemoveCalculations(tags[i].ChildTags);
            }
        }

        /// <summary>
        /// Adds a calculation that is not used in the new datasource
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="targetDataSource"></param>
        private void AddCalculations(string parentTagName, List<Tag> tags, DataSourceBase targetDataSource)
        {
            // parentTagName is where these tags sit in the original copy: the data source name at
            // the top, then the possibly renamed parent tag name while recursing.
            foreach (var tag in tags)
            {
                string tagName = tag.Name;
                //The tag may have been renamed
                if (CustomDataSourceUsedTags != null && CustomDataSourceUsedTags.Count > 0)
                {
                    // Maps an old tag name to its new one using the custom panel's rename list,
                    // and SingleOrDefault throws if two entries share an OldValue. Example: an
                    // entry with OldValue Qty and NewValue Quantity makes a calculation named Qty
                    // be looked up as Quantity. Only the lookup name changes, and the tag added
                    // below keeps its own Name.
                    var tagToUpdate = CustomDataSourceUsedTags.SingleOrDefault(x => x.OldValue == tag.Name);
                    if (tagToUpdate != null)
                        tagName = tagToUpdate.NewValue;
                }
                    
                // A calculated tag is added only when the target has no tag with that name, so a
                // calculation the user kept in the new source is not added twice. Tags that have a
                // calculation are not searched for children.
                if (tag.Calculation != null && targetDataSource.FindTagByName(tagName) == null)
                {
                    // The tag goes to the root when its parent name is the data source name.
                    // Otherwise it goes under the tag the target finds by that name, and it is
                    // dropped if no such tag exists.
                    if (targetDataSource.Name == parentTagName)
                        targetDataSource.Tags.Add(tag);
                    else
                    {
                        var parent = targetDataSource.FindTagByName(parentTagName);
                        if (parent != null)
                            parent.ChildTags.Add(tag);
                    }
                }
                else if(tag.ChildTags.Count > 0)
                    AddCalculations(tagName, tag.ChildTags, targetDataSource);
            }
        }

        #region Private methods
        /// <summary>
        /// Initialize all the panels
        /// </summary>
        private void InitializePanels()
        {
            // Starts on the SharePoint tab, matching the SharePoint button checked in
            // InitializeComponent. The constructors and CheckAvailableFunctions may move it
            // afterwards.
            TabControlBuilders.SelectedTab = TabItemSharePoint;

            // Every panel gets the template and field list even if its type is never chosen, so
            // any type the user switches to is ready.
            SharePointBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            WebServiceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            StoredProcBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            CustomDataBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            SavedDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            ExcelDataSourceBuilderPanel.InitializePanel(_templateMetadata, _SPListFields);
            K2DataSourceBuilder1.InitializePanel(_templateMetadata, _SPListFields);
        }

        /// <summary>
        /// Check available functions
        /// </summary>
        private void CheckAvailableFunctions()
        {
            // Asks the template's server for its license, which arrives as bytes and is
            // deserialized to a License. Failures are not caught in this method.
            _serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
            License license = Serialiser.DeserializeByteArray<License>(_serviceAdmin.GetCurrentLicense(System.Globalization.CultureInfo.CurrentCulture.LCID));

            // Custom data source
            if (license.Edition != "ENTERPRISE" && license.Edition != "TRIAL")
            {
                // Later checks override earlier ones, so their order matters. Example: STANDARD
                // with EnableSql true keeps StoredProc enabled, while an edition outside
                // ENTERPRISE, STANDARD and TRIAL disables it again below even when EnableSql is
                // true.
                CustomButton.Enabled = false;
                SavedButton.Enabled = false;
            }

            // Database option
            if (license.EnableSql)
                StoredProcButton.Enabled = true;

            // Webservice
            if (license.EnableWebservices)
                WebServiceButton.Enabled = true;

            // Excel option
            if (license.Edition != "ENTERPRISE" && license.Edition != "STANDARD" && license.Edition != "TRIAL")
            {
                // This comes after the Sql and web service flags, so these editions end with
                // Excel, web service, stored procedure and K2 disabled regardless of those flags.
                ExcelButton.Enabled = false;
                WebServiceButton.Enabled = false;
                StoredProcButton.Enabled = false;
                K2Button.Enabled = false;
            }

            // If PDF, select custom datasources and disable database, webservice, excel, K2 and sharepoint
            if (_templateMetadata.Properties.StartupType == StartupType.PDF)
            {
                // PDF templates are pointed at the custom source: its button is checked and its
                // tab selected, overriding the tab chosen by the edit constructor, while the types
                // listed here are disabled.
                ExcelButton.Enabled = false; //Disabled option
                SharePointButton.Enabled = false; //Disabled option
                WebServiceButton.Enabled = false; //Disabled option
                StoredProcButton.Enabled = false; //Disabled option
                SharePointButton.Checked = false;
                CustomButton.Checked = true;
                K2Button.Enabled = false; //Disabled option
                TabControlBuilders.SelectedTab = TabItemCustom;
            }
            else if (_templateMetadata.Properties.StartupType == StartupType.APProcess ||
                _templateMetadata.Properties.StartupType == StartupType.XMLPayloadBuilder)
            {
                // APProcess and XMLPayloadBuilder templates cannot use custom or saved sources.
                CustomButton.Enabled = false; //Disabled option
                SavedButton.Enabled = false; //Disabled option
            }

            // Templates associated with a SharePoint list leave only K2 usable. Calling the click
            // handler directly unchecks the side bar and selects K2's tab as a user click would,
            // also in edit mode.
            if (_templateMetadata.Properties.Association != null &&
                _templateMetadata.Properties.Association.Type == AssociationType.SharepointList)
            {
                SharePointButton.Enabled = false; //Disabled option
                ExcelButton.Enabled = false;
                WebServiceButton.Enabled = false;
                StoredProcButton.Enabled = false;
                CustomButton.Enabled = false;
                SavedButton.Enabled = false;
                DataSourceTypeButton_Click(K2Button, null);
            }
        }

        /// <summary>
        /// Validates the data source
        /// </summary>
        /// <param name="templateDataSourcesDefinition">TemplateDataSourcesDefinition</param>
        /// <param name="newDataSource">DataSourceBase</param>
        /// <param name="listFields"></param>
        private void ValidateDataSource(TemplateDataSourcesDefinition templateDataSourcesDefinition, DataSourceBase newDataSource, List<string[]> listFields)
        {
            try
            {
                // Sources of the template other than any with the new source's UniqueId. This list
                // is used only for the duplicate-name check.
                List<DataSourceBase> dataSources = new List<DataSourceBase>(templateDataSourcesDefinition.DataSources.Where(ds => ds.UniqueId != newDataSource.UniqueId));

                // Checks run in this order and the first failure throws. The built source must
                // carry exactly the text box name, spaces included.
                if (newDataSource.Name != txtDatasourceName.Text)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDataSourceNameChange", CultureInfo.CurrentCulture));

                if (newDataSource.Name.Trim() == string.Empty)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyDataSourceName", CultureInfo.CurrentCulture));

                // Names breaking the system-name rules are rejected, with the rule messages
                // appended to the error text.
                ValidationResult validationResult = Validation.ValidateSystemName(newDataSource.Name);
                if (validationResult.Messages.Count > 0)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsDataSourceName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult.ToString());

                // A name already used by another source is rejected only when adding, since in
                // edit mode the name box is disabled.
                if (dataSources.Where(ds => ds.Name == newDataSource.Name).Count() > 0 && !_editing)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateDataSourceName", CultureInfo.CurrentCulture));

                // A source with no top-level tags is rejected.
                if (newDataSource.Tags.Count == 0)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationOutputFieldsCount", CultureInfo.CurrentCulture));

                foreach (Tag tag in newDataSource.Tags)
                {
                    // Tags Definition validation
                    if (tag.IsTable.ToLower() == true.ToString().ToLower())
                    {
                        // IsTable is a string and counts as a table when it reads true in any
                        // letter case. The source name followed by each of the five listed
                        // suffixes is removed, and Replace removes every occurrence, not only a
                        // leading one.
                        string tagName = tag.Name;

                        tagName = tagName.Replace(newDataSource.Name + "SPS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "SQL.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "XLS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "WSS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "K2S.", string.Empty);
                        // Table names also lose %20 and underscores before validation. Example:
                        // source Orders with tag OrdersSQL.Line_Items is checked as LineItems, and
                        // a name that strips to nothing is rejected next.
                        tagName = tagName.Replace("%20", string.Empty).Replace("_", string.Empty);

                        // Table name
                        if (tagName == string.Empty)
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTableName", CultureInfo.CurrentCulture));

                        // Table names follow the same system-name rules as the data source name.
                        validationResult = Validation.ValidateSystemName(tagName);
                        if (validationResult.Messages.Count > 0)
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsTableName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult.ToString());
                    }
                    // Tag validation
                    else
                    {
                        // Plain tags get the same suffix stripping but keep %20 and underscores,
                        // and they are checked with the tag-name rules. Example:
                        // OrdersSQL.Line_Items is validated as Line_Items.
                        string tagName = tag.Name;

                        tagName = tagName.Replace(newDataSource.Name + "SPS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "SQL.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "XLS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "WSS.", string.Empty);
                        tagName = tagName.Replace(newDataSource.Name + "K2S.", string.Empty);

                        validationResult = Validation.ValidateTagName(tagName);
                        if (validationResult.Messages.Count > 0)
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalTagName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult.ToString());

                        // A tag whose FriendlyName is exactly DynamicPath must have a non-blank
                        // Mapped value.
                        if (tag.FriendlyName.Equals("DynamicPath") && string.IsNullOrWhiteSpace(tag.Mapped))
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDynamicPath", CultureInfo.CurrentCulture));
                    }

                    // SharePoint and K2 sources are not counted against themselves, while for
                    // every other provider the new source's own tags count too.
                    bool compareTags = !(newDataSource.DataProvider is SharePointDataProviderBase) && !(newDataSource.DataProvider is K2DataProviderBase);

                    // Runs outside the inner try, so a duplicate top-level tag always throws,
                    // stored procedures included. The full source list is passed because
                    // FindDuplicateTags skips same-name sources itself.
                    FindDuplicateTags(tag, templateDataSourcesDefinition.DataSources, newDataSource, compareTags);
                    // Holds the friendly name of the child being checked so that the warning can
                    // name the conflict.
                    string sName = string.Empty;
                    try
                    {
                        
                        // This loop checks direct children only, although GetTagInstances counts
                        // matches at any depth.
                        if (tag.ChildTags != null)
                        {
                            foreach (Tag childTag in tag.ChildTags)
                            {
                                sName = childTag.FriendlyName;
                                FindDuplicateTags(childTag, templateDataSourcesDefinition.DataSources, newDataSource,
                                    compareTags);
                            }
                        }
                    }
                    catch (LormevikValidationException ex)
                    {
                        // Only stored procedure sources may accept a child-tag duplicate. After
                        // acceptance the remaining children of this tag are not checked, because
                        // the exception has already left the child loop.
                        if (newDataSource.DataProvider is StoredProcDataProviderBase)
                        {
                            DialogResult result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Warning_SqlDataSource", CultureInfo.CurrentCulture).Replace("[Conflicting Tags]",sName),
                                                ResourceManager.GetGlobalResourceObject("Caption_EditDataSource", CultureInfo.CurrentCulture),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning);

                            // Yes accepts this conflict and goes on with the next tag; No rejects
                            // the source.
                            if (result != DialogResult.Yes)
                                throw;
                        }
                        else
                        {
                            // Any other provider rejects the source on a child-tag duplicate.
                            throw ex;
                        }
                    }
                }
            }
            catch (LormevikBusinessException){ throw; }
            catch (LormevikSystemException){ throw; }
            catch (LormevikValidationException){ throw; }
            catch (Exception ex){ throw new LormevikSystemException(ex, MethodInfo.GetCurrentMethod().DeclaringType + "." + MethodInfo.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration"); }
        }

        /// <summary>
        /// Finds duplicate tags
        /// </summary>
        /// <param name="tag">Tag</param>
        /// <param name="dataSources">DataSourceBase Collection</param>
        /// <param name="newDataSource"></param>
        private static void FindDuplicateTags(Tag tag, List<DataSourceBase> dataSources, DataSourceBase newDataSource, bool compareToSelf)
        {
            // Counts how often the tag's Name appears, at any depth, in every source whose name
            // differs from the new one, plus in the new source when compareToSelf is set, and
            // throws above 1. Example: a tag found once in the new source and once in another
            // source totals 2 with compareToSelf and fails, but totals 1 without it and passes.
            int duplicate = 0;
            foreach (DataSourceBase dataSource in dataSources)
            {
                // Sources with the new source's name are skipped whatever their UniqueId.
                if (dataSource.Name != newDataSource.Name)
                {
                    duplicate += GetTagInstances(tag, dataSource.Tags);
                }
            }

            // The tag is taken from the new source, so this adds at least 1, and a single match in
            // any other source then pushes the total past the limit.
            if (compareToSelf)
            {
                duplicate += GetTagInstances(tag, newDataSource.Tags);
            }

            if (duplicate > 1)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTag", CultureInfo.CurrentCulture).Replace("[Conflicting Tags]", tag.FriendlyName));
        }

        /// <summary>
        /// Gets the number of occurrences of the specified tag in the list of tags
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagList"></param>
        /// <returns></returns>
        private static int GetTagInstances(Tag tag, List<Tag> tagList)
        {
            // A null list counts as 0, which ends the recursion at tags with no child list.
            if (tagList != null)
            {
                int occurrences = 0;
                foreach (Tag tagToValidate in tagList)
	            {
                    // A match counts 1 and its children are still searched, so nested repeats add
                    // up. Example: for tag A, the list [A(children [A]), B] gives 2.
                    if (tag.Name == tagToValidate.Name)
                        occurrences+= (1 + GetTagInstances(tag, tagToValidate.ChildTags));
                    else
                        occurrences+= GetTagInstances(tag, tagToValidate.ChildTags);
	            }
                return occurrences;
            }
            else
                return 0;
        }

        #endregion


        #region Event handlers
        private void DataSourceTypeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecks every side bar button so that only the clicked one ends up checked,
                // which Okay relies on to pick the panel. A sender that is not a ButtonItem leaves
                // all buttons unchecked.
                OfficeExtension.UncheckButtons(SideBar);
                ButtonItem button = sender as ButtonItem;
                if (button == null)
                    return;

                button.Checked = true;

                foreach (TabItem tabItem in TabControlBuilders.Tabs)
                {
                    // Selects the tab whose Name equals the button's Tag text, and the current tab
                    // stays when none matches. A button with no Tag throws, and the catches below
                    // show the error.
                    if (tabItem.Name == button.Tag.ToString())
                    {
                        TabControlBuilders.SelectedTab = tabItem;
                        break;
                    }
                }
            }
            catch (SoapException ex)
            {
                // As in the edit constructor, errors are shown and not rethrown.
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
        #endregion
    }
}
