/*
 * Lists the template's dynamic styles and the places where they are applied, and lets the user
 * create, edit and delete them. The style definitions live as a serialized TemplateStyleProperties
 * object in the document's custom XML. Their applied instances are rich-text content controls
 * whose tags start with WMLStyle_ or WMLRStyle_. LoadTemplateStyles rebuilds the tree from both
 * sources and refreshes _templateStyleProperties. Top-level nodes carry a DynamicStyle in Tag and
 * child nodes carry a ContentControl. The New, Edit and Delete handlers each check that the
 * document is editable, change the document and the in-memory lists, write the whole object back
 * through AddStyleProperty or DeleteStyleProperty, and then reload the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.UtilWord;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Panels {
    public partial class StylesPanel : UserControl {
        /// <summary>
        /// Template context used for the editability checks, the dialogs and content-control
        /// insertion; its OwnerDocument is where the style properties are saved.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Taken from templateMetadata.OwnerDocument in the constructor; used to read the custom
        /// XML, list the content controls and reach the active selection.
        /// </summary>
        private Document _document;
        /// <summary>
        /// In-memory copy of both style lists, replaced on every LoadTemplateStyles.
        /// AddStyleProperty and DeleteStyleProperty change it and then serialize the whole object
        /// back, so it must match the document before they run.
        /// </summary>
        private TemplateStyleProperties _templateStyleProperties;
        
        /// <summary>
        /// templateMetadata must not be null, because its OwnerDocument is read straight away; the
        /// tree is filled while the panel is being constructed.
        /// </summary>
        public StylesPanel(TemplateMetadata templateMetadata) {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            _document = templateMetadata.OwnerDocument;

            // Must run after InitializeComponent, which creates StylesTreeView, and after
            // _document is set, because the load reads from both.
            LoadTemplateStyles();
        }

        #region DynamicStyles
        /// <summary>
        /// Inserts a new instance of a new or existing style at the current selection. The tree and
        /// buttons are refreshed only if the handler gets past the dialog block, including when the
        /// dialog is cancelled.
        /// </summary>
        private void btnAddStyle_Click(object sender, EventArgs e) {
            try {
                // Validate if the document is shared by the current user.
                if(!CommonFunctions.IsDocumentEditable(_templateMetadata)) {
                    MessageBox.Show(
                        ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"),
                        ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                     );
                    // Leaves before any dialog is shown and without refreshing the tree.
                    return;
                }

                // Check if the user can create a style at the current cursor position.
                if(!CanDropStyle()) return;

                // Validate if the current range is inside a repeating condition.
                string repeatingCondition;
                // When the selection lies inside a WMLCondition_ repeating object,
                // repeatingCondition receives its name, and the dialog uses it as its starting
                // state.
                bool isRepeatingCondition = CommonFunctions.IsRepeatingObjectInSelection(_templateMetadata, "WMLCondition_", out repeatingCondition);

                // Proceed to show the acutal dynamic style dialog.
                using(DynamicStyleDialog dialog = new DynamicStyleDialog(_templateMetadata, _templateStyleProperties, isRepeatingCondition, repeatingCondition)) {
                    if(dialog.ShowDialog() == DialogResult.OK) {
                        // The dialog can change the repeating choice, so its answer decides both
                        // the tag prefix and which list the style goes into.
                        isRepeatingCondition = dialog.IsRepeatingStyle;
                        // For a non-repeating style named Header this gives WMLStyle_ followed by
                        // the encoded Header; a repeating style is keyed by its TagName instead of
                        // its Name.
                        string prefixedStyleName = GetPrefixedStyleName(dialog.DynamicStyle, isRepeatingCondition);

                        // When the user picked a style that already exists, only a new content
                        // control is inserted and the custom XML is left unchanged.
                        if(!dialog.IsExisting) {
                            // If a new style is created, add it to the custom XML document.
                            AddStyleProperty(dialog.DynamicStyle, isRepeatingCondition);
                        }

                        // Insert the actual style tag. Use the WMLStyle_ prefix so that this is recognized as a dynamic style instance.
                        ContentControl newInstance = UtilContentControl.InsertContentControl(_templateMetadata, _document.ActiveWindow.Selection.Range,
                            string.Empty,
                            prefixedStyleName,
                            ResourceManager.GetGlobalResourceObject("Label_DymanicStyle") + dialog.DynamicStyle.Name,
                            false, // Do not trim the document.
                            null
                        );

                        // A failed insert returns here, so the button toggle and the reload below
                        // are skipped.
                        if(newInstance == null)
                            return;
                    }
                }
                // Update toolbar buttons.
                ToggleToolbarButtons();

                // Load the template styles.
                LoadTemplateStyles();
            } catch(SoapException ex) {
                // Each known exception type is shown with its own message. Any other exception
                // ends the handler silently and skips the refresh.
                CommonFunctions.ShowSoapError(ex);
            } catch(LormevikBusinessException ex) {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
            } catch(LormevikValidationException ex) {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
            } catch(Exception) { }
        }

        /// <summary>
        /// Edits either a whole style, where every instance is retagged and the stored definition
        /// is replaced, or a single instance, which is retagged to the style chosen in the dialog.
        /// Afterwards the tree is reloaded and the node is selected again.
        /// </summary>
        private void btnEditStyle_Click(object sender, EventArgs e) {
            // Validate if the document is shared by the current user.
            if(!CommonFunctions.IsDocumentEditable(_templateMetadata)) {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"),
                    ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                 );
                // Returns without reloading the tree.
                return;
            }

            // Declared outside the selection check so the reselection step after the reload can
            // use it; it stays empty when no tagged node is selected.
            string currentStyleName = string.Empty;

            // Without a tagged selection the handler skips straight to the refresh and reselection
            // steps.
            if(StylesTreeView.SelectedNode != null && StylesTreeView.SelectedNode.Tag != null) {
                string tableTagName = string.Empty;
                // If the selected tag is made up of a "parent" and "instance" nodes, disable the existing style picker.
                // This way we know if you're editing a style or a style instance.
                DynamicStyle dynamicStyle;
                bool isDynamicStyleInstance = false;
                // An instance node carries the content control, so its style definition is read
                // from the parent style node.
                if(StylesTreeView.SelectedNode.Tag is ContentControl) {
                    isDynamicStyleInstance = true;
                    dynamicStyle = StylesTreeView.SelectedNode.Parent.Tag as DynamicStyle;
                } else {
                    dynamicStyle = StylesTreeView.SelectedNode.Tag as DynamicStyle;
                }
                currentStyleName = dynamicStyle.Name.Trim();

                // The tree tags hold the same objects that LoadTemplateStyles took from these
                // lists, so this lookup relies on the tree having been built from the current
                // _templateStyleProperties.
                bool isRepeatingStyle = _templateStyleProperties.RepeatingStyleList.Contains(dynamicStyle);

                // For a repeating style, its TableName is passed to the dialog as the tag name.
                if(isRepeatingStyle) tableTagName = dynamicStyle.TableName;

                using(DynamicStyleDialog dialog = new DynamicStyleDialog(_templateMetadata, _templateStyleProperties, isRepeatingStyle, tableTagName, dynamicStyle)) {
                    // When a style node is being edited, the picker is disabled so the dialog
                    // changes this style instead of switching to another one.
                    if(!isDynamicStyleInstance) dialog.DisableExistingStylePicker();

                    if(dialog.ShowDialog() == DialogResult.OK) {
                        // The dialog's choice decides both the prefix written to the instances and
                        // which list the updated style goes into.
                        isRepeatingStyle = dialog.IsRepeatingStyle;
                        try {
                            // If the selected tag is a tag name, update all instances.
                            if(StylesTreeView.SelectedNode.Tag is DynamicStyle) {
                                // Update all instances.
                                foreach(TreeNode childInstanceNode in StylesTreeView.SelectedNode.Nodes) {
                                    UpdateStyleInstance(childInstanceNode.Tag as ContentControl, dialog.DynamicStyle, isRepeatingStyle);
                                }
                                // Delete the style from the custom XML and re-add the style so that the updated version is saved.
                                DeleteStyleProperty(dynamicStyle);

                                // Replacing the Tag with the edited style keeps the ContentControl
                                // check below false, so a style node never runs through the
                                // instance branch as well.
                                StylesTreeView.SelectedNode.Tag = dialog.DynamicStyle;

                                AddStyleProperty(dialog.DynamicStyle, isRepeatingStyle);
                            }

                            // If the selected tag is a style instance.
                            if(StylesTreeView.SelectedNode.Tag is ContentControl) {
                                // When the user picked an existing style, only the instance is
                                // retagged; a newly typed style is stored first.
                                if(!dialog.IsExisting) {
                                    // If a new style is created, add it to the custom XML document.
                                    AddStyleProperty(dialog.DynamicStyle, isRepeatingStyle);
                                }
                                // Retagging moves the instance under whichever style node matches
                                // its new tag when the tree is next loaded.
                                UpdateStyleInstance(StylesTreeView.SelectedNode.Tag as ContentControl, dialog.DynamicStyle, isRepeatingStyle);
                            }

                        } catch(SoapException ex) {
                            CommonFunctions.ShowSoapError(ex);
                        } catch(LormevikBusinessException ex) {
                            CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
                        } catch(LormevikValidationException ex) {
                            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
                        } catch(Exception ex) {
                            // Unlike the add handler, this catch shows unexpected exceptions as a
                            // system error.
                            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + ex.Message);
                        }
                    }
                }
            }

            // Update toolbar buttons.
            ToggleToolbarButtons();

            // Load the template styles.
            LoadTemplateStyles();
            // Select the node name in the tree.
            try {
                // Keeps only the text after the last underscore. For example, Sales_Total becomes
                // Total. A name without an underscore gives LastIndexOf of -1, so Remove(0, 0)
                // leaves it whole, and an empty name stays empty.
                string dynamicStyleName = currentStyleName.Remove(0, currentStyleName.LastIndexOf('_') + 1);
                // Searches only the top-level nodes by Name; when no match is found, null is
                // assigned and the tree has no selection.
                TreeNode dynamicStyleNode = FindStyleByName(StylesTreeView.Nodes, dynamicStyleName);

                // Assigning SelectedNode raises AfterSelect, which sets the Edit and Delete
                // buttons to match the new selection.
                StylesTreeView.SelectedNode = dynamicStyleNode;

                // Force the focus if user is still inside the TreeView control.
                StylesTreeView.Focus();
            } catch(SoapException ex) {
                CommonFunctions.ShowSoapError(ex);
            } catch(LormevikBusinessException ex) {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
            } catch(LormevikValidationException ex) {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
            } catch(Exception) { }
        }

        /// <summary>
        /// Deletes either a single instance, whose content control is removed while the style
        /// definition is kept, or a style together with all its instances and its stored
        /// definition.
        /// </summary>
        private void btnDeleteStyle_Click(object sender, EventArgs e) {
            // Validate if the document is shared by the current user.
            if(!CommonFunctions.IsDocumentEditable(_templateMetadata)) {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"),
                    ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                 );
                // Returns without touching the tree.
                return;
            }

            try {
                // With no tagged selection, nothing is deleted and the tree is only reloaded.
                if(StylesTreeView.SelectedNode != null && StylesTreeView.SelectedNode.Tag != null) {
                    // Delete just the style instance.
                    if(StylesTreeView.SelectedNode.Tag is ContentControl) {
                        // The prompt is the resource text, the node's text and a closing
                        // quote-question mark.
                        if(MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteStyleInstance") + StylesTreeView.SelectedNode.Text + "'?",
                            ResourceManager.GetGlobalResourceObject("Caption_DeleteStyle"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                        ) == DialogResult.Yes) {
                            // Only the content control goes; the style definition stays in the
                            // custom XML and its node reappears on reload.
                            DeleteStyleInstance(StylesTreeView.SelectedNode);
                        }
                    }

                    // Delete the style and all its instances.
                    else if(StylesTreeView.SelectedNode.Tag is DynamicStyle) {
                        DynamicStyle dynamicStyle = StylesTreeView.SelectedNode.Tag as DynamicStyle;
                        if(MessageBox.Show(
                            ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteStyle") + StylesTreeView.SelectedNode.Text + ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteStyleEnd"),
                            ResourceManager.GetGlobalResourceObject("Caption_DeleteStyle"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                        ) == DialogResult.Yes) {
                            // Delete all style instances form the document and from the node.
                            foreach(TreeNode childInstanceNode in StylesTreeView.SelectedNode.Nodes) {
                                // Each instance's content control is removed from the document and
                                // its node's Tag is cleared.
                                DeleteStyleInstance(childInstanceNode);
                            }

                            // Removes the child nodes after the loop has finished, so the
                            // collection is not changed while it is being walked.
                            StylesTreeView.SelectedNode.Nodes.Clear();

                            // Removes the entries with this name from both lists and saves the
                            // custom XML.
                            DeleteStyleProperty(dynamicStyle);

                        }
                    }
                }
                // Load the template styles.
                LoadTemplateStyles();
            } catch(SoapException ex) {
                CommonFunctions.ShowSoapError(ex);
            } catch(LormevikBusinessException ex) {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
            } catch(LormevikValidationException ex) {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
            } catch(Exception ex) {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + ex.Message);
            }

            // Update toolbar buttons.
            ToggleToolbarButtons();
        }
        /// <summary>
        /// Reuses the Edit handler, which ignores its sender and event arguments, so passing null
        /// is enough.
        /// </summary>
        private void StylesTreeView_DoubleClick(object sender, EventArgs e) {
            if(StylesTreeView.SelectedNode != null && StylesTreeView.SelectedNode.Tag != null) {
                btnEditStyle_Click(null, null);
            }
        }

        /// <summary>
        /// Enables both buttons for style and instance nodes alike. Selecting an instance also
        /// moves Word's selection to that content control's range.
        /// </summary>
        private void StylesTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
            if(StylesTreeView.SelectedNode != null && StylesTreeView.SelectedNode.Tag != null) {
                btnDeleteStyle.Enabled = true;
                btnEditStyle.Enabled = true;
                if(StylesTreeView.SelectedNode.Tag is ContentControl) {
                    (StylesTreeView.SelectedNode.Tag as ContentControl).Range.Select();
                }
            } else {
                btnDeleteStyle.Enabled = false;
                btnEditStyle.Enabled = false;
            }

        }
        #endregion

        /// <summary>
        /// Re-reads the custom XML and the content controls and rebuilds the tree.
        /// </summary>
        private void lnkRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Load the template styles.
            LoadTemplateStyles();
        }

        // Enables the edit and delete buttons when a style is selected.
        private void ToggleToolbarButtons() {
            // Unlike AfterSelect, this enables the buttons only for style nodes; an instance or an
            // empty selection disables both.
            if(StylesTreeView.SelectedNode != null && StylesTreeView.SelectedNode.Tag != null && StylesTreeView.SelectedNode.Tag is DynamicStyle) {
                btnDeleteStyle.Enabled = true;
                btnEditStyle.Enabled = true;
            } else {
                btnDeleteStyle.Enabled = false;
                btnEditStyle.Enabled = false;
            }
        }
        // Determines if the current content control on which user is trying to drop a dynamic style.
        private bool CanDropStyle() {
            // Retrieve the first parent content control from the current cursor location.
            ContentControl activeControl = UtilContentControl.GetFirstParentContentControl(_document);

            // True when the cursor is in no content control, in an untagged one, or in one whose
            // tag has an allowed prefix. The WMLR check also covers WMLRStyle_ tags. Because of
            // short-circuiting, ShowNestedMessage runs only when nothing else matched, and it
            // shows a warning and returns false.
            return activeControl == null || activeControl.Tag == null || 
                    activeControl.Tag.StartsWith("WMLStyle_") ||
                    activeControl.Tag.StartsWith("WMLCondition_") ||
                    activeControl.Tag.StartsWith("WMLLock_") ||
                    activeControl.Tag.StartsWith("WMLTable_") ||
                    activeControl.Tag.StartsWith("WMLR") || // comes from repeating style instances content controls names
                    ShowNestedMessage(activeControl);
        }

        // Show just the right nested message based on the tag type.
        private static bool ShowNestedMessage(ContentControl control) {
            // When called from CanDropStyle this is never reached, because a null tag already
            // returned true there.
            if(control.Tag == null) return true;
            
            // Chart note.
            if(control.Tag.StartsWith("WMLChart_")) {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_ValidationStyleInChart"),
                    ResourceManager.GetGlobalResourceObject("Caption_Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
            // Stitch note.
            else if(control.Tag.StartsWith("STID_")) {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_ValidationStyleInStitch"),
                                ResourceManager.GetGlobalResourceObject("Caption_Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
            // Content note
            else if(control.Tag.StartsWith("DCCSDOC") || control.Tag.StartsWith("CCSTEMPLATE") || control.Tag.StartsWith("CCSDOC")) {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_ValidationStyleInContent"),
                                ResourceManager.GetGlobalResourceObject("Caption_Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            } else {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_ValidationStyleInTag"),
                                ResourceManager.GetGlobalResourceObject("Caption_Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
            // Every tagged control that reaches this method is refused, after exactly one warning
            // matching its tag prefix.
            return false;
        }

        // Formats the style name, based on a flag indicating if the style is a repeating condition style.
        private string GetPrefixedStyleName(DynamicStyle dynamicStyle, bool isRepeatingCondition) {
            // The result must round-trip through LoadStyleInstances, which decodes the tag to find
            // the matching style node by Name.
            string prefixedStyleName = string.Empty;
            if(isRepeatingCondition) {
                // For a repeating style, the loader takes only the part after the last underscore.
                // The instance therefore appears under its style only if that last part of the
                // encoded TagName decodes to the style's Name.
                prefixedStyleName = "WMLRStyle_" + Tools.EncodeXmlString(dynamicStyle.TagName);
            }
            else {
                // The loader strips WMLStyle_ and decodes the remainder, which gives back the
                // Name.
                prefixedStyleName = "WMLStyle_" + Tools.EncodeXmlString(dynamicStyle.Name);
            }
            return prefixedStyleName;
        }

        // Finds the last instance number.
        private int GetLastInstanceNumber(TreeNode styleNode) {
            // Reads the number after the first space of each child's text. For example, children
            // Instance 1 and Instance 2 give 2, so the next instance is numbered 3. Texts without
            // a space are skipped, and Convert.ToInt16 throws if that part is not a number within
            // Int16 range.
            int lastInstanceNumber = 0;
            foreach(TreeNode instanceNode in styleNode.Nodes) {
                if(instanceNode.Text.Contains(' ')) {
                    int newInt = Convert.ToInt16(instanceNode.Text.Split(' ') [1]);
                    if(newInt > lastInstanceNumber) lastInstanceNumber = newInt;
                }
            }

            return lastInstanceNumber;
        }

        #region Methods to list the dynamic styles
        // Loads the styles saved into the template document.
        private void LoadTemplateStyles() {
            // The tree is emptied first, so an exception further down leaves it only partly
            // rebuilt.
            StylesTreeView.Nodes.Clear();
            try {
                // Retrieve the style properties.
                _templateStyleProperties = Serialiser.DeserializeString<TemplateStyleProperties>(UtilCustomXml.GetProperties(_document, "TemplateStyleProperties"));
                // A missing or empty part yields an empty properties object, so the handlers
                // always have lists to work with.
                if(_templateStyleProperties == null)
                    _templateStyleProperties = new TemplateStyleProperties();

                // Load all the dynamic styles.
                List<ContentControl> contentControls = UtilContentControl.GetContentControls(_document, false);

                List<DynamicStyle> dynamicStyles = new List<DynamicStyle>();
                // Repeating styles are added first. When a name appears in both lists, the
                // StyleList entry later reuses the same node and overwrites its Tag.
                dynamicStyles.AddRange(_templateStyleProperties.RepeatingStyleList);
                dynamicStyles.AddRange(_templateStyleProperties.StyleList);

                // Build all dynamic style nodes.
                foreach(DynamicStyle dynamicStyle in dynamicStyles) {
                    TreeNode dynamicStyleNode = FindStyleByName(StylesTreeView.Nodes, dynamicStyle.Name);
                    if(dynamicStyleNode == null) {
                        dynamicStyleNode = new TreeNode(dynamicStyle.Name, 0, 0);
                        StylesTreeView.Nodes.Add(dynamicStyleNode);
                    }
                    // Node.Name is what FindStyleByName compares against; Text is only what the
                    // user sees.
                    dynamicStyleNode.Name = dynamicStyle.Name;
                    dynamicStyleNode.Tag = dynamicStyle;
                }
                // Sorts the style nodes by text before any instance nodes are attached.
                StylesTreeView.Sort();

                // Instances are attached after all style nodes exist, because LoadStyleInstances
                // only adds to a node it can find.
                foreach(ContentControl control in contentControls) {
                    LoadStyleInstances(control);
                }

                StylesTreeView.ExpandAll();
            } catch(SoapException ex) {
                CommonFunctions.ShowSoapError(ex);
            } catch(LormevikBusinessException ex) {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
            } catch(LormevikValidationException ex) {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
            } catch(Exception) { 
            } finally {
                // Puts the cursor back to default whether the load succeeded or failed.
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        // Finds the style that has a specific style name.
        private TreeNode FindStyleByName(TreeNodeCollection nodeCollection, string styleName) {
            // Looks only at the given collection level, not at child nodes. It compares Name
            // exactly, case included, and returns the first match, or null when nothing matches.
            TreeNode foundNode = null;
            foreach(TreeNode childNode in nodeCollection) {
                if(childNode.Name == styleName) {
                    foundNode = childNode;
                    break;
                }
            }

            return foundNode;
        }

        // Loads the style instances of a specific style name.
        private void LoadStyleInstances(ContentControl control) {
            // Only rich-text controls that carry a tag can be style instances; all others are
            // ignored.
            if(control.Type == WdContentControlType.wdContentControlRichText && control.Tag != null) {
                string styleName = string.Empty;
                if(control.Tag.StartsWith("WMLStyle_")) {
                    // For example, WMLStyle_Header becomes Header after decoding; Replace removes
                    // every occurrence of the prefix in the tag.
                    styleName = Tools.DecodeXmlString(control.Tag.Replace("WMLStyle_", string.Empty));
                }
                else if(control.Tag.StartsWith("WMLRStyle_")) {
                    // Only the last underscore-separated part is kept. For example,
                    // WMLRStyle_Orders_Total gives Total.
                    string[] controlTagParts = control.Tag.Split('_');
                    styleName = Tools.DecodeXmlString(controlTagParts[controlTagParts.Length - 1]);
                }

                if(!string.IsNullOrEmpty(styleName)) {
                    TreeNode styleNode = FindStyleByName(StylesTreeView.Nodes, styleName);
                    // An instance whose style is missing from both lists gets no node and is not
                    // shown.
                    if(styleNode == null) return;
                    // Numbering continues from the highest existing number under this style, so a
                    // style's first instance is labelled 1.
                    string instanceText = ResourceManager.GetGlobalResourceObject("Label_Instance") + " " + (GetLastInstanceNumber(styleNode) + 1);
                    TreeNode instanceNode = new TreeNode(instanceText, 1, 1);

                    styleNode.Nodes.Add(instanceNode);
                    // This link to the content control is what the edit, delete and selection
                    // handlers act on.
                    instanceNode.Tag = control;
                }
            }
        }


        // Deletes the style instance.
        private void DeleteStyleInstance(TreeNode currentNode) {
            // Content controls locked against deletion cannot be deleted, so the lock is cleared
            // first. Delete(false) removes the control but keeps its contents in the document, and
            // clearing Tag stops the node from pointing to a deleted control.
            ContentControl cControl = currentNode.Tag as ContentControl;
            if(cControl != null) {
                cControl.LockContentControl = false;
                cControl.Delete(false);
                currentNode.Tag = null;
            }
        }

        /// <summary>
        /// Changes only the control's title and tag; the style lists and custom XML are left
        /// unchanged.
        /// </summary>
        private void UpdateStyleInstance(ContentControl instanceControl, DynamicStyle style, bool isRepeatingCondition) {
            ContentControl cControl = instanceControl;
            cControl.Title = ResourceManager.GetGlobalResourceObject("Label_DymanicStyle") + style.Name;
            cControl.Tag = GetPrefixedStyleName(style, isRepeatingCondition);
        }
        // Adds a style property into the template Custom XML document.
        private void AddStyleProperty(DynamicStyle style, bool isRepeatingCondition) {
            // Appends the style to the list chosen by the flag and saves the whole serialized
            // object. No existing entry with the same name is checked for here; the edit path
            // removes the old entry first.
            try {
                // Add the style to the correct list.
                if(isRepeatingCondition) {
                    _templateStyleProperties.RepeatingStyleList.Add(style);
                } else {
                    _templateStyleProperties.StyleList.Add(style);
                }
                // Add the style properties as Custom XML to the document.
                UtilCustomXml.SaveProperties(
                    _templateMetadata.OwnerDocument,
                    "TemplateStyleProperties",
                    Serialiser.SerializeToString<TemplateStyleProperties>(_templateStyleProperties)
                );
            } catch(SoapException ex) {
                // Errors from the save are shown here and are not passed on to the caller, even
                // though the in-memory list may already hold the new style.
                CommonFunctions.ShowSoapError(ex);
            } catch(LormevikBusinessException ex) {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + ex.Message);
            } catch(LormevikValidationException ex) {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ex.Message);
            } catch(Exception ex) {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + ex.Message);
            }
        }

        // Removes a style property from the template Custom XML document.
        private void DeleteStyleProperty(DynamicStyle dynamicStyle) {
            // Removes the first entry matching the name from each list, so a style stored in
            // either list is removed.
            if(_templateStyleProperties != null) {
                DynamicStyle oldDynStyle = _templateStyleProperties.StyleList.FirstOrDefault(s => s.Name == dynamicStyle.Name);
                if(oldDynStyle != null) {
                    _templateStyleProperties.StyleList.Remove(oldDynStyle);
                }

                DynamicStyle oldDynRepeatingStyle = _templateStyleProperties.RepeatingStyleList.FirstOrDefault(s => s.Name == dynamicStyle.Name);
                if(oldDynRepeatingStyle != null) {
                    _templateStyleProperties.RepeatingStyleList.Remove(oldDynRepeatingStyle);
                }
            }
            // Add back the style properties as Custom XML to the document.
            UtilCustomXml.SaveProperties(
                _templateMetadata.OwnerDocument,
                "TemplateStyleProperties",
                Serialiser.SerializeToString<TemplateStyleProperties>(_templateStyleProperties)
            );
        }
        #endregion
    }
}
