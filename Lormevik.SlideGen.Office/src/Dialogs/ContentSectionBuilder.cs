using System.Drawing;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.ContentSectionBuilders;
using Lormevik.SlideGen.Office.Properties;

namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary>
    /// Builds a new content section or edits one. The presentation's only section builder is the
    /// guided cart; ContentSection holds the section once OK has been accepted.
    /// </summary>
    public class ContentSectionBuilder : DialogParent
    {
        private IContentSectionBuilder _builder;
        private GuidedCartContentBuilder GuidedCartBuilderPanel;

        public ContentSectionBuilder(TemplateMetadata templateMetadata)
        {
            this.InitializeComponent();
            _builder = GuidedCartBuilderPanel;
            _builder.InitializePanel(templateMetadata, templateMetadata.OwnerPresentation.Name);
        }

        public ContentSectionBuilder(TemplateMetadata templateMetadata, ContentSection contentSection)
        {
            this.InitializeComponent();
            _builder = GuidedCartBuilderPanel;
            _builder.InitializePanel(templateMetadata, templateMetadata.OwnerPresentation.Name, contentSection);
        }

        public ContentSection ContentSection { get; private set; }

        /// <summary>
        /// The builder shows its own validation errors and then gives no section.
        /// </summary>
        public override bool Okay()
        {
            ContentSection = _builder.GetContentSection();
            return ContentSection != null;
        }

        private void InitializeComponent()
        {
            this.GuidedCartBuilderPanel = new GuidedCartContentBuilder();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GuidedCartBuilderPanel
            // 
            this.GuidedCartBuilderPanel.Location = new Point(5, 65);
            this.GuidedCartBuilderPanel.Name = "GuidedCartBuilderPanel";
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.GuidedCartBuilderPanel);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Resources.Data_Tags_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "Content section";
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = Resources.Ribbon57x580;
            // 
            // ContentSectionBuilder
            // 
            this.ClientSize = new Size(this.GuidedCartBuilderPanel.Width + 10, this.GuidedCartBuilderPanel.Height + 105);
            this.Name = "ContentSectionBuilder";
            this.Text = "Content section";
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
