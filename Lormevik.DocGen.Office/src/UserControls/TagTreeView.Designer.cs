namespace Lormevik.DocGen.Office.UserControls
{
    partial class TagTreeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagTreeView));
            this.TagTreeViewControl = new System.Windows.Forms.TreeView();
            this.TagImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // TagTreeViewControl
            // 
            resources.ApplyResources(this.TagTreeViewControl, "TagTreeViewControl");
            this.TagTreeViewControl.ImageList = this.TagImageList;
            this.TagTreeViewControl.Name = "TagTreeViewControl";
            this.TagTreeViewControl.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TagTreeViewControl_NodeMouseDoubleClick);
            this.TagTreeViewControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TagTreeViewControl_AfterSelect);
            this.TagTreeViewControl.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TagTreeViewControl_BeforeSelect);
            this.TagTreeViewControl.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TagTreeViewControl_ItemDrag);
            // 
            // TagImageList
            // 
            this.TagImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TagImageList.ImageStream")));
            this.TagImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TagImageList.Images.SetKeyName(0, "Tables_16.png");
            this.TagImageList.Images.SetKeyName(1, "");
            this.TagImageList.Images.SetKeyName(2, "Input-Tag_16.png");
            this.TagImageList.Images.SetKeyName(3, "Output-Tag_16.png");
            this.TagImageList.Images.SetKeyName(4, "");
            this.TagImageList.Images.SetKeyName(5, "Data-Tags_16.png");
            this.TagImageList.Images.SetKeyName(6, "briefcase_16.gif");
            this.TagImageList.Images.SetKeyName(7, "Content_Sections_16.png");
            this.TagImageList.Images.SetKeyName(8, "area_chart_16.gif");
            this.TagImageList.Images.SetKeyName(9, "Image-Tag_16.png");
            this.TagImageList.Images.SetKeyName(10, "About_16.png");
            this.TagImageList.Images.SetKeyName(11, "Calculate-Tag_16.png");
            this.TagImageList.Images.SetKeyName(12, "Sum-Tag_16.png");
            this.TagImageList.Images.SetKeyName(13, "Input-Data-Source_16.png");
            // 
            // TagTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TagTreeViewControl);
            this.Name = "TagTreeView";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView TagTreeViewControl;
        private System.Windows.Forms.ImageList TagImageList;
    }
}
