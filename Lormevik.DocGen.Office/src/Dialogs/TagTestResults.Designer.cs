namespace Lormevik.DocGen.Office.Dialogs
{
    partial class TagTestResults
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView ViewResultsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.LabelX MergedTagsLabel;
        private System.Windows.Forms.ComboBox templateListCombo = new System.Windows.Forms.ComboBox();
        private System.Windows.Forms.Label templateLabel = new System.Windows.Forms.Label();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagTestResults));
            this.ViewResultsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = (new System.Windows.Forms.ColumnHeader());
            this.columnHeader2 = (new System.Windows.Forms.ColumnHeader());
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.MergedTagsLabel = new DevComponents.DotNetBar.LabelX();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ViewResultsListView);
            this.ContentPanel.Controls.Add(this.MergedTagsLabel);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.MergedTagsLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ViewResultsListView, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.TagTestResult_64;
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
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // ViewResultsListView
            // 
            this.ViewResultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ViewResultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ViewResultsListView.LargeImageList = this.imageList1;
            resources.ApplyResources(this.ViewResultsListView, "ViewResultsListView");
            this.ViewResultsListView.Name = "ViewResultsListView";
            this.ViewResultsListView.SmallImageList = this.imageList1;
            this.ViewResultsListView.StateImageList = this.imageList1;
            this.ViewResultsListView.UseCompatibleStateImageBehavior = false;
            this.ViewResultsListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Output-Tag_16.png");
            this.imageList1.Images.SetKeyName(1, "Tables_16.png");
            this.imageList1.Images.SetKeyName(2, "Image-Tag_16.png");
            // 
            // MergedTagsLabel
            // 
            this.MergedTagsLabel.BackgroundStyle.Class = "";
            this.MergedTagsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.MergedTagsLabel, "MergedTagsLabel");
            this.MergedTagsLabel.Name = "MergedTagsLabel";
            this.MergedTagsLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // TagTestResults
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "TagTestResults";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
