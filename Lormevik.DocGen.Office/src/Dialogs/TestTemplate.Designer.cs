namespace Lormevik.DocGen.Office.Dialogs
{
    partial class TestTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Lormevik.DocGen.Office.UserControls.SharePointItemSelector sharePointItemSelector1;
        private DevComponents.DotNetBar.TabItem SharePointTabItem;
        private DevComponents.DotNetBar.LabelX label1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem CustomDataTabItem;
        private DevComponents.DotNetBar.LabelX label4;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private System.Windows.Forms.TableLayoutPanel InputFieldTable;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel ItemsPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel LinkLabelList;
        private DevComponents.DotNetBar.LabelX label3;
        private DevComponents.DotNetBar.TabControl TabControlTestData;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTemplate));
            this.sharePointItemSelector1 = new Lormevik.DocGen.Office.UserControls.SharePointItemSelector();
            this.ItemsPanel = new System.Windows.Forms.Panel();
            this.LinkLabelList = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.label3 = new DevComponents.DotNetBar.LabelX();
            this.TabControlTestData = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SharePointTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label4 = new DevComponents.DotNetBar.LabelX();
            this.InputFieldTable = new System.Windows.Forms.TableLayoutPanel();
            this.CustomDataTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.ItemsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlTestData)).BeginInit();
            this.TabControlTestData.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TabControlTestData);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlTestData, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.test_icon64;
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
            // sharePointItemSelector1
            // 
            this.sharePointItemSelector1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sharePointItemSelector1, "sharePointItemSelector1");
            this.sharePointItemSelector1.Name = "sharePointItemSelector1";
            // 
            // ItemsPanel
            // 
            this.ItemsPanel.Controls.Add(this.sharePointItemSelector1);
            resources.ApplyResources(this.ItemsPanel, "ItemsPanel");
            this.ItemsPanel.Name = "ItemsPanel";
            // 
            // LinkLabelList
            // 
            resources.ApplyResources(this.LinkLabelList, "LinkLabelList");
            this.LinkLabelList.Name = "LinkLabelList";
            this.LinkLabelList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelList_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            // 
            // 
            // 
            this.label1.BackgroundStyle.Class = "";
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // label3
            // 
            // 
            // 
            // 
            this.label3.BackgroundStyle.Class = "";
            this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // TabControlTestData
            // 
            this.TabControlTestData.BackColor = System.Drawing.Color.White;
            this.TabControlTestData.CanReorderTabs = false;
            // 
            // 
            // 
            // 
            // 
            // 
            this.TabControlTestData.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlTestData.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlTestData.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.TabControlTestData.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.TabControlTestData.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(155))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(110))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(68))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(220)))), ((int)(((byte)(117))))), 1F)});
            this.TabControlTestData.ColorScheme.TabPanelBorder = System.Drawing.Color.Transparent;
            this.TabControlTestData.Controls.Add(this.tabControlPanel3);
            this.TabControlTestData.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.TabControlTestData, "TabControlTestData");
            this.TabControlTestData.Name = "TabControlTestData";
            this.TabControlTestData.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlTestData.SelectedTabIndex = 0;
            this.TabControlTestData.Style = DevComponents.DotNetBar.eTabStripStyle.ThemedDocument;
            this.TabControlTestData.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.TabControlTestData.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlTestData.Tabs.Add(this.SharePointTabItem);
            this.TabControlTestData.Tabs.Add(this.CustomDataTabItem);
            this.TabControlTestData.TabsVisible = false;
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panel4);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabItem = this.SharePointTabItem;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.ItemsPanel);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.LinkLabelList);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // SharePointTabItem
            // 
            this.SharePointTabItem.AttachedControl = this.tabControlPanel2;
            this.SharePointTabItem.Name = "SharePointTabItem";
            resources.ApplyResources(this.SharePointTabItem, "SharePointTabItem");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.panel7);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabItem = this.CustomDataTabItem;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.splitContainer1);
            this.panel7.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.InputFieldTable);
            // 
            // label4
            // 
            // 
            // 
            // 
            this.label4.BackgroundStyle.Class = "";
            this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // InputFieldTable
            // 
            resources.ApplyResources(this.InputFieldTable, "InputFieldTable");
            this.InputFieldTable.Name = "InputFieldTable";
            // 
            // CustomDataTabItem
            // 
            this.CustomDataTabItem.AttachedControl = this.tabControlPanel3;
            this.CustomDataTabItem.Name = "CustomDataTabItem";
            resources.ApplyResources(this.CustomDataTabItem, "CustomDataTabItem");
            // 
            // TestTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "TestTemplate";
            this.Load += new System.EventHandler(this.TestTemplate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestTemplate_KeyDown);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ItemsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControlTestData)).EndInit();
            this.TabControlTestData.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
