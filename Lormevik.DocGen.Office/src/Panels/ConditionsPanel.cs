/*
 * Keeps a Word template's condition definitions and the content controls that apply them in step,
 * and shows both as a two-level tree. Top-level nodes carry a Condition from the template metadata
 * and child nodes carry a Word.ContentControl whose Tag is the condition name with the
 * "WMLCondition_" or "WMLRCond_" prefix. Add, edit, delete and reuse each follow the same pattern,
 * whether started from a button, the context menu or a double-click. Each one changes the metadata
 * lists and saves them, inserts or retags content controls, then rebuilds the tree with
 * LoadTemplateConditions and selects the affected condition node again by name. The toolbar
 * buttons and the four context menu items are re-enabled from the current selection after each
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.UtilWord;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.Generation.Common;
using System.Globalization;

namespace Lormevik.DocGen.Office.Panels
{
    public partial class ConditionsPanel : UserControl
    {
        #region Members
        /// <summary>
        /// Word document that owns the template, taken from the metadata. All content controls are
        /// inserted into it or read from it.
        /// </summary>
        private Word.Document _document;
        /// <summary>
        /// Holds the condition lists that AddConditionProperty and DeleteConditionProperty change
        /// and then save through SaveProperties.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Dynamic styles read from the document's custom XML. CheckDynamicStyles and the rename
        /// step in btnEditCondition_Click match their Condition against a condition by name.
        /// </summary>
        private TemplateStyleProperties _templateStyleProperties;
        /// <summary>
        /// Right-click menu for the panel. Its item order (New, Edit, Delete, Re Use) is what
        /// ToggleContextMenuMenues relies on when it enables items by index.
        /// </summary>
        ContextMenu _contextMenuBar;
        /// <summary>
        /// Collects the tags of non-repeating condition instances as LoadConditionInstances meets
        /// them. Entries are appended on every tree load.
        /// </summary>
        List<string> lst = new List<string>();
        #endregion

        #region Constructors
        /// <summary>
        /// The designer controls must exist before the tree can be filled. The style properties
        /// must be loaded before any delete or edit consults them.
        /// </summary>
        public ConditionsPanel(TemplateMetadata templateMetadata)
        {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            _document = templateMetadata.OwnerDocument;
            // When the custom XML part holds no usable "TemplateStyleProperties", deserialisation
            // yields null and an empty set is used, so later style lookups run on empty lists.
            _templateStyleProperties = Serialiser.DeserializeString<TemplateStyleProperties>(UtilCustomXml.GetProperties(_document, "TemplateStyleProperties"));

            if (_templateStyleProperties == null)
            {
                _templateStyleProperties = new TemplateStyleProperties();
            }

            // Fills the tree before the context menu is built, so the first
            // ToggleContextMenuMenues call sees the initial selection state.
            LoadTemplateConditions();

            // Reads the same custom XML again with the same fallback as the lines above.
            LoadTemplateStyles();

            AddContextMenu();
            // The menu is built first, because ToggleContextMenuMenues does nothing while
            // _contextMenuBar is null or empty.
            ToggleContextMenuMenues();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reports why a rule cannot go inside the given content control and returns false. The
        /// message is chosen by the control's Tag prefix: chart, stitch, content (either of the
        /// three document or template prefixes), or a generic tag message. A control without a Tag
        /// is not blocked and returns true.
        /// </summary>
        static bool ShowNestedMessage(Word.ContentControl control)
        {
            if (control.Tag == null)
            {
                // A control without a tag is treated as plain content, so the rule may be dropped
                // there.
                return true;
            }
            if (control.Tag.StartsWith("WMLChart_"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRuleInChart", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (control.Tag.StartsWith("STID_"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRuleInStitch", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (control.Tag.StartsWith("DCCSDOC") || control.Tag.StartsWith("CCSTEMPLATE") || control.Tag.StartsWith("CCSDOC"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRuleInContent", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRuleInTag", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Every tagged control that reaches this method is rejected after its message has been
            // shown.
            return false;
        }
        #endregion

        #region AddConditionProperty
        /// <summary>
        /// Registers a condition in the metadata and saves it. Repeating conditions go to
        /// RepeatingConditionList and the others to ConditionList. Any exception, including a
        /// failed save, is shown to the user rather than passed on, so callers continue as if the
        /// add had worked.
        /// </summary>
        private void AddConditionProperty(Condition condition, bool isRepeatingCondition)
        {
            try
            {
                TemplateConditionDefinition templateConditionDefinition = _templateMetadata.Properties.ConditionDefinition;

                if (isRepeatingCondition)
                {
                    templateConditionDefinition.RepeatingConditionList.Add(condition);
                }
                else
                {
                    templateConditionDefinition.ConditionList.Add(condition);
                }

                // Saves the whole property set after every single add.
                _templateMetadata.SaveProperties();
            }
            catch (System.Web.Services.Protocols.SoapException error)
            {
                CommonFunctions.ShowSoapError(error);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Exception error)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
        }
        #endregion

        #region AddNewCondition_Click
        /// <summary>
        /// Creates a new condition, or picks an existing one, and wraps the current Word selection
        /// in a content control tagged with its prefixed name. The document must be editable and
        /// the selection must not sit inside a blocked content control.
        /// </summary>
        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // CanDropRule has already shown the reason, so the handler just stops here.
                if (!CanDropRule())
                {
                    return;
                }

                string conditionRepeatingSectionName;
                // Whether the selection lies in a repeating section decides the default kind of
                // condition. conditionRepeatingSectionName receives the section's name for the
                // builder.
                bool isRepeatingCondition = CommonFunctions.IsRepeatingObjectInSelection(_templateMetadata, "WMLCondition_", out conditionRepeatingSectionName);

                // Stays empty if the dialog is cancelled, which skips the reselection step further
                // down.
                var _conditionName = string.Empty;

                using (ConditionBuilder frmConditionBuilder = new ConditionBuilder(_templateMetadata, isRepeatingCondition, conditionRepeatingSectionName, false, true))
                {
                    DialogResult result = frmConditionBuilder.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // The dialog may change the kind of condition, so its answer overrides the
                        // earlier guess.
                        isRepeatingCondition = frmConditionBuilder.IsRepeatingCondition;
                        // For example, a non-repeating condition named "Total" gives the tag
                        // "WMLCondition_" plus the encoded name.
                        _conditionName = GetPrefixedConditionName(frmConditionBuilder.Condition, frmConditionBuilder.IsRepeatingCondition);

                        // A condition picked from the existing ones is already in the metadata, so
                        // only a newly built condition is added.
                        if (frmConditionBuilder.IsExisting == false)
                        {
                            AddConditionProperty(frmConditionBuilder.Condition, isRepeatingCondition);
                        }

                        // The new control's tag is the prefixed name, which is what
                        // LoadConditionInstances later uses to attach it under its condition node.
                        // The title is the localized label plus the name, cut to 64 characters.
                        Word.ContentControl contentControl = UtilContentControl.InsertContentControl(_templateMetadata, _document.ActiveWindow.Selection.Range, String.Empty, _conditionName,
                            GetSafeTitle(ResourceManager.GetGlobalResourceObject("Label_Condition", CultureInfo.CurrentCulture) + frmConditionBuilder.ConditionName), false, null);
                        if (contentControl == null)
                        {
                            // No control was created, so the toolbar and tree refresh below are
                            // skipped.
                            return;
                        }
                    }
                }

                ToggleToolbarButtons();
                ToggleContextMenuMenues();
                // The tree is rebuilt from the metadata and the document so the new instance shows
                // up under its condition.
                LoadTemplateConditions();

                try
                {
                    if (_conditionName != string.Empty)
                    {
                        ConditionsTreeView.CollapseAll();
                        // Turns the prefixed tag back into the top-level node name used by
                        // LoadTemplateConditions.
                        string newName = GetConditionNodeName(_conditionName);
                        TreeNode newParentNode = FindConditionByName(ConditionsTreeView.Nodes, newName);
                        ConditionsTreeView.SelectedNode = newParentNode;
                        ConditionsTreeView.SelectedNode.Expand();
                        ConditionsTreeView.HideSelection = false;
                        ConditionsTreeView.Focus();
                    }
                }
                catch (Exception error)
                {
                    // Rethrown, so the outer handlers below deal with it.
                    throw error;
                }
            }
            catch (System.Web.Services.Protocols.SoapException error)
            {
                CommonFunctions.ShowSoapError(error);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Exception) { }
        }
        #endregion

        #region DeleteCondition_Click
        /// <summary>
        /// Deletes either one instance, which removes its content control but keeps the text, or a
        /// whole condition with all its instances and its metadata entry. A condition that any
        /// dynamic style still uses is refused by CheckDynamicStyles. Its validation exception
        /// lands in the matching catch below, so the user sees the style names and nothing is
        /// deleted.
        /// </summary>
        private void btnDeleteCondition_Click(object sender, EventArgs e)
        {
            if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
                {
                    // A child node: only this one content control is removed. The condition
                    // definition stays.
                    if (ConditionsTreeView.SelectedNode.Tag is Word.ContentControl)
                    {
                        if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteConditionInstance", CultureInfo.CurrentCulture) + ConditionsTreeView.SelectedNode.Text + "'?", ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DeleteConditionInstance(ConditionsTreeView.SelectedNode);
                        }
                    }
                    else if (ConditionsTreeView.SelectedNode.Tag is Condition)
                    {
                        Condition selectedCondition = ConditionsTreeView.SelectedNode.Tag as Condition;
                        // Throws before the confirmation prompt when styles depend on this
                        // condition, so the user is never asked.
                        CheckDynamicStyles(selectedCondition);

                        if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteCondition", CultureInfo.CurrentCulture) + ConditionsTreeView.SelectedNode.Text + ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteConditionEnd", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Every instance control under the condition is removed before its
                            // definition, so no tagged control is left behind for a missing
                            // condition.
                            foreach (TreeNode n in ConditionsTreeView.SelectedNode.Nodes)
                            {
                                DeleteConditionInstance(n);
                            }

                            // The instance nodes no longer refer to controls, so they are dropped
                            // before the tree is rebuilt.
                            ConditionsTreeView.SelectedNode.Nodes.Clear();
                            DeleteConditionProperty(selectedCondition);
                        }
                    }
                }

                // Rebuilt whether or not anything was deleted, so the tree matches the document
                // again.
                LoadTemplateConditions();
            }
            catch (System.Web.Services.Protocols.SoapException error)
            {
                CommonFunctions.ShowSoapError(error);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Exception) { }

            // These run after the try block, so the buttons and menu are reset even after an error
            // has been shown.
            ToggleToolbarButtons();
            ToggleContextMenuMenues();
        }


        #endregion

        #region EditCondition_Click
        /// <summary>
        /// Opens the condition builder for the selected condition, or for the selected instance's
        /// parent condition, and writes the result back. A definition node renames and retags all
        /// of its instances. An instance node only retags that one control, and it may be pointed
        /// at another existing condition. If the name changes, dynamic styles that used the old
        /// name are repointed to the new Condition object.
        /// </summary>
        private void btnEditCondition_Click(object sender, EventArgs e)
        {
            if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var _conditionName = string.Empty;

            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
            {
                bool isInstanceSelected = false;
                string isRepeatingConditionInstanceName = string.Empty;
                // The starting guess comes from the Word selection. For a definition node it is
                // corrected from the node's instances below.
                bool isRepeatingCondition = CommonFunctions.IsRepeatingObjectInSelection(_templateMetadata, "WMLCondition_", out isRepeatingConditionInstanceName);

                #region Condition Editing
                Condition condition;
                if (ConditionsTreeView.SelectedNode.Tag is Word.ContentControl)
                {
                    isInstanceSelected = true;
                    // Instance nodes have no Condition of their own, so the parent definition node
                    // supplies it.
                    condition = ConditionsTreeView.SelectedNode.Parent.Tag as Condition;
                }
                else
                {
                    condition = ConditionsTreeView.SelectedNode.Tag as Condition;

                    // Each child's tag prefix sets the repeating flag, and the last child checked
                    // decides it. For a repeating instance with no section name from the
                    // selection, the name comes from the parent content control's tag:
                    // "WMLRSection_Orders" gives "Orders".
                    foreach (TreeNode node in ConditionsTreeView.SelectedNode.Nodes)
                    {
                        if (node.Tag is Word.ContentControl && (node.Tag as Word.ContentControl).Tag.ToString().StartsWith("WMLCondition_"))
                        {
                            isRepeatingCondition = false;
                        }


                        if (node.Tag is Word.ContentControl && (node.Tag as Word.ContentControl).Tag.ToString().StartsWith("WMLRCond_"))
                        {
                            isRepeatingCondition = true;

                            if (String.IsNullOrEmpty(isRepeatingConditionInstanceName))
                            {
                                isRepeatingConditionInstanceName = (node.Tag as Word.ContentControl).ParentContentControl.Tag.Replace("WMLRSection_",string.Empty);
                            }
                        }
                    }
                }

                using (ConditionBuilder frmConditionBuilder = new ConditionBuilder(_templateMetadata, isRepeatingCondition, isRepeatingConditionInstanceName, condition, false, true))
                {
                    // When a definition node is edited, choosing another existing rule is turned
                    // off, so only the condition itself can change.
                    if (!isInstanceSelected)
                    {
                        frmConditionBuilder.DisableExistingRulePicker();
                    }

                    DialogResult result = frmConditionBuilder.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        isRepeatingCondition = frmConditionBuilder.IsRepeatingCondition;
                        _conditionName = GetPrefixedConditionName(frmConditionBuilder.Condition, isRepeatingCondition);

                        try
                        {
                            // For a definition node, every instance is retagged with the new
                            // prefixed name first. Then the old entry is removed and the new one
                            // added, so a rename does not leave both names in the metadata.
                            if (ConditionsTreeView.SelectedNode.Tag is Condition)
                            {
                                foreach ( TreeNode node in ConditionsTreeView.SelectedNode.Nodes)
                                {
                                    UpdateConditionInstance(node.Tag as Word.ContentControl, _conditionName);
                                }

                                DeleteConditionProperty(condition);
                                // The node holds the new Condition until the tree is rebuilt
                                // below.
                                ConditionsTreeView.SelectedNode.Tag = frmConditionBuilder.Condition;
                                AddConditionProperty(frmConditionBuilder.Condition, isRepeatingCondition);
                            }
                            else if (ConditionsTreeView.SelectedNode.Tag is Microsoft.Office.Interop.Word.ContentControl)
                            {
                                // A condition picked from the existing ones is already stored, so
                                // only a newly built one is added before the instance is retagged.
                                if (frmConditionBuilder.IsExisting == false)
                                {
                                    AddConditionProperty(frmConditionBuilder.Condition, isRepeatingCondition);
                                }

                                UpdateConditionInstance(ConditionsTreeView.SelectedNode.Tag as Word.ContentControl, _conditionName);
                            }

                            // Names are compared, not objects. Styles are only repointed when the
                            // edit changed the name.
                            if (condition.Name != frmConditionBuilder.Condition.Name)
                            {
                                var definedStyles = _templateStyleProperties.StyleList.Where(s => s.Condition.Name == condition.Name).ToList();
                                definedStyles.AddRange(_templateStyleProperties.RepeatingStyleList.Where(s => s.Condition.Name == condition.Name).ToList());

                                foreach (DynamicStyle style in definedStyles)
                                {
                                    style.Condition = frmConditionBuilder.Condition;
                                }
                            }
                        }
                        catch (System.Web.Services.Protocols.SoapException error)
                        {
                            CommonFunctions.ShowSoapError(error);
                        }
                        catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
                        {
                            CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
                        }
                        catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
                        {
                            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
                        }
                        catch (Exception) { }
                    }

                     // Recomputed after the dialog whatever its result, using the dialog's
                     // Condition, so the reselection below still has a name to look for.
                     _conditionName = GetPrefixedConditionName(frmConditionBuilder.Condition, isRepeatingCondition);
                }
                #endregion
            }
            ToggleToolbarButtons();
            // The tree is reloaded after the buttons are toggled, so the toggle reflects the node
            // selected before the reload.
            LoadTemplateConditions();
            ToggleContextMenuMenues();

            try
            {
                ConditionsTreeView.CollapseAll();
                // Maps the prefixed tag back to the top-level node name, as in
                // btnAddCondition_Click.
                string newName = GetConditionNodeName(_conditionName);
                TreeNode newParentNode = FindConditionByName(ConditionsTreeView.Nodes, newName);
                ConditionsTreeView.SelectedNode = newParentNode;
                ConditionsTreeView.SelectedNode.Expand();
                ConditionsTreeView.HideSelection = false;
                ConditionsTreeView.Focus();
            }
            catch (System.Web.Services.Protocols.SoapException error)
            {
                CommonFunctions.ShowSoapError(error);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Exception) { }
        }
        #endregion

        #region ReUse Condition
        /// <summary>
        /// Inserts another instance of the selected top-level condition around the current Word
        /// selection without opening the builder. The metadata is not changed, because the
        /// condition is already defined. The prefix depends only on whether the selection lies in a
        /// repeating section. The button and menu item are disabled for child nodes, so
        /// SelectedNode.Tag is expected to be a Condition here.
        /// </summary>
        private void btnReUseCondition_Click(object sender, EventArgs e)
        {
            var _conditionName = string.Empty;
            string conditionRepeatingSectionName;

            Lormevik.DocGen.Contracts.Condition condition = ConditionsTreeView.SelectedNode.Tag as Lormevik.DocGen.Contracts.Condition;
            bool isRepeatingCondition = CommonFunctions.IsRepeatingObjectInSelection(_templateMetadata, "WMLCondition_", out conditionRepeatingSectionName);

            using (ConditionBuilder frmConditionBuilder = new ConditionBuilder(_templateMetadata, isRepeatingCondition, conditionRepeatingSectionName, false, true))
            {
                // The builder is created but not shown. Okay() is called on it directly.
                frmConditionBuilder.Okay();
                _conditionName = GetPrefixedConditionName(condition, isRepeatingCondition);

                // Same tag and title rules as btnAddCondition_Click, with the title built from the
                // existing condition's name.
                Word.ContentControl contentControl = UtilContentControl.InsertContentControl(_templateMetadata, _document.ActiveWindow.Selection.Range, String.Empty, _conditionName,
                    GetSafeTitle(ResourceManager.GetGlobalResourceObject("Label_Condition", CultureInfo.CurrentCulture) + condition.Name), false, null);
            }

            ToggleToolbarButtons();
            ToggleContextMenuMenues();
            // The tree is rebuilt so the new instance appears before the condition node is
            // reselected.
            LoadTemplateConditions();

            try
            {
                if (_conditionName != string.Empty)
                {
                    ConditionsTreeView.CollapseAll();
                    string newName = GetConditionNodeName(_conditionName);
                    TreeNode newParentNode = FindConditionByName(ConditionsTreeView.Nodes, newName);
                    ConditionsTreeView.SelectedNode = newParentNode;
                    ConditionsTreeView.SelectedNode.Expand();
                    ConditionsTreeView.HideSelection = false;
                    ConditionsTreeView.Focus();
                }
            }
            catch (Exception error)
            {
                // Nothing in this handler catches the rethrown exception.
                throw error;
            }
        }
        #endregion

        #region CanDropRule
        /// <summary>
        /// Checks whether a rule may be added at the current position, judged by the first parent
        /// content control that UtilContentControl finds in the document. Having no parent, an
        /// untagged parent, or a style, condition, lock, table or any "WMLR"-prefixed parent allows
        /// it. Any other tag shows a message through ShowNestedMessage and returns false.
        /// </summary>
        private bool CanDropRule()
        {
            Word.ContentControl firstParent = UtilContentControl.GetFirstParentContentControl(_document);

            // "WMLR" matches every tag that starts with those letters, which includes both
            // "WMLRCond_" and "WMLRSection_".
            if (firstParent == null || firstParent.Tag == null || firstParent.Tag.StartsWith("WMLStyle_") || firstParent.Tag.StartsWith("WMLCondition_") || firstParent.Tag.StartsWith("WMLLock_")
                || firstParent.Tag.StartsWith("WMLTable_") || firstParent.Tag.StartsWith("WMLR"))
            {
                return true;
            }

            return ShowNestedMessage(firstParent);
        }
        #endregion

        #region CheckDynamicStyles
        /// <summary>
        /// This method checks if this condition is used as a dynamic style to determine whether deleting it is allowed or not.
        /// </summary>
        private void CheckDynamicStyles(Contracts.Condition condition)
        {
            // Matches on Condition.Name in both style lists. A condition used by a normal style
            // and a repeating style lists both style names.
            List<DynamicStyle> dynamicStyles = _templateStyleProperties.StyleList.Where(s => s.Condition.Name == condition.Name).ToList();
            dynamicStyles.AddRange(_templateStyleProperties.RepeatingStyleList.Where(s => s.Condition.Name == condition.Name).ToList());

            if (dynamicStyles.Count > 0)
            {
                string styleNames = string.Empty;

                foreach (DynamicStyle style in dynamicStyles)
                {
                    // Builds a comma-separated list: styles "Red" and "Bold" give "Red, Bold".
                    if (!string.IsNullOrEmpty(styleNames))
                    {
                        styleNames += ", ";
                    }

                    styleNames += style.Name;
                }

                // Callers catch this as a validation error and show the formatted message, which
                // stops the delete.
                throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationDeleteCondition", CultureInfo.CurrentCulture), styleNames));
            }
        }
        #endregion

        #region ConditionsTreeView_AfterSelect
        /// <summary>
        /// Enables the three action buttons for any node that carries a tag. Selecting an instance
        /// node also selects its content control's range in Word, so the user sees where it is.
        /// </summary>
        private void ConditionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
            {
                btnDeleteCondition.Enabled = true;
                btnEditCondition.Enabled = true;
                btnReUseCondition.Enabled = true;

                if (ConditionsTreeView.SelectedNode.Tag is Word.ContentControl)
                {
                    SelectRange((ConditionsTreeView.SelectedNode.Tag as Word.ContentControl).Range);
                }
            }
            else
            {
                btnDeleteCondition.Enabled = false;
                btnEditCondition.Enabled = false;
                btnReUseCondition.Enabled = false;
            }

            // Reuse only makes sense for a top-level condition, so it is turned off for any child
            // node.
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Parent != null)
            {
                btnReUseCondition.Enabled = false;
            }

            ToggleContextMenuMenues();
        }
        #endregion

        #region ConditionsTreeView_DoubleClick
        private void ConditionsTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
            {
                // Passes null sender and args, which btnEditCondition_Click does not read.
                btnEditCondition_Click(null, null);
            }
        }
        #endregion

        #region DeleteConditionInstance
        /// <summary>
        /// Removes one instance's content control from the document. Nodes without a content
        /// control tag are ignored.
        /// </summary>
        private void DeleteConditionInstance(TreeNode currentNode)
        {
            Word.ContentControl contentControl = currentNode.Tag as Word.ContentControl;

            if (contentControl != null)
            {
                // Word will not delete a locked content control, so the lock is released first.
                contentControl.LockContentControl = false;
                contentControl.Delete(false); // this will delete content controle and keep its content
                // Clears the node's tag so the node no longer points at the deleted control.
                currentNode.Tag = null;
            }
        }
        #endregion

        #region DeleteConditionProperty
        /// <summary>
        /// Removes the first entry with a matching name from each list, normal and repeating, then
        /// saves. A condition listed in both is removed from both. SaveProperties runs even when no
        /// definition exists or nothing matched.
        /// </summary>
        private void DeleteConditionProperty(Condition condition)
        {
            TemplateConditionDefinition templateRuleDefinition = _templateMetadata.Properties.ConditionDefinition;

            if (templateRuleDefinition != null)
            {
                Condition conditionToRemove = templateRuleDefinition.ConditionList.FirstOrDefault(c => c.Name == condition.Name);
                if (conditionToRemove != null)
                {
                    templateRuleDefinition.ConditionList.Remove(conditionToRemove);
                }

                Condition repeatingConditionToRemove = templateRuleDefinition.RepeatingConditionList.FirstOrDefault(c => c.Name == condition.Name);
                if (repeatingConditionToRemove != null)
                {
                    templateRuleDefinition.RepeatingConditionList.Remove(repeatingConditionToRemove);
                }
            }

            _templateMetadata.SaveProperties();
        }
        #endregion

        #region FindConditionByName
        /// <summary>
        /// Finds a node by its Name in the given collection only, not in child nodes. Callers pass
        /// ConditionsTreeView.Nodes, so only condition nodes are searched. Returns the first match,
        /// or null.
        /// </summary>
        private TreeNode FindConditionByName(TreeNodeCollection nodeCollection, string conditionName)
        {
            TreeNode nodeFound = null;

            foreach (TreeNode n in nodeCollection)
            {
                if (n.Name == conditionName)
                {
                    nodeFound = n;
                    break;
                }
            }

            return nodeFound;
        }
        #endregion

        #region GetLastInstanceNumber
        /// <summary>
        /// Returns the highest number among the child captions of the form "&lt;label&gt;
        /// &lt;n&gt;", or 0 when there are none. Children "Instance 1" and "Instance 3" give 3, so
        /// the next instance becomes 4.
        /// </summary>
        private int GetLastInstanceNumber(TreeNode conditionNode)
        {
            int instanceNumber = 0;

            foreach (TreeNode n in conditionNode.Nodes)
            {
                if (n.Text.Contains(' '))
                {
                    // Takes the second space-separated word as the number.
                    int number = Convert.ToInt16(n.Text.Split(' ')[1]);

                    if (number > instanceNumber)
                    {
                        instanceNumber = number;
                    }
                }
            }

            return instanceNumber;
        }
        #endregion

        #region GetPrefixedConditionName
        /// <summary>
        /// Builds the content control tag for a condition. Repeating conditions use "WMLRCond_" and
        /// the rest use "WMLCondition_", followed by the name through EncodeXmlString.
        /// LoadConditionInstances and GetConditionNodeName depend on these two prefixes.
        /// </summary>
        private string GetPrefixedConditionName(Condition condition, bool isRepeatingCondition)
        {
            if (isRepeatingCondition)
            {
                return "WMLRCond_" + condition.Name.EncodeXmlString();
            }

            return "WMLCondition_" + condition.Name.EncodeXmlString();
        }

        /// <summary>
        /// The tree node name of a prefixed rule tag, named as LoadTemplateConditions names the
        /// nodes: "WMLCondition_Total" gives "Total", "WMLRCond_Orders_Total" gives "Total".
        /// </summary>
        private static string GetConditionNodeName(string prefixedName)
        {
            // The first Substring drops the prefix up to the first underscore. The ternary then
            // drops one more underscore-separated part when there is one, matching the node names
            // LoadTemplateConditions builds.
            string name = prefixedName.Substring(prefixedName.IndexOf('_') + 1).DecodeXmlString();
            return name.Contains("_") ? name.Remove(0, name.IndexOf("_") + 1) : name;
        }
        #endregion

        #region GetSafeTitle
        /// <summary>
        /// Cuts a content control title to its first 64 characters. A 70-character title keeps
        /// characters 0 to 63, and shorter titles are returned unchanged.
        /// </summary>
        private string GetSafeTitle(string title)
        {
            if (title.Length > 64)
            {
                return title.Substring(0, 64);    
            }

            return title;
        }
        #endregion

        #region LoadTemplateConditions
        /// <summary>
        /// Rebuilds the tree on demand, so it reflects content controls that were changed in Word
        /// since the last load.
        /// </summary>
        private void lnkRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadTemplateConditions();
        }
        #endregion



        #region LoadConditionInstances
        /// <summary>
        /// Adds one child node for a rich text content control tagged with a condition prefix. It
        /// goes under the top-level node whose Name matches the tag after GetConditionNodeName.
        /// Controls of other types, untagged controls, other tags and tags with no matching
        /// condition node are skipped.
        /// </summary>
        private void LoadConditionInstances(Word.ContentControl control)
        {
            if (control.Type == Word.WdContentControlType.wdContentControlRichText && control.Tag != null)
            {
                var _ConditionTag = string.Empty;

                if (control.Tag.StartsWith("WMLCondition_"))
                {
                    // Only non-repeating instance tags are recorded in lst.
                    lst.Add(control.Tag);
                    _ConditionTag = GetConditionNodeName(control.Tag);
                }
                else if (control.Tag.StartsWith("WMLRCond_"))
                {
                    _ConditionTag = GetConditionNodeName(control.Tag);
                }

                if (!string.IsNullOrEmpty(_ConditionTag))
                {
                    TreeNode selectedConditionNode = FindConditionByName(ConditionsTreeView.Nodes, _ConditionTag);

                    if (selectedConditionNode != null)
                    {
                        // Instances under one condition are numbered by load order, one past the
                        // highest existing number, so the captions are "<label> 1", "<label> 2"
                        // and so on.
                        string instanceNo = ResourceManager.GetGlobalResourceObject("Label_Instance", CultureInfo.CurrentCulture) + " " + (GetLastInstanceNumber(selectedConditionNode) + 1).ToString();
                        // Image index 1 is the instance icon. Index 0 is used for condition nodes.
                        TreeNode node = new TreeNode(instanceNo, 1, 1);
                        selectedConditionNode.Nodes.Add(node);
                        // The node keeps the live content control, which selection, edit and
                        // delete later act on.
                        node.Tag = control;
                    }
                }
            }
        }
        #endregion

        #region LoadTemplateConditions
        /// <summary>
        /// Rebuilds the whole tree. The condition definitions are added first as sorted top-level
        /// nodes, then each content control in the document is attached under its condition. Any
        /// error is shown rather than thrown, and the tree may then be partly filled.
        /// </summary>
        private void LoadTemplateConditions()
        {
            // Cleared before the try block, so a failed load leaves the tree empty or partial
            // rather than stale.
            ConditionsTreeView.Nodes.Clear();

            try
            {
                if (_templateMetadata.Properties.ConditionDefinition == null)
                {
                    // Creates an empty definition on first use, so the lists below can always be
                    // enumerated.
                    _templateMetadata.Properties.ConditionDefinition = new TemplateConditionDefinition();
                }

                TemplateConditionDefinition templateConditionDefinition = _templateMetadata.Properties.ConditionDefinition;

                // load all controls.
                List<Word.ContentControl> controls = UtilContentControl.GetContentControls(_document, false);

                // Repeating conditions come first and normal ones second. When both map to the
                // same node name, the normal condition's Tag, set later, is the one kept.
                List<Condition> templateConditions = new List<Condition>();
                templateConditions.AddRange(templateConditionDefinition.RepeatingConditionList);
                templateConditions.AddRange(templateConditionDefinition.ConditionList);

                foreach (Condition c in templateConditions)
                {
                    string conditionName = c.Name;
                    // Strips everything up to the first underscore: "Orders_Total" becomes
                    // "Total". This is the same name GetConditionNodeName derives from the tag.
                    if (conditionName.Contains("_"))
                    {
                        conditionName = c.Name.Remove(0, c.Name.IndexOf("_") + 1);
                    }
                    // Reuses an existing node with that name, so two conditions with the same
                    // derived name share one node.
                    TreeNode selectedConditionNode = FindConditionByName(ConditionsTreeView.Nodes, conditionName);

                    if (selectedConditionNode == null)
                    {
                        selectedConditionNode = new TreeNode(conditionName, 0, 0);
                        ConditionsTreeView.Nodes.Add(selectedConditionNode);
                    }

                    selectedConditionNode.Name = conditionName;
                    selectedConditionNode.Tag = c;
                }

                // Sorting happens before instances are attached, so only the condition order is
                // affected here.
                ConditionsTreeView.Sort();

                // Load instances of conditions.
                foreach (Word.ContentControl c in controls)
                {
                    LoadConditionInstances(c);
                }

                // Expands every node so every instance is visible after each reload.
                ConditionsTreeView.ExpandAll();
            }
            catch (System.Web.Services.Protocols.SoapException error)
            {
                CommonFunctions.ShowSoapError(error);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException error)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException error)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + System.Environment.NewLine + error.Message);
            }
            catch (Exception) { }
            finally
            {
                // The cursor is reset whether the load succeeded or failed.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region LoadTemplateStyles
        /// <summary>
        /// Reloads the dynamic style definitions from the document's custom XML. It falls back to
        /// an empty set when nothing deserialises.
        /// </summary>
        private void LoadTemplateStyles()
        {
            _templateStyleProperties = Serialiser.DeserializeString<TemplateStyleProperties>(UtilCustomXml.GetProperties(_document, "TemplateStyleProperties"));

            if (_templateStyleProperties == null)
            {
                _templateStyleProperties = new TemplateStyleProperties();
            }
        }
        #endregion

        #region ToggleToolbarButtons
        /// <summary>
        /// Enables Edit and Delete only when a condition definition node is selected. Instance
        /// nodes disable them here, unlike ConditionsTreeView_AfterSelect, which enables them for
        /// any tagged node.
        /// </summary>
        private void ToggleToolbarButtons()
        {
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null && ConditionsTreeView.SelectedNode.Tag is Condition)
            {
                btnDeleteCondition.Enabled = true;
                btnEditCondition.Enabled = true;
            }
            else
            {
                btnDeleteCondition.Enabled = false;
                btnEditCondition.Enabled = false;
            }
        }
        #endregion

        #region ToggleContextMenus
        /// <summary>
        /// Enables or disables Edit, Delete and Re Use by their index 1, 2 and 3, in the order
        /// AddContextMenu adds them. New, at index 0, is never changed. Re Use is turned off for
        /// child nodes, as in ConditionsTreeView_AfterSelect.
        /// </summary>
        private void ToggleContextMenuMenues()
        {
            if (_contextMenuBar != null && _contextMenuBar.MenuItems.Count > 0)
            {
                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
                {
                    _contextMenuBar.MenuItems[1].Enabled = true;
                    _contextMenuBar.MenuItems[2].Enabled = true;
                    _contextMenuBar.MenuItems[3].Enabled = true;
                }
                else
                {
                    _contextMenuBar.MenuItems[1].Enabled = false;
                    _contextMenuBar.MenuItems[2].Enabled = false;
                    _contextMenuBar.MenuItems[3].Enabled = false;
                }
                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Parent != null)
                {
                    _contextMenuBar.MenuItems[3].Enabled = false;
                }
            }
        }
        #endregion

        #region AddContextMenu
        /// <summary>
        /// Get the context menu items by code.
        /// </summary>
        private void AddContextMenu()
        {
            // Each call appends four items. The menu must be null or empty beforehand for the
            // indices used in ToggleContextMenuMenues to stay right, which is why ResetContextMenu
            // disposes and clears it first.
            if (_contextMenuBar == null)
            {
                _contextMenuBar = new ContextMenu();
            }

            MenuItem menuItemNew = new MenuItem("mnuNew");
            menuItemNew.Text = "New";
            // Each menu item reuses its button's handler, so the menu and buttons share the same
            // checks and behaviour.
            menuItemNew.Click += new System.EventHandler(btnAddCondition_Click);
            _contextMenuBar.MenuItems.Add(menuItemNew);

            MenuItem menuItemEdit = new MenuItem("mnuEdit");
            menuItemEdit.Text = "Edit";
            menuItemEdit.Click += new System.EventHandler(btnEditCondition_Click);
            _contextMenuBar.MenuItems.Add(menuItemEdit);

            MenuItem menuItemDelete = new MenuItem("mnuDelete");
            menuItemDelete.Text = "Delete";
            menuItemDelete.Click += new System.EventHandler(btnDeleteCondition_Click);
            _contextMenuBar.MenuItems.Add(menuItemDelete);

            MenuItem menuItemReUse = new MenuItem("mnuReUse");
            menuItemReUse.Text = "Re Use";
            menuItemReUse.Click += new System.EventHandler(btnReUseCondition_Click);
            _contextMenuBar.MenuItems.Add(menuItemReUse);

            this.ContextMenu = _contextMenuBar;
        }
        #endregion

        #region UpdateConditionInstance
        /// <summary>
        /// Points an instance control at a condition. The tag becomes the prefixed name. The title
        /// becomes the localized label plus the text after the last underscore, cut to 64
        /// characters, so "WMLRCond_Orders_Total" gives the label followed by "Total".
        /// </summary>
        private void UpdateConditionInstance(Word.ContentControl instanceControl, string conditionName)
        {
            Word.ContentControl control = instanceControl;
            control.Title = GetSafeTitle(ResourceManager.GetGlobalResourceObject("Label_Condition", CultureInfo.CurrentCulture) + conditionName.Substring(conditionName.LastIndexOf('_') + 1, (conditionName.Length - conditionName.LastIndexOf('_') - 1)));
            control.Tag = conditionName;
        }
        #endregion

        #region ConditionsTreeView_MouseUp
        /// <summary>
        /// A left-button release rebuilds the context menu, so its enabled items match whatever the
        /// click just selected.
        /// </summary>
        private void ConditionsTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ResetContextMenu();
            }
        }
        #endregion

        #region Reset Context Menu
        /// <summary>
        /// The old menu is disposed and cleared, so AddContextMenu builds a fresh four-item menu
        /// instead of appending to the old one.
        /// </summary>
        private void ResetContextMenu()
        {
            _contextMenuBar.Dispose();
            _contextMenuBar = null;

            AddContextMenu();
            ToggleContextMenuMenues();
        }
        #endregion

        #region ConditionsTreeView_NodeMouseClick
        /// <summary>
        /// A right click selects the node under the mouse, so AfterSelect runs and the context menu
        /// acts on the clicked node rather than on the previous selection.
        /// </summary>
        private void ConditionsTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ConditionsTreeView.SelectedNode = e.Node;
            }
        }
        #endregion

        #region SelectRange
        /// <summary>
        /// Selects a content control's range in Word. Outside Normal view, it first moves the
        /// window's seek view to the current page header or footer when the range lies in one.
        /// Other values of the header/footer information leave the seek view unchanged.
        /// </summary>
        private void SelectRange(Word.Range range)
        {
            Word.Window currentWindow = _document.ActiveWindow;

            if (currentWindow.View.Type != Word.WdViewType.wdNormalView)
            {
                // Asks Word which kind of header or footer, if any, contains the range.
                int headerFooterType = range.get_Information(Word.WdInformation.wdHeaderFooterType);

                // wdHeaderFooterType reports 0, 1 and 4 for headers and 2, 3 and 5 for footers.
                if (headerFooterType == 0
                    || headerFooterType == 1
                    || headerFooterType == 4)
                {
                    currentWindow.View.SeekView = Word.WdSeekView.wdSeekCurrentPageHeader;
                }

                if (headerFooterType == 2
                    || headerFooterType == 3
                    || headerFooterType == 5)
                {
                    currentWindow.View.SeekView = Word.WdSeekView.wdSeekCurrentPageFooter;
                }
            }

            // Runs in every view, after any header or footer switch.
            range.Select();
        }

        #endregion
    }
}
