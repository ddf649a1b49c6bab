/*
 * Builds or picks one business rule (a Condition) for a template and hands it back through the
 * Condition property once Okay returns true. A constructor fills the operator list, gathers the
 * conditions the template already has (LoadValues) and loads rows for the selected or edited rule.
 * The user then edits rows of expression, operator, criteria and And/Or; Okay reads them back into
 * fields and an expression string, validates them and stores the result. Every row copies the
 * designer's template row geometry, and all lookups find a row's controls by matching Location
 * against that template. Tag-bound text boxes are ReadOnly and carry "key|type" in Tag.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.ReadableXML;
using Lormevik.DocGen.Office.Services;
using Lormevik.DocGen.Office.Properties;
using Lormevik.Generation.Common;
using Lormevik.Generation.Common.DocumentTag;
using Lormevik.SystemFramework.Exceptions;
#endregion

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// ConditionBuilder class
    /// </summary>
    public partial class ConditionBuilder : DialogParent
    {
        #region Private Member Variables
        /// <summary>
        /// Upper bound on the stored condition name. Okay truncates to it, and
        /// UpdateRuleNameLengthLimit and LoadValues derive the remaining and maximum lengths from
        /// it.
        /// </summary>
        const int MaxNameLength = 64;

        /// <summary>
        /// Source of ConditionList, RepeatingConditionList and DataSourcesDefinition for every
        /// lookup. It is set once in the constructors and never replaced.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Holds the condition passed to the editing constructor until Okay succeeds, then the
        /// condition that was built or picked. ValidateConditionXml compares against it to decide
        /// whether a duplicate-name check is needed, so Okay assigns it only after validation.
        /// </summary>
        private Condition _condition;
        /// <summary>
        /// Starts from the constructor argument. SetConditionType can switch it to false once a
        /// condition is accepted.
        /// </summary>
        private bool _isRepeatingCondition;
        /// <summary>
        /// When true, the tag pickers offer only the first data source whose Category is "Input",
        /// and LoadValues skips its final row load.
        /// </summary>
        private bool _isStartupCondition;
        #endregion

        #region Property
        /// <summary>
        /// Starts as an empty list. The setter replaces the reference with whatever the caller
        /// passes, null included.
        /// </summary>
        private List<string> _SPListFields = new List<string>();
        public List<string> SPListFields
        {
            get { return _SPListFields; }
            set { _SPListFields = value; }
        }

        /// <summary>
        /// Read by the caller after Okay returns true. Writing it does not reload the rows on
        /// screen.
        /// </summary>
        public Condition Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// Passing true enables the name box and false disables it. A later ToggleControlStates
        /// call overwrites this from the New rule radio state.
        /// </summary>
        public bool ConditionNameFixed
        {
            set { txtBusinessRuleName.Enabled = value; }
        }

        /// <summary>
        /// Only a setter exists, and it switches the dialog into new-rule-only mode for startup
        /// rules.
        /// </summary>
        public bool IsStartupCondition
        {
            set
            {
                
                // Checking New can raise NewRuleRadioButton_CheckedChanged while the picker is
                // still visible. That handler empties the rows and calls ToggleControlStates,
                // which re-enables the name box.
                NewRuleRadioButton.Checked = value;
                // Disabling the name box after the radio change keeps it locked; if the two lines
                // were swapped, the handler would re-enable it.
                txtBusinessRuleName.Enabled = false;
                // The picker, its radio and the character count are hidden only after the radio
                // change, so the handler above still passes its ExistingRuleComboBox.Visible test.
                ExistingRuleComboBox.Visible = !value;
                ExistingRuleRadioButton.Visible = !value;
                AvailableCharsLabel.Visible = !value;
                _isStartupCondition = value;
            }
        }

        /// <summary>
        /// Can read false after Okay even if the dialog was opened for a repeating section, because
        /// SetConditionType clears the flag.
        /// </summary>
        public bool IsRepeatingCondition
        {
            get { return _isRepeatingCondition; }
        }

        /// <summary>
        /// In existing mode this returns the picker text, which is the stored name with everything
        /// up to its first underscore removed. Otherwise it returns the typed name, which Okay
        /// prefixes with the section for repeating rules.
        /// </summary>
        public string ConditionName
        {
            get
            {
                if (this.IsExisting)
                {
                    return ExistingRuleComboBox.Text;
                }
                else
                {
                    return txtBusinessRuleName.Text;
                }
            }
            // The setter writes only the name box, never the picker.
            set { txtBusinessRuleName.Text = value; }
        }

        /// <summary>
        /// Full stored name of the condition being edited, prefix included. When it is non-empty,
        /// ToggleControlStates keeps the name box disabled whenever instances are not allowed.
        /// </summary>
        private string _currentConditionName = string.Empty;

        /// <summary>
        /// Section prefix for repeating rule names and the FilterTag given to both tag pickers. An
        /// empty string means no filter is applied.
        /// </summary>
        private string _repeatingSectionName = string.Empty;

        /// <summary>
        /// When false, ToggleControlStates forces New rule mode and hides the existing-rule picker.
        /// Okay also rejects the name "No Rule" only while this is true.
        /// </summary>
        private bool _instancesAllowed = true;

        /// <summary>
        /// The mode is read straight from the radio button, so it changes as soon as the user
        /// clicks.
        /// </summary>
        public bool IsExisting
        {
            get { return ExistingRuleRadioButton.Checked; }
        }

        /// <summary>
        /// Text of the template row's label. AddConditionPanel copies it into each new row's hidden
        /// label, so it must be set before rows are added for them to match.
        /// </summary>
        public string ExpressionLabelText
        { 
            get { return PanelLabelExpression.Text; } 
            set { PanelLabelExpression.Text = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for a new rule. InitializeComponent must run first, because every later step
        /// reads or writes the designer controls.
        /// </summary>
        public ConditionBuilder(TemplateMetadata templateMetadata, bool isRepeatingCondtion, string repeatingSectionName, bool isStartupCondition, bool instancesAllowed)
        {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            _isRepeatingCondition = isRepeatingCondtion;
            _repeatingSectionName = repeatingSectionName;
            _isStartupCondition = isStartupCondition;
            _instancesAllowed = instancesAllowed;

            // Clears the operator strings the designer loaded from resources so the template row
            // starts with the generic operator set.
            this.PanelOperatorCombo.Items.Clear();
            LoadGenericOperators(PanelOperatorCombo);
            PanelOperatorCombo.SelectedIndex = 0;

            // Its return value is discarded.
            ServiceManager.GetTemplateService(templateMetadata.ServerUrl);

            // May switch to New rule mode when the template has no usable conditions. Otherwise it
            // fills the picker and loads the first rule's rows.
            LoadValues();

            // Brings the Enabled and Visible states in line with whichever radio LoadValues left
            // checked.
            ToggleControlStates();

            // Runs after LoadValues, so rows that LoadValues added keep the earlier label text in
            // their hidden label.
            if (isStartupCondition)
                PanelLabelExpression.Text = ResourceManager.GetGlobalResourceObject("Condition_WhenStartupRule", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Constructor for editing an existing condition. Its fields are assigned before
        /// InitializeComponent, and any exception is shown to the user instead of propagating,
        /// which can leave the dialog only partly loaded.
        /// </summary>
        public ConditionBuilder(TemplateMetadata templateMetadata, bool isRepeatingCondition, string repeatingSectionName, Condition condition, bool isStartupCondition, bool instancesAllowed)
        {
            try
            {
                _templateMetadata = templateMetadata;
                _isRepeatingCondition = isRepeatingCondition;
                _repeatingSectionName = repeatingSectionName;
                _isStartupCondition = isStartupCondition;
                _instancesAllowed = instancesAllowed;

                InitializeComponent();
                // This constructor does not reload the operator list, so the designer's resource
                // items stay until LoadConditionPanels replaces them.
                PanelOperatorCombo.SelectedIndex = 0;

                ServiceManager.GetTemplateService(templateMetadata.ServerUrl);

                // load the condition if it exists
                _condition = condition;
                // The designer has already checked this radio, so no CheckedChanged event is
                // raised. LoadValues can still switch to New rule when no conditions exist.
                ExistingRuleRadioButton.Checked = true;

                // When conditions exist, this selects the first one and loads its rows; the block
                // below then replaces them with the edited condition's rows.
                LoadValues();

                if (_condition != null)
                {
                    // Keeps the full name, prefix included, for ToggleControlStates.
                    _currentConditionName = condition.Name;
                    if (_currentConditionName.Contains ("_"))
                    {
                        // Drops everything up to and including the first underscore. For example,
                        // "Orders_Late" becomes "Late", and a plain name such as "A_B" becomes
                        // "B".
                        txtBusinessRuleName.Text = condition.Name.Remove(0, _currentConditionName.IndexOf('_') + 1);
                    }
                    else
                    {
                        txtBusinessRuleName.Text = _currentConditionName;
                    }
                    // Selects the rule in the picker only if the stripped name is listed there.
                    // Setting SelectedItem raises ExistingRuleComboBox_SelectedIndexChanged, which
                    // may reload rows for that entry.
                    if (ExistingRuleComboBox.Items.Contains(txtBusinessRuleName.Text))
                    {
                        ExistingRuleComboBox.SelectedItem = txtBusinessRuleName.Text;
                    }
                    // Runs after the picker selection, so the edited condition's own rows are the
                    // ones left on screen.
                    LoadConditionPanels(_condition);
                }

                // Run last, so the enabled states reflect the radio values as they stand after
                // loading.
                ToggleControlStates();

                if (isStartupCondition)
                    PanelLabelExpression.Text = ResourceManager.GetGlobalResourceObject("Condition_WhenStartupRule", System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); }
            catch (LormevikBusinessException ex) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikSystemException ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikValidationException ex) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
        }
        #endregion

        #region PrivateFunction Method
        /// <summary>
        /// LoadBooleanOperators method
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadBooleanOperators(ComboBox operatorComboBox)
        {
            // Each Load*Operators method clears the list, adds the localized display strings and
            // selects index 0. The first item, Equal To here, becomes the default operator.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// LoadStringOperators method
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadStringOperators(ComboBox operatorComboBox)
        {
            // The string set adds Not Equal To, Contains and Does Not Contain, and drops the
            // ordering comparisons of the generic set.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_Contains", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// LoadGenericOperators method
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadGenericOperators(ComboBox operatorComboBox)
        {
            // Generic set for numbers, dates and untyped expressions; it has eight items and no
            // Contains entries.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThan", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// LoadTableTagOperators method
        /// </summary>
        /// <param name="operatorComboBox"></param>
        private void LoadTableTagOperators(ComboBox operatorComboBox)
        {
            // Table-column operators. GetOperator maps these two to "=R" and "!R", and
            // AddConditionPanel and LoadConditionPanels pick this set from those tokens alone.
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture));
            operatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// RepeatingTableContainsChild method
        /// </summary>
        /// <param name="childTags"></param>
        /// <param name="childTableName"></param>
        /// <returns></returns>
        private bool RepeatingTableContainsChild(List<Tag> childTags, string childTableName)
        {
            // Depth-first search through the tag tree by name; a null child list counts as not
            // found. For example, if Orders has child Lines, which has child Items, searching
            // Orders' children for "Items" returns true from the second level.
            if(childTags != null)
        {
                foreach (Tag tag in childTags)
                {
                    if (tag.Name == childTableName)
                    {
                        return true;
                    }
                    if (RepeatingTableContainsChild(tag.ChildTags, childTableName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// SelectedTagIsTableColumn method
        /// </summary>
        /// <param name="childTagSelected"></param>
        /// <param name="selectedTagName"></param>
        /// <returns></returns>
        private bool SelectedTagIsTableColumn(bool childTagSelected, string selectedTagName, string filterTagName)
        {
            // if we're in the container of the current table loop then simply show all the boolean tags
            if (childTagSelected && filterTagName == string.Empty)
                return true;

            if (childTagSelected)
            {
                // Looks both tags up by name in the data-source definition. A filter name that
                // does not resolve yields a null filterTag before its ChildTags are read.
                Tag selectedTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(selectedTagName);
                Tag filterTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(filterTagName);
                // Considers only direct children of the filter tag whose IsTable text equals
                // "true", ignoring case; bool.ToString gives "True", which is lowered to compare.
                foreach (Tag tag in filterTag.ChildTags.Where(subt => subt.IsTable.ToLower() == true.ToString().ToLower()).ToList())
                {
                    // Matches only when the selected tag is a direct child of one of those tables,
                    // using the list's Contains on the Tag objects found by name.
                    if (tag.ChildTags.Contains(selectedTag))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// UpdateRuleNameLengthLimit method
        /// </summary>
        private void UpdateRuleNameLengthLimit()
        {
            {
                // Non-repeating names lose the 13 characters of "WMLCondition_", so the count
                // starts at 51 and drops with each typed character. For example, 20 typed
                // characters leave 31.
                int charsLeft = MaxNameLength - "WMLCondition_".Length;
                if (_isRepeatingCondition)
                {
                    // get rid of required Condition_ prefix
                    // add '_' to length
                    charsLeft = MaxNameLength - ("WMLRCond_".Length + 1) - _repeatingSectionName.Length - txtBusinessRuleName.Text.Length;
                }
                else
                {
                    // get rid of required Condition_ prefix
                    charsLeft -= txtBusinessRuleName.Text.Length;
                }
                // The count is clamped at zero so the label never shows a negative number when a
                // longer name was loaded or pasted.
                if (charsLeft < 0)
                {
                    charsLeft = 0;
                }
                AvailableCharsLabel.Text = string.Format(ResourceManager.GetGlobalResourceObject("Label_RuleCharsAvailable", System.Globalization.CultureInfo.CurrentCulture), charsLeft);
            }
        }

        /// <summary>
        /// Gets all the condition names
        /// </summary>
        private void LoadValues()
        {
                // Gathers every condition the picker may offer. The plain conditions are always
                // included, and repeating ones are added only for repeating rules.
                List<Condition> existingConditions = new List<Condition>();
                existingConditions.AddRange(_templateMetadata.Properties.ConditionDefinition.ConditionList);
                if (_isRepeatingCondition)
                {
                    // Caps typing at the same budget UpdateRuleNameLengthLimit uses. For section
                    // "Orders" that is 48 characters.
                    txtBusinessRuleName.MaxLength = MaxNameLength - ("WMLRCond_".Length + 1) - _repeatingSectionName.Length;
                    UpdateRuleNameLengthLimit();
                    // get repeating conditions based on this table
                    foreach (Condition condition in _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList)
                    {
                        bool isforThisConditon = false;
                        // The text before the first underscore of a repeating condition's name is
                        // the section or table it belongs to.
                        string repeatingCondition = condition.Name.Split('_')[0];
                        if (repeatingCondition == _repeatingSectionName)
                        {
                            isforThisConditon = true;
                        }
                        else
                        {
                            Tag tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(repeatingCondition);
                            if (tag != null)
                            {
                                // A condition from an enclosing table also qualifies. For example,
                                // with section "Lines", "Orders_Late" is offered when Lines is
                                // somewhere under Orders in the tag tree.
                                isforThisConditon = RepeatingTableContainsChild(tag.ChildTags, _repeatingSectionName);
                            }
                        }
                        if (isforThisConditon)
                        {
                            existingConditions.Add(condition);
                        }
                    }
                }

                if (existingConditions != null)
                {
                    // With nothing to reuse, the dialog switches to New rule and locks the
                    // existing-rule controls, so ToggleControlStates keeps them that way.
                    if (existingConditions.Count == 0)
                    {
                        NewRuleRadioButton.Checked = true;
                        ExistingRuleRadioButton.Enabled = false;
                        ExistingRuleComboBox.Enabled = false;
                    }
                    else
                    {
                        foreach (Condition condition in existingConditions)
                        {
                            string rule = condition.Name;
                            if (condition.Name.Contains ("_"))
                            {
                                // Picker entries show the name after the first underscore. For
                                // example, "Orders_Late" is listed as "Late", and
                                // LoadConditionPanels and Okay look rules up by that shortened
                                // text.
                                rule = condition.Name.Remove(0, rule.IndexOf('_') + 1);
                            }
                            ExistingRuleComboBox.Items.Add(rule);
                        }
                        // Moving the index from -1 to 0 raises
                        // ExistingRuleComboBox_SelectedIndexChanged. The direct call that follows
                        // runs the same handler with null arguments, and it loads rows only while
                        // the combo is visible.
                        ExistingRuleComboBox.SelectedIndex = 0;
                        ExistingRuleComboBox_SelectedIndexChanged(null, null);

                        // Startup rules skip this extra load.
                        if (!_isStartupCondition)
                            LoadConditionPanels();
                    }
                }
        }

        /// <summary>
        /// ToggleControlStates method
        /// </summary>
        private void ToggleControlStates()
        {
            //All children controls of the ConditionContainerPanel need to be disabled
            //when the "Use existing rule" radio button is enabled
            this.txtBusinessRuleName.Enabled = NewRuleRadioButton.Checked;
            // Exactly one of the name box and the picker is editable, depending on which radio is
            // checked.
            this.ExistingRuleComboBox.Enabled = ExistingRuleRadioButton.Checked;
            // Disabling each row panel disables every control inside it, so the rows stay
            // read-only while an existing rule is shown.
            foreach(Control control in ConditionContainerPanel.Controls)
                 control.Enabled = NewRuleRadioButton.Checked;

            this.AddNewConditionLinkButton.Enabled = NewRuleRadioButton.Checked;
             
            // prevent having both radiobuttons selected accidentally.
            ExistingRuleRadioButton.Checked = !NewRuleRadioButton.Checked;
            // When instances are not allowed, the dialog is forced into New rule mode whatever the
            // radios said.
            if (!_instancesAllowed)
            {
                // If New was not already checked, this raises NewRuleRadioButton_CheckedChanged,
                // which empties the name box and the rows before running this method again.
                NewRuleRadioButton.Checked = true;
                ExistingRuleComboBox.Visible = false;
                ExistingRuleRadioButton.Visible = false;

                // When editing a condition that already has a name, the name stays locked in this
                // mode.
                if (!string.IsNullOrEmpty(_currentConditionName))
                {
                    this.txtBusinessRuleName.Enabled = false;
                }
            }
        }

        /// <summary>
        /// GetOperator method
        /// </summary>
        /// <param name="criteriaOperator"></param>
        private string GetOperator(string criteriaOperator)
        {
            #region Convert tag to text
            // Works both ways between localized display text and the stored operator token. The
            // first block turns display text into a token, for example Not Equal To into "!=", and
            // the second block turns a token back into display text.
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture)) { return @"=="; }
            // Tokens are compact codes: "-" and "+" for less and greater, a trailing "=" for the
            // or-equal forms, "--" and "!-" for contains, "=*" and "!*" for null tests, and "=R"
            // and "!R" for table rows.
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_LessThan", System.Globalization.CultureInfo.CurrentCulture)) { return @"-"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", System.Globalization.CultureInfo.CurrentCulture)) { return @"+"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture)) { return @"-="; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture)) { return @"+="; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture)) { return @"!="; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_Contains", System.Globalization.CultureInfo.CurrentCulture)) { return @"--"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", System.Globalization.CultureInfo.CurrentCulture)) { return @"!-"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture)) { return @"=*"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture)) { return @"!*"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture)) { return @"=R"; }
            if (criteriaOperator == ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture)) { return @"!R"; }
            #endregion

            #region Convert text to tag
            // Reached only when the argument matched no localized string, so a display text that
            // happened to equal a token would resolve in the first block.
            if (criteriaOperator == @"==") { return ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"-") { return ResourceManager.GetGlobalResourceObject("Conditions_LessThan", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"+") { return ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"-=") { return ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"+=") { return ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"!=") { return ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"--") { return ResourceManager.GetGlobalResourceObject("Conditions_Contains", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"!-") { return ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"=*") { return ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"!*") { return ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"=R") { return ResourceManager.GetGlobalResourceObject("Conditions_ContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture); }
            if (criteriaOperator == @"!R") { return ResourceManager.GetGlobalResourceObject("Conditions_NotContainsRowWithValue", System.Globalization.CultureInfo.CurrentCulture); }
            #endregion

            // Text that matches neither form yields an empty string. Okay then writes an empty
            // operator into the field.
            return string.Empty;
        }

        /// <summary>
        /// ClearConditionPanels method
        /// </summary>
        private void ClearConditionPanels()
        {
            // Removes every row except child 0, the designer's template row, which was the first
            // control added to the container. The loop runs backwards so removals do not shift the
            // indices still to be visited.
            for (int i = ConditionContainerPanel.Controls.Count - 1; i > 0; i--)
            {
                ConditionContainerPanel.Controls.Remove(ConditionContainerPanel.Controls[i]);
            }
            for (int i = 0; i < PanelCondition.Controls.Count; i++)
            {
                // Finds the Yes/No combo that LoadConditionPanels put in place of PanelCriteria
                // and restores the original text box. Only the first such combo is handled, and
                // PanelCriteria's text, Tag and ReadOnly are left for callers to reset.
                if (PanelCondition.Controls[i] is ComboBox &&
                    PanelCondition.Controls[i].Location == PanelCriteria.Location)
                {
                    PanelCondition.Controls.Remove(PanelCondition.Controls[i]);

                    if (!PanelCondition.Controls.Contains(PanelCriteria))
                    {
                        PanelCondition.Controls.Add(PanelCriteria);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// AddConditionPanel method
        /// </summary>
        /// <param name="expressionValue"></param>
        /// <param name="expressionTag"></param>
        /// <param name="expressionTagType"></param>
        /// <param name="criteriaValue"></param>
        /// <param name="criteriaTag"></param>
        /// <param name="criteriaTagType"></param>
        /// <param name="operatorType"></param>
        /// <param name="isAnd"></param>
        /// <param name="isOr"></param>
        /// <returns></returns>
        private Panel AddConditionPanel(string expressionValue, string expressionTag, string expressionTagType, string criteriaValue, string criteriaTag, string criteriaTagType, string operatorType, bool isAnd, bool isOr)
        {
            // Each new row copies sizes and locations from the template row's controls, because
            // every other method finds a row's parts by comparing Location with those template
            // controls.
            Panel panel = new Panel();
            panel.Size = this.PanelCondition.Size;

            RadioButton andRadioButton = new RadioButton();
            andRadioButton.Size = this.PanelAndRadioButton.Size;
            andRadioButton.Location = this.PanelAndRadioButton.Location;
            andRadioButton.Text = this.PanelAndRadioButton.Text;
            // The two radios sit in the new panel, so they form their own group, separate from
            // every other row.
            andRadioButton.Checked = isAnd;
            panel.Controls.Add(andRadioButton);

            RadioButton orRadioButton = new RadioButton();
            orRadioButton.Size = this.PanelOrRadioButton.Size;
            orRadioButton.Location = this.PanelOrRadioButton.Location;
            orRadioButton.Text = this.PanelOrRadioButton.Text;
            orRadioButton.Checked = isOr;
            panel.Controls.Add(orRadioButton);

            TextBox expressionTextbox = new TextBox();
            expressionTextbox.Size = this.PanelExpression.Size;
            expressionTextbox.Location = this.PanelExpression.Location;
            expressionTextbox.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
            expressionTextbox.Text = expressionValue;
            // Created disabled, so the user cannot type in it. Its text comes from expressionValue
            // or from ExpressionTagLinkButton_LinkClicked.
            expressionTextbox.Enabled = false;
            panel.Controls.Add(expressionTextbox);

            // if a existing expression tag is being used lock it down 
            if (expressionTag != string.Empty)
            {
                // A tag-bound box is marked by ReadOnly plus "key|type" in Tag. For example,
                // "Amount|System.Decimal" is split on '|' by Okay, KeyUp and the criteria picker.
                expressionTextbox.Tag = expressionTag + "|" + expressionTagType;
                expressionTextbox.ReadOnly = true;
            }

            LinkLabel expressionTagLinkButton = new LinkLabel();
            expressionTagLinkButton.Size = this.PanelExpressionTagLinkButton.Size;
            expressionTagLinkButton.Location = this.PanelExpressionTagLinkButton.Location;
            expressionTagLinkButton.Text = this.PanelExpressionTagLinkButton.Text;
            expressionTagLinkButton.LinkColor = Color.FromArgb(192, 64, 0);
            expressionTagLinkButton.LinkClicked += new LinkLabelLinkClickedEventHandler(ExpressionTagLinkButton_LinkClicked);
            panel.Controls.Add(expressionTagLinkButton);

            ComboBox operatorCombo = new ComboBox();
            operatorCombo.Size = this.PanelOperatorCombo.Size;
            operatorCombo.Location = this.PanelOperatorCombo.Location;
            // The row's operator set is chosen first by table-row token, then by expression type:
            // System.String, then System.Boolean, and the generic set for anything else.
            if (operatorType == "=R" || operatorType == "!R")
            {
                LoadTableTagOperators(operatorCombo);
            }
            else if ( expressionTagType == "System.String")
            {
                LoadStringOperators(operatorCombo);
            }
            else if (expressionTagType == "System.Boolean")
            {
                LoadBooleanOperators(operatorCombo);
            }
            else
            {
                LoadGenericOperators(operatorCombo);
            }
            operatorCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            panel.Controls.Add(operatorCombo);
            // The handler is attached after the list is loaded, so the Load*Operators call's own
            // selection does not raise it.
            operatorCombo.SelectedIndexChanged += new EventHandler(OperatorCombo_SelectedIndexChanged);

            if (operatorType == string.Empty)
            {
                // An empty token keeps the first operator of the chosen set.
                operatorCombo.SelectedIndex = 0;
            }
            else
            {
                // The stored token is turned back into display text so the matching item is
                // selected.
                operatorCombo.SelectedItem = GetOperator(operatorType);
            }

            // if the expression type tag is boolean create a yes no combo box
            if (expressionTagType == "System.Boolean" && criteriaTag == string.Empty)
            {
                ComboBox returnCombo = new ComboBox();
                returnCombo.Location = PanelCriteria.Location;
                returnCombo.Size = PanelCriteria.Size;
                returnCombo.Items.Add(ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture));
                returnCombo.Items.Add(ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture));
                returnCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                returnCombo.SelectedIndex = 0;
                panel.Controls.Add(returnCombo);

                // Only "false", in any case, maps to No; every other value, including empty, maps
                // to Yes.
                returnCombo.SelectedItem = criteriaValue.ToLower() == bool.FalseString.ToLower() ? ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture) : ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture);
                returnCombo.SelectedItem = criteriaValue;
            }
            else
            {
                TextBox returnTextBox = new TextBox();
                returnTextBox.Size = this.PanelCriteria.Size;
                returnTextBox.Location = this.PanelCriteria.Location;
                returnTextBox.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                returnTextBox.Text = criteriaValue;
                panel.Controls.Add(returnTextBox);

                // if a existing expression tag is being used lock it down 
                if (criteriaTag != string.Empty)
                {
                    returnTextBox.Tag = criteriaTag + "|" + criteriaTagType;
                    returnTextBox.ReadOnly = true;
                }
            }

            System.Windows.Forms.Label whenLabel = new Label();
            whenLabel.Size = PanelLabelExpression.Size;
            whenLabel.Location = PanelLabelExpression.Location;
            whenLabel.Text = PanelLabelExpression.Text;
            // The hidden "when" label is shown only for whichever row becomes first, through
            // PanelDelete_Click.
            whenLabel.Visible = false;
            panel.Controls.Add(whenLabel);

            LinkLabel CriteriaTagButton = new LinkLabel();
            CriteriaTagButton.Size = PanelCriteriaTagLinkButton.Size;
            CriteriaTagButton.Location = PanelCriteriaTagLinkButton.Location;
            CriteriaTagButton.Text = PanelCriteriaTagLinkButton.Text;
            CriteriaTagButton.LinkClicked += new LinkLabelLinkClickedEventHandler(CriteriaTagLinkButton_LinkClicked);
            CriteriaTagButton.LinkColor = Color.FromArgb(192, 64, 0);
            panel.Controls.Add(CriteriaTagButton);

            // The delete icon reuses the template's image and shares the template's handlers, so
            // each handler acts on the row through sender.Parent.
            PictureBox deleteButton = new PictureBox();
            deleteButton.Size = PanelDelete.Size;
            deleteButton.Location = PanelDelete.Location;
            deleteButton.Image = PanelDelete.Image;
            deleteButton.MouseEnter += new EventHandler(PanelDelete_MouseEnter);
            deleteButton.MouseLeave += new EventHandler(PanelDelete_MouseLeave);
            deleteButton.Click += new EventHandler(PanelDelete_Click);
            panel.Controls.Add(deleteButton);

            return panel;
        }

        /// <summary>
        /// OperatorCombo_SelectedIndexChanged method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OperatorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by the template row and every added row; the sender's parent panel identifies
            // which row changed.
            ComboBox operatorCombo = (ComboBox)sender;
            Panel panel = (Panel)operatorCombo.Parent;

            Control panelCriteria = null;
            Control panelCriteriaTagLinkButton = null;
            foreach (Control control in panel.Controls)
            {
                // The row's criteria control may be a text box or a Yes/No combo, and either one
                // is found by its location.
                if (control.Location == PanelCriteria.Location)
                {
                    panelCriteria = control;
                }
                else if (control.Location == PanelCriteriaTagLinkButton.Location)
                {
                    panelCriteriaTagLinkButton = control;
                }
            }

            // Does nothing until both the criteria control and its tag link exist in the row.
            if (panelCriteria != null && panelCriteriaTagLinkButton != null)
            {
                // Is Null and Is Not Null need no comparison value, so the criteria control and
                // its tag link are hidden for those operators and shown for all others.
                if (operatorCombo.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture) ||
                    operatorCombo.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture))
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
        /// LoadConditionPanels method
        /// </summary>
        private void LoadConditionPanels()
        {
                // Plain conditions are matched by their full name against the picker text.
                foreach (Condition condition in _templateMetadata.Properties.ConditionDefinition.ConditionList)
                {
                    if (condition.Name == ExistingRuleComboBox.SelectedItem.ToString())
                    {
                        LoadConditionPanels(condition);
                        break;
                    }
                }

                // Repeating conditions are matched by the text between the first and second
                // underscore. For example, "Orders_Late" matches picker entry "Late". If both
                // loops match, the later load wins, because each load clears the rows first.
                foreach (Condition condition in _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList)
                {
                    if (condition.Name.Split('_')[1] == ExistingRuleComboBox.SelectedItem.ToString())
                    {
                        LoadConditionPanels(condition);
                        break;
                    }
                }
                // Reapplies the enabled states, since rows loaded here start enabled.
                ToggleControlStates();
        }

        /// <summary>
        /// LoadConditionPanels method
        /// </summary>
        /// <param name="condition"></param>
        private void LoadConditionPanels(Condition condition)
        {
            // Removes the extra rows and any Yes/No combo so the first field can go into a clean
            // template row.
            ClearConditionPanels();

            // x counts fields from 1. The first field fills the template row, and each later field
            // gets a new row appended to the flow panel.
            int x = 1;
            foreach (Field field in condition.DisplayFields.Field)
            {
                bool isAnd;
                // Any Type other than the localized "And" text is treated as Or. The first field's
                // Type is never applied, because the template row's radios are left untouched.
                if (field.Type == ResourceManager.GetGlobalResourceObject("Label_And", System.Globalization.CultureInfo.CurrentCulture))
                {
                    isAnd = true;
                }
                else
                {
                    isAnd = false;
                }

                if (x == 1)
                {
                    // The old operator items are cleared before one of the Load*Operators methods
                    // refills them in the branches below.
                    PanelOperatorCombo.Items.Clear();
                    PanelExpression.Text = field.Expression;
                    if (field.ExpressionTag != string.Empty)
                    {
                        // The expression box is bound to its tag with the same "key|type" and
                        // ReadOnly convention AddConditionPanel uses.
                        PanelExpression.Tag = field.ExpressionTag + "|" + field.ExpressionTagType;
                        PanelExpression.ReadOnly = true;
                    }

                    // Table-row operators take priority over the expression type, and the criteria
                    // text is copied without binding any tag.
                    if (field.Operator == "=R" || field.Operator == "!R")
                    {
                        LoadTableTagOperators(PanelOperatorCombo);
                        PanelCriteria.Text = field.Criteria;
                    }
                    else if (field.ExpressionTagType == "System.Boolean")
                    {
                        ComboBox criteriaYesNoBox = new ComboBox();
                        criteriaYesNoBox.Location = PanelCriteria.Location;
                        criteriaYesNoBox.Size = PanelCriteria.Size;
                        criteriaYesNoBox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture));
                        criteriaYesNoBox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture));
                        criteriaYesNoBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        criteriaYesNoBox.SelectedIndex = 0;
                        // The combo is added and PanelCriteria removed from the panel, but the
                        // PanelCriteria instance is kept, so ClearConditionPanels can put it back
                        // later.
                        PanelCondition.Controls.Add(criteriaYesNoBox);
                        PanelCondition.Controls.Remove(PanelCriteria);

                        // Only "false", ignoring case, selects No; every other value selects Yes.
                        criteriaYesNoBox.SelectedItem = field.Criteria.ToLower() == bool.FalseString.ToLower() ? ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture) : ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture);

                        LoadBooleanOperators(PanelOperatorCombo);
                    }
                    else if (field.ExpressionTagType == "System.String")
                    {
                        LoadStringOperators(PanelOperatorCombo);
                        PanelCriteria.Text = field.Criteria;
                        // if a existing criteria tag is being used lock it down 
                        if (field.CriteriaTag != string.Empty)
                        {
                            PanelCriteria.Tag = field.CriteriaTag + "|" + field.CriteriaTagType;
                            PanelCriteria.ReadOnly = true;
                        }
                    }
                    else
                    {
                        LoadGenericOperators(PanelOperatorCombo);
                        PanelCriteria.Text = field.Criteria;
                        // if a existing criteria tag is being used lock it down 
                        if (field.CriteriaTag != string.Empty)
                        {
                            PanelCriteria.Tag = field.CriteriaTag + "|" + field.CriteriaTagType;
                            PanelCriteria.ReadOnly = true;
                        }
                    }

                    // Runs after the operator set is loaded so the display text converted from the
                    // token can be found in the list.
                    PanelOperatorCombo.SelectedItem = GetOperator(field.Operator);
                }
                else
                {
                    // Later rows take their And/Or state from the field type. isAnd checks And and
                    // its negation checks Or.
                    Panel conditionPanel = AddConditionPanel(field.Expression, field.ExpressionTag, field.ExpressionTagType, field.Criteria, field.CriteriaTag, field.CriteriaTagType, field.Operator, isAnd, !isAnd);
                    ConditionContainerPanel.Controls.Add(conditionPanel);
                }
                x++;
            }
        }

        /// <summary>
        /// SetConditionType method
        /// </summary>
        /// <param name="condition"></param>
        private void SetConditionType(Condition condition)
        {
            // if this was supposed to be repeating
            if (_isRepeatingCondition)
            {

                // check to see if any of the fields belong to this condition
                // if any of them don't then set as a standard condition
                foreach (Field field in condition.DisplayFields.Field)
                {
                    // Both tags are looked up with the second argument false. A field whose tag
                    // name is empty passes whatever the lookup returns.
                    Tag criteria = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(field.CriteriaTag, false);
                    Tag expression = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(field.ExpressionTag, false);
                    if ((!string.IsNullOrEmpty(field.CriteriaTag) && criteria == null) || (!string.IsNullOrEmpty(field.ExpressionTag) && expression == null))
                    {
                        // If any field names a tag that this lookup does not find, the method
                        // returns and the rule stays repeating with its prefixed name.
                        return;
                    }
                }

                // if a non repeating table was choosen change the condition name to reflect that.
                // it could be checked again later
                if (ExistingRuleRadioButton.Checked)
                {
                    // Otherwise the name is reset to the unprefixed text, encoded with
                    // Tools.EncodeXmlString. It comes from the picker in existing mode and from
                    // the name box in new mode.
                    condition.Name = Tools.EncodeXmlString(ExistingRuleComboBox.Text);
                }
                else
                {
                    condition.Name = Tools.EncodeXmlString(txtBusinessRuleName.Text);
                }
                // The caller sees this change through IsRepeatingCondition.
                _isRepeatingCondition = false;
            }
        }
        #endregion

        #region public override bool Okay method
        /// <summary>
        /// Okay method
        /// </summary>
        /// <returns></returns>
        public override bool Okay()
        {

            // Every failure below is shown to the user and turned into false, so the dialog can
            // stay open for correction.
            try
            {
                {
                    Condition condition = null;

                    if (IsExisting)
                    {
                        // Looks the rule up by the shortened picker text. A miss returns false
                        // without any message.
                        condition = _templateMetadata.Properties.ConditionDefinition.FindConditionByName(ExistingRuleComboBox.Text);
                        if (condition == null)
                        {
                            return false;
                        }
                        // Existing rules are taken as they are, with no rows read and no
                        // validation.
                        _condition = condition;
                        SetConditionType(_condition);
                        return true;
                    }
                    else
                    {
                        condition = new Condition();
                        if (_isRepeatingCondition)
                        {
                            // Repeating names are stored as section, underscore, then the encoded
                            // typed name. For example, "Orders" plus "Late" gives "Orders_Late".
                            condition.Name = _repeatingSectionName + "_" + Tools.EncodeXmlString(txtBusinessRuleName.Text);
                            // Truncation cuts the encoded result. For example, section "Orders"
                            // with a 60-character name gives 67 characters, which are cut to 64.
                            if (condition.Name.Length > MaxNameLength)
                            {
                                condition.Name = condition.Name.Substring(0, MaxNameLength);
                            }
                        }
                        else
                        {
                            condition.Name = Tools.EncodeXmlString(txtBusinessRuleName.Text);
                            if (condition.Name.Length > MaxNameLength)
                            {
                                condition.Name = condition.Name.Substring(0, MaxNameLength);
                            }
                            // "No Rule" is refused as a plain rule name only while instances are
                            // allowed.
                            if (_instancesAllowed && condition.Name == "No Rule")
                            {
                                throw new Exception(ResourceManager.GetGlobalResourceObject("Message_ValidationRuleNameNotAllowed", System.Globalization.CultureInfo.CurrentCulture));
                            }
                        }
                    }


                    // Fields are rebuilt from the rows on screen, in the flow panel's control
                    // order.
                    condition.DisplayFields.Field = new List<Field>();
                    // x counts only rows that have an expression, so rows left blank add neither a
                    // field nor a joiner.
                    int x = 0;
                    var xsdExpression = string.Empty;

                    foreach (Control control in ConditionContainerPanel.Controls)
                    {
                        if (control is Panel)
                        {
                            string expression = string.Empty;
                            string expressionTag = string.Empty;
                            string expressionTagType = string.Empty;
                            string criteria = string.Empty;
                            string criteriaTag = string.Empty;
                            string criteriaTagType = string.Empty;
                            string conditionOperator = string.Empty;
                            string booleanType = string.Empty;

                            foreach (Control cControl in (control as Panel).Controls)
                            {
                                // Each control's role is found by its location. The expression's
                                // tag is read only from a ReadOnly box whose Tag is set, so a
                                // plain typed expression yields no tag.
                                if (cControl.Location == PanelExpression.Location)
                                {
                                    expression = (cControl as System.Windows.Forms.TextBox).Text;
                                    if ((cControl as System.Windows.Forms.TextBox).ReadOnly && (cControl as System.Windows.Forms.TextBox).Tag != null && (cControl as System.Windows.Forms.TextBox).Tag != null)
                                    {
                                        expressionTag = (cControl as System.Windows.Forms.TextBox).Tag.ToString().Split('|')[0];
                                        expressionTagType = (cControl as System.Windows.Forms.TextBox).Tag.ToString().Split('|')[1];
                                    }
                                }
                                else if (cControl.Location == PanelOperatorCombo.Location)
                                {
                                    // The combo text is display text, and GetOperator turns it
                                    // into a token such as "!=" for Not Equal To.
                                    conditionOperator = GetOperator((cControl as ComboBox).Text);
                                }
                                else if (cControl.Location == PanelCriteria.Location)
                                {
                                    if (cControl is System.Windows.Forms.TextBox)
                                    {
                                        criteria = (cControl as System.Windows.Forms.TextBox).Text;

                                        if ((cControl as System.Windows.Forms.TextBox).ReadOnly && (cControl as System.Windows.Forms.TextBox).Tag != null)
                                        {
                                            criteriaTag = (cControl as System.Windows.Forms.TextBox).Tag.ToString().Split('|')[0];
                                            criteriaTagType = (cControl as System.Windows.Forms.TextBox).Tag.ToString().Split('|')[1];
                                        }
                                    }
                                    else if (cControl is ComboBox)
                                    {
                                        // A Yes/No combo is stored as bool.TrueString or
                                        // bool.FalseString, that is "True" for Yes and "False" for
                                        // anything else.
                                        criteria = (cControl as ComboBox).Text;
                                        if (criteria == ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture))
                                        {
                                            criteria = bool.TrueString;
                                        }
                                        else
                                        {
                                            criteria = bool.FalseString;
                                        }

                                        if (!(cControl as ComboBox).Enabled)
                                        {
                                            criteriaTag = (cControl as ComboBox).SelectedValue.ToString().Split(new char[] { '|' })[0];
                                            criteriaTagType = typeof(System.Boolean).FullName;
                                        }
                                    }
                                }
                                else if (cControl.Location == PanelAndRadioButton.Location)
                                {
                                    if ((cControl as RadioButton).Checked)
                                    {
                                        booleanType = cControl.Text;
                                    }
                                }
                                else if (cControl.Location == PanelOrRadioButton.Location)
                                {
                                    if ((cControl as RadioButton).Checked)
                                    {
                                        booleanType = cControl.Text;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(expression))
                            {
                                x++;
                                // Joiners go before every included row except the first, so the
                                // first row's And/Or choice never affects the expression.
                                if (x != 1)
                                {
                                    if (booleanType == ResourceManager.GetGlobalResourceObject("Label_Or", System.Globalization.CultureInfo.CurrentCulture))
                                    {
                                        xsdExpression += " || ";
                                    }
                                    else if (booleanType == ResourceManager.GetGlobalResourceObject("Label_And", System.Globalization.CultureInfo.CurrentCulture))
                                    {
                                        xsdExpression += " && ";
                                    }
                                }
                                // Tag references are written with an "@@" prefix and their key.
                                // Literal text is written as typed.
                                if (!string.IsNullOrEmpty(expressionTag))
                                {
                                    xsdExpression = xsdExpression + "@@" + expressionTag;
                                }
                                else
                                {
                                    xsdExpression += expression;
                                }
                                // Produces "left op right" with single spaces. For example, tag
                                // Amount, Greater Than and 100 become "@@Amount + 100".
                                xsdExpression = xsdExpression + " " + conditionOperator + " ";
                                if (!string.IsNullOrEmpty(criteriaTag))
                                {
                                    xsdExpression = xsdExpression + "@@" + criteriaTag;
                                }
                                else
                                {
                                    xsdExpression += criteria;
                                }
                                Field field = new Field();
                                field.Expression = expression;
                                field.ExpressionTag = expressionTag;
                                field.ExpressionTagType = expressionTagType;
                                field.Criteria = criteria;
                                field.CriteriaTag = criteriaTag;
                                field.CriteriaTagType = criteriaTagType;
                                field.Type = booleanType;
                                field.Operator = conditionOperator;
                                condition.DisplayFields.Field.Add(field);
                            }
                        }
                    }

                    // group each and-part in parentheses
                    string[] andParts = xsdExpression.Split(new string[] { " && " }, StringSplitOptions.RemoveEmptyEntries);
                    xsdExpression = string.Empty;
                    foreach (string andPart in andParts)
                    {
                        xsdExpression = xsdExpression + "(" + andPart + ") && ";
                    }
                    if (xsdExpression.EndsWith(" && "))
                    {
                        // Removes the four-character " && " left after the last part.
                        xsdExpression = xsdExpression.Remove(xsdExpression.Length - 4, 4).Trim();
                    }

                    condition.Expression = Tools.EncodeXmlString(xsdExpression);
                    // Throws on the first failed rule. The catch blocks below then show it,
                    // leaving _condition unchanged.
                    ValidateConditionXml(condition, _templateMetadata.Properties.ConditionDefinition);

                    // Assigned only after validation, because ValidateConditionXml compares the
                    // new name with the previous _condition.
                    _condition = condition;

                    // This may strip the section prefix and clear the repeating flag.
                    SetConditionType(_condition);
                }
                    return true;
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); return false; }
            catch (LormevikBusinessException ex) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); return false; }
            catch (LormevikSystemException ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); return false; }
            catch (LormevikValidationException ex) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); return false; }
            catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); return false; }
        }
        #endregion

        #region public void ValidateConditionXml method
        /// <summary>
        /// ValidateConditionXml method
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="conditionDefinition"></param>
        public void ValidateConditionXml(Condition condition, TemplateConditionDefinition conditionDefinition)
        {
            try
            {
            #region Local Variables
            // Holds the matches from each duplicate-name search in turn.
            List<Condition> multiExistCondition;
            #endregion
                #region Condition Name & Expression
                string conditionName = condition.Name;
                // The checks run in a fixed order, and the first failure throws: empty expression,
                // empty name, illegal characters, empty text after the prefix, duplicate name, no
                // fields, then criteria values that do not parse.
                if (condition.Expression == string.Empty)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoRules", System.Globalization.CultureInfo.CurrentCulture));
                }
                if (string.IsNullOrEmpty(conditionName.Trim()))
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyConditionName", System.Globalization.CultureInfo.CurrentCulture));
                }

                // check for illegal characters
                ValidationResult conditionNameValidationResult = Validation.ValidateConditionName(Tools.DecodeXmlString(txtBusinessRuleName.Text));
                if (conditionNameValidationResult.Messages.Count > 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsConditionName", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + conditionNameValidationResult.ToString());
                }

                // For names with a section prefix ("Section_Name"), only the text after the first
                // underscore is checked for emptiness. Example: "Orders_" fails as
                // empty.
                if (conditionName.Contains("_"))
                {
                    // Takes only the text between the first and second underscore. For example,
                    // "Orders_A_B" is checked as "A".
                    conditionName = (conditionName.Split('_')[1]).Trim();
                    if (string.IsNullOrEmpty(conditionName))
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyConditionName", System.Globalization.CultureInfo.CurrentCulture));
                    }
                }

                // The duplicate search runs only for a new condition or one whose name changed, so
                // saving an edited rule under its own name passes.
                if ((_condition == null) || ((_condition != null) && condition.Name != _condition.Name))
                {
                    // Plain conditions clash if, ignoring case and surrounding spaces, they equal
                    // either the full name or the unprefixed part.
                    multiExistCondition = conditionDefinition.ConditionList.FindAll(c => c.Name.Trim().ToUpper() == conditionName.Trim().ToUpper() || c.Name.Trim().ToUpper() == condition.Name.Trim().ToUpper());
                    if (multiExistCondition.Count > 0 && !IsExisting)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateConditionName", System.Globalization.CultureInfo.CurrentCulture));
                    }

                    // Repeating conditions clash only on the full, prefixed name.
                    multiExistCondition = conditionDefinition.RepeatingConditionList.FindAll(c => c.Name.Trim().ToUpper() == condition.Name.Trim().ToUpper());
                    if (multiExistCondition.Count > 0 && !IsExisting)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateConditionName", System.Globalization.CultureInfo.CurrentCulture));
                    }
                }
                #endregion
               
                #region Display Fields

                // At least one row must have had an expression.
                if (condition.DisplayFields.Field.Count == 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoCriteriaSPS", System.Globalization.CultureInfo.CurrentCulture));
                }
                #endregion

                #region Check Criteria Values
                foreach (Field field in condition.DisplayFields.Field)
                {
                    // Only literal criteria are type-checked; tag comparisons and Is Null or Is
                    // Not Null are skipped.
                    if (field.CriteriaTag == string.Empty && field.Operator != "!*" && field.Operator != "=*")
                    {
                        // The expression's type name is resolved at run time. Boolean is skipped
                        // because its criteria come from the Yes/No combo, and an unresolved name
                        // falls back to String.
                        Type criteriaType = Type.GetType(field.ExpressionTagType);
                        //ignore boolean types.
                        if (criteriaType != typeof(bool))
                        {
                            if (criteriaType == null)
                            {
                                criteriaType = Type.GetType("System.String");
                            }
                            MethodInfo method = null;
                            MethodInfo method2 = null;
                            if (criteriaType != null)
                            {
                                //find ALL TryParse Methods
                                foreach (MethodInfo mi in criteriaType.GetMethods())
                                {

                                    // Records the TryParse overloads with two and four parameters;
                                    // if several share a count, the last one listed is kept.
                                    // String has no TryParse, so typed text compared with a string
                                    // tag is never rejected.
                                    if (mi.Name == "TryParse" && mi.GetParameters().Length == 2)
                                    {
                                        method = mi;
                                    }
                                    else if (mi.Name == "TryParse" && mi.GetParameters().Length == 4)
                                    {
                                        method2 = mi;
                                    }

                                }
                                // check if only the two parameters Try Parse Method can be found
                                if (method != null && method2 == null)
                                {
                                    // Used only for types with a two-argument TryParse(value, out
                                    // result) and no four-argument form, parsing with that type's
                                    // default rules.
                                    bool isValid = (bool)criteriaType.InvokeMember("TryParse", BindingFlags.InvokeMethod, null, criteriaType, new object[] { field.Criteria, null });
                                    if (!isValid)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidConditionValueType", System.Globalization.CultureInfo.CurrentCulture) + field.Expression);
                                    }
                                }
                                //check if four parameters Try Parse Methods can be found
                                else if (method != null)
                                {
                                    bool isValid = false;
                                    //DateTime has a different Set of necessary Parameters than Int/Long/Decimal	
                                    if (criteriaType == typeof(System.DateTime))
                                    {
                                        // DateTime's four-argument form takes a provider and
                                        // DateTimeStyles, so dates parse with the current culture.
                                        // For example, "31/12/2024" passes only where day-first
                                        // order is the culture's pattern.
                                        isValid = (bool)criteriaType.InvokeMember("TryParse", BindingFlags.InvokeMethod, null, criteriaType, new object[] { field.Criteria, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, null });
                                    }
                                    else
                                    {
                                        // Numeric types take NumberStyles.Any and the current
                                        // culture. For example, for System.Int32, "12a" fails and
                                        // the message ends with the row's expression text.
                                        isValid = (bool)criteriaType.InvokeMember("TryParse", BindingFlags.InvokeMethod, null, criteriaType, new object[] { field.Criteria, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, null });
                                    }
                                    if (!isValid)
                                    {
                                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidConditionValueType", System.Globalization.CultureInfo.CurrentCulture) + field.Expression);
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); }
            catch (LormevikBusinessException ex) { throw new LormevikBusinessException(ex.Message); }
            catch (LormevikSystemException ex) { throw new LormevikSystemException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, "Lormevik DocGeneration"); }
            catch (LormevikValidationException ex) { throw new LormevikValidationException(ex.Message); }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }
        #endregion

        #region Events
        public void DisableExistingRulePicker()
        {
            // Detaches the handler so checking New does not empty the name box and the rows.
            // Removal with a new delegate works because delegates compare equal by target and
            // method.
            this.NewRuleRadioButton.CheckedChanged -= new System.EventHandler(this.NewRuleRadioButton_CheckedChanged);
            this.NewRuleRadioButton.Checked = true;
            this.NewRuleRadioButton.CheckedChanged += new System.EventHandler(this.NewRuleRadioButton_CheckedChanged); 
            // Locks the existing-rule controls so the user cannot switch back.
            this.ExistingRuleRadioButton.Enabled = false;
            this.ExistingRuleComboBox.Enabled = false;
        }

        /// <summary>
        /// AddNewConditionLinkButton_LinkClicked method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNewConditionLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Adds a blank row with And preselected, appended after the existing rows.
            Panel conditionPanel = AddConditionPanel(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, true, false);
            ConditionContainerPanel.Controls.Add(conditionPanel);
        }

        /// <summary>
        /// ExpressionTagLinkButton_LinkClicked method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpressionTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SelectTag dlg = new SelectTag(_templateMetadata))
                {
                    // Both child tags and table-child selection are allowed when picking an
                    // expression, and a repeating section limits the picker to its own subtree.
                    dlg.AllowChildTags = true;
                    dlg.AllowChildrenTableChildSelection = true;
                    if (this._repeatingSectionName != String.Empty)
                    {
                        dlg.FilterTag = this._repeatingSectionName;
                    }
                    // maniuplated controls
                    LinkLabel expressionTagButton = (LinkLabel)sender;
                    Panel panel = (Panel)expressionTagButton.Parent;

                    Control panelExpression = null;
                    Control panelOperator = null;
                    // The expression box and operator combo are found in the clicked link's own
                    // row by location.
                    foreach (Control control in panel.Controls)
                    {
                        if (control.Location == PanelExpression.Location)
                        {
                            panelExpression = control;
                        }
                        if (control.Location == PanelOperatorCombo.Location)
                        {
                            panelOperator = control;
                        }
                    }

                    {
                        DataSourceBase inputSource = null;
                        if (_isStartupCondition)
                        {
                            // Startup rules may use only tags from the first data source whose
                            // Category is "Input". If there is none, LoadTags is not called at
                            // all.
                            inputSource = _templateMetadata.Properties.DataSourcesDefinition.DataSources.Where(dataSource => dataSource.Category == "Input").FirstOrDefault();

                            if (inputSource != null)
                                dlg.LoadTags(inputSource);
                        }
                        else
                            dlg.LoadTags();

                        // Nothing changes if the picker is cancelled or the row has no expression
                        // box.
                        if (dlg.ShowDialog() == DialogResult.OK && panelExpression != null)
                        {
                            // The picked tag's type name is converted to the type name string the
                            // rest of this file compares against, such as "System.String" or
                            // "System.Boolean".
                            string xmlType = Tools.GetXMLDataType(dlg.TagTypes[dlg.SelectedTag.Key].ToString());
                            panelExpression.Text = dlg.SelectedTag.Value;
                            // Binds the expression with "key|type" so Okay writes it as "@@key".
                            panelExpression.Tag = dlg.SelectedTag.Key + "|" + xmlType;

                            // special case for table tags - they are string type but can not support inline text editing in criteria
                            if (SelectedTagIsTableColumn(dlg.IsChildTagSelected, dlg.SelectedTag.Key, dlg.FilterTag))
                            {
                                if (panelOperator != null)
                                    LoadTableTagOperators((ComboBox)panelOperator);
                            }
                            else if (xmlType == "System.String")
                            {
                                foreach (Control control in panel.Controls)
                                {
                                    if (control.Location == PanelCriteria.Location)
                                    {
                                        // The criteria control is swapped for a fresh empty text
                                        // box at the same place. The new one is added before the
                                        // old one is removed, and the loop breaks at once because
                                        // the collection has changed.
                                        TextBox textBox = new TextBox();
                                        textBox.Location = control.Location;
                                        textBox.Size = control.Size;
                                        panel.Controls.Add(textBox);
                                        panel.Controls.Remove(control);
                                        break;
                                    }
                                }
                                if (panelOperator != null)
                                    LoadStringOperators((ComboBox)panelOperator);
                            }
                            else if (xmlType == "System.Boolean")
                            {
                                foreach (Control control in panel.Controls)
                                {
                                    if (control.Location == PanelCriteria.Location)
                                    {
                                        // Boolean expressions get a Yes/No combo as criteria,
                                        // defaulting to Yes.
                                        ComboBox combobox = new ComboBox();
                                        combobox.Location = control.Location;
                                        combobox.Size = control.Size;
                                        combobox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture));
                                        combobox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture));
                                        combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                                        combobox.SelectedIndex = 0;
                                        panel.Controls.Add(combobox);
                                        panel.Controls.Remove(control);
                                        break;
                                    }
                                }
                                if (panelOperator != null)
                                    LoadBooleanOperators((ComboBox)panelOperator);
                            }
                            else
                            {
                                // Any other type gets the generic operators and a fresh empty
                                // criteria text box.
                                if (panelOperator != null)
                                    LoadGenericOperators((ComboBox)panelOperator);

                                foreach (Control control in panel.Controls)
                                {
                                    if (control.Location == PanelCriteria.Location)
                                    {
                                        TextBox textBox = new TextBox();
                                        textBox.Location = control.Location;
                                        textBox.Size = control.Size;
                                        panel.Controls.Add(textBox);
                                        panel.Controls.Remove(control);
                                        break;
                                    }
                                }
                            }

                            TextBox expressionTextBox = (TextBox)panelExpression;
                            // The box is made ReadOnly last. This marks it as tag-bound for Okay
                            // and lets Back or Delete unbind it through
                            // CriteriaExpressionTextBox_KeyUp.
                            expressionTextBox.ReadOnly = true;
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); }
            catch (LormevikBusinessException ex) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikSystemException ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikValidationException ex) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
        }

        /// <summary>
        /// CriteriaTagLinkButton_LinkClicked method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CriteriaTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SelectTag dlg = new SelectTag(_templateMetadata))
                {
                    if (_isRepeatingCondition)
                    {
                        // Child tags are offered for criteria only in repeating rules.
                        dlg.AllowChildTags = true;
                    }
                    if (this._repeatingSectionName != string.Empty)
                    {
                        dlg.FilterTag = this._repeatingSectionName;
                    }
                    // maniuplated controls
                    LinkLabel criteriaTagButton = (LinkLabel)sender;
                    Panel panel = (Panel)criteriaTagButton.Parent;

                    Control panelCriteria = null;
                    Control panelExpression = null;
                    foreach (Control control in panel.Controls)
                    {
                        if (control.Location == PanelCriteria.Location)
                        {
                            panelCriteria = control;
                        }
                        else if (control.Location == PanelExpression.Location)
                        {
                            panelExpression = control;
                        }
                    }

                    {
                        TextBox panelExpressionTextBox = (TextBox)panelExpression;
                        // When the expression is already bound to a tag, the picker is limited to
                        // tags of the same type, taken from the second part of its "key|type" Tag.
                        if (panelExpressionTextBox != null && panelExpression.Tag != null && panelExpressionTextBox.ReadOnly)
                        {
                            string panelExpressionType = panelExpression.Tag.ToString().Split('|')[1];
                            dlg.FilterTagType = panelExpressionType;
                        }
                        DataSourceBase inputSource = null;
                        if (_isStartupCondition)
                        {
                            inputSource = _templateMetadata.Properties.DataSourcesDefinition.DataSources.Where(dataSource => dataSource.Category == "Input").FirstOrDefault();

                            if (inputSource != null)
                                dlg.LoadTags(inputSource);
                        }
                        else
                            dlg.LoadTags();

                        // Nothing changes if the picker is cancelled or the row has no criteria
                        // control.
                        if (dlg.ShowDialog() == DialogResult.OK && panelCriteria != null)
                        {
                            string xmlType = Tools.GetXMLDataType(dlg.TagTypes[dlg.SelectedTag.Key].ToString());
                            
                            // if this is a yes/no combo box then replace it with a text box
                            if (panelCriteria is ComboBox)
                            {
                                // A Yes/No combo cannot hold a tag reference, so it is replaced by
                                // a read-only text box carrying the tag. The new box gets the
                                // KeyUp handler so Back or Delete can undo the binding.
                                System.Windows.Forms.TextBox panelTextBox = new System.Windows.Forms.TextBox();
                                panelTextBox.Location = panelCriteria.Location;
                                panelTextBox.Size = panelCriteria.Size;
                                panelTextBox.ReadOnly = true;
                                panelTextBox.Text = dlg.SelectedTag.Value;
                                panelTextBox.Tag = dlg.SelectedTag.Key + "|" + xmlType;
                                panelTextBox.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                                panel.Controls.Add(panelTextBox);
                                panel.Controls.Remove(panelCriteria);
                            }
                            else
                            {
                                TextBox panelTextBox = (TextBox)panelCriteria;
                                panelTextBox.ReadOnly = true;
                                panelCriteria.Text = dlg.SelectedTag.Value;
                                panelCriteria.Tag = dlg.SelectedTag.Key + "|" + xmlType;
                                // Removing the handler before adding it leaves exactly one
                                // subscription whether or not the box had one, because removing an
                                // absent delegate does nothing.
                                panelCriteria.KeyUp -= new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                                panelCriteria.KeyUp += new KeyEventHandler(CriteriaExpressionTextBox_KeyUp);
                            }
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); }
            catch (LormevikBusinessException ex) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikSystemException ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikValidationException ex) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
        }

        /// <summary>
        /// CriteriaExpressionTextBox_KeyUp method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CriteriaExpressionTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Acts only on tag-bound boxes. Back or Delete drops the tag reference instead of
            // editing text.
            if (textBox.ReadOnly && (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete))
            {
                Panel panel = (Panel)textBox.Parent;

                // The row's criteria control and operator combo are found by location.
                Control panelCriteria = null;
                Control panelOperator = null;
                foreach (Control control in panel.Controls)
                {
                    if (control.Location == PanelCriteria.Location)
                    {
                        panelCriteria = control;
                    }
                    if (control.Location == PanelOperatorCombo.Location)
                    {
                        panelOperator = control;
                    }
                }

                {
                    // we could be removing the expression or value
                    if (textBox.Location == PanelCriteria.Location)
                    {
                        // if it is boolean then replace with yes/no combo
                        if (textBox.Tag.ToString().Split('|')[1] == typeof(System.Boolean).FullName)
                        {
                            System.Windows.Forms.ComboBox criteriaYesNoBox = new ComboBox();
                            criteriaYesNoBox.Location = textBox.Location;
                            criteriaYesNoBox.Size = textBox.Size;
                            criteriaYesNoBox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_Yes", System.Globalization.CultureInfo.CurrentCulture));
                            criteriaYesNoBox.Items.Add(ResourceManager.GetGlobalResourceObject("Field_No", System.Globalization.CultureInfo.CurrentCulture));
                            criteriaYesNoBox.DropDownStyle = ComboBoxStyle.DropDownList;
                            criteriaYesNoBox.SelectedIndex = 0;
                            panel.Controls.Add(criteriaYesNoBox);
                            panel.Controls.Remove((sender as System.Windows.Forms.TextBox));
                            return;
                        }

                        // Any other criteria tag is unbound by making the box editable and
                        // emptying its text and Tag, so Okay treats it as a literal.
                        textBox.ReadOnly = false;
                        textBox.Text = string.Empty;
                        textBox.Tag = string.Empty;
                    }

                    // if there was an expression and an operator needs reset
                    else
                    {
                        // Unbinding the expression also replaces the criteria control with an
                        // empty text box, since the old criteria may not fit the next expression
                        // type.
                        System.Windows.Forms.TextBox panelTextBox = new System.Windows.Forms.TextBox();
                        panelTextBox.Location = PanelCriteria.Location;
                        panelTextBox.Size = PanelCriteria.Size;
                        panel.Controls.Add(panelTextBox);
                        panel.Controls.Remove(panelCriteria);

                        if (textBox.Location == PanelExpression.Location)
                        {
                            ComboBox operatorCombobox = (ComboBox)panelOperator;

                            if (operatorCombobox != null)
                            {
                                // The reset list has ten entries: the generic operators plus
                                // Contains and Does Not Contain, which LoadGenericOperators leaves
                                // out.
                                operatorCombobox.Items.Clear();
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThan", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_Contains", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture));
                                operatorCombobox.SelectedIndex = 0;
                            }
                        }

                        // The expression box becomes editable again and loses its text and tag.
                        textBox.ReadOnly = false;
                        textBox.Text = string.Empty;
                        textBox.Tag = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// PanelDelete_Click method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // make sure you can't remove them all
                if (ConditionContainerPanel.Controls.Count == 1)
                {
                    // The last remaining row cannot be deleted.
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoRules", System.Globalization.CultureInfo.CurrentCulture));
                }
                PictureBox deleteButton = (PictureBox)sender;
                Panel panel = (Panel)deleteButton.Parent;
                if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_DeleteRule", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_DeleteRuleItem", System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The row is removed only after the user confirms. The flow panel then lays
                    // the remaining rows out again.
                    panel.Parent.Controls.Remove(panel);
                }

                // Whatever row now sits at (3,3) is made to read as the first clause. Its And/Or
                // radios are hidden and its "when" label is shown.
                foreach (Panel conditionPanel in ConditionContainerPanel.Controls)
                {
                    if (conditionPanel.Location == new Point(3, 3))
                    {
                        foreach (Control control in conditionPanel.Controls)
                        {
                            if (control.Location == PanelAndRadioButton.Location || control.Location == PanelOrRadioButton.Location)
                            {
                                control.Visible = false;
                            }
                            else if (control.Location == PanelLabelExpression.Location)
                            {
                                control.Visible = true;
                            }
                        }
                        break;
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex) { CommonFunctions.ShowSoapError(ex); }
            catch (LormevikBusinessException ex) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikSystemException ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (LormevikValidationException ex) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
            catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
        }

        /// <summary>
        /// PanelDelete_MouseLeave method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelDelete_MouseLeave(object sender, EventArgs e)
        {
            // The form's cursor is restored when the pointer leaves a delete icon.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// PanelDelete_MouseEnter method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelDelete_MouseEnter(object sender, EventArgs e)
        {
            // The delete icon is a PictureBox, so the hand cursor marks it as clickable.
            this.Cursor = Cursors.Hand;
        }

        private void lnkLearnMoreBusinessRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A clone of the designer's caption image is passed, so the balloon gets its own copy
            // and not the instance owned by balloonTipLearnMore.
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreBusinessRules, ResourceManager.GetGlobalResourceObject("Message_BusinessRule", System.Globalization.CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject("Message_LearnMoreBusinessRule", System.Globalization.CultureInfo.CurrentCulture), (Image)balloonTipLearnMore.CaptionImage.Clone());
        }

        /// <summary>
        /// Runs on both checking and unchecking, but does work only when the picker is shown or
        /// instances are not allowed.
        /// </summary>
        private void NewRuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // only for repeating
            if (ExistingRuleComboBox.Visible || !_instancesAllowed)
            {
                // Starting a new rule empties the name and the template row, resets the operator
                // list and drops the extra rows.
                if (NewRuleRadioButton.Checked)
                {
                    // user is trying to create a new rule so they might not be able to use the existing expression.
                    txtBusinessRuleName.Text = string.Empty;
                    PanelCriteria.Text = string.Empty;
                    PanelCriteria.Tag = null;
                    PanelExpression.Text = string.Empty;
                    PanelExpression.Tag = null;
                    LoadGenericOperators(PanelOperatorCombo);
                    PanelOperatorCombo.SelectedIndex = 0;

                    // wipe out old information
                    ClearConditionPanels();
                }

                // This runs for either direction of the change, so the enabled states always
                // follow the radios.
                ToggleControlStates();
            }
        }

        private void ExistingRuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Called directly with null arguments to reload the selected rule's rows, then the
            // enabled states are refreshed.
            ExistingRuleComboBox_SelectedIndexChanged(null, null);
            ToggleControlStates();
        }

        private void ExistingRuleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A hidden picker, as in startup rules or when instances are not allowed, never
            // reloads rows.
            if (ExistingRuleComboBox.Visible)
            {
                LoadConditionPanels();
            }
        }

        private void txtBusinessRuleName_TextChanged(object sender, EventArgs e)
        {
            // The remaining-character label is recalculated on every change, including changes
            // made in code such as the name set in the editing constructor.
            UpdateRuleNameLengthLimit();
        }
        #endregion


    }
}
