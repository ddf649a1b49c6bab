#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    partial class SelectTag
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTag));
#if SLIDEGEN
            this.TagsTreeView = new Lormevik.SlideGen.Office.UserControls.TagTreeView();
#else
            this.TagsTreeView = new Lormevik.DocGen.Office.UserControls.TagTreeView();
#endif
            this.panel4 = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.panel4);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
#if SLIDEGEN
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Data_Tags_64;
#else
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Data_Tags_64;
#endif
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
#if SLIDEGEN
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
#else
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
#endif
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // TagsTreeView
            // 
            resources.ApplyResources(this.TagsTreeView, "TagsTreeView");
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
#if SLIDEGEN
            this.TagsTreeView.NodeMouseDoubleClick += new Lormevik.SlideGen.Office.UserControls.TagTreeView.OnNodeMouseDoubleClick(this.TagsTreeView_NodeMouseDoubleClick);
#else
            this.TagsTreeView.NodeMouseDoubleClick += new Lormevik.DocGen.Office.UserControls.TagTreeView.OnNodeMouseDoubleClick(this.TagsTreeView_NodeMouseDoubleClick);
#endif
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.TagsTreeView);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // SelectTag
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SelectTag";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

#if SLIDEGEN
        private Lormevik.SlideGen.Office.UserControls.TagTreeView TagsTreeView;
#else
        private Lormevik.DocGen.Office.UserControls.TagTreeView TagsTreeView;
#endif
        private System.Windows.Forms.Panel panel4;
    }
}
