/*
 * Drives a form in which the user either picks an existing condition (business rule) from the
 * template metadata or builds a new one from rows of expression, operator and criteria, where
 * either side can be bound to a data tag. The constructors fill the existing-rule drop-down and,
 * when editing, rebuild the rows from the condition's display fields. The tag-picker links, the
 * key handler and the delete icon then reshape a row by swapping its criteria control and its
 * operator list. Each row control is found by matching its Location with the matching control in
 * the first row, PanelCondition. Okay reads the rows back into Field objects and an expression
 * string, validates them, and leaves the result in Condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;
using Lormevik.SlideGen.Contracts;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class ConditionBuilder : Lormevik.SlideGen.Dialogs.DialogParent
    {
        #region Constants

        /// <summary>
        /// Upper bound on a stored condition name. Okay truncates longer names to this length. The
        /// remaining-characters label and the repeating name box's MaxLength are both derived from
        /// it by subtracting a prefix allowance, so changing it moves all three together.
        /// </summary>
        private const int MaxNameLength = 64;

        #endregion

        #region Fields

        /// <summary>
        /// Source of both existing condition lists and of the data-source tags that the tag pickers
        /// and the table-column test search. It also supplies the definition that new names are
        /// checked against for duplicates. Every loading and validating method reads through it, so
        /// it must be set before LoadValues runs.
        /// </summary>
        TemplateMetadata _templateMetadata;
        List<string> _SPListFields = new List<string>();
        /// <summary>
        /// Holds the condition passed in for editing and, after a successful Okay, the chosen or
        /// newly built condition. ValidateConditionXml compares the new name against it to decide
        /// whether the duplicate-name checks must run.
        /// </summary>
        private Lormevik.SlideGen.Contracts.Condition _condition;
        /// <summary>
        /// Original name of the condition being edited; it stays empty for a new condition. When
        /// instances are not allowed, a non-empty value makes ToggleControlStates keep the name box
        /// disabled, so an edited rule cannot be renamed in that mode.
        /// </summary>
        private string _currentConditionName = string.Empty;
        /// <summary>
        /// When true, new names get the repeating section name and an underscore as a prefix and
        /// the name length limit shrinks to match. Repeating conditions tied to this section are
        /// then offered as existing rules, and the criteria picker may offer child tags.
        /// </summary>
        private bool _isRepeatingCondition;
        /// <summary>
        /// Section name used as the prefix of repeating names, in the length limits, and as
        /// FilterTag for both tag pickers. An empty string means the pickers get no filter.
        /// </summary>
        private string _repeatingSectionName = string.Empty;
        /// <summary>
        /// Startup scope limits both tag pickers to the first data source whose Category is
        /// "Input". It also stops LoadValues from filling the rows from the first existing rule.
        /// </summary>
        private bool _isStartupCondition;
        /// <summary>
        /// When false, ToggleControlStates forces new-rule mode and hides the existing-rule picker.
        /// When true, Okay rejects a non-repeating new rule whose stored name is exactly "No Rule".
        /// </summary>
        private bool _instancesAllowed = true;
        #endregion

        #region Properties

        public List<string> SPListFields
        {
            set { _SPListFields = value; }
            get { return _SPListFields; }
        }

        /// <summary>
        /// Set by a caller to supply a condition, and read after Okay returns true to get the
        /// chosen or built one. The editing constructor also stores its condition argument here.
        /// </summary>
        public Lormevik.SlideGen.Contracts.Condition Condition
        {
            set { _condition = value; }
            get { return _condition; }
        }

        /// <summary>
        /// Write-only. True enables the name box and false disables it. The next
        /// ToggleControlStates call resets Enabled from the new-rule radio button, so this only
        /// lasts until the mode changes.
        /// </summary>
        public bool ConditionNameFixed
        {
            set
            {
                txtBusinessRuleName.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only. True checks the new-rule button and hides the existing-rule combo, its radio
        /// button and the remaining-characters label; false shows them. The name box is disabled in
        /// both cases.
        /// </summary>
        public bool IsStartupCondition
        {
            set
            {
                // Changing Checked can raise NewRuleRadioButton_CheckedChanged. While the
                // existing-rule combo is still visible, that handler clears the name and all rows,
                // so this setter should be used before any rows are filled.
                NewRuleRadioButton.Checked = value;
                txtBusinessRuleName.Enabled = false;

                ExistingRuleComboBox.Visible = !value;
                ExistingRuleRadioButton.Visible = !value;
                AvailableCharsLabel.Visible = !value;

                _isStartupCondition = value;
            }
        }

        /// <summary>
        /// The getter returns the existing-rule combo's text in existing mode and the name box text
        /// otherwise. The setter always writes the name box. The combo text has everything up to
        /// its first underscore removed, so for a repeating rule it is not the full stored name.
        /// </summary>
        public string ConditionName
        {
            set { txtBusinessRuleName.Text = value; }
            get
            {
                if (IsExisting)
                {
                    return ExistingRuleComboBox.Text;
                }
                else
                {
                    return txtBusinessRuleName.Text;
                }
            }
        }

        /// <summary>
        /// True exactly when the existing-rule radio button is checked. Okay uses it to choose
        /// between looking up a rule and building one, and ValidateConditionXml skips its duplicate
        /// errors when it is true.
        /// </summary>
        public bool IsExisting
        {
            get
            {
                return ExistingRuleRadioButton.Checked;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// creates a condition builder for a new condition
        /// </summary>
        /// <param name="templateMetadata"></param>
        public ConditionBuilder(TemplateMetadata templateMetadata,
            bool isRepeatingCondtion,
            string repeatingSectionName,
            ConditionScope scope,
            bool instancesAllowed)
        {
            // InitializeComponent must run first here, because every later step touches controls
            // that it creates.
            InitializeComponent();
            _templateMetadata = templateMetadata;
            _isRepeatingCondition = isRepeatingCondtion;
            _repeatingSectionName = repeatingSectionName;
            // Startup is the only scope kept as a flag. LoadValues gets the scope itself to choose
            // the lead-in label text.
            _isStartupCondition = scope == ConditionScope.Startup;
            _instancesAllowed = instancesAllowed;

            // load generic condition operators
            PanelOperatorCombo.Items.Clear();
            // Replaces the seven items that InitializeComponent loaded from resources with the
            // eight generic operators. LoadGenericOperators already selects index 0.
            LoadGenericOperators(PanelOperatorCombo);
            PanelOperatorCombo.SelectedIndex = 0;

            // Initialize the web service
            ServiceManager.GetTemplateService(templateMetadata.ServerUrl);

            // LoadValues fills the existing-rule combo and, outside startup scope, loads the first
            // existing rule into the rows. ToggleControlStates then sets the enabled and visible
            // states from the radio buttons.
            LoadValues(scope);
            ToggleControlStates();
        }

        /// <summary>
        /// creates a condition builder for an existing condition
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <param name="condition"></param>
        public ConditionBuilder(TemplateMetadata templateMetadata,
            bool isRepeatingCondition,
            string repeatingSectionName,
            Lormevik.SlideGen.Contracts.Condition condition,
            ConditionScope scope,
            bool instancesAllowed)
        {
            // Any failure during construction is shown in a message box rather than thrown. The
            // form therefore still exists afterwards, holding whatever state was reached before
            // the failure.
            try
            {
                // The fields are set before InitializeComponent here. This is possible because
                // only methods called after InitializeComponent read them.
                _templateMetadata = templateMetadata;
                _isRepeatingCondition = isRepeatingCondition;
                _repeatingSectionName = repeatingSectionName;
                _isStartupCondition = scope == ConditionScope.Startup;
                _instancesAllowed = instancesAllowed;
                InitializeComponent();
                // Selects the first of the operator items loaded from resources.
                // LoadConditionPanels replaces this list once a rule is loaded.
                PanelOperatorCombo.SelectedIndex = 0;

                // Initialize the web service
                ServiceManager.GetTemplateService(templateMetadata.ServerUrl);

                _condition = condition;

                // populate the drop down
                ExistingRuleRadioButton.Checked = true;
                // LoadValues runs before the edited name and rows are set. ToggleControlStates,
                // reached inside it, can check the new-rule button, and that button's handler
                // clears the name and rows when instances are not allowed. Filling them afterwards
                // keeps the edited condition's values.
                LoadValues(scope);

                if (_condition != null)
                {
                    _currentConditionName = condition.Name;

                    // Everything up to and including the first underscore is dropped. For example,
                    // "Orders_Big" is shown as "Big", the same form that LoadValues puts in the
                    // existing-rule combo.
                    if (_currentConditionName.Contains("_")) //repeating conditions, remove the section name
                    {
                        txtBusinessRuleName.Text =
                            condition.Name.Remove(0,
                            _currentConditionName.IndexOf('_') + 1);
                    }
                    else
                    {
                        // A name without an underscore is shown unchanged.
                        txtBusinessRuleName.Text = _currentConditionName;
                    }

                    // Selecting the matching combo item raises SelectedIndexChanged, which may
                    // load that rule's rows. LoadConditionPanels below then replaces them with the
                    // edited condition's own fields.
                    if (ExistingRuleComboBox.Items.Contains(txtBusinessRuleName.Text))
                    {
                        ExistingRuleComboBox.SelectedItem = txtBusinessRuleName.Text;
                    }
                    // Populate the criteria boxes
                    LoadConditionPanels(_condition);
                }
                // Runs last, so enabled states reflect the radio buttons after all loading is
                // done.
                ToggleControlStates();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Each catch shows the error under its own resource heading. Any other exception
                // is shown under the system heading.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exSystem.Message);
            }
            catch (LormevikValidationException exValidation)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exValidation.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region Methods

        #region LoadOperators

        /// <summary>
        /// load boolean condition operators
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadBooleanOperators(ComboBox operatorComboBox)
        {
            // Clearing first lets the same combo be reloaded whenever its expression tag changes,
            // without duplicating items. This list has three items: equal to, is null and is not
            // null.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture));
            // Each loader ends on index 0, so the combo starts on equal to (or on the first
            // row-value operator for table tags) rather than on no selection.
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// load string condition operators
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadStringOperators(ComboBox operatorComboBox)
        {
            // Six items: equal, not equal, contains, does-not-contain and the two null tests.
            // There are no less-than or greater-than comparisons.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_Contains", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// load generic condition operators
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadGenericOperators(ComboBox operatorComboBox)
        {
            // Eight items: equal, the four ordering comparisons, not equal and the two null tests.
            // AddConditionPanel also uses this list when the expression has no type, as in a
            // freshly added row.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThan", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// load table tag condition operators
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadTableTagOperators(ComboBox operatorComboBox)
        {
            // Only the two row-value operators. GetOperator maps them to "=R" and "!R", which
            // AddConditionPanel and LoadConditionPanels test to choose this list again when a rule
            // is reloaded.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Depth-first search of the tag tree for a tag whose Name equals childTableName; a null
        /// list gives false. For example, with Orders &gt; Lines &gt; Taxes, searching Orders'
        /// children for "Taxes" checks Lines, recurses into its children and returns true.
        /// </summary>
        private bool RepeatingTableContainsChild(List<Tag> childTags, string childTableName)
        {
            if (childTags != null)
            {
                foreach (Tag childTag in childTags)
                {
                    if (childTag.Name == childTableName)
                    {
                        return true;
                    }
                    else
                    {
                        // Returns as soon as any descendant matches, so later siblings are not
                        // visited.
                        if (RepeatingTableContainsChild(childTag.ChildTags, childTableName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether a picked tag should get the table-row operators. A child tag with no
        /// filter counts as a column. With a filter, it counts only if it is among the children of
        /// one of the filter tag's direct children that are marked as tables. A tag that is not a
        /// child tag never counts.
        /// </summary>
        private bool SelectedTagIsTableColumn(bool childTagSelected, string selectedTagName, string filterTagName)
        {
            if (childTagSelected && filterTagName == string.Empty)
            {
                return true;
            }
            else
            {
                if (childTagSelected)
                {
                    Tag selectedTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(selectedTagName);
                    Tag filterTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(filterTagName);
                    // IsTable is a string and is compared with "true" without regard to case, so
                    // "True" and "TRUE" both mark a table.
                    List<Tag> tables = filterTag.ChildTags.Where(delegate(Tag subt) { return subt.IsTable.ToLower() == bool.TrueString.ToLower(); }).ToList();
                    foreach (Tag table in tables)
                    {
                        if (table.ChildTags.Contains(selectedTag))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Shows how many of the 64 characters remain after an allowance for the stored prefix. For
        /// a non-repeating rule it is 64 - 13 (the length of "WMLCondition_") - name length, so
        /// "Total" leaves 46. For a repeating rule it is 64 - 11 (the length of "SMLRepeat_" plus
        /// one) - section length - name length, so section "Orders" with name "Big" leaves 44.
        /// </summary>
        private void UpdateRuleNameLengthLimit()
        {
            int leftoverChars = MaxNameLength - "WMLCondition_".Length;
            if (_isRepeatingCondition)
            {
                leftoverChars = MaxNameLength - ("SMLRepeat_".Length + 1) - _repeatingSectionName.Length - txtBusinessRuleName.Text.Length;
            }
            else
            {
                leftoverChars -= txtBusinessRuleName.Text.Length;
            }

            // Clamped so the label never shows a negative count.
            if (leftoverChars < 0)
            {
                leftoverChars = 0;
            }

            AvailableCharsLabel.Text =
                string.Format(
                Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_RuleCharsAvailable", CultureInfo.CurrentCulture),
                leftoverChars);
        }

        #endregion

        #region Data Loading Methods

        /// <summary>
        /// populate the Drop down with the conditions
        /// </summary>
        private void LoadValues(ConditionScope scope)
        {
            #region Populate Existing Rule Dropdown

            // Non-repeating conditions are always offered. Repeating ones are appended below only
            // when this form is for a repeating section.
            List<Lormevik.SlideGen.Contracts.Condition> existingConditions = new List<Lormevik.SlideGen.Contracts.Condition>();
            existingConditions.AddRange(_templateMetadata.Properties.ConditionDefinition.ConditionList);

            if (_isRepeatingCondition)
            {
                // The name box is capped at what remains after the 11-character allowance and the
                // section name, for example 64 - 11 - 6 = 47 for section "Orders".
                txtBusinessRuleName.MaxLength = MaxNameLength - ("SMLRepeat_".Length + 1) - _repeatingSectionName.Length;
                UpdateRuleNameLengthLimit();

                foreach (Lormevik.SlideGen.Contracts.Condition condition in
                    _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList)
                {
                    bool addCondition = false;
                    // The text before the first underscore is treated as the section that owns the
                    // repeating condition; "Orders_Big" gives "Orders".
                    string conditionPreamble = condition.Name.Split(new char[] { '_' })[0];
                    // A repeating condition is offered if it belongs to this section, or to a
                    // section tag that has this section somewhere among its descendants. A prefix
                    // that names no tag leaves the condition out.
                    if (conditionPreamble == _repeatingSectionName)
                    {
                        addCondition = true;
                    }
                    else
                    {
                        Tag conditionPreambleTag =
                            _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(conditionPreamble);
                        if (conditionPreambleTag != null)
                        {
                            //if we found the condition's section in the metadata
                            addCondition = RepeatingTableContainsChild(conditionPreambleTag.ChildTags, _repeatingSectionName);
                        }
                    }

                    if (addCondition)
                    {
                        existingConditions.Add(condition);
                    }
                }
            }

            if (existingConditions != null)
            {
                // With no existing rules only new-rule mode is possible, so new mode is checked
                // and the existing-rule controls are disabled.
                if (existingConditions.Count == 0)
                {
                    NewRuleRadioButton.Checked = true;
                    ExistingRuleRadioButton.Enabled = false;
                    ExistingRuleComboBox.Enabled = false;
                }
                else
                {
                    foreach (Lormevik.SlideGen.Contracts.Condition existingCondition in existingConditions)
                    {
                        string rule = existingCondition.Name;

                        // The combo shows each name with everything up to its first underscore
                        // removed, matching how the editing constructor strips the edited name.
                        if (existingCondition.Name.Contains("_"))//chop off the repeating condition name
                        {
                            rule = existingCondition.Name.Remove(0,
                                rule.IndexOf('_') + 1);
                        }

                        ExistingRuleComboBox.Items.Add(rule);
                    }

                    // Index 0 is selected and the selection handler is called directly. That
                    // handler loads only while the combo reports Visible, so LoadConditionPanels
                    // is also called directly for any scope other than startup.
                    ExistingRuleComboBox.SelectedIndex = 0;

                    ExistingRuleComboBox_SelectedIndexChanged(null, null);

                    if (!_isStartupCondition)
                    {
                        LoadConditionPanels();
                    }
                }
            }

            #endregion

            #region PanelLabelExpression Text

            // Sets the first row's lead-in label from the scope. A scope other than these three
            // keeps the text loaded from resources.
            switch (scope)
            {
                case ConditionScope.Startup:
                    PanelLabelExpression.Text = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Condition_WhenStartupRule", CultureInfo.CurrentCulture);
                    break;
                case ConditionScope.Slide:
                    PanelLabelExpression.Text = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Condition_WhenSlideRule", CultureInfo.CurrentCulture);
                    break;
                case ConditionScope.Shape:
                    PanelLabelExpression.Text = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Condition_WhenShapeRule", CultureInfo.CurrentCulture);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Derives the enabled state of the name box, every row and the add link from the new-rule
        /// button, then sets the existing-rule button to its opposite. When instances are not
        /// allowed it forces new mode, which can raise NewRuleRadioButton_CheckedChanged and clear
        /// the form. In that mode it also locks the name of an edited condition.
        /// </summary>
        private void ToggleControlStates()
        {
            txtBusinessRuleName.Enabled = NewRuleRadioButton.Checked;
            ExistingRuleComboBox.Enabled = ExistingRuleRadioButton.Checked;

            // Each row panel, the first one included, is editable only in new mode, so an existing
            // rule is shown but cannot be changed.
            foreach (Control criteriaPanel in ConditionContainerPanel.Controls)
            {
                criteriaPanel.Enabled = NewRuleRadioButton.Checked;
            }
            AddNewConditionLinkButton.Enabled = NewRuleRadioButton.Checked;

            ExistingRuleRadioButton.Checked = !NewRuleRadioButton.Checked;

            if (!_instancesAllowed)
            {
                NewRuleRadioButton.Checked = true;
                ExistingRuleComboBox.Visible = false;
                ExistingRuleRadioButton.Visible = false;

                if (!string.IsNullOrEmpty(_currentConditionName))
                {
                    txtBusinessRuleName.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Translates between the display text of an operator
        /// shown in the condition builder and the operator
        /// symbol stored in a condition object
        /// </summary>
        /// <param name="criteriaOperator"></param>
        /// <returns></returns>
        private string GetOperator(string criteriaOperator)
        {
            // Display texts are tested before symbols, so one method works in both directions: the
            // GreaterThan text returns "+", and "+" returns that text. Input that matches neither
            // returns an empty string.
            if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture))
            {
                return "==";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThan", CultureInfo.CurrentCulture))
            {
                // Less than is stored as "-" and greater than as "+", and appending "=" gives the
                // or-equal forms. These symbols are what Okay writes into the expression string
                // and into each field's Operator.
                return "-";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", CultureInfo.CurrentCulture))
            {
                return "+";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", CultureInfo.CurrentCulture))
            {
                return "-=";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", CultureInfo.CurrentCulture))
            {
                return "+=";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture))
            {
                return "!=";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_Contains", CultureInfo.CurrentCulture))
            {
                return "--";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", CultureInfo.CurrentCulture))
            {
                return "!-";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture))
            {
                return "=*";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture))
            {
                return "!*";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", CultureInfo.CurrentCulture))
            {
                return "=R";
            }
            else if (criteriaOperator == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", CultureInfo.CurrentCulture))
            {
                return "!R";
            }

            else if (criteriaOperator == "==")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "-")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThan", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "+")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "-=")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "+=")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "!=")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "--")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_Contains", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "!-")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "=*")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "!*")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "=R")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", CultureInfo.CurrentCulture);
            }
            else if (criteriaOperator == "!R")
            {
                return Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", CultureInfo.CurrentCulture);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Removes all panels but the first one
        /// </summary>
        private void ClearConditionPanels()
        {
            //Remove all panels
            for (int i = ConditionContainerPanel.Controls.Count - 1; i > 0; i--)
            {
                // Removing from the end keeps the indexes of controls not yet visited stable.
                // Index 0, the first row, is kept and is reset separately below.
                ConditionContainerPanel.Controls.Remove(ConditionContainerPanel.Controls[i]);
            }

            //move the combo/tag criteria back into the panel
            foreach (Control control in PanelCondition.Controls)
            {
                // LoadConditionPanels may have replaced PanelCriteria with a Yes/No combo at the
                // same location. That combo is removed and PanelCriteria is put back, so the first
                // row again has a text criteria box.
                if (control is ComboBox &&
                    control.Location == PanelCriteria.Location)
                {
                    PanelCondition.Controls.Remove(control);

                    if (PanelCondition.Controls.Contains(PanelCriteria))
                    {
                        break;
                    }

                    PanelCondition.Controls.Add(PanelCriteria);
                    // Breaking right after changing PanelCondition.Controls avoids going on with
                    // an enumeration of a collection that has just been modified.
                    break;
                }
            }
        }

        /// <summary>
        /// Builds a row panel whose controls copy their size and location from the first row, which
        /// is how other methods find them again. Tag-bound values are stored in Tag as "name|type"
        /// and their boxes made read-only. The operator list follows the operator and the
        /// expression type, and the criteria slot becomes a Yes/No combo for an untagged boolean.
        /// The caller adds the panel to the container.
        /// </summary>
        private Panel AddConditionPanel(string expressionValue, string expressionTag, string expressionTagType,
            string criteriaValue, string criteriaTag, string criteriaTagType, string operatorType, bool isAnd, bool isOr)
        {
            // Criteria Container
            Panel PanelCriteriaCopy = new Panel();
            PanelCriteriaCopy.Size = PanelCondition.Size;

            // And Radio Button
            RadioButton PanelAndOperatorCopy = new RadioButton();
            PanelAndOperatorCopy.Size = PanelAndRadioButton.Size;
            PanelAndOperatorCopy.Location = PanelAndRadioButton.Location;
            PanelAndOperatorCopy.Text = PanelAndRadioButton.Text;
            // Both radio buttons sit in this panel, so checking one clears the other only within
            // this row.
            PanelAndOperatorCopy.Checked = isAnd;
            PanelCriteriaCopy.Controls.Add(PanelAndOperatorCopy);

            // Or Radio Button
            RadioButton PanelOrOperatorCopy = new RadioButton();
            PanelOrOperatorCopy.Size = PanelOrRadioButton.Size;
            PanelOrOperatorCopy.Location = PanelOrRadioButton.Location;
            PanelOrOperatorCopy.Text = PanelOrRadioButton.Text;
            PanelOrOperatorCopy.Checked = isOr;
            PanelCriteriaCopy.Controls.Add(PanelOrOperatorCopy);

            //PanelExpression
            TextBox PanelExpressionCopy = new TextBox();
            PanelExpressionCopy.Size = PanelExpression.Size;
            PanelExpressionCopy.Location = PanelExpression.Location;
            PanelExpressionCopy.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
            PanelExpressionCopy.Text = expressionValue;
            // The expression box is disabled, so its text comes only from the arguments or from
            // the expression tag picker.
            PanelExpressionCopy.Enabled = false;
            PanelCriteriaCopy.Controls.Add(PanelExpressionCopy);

            if (expressionTag != string.Empty)
            {
                // For a tag "Amount" of type System.Decimal the Tag becomes
                // "Amount|System.Decimal". Okay, the criteria picker and the key handler split it
                // back on '|'.
                PanelExpressionCopy.Tag = expressionTag + "|" + expressionTagType;
                PanelExpressionCopy.ReadOnly = true;
            }

            //PanelExpressionTagLinkButton
            LinkLabel PanelExpressionTagLinkButtonCopy = new LinkLabel();
            PanelExpressionTagLinkButtonCopy.Size = PanelExpressionTagLinkButton.Size;
            PanelExpressionTagLinkButtonCopy.Location = PanelExpressionTagLinkButton.Location;
            PanelExpressionTagLinkButtonCopy.Text = PanelExpressionTagLinkButton.Text;
            PanelExpressionTagLinkButtonCopy.LinkColor =
                Color.FromArgb(192, 64, 0);
            PanelExpressionTagLinkButtonCopy.LinkClicked +=
                new LinkLabelLinkClickedEventHandler(ExpressionTagLinkButton_LinkClicked);
            PanelCriteriaCopy.Controls.Add(PanelExpressionTagLinkButtonCopy);

            //PanelOperatorCombo
            ComboBox PanelOperatorComboCopy = new ComboBox();
            PanelOperatorComboCopy.Size = PanelOperatorCombo.Size;
            PanelOperatorComboCopy.Location = PanelOperatorCombo.Location;

            // Row-value operators take precedence over the expression type, so a stored "=R" or
            // "!R" reloads the two-item list whatever the type is.
            if (operatorType == "=R" || operatorType == "!R")
            {
                LoadTableTagOperators(PanelOperatorComboCopy);
            }
            else
            {
                // Type.GetType(...).ToString() gives "System.String" and "System.Boolean", the
                // form that the stored tag types are compared against.
                if (expressionTagType == Type.GetType("System.String", false).ToString())
                {
                    LoadStringOperators(PanelOperatorComboCopy);
                }
                else if (expressionTagType == Type.GetType("System.Boolean", false).ToString())
                {
                    LoadBooleanOperators(PanelOperatorComboCopy);
                }
                else
                {
                    LoadGenericOperators(PanelOperatorComboCopy);
                }
            }
            PanelOperatorComboCopy.DropDownStyle = ComboBoxStyle.DropDownList;
            PanelCriteriaCopy.Controls.Add(PanelOperatorComboCopy);
            PanelOperatorComboCopy.SelectedIndexChanged += new EventHandler(OperatorCombo_SelectedIndexChanged);
            if (operatorType == string.Empty)
            {
                PanelOperatorComboCopy.SelectedIndex = 0;
            }
            else
            {
                // The stored symbol is turned back into its display text so that it can match an
                // item in the list just loaded.
                PanelOperatorComboCopy.SelectedItem = GetOperator(operatorType);
            }
            

            //Criteria Tag Value
            if (expressionTagType == Type.GetType("System.Boolean", false).ToString() &&
                criteriaTag == string.Empty)
            {
                // An untagged boolean criterion is edited as Yes/No. A tagged one keeps a
                // read-only text box that shows the tag.
                ComboBox CriteriaComboBox = new ComboBox();
                CriteriaComboBox.Location = PanelCriteria.Location;
                CriteriaComboBox.Size = PanelCriteria.Size;

                CriteriaComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                CriteriaComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture));
                CriteriaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                CriteriaComboBox.SelectedIndex = 0;
                // Only a value equal to "false", ignoring case, selects No; "True", an empty
                // string or any other text selects Yes.
                CriteriaComboBox.SelectedItem = (criteriaValue.ToLower() == bool.FalseString.ToLower() ?
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture) :
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                PanelCriteriaCopy.Controls.Add(CriteriaComboBox);
                CriteriaComboBox.SelectedItem = criteriaValue;
            }
            else
            {
                TextBox PanelCriteriaCopy2 = new TextBox();
                PanelCriteriaCopy2.Size = PanelCriteria.Size;
                PanelCriteriaCopy2.Location = PanelCriteria.Location;
                PanelCriteriaCopy2.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                PanelCriteriaCopy2.Text = criteriaValue;
                PanelCriteriaCopy.Controls.Add(PanelCriteriaCopy2);
                if (criteriaTag != string.Empty)
                {
                    // The criteria tag is stored as "name|type", as for the expression, and the
                    // box becomes read-only so that only Back or Delete can unbind it.
                    PanelCriteriaCopy2.Tag = criteriaTag + "|" + criteriaTagType;
                    PanelCriteriaCopy2.ReadOnly = true;
                }
            }

            //PanelLabelExpression
            Label PanelLabelExpressionCopy = new Label();
            PanelLabelExpressionCopy.Size = PanelLabelExpression.Size;
            PanelLabelExpressionCopy.Location = PanelLabelExpression.Location;
            PanelLabelExpressionCopy.Text = PanelLabelExpression.Text;
            // Only the first row shows the lead-in label. Added rows hide it and rely on their
            // And/Or buttons instead.
            PanelLabelExpressionCopy.Visible = false;
            PanelCriteriaCopy.Controls.Add(PanelLabelExpressionCopy);

            //PanelCriteriaTagLinkButton
            LinkLabel PanelCriteriaTagLinkButtonCopy = new LinkLabel();
            PanelCriteriaTagLinkButtonCopy.Size = PanelCriteriaTagLinkButton.Size;
            PanelCriteriaTagLinkButtonCopy.Location = PanelCriteriaTagLinkButton.Location;
            PanelCriteriaTagLinkButtonCopy.Text = PanelCriteriaTagLinkButton.Text;
            PanelCriteriaTagLinkButtonCopy.LinkClicked +=
                new LinkLabelLinkClickedEventHandler(CriteriaTagLinkButton_LinkClicked);
            PanelCriteriaTagLinkButtonCopy.LinkColor =
                Color.FromArgb(192, 64, 0);
            PanelCriteriaCopy.Controls.Add(PanelCriteriaTagLinkButtonCopy);

            //PanelDelete
            PictureBox PanelDeleteCopy = new PictureBox();
            PanelDeleteCopy.Size = PanelDelete.Size;
            PanelDeleteCopy.Location = PanelDelete.Location;
            // The copy shares the first row's Image object rather than loading the resource again.
            PanelDeleteCopy.Image = PanelDelete.Image;
            PanelDeleteCopy.MouseEnter += new EventHandler(PanelDelete_MouseEnter);
            PanelDeleteCopy.MouseLeave += new EventHandler(PanelDelete_MouseLeave);
            PanelDeleteCopy.Click += new EventHandler(PanelDelete_Click);
            PanelCriteriaCopy.Controls.Add(PanelDeleteCopy);

            return PanelCriteriaCopy;
        }

        /// <summary>
        /// Hides the row's criteria slot and its tag link when a null test is selected, and shows
        /// them otherwise. The row's controls are found by Location, so the same handler serves the
        /// first row and every added row.
        /// </summary>
        void OperatorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox op = (ComboBox)sender;
            Panel p = (Panel)op.Parent;
            Control panelCriteria = null;
            Control panelCriteriaTagLinkButton = null;
            foreach (Control c in p.Controls)
            {
                if (c.Location == PanelCriteria.Location)
                {
                    panelCriteria = c;
                }
                else if (c.Location == PanelCriteriaTagLinkButton.Location)
                {
                    panelCriteriaTagLinkButton = c;
                }
            }
            // Nothing changes until the row holds both a criteria control and a tag link.
            if (panelCriteria != null && panelCriteriaTagLinkButton != null)
            {
                if (op.SelectedItem.ToString() == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture) ||
                    op.SelectedItem.ToString() == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture))
                {
                    panelCriteria.Visible = false;
                    panelCriteriaTagLinkButton.Visible = false;
                }
                else
                {
                    panelCriteria.Visible = true;
                    panelCriteriaTagLinkButton.Visible = true;
                }
            }
        }

        /// <summary>
        /// populates the all criteria panels with value of the selected drop down item
        /// </summary>
        private void LoadConditionPanels()
        {
            // The selected combo item is compared with each full non-repeating name, then with the
            // second underscore-separated segment of each repeating name. Each match rebuilds the
            // rows, so when both lists match, the repeating rule's rows remain.
            foreach (Lormevik.SlideGen.Contracts.Condition c in
                _templateMetadata.Properties.ConditionDefinition.ConditionList)
            {
                if (c.Name == ExistingRuleComboBox.SelectedItem.ToString())
                {
                    LoadConditionPanels(c);
                    break;
                }
            }

            foreach (Lormevik.SlideGen.Contracts.Condition c in
                _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList)
            {
                if (c.Name.Split(new char[] { '_' })[1] == ExistingRuleComboBox.SelectedItem.ToString())
                {
                    LoadConditionPanels(c);
                    break;
                }
            }

            // Runs even when nothing matched, so the rows' enabled state still follows the radio
            // buttons.
            ToggleControlStates();
        }

        /// <summary>
        /// Rebuilds all rows from the condition's display fields. The first field goes into the
        /// first row; each further field goes into a new panel from AddConditionPanel.
        /// ClearConditionPanels runs first, so rows and any Yes/No combo from an earlier load do
        /// not remain.
        /// </summary>
        private void LoadConditionPanels(Lormevik.SlideGen.Contracts.Condition condition)
        {
            ClearConditionPanels();

            int panelCount = 1;
            bool isAnd;
            foreach (Field f in condition.DisplayFields.Field)
            {
                // A field's Type holds the And/Or radio text that Okay stored. Only text equal to
                // the Label_And resource string restores And; anything else restores Or. The first
                // row does not use it.
                if (f.Type == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_And", CultureInfo.CurrentCulture))
                {
                    isAnd = true;
                }
                else
                {
                    isAnd = false;
                }

                // The first row is reused in place rather than recreated, so the handlers wired to
                // it in InitializeComponent stay attached.
                if (panelCount == 1)
                {
                    //Load the initial control
                    PanelOperatorCombo.Items.Clear();

                    PanelExpression.Text = f.Expression;
                    if (f.ExpressionTag != string.Empty)
                    {
                        PanelExpression.Tag = f.ExpressionTag + "|" + f.ExpressionTagType;
                        PanelExpression.ReadOnly = true;
                    }

                    // Row-value operators are chosen before the type checks, as in
                    // AddConditionPanel.
                    if (f.Operator == "=R" || f.Operator == "!R")
                    {
                        LoadTableTagOperators(PanelOperatorCombo);
                        PanelCriteria.Text = f.Criteria;
                    }
                    else if (f.ExpressionTagType == Type.GetType("System.Boolean", false).ToString())
                    {
                        // For a boolean expression the criteria box is swapped for a Yes/No combo
                        // at the same location. ClearConditionPanels swaps PanelCriteria back on
                        // the next load.
                        ComboBox CriteriaComboBox = new ComboBox();
                        CriteriaComboBox.Location = PanelCriteria.Location;
                        CriteriaComboBox.Size = PanelCriteria.Size;

                        CriteriaComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                        CriteriaComboBox.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture));
                        CriteriaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        CriteriaComboBox.SelectedIndex = 0;
                        PanelCondition.Controls.Add(CriteriaComboBox);
                        PanelCondition.Controls.Remove(PanelCriteria);
                        CriteriaComboBox.SelectedItem = (f.Criteria.ToLower() == bool.FalseString.ToLower() ?
                            Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture) :
                            Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                        LoadBooleanOperators(PanelOperatorCombo);
                    }
                    else if (f.ExpressionTagType == Type.GetType("System.String", false).ToString())
                    {
                        LoadStringOperators(PanelOperatorCombo);
                        PanelCriteria.Text = f.Criteria;
                        if (f.CriteriaTag != string.Empty)
                        {
                            PanelCriteria.Tag = f.CriteriaTag + "|" + f.CriteriaTagType;
                            PanelCriteria.ReadOnly = true;
                        }
                    }
                    else
                    {
                        LoadGenericOperators(PanelOperatorCombo);
                        PanelCriteria.Text = f.Criteria;
                        if (f.CriteriaTag != string.Empty)
                        {
                            PanelCriteria.Tag = f.CriteriaTag + "|" + f.CriteriaTagType;
                            PanelCriteria.ReadOnly = true;
                        }
                    }

                    // Selecting after the list is loaded turns the stored symbol, such as "!=",
                    // back into the matching display item.
                    PanelOperatorCombo.SelectedItem = GetOperator(f.Operator);
                }
                else
                {
                    // load the additional criteria controls
                    Panel p = AddConditionPanel(f.Expression, f.ExpressionTag, f.ExpressionTagType, f.Criteria, f.CriteriaTag, f.CriteriaTagType, f.Operator, isAnd, !isAnd);
                    ConditionContainerPanel.Controls.Add(p);
                }

                // Counts fields, not rows added, so only the first field lands in the first row.
                panelCount++;
            }
        }

        private void SetConditionType(Lormevik.SlideGen.Contracts.Condition condition)
        {
        }

        #endregion

        #region Okay Methods
        /// <summary>
        /// Button OK event. Evaluate form field values before sending the packet
        /// Since we are coming in from the Ribbon, we do not need to pass anything
        /// back to the calling module
        /// </summary>
        public override bool Okay()
        {
            // In existing mode, returns true as soon as the named rule is found, without
            // validation. In new mode, returns true only after the condition is built and
            // ValidateConditionXml throws nothing. Any exception is shown and gives false.
            bool result = false;
            Lormevik.SlideGen.Contracts.Condition condition;
            int i;
            string expression;

            try
            {
                condition = null;

                if (IsExisting)
                {
                    condition =
                        _templateMetadata.Properties.ConditionDefinition.FindConditionByName(
                            ExistingRuleComboBox.Text);
                    // An unknown name returns false with no message and leaves Condition
                    // unchanged.
                    if (condition == null)
                    {
                        return false;
                    }

                    _condition = condition;
                    SetConditionType(_condition);
                    return true;
                }
                else
                {
                    condition = new Lormevik.SlideGen.Contracts.Condition();

                    //Set the name
                    if (_isRepeatingCondition) //repeating conditions have a section name prefix
                    {
                        // For example, section "Orders" and name "Big" give "Orders_Big". A result
                        // longer than 64 characters is cut, and the cut can reach into the user's
                        // part.
                        condition.Name = _repeatingSectionName + "_" + Lormevik.Generation.Common.Tools.EncodeXmlString(txtBusinessRuleName.Text);
                        if (condition.Name.Length > MaxNameLength)
                        {
                            condition.Name =
                                condition.Name.Substring(0, MaxNameLength);
                        }
                    }
                    else
                    {
                        condition.Name = Lormevik.Generation.Common.Tools.EncodeXmlString(txtBusinessRuleName.Text);
                        if (condition.Name.Length > MaxNameLength)
                        {
                            condition.Name =
                                condition.Name.Substring(0, MaxNameLength);
                        }
                        // The check runs on the encoded, truncated name and only for non-repeating
                        // rules. The plain Exception thrown here is reported by the last catch
                        // under the system heading.
                        if (_instancesAllowed && condition.Name == "No Rule")
                        {
                            throw new Exception(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationRuleNameNotAllowed", CultureInfo.CurrentCulture));
                        }
                    }
                }

                // parse the data and build the packet
                condition.DisplayFields.Field = new List<Field>();
                // i counts the rows actually used, so an And/Or joiner is written only before the
                // second and later of them.
                i = 0;
                expression = string.Empty;

                // loop through the UI to grab all the conditions
                foreach (System.Windows.Forms.Control control in ConditionContainerPanel.Controls)
                {
                    if (control is Panel)
                    {
                        string expression_shown_txt = string.Empty;
                        string expression_tag = string.Empty;
                        string expression_tag_type = string.Empty;
                        string operator_shown_txt = string.Empty;
                        string criteria_shown_txt = string.Empty;
                        string criteria_tag = string.Empty;
                        string criteria_tag_type = string.Empty;
                        string operator_checkbox_txt = string.Empty;

                        // Each control's role is recognised by its Location matching the first
                        // row's control of that role; a control at any other location is ignored.
                        foreach (Control c in (control as Panel).Controls)
                        {
                            if (c.Location == PanelExpression.Location)
                            {
                                expression_shown_txt = (c as TextBox).Text;
                                if ((c as TextBox).ReadOnly &&
                                    (c as TextBox).Tag != null &&
                                    (c as TextBox).Tag != null)
                                {
                                    // The Tag "name|type" is split on '|' into the tag name and
                                    // its type. A box that is not read-only leaves both empty, so
                                    // any text typed there counts as a literal.
                                    expression_tag = (c as TextBox).Tag.ToString().Split(new char[] { '|' })[0];
                                    expression_tag_type = (c as TextBox).Tag.ToString().Split(new char[] { '|' })[1];
                                }
                            }
                            else if (c.Location == PanelOperatorCombo.Location)
                            {
                                // The combo shows display text; GetOperator turns it into the
                                // stored symbol, for example the NotEqualTo text into "!=".
                                operator_shown_txt = GetOperator((c as ComboBox).Text);
                            }
                            else if (c.Location == PanelCriteria.Location)
                            {
                                if (c is TextBox)
                                {
                                    criteria_shown_txt = (c as TextBox).Text;
                                    if ((c as TextBox).ReadOnly
                                        && (c as TextBox).Tag != null)
                                    {
                                        criteria_tag = (c as TextBox).Tag.ToString().Split(new char[] { '|' })[0];
                                        criteria_tag_type = (c as TextBox).Tag.ToString().Split(new char[] { '|' })[1];
                                    }
                                }
                                else if (c is ComboBox)
                                {
                                    criteria_shown_txt = (c as ComboBox).Text;
                                    // Yes becomes "True" and anything else "False", the strings
                                    // that LoadConditionPanels reads back.
                                    if (criteria_shown_txt == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture))
                                    {
                                        criteria_shown_txt = bool.TrueString;
                                    }
                                    else
                                    {
                                        criteria_shown_txt = bool.FalseString;
                                    }

                                    //get the real value
                                    if (!((c as ComboBox).Enabled))
                                    {
                                        criteria_tag = (c as ComboBox).SelectedValue.ToString().Split(new char[] { '|' })[0];
                                        criteria_tag_type = Type.GetType("System.Boolean", false).ToString();
                                    }
                                }
                            }
                            else if (c.Location == PanelAndRadioButton.Location)
                            {
                                // The checked radio's text is stored as the field's Type. It also
                                // decides the joiner placed before this row.
                                if ((c as RadioButton).Checked)
                                {
                                    operator_checkbox_txt = c.Text;
                                }
                            }
                            else if (c.Location == PanelOrRadioButton.Location)
                            {
                                if ((c as RadioButton).Checked)
                                {
                                    operator_checkbox_txt = c.Text;
                                }
                            }
                        }

                        // Rows with empty expression text are skipped entirely: they add no field
                        // and no part of the expression.
                        if (expression_shown_txt != string.Empty)
                        {
                            i++;
                            if (i != 1)
                            {
                                // Text equal to neither the Label_Or nor the Label_And resource
                                // string adds no joiner.
                                if (operator_checkbox_txt == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_Or", CultureInfo.CurrentCulture))
                                {
                                    expression += " || ";
                                }
                                else if (operator_checkbox_txt == Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_And", CultureInfo.CurrentCulture))
                                {
                                    expression += " && ";
                                }
                            }
                            // Tag-bound sides are written as "@@" plus the tag name, and literal
                            // sides as shown. For example, tag Amount, operator "+" and criteria
                            // 100 give "@@Amount + 100".
                            if (expression_tag != string.Empty)
                            {
                                expression += "@@" + expression_tag;
                            }
                            else
                            {
                                expression += expression_shown_txt;
                            }

                            expression += " " + operator_shown_txt + " ";

                            if (criteria_tag != string.Empty)
                            {
                                expression += "@@" + criteria_tag;
                            }
                            else
                            {
                                expression += criteria_shown_txt;
                            }

                            // The field keeps the shown texts and the tags separately, so that
                            // LoadConditionPanels can rebuild the row later.
                            Field messageField = new Field();
                            messageField.Expression = expression_shown_txt;
                            messageField.ExpressionTag = expression_tag;
                            messageField.ExpressionTagType = expression_tag_type;
                            messageField.Criteria = criteria_shown_txt;
                            messageField.CriteriaTag = criteria_tag;
                            messageField.CriteriaTagType = criteria_tag_type;
                            messageField.Type = operator_checkbox_txt;
                            messageField.Operator = operator_shown_txt;

                            condition.DisplayFields.Field.Add(messageField);
                        }
                    }
                }

                // The flat string is split at each " && ", every piece is wrapped in parentheses
                // and the pieces are joined again with " && ". For "a || b && c" this gives "(a ||
                // b) && (c)", so Or is grouped inside the pieces.
                string[] expressions = expression.Split(new string[] { " && " }, StringSplitOptions.RemoveEmptyEntries);
                expression = string.Empty;
                foreach (string subItem in expressions)
                {
                    expression += "(" + subItem + ") && ";
                }

                // Removes the final " && " (four characters) added after the last piece; for
                // example "(a) && (b) && " becomes "(a) && (b)".
                if (expression.EndsWith(" && "))
                {
                    expression = expression.Remove(expression.Length - 4, 4).Trim();
                }

                condition.Expression = Lormevik.Generation.Common.Tools.EncodeXmlString(expression);

                // validate the xml
                ValidateConditionXml(condition, _templateMetadata.Properties.ConditionDefinition);

                // Reached only when ValidateConditionXml did not throw.
                _condition = condition;
                SetConditionType(_condition);
                result = true;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exSystem.Message);
            }
            catch (LormevikValidationException exValidation)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exValidation.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Raises LormevikValidationException on the first rule broken. The SOAP error is shown
        /// rather than thrown, so a failure there lets Okay go on and succeed.
        /// </summary>
        public void ValidateConditionXml(Lormevik.SlideGen.Contracts.Condition condition, TemplateConditionDefinition conditionDefinition)
        {
            // Checks run in this order: expression not empty, name not blank, legal characters in
            // the name box text, a non-empty part after the first underscore, duplicate names, at
            // least one field, then each untagged criterion's value against its expression type.
            try
            {
                #region Validate Name

                string conditionName = condition.Name;
                if (condition.Expression == string.Empty)
                {
                    throw new LormevikValidationException(
                        Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationNoRules", CultureInfo.CurrentCulture));
                }

                if (string.IsNullOrEmpty(conditionName.Trim()))
                {
                    throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyConditionName", CultureInfo.CurrentCulture));
                }

                // The character check reads the name box text, not the prefixed condition.Name.
                ValidationResult result = Validation.ValidateConditionName(
                    Lormevik.Generation.Common.Tools.DecodeXmlString(txtBusinessRuleName.Text));
                if (result.Messages.Count > 0)
                {
                    throw new LormevikValidationException(
                        Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsConditionName", CultureInfo.CurrentCulture) +
                        Environment.NewLine + result);
                }

                // For "Orders_Big" the part checked is "Big"; "Orders_" leaves an empty part and
                // fails. The trimmed part is also used in the duplicate check below.
                if (conditionName.Contains("_"))
                {
                    conditionName = conditionName.Split(new char[] { '_' })[1].Trim();
                    if (string.IsNullOrEmpty(conditionName))
                    {
                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyConditionName", CultureInfo.CurrentCulture));
                    }
                }

                // Duplicate checks run for a new condition, or when the name differs from the one
                // being edited, so saving again under the same name does not collide with itself.
                if (_condition == null || (_condition != null && condition.Name != _condition.Name))
                {
                    // Matching trims and ignores case, and accepts either the part after the
                    // underscore or the full name. For example, "Orders_big" collides with an
                    // existing non-repeating "BIG".
                    List<Condition> foundConditions =
                        conditionDefinition.ConditionList.FindAll(delegate(Condition c) { return c.Name.Trim().ToUpper() == conditionName.Trim().ToUpper() || c.Name.Trim().ToUpper() == condition.Name.Trim().ToUpper(); });
                    if (foundConditions.Count > 0 && this.IsExisting == false)
                    {
                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateConditionName", CultureInfo.CurrentCulture));
                    }

                    // Stored repeating names keep their prefix, so the full prefixed name is
                    // matched against them here.
                    foundConditions =
                        conditionDefinition.RepeatingConditionList.FindAll(delegate(Condition c) { return c.Name.Trim().ToUpper() == condition.Name.Trim().ToUpper(); });
                    if (foundConditions.Count > 0 && this.IsExisting == false)
                    {
                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateConditionName", CultureInfo.CurrentCulture));
                    }
                }

                #endregion

                #region validate criteria

                // At least one row must have had an expression, since Okay skips rows without one.
                if (condition.DisplayFields.Field.Count == 0)
                {
                    throw new LormevikValidationException(
                        Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationNoCriteriaSPS", CultureInfo.CurrentCulture));
                }

                foreach (Field conditionField in condition.DisplayFields.Field)
                {
                    // Only literal criteria are type-checked; tag-bound criteria and the two null
                    // tests carry no literal value to parse.
                    if (conditionField.CriteriaTag == string.Empty
                        && conditionField.Operator != "!*"
                        && conditionField.Operator != "=*")
                    {
                        // ExpressionTagType is resolved as a .NET type name. Boolean values come
                        // from the Yes/No combo and are skipped, and a name that does not resolve
                        // is treated as String.
                        Type dataType = Type.GetType(conditionField.ExpressionTagType, false);

                        if (dataType != typeof(System.Boolean))
                        {
                            if (dataType == null)
                            {
                                dataType = Type.GetType("System.String", false);
                            }

                            MethodInfo miConv = null;
                            MethodInfo miConv2 = null;
                            if (dataType != null)
                            {
                                // TryParse overloads are told apart by parameter count: two for
                                // (value, out result) and four for the culture-aware form. If
                                // several share a count, the last one found is kept.
                                foreach (MethodInfo mi in dataType.GetMethods())
                                {
                                    if (mi.Name == "TryParse" && mi.GetParameters().Length == 2)
                                    {
                                        miConv = mi;
                                    }
                                    else if (mi.Name == "TryParse" && mi.GetParameters().Length == 4)
                                    {
                                        miConv2 = mi;
                                    }
                                }

                                // When only the two-parameter form exists, it is invoked. String
                                // has no TryParse, so text criteria pass without a check.
                                if (miConv != null && miConv2 == null)
                                {
                                    // InvokeMember passes null for the out argument, and only the
                                    // returned bool is used.
                                    if (!(bool)(dataType.InvokeMember("TryParse",
                                        BindingFlags.InvokeMethod, null, dataType,
                                        new object[2] { conditionField.Criteria, null })))
                                    {
                                        throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidConditionValueType", CultureInfo.CurrentCulture) + conditionField.Expression);
                                    }
                                }
                                else if (miConv != null)
                                {
                                    // DateTime's four-parameter form takes the culture before the
                                    // styles, so its arguments are ordered differently from the
                                    // numeric form below.
                                    if (dataType == typeof(DateTime))
                                    {
                                        if (!(bool)(dataType.InvokeMember("TryParse",
                                            BindingFlags.InvokeMethod, null,
                                            dataType, new object[4]
                                            {
                                                conditionField.Criteria,
                                                CultureInfo.CurrentCulture,
                                                DateTimeStyles.None,
                                                null
                                            })))
                                        {
                                            throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidConditionValueType", CultureInfo.CurrentCulture) + conditionField.Expression);
                                        }
                                    }
                                    else
                                    {
                                        // Numeric types are parsed with NumberStyles.Any and the
                                        // current culture. For example, for Int32 under a culture
                                        // that uses ',' as group separator, "1,000" passes and
                                        // "abc" fails with the message followed by the expression
                                        // text.
                                        if (!(bool)(dataType.InvokeMember("TryParse",
                                            BindingFlags.InvokeMethod, null,
                                            dataType, new object[4]
                                            {
                                                conditionField.Criteria,
                                                NumberStyles.Any,
                                                CultureInfo.CurrentCulture,
                                                null
                                            })))
                                        {
                                            throw new LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidConditionValueType", CultureInfo.CurrentCulture) + conditionField.Expression);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                // Validation and business failures are rethrown as new exceptions of the same kind
                // carrying the message. System failures are wrapped with this method's name, and
                // any other exception becomes a plain Exception with its message, for Okay to
                // show.
                throw new LormevikBusinessException(exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                throw new LormevikSystemException(exSystem,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, "",
                    "Lormevik SlideGeneration");
            }
            catch (LormevikValidationException exValidation)
            {
                throw new LormevikValidationException(exValidation.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region UI Interactivity Methods

        /// <summary>
        /// used by double-clicking from the assistant to disable picking existing rules
        /// </summary>
        public void DisableExistingRulePicker()
        {
            // The handler is detached while new mode is checked, so the switch does not clear the
            // name and rows. Removing with a new delegate works because delegates with the same
            // target and method compare equal.
            NewRuleRadioButton.CheckedChanged -= new EventHandler(NewRuleRadioButton_CheckedChanged);
            NewRuleRadioButton.Checked = true;
            NewRuleRadioButton.CheckedChanged +=new EventHandler(NewRuleRadioButton_CheckedChanged);
            ExistingRuleRadioButton.Enabled = false;
            ExistingRuleComboBox.Enabled = false;
        }

        private void AddNewConditionLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // New rows start empty, with And checked, generic operators and a text criteria box,
            // and are appended after the existing rows.
            Panel p = AddConditionPanel(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, true, false);
            ConditionContainerPanel.Controls.Add(p);
        }

        /// <summary>
        /// Binds a row's expression to a tag chosen in SelectTag, then reshapes the row for the
        /// tag's type. Table columns get the row-value operators. Strings and other types get a
        /// fresh criteria text box and their operator list, and booleans get a Yes/No combo. The
        /// row is the panel that holds the clicked link.
        /// </summary>
        private void ExpressionTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SelectTag dlg = new SelectTag(_templateMetadata))
                {
                    // Child tags may be picked, and the picker is limited to the repeating section
                    // when one is set.
                    dlg.AllowChildTags = true;
                    if (_repeatingSectionName != string.Empty)
                    {
                        dlg.FilterTag = _repeatingSectionName;
                    }
                    LinkLabel l = (LinkLabel)sender;
                    Panel p = (Panel)l.Parent;
                    Control panelExpression = null;
                    Control panelOperator = null;
                    foreach (Control c in p.Controls)
                    {
                        if (c.Location == PanelExpression.Location)
                        {
                            panelExpression = c;
                        }

                        if (c.Location == PanelOperatorCombo.Location)
                        {
                            panelOperator = c;
                        }
                    }

                    // A startup rule offers only the tags of the first data source with Category
                    // "Input". If there is none, LoadTags is not called.
                    if (_isStartupCondition)
                    {
                        DataSourceBase inputDataSource =
                            _templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(dataSource => dataSource.Category == "Input");
                        if (inputDataSource != null)
                        {
                            dlg.LoadTags(inputDataSource);
                        }
                    }
                    else
                    {
                        dlg.LoadTags();
                    }

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (panelExpression != null)
                        {
                            // GetXMLDataType converts the tag's type into the type name that is
                            // stored after '|' and compared below.
                            string tagtype = Lormevik.Generation.Common.Tools.GetXMLDataType(dlg.TagTypes[dlg.SelectedTag.Key].ToString());

                            panelExpression.Text = dlg.SelectedTag.Value;
                            panelExpression.Tag = dlg.SelectedTag.Key + "|" + tagtype;

                            // A table column keeps the current criteria control and only changes
                            // the operator list.
                            if (SelectedTagIsTableColumn(dlg.IsChildTagSelected, dlg.SelectedTag.Key, dlg.FilterTag))
                            {
                                if (panelOperator != null)
                                {
                                    LoadTableTagOperators(panelOperator as ComboBox);
                                }
                            }
                            else if (tagtype == Type.GetType("System.String", false).ToString())
                            {
                                // The criteria control is replaced rather than cleared, which
                                // drops any Yes/No combo or bound criteria tag. The loop breaks at
                                // once because the control collection has just changed.
                                foreach (Control existingControl in p.Controls)
                                {
                                    if (existingControl.Location == PanelCriteria.Location)
                                    {
                                        TextBox txtbox = new TextBox();
                                        txtbox.Location = existingControl.Location;
                                        txtbox.Size = existingControl.Size;
                                        p.Controls.Add(txtbox);
                                        p.Controls.Remove(existingControl);
                                        break;
                                    }
                                }

                                if (panelOperator != null)
                                {
                                    LoadStringOperators(panelOperator as ComboBox);
                                }
                            }
                            else if (tagtype == Type.GetType("System.Boolean", false).ToString())
                            {
                                // Boolean expressions take a Yes/No combo in the criteria slot,
                                // set to Yes.
                                foreach (Control existingControl in p.Controls)
                                {
                                    if (existingControl.Location == PanelCriteria.Location)
                                    {
                                        ComboBox combo = new ComboBox();
                                        combo.Location = existingControl.Location;
                                        combo.Size = existingControl.Size;
                                        combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                                        combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture));
                                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                                        combo.SelectedIndex = 0;
                                        p.Controls.Add(combo);
                                        p.Controls.Remove(existingControl);
                                        break;
                                    }
                                }

                                if (panelOperator != null)
                                {
                                    LoadBooleanOperators(panelOperator as ComboBox);
                                }
                            }
                            else
                            {
                                if (panelOperator != null)
                                {
                                    LoadGenericOperators(panelOperator as ComboBox);
                                }

                                foreach (Control existingControl in p.Controls)
                                {
                                    if (existingControl.Location == PanelCriteria.Location)
                                    {
                                        TextBox txtbox = new TextBox();
                                        txtbox.Location = existingControl.Location;
                                        txtbox.Size = existingControl.Size;
                                        p.Controls.Add(txtbox);
                                        p.Controls.Remove(existingControl);
                                        break;
                                    }
                                }
                            }

                            // Read-only marks the expression as tag-bound. Okay reads its Tag only
                            // in that state, and Back or Delete in CriteriaExpressionTextBox_KeyUp
                            // unbinds it.
                            TextBox txt = (TextBox)panelExpression;
                            txt.ReadOnly = true;
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exSystem.Message);
            }
            catch (LormevikValidationException exValidation)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exValidation.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Binds a row's criteria to a tag. The picker is filtered by the repeating section and,
        /// when the expression is tag-bound, by the expression's type. The chosen tag either
        /// replaces a Yes/No combo with a read-only text box or fills the existing text box.
        /// </summary>
        private void CriteriaTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SelectTag dlg = new SelectTag(_templateMetadata))
                {
                    if (_isRepeatingCondition)
                    {
                        dlg.AllowChildTags = true;
                    }
                    if (_repeatingSectionName != string.Empty)
                    {
                        dlg.FilterTag = _repeatingSectionName;
                    }
                    LinkLabel l = (LinkLabel)sender;
                    Panel p = (Panel)l.Parent;
                    Control panelCriteria = null;
                    Control panelExpression = null;
                    foreach (Control c in p.Controls)
                    {
                        if (c.Location == PanelCriteria.Location)
                        {
                            panelCriteria = c;
                        }
                        else if (c.Location == PanelExpression.Location)
                        {
                            panelExpression = c;
                        }
                    }

                    // Child tags are turned off for this picker before its tags are loaded.
                    dlg.AllowChildTags = false;

                    TextBox txtbox = panelExpression as TextBox;
                    // When the expression is tag-bound, the type after '|' in its Tag is passed to
                    // the picker as FilterTagType.
                    if (txtbox != null && panelExpression.Tag != null && txtbox.ReadOnly == true)
                    {
                        string tagType = panelExpression.Tag.ToString().Split(new char[] { '|' })[1];
                        dlg.FilterTagType = tagType;
                    }

                    if (_isStartupCondition)
                    {
                        DataSourceBase inputDataSource =
                            _templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(dataSource => dataSource.Category == "Input");
                        if (inputDataSource != null)
                        {
                            dlg.LoadTags(inputDataSource);
                        }
                    }
                    else
                    {
                        dlg.LoadTags();
                    }

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (panelCriteria != null)
                        {
                            string tagtype = Lormevik.Generation.Common.Tools.GetXMLDataType(dlg.TagTypes[dlg.SelectedTag.Key].ToString());
                            if (panelCriteria is ComboBox)//flip it back to showing textbox for boolean
                            {
                                TextBox criteriaBox = new TextBox();
                                criteriaBox.Location = panelCriteria.Location;
                                criteriaBox.Size = panelCriteria.Size;
                                criteriaBox.ReadOnly = true;
                                criteriaBox.Text = dlg.SelectedTag.Value;
                                criteriaBox.Tag = dlg.SelectedTag.Key + "|" + tagtype;
                                // The new box gets the KeyUp handler so that Back or Delete can
                                // unbind it later.
                                criteriaBox.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);

                                p.Controls.Add(criteriaBox);
                                p.Controls.Remove(panelCriteria);
                            }
                            else
                            {
                                TextBox criteriaBox = (TextBox)panelCriteria;
                                criteriaBox.ReadOnly = true;
                                panelCriteria.Text = dlg.SelectedTag.Value;
                                panelCriteria.Tag = dlg.SelectedTag.Key + "|" + tagtype;
                                // The handler is removed before it is added, so repeated picks
                                // keep a single KeyUp handler.
                                panelCriteria.KeyUp -= new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                                panelCriteria.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                            }
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exSystem.Message);
            }
            catch (LormevikValidationException exValidation)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exValidation.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Back or Delete in a tag-bound, read-only box unbinds it; keys in an editable box are
        /// ignored here. A bound Boolean criteria box turns back into a Yes/No combo, and another
        /// bound criteria box is emptied for typing. Unbinding the expression also replaces the
        /// criteria control with an empty text box and resets the operator list, since both were
        /// chosen for the old tag's type.
        /// </summary>
        private void CriteriaExpressionTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox s = (TextBox)sender;
            if (s.ReadOnly)
            {
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    Panel p = (Panel)s.Parent;
                    Control panelCriteria = null;
                    Control panelOperator = null;
                    foreach (Control c in p.Controls)
                    {
                        if (c.Location == PanelCriteria.Location)
                        {
                            panelCriteria = c;
                        }
                        if (c.Location == PanelOperatorCombo.Location)
                        {
                            panelOperator = c;
                        }
                    }

                    if (s.Location == PanelCriteria.Location)
                    {
                        // The type is read from the Tag after '|'; for example
                        // "Flag|System.Boolean" restores the Yes/No combo.
                        if (s.Tag.ToString().Split(new char[] { '|' })[1] == Type.GetType("System.Boolean", false).ToString())
                        {
                            ComboBox combo = new ComboBox();
                            combo.Location = s.Location;
                            combo.Size = s.Size;
                            combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_Yes", CultureInfo.CurrentCulture));
                            combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Field_No", CultureInfo.CurrentCulture));
                            combo.DropDownStyle = ComboBoxStyle.DropDownList;
                            combo.SelectedIndex = 0;
                            p.Controls.Add(combo);
                            p.Controls.Remove(sender as TextBox);
                        }
                        else
                        {
                            s.ReadOnly = false;
                            s.Text = string.Empty;
                            s.Tag = string.Empty;
                        }
                    }
                    else
                    {
                        // Reached for the expression box: the criteria slot gets a new, empty text
                        // box, whatever it held before.
                        TextBox txtbox = new TextBox();
                        txtbox.Location = PanelCriteria.Location;
                        txtbox.Size = PanelCriteria.Size;
                        p.Controls.Add(txtbox);
                        p.Controls.Remove(panelCriteria);

                        if (s.Location == PanelExpression.Location)
                        {
                            ComboBox combo = (ComboBox)panelOperator;
                            if (combo != null)
                            {
                                // The reset list has ten items, the generic ones plus contains and
                                // does-not-contain, with equal to selected.
                                combo.Items.Clear();
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThan", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_Contains", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture));
                                combo.Items.Add(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture));
                                combo.SelectedIndex = 0;
                            }
                        }

                        s.ReadOnly = false;
                        s.Text = string.Empty;
                        s.Tag = string.Empty;
                    }
                }
            }
        }

        private void PanelDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // When only one row is left nothing is removed, and the validation message is
                // shown instead, before any confirmation.
                if (ConditionContainerPanel.Controls.Count == 1)
                {
                    throw new
                        LormevikValidationException(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationNoRules", CultureInfo.CurrentCulture));
                }

                PictureBox pb = (PictureBox)sender;
                Panel p = (Panel)pb.Parent;

                if (MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_DeleteRule", CultureInfo.CurrentCulture),
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_DeleteRuleItem", CultureInfo.CurrentCulture),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The row is removed only after a Yes answer. The relabelling below runs
                    // either way.
                    p.Parent.Controls.Remove(p);
                }

                // The row now at (3,3) is treated as the first row: its And/Or buttons are hidden
                // and its lead-in label is shown.
                foreach (Panel conditionPanel in ConditionContainerPanel.Controls)
                {
                    if (conditionPanel.Location == new Point(3, 3))
                    {
                        foreach (Control c in conditionPanel.Controls)
                        {
                            if (c.Location == PanelAndRadioButton.Location || c.Location == PanelOrRadioButton.Location)
                            {
                                c.Visible = false;
                            }
                            else if (c.Location == PanelLabelExpression.Location)
                            {
                                c.Visible = true;
                            }
                        }
                        break;
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException exBusiness)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exBusiness.Message);
            }
            catch (LormevikSystemException exSystem)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exSystem.Message);
            }
            catch (LormevikValidationException exValidation)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + exValidation.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        private void PanelDelete_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void PanelDelete_MouseEnter(object sender, EventArgs e)
        {
            // Hand cursor over any delete icon; MouseLeave restores the default cursor.
            this.Cursor = Cursors.Hand;
        }

        private void lnkLearnMoreBusinessRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The caption image is cloned so the balloon gets its own Image rather than the one
            // held by balloonTipLearnMore.
            CommonFunctions.ShowLearnMoreBalloon(this, this.lnkLearnMoreBusinessRules,
                Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_BusinessRule", CultureInfo.CurrentCulture),
                Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_LearnMoreBusinessRule", CultureInfo.CurrentCulture),
                balloonTipLearnMore.CaptionImage.Clone() as System.Drawing.Image);
        }

        #region Existing/New Toggle
        /// <summary>
        /// Acts only while the existing-rule combo is visible or instances are not allowed;
        /// otherwise the toggle leaves the form as it is. Checking new mode empties the name and
        /// the first row's texts and tags, reloads the generic operators and removes the added
        /// rows. Control states are then refreshed in both directions.
        /// </summary>
        private void NewRuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if(ExistingRuleComboBox.Visible
                || !_instancesAllowed)
            {
                if (NewRuleRadioButton.Checked)
                {
                    txtBusinessRuleName.Text = string.Empty;

                    PanelCriteria.Text = string.Empty;
                    PanelCriteria.Tag = null;
                    PanelExpression.Text = string.Empty;
                    PanelExpression.Tag = null;

                    LoadGenericOperators(PanelOperatorCombo);
                    PanelOperatorCombo.SelectedIndex = 0;
                    ClearConditionPanels();
                }

                ToggleControlStates();
            }
        }

        private void ExistingRuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck. Each time, the selected existing rule's rows are
            // reloaded, when the combo is visible, before control states are refreshed.
            ExistingRuleComboBox_SelectedIndexChanged(null, null);
            ToggleControlStates();
        }

        private void ExistingRuleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the combo is hidden, as in startup or no-instance mode, selection changes
            // leave the rows untouched.
            if (ExistingRuleComboBox.Visible)
            {
                LoadConditionPanels();
            }
        }

        #endregion

        private void txtBusinessRuleName_TextChanged(object sender, EventArgs e)
        {
            // Keeps the remaining-characters label in step with each edit of the name.
            UpdateRuleNameLengthLimit();
        }
        #endregion

        #endregion
    }
}
