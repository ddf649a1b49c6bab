/*
 * Shows the content controls of a Word template in a grouped list and lets the user add, edit and
 * delete them, keeping the template's stored content definition in step with the document.
 * LoadContentTags reads each tagged rich-text content control and groups it by tag prefix. It then
 * removes stored sections whose tags are gone from the document, reorders the remaining ones to
 * follow the list, and saves when either step reports a change. The add and edit handlers open the
 * ContentSectionBuilder dialog, insert or rewrite the Word control for the chosen section type,
 * record the section in the definition and save. The Word document and the TemplateMetadata
 * wrapper are shared by all handlers, and handlers that change them reload the list so its items
 * refer to the current controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;
using ContentControl = Microsoft.Office.Interop.Word.ContentControl;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;
using WordContentSection = Lormevik.DocGen.Contracts.WordContentSection;

namespace Lormevik.DocGen.Office.Panels
{
    /// <summary>
    /// WinForms user control whose list items each carry, in their Tag, the Word ContentControl
    /// they stand for; the edit, delete and selection handlers read the control back from there.
    /// </summary>
    public class ContentPanel : UserControl
    {
        /// <summary>
        /// Document that owns the metadata, taken from TemplateMetadata.OwnerDocument in the
        /// constructor and used for every Word call here, including the active window's selection
        /// where new controls are placed.
        /// </summary>
        Document _document;

        /// <summary>
        /// TemplateMetadataobject (wrapper) around current document, contains <see cref="TemplateProperties"/>
        /// </summary>
        TemplateMetadata _templateMetadata;

        /// <summary>
        /// Designer container; the image list and the tab item register with it, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Public, unlike the other designer fields, so code outside this class can reach the tab
        /// strip.
        /// </summary>
        public DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.ButtonX btnEditContent;
        private DevComponents.DotNetBar.ButtonX btnDeleteContent;
        private DevComponents.DotNetBar.ButtonX btnAddContent;
        private DevComponents.DotNetBar.TabItem TagTabItem;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Grouped details list; each item's Tag holds its ContentControl, its Text is the control
        /// title with any type label stripped, and its group is chosen from the tag prefix.
        /// </summary>
        private System.Windows.Forms.ListView ContentListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        /// <summary>
        /// Constructor of <see cref="ContentPanel"/>
        /// </summary>
        /// <param name="templateMetadata">TemplateMetadataobject (wrapper) around current document</param>
        public ContentPanel(TemplateMetadata templateMetadata)
        {
            // Must run first, because it creates ContentListView and its groups, which
            // LoadContentTags fills.
            InitializeComponent();
            _templateMetadata = templateMetadata;
            _document = templateMetadata.OwnerDocument;
            // Builds the list and syncs the stored sections at once, so constructing the panel may
            // already call SaveProperties.
            LoadContentTags();
        }

        /// <summary>
        /// Loads Content Tags from the document in contents section
        /// </summary>
        public void LoadContentTags()
        {
            try
            {
                // The list is rebuilt from scratch on each call, so no item from an earlier pass
                // survives with a stale control reference.
                ContentListView.Items.Clear();
                var contentControls = UtilContentControl.GetContentControls(_document, false);
                // Collects the tag of every tagged rich-text control, whatever its prefix, so
                // RemoveUnusedContentSections keeps any section whose tag still occurs in the
                // document.
                var controlTags = new List<string>();
                foreach (ContentControl control in contentControls)
                {
                    // Only rich-text controls with a tag are listed or counted; every other
                    // control is skipped entirely.
                    if (control == null || control.Type != WdContentControlType.wdContentControlRichText ||
                        control.Tag == null) continue;
                    // Prefixes are tested in this order and the first match wins; a tag matching
                    // none of them gets no list item but is still recorded below. The label
                    // resource is stripped from the title, so a title made of the Word-content
                    // label followed by "Intro" is listed as "Intro".
                    if (control.Tag.StartsWith("CCSDOC"))
                    {
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_WordContent"), string.Empty), 0);
                        // Groups[key] yields null for a key that is not one of the designer
                        // groups, which leaves the item ungrouped.
                        lvItem.Group = ContentListView.Groups["DocumentGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSTEMPLATE"))
                    {
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_TemplateContent"), string.Empty), 0);
                        lvItem.Group = ContentListView.Groups["TemplateGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSEXCEL"))
                    {
                        // Excel, HTML and RTF items keep the full title, since no label is removed
                        // for these prefixes.
                        var lvItem = ContentListView.Items.Add(control.Title, 0);
                        lvItem.Group = ContentListView.Groups["ExcelGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSHTML"))
                    {
                        var lvItem = ContentListView.Items.Add(control.Title, 0);
                        lvItem.Group = ContentListView.Groups["HtmlGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSRTF"))
                    {
                        var lvItem = ContentListView.Items.Add(control.Title, 0);
                        lvItem.Group = ContentListView.Groups["RtfGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("DCCSDOC"))
                    {
                        // "DCCSDOC" does not begin with "CCSDOC", so dynamic controls never fall
                        // into the document branch above.
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_DynamicWordContent"), string.Empty), 0);
                        lvItem.Group = ContentListView.Groups["DynamicDocumentGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("STID_"))
                    {
                        // Titles of "STID_" controls may start with any of these five labels; all
                        // of them are stripped for display, while the label the original title
                        // starts with picks the group.
                        var guidedCart = ResourceManager.GetGlobalResourceObject("Label_GuidedCart");
                        var stitchTag = ResourceManager.GetGlobalResourceObject("Label_StitchContent");
                        var staticWizard = ResourceManager.GetGlobalResourceObject("Label_WizardStatic");
                        var filteredWizard = ResourceManager.GetGlobalResourceObject("Label_WizardFiltered");
                        var supportingWizard = ResourceManager.GetGlobalResourceObject("Label_WizardSupporting");
                        var controlTitle =
                            control.Title
                                .Replace(guidedCart, string.Empty)
                                .Replace(stitchTag, string.Empty)
                                .Replace(staticWizard, string.Empty)
                                .Replace(filteredWizard, string.Empty)
                                .Replace(supportingWizard, string.Empty);

                        var lvItem = ContentListView.Items.Add(controlTitle, 0);

                        // Grouping checks the original title, not the stripped one. A title made
                        // of the stitch label plus "Report" is shown as "Report" and, matching
                        // none of the tests below, lands in MultiDocumentsGroup, as does a title
                        // with no known label.
                        if (control.Title.StartsWith(guidedCart))
                        {
                            lvItem.Group = ContentListView.Groups["GuidedCartGroup"];
                        }
                        else if (control.Title.StartsWith(staticWizard))
                        {
                            lvItem.Group = ContentListView.Groups["StaticWizardGroup"];
                        }
                        else if (control.Title.StartsWith(filteredWizard))
                        {
                            lvItem.Group = ContentListView.Groups["FilteredWizardGroup"];
                        }
                        else if (control.Title.StartsWith(supportingWizard))
                        {
                            lvItem.Group = ContentListView.Groups["SupportingWizardGroup"];
                        }
                        else
                        {
                            lvItem.Group = ContentListView.Groups["MultiDocumentsGroup"];
                        }

                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSWIZSTA"))
                    {
                        // Controls with the CCSWIZ prefixes go to the same wizard groups as
                        // "STID_" controls whose titles carry the matching wizard label.
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_WizardStatic"), string.Empty), 0);
                        lvItem.Group = ContentListView.Groups["StaticWizardGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSWIZFIL"))
                    {
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_WizardFiltered"), string.Empty), 0);
                        lvItem.Group = ContentListView.Groups["FilteredWizardGroup"];
                        lvItem.Tag = control;
                    }
                    else if (control.Tag.StartsWith("CCSWIZSUP"))
                    {
                        var lvItem =
                            ContentListView.Items.Add(
                            control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_WizardSupporting"), string.Empty),
                            0);
                        lvItem.Group = ContentListView.Groups["SupportingWizardGroup"];
                        lvItem.Tag = control;
                    }
                    // Runs for every tagged rich-text control, including those that matched no
                    // prefix above.
                    controlTags.Add(control.Tag);
                }

                // remove unused content sections
                bool changesOccurred = RemoveUnusedContentSections(controlTags);
                // fix the sections order, if user changed it
                changesOccurred = ReorderContentSections() || changesOccurred;
                // ReorderContentSections sits before the || so it runs even when pruning already
                // changed something; SaveProperties is skipped only when neither step reports a
                // change.
                if (changesOccurred)
                {
                    _templateMetadata.SaveProperties();
                }
            }
            catch (System.Web.Services.Protocols.SoapException exc)
            {
                // SOAP, business and validation errors are shown to the user; any other exception
                // ends the load silently, leaving the list as filled so far and nothing saved.
                CommonFunctions.ShowSoapError(exc);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exc)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + exc.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exc)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + exc.Message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Inserts a stitch control below the cursor, tagged "STID_" plus the section name and
        /// titled with the stitch label plus the name, adds a list item for it and returns the
        /// control for the add handler to finish. The cast gives null for a section of another
        /// type; the control is still inserted and only the item selection is skipped.
        /// </summary>
        private ContentControl AddStitch(Lormevik.DocGen.Contracts.ContentSection stitchSection)
        {
            var stitch = stitchSection as MultipleDocumentsContentSection;
            // Moves to the next line first, so the stitch goes at the selection after the move
            // rather than at the range the add handler prepared.
            UtilSelection.MoveToNextLine(_document);
            var control = UtilContentControl.InsertContentControl(
                _templateMetadata, _document.ActiveWindow.Selection.Range,
                stitchSection.Name, "STID_" + stitchSection.Name,
                ResourceManager.GetGlobalResourceObject("Label_StitchContent") + stitchSection.Name, false);

            UtilContentControl.UpdateContentControl(_document, control, null, null, null, true);

            // The item shows the bare section name, matching what LoadContentTags displays after
            // stripping the stitch label; the add handler rebuilds the list afterwards in any
            // case.
            var lvItem = new ListViewItem(stitchSection.Name, 0, ContentListView.Groups["MultiDocumentsGroup"]);
            lvItem.Tag = control;
            ContentListView.Items.Add(lvItem);

            if (stitch != null)
            {
                SelectStitchItem(stitch.Name);
            }
            return control;
        }

        /// <summary>
        /// Add button click event handler, it starts the content builder dialog.
        /// </summary>
        private void btnAddContent_Click(object sender, EventArgs e)
        {
            // Checks the insertion point, opens the builder, makes room in the document, inserts
            // the control for the chosen section type, then stores the section and saves. Early
            // returns (cancel, the specific COM error, no control created) leave the method before
            // the list reload at the end; a caught exception still reaches the reload.
            try
            {
                // can the content be inserted (are we inside other content controls)?
                if (!CanDropContent())
                {
                    return;
                }

                var templateContentsDefinition = _templateMetadata.Properties.ContentDefinition;
                // Looks for an enclosing control tagged "WMLRSection_"; the dialog is only told
                // whether one exists.
                var firstRepeaterParent = UtilContentControl.GetFirstParentContentControl(_document, "WMLRSection_");
                bool isInRepeater = (firstRepeaterParent != null);

                using (var contentBuilderDialog = new Lormevik.DocGen.Office.Dialogs.ContentSectionBuilder(_templateMetadata, isInRepeater))
                {
                    // Cancelling returns before anything in the document changes.
                    if (contentBuilderDialog.ShowDialog() != DialogResult.OK) return;
                    Cursor = Cursors.WaitCursor;

                    ContentControl control = null;
                    // Collapsing to the end puts the insertion point after the first inserted line
                    // break, and a second break follows it, so rng sits on its own empty line
                    // between two breaks.
                    object direction = WdCollapseDirection.wdCollapseEnd;
                    Range rng;
                    try
                    {
                        // add a new empty line after cursor position to prevent appending before or after
                        // another content control (possibly locked with static text)
                        _document.ActiveWindow.Selection.InsertAfter(Environment.NewLine);
                        _document.ActiveWindow.Selection.Collapse(ref direction);
                        rng = _document.ActiveWindow.Selection.Range;
                        _document.ActiveWindow.Selection.Range.InsertAfter(Environment.NewLine);
                    }
                    catch (System.Runtime.InteropServices.COMException exc)
                    {
                        // Only this specific COM error code is turned into the content-in-content
                        // warning, which ends the add; any other COM error is rethrown to the
                        // outer handlers.
                        if (exc.ErrorCode == unchecked((int)0x800A17EC))
                        {
                            MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationContentInContent"),
                                ResourceManager.GetGlobalResourceObject("Caption_ValidationForbiddenContent"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        throw;
                    }

                    if (contentBuilderDialog.ContentSection is WordContentSection)
                    {
                        var wordContentSection = contentBuilderDialog.ContentSection as WordContentSection;
                        // Lock is set on the section object before it is stored in the definition
                        // below.
                        wordContentSection.Lock = true;
                        // Word content goes into the prepared rng and passes the section's Url and
                        // UsePublished flag; the title is the label plus the name, which
                        // LoadContentTags strips again for display.
                        control = UtilContentControl.InsertContentControl(_templateMetadata, rng, wordContentSection.Url,
                            wordContentSection.Tag, ResourceManager.GetGlobalResourceObject("Label_WordContent") + wordContentSection.Name,
                            wordContentSection.UsePublished);
                    }
                    else if (contentBuilderDialog.ContentSection is TemplateContentSection)
                    {
                        var templateContentSection = contentBuilderDialog.ContentSection as TemplateContentSection;
                        control = UtilContentControl.InsertContentControl(_templateMetadata, rng, templateContentSection.Name,
                            templateContentSection.Tag, ResourceManager.GetGlobalResourceObject("Label_TemplateContent") + templateContentSection.Name, false);
                    }
                    else if (contentBuilderDialog.ContentSection is DynamicWordContentSection)
                    {
                        var dynamicContentSection = contentBuilderDialog.ContentSection as DynamicWordContentSection;
                        // Dynamic content is two controls: an outer one carrying the section tag
                        // and labelled title, and an inner one placed in the outer control's range
                        // with the section's Ref as its tag. Only the outer control is returned
                        // and updated below.
                        control = UtilContentControl.InsertContentControl(_templateMetadata, rng, String.Empty,
                            contentBuilderDialog.ContentSection.Tag, ResourceManager.GetGlobalResourceObject("Label_DynamicWordContent") + contentBuilderDialog.ContentSection.Name,
                            false);
                        UtilContentControl.InsertContentControl(_templateMetadata, control.Range, contentBuilderDialog.ContentSection.Name,
                            dynamicContentSection.Ref, contentBuilderDialog.ContentSection.Name, false);
                    }
                    else if (contentBuilderDialog.ContentSection is MultipleDocumentsContentSection)
                    {
                        // Stitches are placed by AddStitch on the next line, not in rng.
                        control = AddStitch(contentBuilderDialog.ContentSection);
                    }
                    else if (contentBuilderDialog.ContentSection is GuidedCartContentSection)
                    {
                        var guidedCartSection = contentBuilderDialog.ContentSection as GuidedCartContentSection;
                        // Guided cart and wizard controls use the selection's range rather than
                        // rng.
                        control = UtilContentControl.InsertContentControl(_templateMetadata, _document.ActiveWindow.Selection.Range,
                            guidedCartSection.Name, guidedCartSection.Tag,
                            ResourceManager.GetGlobalResourceObject("Label_GuidedCart") + guidedCartSection.Name, false);
                    }
                    else if (contentBuilderDialog.ContentSection is WizardContentSectionBase)
                    {
                        // Stays the stitch label when the section is none of the three wizard
                        // subclasses tested below.
                        var labelKey = "Label_StitchContent";
                        var wizardSection = contentBuilderDialog.ContentSection as WizardContentSectionBase;
                        wizardSection.Lock = true;
                        if (contentBuilderDialog.ContentSection is StaticWizardContentSection)
                        {
                            labelKey = "Label_WizardStatic";
                        }
                        else if (contentBuilderDialog.ContentSection is FilteredWizardContentSection)
                        {
                            labelKey = "Label_WizardFiltered";
                        }
                        else if (contentBuilderDialog.ContentSection is SupportingWizardContentSection)
                        {
                            labelKey = "Label_WizardSupporting";
                        }
                        control = UtilContentControl.InsertContentControl(
                            _templateMetadata, _document.ActiveWindow.Selection.Range,
                            wizardSection.Name, wizardSection.Tag,
                            ResourceManager.GetGlobalResourceObject(labelKey) + wizardSection.Name, false);
                    }

                    // A section type matching no branch leaves control null; the method then
                    // returns without recording the section or reloading the list.
                    if (control == null) return;

                    // Applied to the new control whichever branch created it.
                    UtilContentControl.UpdateContentControl(_document, control, null, null, null, true);

                    // The section is appended at the end of the definition; ReorderContentSections
                    // puts it in document order on the following reload.
                    templateContentsDefinition.Sections.Add(contentBuilderDialog.ContentSection);
                    _templateMetadata.Properties.ContentDefinition = templateContentsDefinition;
                    _templateMetadata.SaveProperties();
                }
            }
            catch (System.Web.Services.Protocols.SoapException exc)
            {
                CommonFunctions.ShowSoapError(exc);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exc)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + exc.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exc)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + exc.Message);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Restores the cursor on every exit from the try, the early returns included.
                Cursor = Cursors.Default;
            }

            // The reload also prunes and reorders the stored sections, and the button state is
            // then refreshed.
            LoadContentTags();
            TogglePanelButtons();
        }

        /// <summary>
        /// Delete button click event handler, removes selected Content Tag
        /// </summary>
        private void btnDeleteContent_Click(object sender, EventArgs e)
        {
            // A read-only template only gets a warning; nothing is touched.
            if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                var templateContentsDefinition = _templateMetadata.Properties.ContentDefinition;
                // Stops when there is no content definition.
                if (templateContentsDefinition == null || ContentListView.SelectedItems[0] == null) return;

                var lvItem = ContentListView.SelectedItems[0];
                // The item Tag is the ContentControl stored by LoadContentTags.
                var contentHolder = (ContentControl)lvItem.Tag;
                if (contentHolder != null && contentHolder.Tag != null)
                {
                    // Matches by exact tag, so only the first section with that tag is removed;
                    // the control itself is deleted even when no section matches.
                    var contentSection =
                        templateContentsDefinition.Sections.FirstOrDefault(section => section.Tag == contentHolder.Tag);
                    if (contentSection != null)
                    {
                        templateContentsDefinition.Sections.Remove(contentSection);
                    }
                    // Both locks are cleared first, because Word does not delete a control, or its
                    // contents, while they are locked.
                    contentHolder.LockContentControl = false;
                    contentHolder.LockContents = false;
                    // Dynamic controls hold the inner Ref control created at insertion; nested
                    // controls in the holder's range are unlocked and deleted before the holder
                    // itself.
                    if (contentHolder.Tag != null && contentHolder.Tag.StartsWith("DCCSDOC"))
                    {
                        foreach (ContentControl control in contentHolder.Range.ContentControls)
                        {
                            control.LockContentControl = false;
                            control.LockContents = false;
                            control.Delete(true);
                        }
                    }
                    // Delete(true) removes the control together with its contents.
                    contentHolder.Delete(true);

                    _templateMetadata.Properties.ContentDefinition = templateContentsDefinition;
                    // Persists the section removal; if no section matched, this saves the
                    // unchanged definition.
                    _templateMetadata.SaveProperties();
                }
            }
            catch (System.Web.Services.Protocols.SoapException exc)
            {
                CommonFunctions.ShowSoapError(exc);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exc)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + exc.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exc)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + exc.Message);
            }
            catch (Exception)
            {
            }
            TogglePanelButtons();
            // The reload drops the deleted control's item and prunes any stored section whose tag
            // no longer occurs in the document.
            LoadContentTags();
        }

        /// <summary>
        /// Edit button click event handler, it opens the content builder dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditContent_Click(object sender, EventArgs e)
        {
            // Any exception here, including the missing-section case below and anything rethrown
            // by UpdateContentHolder, goes to CommonFunctions.ManageException.
            try
            {
                if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var templateContentsDefinition = _templateMetadata.Properties.ContentDefinition;
                if (templateContentsDefinition == null || ContentListView.SelectedItems.Count == 0 || ContentListView.SelectedItems[0] == null)
                    return;

                var refControl = ContentListView.SelectedItems[0].Tag as ContentControl;
                if (refControl == null) return;

                // The section is looked up by the control's tag; a control whose tag has no stored
                // section stops the edit with an exception.
                var templateContentSection = templateContentsDefinition.Sections.FirstOrDefault(
                    section => section.Tag == refControl.Tag.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (templateContentSection == null)
                {
                    throw new Exception(string.Format("Content section with tag {0} could not be found", refControl.Tag.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                }

                // The repeater flag is computed the same way as in the add handler.
                ContentControl repeaterControl = UtilContentControl.GetFirstParentContentControl(_document, "WMLRSection_");
                bool isInRepeater = (repeaterControl != null);

                string controlTitle = string.Empty;
                // This overload of the builder also receives the section that was found.
                using (var contentBuilderDialog = new Lormevik.DocGen.Office.Dialogs.ContentSectionBuilder(_templateMetadata, templateContentSection, isInRepeater))
                {
                    // Cancel returns before the document or the definition change, and skips the
                    // list reload.
                    if (contentBuilderDialog.ShowDialog() != DialogResult.OK) return;

                    // get selected content control
                    var contentHolder = ContentListView.SelectedItems[0].Tag as ContentControl;
                    // The title is read before UpdateContentHolder rewrites it, for reselecting
                    // the item after the reload.
                    controlTitle = contentHolder.Title;
                    UpdateContentHolder(contentHolder, templateContentsDefinition, contentBuilderDialog);

                    // remove former content control definition
                    if (templateContentSection != null)
                    {
                        // The old section is taken out once UpdateContentHolder has added the
                        // dialog's section, so after an edit the definition holds one entry for
                        // this control, and a failed update keeps the old one.
                        templateContentsDefinition.Sections.Remove(templateContentSection);
                    }

                    // One save persists both the section added by UpdateContentHolder and the
                    // removal of the old one.
                    _templateMetadata.SaveProperties();
                }
                TogglePanelButtons();
                // The reload rebuilds every item, so the selection is restored by text below.
                LoadContentTags();

                // Searches from index 0 for an item whose text matches the title read earlier, not
                // by prefix; when none matches, nothing is selected but the list still gets focus.
                var lvItem = ContentListView.FindItemWithText(controlTitle, true, 0, false);
                if (lvItem != null)
                {
                    lvItem.Selected = true;
                    lvItem.Focused = true;
                }
                ContentListView.Focus();
            }
            catch (Exception exc)
            {
                CommonFunctions.ManageException(exc);
            }
        }

        /// <summary>
        /// Checks if a new tag or stitch control can be inserted to the current cursor position
        /// </summary>
        /// <returns>true when document is editable and no forbidden content control is found</returns>
        private bool CanDropContent()
        {
            // A read-only template refuses the drop after a warning.
            if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable"), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only the nearest enclosing control is examined.
            ContentControl control = UtilContentControl.GetFirstParentContentControl(_document);

            // No enclosing control, or one without a tag, allows the drop.
            if (control == null || control.Tag == null) return true;
            
            // tags specific for style tags control
            if (control.Tag.StartsWith("WMLStyle_") || control.Tag.StartsWith("WMLCondition_") ||
                control.Tag.StartsWith("WMLLock_") || control.Tag.StartsWith("WMLRStyle_") ||
                control.Tag.StartsWith("WMLRCond_") || control.Tag.StartsWith("WMLRSection_"))
            {
                // Style, condition, lock and repeat-section wrappers may contain content, so the
                // drop is allowed inside them.
                return true;
            }
            // Any other tagged parent blocks the drop; ShowAppropriateMessage tells the user why
            // and returns false.
            return ShowAppropriateMessage(control);
        }

        private void ContentListView_Click(object sender, EventArgs e)
        {
            // A click may change the selection, so the button state is recomputed.
            TogglePanelButtons();
        }

        /// <summary>
        /// On double click on Content Tag, opens the content builder dialog.
        /// </summary>
        private void ContentListView_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens without a selected item.
            if (ContentListView.SelectedItems.Count < 1) return;

            if (ContentListView.SelectedItems[0] != null && ContentListView.SelectedItems[0].Tag != null &&
                ContentListView.SelectedItems[0].Tag is ContentControl)
            {
                // Only items whose Tag is a ContentControl open the editor; the handler is called
                // with null sender and arguments, which it does not read.
                btnEditContent_Click(null, null);
            }
        }

        /// <summary>
        /// Selected Content Tag changed event handler, selects the content control in the document
        /// </summary>
        private void ContentListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection both buttons are disabled and the Word selection is left alone.
            if (ContentListView.SelectedItems.Count == 0)
            {
                btnEditContent.Enabled = false;
                btnDeleteContent.Enabled = false;
                return;
            }

            btnEditContent.Enabled = true;
            btnDeleteContent.Enabled = true;

            // Selecting an item selects its control's range in Word, moving the document selection
            // onto that control.
            if (ContentListView.SelectedItems[0] != null && ContentListView.SelectedItems[0].Tag != null &&
                ContentListView.SelectedItems[0].Tag is ContentControl)
            {
                (ContentListView.SelectedItems[0].Tag as ContentControl).Range.Select();
            }
        }

        /// <summary>
        /// Find all preexisting content tags with missing control in the document, and removes them from metadata
        /// </summary>
        /// <param name="controlTags">list of all tags from the document</param>
        private bool RemoveUnusedContentSections(List<string> controlTags)
        {
            // An empty tag list returns false without pruning, so a document with no tagged
            // rich-text controls keeps every stored section.
            if (_templateMetadata.Properties == null || controlTags.Count == 0) return false;
            var changesOccured = false;
            // Walks backwards so RemoveAt does not shift sections not yet visited. With section
            // tags [a, b, c] and controlTags [a, c], index 2 keeps c, index 1 removes b, index 0
            // keeps a.
            for (int sectionPosition = _templateMetadata.Properties.ContentDefinition.Sections.Count - 1; sectionPosition >= 0; sectionPosition-- )
            {
                var section = _templateMetadata.Properties.ContentDefinition.Sections[sectionPosition];
                // FirstOrDefault gives null when the tag is absent, which marks the section
                // unused.
                var foundTag = controlTags.FirstOrDefault(t => t == section.Tag);
                if (foundTag == null)
                {
                    _templateMetadata.Properties.ContentDefinition.Sections.RemoveAt(sectionPosition);
                    changesOccured = true;
                }
            }
            return changesOccured;
        }

        /// <summary>
        /// Find out difference in content <see cref="ListView.ListViewItemCollection"/> and <see cref="TemplateContentDefinition.Sections"/>
        /// Content sections order is lost due to each SaveProperties() call
        /// </summary>
        /// <returns>true if changes occurred</returns>
        private bool ReorderContentSections()
        {
            // An empty list returns false and leaves the sections untouched.
            if (ContentListView.Items.Count == 0) return false;
            var reorderedSections = new List<ContentSection>();
            // Each item pulls out the first section whose Name equals its text, and the pulled
            // sections are appended in list order; unmatched sections stay in front in their old
            // order. Sections [A, B, C] with items C then A become [B, C, A].
            foreach (ListViewItem item in ContentListView.Items)
            {
                var section = _templateMetadata.Properties.ContentDefinition.Sections.FirstOrDefault(sect => sect.Name == item.Text);
                if (section != null)
                {
                    reorderedSections.Add(section);
                    _templateMetadata.Properties.ContentDefinition.Sections.Remove(section);
                }
            }
            _templateMetadata.Properties.ContentDefinition.Sections.AddRange(reorderedSections);
            // Returns true whenever the list has items, even if the order is unchanged, so
            // LoadContentTags saves on each such load.
            return true;
        }

        /// <summary>
        /// Select Stitch <see cref="ListView"/> item by its name
        /// </summary>
        /// <param name="stitchName">Stitch item name</param>
        private void SelectStitchItem(string stitchName)
        {
            foreach (ListViewItem item in ContentListView.Items)
            {
                // Stops at the first item whose text equals the name by ordinal, case-sensitive
                // comparison.
                if (stitchName.Equals(item.Text))
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows message box with appropriate message when a content control is forbidden in current context
        /// </summary>
        /// <param name="control">content control</param>
        /// <returns>true, when the control context is valid (does not occur)</returns>
        private bool ShowAppropriateMessage(ContentControl control)
        {
            // A control without a tag is allowed without a message.
            if (control.Tag == null) return true;
            string caption = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_Error");
            string msg;

            // Repeat and table-section prefixes give the table message; content prefixes give the
            // content-in-content message; "STID_" gives the stitch message unless the title starts
            // with a wizard label; any other prefix gives the generic tag message.
            if (control.Tag.StartsWith("WMLRepeat_") || control.Tag.StartsWith("WMLRepeatH_") ||
                control.Tag.StartsWith("WMLRSectionTable_") || control.Tag.StartsWith("WMLRSectionTableH_"))
            {
                msg = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationContentInTable");
            }
            else if (control.Tag.StartsWith("DCCSDOC") || control.Tag.StartsWith("CCSTEMPLATE") || control.Tag.StartsWith("CCSDOC") ||
              control.Tag.StartsWith("CCSWIZSTA") || control.Tag.StartsWith("CCSWIZFIL") || control.Tag.StartsWith("CCSWIZSUP"))
            {
                msg = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationContentInContent");
            }
            else if (control.Tag.StartsWith("STID_"))
            {
                msg = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationContentInStitch");
                if (control.Title.StartsWith(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_WizardStatic")) ||
                    control.Title.StartsWith(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_WizardFiltered")) ||
                    control.Title.StartsWith(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_WizardSupporting")))
                {
                    // Wizard controls share the "STID_" prefix with stitches, so the title label
                    // decides which message applies.
                    msg = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationContentInContent");
                }
            }
            else
            {
                msg = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationContentInTag");
            }
            
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Each tagged control reaching this point is refused after the warning.
            return false;
        }

        /// <summary>
        /// Toggles buttons on Content tab panel
        /// </summary>
        private void TogglePanelButtons()
        {
            // Edit and Delete are enabled only while at least one item is selected.
            if (ContentListView.SelectedItems.Count > 0)
            {
                btnDeleteContent.Enabled = true;
                btnEditContent.Enabled = true;
            }
            else
            {
                btnDeleteContent.Enabled = false;
                btnEditContent.Enabled = false;
            }
        }

        /// <summary>
        /// Updates selected indexes after user confirms edit dialog, 
        /// it removes old content tag control and inserts a new one with user defined content tag
        /// </summary>
        /// <param name="contentHolder">Word's content control</param>
        /// <param name="contentsDefinition">current content definition in current document</param>
        /// <param name="contentBuilderDialog">content builder dialog with settings for content control</param>
        private void UpdateContentHolder(ContentControl contentHolder,
            TemplateContentDefinition contentsDefinition, Lormevik.DocGen.Office.Dialogs.ContentSectionBuilder contentBuilderDialog)
        {
            // Each branch rewrites the existing control in place with the label-prefixed title,
            // the new tag and the section name. A section type matching no branch leaves the
            // control unchanged, but the section is still added below.
            try
            {
                if (contentBuilderDialog.ContentSection is WordContentSection)
                {
                    var wordContentSection = contentBuilderDialog.ContentSection as WordContentSection;
                    // Only Word content passes the section's Url and the additional flags.
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_WordContent") + wordContentSection.Name,
                        wordContentSection.Tag, wordContentSection.Url, true, true, true, true, false);
                }
                else if (contentBuilderDialog.ContentSection is TemplateContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_TemplateContent") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }
                else if (contentBuilderDialog.ContentSection is MultipleDocumentsContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_StitchContent") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }
                else if (contentBuilderDialog.ContentSection is DynamicWordContentSection)
                {
                    var dynamicWordContentSection = contentBuilderDialog.ContentSection as DynamicWordContentSection;
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_DynamicWordContent") + contentBuilderDialog.ContentSection.Name,
                        contentBuilderDialog.ContentSection.Tag, contentBuilderDialog.ContentSection.Name, true);

                    // Adds an inner Ref control inside the holder, as the add handler does for new
                    // dynamic content.
                    UtilContentControl.InsertContentControl(_templateMetadata, contentHolder.Range, contentBuilderDialog.ContentSection.Name,
                        dynamicWordContentSection.Ref, contentBuilderDialog.ContentSection.Name, false);
                }
                else if (contentBuilderDialog.ContentSection is StaticWizardContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_WizardStatic") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }
                else if (contentBuilderDialog.ContentSection is FilteredWizardContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_WizardFiltered") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }
                else if (contentBuilderDialog.ContentSection is SupportingWizardContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_WizardSupporting") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }
                else if (contentBuilderDialog.ContentSection is GuidedCartContentSection)
                {
                    UtilContentControl.UpdateContentControl(_document, contentHolder,
                        ResourceManager.GetGlobalResourceObject("Label_GuidedCart") + contentBuilderDialog.ContentSection.Name, contentBuilderDialog.ContentSection.Tag,
                        contentBuilderDialog.ContentSection.Name, true);
                }

                // The item shows the full new title, label included, until the caller's reload
                // strips the label again.
                ContentListView.SelectedItems[0].Text = contentHolder.Title;
                // The dialog's section is appended here and the definition reassigned; the edit
                // handler removes the old section afterwards.
                contentsDefinition.Sections.Add(contentBuilderDialog.ContentSection);
                _templateMetadata.Properties.ContentDefinition = contentsDefinition;
            }
            catch (System.Web.Services.Protocols.SoapException exc)
            {
                // SOAP, business and validation errors are shown here and not rethrown, so the
                // edit handler goes on to remove the old section and save; any other exception is
                // rethrown, and the edit handler stops before that removal.
                CommonFunctions.ShowSoapError(exc);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exc)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + exc.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exc)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + exc.Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose; the base class handles
            // the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a white panel holding a tab strip whose single tab page holds the
        /// list and the three buttons, with texts, sizes and the eleven list groups taken from the
        /// resource file. Those groups supply the keys LoadContentTags looks up by name, image 0 of
        /// imageList1 is the icon every item uses, and the list's selection, click and double-click
        /// events and the three button clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.ContentListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnEditContent = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteContent = new DevComponents.DotNetBar.ButtonX();
            this.btnAddContent = new DevComponents.DotNetBar.ButtonX();
            this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.White;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = (DevComponents.DotNetBar.eTabStripStyle)4;
            this.tabControl1.TabLayoutType = (DevComponents.DotNetBar.eTabLayoutType)1;
            this.tabControl1.Tabs.Add(this.TagTabItem);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)5;
            this.tabControlPanel1.Controls.Add(this.ContentListView);
            this.tabControlPanel1.Controls.Add(this.btnEditContent);
            this.tabControlPanel1.Controls.Add(this.btnDeleteContent);
            this.tabControlPanel1.Controls.Add(this.btnAddContent);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.TagTabItem;
            // 
            // ContentListView
            // 
            resources.ApplyResources(this.ContentListView, "ContentListView");
            this.ContentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1});
            this.ContentListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups1"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups2"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups3"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups4"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups5"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups6"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups7"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups8"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups9"))),
                ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups10")))});
            this.ContentListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ContentListView.LargeImageList = this.imageList1;
            this.ContentListView.Name = "ContentListView";
            this.ContentListView.SmallImageList = this.imageList1;
            this.ContentListView.StateImageList = this.imageList1;
            this.ContentListView.UseCompatibleStateImageBehavior = false;
            this.ContentListView.View = System.Windows.Forms.View.Details;
            this.ContentListView.SelectedIndexChanged += new System.EventHandler(this.ContentListView_SelectedIndexChanged);
            this.ContentListView.Click += new System.EventHandler(this.ContentListView_Click);
            this.ContentListView.DoubleClick += new System.EventHandler(this.ContentListView_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Template_Properties_16.png");
            // 
            // btnEditContent
            // 
            this.btnEditContent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditContent, "btnEditContent");
            this.btnEditContent.Name = "btnEditContent";
            this.btnEditContent.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnEditContent.Click += new System.EventHandler(this.btnEditContent_Click);
            // 
            // btnDeleteContent
            // 
            this.btnDeleteContent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDeleteContent, "btnDeleteContent");
            this.btnDeleteContent.Name = "btnDeleteContent";
            this.btnDeleteContent.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnDeleteContent.Click += new System.EventHandler(this.btnDeleteContent_Click);
            // 
            // btnAddContent
            // 
            this.btnAddContent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddContent, "btnAddContent");
            this.btnAddContent.Name = "btnAddContent";
            this.btnAddContent.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnAddContent.Click += new System.EventHandler(this.btnAddContent_Click);
            // 
            // TagTabItem
            // 
            this.TagTabItem.AttachedControl = this.tabControlPanel1;
            this.TagTabItem.Name = "TagTabItem";
            resources.ApplyResources(this.TagTabItem, "TagTabItem");
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ContentPanel";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
