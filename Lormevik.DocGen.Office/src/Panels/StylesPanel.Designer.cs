namespace Lormevik.DocGen.Office.Panels {
    partial class StylesPanel {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StylesPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.StylesTreeView = new System.Windows.Forms.TreeView();
            this.btnEditStyle = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteStyle = new DevComponents.DotNetBar.ButtonX();
            this.btnAddStyle = new DevComponents.DotNetBar.ButtonX();
            this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.imageListStyles = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lnkRefresh);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Calibri", 9.75F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(312, 525);
            this.panel1.TabIndex = 11;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Image = global::Lormevik.DocGen.Office.Properties.Resources.Refresh_16;
            this.lnkRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkRefresh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lnkRefresh.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.lnkRefresh.Location = new System.Drawing.Point(232, 10);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(70, 15);
            this.lnkRefresh.TabIndex = 10;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "Refresh";
            this.lnkRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefresh_LinkClicked);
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
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(10, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(292, 505);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.tabControl1.TabIndex = 9;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.TagTabItem);
            this.tabControl1.Text = "tabControl";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.tabControlPanel1.Controls.Add(this.StylesTreeView);
            this.tabControlPanel1.Controls.Add(this.btnEditStyle);
            this.tabControlPanel1.Controls.Add(this.btnDeleteStyle);
            this.tabControlPanel1.Controls.Add(this.btnAddStyle);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(292, 480);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.TagTabItem;
            // 
            // StylesTreeView
            // 
            this.StylesTreeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.StylesTreeView.ImageIndex = 0;
            this.StylesTreeView.ImageList = this.imageListStyles;
            this.StylesTreeView.Location = new System.Drawing.Point(3, 4);
            this.StylesTreeView.Name = "StylesTreeView";
            this.StylesTreeView.SelectedImageIndex = 0;
            this.StylesTreeView.Size = new System.Drawing.Size(286, 440);
            this.StylesTreeView.TabIndex = 44;
            this.StylesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.StylesTreeView_AfterSelect);
            this.StylesTreeView.DoubleClick += new System.EventHandler(this.StylesTreeView_DoubleClick);
            // 
            // btnEditStyle
            // 
            this.btnEditStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditStyle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnEditStyle.Enabled = false;
            this.btnEditStyle.Location = new System.Drawing.Point(101, 450);
            this.btnEditStyle.Name = "btnEditStyle";
            this.btnEditStyle.Size = new System.Drawing.Size(91, 26);
            this.btnEditStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnEditStyle.TabIndex = 43;
            this.btnEditStyle.Text = "Edit";
            this.btnEditStyle.Click += new System.EventHandler(this.btnEditStyle_Click);
            // 
            // btnDeleteStyle
            // 
            this.btnDeleteStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteStyle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDeleteStyle.Enabled = false;
            this.btnDeleteStyle.Location = new System.Drawing.Point(198, 450);
            this.btnDeleteStyle.Name = "btnDeleteStyle";
            this.btnDeleteStyle.Size = new System.Drawing.Size(91, 26);
            this.btnDeleteStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnDeleteStyle.TabIndex = 42;
            this.btnDeleteStyle.Text = "Delete";
            this.btnDeleteStyle.Click += new System.EventHandler(this.btnDeleteStyle_Click);
            // 
            // btnAddStyle
            // 
            this.btnAddStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddStyle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddStyle.Location = new System.Drawing.Point(4, 450);
            this.btnAddStyle.Name = "btnAddStyle";
            this.btnAddStyle.Size = new System.Drawing.Size(91, 26);
            this.btnAddStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnAddStyle.TabIndex = 41;
            this.btnAddStyle.Text = "New";
            this.btnAddStyle.Click += new System.EventHandler(this.btnAddStyle_Click);
            // 
            // TagTabItem
            // 
            this.TagTabItem.AttachedControl = this.tabControlPanel1;
            this.TagTabItem.Name = "TagTabItem";
            this.TagTabItem.Text = "Dynamic styles";
            // 
            // imageListStyles
            // 
            this.imageListStyles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStyles.ImageStream")));
            this.imageListStyles.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStyles.Images.SetKeyName(0, "Dynamic_Styles_16.png");
            this.imageListStyles.Images.SetKeyName(1, "Instance-of-Business-Rule_16.png");
            // 
            // StylesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "StylesPanel";
            this.Size = new System.Drawing.Size(312, 525);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        public DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private System.Windows.Forms.TreeView StylesTreeView;
        private DevComponents.DotNetBar.ButtonX btnEditStyle;
        private DevComponents.DotNetBar.ButtonX btnDeleteStyle;
        private DevComponents.DotNetBar.ButtonX btnAddStyle;
        private DevComponents.DotNetBar.TabItem TagTabItem;
        private System.Windows.Forms.ImageList imageListStyles;
    }
}
