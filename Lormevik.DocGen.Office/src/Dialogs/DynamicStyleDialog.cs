/*
 * Lets the user define a dynamic style for a Word template, or reuse a saved one. A style has a
 * name, a condition (always, or a business rule) and either a Word quick style or a custom font
 * with paragraph settings. Each constructor fills the combos from the template metadata and the
 * open Word document through LoadValues, then sets enabled states with ToggleRules and
 * ToggleStyles; the editing constructor then applies the given style with LoadDynamicStyle. Okay
 * validates the choices and updates _isRepeatingStyle from the chosen rule. The DynamicStyle
 * property builds the result from the controls each time it is read, using _conditionalFont and
 * _paragraphStyle, which LoadFonts, a loaded style or the font dialog may set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class DynamicStyleDialog : DialogParent
    {
        #region Fields

        /// <summary>
        /// Template whose properties supply the rules, the data source tags and the Word document;
        /// AddConditionProperty writes new rules back through it.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Decides whether repeating styles and rules are offered. It is set by the constructor and
        /// recomputed by SetStyleType from the chosen rule, so IsRepeatingStyle can change once
        /// Okay succeeds.
        /// </summary>
        private bool _isRepeatingStyle;
        /// <summary>
        /// Custom font. It starts as the font of the current Word selection, may be replaced by a
        /// loaded style or by the SelectFont dialog, and is copied into the result only when
        /// "Custom style" is checked.
        /// </summary>
        private ConditionalFont _conditionalFont;
        /// <summary>
        /// Paragraph settings that go with _conditionalFont; it stays null until a loaded style or
        /// the SelectFont dialog sets it.
        /// </summary>
        private ParagraphStyle _paragraphStyle;
        /// <summary>
        /// Style being edited, or null when the first constructor is used; Okay uses it so that an
        /// unchanged name may match its own saved entry.
        /// </summary>
        private DynamicStyle _dynamicStyle;
        /// <summary>
        /// Source of the saved styles shown in the existing-style combo, and of the name lookups
        /// made by Okay and DynamicStyle.
        /// </summary>
        private TemplateStyleProperties _templateStyleProperties;
        private List<string> _SPListFields = new List<string>();
        private string _currentStyleName = string.Empty;

        /// <summary>
        /// Repeating section the style belongs to; repeating rules are filtered against it, and new
        /// styles get it as their TableName.
        /// </summary>
        private string _repeatingSectionName = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// True when the user chose to reuse a saved style rather than define a new one.
        /// </summary>
        public bool IsExisting
        {
            get { return ExistingStyleRadioButton.Checked; }
        }

        public bool IsRepeatingStyle
        {
            get { return _isRepeatingStyle; }
        }

        /// <summary>
        /// Builds a new result on every read. For an existing style, the saved object found by the
        /// combo text is returned as it is, and a name with no match raises a validation exception.
        /// Otherwise a fresh style gets the section name, the XML-encoded new name and the selected
        /// rule, but only if "On business rule" is checked, so "Always" leaves Condition unset. It
        /// then gets either the Word style name or the custom font and paragraph pair.
        /// </summary>
        public DynamicStyle DynamicStyle
        {
            get
            {
                var dynamicStyle = new DynamicStyle();
                if (IsExisting)
                {
                    dynamicStyle = _templateStyleProperties.FindStyleByName(ExistingStyleComboBox.Text);
                    if (dynamicStyle == null)
                        throw new LormevikValidationException(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationStyleNotFound", CultureInfo.CurrentCulture),ExistingStyleComboBox.Text));
                }
                else
                {
                    dynamicStyle.TableName = _repeatingSectionName;
                    dynamicStyle.Name = Tools.EncodeXmlString(NewStyleNameTextBox.Text);
                    if (IsExisting)
                        dynamicStyle.Name = Tools.EncodeXmlString(ExistingStyleComboBox.Text);
                    else{
                        dynamicStyle.Name = Tools.EncodeXmlString(NewStyleNameTextBox.Text);
                    }

                    if (ExistingRuleRadioButton.Checked)
                        dynamicStyle.Condition = (Condition)ExistingRuleComboBox.SelectedItem;


                    // SelectedItem is dereferenced here; Okay rejects an empty Word style
                    // selection while "Word style" is checked.
                    if (SelectStyleRadioButton.Checked)
                        dynamicStyle.WordStyleName = StylesComboBox.SelectedItem.ToString();
                    else if (CustomStyleRadioButton.Checked)
                    {
                        dynamicStyle.ConditionalFont = _conditionalFont;
                        dynamicStyle.ParagraphStyle = _paragraphStyle;
                    }

                }
                return dynamicStyle;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for a new style. The controls must exist before LoadValues fills them, and
        /// the toggles run after loading so that enabled states match the radio buttons that
        /// loading checked.
        /// </summary>
        public DynamicStyleDialog(TemplateMetadata templateMetadata, TemplateStyleProperties templateStyleProperties, bool isRepeatingCondtion, string repeatingSectionName)

        {
            InitializeComponent();
            _templateMetadata = templateMetadata;
            _templateStyleProperties = templateStyleProperties;
            _isRepeatingStyle = isRepeatingCondtion;
            _repeatingSectionName = repeatingSectionName;
            this.LoadValues();
            this.ToggleRules();
            this.ToggleStyles();
        }

        /// <summary>
        /// Constructor for editing. It runs the same steps, then LoadDynamicStyle overlays the
        /// given style's name, rule and formatting. Failures during loading are shown to the user
        /// and not rethrown, so the dialog is still built, possibly with partly filled controls.
        /// </summary>
        public DynamicStyleDialog(TemplateMetadata templateMetadata, TemplateStyleProperties templateStyleProperties, bool isRepeatingCondtion, string repeatingSectionName, DynamicStyle dynamicStyle)
        {
            try
            {
                InitializeComponent();
                _templateMetadata = templateMetadata;
                _templateStyleProperties = templateStyleProperties;
                _isRepeatingStyle = isRepeatingCondtion;
                _repeatingSectionName = repeatingSectionName;
                _dynamicStyle = dynamicStyle;

                this.LoadValues();
                this.ToggleRules();
                this.ToggleStyles();
                this.LoadDynamicStyle(dynamicStyle);
            }
            catch (SoapException ex)
            {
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

        #region Load Values

        /// <summary>
        /// Fills in this order: saved styles, then rules, then LoadStyleConditions, which may
        /// switch off the existing-style choice, then the font of the current selection, then the
        /// Word quick styles.
        /// </summary>
        private void LoadValues()
        {
            this.LoadStyles();
            this.LoadConditions();
            this.LoadStyleConditions();
            this.LoadFonts();
            this.LoadWordStyles();
        }

        /// <summary>
        /// Lists the plain saved styles, and also the repeating ones when the dialog serves a
        /// repeating section. With none, a new style is forced and the existing-style controls are
        /// disabled. Otherwise the first entry is selected and the change handler is called
        /// directly; it loads that style only if "Use existing style" is already checked.
        /// </summary>
        private void LoadStyles()
        {
            var query = new List<DynamicStyle>();
            
            // A null StyleList or RepeatingStyleList is skipped, as LoadStyleConditions allows
            // null lists.
            if (_templateStyleProperties.StyleList != null)
                query.AddRange(_templateStyleProperties.StyleList);

            if (_isRepeatingStyle)
            {
                foreach (var item in _templateStyleProperties.RepeatingStyleList ?? new List<DynamicStyle>())
                {
                    query.Add(item);
                }
                
            }
            if (query == null)
                return;

            if (query.Count == 0)
            {
                NewStyleRadioButton.Checked = true;
                ExistingStyleRadioButton.Enabled = false;
                ExistingStyleComboBox.Enabled = false;
                return;
            }

            foreach (var dynamicStyle in query)
            {
                ExistingStyleComboBox.Items.Add(dynamicStyle);
            }

            ExistingStyleComboBox.SelectedIndex = 0;
            ExistingStyleComboBox_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Rebuilds the rule list from scratch, so it can be called again after a rule is added.
        /// Plain rules are always listed. Repeating rules are listed only for a repeating style,
        /// and only when their name prefix is this section or a tag that holds it.
        /// </summary>
        private void LoadConditions()
        {
            this.ExistingRuleComboBox.Items.Clear();
            var query = new List<Condition>();

            query.AddRange(_templateMetadata.Properties.ConditionDefinition.ConditionList);

            if (_isRepeatingStyle)
            {
                foreach (var item in _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList)
                {
                    bool IsSameRepeatingTable = false;
                    // Repeating rule names carry a tag prefix before the first underscore; for
                    // example "Orders_Late" gives "Orders". A name with no underscore gives the
                    // whole name.
                    string currentTagName = item.Name.Split('_')[0];
                    if (currentTagName == _repeatingSectionName)
                        IsSameRepeatingTable = true;
                    else
                    {
                        // When the prefix names another tag, the rule still applies if this
                        // section is nested at any depth below that tag.
                        var tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(currentTagName);
                        if (tag != null)
                            IsSameRepeatingTable = this.RepeatingTableContainsChild(tag.ChildTags, _repeatingSectionName);
                    }
                    if(IsSameRepeatingTable)
                    query.Add(item);
                }
                
            }
            if (query == null)
                return;

            // With no rules, "Always" is forced and the rule controls are disabled. Otherwise "On
            // business rule" is checked and the first rule is selected, so a new style defaults to
            // a rule whenever one exists.
            if (query.Count == 0)
            {
                AlwaysRadioButton.Checked = true;
                ExistingRuleRadioButton.Enabled = false;
                ExistingRuleComboBox.Enabled = false;
                return;
            }
            ExistingRuleRadioButton.Checked = true;
            ExistingRuleRadioButton.Enabled = true;
            ExistingRuleComboBox.Enabled = true;
            foreach (var condition in query)
            {
                ExistingRuleComboBox.Items.Add(condition);
            }

            ExistingRuleComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Forces a new style when both saved lists are null or empty. Unlike LoadStyles, it counts
        /// the repeating list whatever _isRepeatingStyle is.
        /// </summary>
        private void LoadStyleConditions()
        {
            if (_templateStyleProperties == null || (_templateStyleProperties.StyleList == null || _templateStyleProperties.StyleList.Count == 0) && (_templateStyleProperties.RepeatingStyleList == null || _templateStyleProperties.RepeatingStyleList.Count == 0))
            {
                ExistingStyleRadioButton.Checked = false;
                ExistingStyleRadioButton.Enabled = false;
                ExistingStyleComboBox.Enabled = false;
                NewStyleRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Seeds the custom font with the name and size of the font at the current selection in the
        /// document's active window, so Configure starts from the text the user is on.
        /// </summary>
        private void LoadFonts()
        {
            var font = _templateMetadata.OwnerDocument.ActiveWindow.Selection.Font;
            _conditionalFont = new ConditionalFont(font.Name, font.Size);
        }

        /// <summary>
        /// Lists the local names of the styles that are quick styles and whose Visibility is false.
        /// If there are none, nothing is selected, and Okay rejects "Word style". It runs again
        /// after the Manage styles dialog closes.
        /// </summary>
        private void LoadWordStyles()
        {
            StylesComboBox.Items.Clear();
            object objParent;
            foreach (var styles in _templateMetadata.OwnerDocument.Styles)
            {
                if (((Microsoft.Office.Interop.Word.Style)styles).QuickStyle == true && ((Microsoft.Office.Interop.Word.Style)styles).Visibility == false)
                {
                    StylesComboBox.Items.Add(((Microsoft.Office.Interop.Word.Style)styles).NameLocal);
                    objParent = ((Microsoft.Office.Interop.Word.Style)styles).BaseStyle;
                }
            }
            if (StylesComboBox.Items.Count > 0)
            {
                StylesComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies a style's values into the controls. The name always goes into the new-name box,
        /// but the existing-style choice is made only when this exact object is in the combo. A
        /// null condition selects "Always", and a null custom font selects "Word style".
        /// </summary>
        private void LoadDynamicStyle(DynamicStyle dynamicStyle)
        {
            NewStyleNameTextBox.Text = dynamicStyle.Name;
            // The combo holds the saved DynamicStyle objects, the same ones the styles pane
            // passes in, so a saved style is found and chosen as the existing style.
            if (ExistingStyleComboBox.Items.Contains(dynamicStyle))
            {
                ExistingStyleRadioButton.Checked = true;
                ExistingStyleComboBox.SelectedItem = dynamicStyle;
            }
            if (dynamicStyle.Condition == null)
                AlwaysRadioButton.Checked = true;
            else
            {
                ExistingRuleRadioButton.Checked = true;
                string conditionName = dynamicStyle.Condition.Name;
                // A prefixed rule name is looked up by its second part only; for example
                // "Orders_Late" becomes "Late", and "A_B_C" becomes "B".
                if (conditionName.Contains('_'))
                {
                    conditionName = conditionName.Split('_')[1];
                }
                ExistingRuleComboBox.SelectItem(conditionName);
            }

            if (dynamicStyle.ConditionalFont == null)
            {
                SelectStyleRadioButton.Checked = true;
                StylesComboBox.SelectedItem = dynamicStyle.WordStyleName;
            }
            else
            {
                // Keeps the style's own font and paragraph settings, so both the result and the
                // Configure dialog start from them.
                CustomStyleRadioButton.Checked = true;
                _conditionalFont = dynamicStyle.ConditionalFont;
                _paragraphStyle = dynamicStyle.ParagraphStyle;
            }

        }

        #endregion

        #region Load Helpers

        /// <summary>
        /// Depth-first search of the tag tree for a tag named childTableName. It returns true on
        /// the first match at any depth, and false for a null or empty list.
        /// </summary>
        private bool RepeatingTableContainsChild(List<Tag> childTags, string childTableName)
        {
            if (childTags != null)
            {
                foreach (Tag item in childTags)
                {
                    if (item.Name == childTableName)
                    {
                        return true;
                    }
                    else if (this.RepeatingTableContainsChild(item.ChildTags, childTableName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Toggles

        /// <summary>
        /// The rule combo can be used only while "On business rule" is checked.
        /// </summary>
        private void ToggleRules()
        {
            ExistingRuleComboBox.Enabled = ExistingRuleRadioButton.Checked;
        }

        /// <summary>
        /// The Word style combo is usable only with "Word style", and the Configure link only with
        /// "Custom style".
        /// </summary>
        private void ToggleStyles()
        {
            StylesComboBox.Enabled = SelectStyleRadioButton.Checked;
            SelectFontLinkLabel.Enabled = CustomStyleRadioButton.Checked;
        }

        #endregion

        #region Authored

        /// <summary>
        /// Adds the rule to the repeating or plain list and saves the template properties at once.
        /// Errors are shown to the user, but the caller is not told that the save failed.
        /// </summary>
        private void AddConditionProperty(Condition condition, bool isRepeatingCondition)
        {
            try
            {
                var conditionData = _templateMetadata.Properties.ConditionDefinition;
                if (isRepeatingCondition)
                    conditionData.RepeatingConditionList.Add(condition);
                else
                    conditionData.ConditionList.Add(condition);
                _templateMetadata.SaveProperties();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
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

        /// <summary>
        /// Checks the choices in order and returns false after showing the first failure, so the
        /// dialog can stay open. For a name clash on a new style, any saved style with the typed
        /// name is rejected. When editing, a match is rejected only if the name was changed; for
        /// example, editing "Header" and keeping "Header" passes. It then checks for illegal
        /// characters and a blank name, and that a rule, a Word style or a custom font is chosen,
        /// as each choice needs.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                var isDifferentName = false;
                if (NewStyleRadioButton.Checked)
                {
                    var query = _templateStyleProperties.FindStyleByName(NewStyleNameTextBox.Text);
                    if (_dynamicStyle == null)
                    {
                        if(query != null)
                            isDifferentName = true;   
                    }
                    else if (_dynamicStyle.Name != NewStyleNameTextBox.Text && query != null)
                    {
                        isDifferentName = true;                        
                    }
                }

                if (isDifferentName)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationStyleName", CultureInfo.CurrentCulture));
                }

                if (NewStyleRadioButton.Checked)
                {
                    var results = Validation.ValidateFriendlyName(NewStyleNameTextBox.Text);
                    if (results.Messages.Count > 0)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsName", CultureInfo.CurrentCulture) + Environment.NewLine + results.ToString());
                    }
                    if (string.IsNullOrEmpty(NewStyleNameTextBox.Text.Trim()))
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyStyleName", CultureInfo.CurrentCulture));
                    }

                }
                if (ExistingRuleRadioButton.Checked)
                {
                    if (ExistingRuleComboBox.SelectedItem == null)
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationStyleSelectCondition", CultureInfo.CurrentCulture));
                }
                if (SelectStyleRadioButton.Checked)
                {
                    if (StylesComboBox.SelectedItem == null)
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationStyleSelectOfficeStyle", CultureInfo.CurrentCulture));
                }
                if (CustomStyleRadioButton.Checked)
                {
                    if (_conditionalFont == null)
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationStyleSelectCustomStyle", CultureInfo.CurrentCulture));
                }
                // Runs only once every check has passed, so _isRepeatingStyle changes only when
                // Okay succeeds.
                this.SetStyleType(_dynamicStyle);
                return true;
            }
            catch (SoapException ex)
            {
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
            return false;
        }

        /// <summary>
        /// A chosen rule that is in the repeating list marks the style as repeating, and a plain
        /// rule marks it as not repeating. With "Always", the value given to the constructor is
        /// kept.
        /// </summary>
        private void SetStyleType(DynamicStyle _dynamicStyle)
        {
            if (ExistingRuleRadioButton.Checked && ExistingRuleComboBox.SelectedItem != null)
            {
                var repeatingCondition = (Condition)ExistingRuleComboBox.SelectedItem;
                _isRepeatingStyle = _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList.Contains(repeatingCondition);
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Forces a new style and disables the existing-style controls. The combo's selection
        /// handler is detached while Checked is set, then attached to NewStyleRadioButton. After
        /// this call, later changes to that button also run the handler, which loads a saved style
        /// only while "Use existing style" is checked.
        /// </summary>
        public void DisableExistingStylePicker()
        {
            this.NewStyleRadioButton.CheckedChanged -= ExistingStyleComboBox_SelectedIndexChanged;
            
            this.NewStyleRadioButton.Checked = true;
            this.NewStyleRadioButton.CheckedChanged += ExistingStyleComboBox_SelectedIndexChanged;
            this.ExistingStyleRadioButton.Enabled = false;
            this.ExistingStyleComboBox.Enabled = false;
        }

        #endregion

        #region DisplayDialogs

        /// <summary>
        /// Opens Word's built-in style management dialog with no arguments. Once it returns, the
        /// quick styles are reloaded, because styles may have been added or changed there.
        /// </summary>
        private void ModifyStyleLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var dialog = _templateMetadata.OwnerDocument.Application.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogStyleManagement];
            object Missing = System.Type.Missing;
            dialog.Show(ref Missing);

            this.LoadWordStyles();
        }

        /// <summary>
        /// Opens the rule builder for this section. A newly built rule is added and saved before
        /// the list is rebuilt, so it is already in the combo when selected; a rule the builder
        /// marks as existing is only reselected.
        /// </summary>
        private void ManageRulesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var conditionBuilder = new ConditionBuilder(_templateMetadata, _isRepeatingStyle, _repeatingSectionName,false,true))
            {
                conditionBuilder.ExpressionLabelText = ResourceManager.GetGlobalResourceObject("Condition_WhenStyleRule", CultureInfo.CurrentCulture);
                if (conditionBuilder.ShowDialog() == DialogResult.OK)
                {
                    if (!conditionBuilder.IsExisting)
                        this.AddConditionProperty(conditionBuilder.Condition, conditionBuilder.IsRepeatingCondition);

                    this.LoadConditions();
                    ExistingRuleComboBox.SelectedItem = conditionBuilder.Condition;
                }
            }
        }

        /// <summary>
        /// Edits the custom font and paragraph settings, starting from the current ones; on Cancel
        /// the previous values stay.
        /// </summary>
        private void SelectFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var selectFontDialog = new SelectFont(_conditionalFont, _paragraphStyle))
            {
                if (selectFontDialog.ShowDialog() == DialogResult.OK)
                {
                    _conditionalFont = selectFontDialog.ConditionalFont;
                    _paragraphStyle = selectFontDialog.ParagraphStyle;                    
                }
            }
        }

        #endregion

        #region Controls

        private void StyleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ToggleStyles();
        }

        private void RuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ToggleRules();
        }

        /// <summary>
        /// Also called directly from LoadStyles, with null arguments. It copies the selected saved
        /// style into the controls only while "Use existing style" is checked.
        /// </summary>
        private void ExistingStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ExistingStyleRadioButton.Checked && ExistingStyleComboBox.SelectedItem != null)
            {
                var query = (DynamicStyle)ExistingStyleComboBox.SelectedItem;
                this.LoadDynamicStyle(query);
            }
        }

        /// <summary>
        /// The two style-source buttons share ContentPanel, so checking either one fires this
        /// handler. The rule panel, the style panel and the name box can be used only for a new
        /// style, and the saved-style combo only when reusing one.
        /// </summary>
        private void ExistingStyleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ConditionPanel.Enabled = NewStyleRadioButton.Checked;
            StylePanel.Enabled = NewStyleRadioButton.Checked;
            NewStyleNameTextBox.Enabled = NewStyleRadioButton.Checked;
            ExistingStyleComboBox.Enabled = ExistingStyleRadioButton.Checked;
        }

        #endregion
    }
}
