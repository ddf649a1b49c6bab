/*
 * A Windows Forms dialog that edits how a template's merge is started. It offers the startup types
 * the license allows, keeps rules for the item added, item updated and manual triggers, and shows
 * which content section and data source functions the chosen type permits. The metadata
 * constructor fetches the license from the SharePoint admin service. It then fills the option
 * list, loads the saved values, builds the function grids and sets the rule links, in that order.
 * The combo box and checkboxes drive one another through their handlers, and rule edits work on
 * the condition list held inside the template's properties. Okay refuses to save while an
 * unpermitted function is in use, and otherwise writes the choice back through Save.
 */
using System;
using System.Windows.Forms;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.Properties;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using System.Globalization;

namespace Lormevik.DocGen.Office.Dialogs
{
	/// <summary>
	/// Keeps the template, the license and the feature lists as shared state for the handlers.
	/// ContentPanel, HeaderLabel and the other controls the designer code uses but does not declare
	/// come from DialogParent.
	/// </summary>
	public class TemplateInitiation : DialogParent
	{
		/// <summary>
		/// The template whose Properties are read and changed in place; Save persists them through
		/// SaveProperties.
		/// </summary>
		private TemplateMetadata _templateMetadata;
		/// <summary>
		/// The admin service for the template's server, used for the license and for the merge
		/// server check when options are built.
		/// </summary>
		private SharePointAdmin _serviceAdmin;
		/// <summary>
		/// The license edition and its switches decide which startup options appear and whether the
		/// rule links can be shown.
		/// </summary>
		private License _license;

		/// <summary>
		/// Same object as the template's PropertiesDefinition.StartupConditions, so adding, editing
		/// or clearing rules here changes the template's rules directly.
		/// </summary>
		private TemplateConditionDefinition _startupConditions;
		/// <summary>
		/// Feature lists for the startup type currently selected. PopulateAvailableFunctionGrids
		/// rebuilds them on every selection change, and CheckStartupOptionAllowed checks them in
		/// Okay.
		/// </summary>
		private List<LormevikFeature> _contentSectionFeatures;
		private List<LormevikFeature> _dataSourceFeatures;

		/// <summary>
		/// Builds only the controls. The handlers and Okay read _templateMetadata, _license and the
		/// feature lists, which only the metadata constructor sets.
		/// </summary>
		public TemplateInitiation()
		{
			InitializeComponent();
		}

		public TemplateInitiation(TemplateMetadata templateMetadata)
		{
			_templateMetadata = templateMetadata;

			// The service is created from the template's server address before anything else,
			// because the license and the merge server check below both call it.
			_serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
			InitializeComponent();

			// License bytes for the current culture are deserialized once and kept. The option
			// list and the checkbox handlers raised while values load both read _license.
			_license = Serialiser.DeserializeByteArray<License>(_serviceAdmin.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));

			// Order matters: the options must exist before LoadValues selects one, and the grids
			// and rule links are built from the selection and checkboxes that LoadValues sets.
			PrepareStartupOptions();
			LoadValues();
			PopulateAvailableFunctionGrids();
			ToggleConditionObjects();
		}

		/// <summary>
		/// Returns true only when the permission check and Save both finish. Any exception is shown
		/// to the user and false is returned, so the template is not saved.
		/// </summary>
		public override bool Okay()
		{
			try
			{
				// Throws LormevikBusinessException when a function in use is not allowed. The
				// catch below shows it, and the rules and Save are left alone.
				CheckStartupOptionAllowed();

				// Rules only apply to the list-based option, so they are dropped for any other
				// option. This happens after the permission check, so a refused choice keeps them.
				if (comboBoxStartupOption.SelectedItem == null || comboBoxStartupOption.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
				{
					// This clears the list inside the template's properties, so the removal stays
					// on the in-memory template even if Save then fails.
					_startupConditions.ConditionList.Clear();
				}

				Save();
				return true;
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				// SOAP faults get their own dialog. Each of the Lormevik exception types gets a
				// localized prefix before its message.
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				// Any other exception is reported under the system label.
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}

			return false;
		}

		#region Private Methods
		#region Form Methods
		/// <summary>
		/// Loads the values.
		/// </summary>
		private void LoadValues()
		{
			// Creates an empty condition definition when none is stored, so later lookups by rule
			// name always have a definition to read.
			var propertiesDefinition = _templateMetadata.Properties.PropertiesDefinition;
			if (propertiesDefinition.StartupConditions == null)
			{
				propertiesDefinition.StartupConditions = new TemplateConditionDefinition();
			}
			// This is a shared reference, not a copy, so rule changes made through
			// _startupConditions reach the template's properties.
			_startupConditions = propertiesDefinition.StartupConditions;

			// Setting Checked on the item added and item updated boxes raises CheckedChanged,
			// whose handler reads StartupConditions. That is why the definition above must exist
			// first.
			ItemAddedCheckBox.Checked = _templateMetadata.Properties.AddMergeEnabled;
			ItemUpdatedCheckBox.Checked = _templateMetadata.Properties.UpdateMergeEnabled;
			ManualCheckBox.Checked = _templateMetadata.Properties.ManualMergeEnabled;

			// Maps the saved type to its option text. StartupType.Manual has no case, and a type
			// whose option PrepareStartupOptions did not add cannot be selected in a drop-down
			// list, so both leave the selection empty.
			switch (_templateMetadata.Properties.StartupType)
			{
				case StartupType.MergeItemInSharePoint:
					// A selection that lands in the list raises SelectedIndexChanged, which sets
					// which checkboxes are enabled and fills the grids.
					comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture);
					break;
				case StartupType.DirectAssemblyInSharePoint:
					comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture);
					break;
				case StartupType.MergeItemOnDQSAServer:
					comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture);
					break;
				case StartupType.DocumentAssemblyWizard:
					comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture);
					// Both item checkboxes stay disabled for the wizard option, as the selection
					// handler also sets.
					ItemAddedCheckBox.Enabled = false;
					ItemUpdatedCheckBox.Enabled = false;
					break;
				case StartupType.K2Process:
					comboBoxStartupOption.SelectedItem = ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture);
					break;
			}

			// With nothing selected, no event has fired, so the handler is run directly to disable
			// the checkboxes. Its grid refresh then selects the first option, if there is one,
			// which raises the event again.
			if (comboBoxStartupOption.SelectedItem == null)
			{
				comboBoxStartupOption_SelectedIndexChanged(null, null);
			}

			// Ensure that the availability of the link matches the state of the checkboxes
			ManualCheckBox_CheckedChanged(null, null);
			// The item handlers run directly because setting Checked to the value it already has
			// raises no CheckedChanged. The manual call above is needed because that box is wired
			// to Click.
			ItemAddedCheckBox_CheckedChanged(null, null);
			ItemUpdatedCheckBox_CheckedChanged(null, null);
		}
		#endregion Form Methods

		#region Business Logic
		/// <summary>
		/// Turns the selected option text back into a StartupType, masks the trigger flags by what
		/// that type allows, and persists the properties.
		/// </summary>
		private void Save()
		{
			// Options are matched by their localized text, so these keys must be the same resource
			// keys that PrepareStartupOptions added.
			if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
			{
				_templateMetadata.Properties.StartupType = StartupType.MergeItemInSharePoint;
			}
			else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture))
			{
				_templateMetadata.Properties.StartupType = StartupType.DirectAssemblyInSharePoint;
			}
			else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture))
			{
				_templateMetadata.Properties.StartupType = StartupType.MergeItemOnDQSAServer;
			}
			else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture))
			{
				_templateMetadata.Properties.StartupType = StartupType.DocumentAssemblyWizard;
			}
			else if (comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture))
			{
				_templateMetadata.Properties.StartupType = StartupType.K2Process;
			}
			else
			{
				// No selection, or text that matches no key, is saved as Manual.
				_templateMetadata.Properties.StartupType = StartupType.Manual;
			}

			// sel is the list option and daw the wizard option. A disabled checkbox can still be
			// checked, so the flags below are masked rather than read as they are.
			bool sel = comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture);
			bool daw = comboBoxStartupOption.SelectedItem != null && comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture);

			// Example: with the wizard selected and all three boxes checked, Manual is saved true
			// and Add and Update false. With the list option, all three keep their checked state.
			_templateMetadata.Properties.ManualMergeEnabled = ManualCheckBox.Checked && (sel || daw);
			_templateMetadata.Properties.AddMergeEnabled = ItemAddedCheckBox.Checked && sel ;
			_templateMetadata.Properties.UpdateMergeEnabled = ItemUpdatedCheckBox.Checked && sel;

			// Writes the changed properties, including the startup conditions object shared with
			// _startupConditions.
			_templateMetadata.SaveProperties();
		}

		/// <summary>
		/// Rebuilds the option list from the license and the template's list IDs. The add order
		/// sets which option PopulateAvailableFunctionGrids picks by default.
		/// </summary>
		private void PrepareStartupOptions()
		{
			// Resets the controls to enabled and visible before the edition decides otherwise, and
			// empties the list so no option is added twice.
			comboBoxStartupOption.Enabled = true;
			dataGridViewXContentSections.Visible = true;
			dataGridViewXDataSource.Visible = true;
			comboBoxStartupOption.Items.Clear();

			// True when the parent and associated list IDs are equal; the list option is offered
			// only when they differ.
			var hasList = _templateMetadata.Properties.ParentListID == _templateMetadata.Properties.AssociatedListID;

			if (!hasList)
			{
				comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture));
			}

			// Edition strings are compared exactly. ENTERPRISE and TRIAL get the API and
			// StartupOption_K2Process options, plus the wizard and merge server options when
			// enabled. Example: with DAW off, no merge server and differing IDs, the list holds
			// the list option, API and K2Process.
			if (_license.Edition == "ENTERPRISE" ||_license.Edition == "TRIAL")
			{
				comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture));

				if (_license.EnableDAW)
				{
					comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture));
				}

				// Asks the service once per dialog construction whether a merge server is
				// configured.
				if (_serviceAdmin.IsMergeServerSet(CultureInfo.CurrentCulture.LCID))
				{
					comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture));
				}

				comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture));
			}
			else if (_license.Edition == "STANDARD")
			{
				comboBoxStartupOption.Items.Add(ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture));
			}
			else
			{
				comboBoxStartupOption.Enabled = false;
				dataGridViewXContentSections.Visible = false;
				dataGridViewXDataSource.Visible = false;

				// The warning shows only when the IDs are equal, which is the case where no list
				// option was added.
				if (hasList)
				{
					StartupOptionWarningPanel.Visible = true;
				}
			}
		}

		/// <summary>
		/// Works out the StartupType of the current option, asks LormevikFeature for the content
		/// section and data source features under it, and refills both grids.
		/// </summary>
		private void PopulateAvailableFunctionGrids()
		{
			// Stays Manual when the combo has no options, or when the text matches no key.
			var startupType = Lormevik.Generation.Common.Enumerations.StartupType.Manual; //Default case
			if (comboBoxStartupOption.Items.Count > 0)
			{
				// Selects the first option when none is chosen, so SelectedItem is not null below.
				// This raises SelectedIndexChanged, whose handler runs this method again first;
				// the grids are built twice but cleared each time.
				if (comboBoxStartupOption.SelectedIndex == -1)
				{
					comboBoxStartupOption.SelectedIndex = 0;
				}


				if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture))
				{
					startupType = Lormevik.Generation.Common.Enumerations.StartupType.MergeItemInSharePoint;
				}
				else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointAPI", CultureInfo.CurrentCulture))
				{
					startupType = Lormevik.Generation.Common.Enumerations.StartupType.DirectAssemblyInSharePoint;
				}
				else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_MergeServerAPI", CultureInfo.CurrentCulture))
				{
					startupType = Lormevik.Generation.Common.Enumerations.StartupType.MergeItemOnDQSAServer;
				}
				else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture))
				{
					startupType = Lormevik.Generation.Common.Enumerations.StartupType.DocumentAssemblyWizard;
				}
				else if (comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_K2Process", CultureInfo.CurrentCulture))
				{
					startupType = Lormevik.Generation.Common.Enumerations.StartupType.K2Process;
				}
			}

			// Both lookups receive the same sections and data sources; only the startup type
			// changes between selections.
			_contentSectionFeatures = LormevikFeature.GetContentSectionDetails(startupType, _templateMetadata.Properties.ContentDefinition.Sections, _templateMetadata.Properties.DataSourcesDefinition.DataSources);
			_dataSourceFeatures = LormevikFeature.GetDataSourceDetails(startupType, _templateMetadata.Properties.ContentDefinition.Sections, _templateMetadata.Properties.DataSourcesDefinition.DataSources);

			// Rows are cleared first because the grids are refilled on every selection change.
			dataGridViewXDataSource.Rows.Clear();
			dataGridViewXContentSections.Rows.Clear();
			PopulateAvailableFunctionGrid(dataGridViewXDataSource, _dataSourceFeatures);
			PopulateAvailableFunctionGrid(dataGridViewXContentSections, _contentSectionFeatures);
		}

		/// <summary>
		/// Adds one row per feature: its name, an Available icon and an In Use icon, which is the
		/// column order both grids declare. The list parameter serves either grid.
		/// </summary>
		private void PopulateAvailableFunctionGrid(DevComponents.DotNetBar.Controls.DataGridViewX grid, List<LormevikFeature> contentSectionFeatures)
		{
			foreach (var contentSectionFeature in contentSectionFeatures)
			{
				// Both icons start as the cross and become ticks when the matching flag is true.
				Bitmap availableImage = Resources.Delete_16;
				Bitmap inUseImage = Resources.Delete_16;
				if (contentSectionFeature.Available)
				{
					availableImage = Resources.tick_16;
				}

				if (contentSectionFeature.InUse)
				{
					inUseImage = Resources.tick_16;
				}

				// A feature that is in use but not available gets a warning icon instead of a
				// tick. These are the same features CheckStartupOptionAllowed refuses.
				if (!contentSectionFeature.Available && contentSectionFeature.InUse)
				{
					inUseImage = Resources.warning_16;
				}

				// Rows.Add returns the new row's index, which is used below to style that row.
				int index = grid.Rows.Add(contentSectionFeature.Name, availableImage, inUseImage);

				// Colours the name cell red, also when the row is selected, and puts the tooltip
				// on the In Use cell.
				if (!contentSectionFeature.Available && contentSectionFeature.InUse)
				{
					System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
					dataGridViewCellStyle.ForeColor = System.Drawing.Color.Red;
					dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Red;
					grid.Rows[index].Cells[0].Style = dataGridViewCellStyle;
					grid.Rows[index].Cells[2].ToolTipText = "Not allowed";
				}
			}
		}

		/// <summary>
		/// Rules are keyed by name. The first condition with that name is edited; otherwise a new
		/// one is built with the name prefilled.
		/// </summary>
		private void AddEditStartupCondition(string conditionName)
		{
			Condition condition = _startupConditions.ConditionList.FirstOrDefault(c => c.Name == conditionName);

			if (condition != null)
			{
				EditStartupCondition(condition);
			}
			else
			{
				AddStartupCondition(conditionName);
			}
		}

		private void AddStartupCondition(string conditionName)
		{
			ConditionBuilder conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, true, true);
			conditionBuilder.ConditionName = conditionName; //Pass default name into edit box

			// The condition added below carries whatever name the builder returns, and
			// ToggleConditionObjects finds rules only by the resource names.
			conditionBuilder.ConditionNameFixed = false;

			conditionBuilder.IsStartupCondition = true;

			DialogResult result = conditionBuilder.ShowDialog();

			// Cancel, or any result other than OK, leaves the list untouched.
			if (result != DialogResult.OK)
			{
				return;
			}

			// The builder's Condition is added as it is. The links are then refreshed so the label
			// switches to its edit text while the box is checked.
			_startupConditions.ConditionList.Add(conditionBuilder.Condition);
			ToggleConditionObjects();
		}

		/// <summary>
		/// Opens the builder on the existing node and, on OK, copies back only Expression and
		/// DisplayFields. The node keeps its name and its place in the list.
		/// </summary>
		private void EditStartupCondition(Condition conditionNode)
		{
			ConditionBuilder conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, conditionNode, true, true);
			conditionBuilder.ConditionNameFixed = false;

			conditionBuilder.IsStartupCondition = true;
			DialogResult result = conditionBuilder.ShowDialog();

			if (result != DialogResult.OK)
			{
				return;
			}

			conditionNode.Expression = conditionBuilder.Condition.Expression;
			conditionNode.DisplayFields = conditionBuilder.Condition.DisplayFields;
			ToggleConditionObjects();
		}

		/// <summary>
		/// Removes the first condition with that name and refreshes the links.
		/// ConfirmConditionDeletion calls it only after finding one.
		/// </summary>
		private void DeleteStartupCondition(string conditionName)
		{
			Condition conditionNode = _startupConditions.ConditionList.FirstOrDefault(c => c.Name == conditionName);
			_startupConditions.ConditionList.Remove(conditionNode);
			ToggleConditionObjects();
		}

		/// <summary>
		/// Shows the edit label and the delete picture when a rule exists. Otherwise it shows the
		/// add label and hides and disables the delete picture.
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
		/// Sets each trigger's link text and delete picture. A rule counts as present only when it
		/// exists and its box is checked, so unchecking a box hides delete without removing the
		/// stored rule.
		/// </summary>
		private void ToggleConditionObjects()
		{
			// The rule names come from resources in the current culture. They are the same keys
			// the link handlers pass when adding rules.
			string itemAddedRuleName = ResourceManager.GetGlobalResourceObject("Name_ItemAddedRule", CultureInfo.CurrentCulture);
			string itemUpdatedRuleName = ResourceManager.GetGlobalResourceObject("Name_ItemUpdatedRule", CultureInfo.CurrentCulture);
			string manualRuleName = ResourceManager.GetGlobalResourceObject("Name_ManualRule", CultureInfo.CurrentCulture);
			TemplatePropertiesDefinition propertiesDefinition = _templateMetadata.Properties.PropertiesDefinition;
			// Reads StartupConditions directly. LoadValues sets it before the checkbox handlers
			// first run in the metadata constructor.
			Condition itemAddedRule = propertiesDefinition.StartupConditions.ConditionList.FirstOrDefault(c => c.Name == itemAddedRuleName);
			Condition itemUpdatedRule = propertiesDefinition.StartupConditions.ConditionList.FirstOrDefault(c => c.Name == itemUpdatedRuleName);
			Condition manualRule = propertiesDefinition.StartupConditions.ConditionList.FirstOrDefault(c => c.Name == manualRuleName);

			bool itemAdded = itemAddedRule != null && ItemAddedCheckBox.Checked;
			bool itemUpdated = itemUpdatedRule != null && ItemUpdatedCheckBox.Checked;
			bool manual = manualRule != null && ManualCheckBox.Checked;
			ToggleStartUpConditions(ItemAddedRuleLink, ItemAddedClearLink, itemAdded);
			ToggleStartUpConditions(ItemUpdatedRuleLink, ItemUpdatedClearLink, itemUpdated);
			ToggleStartUpConditions(ManualRuleLink, ManualClearLink, manual);
		}

		/// <summary>
		/// Does nothing when no rule has the name. Otherwise it asks with OK and Cancel, and
		/// deletes only on OK.
		/// </summary>
		private void ConfirmConditionDeletion(string conditionName)
		{
			TemplatePropertiesDefinition propertiesDefinition = _templateMetadata.Properties.PropertiesDefinition;
			Condition startupCondition = propertiesDefinition.StartupConditions.ConditionList.FirstOrDefault(c => c.Name == conditionName);
			if (startupCondition == null)
			{
				return;
			}

			DialogResult result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_DeleteStartupBusinessRule", CultureInfo.CurrentCulture),
				ResourceManager.GetGlobalResourceObject("Caption_DeleteRuleItem", CultureInfo.CurrentCulture), MessageBoxButtons.OKCancel);
			if (result == DialogResult.OK)
			{
				DeleteStartupCondition(conditionName);
			}
		}


		/// <summary>
		/// Throws when any feature in either list is in use but not available for the selected
		/// type. The lists come from the last grid refresh, so they follow the current selection.
		/// </summary>
		private void CheckStartupOptionAllowed()
		{
			//Content Sections
			var illegalContentSectionFeatures = _contentSectionFeatures.Where(qf => !qf.Available && qf.InUse).ToList();
			var illegalDataSourceFeatures = _dataSourceFeatures.Where(qf => !qf.Available && qf.InUse).ToList();

			if (illegalContentSectionFeatures.Count > 0 || illegalDataSourceFeatures.Count > 0)
			{
				// Before throwing, switches to the startup options tab and makes both grids
				// visible again. PrepareStartupOptions hides them for editions other than
				// ENTERPRISE, TRIAL and STANDARD.
				TabControlBuilders.SelectedTab = StartupOptionsTabItem;
				dataGridViewXDataSource.Visible = true;
				dataGridViewXContentSections.Visible = true;
				throw new LormevikBusinessException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_IllegalContent", CultureInfo.CurrentCulture));
			}
		}
		#endregion Business Logic

		#region Events
		#region Buttons

		/// <summary>
		/// Shows the startup options help balloon anchored on this link, with a clone of the
		/// balloon's caption image.
		/// </summary>
		private void lnkLearnMoreStartup_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreStartup, ResourceManager.GetGlobalResourceObject("Message_StartupOptions", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreStartupOptions", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
		}

		/// <summary>
		/// Shows the startup rules help text in the same balloon style as the startup link.
		/// </summary>
		private void lnkLearnMoreRules_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreStartup, ResourceManager.GetGlobalResourceObject("Message_StartupRules", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreStartupBusinessRule", CultureInfo.CurrentCulture), 150, 130, balloonTipLearnMore.CaptionImage);
		}

		/// <summary>
		/// The tab strip is hidden, so these side bar buttons are how the user switches pages. Each
		/// button's Tag holds the Name of the tab item it opens.
		/// </summary>
		private void SidebarButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Other buttons are reset through OfficeExtension.UncheckButtons before the
				// clicked one is checked.
				OfficeExtension.UncheckButtons(SideBar);

				var buttonItem = sender as DevComponents.DotNetBar.ButtonItem;

				// A sender that is not a ButtonItem returns before any button is checked or any
				// tab is switched.
				if (buttonItem == null)
				{
					return;
				}

				buttonItem.Checked = true;

				foreach (DevComponents.DotNetBar.TabItem tabItemLoop in TabControlBuilders.Tabs)
				{
					// If no tab name matches the Tag, the current tab stays selected.
					if (tabItemLoop.Name == buttonItem.Tag.ToString())
					{
						TabControlBuilders.SelectedTab = tabItemLoop;
						break;
					}
				}
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{

				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Shows and enables the item added rule link to match the box. For a WORKSPACE license
		/// without startup rules, the link keeps its designer state, hidden and disabled.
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
				// Refreshes all three rule links, because a rule counts as present only while its
				// box is checked.
				ToggleConditionObjects();
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Works like the item added handler, for the item updated link.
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
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Wired to the checkbox's Click event rather than CheckedChanged. It runs on user clicks
		/// and on the direct call in LoadValues, but not when Checked is set in code.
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
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}
		#endregion

		#region Link Labels
		/// <summary>
		/// Adds or edits the rule stored under the item added resource name; the two handlers below
		/// do the same for their triggers.
		/// </summary>
		private void ItemAddedRuleLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ItemAddedRule", CultureInfo.CurrentCulture));
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void ItemUpdatedRuleLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ItemUpdatedRule", CultureInfo.CurrentCulture));
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void ManualRuleLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				AddEditStartupCondition(ResourceManager.GetGlobalResourceObject("Name_ManualRule", CultureInfo.CurrentCulture));
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}
		/// <summary>
		/// Asks before deleting the rule stored under the item added resource name; the two
		/// handlers below do the same for their triggers.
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
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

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
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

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
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// Keeps the checkboxes in step with the option: item added and item updated only for the
		/// list option, manual for the list or wizard option. Disabling a box does not uncheck it,
		/// so Save masks those flags instead.
		/// </summary>
		private void comboBoxStartupOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				bool selEnabled = false;
				bool dawEnabled = false;
				if (comboBoxStartupOption.SelectedItem != null)
				{
					selEnabled = comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_SharePointList", CultureInfo.CurrentCulture);
					dawEnabled = comboBoxStartupOption.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("StartupOption_DocumentAssemblyWizard", CultureInfo.CurrentCulture);
				}
				ItemAddedCheckBox.Enabled = selEnabled;
				ItemUpdatedCheckBox.Enabled = selEnabled;
				ManualCheckBox.Enabled = selEnabled || dawEnabled;
				// Rebuilds the feature lists and grids for the new option;
				// CheckStartupOptionAllowed later checks these lists.
				PopulateAvailableFunctionGrids();
			}
			catch (System.Web.Services.Protocols.SoapException sEx)
			{
				CommonFunctions.ShowSoapError(sEx);
			}
			catch (LormevikBusinessException bEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + bEx.Message);
			}
			catch (LormevikSystemException stEx)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + stEx.Message);
			}
			catch (LormevikValidationException vEx)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + vEx.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}
		#endregion Events
		#endregion Private Methods

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox txtTemplateName;
		private System.Windows.Forms.TextBox txtDescription;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX1;
		private System.Windows.Forms.CheckBox checkBoxBaseTemplate;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem GeneralOptionsTabItem;
		private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
		private DevComponents.DotNetBar.SideBar SideBar;
		private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelStatic;
		private DevComponents.DotNetBar.ButtonItem btnStartupOptions;
		private DevComponents.DotNetBar.ButtonItem btnRules;
		private DevComponents.DotNetBar.ButtonItem btnPermittedFunctions;
		/// <summary>
		/// Its tabs are hidden; SidebarButton_Click and CheckStartupOptionAllowed switch pages
		/// through SelectedTab.
		/// </summary>
		private DevComponents.DotNetBar.TabControl TabControlBuilders;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel MergeStartupPanel;
		private System.Windows.Forms.LinkLabel lnkLearnMoreStartup;
		/// <summary>
		/// Hidden by default; PrepareStartupOptions shows it for editions outside the licensed
		/// branches when the list IDs are equal.
		/// </summary>
		private DevComponents.DotNetBar.PanelEx StartupOptionWarningPanel;
		/// <summary>
		/// A drop-down list, so the selection is either one of the option strings added by
		/// PrepareStartupOptions or empty.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxStartupOption;
		private DevComponents.DotNetBar.LabelX labelX15;
		private DevComponents.DotNetBar.TabItem StartupOptionsTabItem;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private System.Windows.Forms.Panel RulesPanel;
		private System.Windows.Forms.LinkLabel lnkLearnMoreRules;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.CheckBox ItemAddedCheckBox;
		private System.Windows.Forms.LinkLabel ManualRuleLink;
		private System.Windows.Forms.CheckBox ItemUpdatedCheckBox;
		private System.Windows.Forms.PictureBox ManualClearLink;
		private System.Windows.Forms.PictureBox ItemUpdatedClearLink;
		private System.Windows.Forms.PictureBox ItemAddedClearLink;
		private System.Windows.Forms.CheckBox ManualCheckBox;
		private System.Windows.Forms.LinkLabel ItemUpdatedRuleLink;
		private System.Windows.Forms.LinkLabel ItemAddedRuleLink;
		private DevComponents.DotNetBar.TabItem RulesTabItem;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
		private System.Windows.Forms.Panel PermittedFunctionsPanel;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXContentSections;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXDataSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFunction;
		private System.Windows.Forms.DataGridViewImageColumn ColumnFunctionAvailable;
		private System.Windows.Forms.DataGridViewImageColumn ColumnFunctionInUse;
		private DevComponents.DotNetBar.TabItem PermittedFunctionsTabItem;
		private DevComponents.DotNetBar.ButtonX CancelButton;
		private DevComponents.DotNetBar.ButtonX OKButton;

		/// <summary>
		/// Disposes the designer's component container along with the form when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout with three pages under a tab control whose tabs are hidden. The function
		/// grids are read-only and disabled, and the rule links and delete pictures start hidden
		/// and disabled until the handlers show them. The item boxes are wired to CheckedChanged
		/// and the manual box to Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.OKButton = new DevComponents.DotNetBar.ButtonX();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txtTemplateName = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.checkBoxBaseTemplate = new System.Windows.Forms.CheckBox();
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.GeneralOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
			this.SideBar = new DevComponents.DotNetBar.SideBar();
			this.SideBarPanelStatic = new DevComponents.DotNetBar.SideBarPanelItem();
			this.btnStartupOptions = new DevComponents.DotNetBar.ButtonItem();
			this.btnRules = new DevComponents.DotNetBar.ButtonItem();
			this.btnPermittedFunctions = new DevComponents.DotNetBar.ButtonItem();
			this.MergeStartupPanel = new System.Windows.Forms.Panel();
			this.lnkLearnMoreStartup = new System.Windows.Forms.LinkLabel();
			this.StartupOptionWarningPanel = new DevComponents.DotNetBar.PanelEx();
			this.comboBoxStartupOption = new System.Windows.Forms.ComboBox();
			this.labelX15 = new DevComponents.DotNetBar.LabelX();
			this.PermittedFunctionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
			this.PermittedFunctionsPanel = new System.Windows.Forms.Panel();
			this.dataGridViewXContentSections = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewXDataSource = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.ColumnFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnFunctionAvailable = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnFunctionInUse = new System.Windows.Forms.DataGridViewImageColumn();
			this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.RulesPanel = new System.Windows.Forms.Panel();
			this.lnkLearnMoreRules = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ItemAddedCheckBox = new System.Windows.Forms.CheckBox();
			this.ManualRuleLink = new System.Windows.Forms.LinkLabel();
			this.ItemUpdatedCheckBox = new System.Windows.Forms.CheckBox();
			this.ManualClearLink = new System.Windows.Forms.PictureBox();
			this.ItemUpdatedClearLink = new System.Windows.Forms.PictureBox();
			this.ItemAddedClearLink = new System.Windows.Forms.PictureBox();
			this.ManualCheckBox = new System.Windows.Forms.CheckBox();
			this.ItemUpdatedRuleLink = new System.Windows.Forms.LinkLabel();
			this.ItemAddedRuleLink = new System.Windows.Forms.LinkLabel();
			this.RulesTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.StartupOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
			this.tabControlPanel2.SuspendLayout();
			this.MergeStartupPanel.SuspendLayout();
			this.tabControlPanel4.SuspendLayout();
			this.PermittedFunctionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXContentSections)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
			this.TabControlBuilders.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.RulesPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ManualClearLink)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemUpdatedClearLink)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemAddedClearLink)).BeginInit();
			this.tabControlPanel1.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.SideBar);
			this.ContentPanel.Controls.Add(this.TabControlBuilders);
			this.ContentPanel.Size = new System.Drawing.Size(646, 239);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.TabControlBuilders, 0);
			this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
			// 
			// HeaderPictureBox
			// 
			this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.initiation_icon64;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(124, 18);
			this.HeaderLabel.Text = "Template Initiation";
			// 
			// panel5
			// 
			this.panel5.Location = new System.Drawing.Point(0, 249);
			this.panel5.Size = new System.Drawing.Size(656, 31);
			// 
			// panel3
			// 
			this.panel3.Location = new System.Drawing.Point(476, 0);
			// 
			// CancelButton
			// 
			this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(84, 6);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 22);
			this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.CancelButton.TabIndex = 4;
			this.CancelButton.Text = "Cancel";
			// 
			// OKButton
			// 
			this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.OKButton.Location = new System.Drawing.Point(3, 6);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 22);
			this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.OKButton.TabIndex = 3;
			this.OKButton.Text = "OK";
			// 
			// BannerPictureBox
			// 
			this.BannerPictureBox.Size = new System.Drawing.Size(10, 10);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(1, 1);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(462, 371);
			this.panel4.TabIndex = 42;
			// 
			// txtTemplateName
			// 
			this.txtTemplateName.Location = new System.Drawing.Point(98, 12);
			this.txtTemplateName.Name = "txtTemplateName";
			this.txtTemplateName.ReadOnly = true;
			this.txtTemplateName.Size = new System.Drawing.Size(363, 20);
			this.txtTemplateName.TabIndex = 44;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(98, 44);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(363, 115);
			this.txtDescription.TabIndex = 45;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.Class = "";
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(7, 10);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(75, 23);
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.labelX2.TabIndex = 46;
			// 
			// labelX3
			// 
			this.labelX3.BackgroundStyle.Class = "";
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(7, 42);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(75, 23);
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.labelX3.TabIndex = 47;
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(10, 136);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(72, 23);
			this.labelX1.TabIndex = 48;
			// 
			// checkBoxBaseTemplate
			// 
			this.checkBoxBaseTemplate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxBaseTemplate.Location = new System.Drawing.Point(98, 172);
			this.checkBoxBaseTemplate.Margin = new System.Windows.Forms.Padding(10);
			this.checkBoxBaseTemplate.Name = "checkBoxBaseTemplate";
			this.checkBoxBaseTemplate.Size = new System.Drawing.Size(296, 26);
			this.checkBoxBaseTemplate.TabIndex = 49;
			this.checkBoxBaseTemplate.Text = "This template can be used as a base template";
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.panel4);
			this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel2.Size = new System.Drawing.Size(464, 373);
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
			this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel2.Style.GradientAngle = 180;
			this.tabControlPanel2.TabIndex = 2;
			this.tabControlPanel2.TabItem = this.GeneralOptionsTabItem;
			// 
			// GeneralOptionsTabItem
			// 
			this.GeneralOptionsTabItem.AttachedControl = this.tabControlPanel2;
			this.GeneralOptionsTabItem.Name = "GeneralOptionsTabItem";
			this.GeneralOptionsTabItem.Text = "General";
			// 
			// balloonTipLearnMore
			// 
			this.balloonTipLearnMore.CaptionImage = global::Lormevik.DocGen.Office.Properties.Resources.Help2;
			this.balloonTipLearnMore.Enabled = false;
			// 
			// SideBar
			// 
			this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.SideBar.AllowUserCustomize = false;
			this.SideBar.ExpandedPanel = this.SideBarPanelStatic;
			this.SideBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.SideBar.Location = new System.Drawing.Point(2, 58);
			this.SideBar.Name = "SideBar";
			this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.SideBarPanelStatic});
			this.SideBar.Size = new System.Drawing.Size(140, 175);
			this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.SideBar.TabIndex = 42;
			this.SideBar.Text = "HTML document";
			this.SideBar.UsingSystemColors = true;
			// 
			// SideBarPanelStatic
			// 
			this.SideBarPanelStatic.Name = "SideBarPanelStatic";
			this.SideBarPanelStatic.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnStartupOptions,
			this.btnRules,
			this.btnPermittedFunctions});
			this.SideBarPanelStatic.Text = "Menu";
			// 
			// btnStartupOptions
			// 
			this.btnStartupOptions.BeginGroup = true;
			this.btnStartupOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnStartupOptions.Checked = true;
			this.btnStartupOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnStartupOptions.Name = "btnStartupOptions";
			this.btnStartupOptions.Tag = "StartupOptionsTabItem";
			this.btnStartupOptions.Text = "Initiator";
			this.btnStartupOptions.Click += new System.EventHandler(this.SidebarButton_Click);
			// 
			// btnRules
			// 
			this.btnRules.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnRules.ImagePaddingHorizontal = 5;
			this.btnRules.ImagePaddingVertical = 5;
			this.btnRules.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnRules.Name = "btnRules";
			this.btnRules.Tag = "RulesTabItem";
			this.btnRules.Text = "Rules";
			this.btnRules.Click += new System.EventHandler(this.SidebarButton_Click);
			// 
			// btnPermittedFunctions
			// 
			this.btnPermittedFunctions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnPermittedFunctions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnPermittedFunctions.Name = "btnPermittedFunctions";
			this.btnPermittedFunctions.Tag = "PermittedFunctionsTabItem";
			this.btnPermittedFunctions.Text = "Permitted functions";
			this.btnPermittedFunctions.Click += new System.EventHandler(this.SidebarButton_Click);
			// 
			// MergeStartupPanel
			// 
			this.MergeStartupPanel.Controls.Add(this.lnkLearnMoreStartup);
			this.MergeStartupPanel.Controls.Add(this.StartupOptionWarningPanel);
			this.MergeStartupPanel.Controls.Add(this.comboBoxStartupOption);
			this.MergeStartupPanel.Controls.Add(this.labelX15);
			this.MergeStartupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MergeStartupPanel.Location = new System.Drawing.Point(0, 0);
			this.MergeStartupPanel.Name = "MergeStartupPanel";
			this.MergeStartupPanel.Size = new System.Drawing.Size(491, 174);
			this.MergeStartupPanel.TabIndex = 76;
			// 
			// lnkLearnMoreStartup
			// 
			this.lnkLearnMoreStartup.Image = global::Lormevik.DocGen.Office.Properties.Resources.Help;
			this.lnkLearnMoreStartup.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lnkLearnMoreStartup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lnkLearnMoreStartup.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.lnkLearnMoreStartup.Location = new System.Drawing.Point(253, 127);
			this.lnkLearnMoreStartup.Name = "lnkLearnMoreStartup";
			this.lnkLearnMoreStartup.Size = new System.Drawing.Size(188, 30);
			this.lnkLearnMoreStartup.TabIndex = 82;
			this.lnkLearnMoreStartup.TabStop = true;
			this.lnkLearnMoreStartup.Text = "Click here to learn more";
			this.lnkLearnMoreStartup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkLearnMoreStartup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreStartup_LinkClicked);
			// 
			// StartupOptionWarningPanel
			// 
			this.StartupOptionWarningPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.StartupOptionWarningPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.StartupOptionWarningPanel.Location = new System.Drawing.Point(25, 62);
			this.StartupOptionWarningPanel.Name = "StartupOptionWarningPanel";
			this.StartupOptionWarningPanel.Size = new System.Drawing.Size(416, 56);
			this.StartupOptionWarningPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 254, 245);
			this.StartupOptionWarningPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 253, 232);
			this.StartupOptionWarningPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.StartupOptionWarningPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
			this.StartupOptionWarningPanel.Style.ForeColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
			this.StartupOptionWarningPanel.Style.GradientAngle = 90;
			this.StartupOptionWarningPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
			this.StartupOptionWarningPanel.Style.MarginLeft = 5;
			this.StartupOptionWarningPanel.Style.WordWrap = true;
			this.StartupOptionWarningPanel.TabIndex = 78;
			this.StartupOptionWarningPanel.Text = "This template is currently not inside the template gallery. Your license does not allow this. Please export this template and import it into the template gallery in order to merge.";
			this.StartupOptionWarningPanel.Visible = false;
			// 
			// comboBoxStartupOption
			// 
			this.comboBoxStartupOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStartupOption.FormattingEnabled = true;
			this.comboBoxStartupOption.Location = new System.Drawing.Point(25, 29);
			this.comboBoxStartupOption.Name = "comboBoxStartupOption";
			this.comboBoxStartupOption.Size = new System.Drawing.Size(416, 23);
			this.comboBoxStartupOption.TabIndex = 77;
			this.comboBoxStartupOption.SelectedIndexChanged += new System.EventHandler(this.comboBoxStartupOption_SelectedIndexChanged);
			// 
			// labelX15
			// 
			this.labelX15.BackgroundStyle.Class = "";
			this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX15.Location = new System.Drawing.Point(7, 0);
			this.labelX15.Name = "labelX15";
			this.labelX15.Size = new System.Drawing.Size(136, 21);
			this.labelX15.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.labelX15.TabIndex = 55;
			this.labelX15.Text = "Merge initiated by:";
			this.labelX15.WordWrap = true;
			// 
			// PermittedFunctionsTabItem
			// 
			this.PermittedFunctionsTabItem.AttachedControl = this.tabControlPanel4;
			this.PermittedFunctionsTabItem.Name = "PermittedFunctionsTabItem";
			this.PermittedFunctionsTabItem.Text = "Permitted functions";
			// 
			// tabControlPanel4
			// 
			this.tabControlPanel4.Controls.Add(this.PermittedFunctionsPanel);
			this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel4.Name = "tabControlPanel4";
			this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel4.Size = new System.Drawing.Size(493, 176);
			this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
			this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
			this.tabControlPanel4.Style.GradientAngle = 180;
			this.tabControlPanel4.TabIndex = 3;
			this.tabControlPanel4.TabItem = this.PermittedFunctionsTabItem;
			// 
			// PermittedFunctionsPanel
			// 
			this.PermittedFunctionsPanel.BackColor = System.Drawing.Color.White;
			this.PermittedFunctionsPanel.Controls.Add(this.dataGridViewXContentSections);
			this.PermittedFunctionsPanel.Controls.Add(this.dataGridViewXDataSource);
			this.PermittedFunctionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PermittedFunctionsPanel.Location = new System.Drawing.Point(1, 1);
			this.PermittedFunctionsPanel.Name = "PermittedFunctionsPanel";
			this.PermittedFunctionsPanel.Size = new System.Drawing.Size(491, 174);
			this.PermittedFunctionsPanel.TabIndex = 0;
			// 
			// dataGridViewXContentSections
			// 
			this.dataGridViewXContentSections.AllowUserToAddRows = false;
			this.dataGridViewXContentSections.AllowUserToDeleteRows = false;
			this.dataGridViewXContentSections.AllowUserToResizeColumns = false;
			this.dataGridViewXContentSections.AllowUserToResizeRows = false;
			this.dataGridViewXContentSections.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewXContentSections.CausesValidation = false;
			this.dataGridViewXContentSections.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dataGridViewXContentSections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewXContentSections.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.dataGridViewImageColumn1,
			this.dataGridViewImageColumn2});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9.75F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewXContentSections.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewXContentSections.Enabled = false;
			this.dataGridViewXContentSections.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.dataGridViewXContentSections.HighlightSelectedColumnHeaders = false;
			this.dataGridViewXContentSections.Location = new System.Drawing.Point(230, 5);
			this.dataGridViewXContentSections.MultiSelect = false;
			this.dataGridViewXContentSections.Name = "dataGridViewXContentSections";
			this.dataGridViewXContentSections.ReadOnly = true;
			this.dataGridViewXContentSections.RowHeadersVisible = false;
			this.dataGridViewXContentSections.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewXContentSections.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dataGridViewXContentSections.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewXContentSections.Size = new System.Drawing.Size(225, 166);
			this.dataGridViewXContentSections.TabIndex = 78;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Content Sections";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 105;
			// 
			// dataGridViewImageColumn1
			// 
			this.dataGridViewImageColumn1.HeaderText = "Available";
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			this.dataGridViewImageColumn1.ReadOnly = true;
			this.dataGridViewImageColumn1.Width = 65;
			// 
			// dataGridViewImageColumn2
			// 
			this.dataGridViewImageColumn2.HeaderText = "In Use";
			this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
			this.dataGridViewImageColumn2.ReadOnly = true;
			this.dataGridViewImageColumn2.Width = 55;
			// 
			// dataGridViewXDataSource
			// 
			this.dataGridViewXDataSource.AllowUserToAddRows = false;
			this.dataGridViewXDataSource.AllowUserToDeleteRows = false;
			this.dataGridViewXDataSource.AllowUserToResizeColumns = false;
			this.dataGridViewXDataSource.AllowUserToResizeRows = false;
			this.dataGridViewXDataSource.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewXDataSource.CausesValidation = false;
			this.dataGridViewXDataSource.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dataGridViewXDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewXDataSource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnFunction,
			this.ColumnFunctionAvailable,
			this.ColumnFunctionInUse});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.75F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewXDataSource.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewXDataSource.Enabled = false;
			this.dataGridViewXDataSource.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.dataGridViewXDataSource.HighlightSelectedColumnHeaders = false;
			this.dataGridViewXDataSource.Location = new System.Drawing.Point(3, 5);
			this.dataGridViewXDataSource.MultiSelect = false;
			this.dataGridViewXDataSource.Name = "dataGridViewXDataSource";
			this.dataGridViewXDataSource.ReadOnly = true;
			this.dataGridViewXDataSource.RowHeadersVisible = false;
			this.dataGridViewXDataSource.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewXDataSource.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dataGridViewXDataSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewXDataSource.Size = new System.Drawing.Size(224, 166);
			this.dataGridViewXDataSource.TabIndex = 77;
			// 
			// ColumnFunction
			// 
			this.ColumnFunction.HeaderText = "Data Sources";
			this.ColumnFunction.Name = "ColumnFunction";
			this.ColumnFunction.ReadOnly = true;
			this.ColumnFunction.Width = 105;
			// 
			// ColumnFunctionAvailable
			// 
			this.ColumnFunctionAvailable.HeaderText = "Available";
			this.ColumnFunctionAvailable.Name = "ColumnFunctionAvailable";
			this.ColumnFunctionAvailable.ReadOnly = true;
			this.ColumnFunctionAvailable.Width = 65;
			// 
			// ColumnFunctionInUse
			// 
			this.ColumnFunctionInUse.HeaderText = "In Use";
			this.ColumnFunctionInUse.Name = "ColumnFunctionInUse";
			this.ColumnFunctionInUse.ReadOnly = true;
			this.ColumnFunctionInUse.Width = 55;
			// 
			// TabControlBuilders
			// 
			this.TabControlBuilders.BackColor = System.Drawing.Color.White;
			this.TabControlBuilders.CanReorderTabs = false;
			this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
			this.TabControlBuilders.ColorScheme.TabBackground2 = System.Drawing.Color.White;
			this.TabControlBuilders.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
			this.TabControlBuilders.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
			this.TabControlBuilders.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
			this.TabControlBuilders.Controls.Add(this.tabControlPanel1);
			this.TabControlBuilders.Controls.Add(this.tabControlPanel4);
			this.TabControlBuilders.Controls.Add(this.tabControlPanel3);
			this.TabControlBuilders.Location = new System.Drawing.Point(150, 58);
			this.TabControlBuilders.Name = "TabControlBuilders";
			this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.TabControlBuilders.SelectedTabIndex = 0;
			this.TabControlBuilders.Size = new System.Drawing.Size(493, 176);
			this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
			this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
			this.TabControlBuilders.TabIndex = 43;
			this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.TabControlBuilders.Tabs.Add(this.StartupOptionsTabItem);
			this.TabControlBuilders.Tabs.Add(this.RulesTabItem);
			this.TabControlBuilders.Tabs.Add(this.PermittedFunctionsTabItem);
			this.TabControlBuilders.TabsVisible = false;
			this.TabControlBuilders.Text = "tabControl";
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.RulesPanel);
			this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel3.Size = new System.Drawing.Size(493, 176);
			this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
			this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
			this.tabControlPanel3.Style.GradientAngle = 180;
			this.tabControlPanel3.TabIndex = 2;
			this.tabControlPanel3.TabItem = this.RulesTabItem;
			// 
			// RulesPanel
			// 
			this.RulesPanel.BackColor = System.Drawing.Color.White;
			this.RulesPanel.Controls.Add(this.lnkLearnMoreRules);
			this.RulesPanel.Controls.Add(this.tableLayoutPanel1);
			this.RulesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RulesPanel.Location = new System.Drawing.Point(1, 1);
			this.RulesPanel.Name = "RulesPanel";
			this.RulesPanel.Size = new System.Drawing.Size(491, 174);
			this.RulesPanel.TabIndex = 1;
			// 
			// lnkLearnMoreRules
			// 
			this.lnkLearnMoreRules.Image = global::Lormevik.DocGen.Office.Properties.Resources.Help;
			this.lnkLearnMoreRules.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lnkLearnMoreRules.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lnkLearnMoreRules.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.lnkLearnMoreRules.Location = new System.Drawing.Point(267, 124);
			this.lnkLearnMoreRules.Name = "lnkLearnMoreRules";
			this.lnkLearnMoreRules.Size = new System.Drawing.Size(188, 30);
			this.lnkLearnMoreRules.TabIndex = 83;
			this.lnkLearnMoreRules.TabStop = true;
			this.lnkLearnMoreRules.Text = "Click here to learn more";
			this.lnkLearnMoreRules.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkLearnMoreRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreRules_LinkClicked);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.Controls.Add(this.ItemAddedCheckBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ManualRuleLink, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.ItemUpdatedCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ManualClearLink, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.ItemUpdatedClearLink, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.ItemAddedClearLink, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.ManualCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.ItemUpdatedRuleLink, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.ItemAddedRuleLink, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(491, 117);
			this.tableLayoutPanel1.TabIndex = 81;
			// 
			// ItemAddedCheckBox
			// 
			this.ItemAddedCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemAddedCheckBox.Enabled = false;
			this.ItemAddedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemAddedCheckBox.Location = new System.Drawing.Point(10, 10);
			this.ItemAddedCheckBox.Margin = new System.Windows.Forms.Padding(10);
			this.ItemAddedCheckBox.Name = "ItemAddedCheckBox";
			this.ItemAddedCheckBox.Size = new System.Drawing.Size(143, 19);
			this.ItemAddedCheckBox.TabIndex = 72;
			this.ItemAddedCheckBox.Text = "Item added";
			this.ItemAddedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ItemAddedCheckBox.CheckedChanged += new System.EventHandler(this.ItemAddedCheckBox_CheckedChanged);
			// 
			// ManualRuleLink
			// 
			this.ManualRuleLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ManualRuleLink.Enabled = false;
			this.ManualRuleLink.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ManualRuleLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ManualRuleLink.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.ManualRuleLink.Location = new System.Drawing.Point(166, 78);
			this.ManualRuleLink.Name = "ManualRuleLink";
			this.ManualRuleLink.Size = new System.Drawing.Size(157, 39);
			this.ManualRuleLink.TabIndex = 77;
			this.ManualRuleLink.TabStop = true;
			this.ManualRuleLink.Text = "Add rule";
			this.ManualRuleLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ManualRuleLink.Visible = false;
			this.ManualRuleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ManualRuleLink_LinkClicked);
			// 
			// ItemUpdatedCheckBox
			// 
			this.ItemUpdatedCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemUpdatedCheckBox.Enabled = false;
			this.ItemUpdatedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemUpdatedCheckBox.Location = new System.Drawing.Point(10, 49);
			this.ItemUpdatedCheckBox.Margin = new System.Windows.Forms.Padding(10);
			this.ItemUpdatedCheckBox.Name = "ItemUpdatedCheckBox";
			this.ItemUpdatedCheckBox.Size = new System.Drawing.Size(143, 19);
			this.ItemUpdatedCheckBox.TabIndex = 73;
			this.ItemUpdatedCheckBox.Text = "Item updated";
			this.ItemUpdatedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ItemUpdatedCheckBox.CheckedChanged += new System.EventHandler(this.ItemUpdatedCheckBox_CheckedChanged);
			// 
			// ManualClearLink
			// 
			this.ManualClearLink.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ManualClearLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ManualClearLink.Enabled = false;
			this.ManualClearLink.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
			this.ManualClearLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ManualClearLink.Location = new System.Drawing.Point(329, 81);
			this.ManualClearLink.Name = "ManualClearLink";
			this.ManualClearLink.Size = new System.Drawing.Size(159, 33);
			this.ManualClearLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ManualClearLink.TabIndex = 80;
			this.ManualClearLink.TabStop = false;
			this.ManualClearLink.Visible = false;
			this.ManualClearLink.Click += new System.EventHandler(this.ManualClearLink_Click);
			// 
			// ItemUpdatedClearLink
			// 
			this.ItemUpdatedClearLink.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ItemUpdatedClearLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemUpdatedClearLink.Enabled = false;
			this.ItemUpdatedClearLink.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
			this.ItemUpdatedClearLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemUpdatedClearLink.Location = new System.Drawing.Point(329, 42);
			this.ItemUpdatedClearLink.Name = "ItemUpdatedClearLink";
			this.ItemUpdatedClearLink.Size = new System.Drawing.Size(159, 33);
			this.ItemUpdatedClearLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ItemUpdatedClearLink.TabIndex = 79;
			this.ItemUpdatedClearLink.TabStop = false;
			this.ItemUpdatedClearLink.Visible = false;
			this.ItemUpdatedClearLink.Click += new System.EventHandler(this.ItemUpdatedClearLink_Click);
			// 
			// ItemAddedClearLink
			// 
			this.ItemAddedClearLink.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ItemAddedClearLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemAddedClearLink.Enabled = false;
			this.ItemAddedClearLink.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
			this.ItemAddedClearLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemAddedClearLink.Location = new System.Drawing.Point(329, 3);
			this.ItemAddedClearLink.Name = "ItemAddedClearLink";
			this.ItemAddedClearLink.Size = new System.Drawing.Size(159, 33);
			this.ItemAddedClearLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ItemAddedClearLink.TabIndex = 78;
			this.ItemAddedClearLink.TabStop = false;
			this.ItemAddedClearLink.Visible = false;
			this.ItemAddedClearLink.Click += new System.EventHandler(this.ItemAddedClearLink_Click);
			// 
			// ManualCheckBox
			// 
			this.ManualCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.ManualCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ManualCheckBox.Enabled = false;
			this.ManualCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ManualCheckBox.Location = new System.Drawing.Point(10, 88);
			this.ManualCheckBox.Margin = new System.Windows.Forms.Padding(10);
			this.ManualCheckBox.Name = "ManualCheckBox";
			this.ManualCheckBox.Size = new System.Drawing.Size(143, 19);
			this.ManualCheckBox.TabIndex = 74;
			this.ManualCheckBox.Text = "Manual";
			this.ManualCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ManualCheckBox.UseVisualStyleBackColor = false;
			this.ManualCheckBox.Click += new System.EventHandler(this.ManualCheckBox_CheckedChanged);
			// 
			// ItemUpdatedRuleLink
			// 
			this.ItemUpdatedRuleLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemUpdatedRuleLink.Enabled = false;
			this.ItemUpdatedRuleLink.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ItemUpdatedRuleLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemUpdatedRuleLink.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.ItemUpdatedRuleLink.Location = new System.Drawing.Point(166, 39);
			this.ItemUpdatedRuleLink.Name = "ItemUpdatedRuleLink";
			this.ItemUpdatedRuleLink.Size = new System.Drawing.Size(157, 39);
			this.ItemUpdatedRuleLink.TabIndex = 76;
			this.ItemUpdatedRuleLink.TabStop = true;
			this.ItemUpdatedRuleLink.Text = "Add rule";
			this.ItemUpdatedRuleLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ItemUpdatedRuleLink.Visible = false;
			this.ItemUpdatedRuleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ItemUpdatedRuleLink_LinkClicked);
			// 
			// ItemAddedRuleLink
			// 
			this.ItemAddedRuleLink.Cursor = System.Windows.Forms.Cursors.Default;
			this.ItemAddedRuleLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemAddedRuleLink.Enabled = false;
			this.ItemAddedRuleLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ItemAddedRuleLink.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.ItemAddedRuleLink.Location = new System.Drawing.Point(166, 0);
			this.ItemAddedRuleLink.Name = "ItemAddedRuleLink";
			this.ItemAddedRuleLink.Size = new System.Drawing.Size(157, 39);
			this.ItemAddedRuleLink.TabIndex = 75;
			this.ItemAddedRuleLink.TabStop = true;
			this.ItemAddedRuleLink.Text = "Add rule";
			this.ItemAddedRuleLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ItemAddedRuleLink.Visible = false;
			this.ItemAddedRuleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ItemAddedRuleLink_LinkClicked);
			// 
			// RulesTabItem
			// 
			this.RulesTabItem.AttachedControl = this.tabControlPanel3;
			this.RulesTabItem.Name = "RulesTabItem";
			this.RulesTabItem.Text = "Rules";
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.tabControlPanel1.Controls.Add(this.panel6);
			this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel1.Size = new System.Drawing.Size(493, 176);
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
			this.tabControlPanel1.Style.GradientAngle = 180;
			this.tabControlPanel1.TabIndex = 1;
			this.tabControlPanel1.TabItem = this.StartupOptionsTabItem;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.Controls.Add(this.MergeStartupPanel);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(1, 1);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(491, 174);
			this.panel6.TabIndex = 42;
			// 
			// StartupOptionsTabItem
			// 
			this.StartupOptionsTabItem.AttachedControl = this.tabControlPanel1;
			this.StartupOptionsTabItem.Name = "StartupOptionsTabItem";
			this.StartupOptionsTabItem.Text = "Initiator";
			// 
			// TemplateInitiation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(656, 280);
			this.DoubleBuffered = true;
			this.Name = "TemplateInitiation";
			this.Text = "Template Initiation";
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
			this.tabControlPanel2.ResumeLayout(false);
			this.MergeStartupPanel.ResumeLayout(false);
			this.tabControlPanel4.ResumeLayout(false);
			this.PermittedFunctionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXContentSections)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
			this.TabControlBuilders.ResumeLayout(false);
			this.tabControlPanel3.ResumeLayout(false);
			this.RulesPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ManualClearLink)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemUpdatedClearLink)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemAddedClearLink)).EndInit();
			this.tabControlPanel1.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
