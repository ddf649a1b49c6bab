/*
 * A WinForms user control that edits one guided-cart content section of a template: it loads an
 * existing section or starts a new one, lets the user pick one of four section types, and turns
 * the screen back into a GuidedCartContentSection. Callers first call one of the InitializePanel
 * overloads, then GetContentSection, which validates the inputs and returns null after showing any
 * error. Choosing a type in the combo box shows the matching sub-panel: the static content panel
 * with the business rules panel enabled, or the search panel, while the other two types show
 * neither. The content and rules panels are kept in step through events: rule changes refresh the
 * content panel's condition list, and condition selections flow back to the rules panel as used
 * conditions. The initialization, build, type-change and leave handlers catch their exceptions and
 * report them through CommonFunctions instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SystemFramework.Exceptions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.ContentSectionBuilders
{
    /// <summary>
    /// Implements IContentSectionBuilder; the three sub-panels hold the detailed editing, while
    /// this control owns the section-level fields and decides which sub-panel is live.
    /// </summary>
    public class GuidedCartContentBuilder : UserControl, IContentSectionBuilder
    {
        #region Member variables
        /// <summary>
        /// Template being edited, shared by reference with the sub-panels. GetContentSection writes
        /// business rule conditions into it for static content sections, and DoesNameExist scans
        /// its sections for name clashes.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        private readonly string _originalContentSectionName = string.Empty;
        /// <summary>
        /// Identity of the section across edits: a fresh GUID string for a new section, or the part
        /// after the last underscore of an existing section's Tag. It is written back as the Tag
        /// "STID_{id}" and lets DoesNameExist skip the section being edited.
        /// </summary>
        private string _sectionIdentifier = String.Empty;
        /// <summary>
        /// Set only by PopulateScreen, so it stays null for a new section; it is handed to the
        /// search panel whenever Guided Search is chosen.
        /// </summary>
        private BreezeSearchFilters _searchFilters;

        /// <summary>
        /// Set only by PopulateScreen, so it stays null for a new section; it is handed to the
        /// content panel whenever Static Content is chosen.
        /// </summary>
        private List<BreezeStaticDocument> _staticDocuments;
        #endregion  

        #region Controls
        private IContainer components = null;
        private BreezeSearch BreezeSearchPanel;
        private TextBoxX SectionNameTextBox;
        private TextBoxX DescriptionTextBox;
        private ComboBoxEx SectionTypeComboBox;
        private BreezeContent BreezeContentPanel;
        /// <summary>
        /// The four combo items are compared by reference in
        /// SectionTypeComboBox_SelectedIndexChanged, and GetContentSection parses the chosen item's
        /// string form into a SectionType.
        /// </summary>
        private ComboItem StaticContentComboItem;
        private ComboItem GuidedSearchComboItem;
        private ComboItem OpenSearchComboItem;
        private ComboItem SupportingDocumentsComboItem;
        private BreezeBusinessRules BreezeBusinessRulesPanel;
        private CheckBoxX AllowMultipleSelectionsCheckBox;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private CheckBoxX MustContainOneCheckBox;
        #endregion

        /// <summary>
        ///   Gets or sets the name of the content section.
        /// </summary>
        /// <value>The name of the content section.</value>
        public string ContentSectionName
        {
            // Trimmed on read, so "  Intro " is validated, compared and saved as "Intro"; the
            // setter stores the value as given.
            get { return SectionNameTextBox.Text.Trim(); }
            set { SectionNameTextBox.Text = value; }
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref = "GuidedCartContentBuilder" /> class.
        /// </summary>
        public GuidedCartContentBuilder()
        {
            InitializeComponent();
            // Two-way link between the sub-panels: rule edits flow to the content panel, and
            // condition choices in the content panel flow back to the rules panel.
            BreezeBusinessRulesPanel.RulesChanged += BreezeBusinessRulesPanel_RulesChanged;
            BreezeContentPanel.SelectedRulesChanged += BreezeContentPanel_SelectedRulesChanged;
        }

        void BreezeContentPanel_SelectedRulesChanged()
        {
            SetUsedConditions();
        }

        private void SetUsedConditions()
        {
            // Replaces the rules panel's used-condition list with the one computed from the
            // content panel's current selections.
            BreezeBusinessRulesPanel.ConditionsUsed = BreezeContentPanel.GetUsedConditions();
        }

        private void BreezeBusinessRulesPanel_RulesChanged()
        {
            // Pushes the rules panel's current conditions into the content panel's condition
            // drop-down after each rule change.
            BreezeContentPanel.PopulateConditionsDropDown(BreezeBusinessRulesPanel.BreezeConditions);
        }

        #region InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName)
        /// <summary>
        ///   Initializes the panel.
        /// </summary>
        /// <param name = "templateMetadata">The template metadata.</param>
        /// <param name = "currentPresentationName">Name of the current presentation.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName)
        {
            try
            {
                _templateMetadata = templateMetadata;
                // A new section gets a new GUID, so its Tag differs from every section already in
                // the template.
                _sectionIdentifier = Guid.NewGuid().ToString();
                // If this changes the selection, the type-change handler runs, hiding both
                // sub-panels and disabling the rules panel.
                SectionTypeComboBox.SelectedItem = SupportingDocumentsComboItem;
                // Passes the name box's trimmed text, which is empty unless a caller set
                // ContentSectionName beforehand.
                BreezeBusinessRulesPanel.InitializePanel(_templateMetadata, ContentSectionName);
            }
            catch (SoapException soapException)
            {
                // Errors are shown and not rethrown, so a failure part-way leaves whatever fields
                // were already set before it.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                                              CultureInfo.CurrentCulture) + Environment.NewLine +
                                          vex.Message);
            }
            catch (Exception ex)
            {
                // Any exception not matched above is reported with the system-error message.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
        #endregion

        #region InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName, ContentSection contentSection)
        /// <summary>
        ///   Initializes the panel.
        /// </summary>
        /// <param name = "templateMetadata">The template metadata.</param>
        /// <param name = "currentPresentationName">Name of the current presentation.</param>
        /// <param name = "contentSection">The content section.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentPresentationName, ContentSection contentSection)
        {
            try
            {
                _templateMetadata = templateMetadata;
                // Takes the last underscore-separated segment, e.g. a Tag "STID_1b2c-44" yields
                // "1b2c-44"; GUID strings contain hyphens but no underscores, so the identifier
                // from a new section round-trips intact.
                _sectionIdentifier = contentSection.Tag.Split(new[] {"_"}, StringSplitOptions.RemoveEmptyEntries).Last();
                // Resets the type before loading, so the later SetSectionType call changes the
                // selection and re-runs the type-change handler with the loaded data.
                SectionTypeComboBox.SelectedItem = SupportingDocumentsComboItem;
                // The rules panel is initialized before PopulateScreen, whose type selection may
                // initialize the content panel and push its used conditions to the rules panel.
                BreezeBusinessRulesPanel.InitializePanel(_templateMetadata, contentSection.Name);
                PopulateScreen(contentSection);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                                              CultureInfo.CurrentCulture) + Environment.NewLine +
                                          vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void PopulateScreen(ContentSection contentSection)
        {
            var breezeCartContentSection = contentSection as GuidedCartContentSection;

            // The stored documents and filters are assigned before SetSectionType, so the
            // type-change handler it triggers initializes the matching panel with this section's
            // data rather than with null.
            _staticDocuments = breezeCartContentSection.StaticDocuments;
            _searchFilters = breezeCartContentSection.SearchFilters;

            SectionNameTextBox.Text = breezeCartContentSection.Name;
            DescriptionTextBox.Text = breezeCartContentSection.Description;
            AllowMultipleSelectionsCheckBox.Checked = breezeCartContentSection.AllowMultipleSelections;
            SetSectionType(breezeCartContentSection.SectionType);
        }

        private void SetSectionType(SectionType sectionType)
        {
            // A SectionType outside these four leaves the combo box on Supporting Documents, set
            // earlier by InitializePanel.
            if (sectionType == SectionType.GuidedSearch)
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
        #endregion
        #region GetContentSection()
        /// <summary>
        ///   Gets the content section.
        /// </summary>
        public ContentSection GetContentSection()
        {
            try
            {
                // Throws LormevikValidationException on the first rule that fails, so the section
                // is never built from invalid input.
                ValidateContentSection();

                var contentSection = new GuidedCartContentSection
                    {
                        Type = "CCSGUIDEDCART",
                        Name = ContentSectionName,
                        Tag = String.Format("STID_{0}", _sectionIdentifier),
                        SectionType = (SectionType)Enum.Parse(typeof(SectionType), SectionTypeComboBox.SelectedItem.ToString().Replace(" ", string.Empty)),
                        Description = DescriptionTextBox.Text,
                        AllowMultipleSelections = AllowMultipleSelectionsCheckBox.Checked
                    };

                // Only Static Content and Guided Search carry a payload; Open Search and
                // Supporting Documents sections hold just the common fields.
                if (contentSection.SectionType == SectionType.StaticContent)
                {
                    contentSection.StaticDocuments = BreezeContentPanel.GetStaticContent();
                    // Side effect on the shared template: the rules panel's conditions replace the
                    // template's condition definitions when a static content section is built.
                    _templateMetadata.Properties.PropertiesDefinition.BreezeConditions = BreezeBusinessRulesPanel.BreezeConditions;
                }
                else if (contentSection.SectionType == SectionType.GuidedSearch)
                {
                    contentSection.SearchFilters = BreezeSearchPanel.GetSearchFilters();
                }

                // Reached only when validation passed and the build did not throw.
                return contentSection;
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                                              CultureInfo.CurrentCulture) + Environment.NewLine +
                                          vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            // Reached after any caught exception, so a null result means the error was already
            // shown and nothing was built.
            return null;
        }
        #endregion
        #region SetFocus()
        /// <summary>
        ///   Sets the focus.
        /// </summary>
        public void SetFocus()
        {
            // CanFocus requires the text box to be visible and enabled, so calling this before the
            // control is shown does nothing.
            if (SectionNameTextBox.CanFocus)
            {
                SectionNameTextBox.Focus();
            }
        }
        #endregion

        #region ValidateContentSection()
        private void ValidateContentSection()
        {
            // Checks run in a fixed order and stop at the first failure: type chosen, name
            // present, then duplicate, length and characters.
            if (SectionTypeComboBox.SelectedItem == null)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectSectionType",
                                                                                           CultureInfo.CurrentCulture));
            }
            if (string.IsNullOrEmpty(ContentSectionName))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyContentSectionName",
                                                                                           CultureInfo.CurrentCulture));
            }
            // When the trimmed name equals _originalContentSectionName, the duplicate, length and
            // character checks are skipped.
            if (ContentSectionName == _originalContentSectionName)
            {
                return;
            }
            // The duplicate check runs before the length check, so a long name that also clashes
            // reports the duplicate message.
            if (DoesNameExist())
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateContentSection",
                                                                                           CultureInfo.CurrentCulture));
            }
            // Measured on the trimmed name: 48 characters pass, 49 fail.
            if (ContentSectionName.Length > 48)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationLongContentSectionName",
                                                                                           CultureInfo.CurrentCulture));
            }

            // Validate for invalid characters.
            ValidationResult validationResults = Validation.ValidateFriendlyName(ContentSectionName);

            // Any message from ValidateFriendlyName fails the name; the result object's string
            // form is appended below the localized message.
            if (validationResults.Messages.Count > 0)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalContentSectionName",
                                                                                           CultureInfo.CurrentCulture) +
                                                   Environment.NewLine + validationResults);
            }
        }
        #endregion
        #region DoesNameExist()
        /// <summary>
        /// Compares against "CCSMULTIPLE" sections and other "CCSGUIDEDCART" sections. Matching is exact and
        /// case-sensitive, so "Intro" and "intro" do not collide.
        /// </summary>
        private bool DoesNameExist()
        {
            // Example: editing a section tagged "STID_abc" named "Intro" against another
            // CCSGUIDEDCART named "Intro" with a different tag returns true, while that section's
            // own entry, or a section of any other type, is skipped.
            foreach (ContentSection contentSection in _templateMetadata.Properties.ContentDefinition.Sections)
            {
                // Skips sections whose type is neither CCSMULTIPLE nor CCSGUIDEDCART, and the
                // guided-cart section carrying this section's own Tag; a CCSMULTIPLE section is
                // checked whatever its Tag.
                if (contentSection.Type != "CCSMULTIPLE" && (contentSection.Type != "CCSGUIDEDCART" || contentSection.Tag == String.Format("STID_{0}", _sectionIdentifier)))
                {
                    continue;
                }

                if (contentSection.Name == ContentSectionName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        private void SectionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers sub-panel initialization, which may be slow; the finally
                // block restores it even after an error.
                Cursor.Current = Cursors.WaitCursor;

                // Everything is hidden and disabled first, so Open Search, Supporting Documents or
                // no selection leave all sub-panels hidden and the rules panel disabled.
                BreezeContentPanel.Visible = false;
                BreezeSearchPanel.Visible = false;
                BreezeBusinessRulesPanel.Enabled = false;

                if (SectionTypeComboBox.SelectedItem == StaticContentComboItem)
                {
                    // Re-initialized on every switch to Static Content from the loaded documents,
                    // so edits made in the panel before switching away are not carried over by
                    // this call.
                    BreezeContentPanel.InitializePanel(_templateMetadata, _staticDocuments);
                    BreezeBusinessRulesPanel.Enabled = true;
                    BreezeContentPanel.Visible = true;
                    // Run after the content panel is loaded so the rules panel sees the conditions
                    // used by the loaded rows.
                    SetUsedConditions();
                }
                else if (SectionTypeComboBox.SelectedItem == GuidedSearchComboItem)
                {
                    // Re-initialized on every switch to Guided Search from the loaded filters.
                    BreezeSearchPanel.InitializePanel(_templateMetadata, _searchFilters);
                    BreezeSearchPanel.Visible = true;
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                                              CultureInfo.CurrentCulture) + Environment.NewLine +
                                          vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BreezeContentPanel_Leave(object sender, EventArgs e)
        {
            try
            {
                // Commits any grid cell still being edited when focus leaves the content panel, so
                // a later GetStaticContent call reads the typed value.
                BreezeContentPanel.ContentDataGridView.EndEdit();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                                              CultureInfo.CurrentCulture) + Environment.NewLine +
                                          vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                                          CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region Component Designer generated code
        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name = "disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls; ApplyResources supplies each control's localized text,
        /// position and size, including the combo items' display text that GetContentSection
        /// parses. SuspendLayout and ResumeLayout batch the layout work, and controls added earlier
        /// sit nearer the front where they overlap.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GuidedCartContentBuilder));
            this.SectionNameTextBox = new TextBoxX();
            this.DescriptionTextBox = new TextBoxX();
            this.SectionTypeComboBox = new ComboBoxEx();
            this.StaticContentComboItem = new ComboItem();
            this.GuidedSearchComboItem = new ComboItem();
            this.OpenSearchComboItem = new ComboItem();
            this.SupportingDocumentsComboItem = new ComboItem();
            this.AllowMultipleSelectionsCheckBox = new CheckBoxX();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.MustContainOneCheckBox = new CheckBoxX();
            this.BreezeBusinessRulesPanel = new BreezeBusinessRules();
            this.BreezeContentPanel = new BreezeContent();
            this.BreezeSearchPanel = new BreezeSearch();
            this.SuspendLayout();
            // 
            // SectionNameTextBox
            // 
            this.SectionNameTextBox.Border.Class = "TextBoxBorder";
            this.SectionNameTextBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.SectionNameTextBox, "SectionNameTextBox");
            this.SectionNameTextBox.Name = "SectionNameTextBox";
            // 
            // DescriptionTextBox
            // 
            this.DescriptionTextBox.Border.Class = "TextBoxBorder";
            this.DescriptionTextBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.DescriptionTextBox, "DescriptionTextBox");
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            // 
            // SectionTypeComboBox
            // 
            this.SectionTypeComboBox.DisplayMember = "Text";
            this.SectionTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.SectionTypeComboBox, "SectionTypeComboBox");
            this.SectionTypeComboBox.FormattingEnabled = true;
            this.SectionTypeComboBox.Items.AddRange(new object[] {
                this.StaticContentComboItem,
                this.GuidedSearchComboItem,
                this.OpenSearchComboItem,
                this.SupportingDocumentsComboItem});
            this.SectionTypeComboBox.Name = "SectionTypeComboBox";
            this.SectionTypeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.SectionTypeComboBox.SelectedIndexChanged += new EventHandler(this.SectionTypeComboBox_SelectedIndexChanged);
            // 
            // StaticContentComboItem
            // 
            resources.ApplyResources(this.StaticContentComboItem, "StaticContentComboItem");
            // 
            // GuidedSearchComboItem
            // 
            resources.ApplyResources(this.GuidedSearchComboItem, "GuidedSearchComboItem");
            // 
            // OpenSearchComboItem
            // 
            resources.ApplyResources(this.OpenSearchComboItem, "OpenSearchComboItem");
            // 
            // SupportingDocumentsComboItem
            // 
            resources.ApplyResources(this.SupportingDocumentsComboItem, "SupportingDocumentsComboItem");
            // 
            // AllowMultipleSelectionsCheckBox
            // 
            this.AllowMultipleSelectionsCheckBox.BackgroundStyle.Class = "";
            this.AllowMultipleSelectionsCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.AllowMultipleSelectionsCheckBox, "AllowMultipleSelectionsCheckBox");
            this.AllowMultipleSelectionsCheckBox.Name = "AllowMultipleSelectionsCheckBox";
            this.AllowMultipleSelectionsCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.AllowMultipleSelectionsCheckBox.TextColor = SystemColors.ActiveCaptionText;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // MustContainOneCheckBox
            // 
            this.MustContainOneCheckBox.BackgroundStyle.Class = "";
            this.MustContainOneCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.MustContainOneCheckBox, "MustContainOneCheckBox");
            this.MustContainOneCheckBox.Name = "MustContainOneCheckBox";
            this.MustContainOneCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.MustContainOneCheckBox.TextColor = SystemColors.ActiveCaptionText;
            // 
            // BreezeBusinessRulesPanel
            // 
            resources.ApplyResources(this.BreezeBusinessRulesPanel, "BreezeBusinessRulesPanel");
            this.BreezeBusinessRulesPanel.BackColor = Color.White;
            this.BreezeBusinessRulesPanel.ConditionsUsed = null;
            this.BreezeBusinessRulesPanel.Name = "BreezeBusinessRulesPanel";
            // 
            // BreezeContentPanel
            // 
            resources.ApplyResources(this.BreezeContentPanel, "BreezeContentPanel");
            this.BreezeContentPanel.BackColor = Color.White;
            this.BreezeContentPanel.Name = "BreezeContentPanel";
            this.BreezeContentPanel.Leave += new EventHandler(this.BreezeContentPanel_Leave);
            // 
            // BreezeSearchPanel
            // 
            resources.ApplyResources(this.BreezeSearchPanel, "BreezeSearchPanel");
            this.BreezeSearchPanel.BackColor = Color.White;
            this.BreezeSearchPanel.Name = "BreezeSearchPanel";
            // 
            // GuidedCartContentBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.BreezeContentPanel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.MustContainOneCheckBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BreezeBusinessRulesPanel);
            this.Controls.Add(this.SectionTypeComboBox);
            this.Controls.Add(this.AllowMultipleSelectionsCheckBox);
            this.Controls.Add(this.DescriptionTextBox);
            this.Controls.Add(this.SectionNameTextBox);
            this.Controls.Add(this.BreezeSearchPanel);
            this.Name = "GuidedCartContentBuilder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
