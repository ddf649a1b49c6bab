namespace Lormevik.SlideGen.Office.Panels
{
    partial class RepeatingSectionPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeatingSectionPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblWarningLink = new System.Windows.Forms.LinkLabel();
            this.btnFinishSection = new DevComponents.DotNetBar.ButtonX();
            this.RepeatSectionListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnEditSection = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteSection = new DevComponents.DotNetBar.ButtonX();
            this.btnAddSection = new DevComponents.DotNetBar.ButtonX();
            this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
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
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(155))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(110))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(68))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(220)))), ((int)(((byte)(117))))), 1F)});
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.TagTabItem);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanel1.Controls.Add(this.lblWarningLink);
            this.tabControlPanel1.Controls.Add(this.btnFinishSection);
            this.tabControlPanel1.Controls.Add(this.RepeatSectionListView);
            this.tabControlPanel1.Controls.Add(this.btnEditSection);
            this.tabControlPanel1.Controls.Add(this.btnDeleteSection);
            this.tabControlPanel1.Controls.Add(this.btnAddSection);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.TagTabItem;
            // 
            // lblWarningLink
            // 
            resources.ApplyResources(this.lblWarningLink, "lblWarningLink");
            this.lblWarningLink.BackColor = System.Drawing.Color.White;
            this.lblWarningLink.LinkColor = System.Drawing.Color.Red;
            this.lblWarningLink.Name = "lblWarningLink";
            this.lblWarningLink.TabStop = true;
            this.lblWarningLink.VisitedLinkColor = System.Drawing.Color.Red;
            this.lblWarningLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblWarningLink_LinkClicked);
            // 
            // btnFinishSection
            // 
            this.btnFinishSection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFinishSection, "btnFinishSection");
            this.btnFinishSection.Name = "btnFinishSection";
            this.btnFinishSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnFinishSection.Click += new System.EventHandler(this.btnFinishSection_Click);
            // 
            // RepeatSectionListView
            // 
            resources.ApplyResources(this.RepeatSectionListView, "RepeatSectionListView");
            this.RepeatSectionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.RepeatSectionListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("RepeatSectionListView.Groups")))});
            this.RepeatSectionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.RepeatSectionListView.LargeImageList = this.imageList1;
            this.RepeatSectionListView.Name = "RepeatSectionListView";
            this.RepeatSectionListView.SmallImageList = this.imageList1;
            this.RepeatSectionListView.StateImageList = this.imageList1;
            this.RepeatSectionListView.UseCompatibleStateImageBehavior = false;
            this.RepeatSectionListView.View = System.Windows.Forms.View.Details;
            this.RepeatSectionListView.SelectedIndexChanged += new System.EventHandler(this.RepeatSectionListView_SelectedIndexChanged);
            this.RepeatSectionListView.Click += new System.EventHandler(this.RepeatSectionListView_Click);
            this.RepeatSectionListView.DoubleClick += new System.EventHandler(this.RepeatSectionListView_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Repeating_Sections_16.png");
            // 
            // btnEditSection
            // 
            this.btnEditSection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditSection, "btnEditSection");
            this.btnEditSection.Name = "btnEditSection";
            this.btnEditSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnEditSection.Click += new System.EventHandler(this.btnEditSection_Click);
            // 
            // btnDeleteSection
            // 
            this.btnDeleteSection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDeleteSection, "btnDeleteSection");
            this.btnDeleteSection.Name = "btnDeleteSection";
            this.btnDeleteSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnDeleteSection.Click += new System.EventHandler(this.btnDeleteSection_Click);
            // 
            // btnAddSection
            // 
            this.btnAddSection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddSection, "btnAddSection");
            this.btnAddSection.Name = "btnAddSection";
            this.btnAddSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnAddSection.Click += new System.EventHandler(this.btnAddSection_Click);
            // 
            // TagTabItem
            // 
            this.TagTabItem.AttachedControl = this.tabControlPanel1;
            this.TagTabItem.Name = "TagTabItem";
            resources.ApplyResources(this.TagTabItem, "TagTabItem");
            // 
            // RepeatingSectionPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "RepeatingSectionPanel";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private System.Windows.Forms.ListView RepeatSectionListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.ButtonX btnEditSection;
        private DevComponents.DotNetBar.ButtonX btnDeleteSection;
        private DevComponents.DotNetBar.ButtonX btnAddSection;
        private DevComponents.DotNetBar.TabItem TagTabItem;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonX btnFinishSection;
        private System.Windows.Forms.LinkLabel lblWarningLink;
    }
}
