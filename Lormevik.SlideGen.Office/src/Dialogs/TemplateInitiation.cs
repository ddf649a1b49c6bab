/*
 * Lets the user set how a document template's merge is started and which startup rules apply, then
 * writes those choices back into the template's properties. The metadata constructor gets the
 * license from a SharePoint admin service and fills the startup-option combo box from the license
 * edition and two list IDs. It then copies the stored properties into the controls and fills two
 * read-only grids listing data-source and content-section features for the chosen option. Changing
 * the combo box sets which rule checkboxes are enabled and rebuilds the grids. The rule links open
 * ConditionBuilder dialogs that add or edit named conditions in a Conditions object shared with
 * the template properties. Okay refuses to save while any feature is in use but not available, and
 * otherwise removes the rules for non-list options and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SlideGen.Dialogs;

using ResourceManager= Lormevik.Generation.Common.ResourceManager;
using License = Lormevik.SlideGen.Contracts.License;

namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary>
    /// Overrides Okay, which returns true only once the template properties are saved. The designer
    /// hides the tab strip, so in this class only the sidebar buttons and CheckStartupOptionAllowed
    /// switch tabs.
    /// </summary>
    public class TemplateInitiation : DialogParent
    {
        /// <summary>
        /// Template being configured. Its Properties supply the list IDs, stored startup type,
        /// merge flags, sections and data sources, and SaveProperties persists them. Only the
        /// metadata constructor sets it.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Admin web service for the template's ServerUrl. It supplies the license and whether a
        /// merge server is set, and both calls pass the current culture's LCID.
        /// </summary>
        private SharePointAdmin _serviceAdmin;
        /// <summary>
        /// License deserialized from the service's byte array. Its Edition string and its EnableDAW
        /// and EnableStartupRules flags decide which startup options are offered and whether the
        /// rule links can appear.
        /// </summary>
        private License _license;
        /// <summary>
        /// LoadValues points this at the same Conditions instance as
        /// PropertiesDefinition.StartupConditions. Adding, editing or removing here therefore
        /// changes the template properties directly, and conditions are looked up by Name.
        /// </summary>
        private Conditions _startupConditions;

        /// <summary>
        /// Features for the startup type that PopulateAvailableFunctionGrids last resolved.
        /// CheckStartupOptionAllowed reads these lists rather than recomputing them.
        /// </summary>
        private List<LormevikFeature> _contentSectionFeatures;
        private List<LormevikFeature> _dataSourceFeatures;

        private IContainer components;
        private SideBar SideBar;
        private SideBarPanelItem SideBarPanelStatic;
        private ButtonItem btnStartupOptions;
        private ButtonItem btnRules;
        private ButtonItem btnPermittedFunctions;
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private TabControlPanel tabControlPanel4;
        private Panel PermittedFunctionsPanel;
        private DataGridViewX dataGridViewXContentSections;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewX dataGridViewXDataSource;
        private DataGridViewTextBoxColumn ColumnFunction;
        private DataGridViewImageColumn ColumnFunctionAvailable;
        private DataGridViewImageColumn ColumnFunctionInUse;
        private TabItem PermittedFunctionsTabItem;
        private TabControlPanel tabControlPanel1;
        private Panel panel6;
        private Panel MergeStartupPanel;
        private PanelEx StartupOptionWarningPanel;
        private ComboBox comboBoxStartupOption;
        private LabelX labelX15;
        private TabItem StartupOptionsTabItem;
        private TabControlPanel tabControlPanel3;
        private Panel RulesPanel;
        private LinkLabel ManualRuleLink;
        private PictureBox ItemAddedClearLink;
        private LinkLabel ItemUpdatedRuleLink;
        private PictureBox ItemUpdatedClearLink;
        private CheckBox ManualCheckBox;
        private LinkLabel ItemAddedRuleLink;
        private CheckBox ItemUpdatedCheckBox;
        private PictureBox ManualClearLink;
        private CheckBox ItemAddedCheckBox;
        private TabItem RulesTabItem;
        private Panel panel4;
        private TextBox txtTemplateName;
        private TextBox txtDescription;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX1;
        private CheckBox checkBoxBaseTemplate;
        private TabControlPanel tabControlPanel2;
        private TabItem GeneralOptionsTabItem;
        private BalloonTip balloonTipLearnMore;
        private TableLayoutPanel tableLayoutPanel1;
        private LinkLabel lnkLearnMoreStartup;
        private LinkLabel lnkLearnMoreRules;
        /// <summary>
        /// The new modifier hides the inherited Form.CancelButton member inside this class. The
        /// designer gives this button DialogResult.Cancel.
        /// </summary>
        private new ButtonX CancelButton;
        private ButtonX OKButton;
        
        /// <summary>
        /// Builds the controls only. The metadata, service, license, conditions and feature lists
        /// are left unset.
        /// </summary>
        public TemplateInitiation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here. The service must exist before the license is fetched, and the
        /// license and controls must exist before the options are built. Options must exist before
        /// LoadValues can select one.
        /// </summary>
        public TemplateInitiation(TemplateMetadata templateMetadata)
        {
            _templateMetadata = templateMetadata;

            // This service is also called again by PrepareStartupOptions through IsMergeServerSet.
            _serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
            // Besides creating the controls, this wires the combo box and checkbox handlers that
            // later calls rely on.
            InitializeComponent();

            _license = Serialiser.DeserializeByteArray<License>(_serviceAdmin.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));
            // Runs before LoadValues because LoadValues can only select an option that is already
            // in the combo box's items.
            PrepareStartupOptions();

            // LoadValues makes sure StartupConditions is non-null, which ToggleConditionObjects
            // relies on.
            LoadValues();
            // By now LoadValues has made a selection if any items exist. This call fills the grids
            // again for that final selection, and with an empty combo box builds them for
            // StartupType.Unknown.
            PopulateAvailableFunctionGrids();
            // Sets each rule row's Add rule or Edit rule text and its delete icon from the
            // conditions that now exist.
            ToggleConditionObjects();
        }

        /// <summary>
        /// Called when the dialog is confirmed. It returns true only after the feature check, the
        /// rule clearing and Save all finish. On any exception it shows a message headed by the
        /// exception's kind and returns false. Catch blocks are tried in order, so the general
        /// Exception block only gets what the four typed blocks don't catch.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // This throws LormevikBusinessException when a feature that is in use is not
                // allowed. Because it runs before the rules are cleared and Save, neither the
                // rules nor the properties change in that case.
                CheckStartupOptionAllowed();

                // Having nothing selected, or any option other than the SharePoint list text,
                // removes every startup condition, the wizard option included. This uses the same
                // text comparison that Save uses to pick the startup type.
                if(comboBoxStartupOption.SelectedItem == null ||comboBoxStartupOption.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
                {
                    // This empties the same Conditions instance that the template properties hold.
                    _startupConditions.Condition.Clear();
                }
                
                // Save reads the combo box and checkboxes again, so the clearing above and the
                // saved startup type come from the same selection.
                Save();
                return true;
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                // SOAP faults from the admin service are shown by their own helper rather than by
                // ShowError.
                CommonFunctions.ShowSoapError(sEx);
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
                // Any exception not caught above is reported under the system-error heading.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            // Reached only after one of the catch blocks has shown its message.
            return false;
        }

        /// <summary>
        /// Copies the stored properties into the controls. It must run after PrepareStartupOptions,
        /// because it can only select among the items that method added.
        /// </summary>
        private void LoadValues()
        {
            var templateProperties = _templateMetadata.Properties.PropertiesDefinition;

            // A template without startup conditions gets an empty Conditions attached to its
            // properties. Neither the field below nor ToggleConditionObjects then sees null.
            if (templateProperties.StartupConditions == null)
            {
                templateProperties.StartupConditions = new Conditions();
            }

            _startupConditions = templateProperties.StartupConditions;

            // The checkbox handlers are wired to Click, not CheckedChanged, so these assignments
            // don't run them. They are called explicitly at the end of this method instead.
            ItemAddedCheckBox.Checked = _templateMetadata.Properties.AddMergeEnabled;
            ItemUpdatedCheckBox.Checked = _templateMetadata.Properties.UpdateMergeEnabled;
            ManualCheckBox.Checked = _templateMetadata.Properties.ManualMergeEnabled;

            // Assigning SelectedItem raises SelectedIndexChanged when the item is in the list, and
            // that handler sets the checkboxes' enabled states and refills the grids. Nothing is
            // selected when the stored type's option was not added by PrepareStartupOptions, or
            // when the type has no case here, such as Unknown.
            switch (_templateMetadata.Properties.StartupType)
            {
                case Generation.Common.Enumerations.StartupType.SharePointList:
                    comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture);
                    break;
                case Generation.Common.Enumerations.StartupType.SharePointAPI:
                    comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture);
                    break;
                case Generation.Common.Enumerations.StartupType.MergeServerAPI:
                    comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture);
                    break;
                case Generation.Common.Enumerations.StartupType.DocumentAssemblyWizard:
                    comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture);
                    // Keeps the two item checkboxes off for the wizard option, matching what the
                    // combo box handler sets for it.
                    ItemAddedCheckBox.Enabled = false;
                    ItemUpdatedCheckBox.Enabled = false;
                    break;
                case Generation.Common.Enumerations.StartupType.K2Process:
                    comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture);
                    break;
            }

            // With nothing selected, the handler is run by hand. It disables all three checkboxes
            // and, through PopulateAvailableFunctionGrids, selects item 0 if there is one, which
            // raises the event again with a real selection.
            if (comboBoxStartupOption.SelectedItem == null)
            {
                comboBoxStartupOption_SelectedIndexChanged(null, null);
            }

            // Runs each checkbox handler once so that each rule link's visibility matches the
            // loaded Checked value and the rule texts are refreshed.
            ManualCheckBox_CheckedChanged(null, null);
            ItemAddedCheckBox_CheckedChanged(null, null);
            ItemUpdatedCheckBox_CheckedChanged(null, null);
        }

        /// <summary>
        /// Maps the selected option text back to a StartupType, masks the three merge flags by that
        /// option and persists them. Matching uses the same resource keys as PrepareStartupOptions,
        /// so it compares the displayed strings in the current culture.
        /// </summary>
        private void Save()
        {
            // Each branch compares against one resource text. If nothing matches or nothing is
            // selected, StartupType.Unknown is stored.
            if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.SharePointList;
            }
            else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture))
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.SharePointAPI;
            }
            else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture))
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.MergeServerAPI;
            }
            else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture))
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.DocumentAssemblyWizard;
            }
            else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture))
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.K2Process;
            }
            else
            {
                _templateMetadata.Properties.StartupType = Generation.Common.Enumerations.StartupType.Unknown;
            }

            var isListTemplate = comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture);
            var isDAW = comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture);
            // A disabled checkbox can still be checked, so the flags are masked here. Example: the
            // wizard option with all three boxes checked stores Manual true, Add false and Update
            // false. The list option stores all three as checked. Any other option stores all
            // three false.
            _templateMetadata.Properties.ManualMergeEnabled = ManualCheckBox.Checked && (isListTemplate || isDAW);
            _templateMetadata.Properties.AddMergeEnabled = ItemAddedCheckBox.Checked && isListTemplate;
            _templateMetadata.Properties.UpdateMergeEnabled = ItemUpdatedCheckBox.Checked && isListTemplate;
            // Persists everything in Properties, including the startup conditions shared with
            // _startupConditions.
            _templateMetadata.SaveProperties();
        }

        /// <summary>
        /// Rebuilds the combo box items in the order list, API, wizard, merge server, K2. When
        /// nothing else gets selected, PopulateAvailableFunctionGrids selects item 0, so the first
        /// option added becomes the default.
        /// </summary>
        private void PrepareStartupOptions()
        {
            // Resets the enabled and visible states first, since only the unlicensed branch below
            // turns them off.
            comboBoxStartupOption.Enabled = true;
            
            dataGridViewXContentSections.Visible = true;
            dataGridViewXDataSource.Visible = true;

            comboBoxStartupOption.Items.Clear();

            // When the parent list ID equals the associated list ID, the SharePoint list option is
            // left out. Otherwise it is offered for every edition, including the final else
            // branch.
            var islist = (_templateMetadata.Properties.ParentListID == _templateMetadata.Properties.AssociatedListID);

            if (!islist)
            {
                comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture));    
            }

            // TRIAL is handled like ENTERPRISE. Example: ENTERPRISE with EnableDAW false and no
            // merge server set gives SharePointAPI and K2Process, after the list option if it was
            // added.
            if (_license.Edition == "ENTERPRISE" || _license.Edition == "TRIAL")
            {
                comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture));
                
                if (_license.EnableDAW)
                {
                    comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture));
                }

                // This is one more call to the admin service, made each time the options are
                // built.
                if (_serviceAdmin.IsMergeServerSet(CultureInfo.CurrentCulture.LCID))
                {
                    comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture));    
                }

                comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture));
            }
            else if(_license.Edition == "STANDARD")
            {
                comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture));
            }
            else
            {
                comboBoxStartupOption.Enabled = false;
                dataGridViewXContentSections.Visible = false;
                dataGridViewXDataSource.Visible = false;

                // The warning panel can only show when the combo box ends up empty, because islist
                // being true is what kept the list option out.
                if (islist)
                {
                    StartupOptionWarningPanel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Turns the selected option into a StartupType. It then asks LormevikFeature for the
        /// content-section and data-source features of that type, given the template's sections and
        /// data sources, stores them in the fields and redraws both grids.
        /// </summary>
        private void PopulateAvailableFunctionGrids()
        {
            var startUpType = Generation.Common.Enumerations.StartupType.Unknown;
            // With no items the type stays Unknown, and the features are computed for Unknown.
            if (comboBoxStartupOption.Items.Count > 0)
            {
                // Selecting index 0 raises SelectedIndexChanged, whose handler calls this method
                // again. The inner call finds an index already set and fills the grids, then this
                // outer call fills them again for the same item.
                if (comboBoxStartupOption.SelectedIndex == -1)
                {
                    comboBoxStartupOption.SelectedIndex = 0;
                }

                if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
                {
                    startUpType = Generation.Common.Enumerations.StartupType.SharePointList;
                }
                else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture))
                {
                    startUpType = Generation.Common.Enumerations.StartupType.SharePointAPI;
                }
                else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture))
                {
                    startUpType = Generation.Common.Enumerations.StartupType.MergeServerAPI;
                }
                else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture))
                {
                    startUpType = Generation.Common.Enumerations.StartupType.DocumentAssemblyWizard;
                }
                else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture))
                {
                    startUpType = Generation.Common.Enumerations.StartupType.K2Process;
                }
            }

            _contentSectionFeatures = LormevikFeature.GetContentSectionDetails(startUpType, _templateMetadata.Properties.ContentDefinition.Sections, _templateMetadata.Properties.DataSourcesDefinition.DataSources);
            _dataSourceFeatures = LormevikFeature.GetDataSourceDetails(startUpType, _templateMetadata.Properties.ContentDefinition.Sections, _templateMetadata.Properties.DataSourcesDefinition.DataSources);

            // Rows are cleared before refilling because this runs on every option change.
            dataGridViewXDataSource.Rows.Clear();
            dataGridViewXContentSections.Rows.Clear();

            PopulateAvailableFunctionGrid(dataGridViewXDataSource, _dataSourceFeatures);
            PopulateAvailableFunctionGrid(dataGridViewXContentSections, _contentSectionFeatures);
        }

        /// <summary>
        /// Adds one row per feature: its name, an icon for Available and an icon for InUse.
        /// Available and in use gives tick and tick. Available but unused gives tick and Delete.
        /// Neither gives Delete and Delete. In use but not available gives Delete and a warning,
        /// plus a red name and a tooltip. That last kind is what CheckStartupOptionAllowed rejects.
        /// </summary>
        private void PopulateAvailableFunctionGrid(DataGridViewX grid, List<LormevikFeature> contentSectionFeatures)
        {
            foreach (var contentSectionFeature in contentSectionFeatures)
            {
                var available = Resources.Delete_16;
                var inuse = Resources.Delete_16;
                if (contentSectionFeature.Available)
                {
                    available = Resources.tick_16;
                }

                if (contentSectionFeature.InUse)
                {
                    inuse = Resources.tick_16;
                }

               // For a feature that is in use but not available, the warning icon replaces the
               // tick chosen just above.
               if (!contentSectionFeature.Available && contentSectionFeature.InUse)
                {
                    inuse = Resources.warning_16;
                }

                // Values fill the three columns of either grid by position: name, available, in
                // use. The cell indexes 0 and 2 below rely on that order.
                var rowIndex = grid.Rows.Add(contentSectionFeature.Name, available, inuse);

                if (!contentSectionFeature.Available && contentSectionFeature.InUse)
                {
                    // A new style is made for each flagged row so that only this row's name cell
                    // turns red, and stays red when selected.
                    var style = new DataGridViewCellStyle();
                    style.ForeColor = Color.Red;
                    style.SelectionForeColor = Color.Red;
                    grid.Rows[rowIndex].Cells[0].Style = style;
                    grid.Rows[rowIndex].Cells[2].ToolTipText = "Not allowed";
                }
            }
        }

        /// <summary>
        /// Edits the first condition whose Name equals conditionName, or opens the builder to
        /// create one if none matches.
        /// </summary>
        private void AddEditStartupCondition(string conditionName)
        {
            var startupCondition = _startupConditions.Condition.FirstOrDefault(c => c.Name == conditionName);

            if (startupCondition != null)
            {
                EditStartupCondition(startupCondition);
            }
            else
            {
                AddStartupCondition(conditionName);
            }
        }

        private void AddStartupCondition(string conditionName)
        {
            // The builder is set up for list scope and as a startup condition. What it builds is
            // added only if its dialog returns OK.
            var conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, Generation.Common.Enumerations.ConditionScope.List, true);

            conditionBuilder.ConditionName = conditionName;
            conditionBuilder.ConditionNameFixed = false;
            conditionBuilder.IsStartupCondition = true;

            DialogResult dialogResult = conditionBuilder.ShowDialog();

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            // Lookups elsewhere match on Name, so this condition belongs to its rule link only
            // while its Name equals conditionName.
            _startupConditions.Condition.Add(conditionBuilder.Condition);
            ToggleConditionObjects();

        }

        /// <summary>
        /// Opens the builder on the existing node and copies back only Expression and
        /// DisplayFields. The node keeps its Name and its position in the list, and Cancel leaves
        /// it unchanged.
        /// </summary>
        private void EditStartupCondition(Condition conditionNode)
        {
            var conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, conditionNode, Generation.Common.Enumerations.ConditionScope.List, true);

            conditionBuilder.ConditionNameFixed = false;
            conditionBuilder.IsStartupCondition = true;

            DialogResult dialogResult = conditionBuilder.ShowDialog();

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            conditionNode.Expression = conditionBuilder.Condition.Expression;
            conditionNode.DisplayFields = conditionBuilder.Condition.DisplayFields;
            ToggleConditionObjects();
        }

        /// <summary>
        /// Removes the first condition with that name. ConfirmConditionDeletion calls this only
        /// after finding one.
        /// </summary>
        private void DeleteStartupCondition(string conditionName)
        {
            var startupCondition = _startupConditions.Condition.FirstOrDefault(c => c.Name == conditionName);

            _startupConditions.Condition.Remove(startupCondition);
            ToggleConditionObjects();
        }

        /// <summary>
        /// Sets the link text to Edit rule or Add rule, and shows and enables the delete icon only
        /// when the rule exists. The link's own visibility is set by the checkbox handlers, not
        /// here.
        /// </summary>
        private void ToggleStartUpConditions(LinkLabel addEditLabel, PictureBox deleteLabel, bool conditionExists)
        {
            if (conditionExists)
            {
                addEditLabel.Text = ResourceManager.GetGlobalResourceObject("Label_EditRule", CultureInfo.CurrentCulture);
                deleteLabel.Enabled = true;
                deleteLabel.Visible = true;
            }
            else
            {
                addEditLabel.Text = ResourceManager.GetGlobalResourceObject("Label_AddRule", CultureInfo.CurrentCulture);
                deleteLabel.Enabled = false;
                deleteLabel.Visible = false;
            }
        }

        /// <summary>
        /// A rule counts as present for its row only when a condition with its resource name exists
        /// and its checkbox is checked. Example: a stored item-updated rule with Item updated
        /// unchecked still shows Add rule, and its delete icon is hidden.
        /// </summary>
        private void ToggleConditionObjects()
        {
            var itemAddedRuleName = ResourceManager.GetGlobalResourceObject("Name_ItemAddedRule", CultureInfo.CurrentCulture);
            var itemUpdatedRuleName = ResourceManager.GetGlobalResourceObject("Name_ItemUpdatedRule", CultureInfo.CurrentCulture);
            var manualRuleName = ResourceManager.GetGlobalResourceObject("Name_ManualRule", CultureInfo.CurrentCulture);

            // This reads through PropertiesDefinition rather than _startupConditions. LoadValues
            // made them the same object.
            var templateProperties = _templateMetadata.Properties.PropertiesDefinition;

            var itemAddedRuleExists = templateProperties.StartupConditions.Condition.FirstOrDefault(c => c.Name == itemAddedRuleName);
            var itemUpdatedRuleExists = templateProperties.StartupConditions.Condition.FirstOrDefault(c => c.Name == itemUpdatedRuleName);
            var manualRuleExists = templateProperties.StartupConditions.Condition.FirstOrDefault(c => c.Name == manualRuleName);

            var showItemAddedCondition = (itemAddedRuleExists != null && ItemAddedCheckBox.Checked);
            var showItemUpdatedCondition = (itemUpdatedRuleExists != null && ItemUpdatedCheckBox.Checked);
            var showManualCondition = (manualRuleExists != null && ManualCheckBox.Checked);

            ToggleStartUpConditions(ItemAddedRuleLink, ItemAddedClearLink, showItemAddedCondition);
            ToggleStartUpConditions(ItemUpdatedRuleLink, ItemUpdatedClearLink, showItemUpdatedCondition);
            ToggleStartUpConditions(ManualRuleLink, ManualClearLink, showManualCondition);
        }

        /// <summary>
        /// Does nothing when no condition has that name. Otherwise it asks for OK or Cancel and
        /// deletes only on OK.
        /// </summary>
        private void ConfirmConditionDeletion(string conditionName)
        {
            var metadata = _templateMetadata.Properties.PropertiesDefinition;

            var status = metadata.StartupConditions.Condition.FirstOrDefault(c => c.Name == conditionName);
            if (status == null)
            {
                return;
            }

            DialogResult dlgResult = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_DeleteStartupBusinessRule", CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject("Caption_DeleteRuleItem", CultureInfo.CurrentCulture),
                MessageBoxButtons.OKCancel);

            if (dlgResult == DialogResult.OK)
            {
                DeleteStartupCondition(conditionName);
            }
        }

        /// <summary>
        /// Collects the features that are in use but not available for the type behind the current
        /// lists. If either list has one, it selects StartupOptionsTabItem, shows both grids and
        /// throws the illegal-content message, which Okay reports.
        /// </summary>
        private void CheckStartupOptionAllowed()
        {
            var featuresNotInUse = _contentSectionFeatures.Where(qf => qf.Available == false && qf.InUse == true).ToList();
            var dataSourcesNotInUse = _dataSourceFeatures.Where(qf => qf.Available == false && qf.InUse == true).ToList();

            if (featuresNotInUse.Count > 0 || dataSourcesNotInUse.Count > 0)
            {
                TabControlBuilders.SelectedTab = StartupOptionsTabItem;
                // The grids are shown even when PrepareStartupOptions hid them for an unlicensed
                // edition.
                dataGridViewXDataSource.Visible = true;
                dataGridViewXContentSections.Visible = true;
                throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_IllegalContent", CultureInfo.CurrentCulture));
            }
        }

        #region Events

        #region learn more link label events
        /// <summary>
        /// Shows the startup-options help balloon at its link, passing a copy of the balloon tip's
        /// caption image.
        /// </summary>
        private void lnkLearnMoreStartup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreStartup, ResourceManager.GetGlobalResourceObject("Message_StartupOptions", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreStartupOptions", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
        }

        /// <summary>
        /// Shows the rules help balloon at its link. The extra arguments are 150 and 130, and the
        /// caption image itself is passed rather than a copy.
        /// </summary>
        private void lnkLearnMoreRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreRules, ResourceManager.GetGlobalResourceObject("Message_StartupRules", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreStartupBusinessRule", CultureInfo.CurrentCulture), 150,130, balloonTipLearnMore.CaptionImage);
        }
        #endregion

        /// <summary>
        /// Clears the check on every sidebar button, checks the one clicked and selects the tab
        /// whose Name equals that button's Tag. The designer sets the Tags to
        /// StartupOptionsTabItem, RulesTabItem and PermittedFunctionsTabItem, which match the tab
        /// item names. A Tag with no matching tab leaves the selected tab as it was.
        /// </summary>
        private void SidebarButton_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeExtension.UncheckButtons(SideBar);
                var button = sender as ButtonItem;
                // If the sender is not a ButtonItem, every button is left unchecked and no tab
                // changes.
                if (button == null)
                {
                    return;
                }
                button.Checked = true;
                foreach (TabItem t in TabControlBuilders.Tabs)
                {
                    if (t.Name == button.Tag.ToString())
                    {
                        TabControlBuilders.SelectedTab = t;
                        break;
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Runs after a click has toggled the box, and once from LoadValues with null arguments. A
        /// WORKSPACE license without EnableStartupRules skips the assignments, so the link keeps
        /// the hidden and disabled state set by the designer.
        /// </summary>
        private void ItemAddedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_license.Edition != "WORKSPACE" || _license.EnableStartupRules)
                {
                    ItemAddedRuleLink.Visible = ItemAddedCheckBox.Checked;
                    ItemAddedRuleLink.Enabled = ItemAddedCheckBox.Checked;
                }

                // Refreshes all three rule rows, because a row shows Edit rule only while its box
                // is checked.
                ToggleConditionObjects();
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Same as the item-added handler, for the item-updated row and its link.
        /// </summary>
        private void ItemUpdatedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_license.Edition != "WORKSPACE" || _license.EnableStartupRules)
                {
                    ItemUpdatedRuleLink.Visible = ItemUpdatedCheckBox.Checked;
                    ItemUpdatedRuleLink.Enabled = ItemUpdatedCheckBox.Checked;
                }

                ToggleConditionObjects();
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Same pattern for the manual row. ManualCheckBox is enabled for both the list and wizard
        /// options.
        /// </summary>
        private void ManualCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_license.Edition != "WORKSPACE" || _license.EnableStartupRules)
                {
                    ManualRuleLink.Visible = ManualCheckBox.Checked;
                    ManualRuleLink.Enabled = ManualCheckBox.Checked;
                }

                ToggleConditionObjects();
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Opens the builder for the condition named by Name_ItemAddedRule, and edits it if it
        /// already exists.
        /// </summary>
        private void ItemAddedRuleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ItemAddedRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Opens the builder for the condition named by Name_ItemUpdatedRule, and edits it if it
        /// already exists.
        /// </summary>
        private void ItemUpdatedRuleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ItemUpdatedRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Opens the builder for the condition named by Name_ManualRule, and edits it if it already
        /// exists.
        /// </summary>
        private void ManualRuleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ManualRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Asks before deleting the item-added rule. Nothing happens if no such condition exists.
        /// </summary>
        private void ItemAddedClearLink_Click(object sender, EventArgs e)
        {
            try
            {
                ConfirmConditionDeletion(ResourceManager.GetGlobalResourceObject("Name_ItemAddedRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Asks before deleting the item-updated rule. Nothing happens if no such condition exists.
        /// </summary>
        private void ItemUpdatedClearLink_Click(object sender, EventArgs e)
        {
            try
            {
                ConfirmConditionDeletion(ResourceManager.GetGlobalResourceObject("Name_ItemUpdatedRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Asks before deleting the manual rule. Nothing happens if no such condition exists.
        /// </summary>
        private void ManualClearLink_Click(object sender, EventArgs e)
        {
            try
            {
                ConfirmConditionDeletion(ResourceManager.GetGlobalResourceObject("Name_ManualRule", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        /// Enables Item added and Item updated only for the list option, and Manual for the list or
        /// wizard option, then refills the grids. Disabling a box leaves its Checked value as it
        /// was, and Save masks it instead. It runs with null arguments from LoadValues, and when
        /// PopulateAvailableFunctionGrids selects index 0.
        /// </summary>
        private void comboBoxStartupOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var islist = false;
                var isDAW = false;

                if(comboBoxStartupOption.SelectedItem != null)
                {
                    islist = (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture));
                    isDAW = (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture));
                }

                ItemAddedCheckBox.Enabled = islist;
                ItemUpdatedCheckBox.Enabled = islist;
                ManualCheckBox.Enabled = islist || isDAW;
                // Keeps the feature fields that Okay checks in step with the current selection.
                PopulateAvailableFunctionGrids();
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                CommonFunctions.ShowSoapError(sEx);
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
        #endregion

        /// <summary>
        /// Disposes the component container, which owns the tab items created with it, then lets
        /// the base class dispose the rest.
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
        /// Designer layout. The sidebar has three buttons whose Tags name the three tab items, and
        /// the tab control has its tabs hidden. Two read-only grids each have name, available and
        /// in-use columns. A three-by-three table holds the checkbox, rule link and delete icon for
        /// each rule. Rule links and delete icons start hidden and disabled, and the checkboxes
        /// start disabled with their handlers wired to Click.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            CancelButton = new ButtonX();
            OKButton = new ButtonX();
            SideBar = new SideBar();
            SideBarPanelStatic = new SideBarPanelItem();
            btnStartupOptions = new ButtonItem();
            btnRules = new ButtonItem();
            btnPermittedFunctions = new ButtonItem();
            tabControlPanel1 = new TabControlPanel();
            panel6 = new Panel();
            MergeStartupPanel = new Panel();
            lnkLearnMoreStartup = new LinkLabel();
            StartupOptionWarningPanel = new PanelEx();
            comboBoxStartupOption = new ComboBox();
            labelX15 = new LabelX();
            StartupOptionsTabItem = new TabItem(components);
            TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            tabControlPanel4 = new TabControlPanel();
            PermittedFunctionsPanel = new Panel();
            dataGridViewXContentSections = new DataGridViewX();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dataGridViewImageColumn2 = new DataGridViewImageColumn();
            dataGridViewXDataSource = new DataGridViewX();
            ColumnFunction = new DataGridViewTextBoxColumn();
            ColumnFunctionAvailable = new DataGridViewImageColumn();
            ColumnFunctionInUse = new DataGridViewImageColumn();
            PermittedFunctionsTabItem = new TabItem(components);
            tabControlPanel3 = new TabControlPanel();
            RulesPanel = new Panel();
            lnkLearnMoreRules = new LinkLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            ItemAddedCheckBox = new CheckBox();
            ManualRuleLink = new LinkLabel();
            ItemUpdatedCheckBox = new CheckBox();
            ManualClearLink = new PictureBox();
            ItemUpdatedClearLink = new PictureBox();
            ItemAddedClearLink = new PictureBox();
            ManualCheckBox = new CheckBox();
            ItemUpdatedRuleLink = new LinkLabel();
            ItemAddedRuleLink = new LinkLabel();
            RulesTabItem = new TabItem(components);
            panel4 = new Panel();
            txtTemplateName = new TextBox();
            txtDescription = new TextBox();
            labelX2 = new LabelX();
            labelX3 = new LabelX();
            labelX1 = new LabelX();
            checkBoxBaseTemplate = new CheckBox();
            tabControlPanel2 = new TabControlPanel();
            GeneralOptionsTabItem = new TabItem(components);
            balloonTipLearnMore = new BalloonTip();
            ContentPanel.SuspendLayout();
            ((ISupportInitialize)HeaderPictureBox).BeginInit();
            panel5.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)BannerPictureBox).BeginInit();
            tabControlPanel1.SuspendLayout();
            panel6.SuspendLayout();
            MergeStartupPanel.SuspendLayout();
            ((ISupportInitialize)TabControlBuilders).BeginInit();
            TabControlBuilders.SuspendLayout();
            tabControlPanel4.SuspendLayout();
            PermittedFunctionsPanel.SuspendLayout();
            ((ISupportInitialize)dataGridViewXContentSections).BeginInit();
            ((ISupportInitialize)dataGridViewXDataSource).BeginInit();
            tabControlPanel3.SuspendLayout();
            RulesPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)ManualClearLink).BeginInit();
            ((ISupportInitialize)ItemUpdatedClearLink).BeginInit();
            ((ISupportInitialize)ItemAddedClearLink).BeginInit();
            tabControlPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // ContentPanel
            // 
            ContentPanel.Controls.Add(TabControlBuilders);
            ContentPanel.Controls.Add(SideBar);
            ContentPanel.Size = new Size(646, 245);
            ContentPanel.Controls.SetChildIndex(SideBar, 0);
            ContentPanel.Controls.SetChildIndex(TabControlBuilders, 0);
            ContentPanel.Controls.SetChildIndex(HeaderLabel, 0);
            ContentPanel.Controls.SetChildIndex(HeaderPictureBox, 0);
            ContentPanel.Controls.SetChildIndex(BannerPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
            HeaderPictureBox.Image = Resources.initiation_icon64;
            // 
            // HeaderLabel
            // 
            HeaderLabel.Size = new Size(124, 18);
            HeaderLabel.Text = "Template Initiation";
            // 
            // panel5
            // 
            panel5.Location = new Point(0, 253);
            panel5.Size = new Size(656, 31);
            // 
            // panel3
            // 
            panel3.Location = new Point(488, 0);
            // 
            // CancelButton
            // 
            CancelButton.AccessibleRole = AccessibleRole.PushButton;
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new Point(87, 5);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new Size(75, 21);
            CancelButton.Style = eDotNetBarStyle.VS2005;
            CancelButton.TabIndex = 4;
            CancelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            OKButton.AccessibleRole = AccessibleRole.PushButton;
            OKButton.Location = new Point(6, 5);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 21);
            OKButton.Style = eDotNetBarStyle.VS2005;
            OKButton.TabIndex = 3;
            OKButton.Text = "OK";
            // 
            // BannerPictureBox
            // 
            BannerPictureBox.Size = new Size(10, 10);
            // 
            // SideBar
            // 
            SideBar.AccessibleRole = AccessibleRole.ToolBar;
            SideBar.AllowUserCustomize = false;
            SideBar.ExpandedPanel = SideBarPanelStatic;
            SideBar.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.World);
            SideBar.Location = new Point(5, 65);
            SideBar.Name = "SideBar";
            SideBar.Panels.AddRange(new BaseItem[] { SideBarPanelStatic });
            SideBar.Size = new Size(140, 175);
            SideBar.Style = eDotNetBarStyle.VS2005;
            SideBar.TabIndex = 37;
            SideBar.Text = "HTML document";
            SideBar.UsingSystemColors = true;
            // 
            // SideBarPanelStatic
            // 
            SideBarPanelStatic.Name = "SideBarPanelStatic";
            SideBarPanelStatic.SubItems.AddRange(new BaseItem[] { btnStartupOptions, btnRules, btnPermittedFunctions });
            SideBarPanelStatic.Text = "Menu";
            // 
            // btnStartupOptions
            // 
            btnStartupOptions.BeginGroup = true;
            btnStartupOptions.ButtonStyle = eButtonStyle.ImageAndText;
            btnStartupOptions.Checked = true;
            btnStartupOptions.ImagePosition = eImagePosition.Top;
            btnStartupOptions.Name = "btnStartupOptions";
            btnStartupOptions.Tag = "StartupOptionsTabItem";
            btnStartupOptions.Text = "Initiator";
            btnStartupOptions.Click += new EventHandler(SidebarButton_Click);
            // 
            // btnRules
            // 
            btnRules.ButtonStyle = eButtonStyle.ImageAndText;
            btnRules.ImagePaddingHorizontal = 5;
            btnRules.ImagePaddingVertical = 5;
            btnRules.ImagePosition = eImagePosition.Top;
            btnRules.Name = "btnRules";
            btnRules.Tag = "RulesTabItem";
            btnRules.Text = "Rules";
            btnRules.Click += new EventHandler(SidebarButton_Click);
            // 
            // btnPermittedFunctions
            // 
            btnPermittedFunctions.ButtonStyle = eButtonStyle.ImageAndText;
            btnPermittedFunctions.ImagePosition = eImagePosition.Top;
            btnPermittedFunctions.Name = "btnPermittedFunctions";
            btnPermittedFunctions.Tag = "PermittedFunctionsTabItem";
            btnPermittedFunctions.Text = "Permitted functions";
            btnPermittedFunctions.Click += new EventHandler(SidebarButton_Click);
            // 
            // tabControlPanel1
            // 
            tabControlPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tabControlPanel1.Controls.Add(panel6);
            tabControlPanel1.Dock = DockStyle.Fill;
            tabControlPanel1.Location = new Point(0, 0);
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.Padding = new Padding(1);
            tabControlPanel1.Size = new Size(493, 176);
            tabControlPanel1.Style.BackColor1.Color = Color.FromArgb(244, 242, 232);
            tabControlPanel1.Style.BackColor2.Color = Color.White;
            tabControlPanel1.Style.Border = eBorderType.SingleLine;
            tabControlPanel1.Style.BorderColor.Color = Color.FromArgb(172, 168, 153);
            tabControlPanel1.Style.GradientAngle = 180;
            tabControlPanel1.TabIndex = 1;
            tabControlPanel1.TabItem = StartupOptionsTabItem;
            // 
            // panel6
            // 
            panel6.BackColor = Color.White;
            panel6.Controls.Add(MergeStartupPanel);
            panel6.Dock = DockStyle.Fill;
            panel6.Location = new Point(1, 1);
            panel6.Name = "panel6";
            panel6.Size = new Size(491, 174);
            panel6.TabIndex = 42;
            // 
            // MergeStartupPanel
            // 
            MergeStartupPanel.Controls.Add(lnkLearnMoreStartup);
            MergeStartupPanel.Controls.Add(StartupOptionWarningPanel);
            MergeStartupPanel.Controls.Add(comboBoxStartupOption);
            MergeStartupPanel.Controls.Add(labelX15);
            MergeStartupPanel.Dock = DockStyle.Fill;
            MergeStartupPanel.Location = new Point(0, 0);
            MergeStartupPanel.Name = "MergeStartupPanel";
            MergeStartupPanel.Size = new Size(491, 174);
            MergeStartupPanel.TabIndex = 76;
            // 
            // lnkLearnMoreStartup
            // 
            lnkLearnMoreStartup.Image = Resources.Help;
            lnkLearnMoreStartup.ImageAlign = ContentAlignment.TopLeft;
            lnkLearnMoreStartup.ImeMode = ImeMode.NoControl;
            lnkLearnMoreStartup.LinkColor = Color.FromArgb(192, 64, 0);
            lnkLearnMoreStartup.Location = new Point(253, 127);
            lnkLearnMoreStartup.Name = "lnkLearnMoreStartup";
            lnkLearnMoreStartup.Size = new Size(188, 30);
            lnkLearnMoreStartup.TabIndex = 82;
            lnkLearnMoreStartup.TabStop = true;
            lnkLearnMoreStartup.Text = "Click here to learn more";
            lnkLearnMoreStartup.TextAlign = ContentAlignment.MiddleRight;
            lnkLearnMoreStartup.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkLearnMoreStartup_LinkClicked);
            // 
            // StartupOptionWarningPanel
            // 
            StartupOptionWarningPanel.CanvasColor = SystemColors.Control;
            StartupOptionWarningPanel.ColorSchemeStyle = eDotNetBarStyle.Office2010;
            StartupOptionWarningPanel.Location = new Point(25, 62);
            StartupOptionWarningPanel.Name = "StartupOptionWarningPanel";
            StartupOptionWarningPanel.Size = new Size(416, 56);
            StartupOptionWarningPanel.Style.BackColor1.Color = Color.FromArgb(255, 254, 245);
            StartupOptionWarningPanel.Style.BackColor2.Color = Color.FromArgb(255, 253, 232);
            StartupOptionWarningPanel.Style.Border = eBorderType.SingleLine;
            StartupOptionWarningPanel.Style.BorderColor.Color = Color.FromArgb(192, 64, 0);
            StartupOptionWarningPanel.Style.ForeColor.Color = Color.FromArgb(192, 64, 0);
            StartupOptionWarningPanel.Style.GradientAngle = 90;
            StartupOptionWarningPanel.Style.LineAlignment = StringAlignment.Near;
            StartupOptionWarningPanel.Style.MarginLeft = 5;
            StartupOptionWarningPanel.Style.WordWrap = true;
            StartupOptionWarningPanel.TabIndex = 78;
            StartupOptionWarningPanel.Text = "This template is currently not inside the template gallery. Your license does not allow this. Please export this template and import it into the template gallery in order to merge.";
            StartupOptionWarningPanel.Visible = false;
            // 
            // comboBoxStartupOption
            // 
            comboBoxStartupOption.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxStartupOption.FormattingEnabled = true;
            comboBoxStartupOption.Location = new Point(25, 29);
            comboBoxStartupOption.Name = "comboBoxStartupOption";
            comboBoxStartupOption.Size = new Size(416, 23);
            comboBoxStartupOption.TabIndex = 77;
            comboBoxStartupOption.SelectedIndexChanged += new EventHandler(comboBoxStartupOption_SelectedIndexChanged);
            // 
            // labelX15
            // 
            labelX15.BackgroundStyle.Class = "";
            labelX15.BackgroundStyle.CornerType = eCornerType.Square;
            labelX15.Location = new Point(7, 0);
            labelX15.Name = "labelX15";
            labelX15.Size = new Size(136, 21);
            labelX15.Style = eDotNetBarStyle.OfficeXP;
            labelX15.TabIndex = 55;
            labelX15.Text = "Merge initiated by:";
            labelX15.WordWrap = true;
            // 
            // StartupOptionsTabItem
            // 
            StartupOptionsTabItem.AttachedControl = tabControlPanel1;
            StartupOptionsTabItem.Name = "StartupOptionsTabItem";
            StartupOptionsTabItem.Text = "Initiator";
            // 
            // TabControlBuilders
            // 
            TabControlBuilders.BackColor = Color.White;
            TabControlBuilders.CanReorderTabs = false;
            TabControlBuilders.ColorScheme.TabBackground = Color.White;
            TabControlBuilders.ColorScheme.TabBackground2 = Color.White;
            TabControlBuilders.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0F),
                new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1F)});
            TabControlBuilders.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0F),
                new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1F)});
            TabControlBuilders.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(Color.FromArgb(255, 210, 155), 0F),
                new BackgroundColorBlend(Color.FromArgb(255, 187, 110), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(255, 175, 68), 0.45F),
                new BackgroundColorBlend(Color.FromArgb(254, 220, 117), 1F)});
            TabControlBuilders.Controls.Add(tabControlPanel1);
            TabControlBuilders.Controls.Add(tabControlPanel4);
            TabControlBuilders.Controls.Add(tabControlPanel3);
            TabControlBuilders.Location = new Point(153, 65);
            TabControlBuilders.Name = "TabControlBuilders";
            TabControlBuilders.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            TabControlBuilders.SelectedTabIndex = 0;
            TabControlBuilders.Size = new Size(493, 176);
            TabControlBuilders.Style = eTabStripStyle.VS2005Document;
            TabControlBuilders.TabAlignment = eTabStripAlignment.Bottom;
            TabControlBuilders.TabIndex = 41;
            TabControlBuilders.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            TabControlBuilders.Tabs.Add(StartupOptionsTabItem);
            TabControlBuilders.Tabs.Add(RulesTabItem);
            TabControlBuilders.Tabs.Add(PermittedFunctionsTabItem);
            TabControlBuilders.TabsVisible = false;
            TabControlBuilders.Text = "tabControl";
            // 
            // tabControlPanel4
            // 
            tabControlPanel4.Controls.Add(PermittedFunctionsPanel);
            tabControlPanel4.Dock = DockStyle.Fill;
            tabControlPanel4.Location = new Point(0, 0);
            tabControlPanel4.Name = "tabControlPanel4";
            tabControlPanel4.Padding = new Padding(1);
            tabControlPanel4.Size = new Size(493, 176);
            tabControlPanel4.Style.BackColor1.Color = Color.FromArgb(244, 242, 232);
            tabControlPanel4.Style.BackColor2.Color = Color.White;
            tabControlPanel4.Style.Border = eBorderType.SingleLine;
            tabControlPanel4.Style.BorderColor.Color = Color.FromArgb(172, 168, 153);
            tabControlPanel4.Style.GradientAngle = 180;
            tabControlPanel4.TabIndex = 3;
            tabControlPanel4.TabItem = PermittedFunctionsTabItem;
            // 
            // PermittedFunctionsPanel
            // 
            PermittedFunctionsPanel.BackColor = Color.White;
            PermittedFunctionsPanel.Controls.Add(dataGridViewXContentSections);
            PermittedFunctionsPanel.Controls.Add(dataGridViewXDataSource);
            PermittedFunctionsPanel.Dock = DockStyle.Fill;
            PermittedFunctionsPanel.Location = new Point(1, 1);
            PermittedFunctionsPanel.Name = "PermittedFunctionsPanel";
            PermittedFunctionsPanel.Size = new Size(491, 174);
            PermittedFunctionsPanel.TabIndex = 0;
            // 
            // dataGridViewXContentSections
            // 
            dataGridViewXContentSections.AllowUserToAddRows = false;
            dataGridViewXContentSections.AllowUserToDeleteRows = false;
            dataGridViewXContentSections.AllowUserToResizeColumns = false;
            dataGridViewXContentSections.AllowUserToResizeRows = false;
            dataGridViewXContentSections.BackgroundColor = Color.White;
            dataGridViewXContentSections.CausesValidation = false;
            dataGridViewXContentSections.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewXContentSections.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewXContentSections.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewImageColumn1, dataGridViewImageColumn2 });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Calibri", 9.75F);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dataGridViewXContentSections.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewXContentSections.Enabled = false;
            dataGridViewXContentSections.GridColor = Color.FromArgb(170, 170, 170);
            dataGridViewXContentSections.HighlightSelectedColumnHeaders = false;
            dataGridViewXContentSections.Location = new Point(230, 5);
            dataGridViewXContentSections.MultiSelect = false;
            dataGridViewXContentSections.Name = "dataGridViewXContentSections";
            dataGridViewXContentSections.ReadOnly = true;
            dataGridViewXContentSections.RowHeadersVisible = false;
            dataGridViewXContentSections.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewXContentSections.ScrollBars = ScrollBars.None;
            dataGridViewXContentSections.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewXContentSections.Size = new Size(225, 166);
            dataGridViewXContentSections.TabIndex = 78;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Content Sections";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 105;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.HeaderText = "Available";
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.ReadOnly = true;
            dataGridViewImageColumn1.Width = 65;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewImageColumn2.HeaderText = "In Use";
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            dataGridViewImageColumn2.ReadOnly = true;
            dataGridViewImageColumn2.Width = 55;
            // 
            // dataGridViewXDataSource
            // 
            dataGridViewXDataSource.AllowUserToAddRows = false;
            dataGridViewXDataSource.AllowUserToDeleteRows = false;
            dataGridViewXDataSource.AllowUserToResizeColumns = false;
            dataGridViewXDataSource.AllowUserToResizeRows = false;
            dataGridViewXDataSource.BackgroundColor = Color.White;
            dataGridViewXDataSource.CausesValidation = false;
            dataGridViewXDataSource.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewXDataSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewXDataSource.Columns.AddRange(new DataGridViewColumn[] { ColumnFunction, ColumnFunctionAvailable, ColumnFunctionInUse });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Calibri", 9.75F);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewXDataSource.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewXDataSource.Enabled = false;
            dataGridViewXDataSource.GridColor = Color.FromArgb(170, 170, 170);
            dataGridViewXDataSource.HighlightSelectedColumnHeaders = false;
            dataGridViewXDataSource.Location = new Point(3, 5);
            dataGridViewXDataSource.MultiSelect = false;
            dataGridViewXDataSource.Name = "dataGridViewXDataSource";
            dataGridViewXDataSource.ReadOnly = true;
            dataGridViewXDataSource.RowHeadersVisible = false;
            dataGridViewXDataSource.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewXDataSource.ScrollBars = ScrollBars.None;
            dataGridViewXDataSource.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewXDataSource.Size = new Size(224, 166);
            dataGridViewXDataSource.TabIndex = 77;
            // 
            // ColumnFunction
            // 
            ColumnFunction.HeaderText = "Data Sources";
            ColumnFunction.Name = "ColumnFunction";
            ColumnFunction.ReadOnly = true;
            ColumnFunction.Width = 105;
            // 
            // ColumnFunctionAvailable
            // 
            ColumnFunctionAvailable.HeaderText = "Available";
            ColumnFunctionAvailable.Name = "ColumnFunctionAvailable";
            ColumnFunctionAvailable.ReadOnly = true;
            ColumnFunctionAvailable.Width = 65;
            // 
            // ColumnFunctionInUse
            // 
            ColumnFunctionInUse.HeaderText = "In Use";
            ColumnFunctionInUse.Name = "ColumnFunctionInUse";
            ColumnFunctionInUse.ReadOnly = true;
            ColumnFunctionInUse.Width = 55;
            // 
            // PermittedFunctionsTabItem
            // 
            PermittedFunctionsTabItem.AttachedControl = tabControlPanel4;
            PermittedFunctionsTabItem.Name = "PermittedFunctionsTabItem";
            PermittedFunctionsTabItem.Text = "Permitted functions";
            // 
            // tabControlPanel3
            // 
            tabControlPanel3.Controls.Add(RulesPanel);
            tabControlPanel3.Dock = DockStyle.Fill;
            tabControlPanel3.Location = new Point(0, 0);
            tabControlPanel3.Name = "tabControlPanel3";
            tabControlPanel3.Padding = new Padding(1);
            tabControlPanel3.Size = new Size(493, 176);
            tabControlPanel3.Style.BackColor1.Color = Color.FromArgb(244, 242, 232);
            tabControlPanel3.Style.BackColor2.Color = Color.White;
            tabControlPanel3.Style.Border = eBorderType.SingleLine;
            tabControlPanel3.Style.BorderColor.Color = Color.FromArgb(172, 168, 153);
            tabControlPanel3.Style.GradientAngle = 180;
            tabControlPanel3.TabIndex = 2;
            tabControlPanel3.TabItem = RulesTabItem;
            // 
            // RulesPanel
            // 
            RulesPanel.BackColor = Color.White;
            RulesPanel.Controls.Add(lnkLearnMoreRules);
            RulesPanel.Controls.Add(tableLayoutPanel1);
            RulesPanel.Dock = DockStyle.Fill;
            RulesPanel.Location = new Point(1, 1);
            RulesPanel.Name = "RulesPanel";
            RulesPanel.Size = new Size(491, 174);
            RulesPanel.TabIndex = 1;
            // 
            // lnkLearnMoreRules
            // 
            lnkLearnMoreRules.Image = Resources.Help;
            lnkLearnMoreRules.ImageAlign = ContentAlignment.TopLeft;
            lnkLearnMoreRules.ImeMode = ImeMode.NoControl;
            lnkLearnMoreRules.LinkColor = Color.FromArgb(192, 64, 0);
            lnkLearnMoreRules.Location = new Point(267, 124);
            lnkLearnMoreRules.Name = "lnkLearnMoreRules";
            lnkLearnMoreRules.Size = new Size(188, 30);
            lnkLearnMoreRules.TabIndex = 83;
            lnkLearnMoreRules.TabStop = true;
            lnkLearnMoreRules.Text = "Click here to learn more";
            lnkLearnMoreRules.TextAlign = ContentAlignment.MiddleRight;
            lnkLearnMoreRules.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkLearnMoreRules_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Controls.Add(ItemAddedCheckBox, 0, 0);
            tableLayoutPanel1.Controls.Add(ManualRuleLink, 1, 2);
            tableLayoutPanel1.Controls.Add(ItemUpdatedCheckBox, 0, 1);
            tableLayoutPanel1.Controls.Add(ManualClearLink, 2, 2);
            tableLayoutPanel1.Controls.Add(ItemUpdatedClearLink, 2, 1);
            tableLayoutPanel1.Controls.Add(ItemAddedClearLink, 2, 0);
            tableLayoutPanel1.Controls.Add(ManualCheckBox, 0, 2);
            tableLayoutPanel1.Controls.Add(ItemUpdatedRuleLink, 1, 1);
            tableLayoutPanel1.Controls.Add(ItemAddedRuleLink, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Size = new Size(491, 117);
            tableLayoutPanel1.TabIndex = 81;
            // 
            // ItemAddedCheckBox
            // 
            ItemAddedCheckBox.Dock = DockStyle.Fill;
            ItemAddedCheckBox.Enabled = false;
            ItemAddedCheckBox.ImeMode = ImeMode.NoControl;
            ItemAddedCheckBox.Location = new Point(10, 10);
            ItemAddedCheckBox.Margin = new Padding(10);
            ItemAddedCheckBox.Name = "ItemAddedCheckBox";
            ItemAddedCheckBox.Size = new Size(143, 19);
            ItemAddedCheckBox.TabIndex = 72;
            ItemAddedCheckBox.Text = "Item added";
            ItemAddedCheckBox.TextAlign = ContentAlignment.MiddleRight;
            ItemAddedCheckBox.Click += new EventHandler(ItemAddedCheckBox_CheckedChanged);
            // 
            // ManualRuleLink
            // 
            ManualRuleLink.Dock = DockStyle.Fill;
            ManualRuleLink.Enabled = false;
            ManualRuleLink.ImageAlign = ContentAlignment.MiddleLeft;
            ManualRuleLink.ImeMode = ImeMode.NoControl;
            ManualRuleLink.LinkColor = Color.FromArgb(192, 64, 0);
            ManualRuleLink.Location = new Point(166, 78);
            ManualRuleLink.Name = "ManualRuleLink";
            ManualRuleLink.Size = new Size(157, 39);
            ManualRuleLink.TabIndex = 77;
            ManualRuleLink.TabStop = true;
            ManualRuleLink.Text = "Add rule";
            ManualRuleLink.TextAlign = ContentAlignment.MiddleCenter;
            ManualRuleLink.Visible = false;
            ManualRuleLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ManualRuleLink_LinkClicked);
            // 
            // ItemUpdatedCheckBox
            // 
            ItemUpdatedCheckBox.Dock = DockStyle.Fill;
            ItemUpdatedCheckBox.Enabled = false;
            ItemUpdatedCheckBox.ImeMode = ImeMode.NoControl;
            ItemUpdatedCheckBox.Location = new Point(10, 49);
            ItemUpdatedCheckBox.Margin = new Padding(10);
            ItemUpdatedCheckBox.Name = "ItemUpdatedCheckBox";
            ItemUpdatedCheckBox.Size = new Size(143, 19);
            ItemUpdatedCheckBox.TabIndex = 73;
            ItemUpdatedCheckBox.Text = "Item updated";
            ItemUpdatedCheckBox.TextAlign = ContentAlignment.MiddleRight;
            ItemUpdatedCheckBox.Click += new EventHandler(ItemUpdatedCheckBox_CheckedChanged);
            // 
            // ManualClearLink
            // 
            ManualClearLink.Cursor = Cursors.Hand;
            ManualClearLink.Dock = DockStyle.Fill;
            ManualClearLink.Enabled = false;
            ManualClearLink.Image = Resources.DeleteTag_16;
            ManualClearLink.ImeMode = ImeMode.NoControl;
            ManualClearLink.Location = new Point(329, 81);
            ManualClearLink.Name = "ManualClearLink";
            ManualClearLink.Size = new Size(159, 33);
            ManualClearLink.SizeMode = PictureBoxSizeMode.CenterImage;
            ManualClearLink.TabIndex = 80;
            ManualClearLink.TabStop = false;
            ManualClearLink.Visible = false;
            ManualClearLink.Click += new EventHandler(ManualClearLink_Click);
            // 
            // ItemUpdatedClearLink
            // 
            ItemUpdatedClearLink.Cursor = Cursors.Hand;
            ItemUpdatedClearLink.Dock = DockStyle.Fill;
            ItemUpdatedClearLink.Enabled = false;
            ItemUpdatedClearLink.Image = Resources.DeleteTag_16;
            ItemUpdatedClearLink.ImeMode = ImeMode.NoControl;
            ItemUpdatedClearLink.Location = new Point(329, 42);
            ItemUpdatedClearLink.Name = "ItemUpdatedClearLink";
            ItemUpdatedClearLink.Size = new Size(159, 33);
            ItemUpdatedClearLink.SizeMode = PictureBoxSizeMode.CenterImage;
            ItemUpdatedClearLink.TabIndex = 79;
            ItemUpdatedClearLink.TabStop = false;
            ItemUpdatedClearLink.Visible = false;
            ItemUpdatedClearLink.Click += new EventHandler(ItemUpdatedClearLink_Click);
            // 
            // ItemAddedClearLink
            // 
            ItemAddedClearLink.Cursor = Cursors.Hand;
            ItemAddedClearLink.Dock = DockStyle.Fill;
            ItemAddedClearLink.Enabled = false;
            ItemAddedClearLink.Image = Resources.DeleteTag_16;
            ItemAddedClearLink.ImeMode = ImeMode.NoControl;
            ItemAddedClearLink.Location = new Point(329, 3);
            ItemAddedClearLink.Name = "ItemAddedClearLink";
            ItemAddedClearLink.Size = new Size(159, 33);
            ItemAddedClearLink.SizeMode = PictureBoxSizeMode.CenterImage;
            ItemAddedClearLink.TabIndex = 78;
            ItemAddedClearLink.TabStop = false;
            ItemAddedClearLink.Visible = false;
            ItemAddedClearLink.Click += new EventHandler(ItemAddedClearLink_Click);
            // 
            // ManualCheckBox
            // 
            ManualCheckBox.BackColor = Color.Transparent;
            ManualCheckBox.Dock = DockStyle.Fill;
            ManualCheckBox.Enabled = false;
            ManualCheckBox.ImeMode = ImeMode.NoControl;
            ManualCheckBox.Location = new Point(10, 88);
            ManualCheckBox.Margin = new Padding(10);
            ManualCheckBox.Name = "ManualCheckBox";
            ManualCheckBox.Size = new Size(143, 19);
            ManualCheckBox.TabIndex = 74;
            ManualCheckBox.Text = "Manual";
            ManualCheckBox.TextAlign = ContentAlignment.MiddleRight;
            ManualCheckBox.UseVisualStyleBackColor = false;
            ManualCheckBox.Click += new EventHandler(ManualCheckBox_CheckedChanged);
            // 
            // ItemUpdatedRuleLink
            // 
            ItemUpdatedRuleLink.Dock = DockStyle.Fill;
            ItemUpdatedRuleLink.Enabled = false;
            ItemUpdatedRuleLink.ImageAlign = ContentAlignment.MiddleLeft;
            ItemUpdatedRuleLink.ImeMode = ImeMode.NoControl;
            ItemUpdatedRuleLink.LinkColor = Color.FromArgb(192, 64, 0);
            ItemUpdatedRuleLink.Location = new Point(166, 39);
            ItemUpdatedRuleLink.Name = "ItemUpdatedRuleLink";
            ItemUpdatedRuleLink.Size = new Size(157, 39);
            ItemUpdatedRuleLink.TabIndex = 76;
            ItemUpdatedRuleLink.TabStop = true;
            ItemUpdatedRuleLink.Text = "Add rule";
            ItemUpdatedRuleLink.TextAlign = ContentAlignment.MiddleCenter;
            ItemUpdatedRuleLink.Visible = false;
            ItemUpdatedRuleLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ItemUpdatedRuleLink_LinkClicked);
            // 
            // ItemAddedRuleLink
            // 
            ItemAddedRuleLink.Cursor = Cursors.Default;
            ItemAddedRuleLink.Dock = DockStyle.Fill;
            ItemAddedRuleLink.Enabled = false;
            ItemAddedRuleLink.ImeMode = ImeMode.NoControl;
            ItemAddedRuleLink.LinkColor = Color.FromArgb(192, 64, 0);
            ItemAddedRuleLink.Location = new Point(166, 0);
            ItemAddedRuleLink.Name = "ItemAddedRuleLink";
            ItemAddedRuleLink.Size = new Size(157, 39);
            ItemAddedRuleLink.TabIndex = 75;
            ItemAddedRuleLink.TabStop = true;
            ItemAddedRuleLink.Text = "Add rule";
            ItemAddedRuleLink.TextAlign = ContentAlignment.MiddleCenter;
            ItemAddedRuleLink.Visible = false;
            ItemAddedRuleLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ItemAddedRuleLink_LinkClicked);
            // 
            // RulesTabItem
            // 
            RulesTabItem.AttachedControl = tabControlPanel3;
            RulesTabItem.Name = "RulesTabItem";
            RulesTabItem.Text = "Rules";
            // 
            // panel4
            // 
            panel4.BackColor = Color.White;
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(1, 1);
            panel4.Name = "panel4";
            panel4.Size = new Size(462, 371);
            panel4.TabIndex = 42;
            // 
            // txtTemplateName
            // 
            txtTemplateName.Location = new Point(98, 12);
            txtTemplateName.Name = "txtTemplateName";
            txtTemplateName.ReadOnly = true;
            txtTemplateName.Size = new Size(363, 20);
            txtTemplateName.TabIndex = 44;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(98, 44);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(363, 115);
            txtDescription.TabIndex = 45;
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.Class = "";
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            labelX2.Location = new Point(7, 10);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(75, 23);
            labelX2.Style = eDotNetBarStyle.OfficeXP;
            labelX2.TabIndex = 46;
            // 
            // labelX3
            // 
            labelX3.BackgroundStyle.Class = "";
            labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            labelX3.Location = new Point(7, 42);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(75, 23);
            labelX3.Style = eDotNetBarStyle.OfficeXP;
            labelX3.TabIndex = 47;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Location = new Point(10, 136);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(72, 23);
            labelX1.TabIndex = 48;
            // 
            // checkBoxBaseTemplate
            // 
            checkBoxBaseTemplate.ImeMode = ImeMode.NoControl;
            checkBoxBaseTemplate.Location = new Point(98, 172);
            checkBoxBaseTemplate.Margin = new Padding(10);
            checkBoxBaseTemplate.Name = "checkBoxBaseTemplate";
            checkBoxBaseTemplate.Size = new Size(296, 26);
            checkBoxBaseTemplate.TabIndex = 49;
            checkBoxBaseTemplate.Text = "This template can be used as a base template";
            // 
            // tabControlPanel2
            // 
            tabControlPanel2.Controls.Add(panel4);
            tabControlPanel2.Dock = DockStyle.Fill;
            tabControlPanel2.Location = new Point(0, 0);
            tabControlPanel2.Name = "tabControlPanel2";
            tabControlPanel2.Padding = new Padding(1);
            tabControlPanel2.Size = new Size(464, 373);
            tabControlPanel2.Style.BackColor1.Color = Color.FromArgb(244, 242, 232);
            tabControlPanel2.Style.BackColor2.Color = Color.White;
            tabControlPanel2.Style.Border = eBorderType.SingleLine;
            tabControlPanel2.Style.BorderColor.Color = Color.FromArgb(172, 168, 153);
            tabControlPanel2.Style.BorderSide = eBorderSide.Left | eBorderSide.Top | eBorderSide.Bottom;
            tabControlPanel2.Style.GradientAngle = 180;
            tabControlPanel2.TabIndex = 2;
            tabControlPanel2.TabItem = GeneralOptionsTabItem;
            // 
            // GeneralOptionsTabItem
            // 
            GeneralOptionsTabItem.AttachedControl = tabControlPanel2;
            GeneralOptionsTabItem.Name = "GeneralOptionsTabItem";
            GeneralOptionsTabItem.Text = "General";
            // 
            // balloonTipLearnMore
            // 
            balloonTipLearnMore.CaptionImage = Resources.Help2;
            balloonTipLearnMore.Enabled = false;
            // 
            // TemplateInitiation
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(656, 284);
            DoubleBuffered = true;
            Name = "TemplateInitiation";
            Text = "Template Initiation";
            ContentPanel.ResumeLayout(false);
            ContentPanel.PerformLayout();
            ((ISupportInitialize)HeaderPictureBox).EndInit();
            panel5.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((ISupportInitialize)BannerPictureBox).EndInit();
            tabControlPanel1.ResumeLayout(false);
            panel6.ResumeLayout(false);
            MergeStartupPanel.ResumeLayout(false);
            ((ISupportInitialize)TabControlBuilders).EndInit();
            TabControlBuilders.ResumeLayout(false);
            tabControlPanel4.ResumeLayout(false);
            PermittedFunctionsPanel.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewXContentSections).EndInit();
            ((ISupportInitialize)dataGridViewXDataSource).EndInit();
            tabControlPanel3.ResumeLayout(false);
            RulesPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)ManualClearLink).EndInit();
            ((ISupportInitialize)ItemUpdatedClearLink).EndInit();
            ((ISupportInitialize)ItemAddedClearLink).EndInit();
            tabControlPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
