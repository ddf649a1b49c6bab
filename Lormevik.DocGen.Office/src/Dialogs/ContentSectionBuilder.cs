using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.ContentSectionBuilders;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Builds a new content section or edits one. The section type picks the builder panel that
    /// the section comes from; dynamic Word content and the static and supporting wizard
    /// sections are built here from a tag or a name. The lock, refresh and published-version
    /// options are read by the builders.
    /// </summary>
    public class ContentSectionBuilder : DialogParent
    {
        private static readonly string[] SectionTypes = { "CCSDOC", "CCSTEMPLATE", "DCCSDOC", "CCSMULTIPLE", "CCSGUIDEDCART", "CCSWIZSTA", "CCSWIZFIL", "CCSWIZSUP" };
        private static readonly string[] SectionLabels = { "Label_WordContent", "Label_TemplateContent", "Label_DynamicWordContent", "Label_StitchContent", "Label_GuidedCart", "Label_WizardStatic", "Label_WizardFiltered", "Label_WizardSupporting" };

        private readonly TemplateMetadata _templateMetadata;
        private readonly ContentSection _originalSection;
        private readonly bool _isInRepeater;
        private IContentSectionBuilder _builder;

        private Label TypeLabel;
        private ComboBox TypeComboBox;
        private Panel BuilderPanel;
        private Panel SimpleSectionPanel;
        private Label NameLabel;
        private TextBox NameTextBox;
        private LinkLabel SelectTagLinkLabel;
        private Label DescriptionLabel;
        private TextBox DescriptionTextBox;
        private CheckBox MustContainOneCheckBox;
        private CheckBox CanContainMultipleCheckBox;
        private CheckBox LockCheckBox;
        private CheckBox RefreshCheckBox;
        private CheckBox UsePublishedCheckBox;

        public ContentSectionBuilder(TemplateMetadata templateMetadata, bool isInRepeater)
            : this(templateMetadata, null, isInRepeater)
        {
        }

        public ContentSectionBuilder(TemplateMetadata templateMetadata, ContentSection contentSection, bool isInRepeater)
        {
            InitializeComponent();
            _templateMetadata = templateMetadata;
            _originalSection = contentSection;
            _isInRepeater = isInRepeater;

            for (int i = 0; i < SectionTypes.Length; i++)
            {
                if (SectionTypes[i] != "CCSGUIDEDCART" || templateMetadata.IsGuidedCartAllowed || (contentSection != null && contentSection.Type == "CCSGUIDEDCART"))
                    TypeComboBox.Items.Add(new ResultItem(SectionTypes[i], ResourceManager.GetGlobalResourceObject(SectionLabels[i]).TrimEnd(' ', ':')));
            }
            TypeComboBox.DisplayMember = "Title";

            if (contentSection == null)
            {
                LockCheckBox.Checked = true;
                RefreshCheckBox.Checked = Convert.ToBoolean(templateMetadata.Properties.PropertiesDefinition.RefreshDataTags);
                TypeComboBox.SelectedIndex = 0;
                return;
            }

            // An existing section keeps its type.
            var wizardSection = contentSection as WizardContentSectionBase;
            LockCheckBox.Checked = (contentSection as WordContentSection)?.Lock ?? (contentSection as TemplateContentSection)?.Lock
                ?? (contentSection as MultipleDocumentsContentSection)?.Lock ?? wizardSection?.Lock ?? true;
            RefreshCheckBox.Checked = contentSection.Refresh;
            UsePublishedCheckBox.Checked = contentSection.UsePublished;
            NameTextBox.Text = contentSection.Name;
            NameTextBox.Tag = (contentSection as DynamicWordContentSection)?.Ref;
            if (wizardSection != null)
            {
                DescriptionTextBox.Text = wizardSection.Description;
                MustContainOneCheckBox.Checked = wizardSection.MustContainOneSelection;
                CanContainMultipleCheckBox.Checked = wizardSection.CanContainMultipleSelection;
            }
            TypeComboBox.SelectedItem = TypeComboBox.Items.Cast<ResultItem>().FirstOrDefault(item => item.Name == contentSection.Type);
            TypeComboBox.Enabled = false;
        }

        /// <summary>
        /// The section built when OK was accepted.
        /// </summary>
        public ContentSection ContentSection { get; private set; }

        public bool CanLock
        {
            get { return LockCheckBox.Checked; }
        }

        public bool CanRefresh
        {
            get { return RefreshCheckBox.Checked; }
        }

        public bool UsePublished
        {
            get { return UsePublishedCheckBox.Checked; }
        }

        private string SelectedType
        {
            get { return TypeComboBox.SelectedItem == null ? string.Empty : ((ResultItem)TypeComboBox.SelectedItem).Name; }
        }

        /// <summary>
        /// Shows the builder panel of the chosen type, or the name fields of the types built here.
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                BuilderPanel.Controls.Clear();
                _builder = CreateBuilder(SelectedType);
                SimpleSectionPanel.Visible = _builder == null;
                SelectTagLinkLabel.Visible = SelectedType == "DCCSDOC";
                NameTextBox.ReadOnly = SelectedType == "DCCSDOC";
                DescriptionTextBox.Enabled = MustContainOneCheckBox.Enabled = CanContainMultipleCheckBox.Enabled = SelectedType != "DCCSDOC";
                if (_builder == null)
                    return;

                var panel = (UserControl)_builder;
                // A builder larger than the dialog scrolls.
                BuilderPanel.AutoScrollMinSize = panel.Size;
                panel.Dock = DockStyle.Fill;
                BuilderPanel.Controls.Add(panel);
                if (_originalSection == null)
                    _builder.InitializePanel(_templateMetadata, _templateMetadata.OwnerDocument.Name);
                else
                    _builder.InitializePanel(_templateMetadata, _templateMetadata.OwnerDocument.Name, _originalSection);
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private IContentSectionBuilder CreateBuilder(string type)
        {
            switch (type)
            {
                case "CCSDOC":
                    return new WordContentBuilder();
                case "CCSTEMPLATE":
                    return new TemplateContentBuilder();
                case "CCSMULTIPLE":
                    return new MultipleDocumentsContentBuilder { ListFields = CommonFunctions.GetTemplateFields(_templateMetadata), TemplateContentDefinition = _templateMetadata.Properties.ContentDefinition };
                case "CCSGUIDEDCART":
                    return new GuidedCartContentBuilder();
                case "CCSWIZFIL":
                    return new FilteredWizardContentBuilder();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The dynamic Word content is the document that a tag's value names.
        /// </summary>
        private void SelectTagLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SelectTag selectTag = new SelectTag(_templateMetadata))
            {
                selectTag.FilterTagType = typeof(string).FullName;
                selectTag.AllowChildTags = _isInRepeater;
                selectTag.LoadTags();
                if (selectTag.ShowDialog() == DialogResult.OK)
                {
                    NameTextBox.Text = selectTag.SelectedTag.Key;
                    NameTextBox.Tag = selectTag.SelectedTag.Key;
                }
            }
        }

        public override bool Okay()
        {
            try
            {
                ContentSection = _builder != null ? _builder.GetContentSection() : BuildSection();
                return ContentSection != null;
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
                return false;
            }
        }

        private ContentSection BuildSection()
        {
            string name = NameTextBox.Text.Trim();
            if (SelectedType == "DCCSDOC")
            {
                if (NameTextBox.Tag == null)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDynamicContentTag"));
                return new DynamicWordContentSection
                {
                    Type = "DCCSDOC",
                    Name = name,
                    Ref = name,
                    Tag = _originalSection != null ? _originalSection.Tag : "DCCSDOC_" + Guid.NewGuid(),
                    Refresh = CanRefresh,
                    UsePublished = UsePublished
                };
            }

            if (name.Length == 0)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyContentSectionName"));
            ValidationResult validationResult = Validation.ValidateFriendlyName(name);
            if (validationResult.Messages.Count > 0)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalContentSectionName") + Environment.NewLine + validationResult);
            if (_templateMetadata.Properties.ContentDefinition.Sections.Any(section => section != _originalSection && section.Type == SelectedType && section.Name == name))
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateContentSection"));

            WizardContentSectionBase wizardSection = SelectedType == "CCSWIZSTA" ? (WizardContentSectionBase)new StaticWizardContentSection() : new SupportingWizardContentSection();
            wizardSection.Type = SelectedType;
            wizardSection.Name = name;
            wizardSection.Tag = "STID_" + name;
            wizardSection.Description = DescriptionTextBox.Text;
            wizardSection.MustContainOneSelection = MustContainOneCheckBox.Checked;
            wizardSection.CanContainMultipleSelection = CanContainMultipleCheckBox.Checked;
            wizardSection.Lock = CanLock;
            wizardSection.Refresh = CanRefresh;
            wizardSection.UsePublished = UsePublished;
            return wizardSection;
        }

        private void InitializeComponent()
        {
            this.TypeLabel = new Label();
            this.TypeComboBox = new ComboBox();
            this.BuilderPanel = new Panel();
            this.SimpleSectionPanel = new Panel();
            this.NameLabel = new Label();
            this.NameTextBox = new TextBox();
            this.SelectTagLinkLabel = new LinkLabel();
            this.DescriptionLabel = new Label();
            this.DescriptionTextBox = new TextBox();
            this.MustContainOneCheckBox = new CheckBox();
            this.CanContainMultipleCheckBox = new CheckBox();
            this.LockCheckBox = new CheckBox();
            this.RefreshCheckBox = new CheckBox();
            this.UsePublishedCheckBox = new CheckBox();
            this.ContentPanel.SuspendLayout();
            this.SimpleSectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TypeLabel);
            this.ContentPanel.Controls.Add(this.TypeComboBox);
            this.ContentPanel.Controls.Add(this.BuilderPanel);
            this.ContentPanel.Controls.Add(this.SimpleSectionPanel);
            this.ContentPanel.Controls.Add(this.LockCheckBox);
            this.ContentPanel.Controls.Add(this.RefreshCheckBox);
            this.ContentPanel.Controls.Add(this.UsePublishedCheckBox);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Content_Sections_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "Content section";
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x580;
            this.BannerPictureBox.Size = new Size(580, 57);
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new Point(10, 73);
            this.TypeLabel.Text = "Section type:";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TypeComboBox.Location = new Point(110, 70);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new Size(300, 21);
            this.TypeComboBox.SelectedIndexChanged += new EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // BuilderPanel
            // 
            this.BuilderPanel.AutoScroll = true;
            this.BuilderPanel.Location = new Point(10, 100);
            this.BuilderPanel.Name = "BuilderPanel";
            this.BuilderPanel.Size = new Size(560, 430);
            // 
            // SimpleSectionPanel
            // 
            this.SimpleSectionPanel.Controls.Add(this.NameLabel);
            this.SimpleSectionPanel.Controls.Add(this.NameTextBox);
            this.SimpleSectionPanel.Controls.Add(this.SelectTagLinkLabel);
            this.SimpleSectionPanel.Controls.Add(this.DescriptionLabel);
            this.SimpleSectionPanel.Controls.Add(this.DescriptionTextBox);
            this.SimpleSectionPanel.Controls.Add(this.MustContainOneCheckBox);
            this.SimpleSectionPanel.Controls.Add(this.CanContainMultipleCheckBox);
            this.SimpleSectionPanel.Location = new Point(10, 100);
            this.SimpleSectionPanel.Name = "SimpleSectionPanel";
            this.SimpleSectionPanel.Size = new Size(560, 200);
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new Point(0, 8);
            this.NameLabel.Text = "Name:";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new Point(100, 5);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new Size(300, 20);
            // 
            // SelectTagLinkLabel
            // 
            this.SelectTagLinkLabel.AutoSize = true;
            this.SelectTagLinkLabel.Location = new Point(410, 8);
            this.SelectTagLinkLabel.Text = "Select tag";
            this.SelectTagLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SelectTagLinkLabel_LinkClicked);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(0, 38);
            this.DescriptionLabel.Text = "Description:";
            // 
            // DescriptionTextBox
            // 
            this.DescriptionTextBox.Location = new Point(100, 35);
            this.DescriptionTextBox.Multiline = true;
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            this.DescriptionTextBox.Size = new Size(400, 80);
            // 
            // MustContainOneCheckBox
            // 
            this.MustContainOneCheckBox.AutoSize = true;
            this.MustContainOneCheckBox.Location = new Point(100, 125);
            this.MustContainOneCheckBox.Text = "Must contain one selection";
            // 
            // CanContainMultipleCheckBox
            // 
            this.CanContainMultipleCheckBox.AutoSize = true;
            this.CanContainMultipleCheckBox.Location = new Point(100, 150);
            this.CanContainMultipleCheckBox.Text = "Can contain multiple selections";
            // 
            // LockCheckBox
            // 
            this.LockCheckBox.AutoSize = true;
            this.LockCheckBox.Location = new Point(10, 540);
            this.LockCheckBox.Text = "Lock content";
            // 
            // RefreshCheckBox
            // 
            this.RefreshCheckBox.AutoSize = true;
            this.RefreshCheckBox.Location = new Point(150, 540);
            this.RefreshCheckBox.Text = "Refresh content";
            // 
            // UsePublishedCheckBox
            // 
            this.UsePublishedCheckBox.AutoSize = true;
            this.UsePublishedCheckBox.Location = new Point(300, 540);
            this.UsePublishedCheckBox.Text = "Use the published version";
            // 
            // ContentSectionBuilder
            // 
            this.ClientSize = new Size(580, 600);
            this.Name = "ContentSectionBuilder";
            this.Text = "Content section";
            this.SimpleSectionPanel.ResumeLayout(false);
            this.SimpleSectionPanel.PerformLayout();
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
