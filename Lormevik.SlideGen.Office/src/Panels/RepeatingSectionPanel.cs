/*
 * Lists and manages the PowerPoint sections in a template that begin with a slide tagged
 * "REPEATINGTABLEKEY", and edits those tags and sections through the Add, Edit, Delete and Finish
 * buttons. The constructor fills the list from the presentation's sections and then scans every
 * section for slides whose tag disagrees with their section name, showing a warning link if any
 * are found. Each list item carries the same data in three places: Name and SubItems[1] hold the
 * full table key, Text holds the display name, and Tag holds the section's first slide. Edit and
 * Delete rebuild the list from the presentation afterwards, while Add appends its item directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UtilPowerPoint;

namespace Lormevik.SlideGen.Office.Panels
{
    public partial class RepeatingSectionPanel : UserControl
    {
        /// <summary>
        /// Supplies the presentation and is passed to the editability check and to every
        /// RepeatingBuilder dialog.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Taken from the metadata's OwnerPresentation once in the constructor;
        /// LoadRepeatingSections reads the metadata property again instead of this field.
        /// </summary>
        private Presentation _presentation;
        /// <summary>
        /// 1-based slide indexes collected by FindInconsistencies and read by the warning link's
        /// click handler; it stays null until FindInconsistencies starts.
        /// </summary>
        private List<int> _inconsistentSlideIndexes;

        /// <summary>
        /// InitializeComponent must come first because LoadRepeatingSections fills
        /// RepeatSectionListView and FindInconsistencies sets lblWarningLink. _presentation must
        /// also be assigned before FindInconsistencies, which reads it. If a step throws, the
        /// remaining steps are skipped, the error is shown, and the panel is still created.
        /// LoadRepeatingSections catches general exceptions itself, so most of its failures never
        /// reach these handlers.
        /// </summary>
        public RepeatingSectionPanel(TemplateMetadata templateMetadata)
        {
            try
            {
                InitializeComponent();
                _templateMetadata = templateMetadata;
                _presentation = templateMetadata.OwnerPresentation;
                LoadRepeatingSections();
                FindInconsistencies();
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                // Each handler below shows its exception type with a localized prefix taken from
                // global resources, followed by the exception message; the same four-way pattern
                // is repeated in every event handler in this class.
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
        }
        #region Toolbar button clicks
        /// <summary>
        /// Inserts a new slide after the selected one, tags it with the key chosen in the builder
        /// dialog, and starts a new section there. A return inside the try skips the
        /// ToggleToolbarButtons call at the end, so button states are refreshed only when the try
        /// finishes or an exception is caught.
        /// </summary>
        private void btnAddSection_Click(object sender, EventArgs e)
        {
            try
            {
                // A read-only template stops here before any slide or section is touched.
                if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture),
                        ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Slide currentSlide = UtilSlide.GetSelectedSlide(_presentation);

                // Refuses the insert when the selected slide lies inside a section that already
                // holds a tagged slide and is not that section's last slide (see
                // InRepeatingSection).
                if (InRepeatingSection(currentSlide))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_CannotNestRS", CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject("Caption_InsertRepeatingSection", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The display names already in the list are handed to the dialog as the set of
                // sections that are already used.
                List<string> usedRepeatingSectionList = new List<string>();
                foreach (ListViewItem listItem in RepeatSectionListView.Items)
                {
                    usedRepeatingSectionList.Add(listItem.Text);
                }

                // The using block disposes the dialog whether it closes with OK or not.
                using (RepeatingBuilder repeatingBuilder = new RepeatingBuilder(_templateMetadata))
                {
                    repeatingBuilder.UsedRepeatingSections = usedRepeatingSectionList;
                    if (repeatingBuilder.ShowDialog() == DialogResult.OK)
                    {
                        // The new slide becomes the first slide of the new section, which is named
                        // after the table; Cleanup then runs on the whole presentation.
                        Slide repeatingSlide = UtilSlide.AddSlideAfter(_presentation, currentSlide);
                        UtilSlide.UpdateSlideTag(repeatingSlide, "REPEATINGTABLEKEY", repeatingBuilder.TableKey);
                        UtilSection.CreateSection(_presentation, repeatingSlide.SlideIndex, repeatingBuilder.TableName);
                        UtilSection.Cleanup(_presentation);

                        // Image index 0 is the single image in imageList1, and the item joins the
                        // "RepeatGroup" group from the designer resources.
                        ListViewItem listItem = new ListViewItem(repeatingBuilder.TableName, 0, RepeatSectionListView.Groups["RepeatGroup"]);
                        // Listed before its sub-item is added: a sub-item of an item that is only in
                        // the list's group can't be laid out (Mono).
                        RepeatSectionListView.Items.Add(listItem);
                        // Name holds the full table key, which Edit, Delete and Finish pass to
                        // GetSlidesByTag to find this section's slides.
                        listItem.Name = repeatingBuilder.TableKey;
                        listItem.SubItems.Add(repeatingBuilder.TableKey);
                        // Tag holds the slide itself; Edit, double-click and selection change
                        // depend on it being a Slide.
                        listItem.Tag = repeatingSlide;
                    }
                }

            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }

            // After an insert, no item is selected yet, so this usually disables Edit and Delete.
            ToggleToolbarButtons();

        }

        /// <summary>
        /// Reopens the builder dialog for the selected section and, on OK, rewrites the slide's tag
        /// and renames its section. The check for Lormevik shapes runs only when the item's Tag is
        /// set; with a null Tag the dialog still opens, but nothing is written because the cast to
        /// Slide yields null.
        /// </summary>
        private void btnEditSection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture),
                        ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Nothing selected: returns early, so ToggleToolbarButtons is not called.
                if (RepeatSectionListView.SelectedItems.Count == 0)
                {
                    return;
                }

                ListViewItem repeatSectionItem = RepeatSectionListView.SelectedItems[0];
                if (repeatSectionItem.Tag != null)
                {
                    string tableKey = repeatSectionItem.Name;
                    // Collects every slide carrying this key, not just the one stored in Tag, so
                    // the in-use check covers the whole section.
                    List<Slide> slides = UtilSlide.GetSlidesByTag(_presentation, "REPEATINGTABLEKEY", tableKey);

                    // No slide carries the key, so the item is stale; the method returns without
                    // reloading the list.
                    if (slides.Count == 0)
                    {
                        return;
                    }

                    // A section is left unchanged while any of its slides already holds Lormevik
                    // shapes.
                    foreach (Slide slide in slides)
                    {
                        if (UtilSlide.ContainsLormevikShapes(slide))
                        {
                            MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_RepeatSectionInUse", CultureInfo.CurrentCulture),
                                    ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // The dialog opens prefilled with the display name and the full key taken from
                // SubItems[1].
                using (RepeatingBuilder repeatingBuilder =
                            new RepeatingBuilder(_templateMetadata, repeatSectionItem.Text, repeatSectionItem.SubItems[1].Text))
                {
                    if (repeatingBuilder.ShowDialog() == DialogResult.OK)
                    {
                        // Failures while writing the tag or renaming are reported here, so Cleanup
                        // and the reload below still run.
                        try
                        {
                            Slide slide = repeatSectionItem.Tag as Slide;
                            if (slide != null)
                            {
                                UtilSlide.UpdateSlideTag(slide, "REPEATINGTABLEKEY", repeatingBuilder.TableKey);
                                // The section that contains the stored slide is renamed to the new
                                // table name.
                                _presentation.SectionProperties.Rename(slide.sectionIndex,
                                                                   repeatingBuilder.TableName);
                            }
                        }
                        catch (System.Web.Services.Protocols.SoapException exSoap)
                        {
                            CommonFunctions.ShowSoapError(exSoap);
                        }
                        catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
                        {
                            CommonFunctions.ShowError("LormevikBusinessException",
                                ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                Environment.NewLine +
                                exBus.Message);
                        }
                        catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
                        {
                            CommonFunctions.ShowError("LormevikValidationException",
                                ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                Environment.NewLine +
                                exVal.Message);
                        }
                        catch (Exception ex)
                        {
                            CommonFunctions.ShowError("LormevikSystemException",
                                ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                Environment.NewLine +
                                ex.Message);
                        }
                    }
                }

                // Rebuilding the list reads the renamed section and new tag back from the
                // presentation; it also clears the selection, so the call below disables Edit and
                // Delete.
                UtilSection.Cleanup(_presentation);
                LoadRepeatingSections();
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }

            ToggleToolbarButtons();

        }

        /// <summary>
        /// Deletes the selected section together with its slides after confirmation, refusing when
        /// any slide in it holds Lormevik shapes.
        /// </summary>
        private void btnDeleteSection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture),
                        ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // With no selection, nothing happens apart from the final button refresh.
                if (RepeatSectionListView.SelectedItems.Count > 0)
                {
                    ListViewItem repeatSectionItem = RepeatSectionListView.SelectedItems[0];
                    // An item with a null Tag skips the delete but still goes through Cleanup and
                    // the list rebuild.
                    if (repeatSectionItem.Tag != null)
                    {
                        string tableKey = repeatSectionItem.Name;
                        List<Slide> slides = UtilSlide.GetSlidesByTag(_presentation, "REPEATINGTABLEKEY", tableKey);

                        // A stale key with no slides returns before Cleanup and the reload.
                        if (slides.Count == 0)
                        {
                            return;
                        }

                        foreach (Slide slide in slides)
                        {
                            if (UtilSlide.ContainsLormevikShapes(slide))
                            {
                                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationItemsInRepeatingSection", CultureInfo.CurrentCulture),
                                    ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // The prompt is the localized text followed by the section's display name
                        // and a question mark, for example "...Orders?".
                        if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteRepeat", CultureInfo.CurrentCulture) +
                                   RepeatSectionListView.SelectedItems[0].Text + "?",
                                   ResourceManager.GetGlobalResourceObject("Caption_DeleteRepeat", CultureInfo.CurrentCulture),
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The section is located through the first tagged slide; the second
                            // argument true tells PowerPoint to delete the section's slides as
                            // well.
                            Slide repeatingSlide = slides[0];
                            _presentation.SectionProperties.Delete(repeatingSlide.sectionIndex, true);
                            // Removing the item here is immediately superseded by the
                            // LoadRepeatingSections rebuild below.
                            repeatSectionItem.Remove();
                        }
                    }

                    UtilSection.Cleanup(_presentation);
                    LoadRepeatingSections();
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }

            ToggleToolbarButtons();
        }

        /// <summary>
        /// A click may change the selection, so Edit and Delete are enabled or disabled to match
        /// it.
        /// </summary>
        private void RepeatSectionListView_Click(object sender, EventArgs e)
        {
            ToggleToolbarButtons();
        }

        /// <summary>
        /// Only items whose Tag is a Slide open the editor; the edit handler ignores its sender and
        /// event arguments, so passing nulls is harmless.
        /// </summary>
        private void RepeatSectionListView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (RepeatSectionListView.SelectedItems.Count > 0)
                {
                    if (RepeatSectionListView.SelectedItems[0] != null &&
                        RepeatSectionListView.SelectedItems[0].Tag != null &&
                        RepeatSectionListView.SelectedItems[0].Tag is Slide)
                    {
                        btnEditSection_Click(null, null);
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
        }

        /// <summary>
        /// Enables all three action buttons while an item is selected, and moves PowerPoint's slide
        /// selection to the item's stored slide. This is the only place in the shown code that
        /// changes btnFinishSection; ToggleToolbarButtons leaves it alone.
        /// </summary>
        private void RepeatSectionListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (RepeatSectionListView.SelectedItems.Count == 0)
                {
                    btnEditSection.Enabled = false;
                    btnDeleteSection.Enabled = false;
                    btnFinishSection.Enabled = false;
                }
                else
                {
                    btnEditSection.Enabled = true;
                    btnDeleteSection.Enabled = true;
                    btnFinishSection.Enabled = true;
                    ListViewItem listViewItem = RepeatSectionListView.SelectedItems[0];
                    if (listViewItem != null &&
                        listViewItem.Tag != null &&
                        listViewItem.Tag is Slide)
                    {
                        // The Tag check above makes this cast non-null.
                        UtilSlide.SelectSlide(_presentation.Application, listViewItem.Tag as Slide);
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
                // Only the general-failure path reloads, rebuilding every item and its stored
                // slide from the presentation.
                LoadRepeatingSections();
            }
        }

        /// <summary>
        /// Shows the localized inconsistency message with the recorded slide indexes inserted as
        /// its single format argument.
        /// </summary>
        private void lblWarningLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string error = ResourceManager.GetGlobalResourceObject("Error_RepeatingSectionInconsistencies", CultureInfo.CurrentCulture);
                string indexes = string.Empty;
                foreach (int i in _inconsistentSlideIndexes)
                {
                    // A separator goes before every entry except the first, so [2, 4, 9] becomes
                    // "2, 4, 9".
                    if (_inconsistentSlideIndexes.IndexOf(i) > 0)
                    {
                        indexes += ", ";
                    }
                    indexes += i;
                }
                MessageBox.Show(
                    string.Format(error, indexes),
                    ResourceManager.GetGlobalResourceObject("Caption_RepeatingSectionInconsistencies", CultureInfo.CurrentCulture));
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
        }

        /// <summary>
        /// Adds a slide after the last slide carrying the selected key and starts a section named
        /// "Default Section" there, so slides that follow no longer belong to the repeating
        /// section. Unlike Add, it does not check editability, reload the list or refresh the
        /// buttons.
        /// </summary>
        private void btnFinishSection_Click(object sender, EventArgs e)
        {
            try
            {
                if (RepeatSectionListView.SelectedItems.Count > 0)
                {
                    ListViewItem repeatSectionItem = RepeatSectionListView.SelectedItems[0];
                    string tableKey = repeatSectionItem.Name;
                    List<Slide> slides = UtilSlide.GetSlidesByTag(_presentation, "REPEATINGTABLEKEY", tableKey);

                    if (slides.Count == 0)
                    {
                        return;
                    }

                    // GetSlidesByTag is assumed to return slides in presentation order, which
                    // makes the last entry the end of the section.
                    Slide lastRepeatSlide = slides[slides.Count - 1];

                    Slide repeatingSlide = UtilSlide.AddSlideAfter(_presentation, lastRepeatSlide);
                    // LoadRepeatingSections skips sections with this name, so the new section
                    // never shows up as an item in the list.
                    UtilSection.CreateSection(_presentation, repeatingSlide.SlideIndex, "Default Section");
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    ex.Message);
            }
        }
        #endregion
        #region Repeating Section helper methods
        /// <summary>
        /// True only when the slide has a following slide in its own section and some slide in that
        /// section has a non-empty tag. Example: section 2 holds slides 4, 5 and 6 with slide 4
        /// tagged; slide 5 gives true because slide 6 is in the same section, while slide 6 gives
        /// false because slide 7 starts another section, so inserting after the last slide of a
        /// section is allowed.
        /// </summary>
        private bool InRepeatingSection(Slide currentSlide)
        {
            Slide nextSlide = UtilSlide.GetNextSlide(_presentation, currentSlide);
            if (nextSlide == null)
            {
                return false;
            }
            if (currentSlide.sectionIndex != nextSlide.sectionIndex)
            {
                return false;
            }

            List<Slide> currentSlidesInSection = UtilSlide.GetSectionSlides(_presentation, currentSlide.sectionIndex);

            foreach (Slide slide in currentSlidesInSection)
            {
                string repeatingTableKey = slide.Tags["REPEATINGTABLEKEY"];
                if (!String.IsNullOrEmpty(repeatingTableKey))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the list with one item per section, skipping sections named "Default Section".
        /// Only the first slide of each section is checked for a tag, through LoadRepeatingSlide.
        /// Section indexes are 1-based, as in PowerPoint's collections. A general exception is
        /// swallowed, leaving the items added so far, and the cursor is reset to the default in
        /// every case.
        /// </summary>
        private void LoadRepeatingSections()
        {
            try
            {
                RepeatSectionListView.Items.Clear();
                for (int sectionIndex = 1; sectionIndex <= _templateMetadata.OwnerPresentation.SectionProperties.Count; sectionIndex++)
                {
                    string sectionName = _templateMetadata.OwnerPresentation.SectionProperties.Name(sectionIndex);
                    if (sectionName == "Default Section")
                    {
                        continue;
                    }
                    int slideIndex = _templateMetadata.OwnerPresentation.SectionProperties.FirstSlide(sectionIndex);
                    Slide slide = _templateMetadata.OwnerPresentation.Slides[slideIndex];
                    LoadRepeatingSlide(slide);
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                CommonFunctions.ShowSoapError(exSoap);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException exBus)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exBus.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException exVal)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine +
                    exVal.Message);
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds one list item for a slide whose tag is set. The display name is the key after its
        /// first dot: "Sales.Orders" shows as "Orders", a key with no dot shows unchanged, and
        /// "Sales." gives an empty name and is skipped.
        /// </summary>
        private void LoadRepeatingSlide(Slide slide)
        {
            if (slide.Tags["REPEATINGTABLEKEY"] == null)
            {
                return;
            }
            string tableKey = slide.Tags["REPEATINGTABLEKEY"];
            string tableName = tableKey;
            if (tableKey.Contains("."))
            {
                tableName = tableKey.Remove(0, tableKey.IndexOf(".", StringComparison.Ordinal) + 1);
            }
            if (String.IsNullOrEmpty(tableName))
            {
                return;
            }
            // This Add overload sets Name to the key, which is what later lookups by Name use.
            ListViewItem repeatingItem = RepeatSectionListView.Items.Add(tableKey, tableName, 0);
            repeatingItem.Tag = slide;
            repeatingItem.Group = RepeatSectionListView.Groups["RepeatGroup"];
            // SubItems[1] carries the key the edit dialog is prefilled with.
            repeatingItem.SubItems.Add(tableKey);
        }

        /// <summary>
        /// Keeps Edit and Delete in step with the selection; Finish is handled only by the
        /// selection-change handler.
        /// </summary>
        private void ToggleToolbarButtons()
        {
            if (RepeatSectionListView.SelectedItems.Count > 0)
            {
                btnDeleteSection.Enabled = true;
                btnEditSection.Enabled = true;
            }
            else
            {
                btnDeleteSection.Enabled = false;
                btnEditSection.Enabled = false;
            }
        }

        /// <summary>
        /// Records every slide whose tag, with the part up to and including its first dot removed,
        /// differs from the name of its section. Untagged slides are skipped only in sections named
        /// "Default Section" or "Untitled Section"; tagged slides are checked in every section. It
        /// is called only from the constructor, so the warning link reflects the presentation as it
        /// was when the panel was created.
        /// </summary>
        private void FindInconsistencies()
        {
            _inconsistentSlideIndexes = new List<int>();

            for (int i = 1; i <= _presentation.SectionProperties.Count; i++)
            {
                string sectionName = _presentation.SectionProperties.Name(i);
                List<Slide> sectionSlides = UtilSlide.GetSectionSlides(_presentation, i);

                foreach (Slide slide in sectionSlides)
                {
                    string repeatingTableKey = slide.Tags["REPEATINGTABLEKEY"];

                    if (string.IsNullOrEmpty(repeatingTableKey) &&
                        (sectionName == "Default Section" || sectionName == "Untitled Section"))
                        continue;

                    // Example: "Sales.Orders" gives 5, then 6, and the Substring yields "Orders".
                    // With no dot, -1 becomes 0 and the key is compared whole.
                    int index = repeatingTableKey.IndexOf('.');
                    index += 1;

                    if (index > 0)
                        repeatingTableKey = repeatingTableKey.Substring(index, repeatingTableKey.Length - index);

                    // A slide tagged "Sales.Orders" in a section named "Orders" is consistent; in
                    // a section named "Invoices" its index is recorded.
                    if (repeatingTableKey != sectionName)
                    {
                        _inconsistentSlideIndexes.Add(slide.SlideIndex);
                    }
                }
            }

            // The link appears only when at least one slide was recorded; clicking it lists those
            // indexes.
            lblWarningLink.Visible = _inconsistentSlideIndexes.Count > 0;
        }

        #endregion

    }
}
