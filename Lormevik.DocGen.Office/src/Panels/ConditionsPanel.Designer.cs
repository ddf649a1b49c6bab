namespace Lormevik.DocGen.Office.Panels
{
    partial class ConditionsPanel
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem TagTabItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageListConditions;
        private DevComponents.DotNetBar.ButtonX btnAddCondition;
        private DevComponents.DotNetBar.ButtonX btnEditCondition;
        private DevComponents.DotNetBar.ButtonX btnDeleteCondition;
        private System.Windows.Forms.TreeView ConditionsTreeView;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private DevComponents.DotNetBar.ButtonX btnReUseCondition;
        private DevComponents.DotNetBar.TabControl tabControl1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionsPanel));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.btnReUseCondition = new DevComponents.DotNetBar.ButtonX();
            this.ConditionsTreeView = new System.Windows.Forms.TreeView();
            this.imageListConditions = new System.Windows.Forms.ImageList(this.components);
            this.btnEditCondition = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteCondition = new DevComponents.DotNetBar.ButtonX();
            this.btnAddCondition = new DevComponents.DotNetBar.ButtonX();
            this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.tabControlPanel1.Controls.Add(this.btnReUseCondition);
            this.tabControlPanel1.Controls.Add(this.ConditionsTreeView);
            this.tabControlPanel1.Controls.Add(this.btnEditCondition);
            this.tabControlPanel1.Controls.Add(this.btnDeleteCondition);
            this.tabControlPanel1.Controls.Add(this.btnAddCondition);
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
            // btnReUseCondition
            // 
            this.btnReUseCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnReUseCondition, "btnReUseCondition");
            this.btnReUseCondition.Name = "btnReUseCondition";
            this.btnReUseCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnReUseCondition.Click += new System.EventHandler(this.btnReUseCondition_Click);
            // 
            // ConditionsTreeView
            // 
            resources.ApplyResources(this.ConditionsTreeView, "ConditionsTreeView");
            this.ConditionsTreeView.ImageList = this.imageListConditions;
            this.ConditionsTreeView.Name = "ConditionsTreeView";
            this.ConditionsTreeView.StateImageList = this.imageListConditions;
            this.ConditionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ConditionsTreeView_AfterSelect);
            this.ConditionsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ConditionsTreeView_NodeMouseClick);
            this.ConditionsTreeView.DoubleClick += new System.EventHandler(this.ConditionsTreeView_DoubleClick);
            this.ConditionsTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ConditionsTreeView_MouseUp);
            // 
            // imageListConditions
            // 
            this.imageListConditions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListConditions.ImageStream")));
            this.imageListConditions.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListConditions.Images.SetKeyName(0, "Business_Rules_16.png");
            this.imageListConditions.Images.SetKeyName(1, "Instance-of-Business-Rule_16.png");
            // 
            // btnEditCondition
            // 
            this.btnEditCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditCondition, "btnEditCondition");
            this.btnEditCondition.Name = "btnEditCondition";
            this.btnEditCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnEditCondition.Click += new System.EventHandler(this.btnEditCondition_Click);
            // 
            // btnDeleteCondition
            // 
            this.btnDeleteCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDeleteCondition, "btnDeleteCondition");
            this.btnDeleteCondition.Name = "btnDeleteCondition";
            this.btnDeleteCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnDeleteCondition.Click += new System.EventHandler(this.btnDeleteCondition_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddCondition, "btnAddCondition");
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // TagTabItem
            // 
            this.TagTabItem.AttachedControl = this.tabControlPanel1;
            this.TagTabItem.Name = "TagTabItem";
            resources.ApplyResources(this.TagTabItem, "TagTabItem");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnkRefresh);
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Image = global::Lormevik.DocGen.Office.Properties.Resources.Refresh_16;
            resources.ApplyResources(this.lnkRefresh, "lnkRefresh");
            this.lnkRefresh.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefresh_LinkClicked);
            // 
            // ConditionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "ConditionsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
