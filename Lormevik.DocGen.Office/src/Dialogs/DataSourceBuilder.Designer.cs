namespace Lormevik.DocGen.Office.Dialogs
{
    partial class DataSourceBuilder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceBuilder));
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.OKButton = new DevComponents.DotNetBar.ButtonX();
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.sideBarPanelItem1 = new DevComponents.DotNetBar.SideBarPanelItem();
            this.SharePointButton = new DevComponents.DotNetBar.ButtonItem();
            this.WebServiceButton = new DevComponents.DotNetBar.ButtonItem();
            this.StoredProcButton = new DevComponents.DotNetBar.ButtonItem();
            this.ExcelButton = new DevComponents.DotNetBar.ButtonItem();
            this.K2Button = new DevComponents.DotNetBar.ButtonItem();
            this.CustomButton = new DevComponents.DotNetBar.ButtonItem();
            this.SavedButton = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtDatasourceName = new System.Windows.Forms.TextBox();
            this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.SavedDataSourceBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.SavedDataSourceBuilder();
            this.TabItemSaved = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.CustomDataBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.CustomDataBuilder();
            this.TabItemCustom = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.StoredProcBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.StoredProcBuilder();
            this.TabItemSQL = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.WebServiceBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.WebServiceBuilder();
            this.TabItemWebService = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.SharePointBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.SharePointBuilder();
            this.TabItemSharePoint = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.ExcelDataSourceBuilderPanel = new Lormevik.DocGen.Office.DataSourceBuilders.ExcelDataSourceBuilder();
            this.TabItemExcel = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.K2DataSourceBuilder1 = new Lormevik.DocGen.Office.DataSourceBuilders.K2DataBuilder();
            this.TabItemK2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
            this.TabControlBuilders.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panelEx1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Data_Tags_64;
            resources.ApplyResources(this.HeaderPictureBox, "HeaderPictureBox");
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
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // OKButton
            // 
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x580;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.AllowUserCustomize = false;
            this.SideBar.ExpandedPanel = this.sideBarPanelItem1;
            resources.ApplyResources(this.SideBar, "SideBar");
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sideBarPanelItem1});
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.SideBar.UsingSystemColors = true;
            // 
            // sideBarPanelItem1
            // 
            this.sideBarPanelItem1.Name = "sideBarPanelItem1";
            this.sideBarPanelItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SharePointButton,
            this.WebServiceButton,
            this.StoredProcButton,
            this.ExcelButton,
            this.K2Button,
            this.CustomButton,
            this.SavedButton});
            resources.ApplyResources(this.sideBarPanelItem1, "sideBarPanelItem1");
            // 
            // SharePointButton
            // 
            this.SharePointButton.BeginGroup = true;
            this.SharePointButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.SharePointButton.Checked = true;
            this.SharePointButton.ImagePaddingHorizontal = 12;
            this.SharePointButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.SharePointButton.Name = "SharePointButton";
            resources.ApplyResources(this.SharePointButton, "SharePointButton");
            this.SharePointButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // WebServiceButton
            // 
            this.WebServiceButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.WebServiceButton.ImagePaddingHorizontal = 12;
            this.WebServiceButton.ImagePaddingVertical = 5;
            this.WebServiceButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.WebServiceButton.Name = "WebServiceButton";
            resources.ApplyResources(this.WebServiceButton, "WebServiceButton");
            this.WebServiceButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // StoredProcButton
            // 
            this.StoredProcButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.StoredProcButton.ImagePaddingHorizontal = 5;
            this.StoredProcButton.ImagePaddingVertical = 5;
            this.StoredProcButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.StoredProcButton.Name = "StoredProcButton";
            resources.ApplyResources(this.StoredProcButton, "StoredProcButton");
            this.StoredProcButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // ExcelButton
            // 
            this.ExcelButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ExcelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ExcelButton.Name = "ExcelButton";
            resources.ApplyResources(this.ExcelButton, "ExcelButton");
            this.ExcelButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // K2Button
            // 
            this.K2Button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.K2Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.K2Button.Name = "K2Button";
            resources.ApplyResources(this.K2Button, "K2Button");
            this.K2Button.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // CustomButton
            // 
            this.CustomButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.CustomButton.ImagePaddingHorizontal = 12;
            this.CustomButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.CustomButton.Name = "CustomButton";
            resources.ApplyResources(this.CustomButton, "CustomButton");
            this.CustomButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // SavedButton
            // 
            this.SavedButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.SavedButton.ImagePaddingHorizontal = 12;
            this.SavedButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.SavedButton.Name = "SavedButton";
            resources.ApplyResources(this.SavedButton, "SavedButton");
            this.SavedButton.Click += new System.EventHandler(this.DataSourceTypeButton_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // txtDatasourceName
            // 
            resources.ApplyResources(this.txtDatasourceName, "txtDatasourceName");
            this.txtDatasourceName.Name = "txtDatasourceName";
            // 
            // TabControlBuilders
            // 
            this.TabControlBuilders.BackColor = System.Drawing.SystemColors.Window;
            this.TabControlBuilders.CanReorderTabs = true;
            this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBorder = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBorderDark = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBorder = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBorderDark = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemHotBorderLight = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabPanelBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabPanelBorder = System.Drawing.Color.White;
            this.TabControlBuilders.Controls.Add(this.tabControlPanel4);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel1);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel6);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel5);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel2);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel3);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel7);
            resources.ApplyResources(this.TabControlBuilders, "TabControlBuilders");
            this.TabControlBuilders.Name = "TabControlBuilders";
            this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.TabControlBuilders.SelectedTabIndex = 3;
            this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlBuilders.Tabs.Add(this.TabItemSharePoint);
            this.TabControlBuilders.Tabs.Add(this.TabItemSQL);
            this.TabControlBuilders.Tabs.Add(this.TabItemWebService);
            this.TabControlBuilders.Tabs.Add(this.TabItemExcel);
            this.TabControlBuilders.Tabs.Add(this.TabItemCustom);
            this.TabControlBuilders.Tabs.Add(this.TabItemSaved);
            this.TabControlBuilders.Tabs.Add(this.TabItemK2);
            this.TabControlBuilders.TabsVisible = false;
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.SavedDataSourceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel6, "tabControlPanel6");
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabItem = this.TabItemSaved;
            // 
            // SavedDataSourceBuilderPanel
            // 
            this.SavedDataSourceBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.SavedDataSourceBuilderPanel.CurrentDataSourceName = "";
            this.SavedDataSourceBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.SavedDataSourceBuilderPanel, "SavedDataSourceBuilderPanel");
            this.SavedDataSourceBuilderPanel.Name = "SavedDataSourceBuilderPanel";
            // 
            // TabItemSaved
            // 
            this.TabItemSaved.AttachedControl = this.tabControlPanel6;
            this.TabItemSaved.Name = "TabItemSaved";
            resources.ApplyResources(this.TabItemSaved, "TabItemSaved");
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.CustomDataBuilderPanel);
            resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.GradientAngle = 180;
            this.tabControlPanel5.TabItem = this.TabItemCustom;
            // 
            // CustomDataBuilderPanel
            // 
            this.CustomDataBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.CustomDataBuilderPanel.CurrentDataSourceName = "";
            this.CustomDataBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.CustomDataBuilderPanel, "CustomDataBuilderPanel");
            this.CustomDataBuilderPanel.Name = "CustomDataBuilderPanel";
            // 
            // TabItemCustom
            // 
            this.TabItemCustom.AttachedControl = this.tabControlPanel5;
            this.TabItemCustom.Name = "TabItemCustom";
            resources.ApplyResources(this.TabItemCustom, "TabItemCustom");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.StoredProcBuilderPanel);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabItem = this.TabItemSQL;
            // 
            // StoredProcBuilderPanel
            // 
            this.StoredProcBuilderPanel.BackColor = System.Drawing.Color.White;
            this.StoredProcBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.StoredProcBuilderPanel, "StoredProcBuilderPanel");
            this.StoredProcBuilderPanel.Name = "StoredProcBuilderPanel";
            // 
            // TabItemSQL
            // 
            this.TabItemSQL.AttachedControl = this.tabControlPanel2;
            this.TabItemSQL.Name = "TabItemSQL";
            resources.ApplyResources(this.TabItemSQL, "TabItemSQL");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.WebServiceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabItem = this.TabItemWebService;
            // 
            // WebServiceBuilderPanel
            // 
            this.WebServiceBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.WebServiceBuilderPanel.CurrentDataSourceName = "";
            this.WebServiceBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.WebServiceBuilderPanel, "WebServiceBuilderPanel");
            this.WebServiceBuilderPanel.Name = "WebServiceBuilderPanel";
            // 
            // TabItemWebService
            // 
            this.TabItemWebService.AttachedControl = this.tabControlPanel3;
            this.TabItemWebService.Name = "TabItemWebService";
            resources.ApplyResources(this.TabItemWebService, "TabItemWebService");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.SharePointBuilderPanel);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabItem = this.TabItemSharePoint;
            // 
            // SharePointBuilderPanel
            // 
            this.SharePointBuilderPanel.BackColor = System.Drawing.Color.Transparent;
            this.SharePointBuilderPanel.CurrentDataSourceName = "";
            this.SharePointBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.SharePointBuilderPanel, "SharePointBuilderPanel");
            this.SharePointBuilderPanel.Name = "SharePointBuilderPanel";
            // 
            // TabItemSharePoint
            // 
            this.TabItemSharePoint.AttachedControl = this.tabControlPanel1;
            this.TabItemSharePoint.Name = "TabItemSharePoint";
            resources.ApplyResources(this.TabItemSharePoint, "TabItemSharePoint");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.ExcelDataSourceBuilderPanel);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.GradientAngle = 180;
            this.tabControlPanel4.TabItem = this.TabItemExcel;
            // 
            // ExcelDataSourceBuilderPanel
            // 
            this.ExcelDataSourceBuilderPanel.BackColor = System.Drawing.Color.White;
            this.ExcelDataSourceBuilderPanel.DataSourceName = "";
            resources.ApplyResources(this.ExcelDataSourceBuilderPanel, "ExcelDataSourceBuilderPanel");
            this.ExcelDataSourceBuilderPanel.Name = "ExcelDataSourceBuilderPanel";
            // 
            // TabItemExcel
            // 
            this.TabItemExcel.AttachedControl = this.tabControlPanel4;
            this.TabItemExcel.Name = "TabItemExcel";
            resources.ApplyResources(this.TabItemExcel, "TabItemExcel");
            // 
            // tabControlPanel7
            // 
            this.tabControlPanel7.Controls.Add(this.K2DataSourceBuilder1);
            resources.ApplyResources(this.tabControlPanel7, "tabControlPanel7");
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabItem = this.TabItemK2;
            // 
            // K2DataSourceBuilder1
            // 
            this.K2DataSourceBuilder1.BackColor = System.Drawing.Color.Transparent;
            this.K2DataSourceBuilder1.CurrentDataSourceName = "";
            this.K2DataSourceBuilder1.DataSourceName = "";
            resources.ApplyResources(this.K2DataSourceBuilder1, "K2DataSourceBuilder1");
            this.K2DataSourceBuilder1.Name = "K2DataSourceBuilder1";
            // 
            // TabItemK2
            // 
            this.TabItemK2.AttachedControl = this.tabControlPanel7;
            this.TabItemK2.Name = "TabItemK2";
            resources.ApplyResources(this.TabItemK2, "TabItemK2");
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.txtDatasourceName);
            this.panelEx1.Controls.Add(this.TabControlBuilders);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.Black;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // DataSourceBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "DataSourceBuilder";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
            this.TabControlBuilders.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel7.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SideBar SideBar;
        private DevComponents.DotNetBar.SideBarPanelItem sideBarPanelItem1;
        private DevComponents.DotNetBar.ButtonItem SharePointButton;
        private DevComponents.DotNetBar.ButtonItem WebServiceButton;
        private DevComponents.DotNetBar.ButtonItem StoredProcButton;
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem TabItemSharePoint;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem TabItemSQL;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem TabItemWebService;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem TabItemExcel;
        private Lormevik.DocGen.Office.DataSourceBuilders.SharePointBuilder SharePointBuilderPanel;
        private Lormevik.DocGen.Office.DataSourceBuilders.WebServiceBuilder WebServiceBuilderPanel;
        private System.Windows.Forms.TextBox txtDatasourceName;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private Lormevik.DocGen.Office.DataSourceBuilders.StoredProcBuilder StoredProcBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem CustomButton;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem TabItemCustom;
        private Lormevik.DocGen.Office.DataSourceBuilders.CustomDataBuilder CustomDataBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem SavedButton;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem TabItemSaved;
        private Lormevik.DocGen.Office.DataSourceBuilders.SavedDataSourceBuilder SavedDataSourceBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem ExcelButton;
        private Lormevik.DocGen.Office.DataSourceBuilders.ExcelDataSourceBuilder ExcelDataSourceBuilderPanel;
        private DevComponents.DotNetBar.ButtonItem K2Button;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.TabItem TabItemK2;
        private Lormevik.DocGen.Office.DataSourceBuilders.K2DataBuilder K2DataSourceBuilder1;
        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ButtonX OKButton;
    }
}
