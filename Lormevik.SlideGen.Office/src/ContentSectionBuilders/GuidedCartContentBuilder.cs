/*
 * Provides a WinForms editor for a guided-cart content section that both builds a new section and
 * edits an existing one. One InitializePanel overload must run first: it stores the template
 * metadata, fixes the section identifier and, for an existing section, copies its values onto the
 * screen. The section-type combo box decides which sub-panel is shown; its handler passes the
 * cached static documents or search filters to that panel. GetContentSection validates the inputs
 * and turns the screen back into a GuidedCartContentSection. Every method catches its own
 * exceptions and shows them in a dialog instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Contracts;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.ContentSectionBuilders
{
    public partial class GuidedCartContentBuilder : UserControl, IContentSectionBuilder
    {
        #region Private Members
        /// <summary>
        /// Set by both InitializePanel overloads and passed on to the sub-panels. DoesNameExist
        /// reads its section list, and for static content GetContentSection writes the rule
        /// conditions back into it, so the caller's metadata object changes.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        private readonly string _originalContentSectionName = string.Empty;
        /// <summary>
        /// Holds a new GUID for a new section, or the last underscore-separated token of an
        /// existing section's tag. It both builds the saved tag and lets DoesNameExist skip the
        /// section being edited.
        /// </summary>
        private string _sectionIdentifier = string.Empty;
        /// <summary>
        /// Filled only by PopulateScreen, so it stays null for a new section; the type handler
        /// hands it to the search panel whenever Guided Search is chosen.
        /// </summary>
        private BreezeSearchFilters _searchFilters;
        /// <summary>
        /// Filled only by PopulateScreen, so it stays null for a new section; the type handler
        /// hands it to the content panel whenever Static Content is chosen.
        /// </summary>
        private List<BreezeStaticDocument> _staticDocuments;
        #endregion
        #region Public Members
        public string ContentSectionName
        {
            // The getter trims and the setter does not, so validation and the duplicate check
            // always work on the trimmed name: "  Intro " is checked as "Intro".
            get { return SectionNameTextBox.Text.Trim(); }
            set { SectionNameTextBox.Text = value; }
        }
        #endregion

        #region Construction/Destruction
        public GuidedCartContentBuilder()
        {
            InitializeComponent();

            // The handlers are wired only after InitializeComponent because the panels are created
            // there. Together they keep two panels in step: a change of rules refreshes the
            // condition drop-down, and a change of selected rules updates the set of used
            // conditions.
            BreezeBusinessRulesPanel.RulesChanged += BreezeBusinessRulesPanel_RulesChanged;
            BreezeContentPanel.SelectedRulesChanged += BreezeContentPanel_SelectedRulesChanged;
        }

        private void BreezeContentPanel_SelectedRulesChanged()
        {
            SetUsedConditions();
        }

        private void SetUsedConditions()
        {
            // The business rules panel learns which conditions the content rows currently
            // reference.
            BreezeBusinessRulesPanel.ConditionsUsed = BreezeContentPanel.GetUsedConditions();
        }

        private void BreezeBusinessRulesPanel_RulesChanged()
        {
            BreezeContentPanel.PopulateConditionsDropDown(BreezeBusinessRulesPanel.BreezeConditions);
        }
        #endregion

        #region IContentSectionBuilder Members
        /// <summary>
        /// Sets up a blank section; the rules panel receives whatever name is in the text box at
        /// this moment.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName)
        {
            try
            {
                _templateMetadata = templateMetadata;
                // A fresh GUID makes the "STID_" tag built later unique for this new section.
                _sectionIdentifier = Guid.NewGuid().ToString();
                // Changing the selection raises SelectedIndexChanged, and Supporting Documents
                // matches neither branch of the handler, so both sub-panels end up hidden and the
                // rules panel disabled. _templateMetadata is assigned first so the handler can
                // already use it.
                SectionTypeComboBox.SelectedItem = SupportingDocumentsComboItem;

                BreezeBusinessRulesPanel.InitializePanel(_templateMetadata, ContentSectionName);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                // The catch clauses run from the most specific type to Exception; each shows a
                // dialog and swallows the error, so the caller gets no sign of failure.
                CommonFunctions.ShowSoapError(e);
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

        public void InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName, ContentSection contentSection)
        {
            try
            {
                _templateMetadata = templateMetadata;
                // Keeps the text after the last underscore. For example, "STID_4f2a" splits into
                // "STID" and "4f2a", giving "4f2a", and a tag with no underscore is kept whole. An
                // empty tag makes Last throw, which the generic catch reports.
                _sectionIdentifier = contentSection.Tag.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries).Last();
                // Acts as a default; PopulateScreen then selects the stored type, and because it
                // caches the documents and filters before selecting, the handler receives them.
                SectionTypeComboBox.SelectedItem = SupportingDocumentsComboItem;

                BreezeBusinessRulesPanel.InitializePanel(_templateMetadata, contentSection.Name);
                PopulateScreen(contentSection);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                CommonFunctions.ShowSoapError(e);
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

        public ContentSection GetContentSection()
        {
            try
            {
                // A failed check throws LormevikValidationException, which is caught below, so the
                // method shows the message and returns null.
                ValidateContentSection();

                var contentSection = new GuidedCartContentSection();
                contentSection.Type = "CCSGUIDEDCART";
                contentSection.Name = ContentSectionName;
                // The tag has the same "STID_" + identifier shape that the edit overload splits
                // apart and DoesNameExist compares.
                contentSection.Tag = "STID_" + _sectionIdentifier;
                // The selected item's text with its spaces removed must match a SectionType member
                // name: an item shown as "Static Content" parses as StaticContent. Text that does
                // not match makes Enum.Parse throw, and the generic catch then leads to a null
                // return.
                contentSection.SectionType = (SectionType)Enum.Parse(typeof(SectionType), SectionTypeComboBox.SelectedItem.ToString().Replace(" ", string.Empty));
                contentSection.Description = DescriptionTextBox.Text;
                contentSection.AllowMultipleSelections = AllowMultipleSelectionsCheckBox.Checked;

                // Only static content and search results carry extra data; Open Search and
                // Supporting Documents sections are saved with the common fields alone.
                if (contentSection.SectionType == SectionType.StaticContent)
                {
                    contentSection.StaticDocuments = BreezeContentPanel.GetStaticContent();
                    // This writes the conditions into the shared template metadata, not into the
                    // section being returned.
                    _templateMetadata.Properties.PropertiesDefinition.BreezeConditions = BreezeBusinessRulesPanel.BreezeConditions;
                }
                else if (contentSection.SectionType == SectionType.SearchResults)
                {
                    contentSection.SearchFilters = BreezeSearchPanel.GetSearchFilters();
                }

                return contentSection;

            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                CommonFunctions.ShowSoapError(e);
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

            // This is reached only after an error dialog, so callers must check for null.
            return null;

        }

        public void SetContentSection(ContentSection contentSection)
        {
            // This builder is never loaded this way; an existing section comes in through the
            // three-argument InitializePanel.
            throw new NotSupportedException();
        }
        #endregion

        public void SetFocus()
        {
            // CanFocus is false while the control or a parent is hidden or disabled, and then no
            // focus is requested.
            if (SectionNameTextBox.CanFocus)
            {
                SectionNameTextBox.Focus();
            }
        }

        #region Private Methods

        private void PopulateScreen(ContentSection contentSection)
        {
            // Any other section type fails the cast and leaves the screen and caches unchanged,
            // with no error.
            var guidedSection = contentSection as GuidedCartContentSection;
            if (guidedSection != null)
            {
                // The caches are filled before SetSectionType so the SelectedIndexChanged handler
                // it triggers passes them to the matching sub-panel.
                _staticDocuments = guidedSection.StaticDocuments;
                _searchFilters = guidedSection.SearchFilters;
                SectionNameTextBox.Text = guidedSection.Name;
                DescriptionTextBox.Text = guidedSection.Description;
                AllowMultipleSelectionsCheckBox.Checked = guidedSection.AllowMultipleSelections;
                SetSectionType(guidedSection.SectionType);
            }
        }

        /// <summary>
        /// A SectionType value with no branch here leaves the current selection as it is.
        /// </summary>
        private void SetSectionType(SectionType sectionType)
        {
            if (sectionType == SectionType.SearchResults)
            {
                SectionTypeComboBox.SelectedItem = GuidedSearchComboItem;
            }
            else if (sectionType == SectionType.OpenSearch)
            {
                SectionTypeComboBox.SelectedItem = OpenSearchComboItem;
            }
            else if (sectionType == SectionType.StaticContent)
            {
                SectionTypeComboBox.SelectedItem = StaticContentComboItem;
            }
            else if (sectionType == SectionType.SupportingDocuments)
            {
                SectionTypeComboBox.SelectedItem = SupportingDocumentsComboItem;
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure throws, so a 49-character name
        /// that duplicates another is reported as a duplicate, not as too long.
        /// </summary>
        private void ValidateContentSection()
        {
            // validate Content type selected
            if (SectionTypeComboBox.SelectedItem == null)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectSectionType", CultureInfo.CurrentCulture));
            }
            // validate Content section name is not null or blank
            if (string.IsNullOrEmpty(ContentSectionName))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyContentSectionName", CultureInfo.CurrentCulture));
            }
            // validate Content section name is not same as original for edit, but does not already exist
            if (ContentSectionName == _originalContentSectionName)
            {
                return;
            }
            // This needs _templateMetadata, so InitializePanel must have run before
            // GetContentSection.
            if (DoesNameExist())
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateContentSection", CultureInfo.CurrentCulture));
            }
            // validate Content section name is not longer than 48 characters
            if (ContentSectionName.Length > 48)
            {
                // The limit applies to the trimmed name: 48 characters pass and 49 fail.
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationLongContentSectionName", CultureInfo.CurrentCulture));
            }

            // validate Content section name meets standards
            var validationResults = Validation.ValidateFriendlyName(ContentSectionName);
            // Any message at all fails the name, and the whole result is appended to the error
            // text.
            if (validationResults.Messages.Count > 0)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalContentSectionName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResults);
            }
        }

        /// <summary>
        /// Scans the template's sections once and returns true on the first clash.
        /// </summary>
        private bool DoesNameExist()
        {
            foreach (ContentSection httpSection in _templateMetadata.Properties.ContentDefinition.Sections)
            {
                // Only sections of type CCSMULTIPLE or CCSGUIDEDCART count as duplicates; the
                // section being edited, found by its tag, is skipped. Names are compared with
                // ordinal, case-sensitive equality, so "Intro" and "intro" do not clash.
                if ((httpSection.Type == "CCSMULTIPLE" || (httpSection.Type == "CCSGUIDEDCART" && httpSection.Tag != "STID_" + _sectionIdentifier)) && httpSection.Name == ContentSectionName) return true;
            }
            return false;
        }
        #endregion

        #region Private Control Event Methods
        /// <summary>
        /// All panels are reset first, so every change of type starts from a hidden and disabled
        /// state; only the branch that matches re-enables a panel.
        /// </summary>
        private void SectionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                BreezeContentPanel.Visible = false;
                BreezeSearchPanel.Visible = false;
                BreezeBusinessRulesPanel.Enabled = false;

                if (SectionTypeComboBox.SelectedItem == StaticContentComboItem)
                {
                    // The cached documents are null for a new section, so the content panel then
                    // starts empty.
                    BreezeContentPanel.InitializePanel(_templateMetadata, _staticDocuments);
                    BreezeBusinessRulesPanel.Enabled = true;
                    BreezeContentPanel.Visible = true;
                    // This runs after the panel loads its documents so the used conditions reflect
                    // those rows.
                    SetUsedConditions();
                }
                else if (SectionTypeComboBox.SelectedItem == GuidedSearchComboItem)
                {
                    // Only the search panel is shown here; the rules panel stays disabled for
                    // search results.
                    BreezeSearchPanel.InitializePanel(_templateMetadata, _searchFilters);
                    BreezeSearchPanel.Visible = true;
                }
            }
            catch (System.Web.Services.Protocols.SoapException e2)
            {
                CommonFunctions.ShowSoapError(e2);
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
                // The finally block restores the cursor even when a panel throws during
                // initialization.
                Cursor.Current = Cursors.Default;
            }
        }

        private void BreezeContentPanel_Leave(object sender, EventArgs e)
        {
            try
            {
                // Commits an edit still in progress in the grid when focus leaves the panel, so a
                // value still being typed is kept when the grid is read later.
                BreezeContentPanel.ContentDataGridView.EndEdit();
            }
            catch (System.Web.Services.Protocols.SoapException e1)
            {
                CommonFunctions.ShowSoapError(e1);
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
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
