namespace Lormevik.DocGen.Office.Dialogs
{
    partial class TemplateProperties
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateProperties));
            this.SplitContainerLocation = new System.Windows.Forms.SplitContainer();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.SharePointTreeView = new Lormevik.DocGen.Office.UserControls.SharePointTreeView();
            this.SplitContainerFieldMapping = new System.Windows.Forms.SplitContainer();
            this.FieldMappingView = new Lormevik.DocGen.Office.UserControls.MappingView();
            this.lnkLearnMoreMapping = new System.Windows.Forms.LinkLabel();
            this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxBaseTemplate = new System.Windows.Forms.CheckBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.DescriptionTextBox = new System.Windows.Forms.TextBox();
            this.TemplateNameTextBox = new System.Windows.Forms.TextBox();
            this.GeneralOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.PreserveEmptyStitchesCheckBox = new System.Windows.Forms.CheckBox();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.StartupWarningPanel = new DevComponents.DotNetBar.PanelEx();
            this.LockDataTagsCheckBox = new System.Windows.Forms.CheckBox();
            this.RefreshDataTagsCheckBox = new System.Windows.Forms.CheckBox();
            this.DefaultsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.DocumentSettingsPanel = new System.Windows.Forms.Panel();
            this.MergedTemplateNameTextBox = new System.Windows.Forms.RichTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.lblWASStatus = new DevComponents.DotNetBar.LabelX();
            this.groupBoxWASConversion = new System.Windows.Forms.GroupBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxConversionFormat = new System.Windows.Forms.ComboBox();
            this.InsertTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.ExtensionLabel = new DevComponents.DotNetBar.LabelX();
            this.StoreTemplateCheckBox = new System.Windows.Forms.CheckBox();
            this.AttachToItemCheckBox = new System.Windows.Forms.CheckBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.DocumentSettingsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel9 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelTemplatePermissions = new System.Windows.Forms.Panel();
            this.listViewPermissions = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.comboBoxUsers = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxPermissions = new System.Windows.Forms.ComboBox();
            this.btnPermissionAdd = new System.Windows.Forms.LinkLabel();
            this.btnPermissionRemove = new System.Windows.Forms.LinkLabel();
            this.checkBoxTemplatePermissions = new System.Windows.Forms.CheckBox();
            this.TemplatePermissionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.ServicesPanel = new System.Windows.Forms.Panel();
            this.OnCompletionPanel = new System.Windows.Forms.Panel();
            this.CustomServicePanel = new System.Windows.Forms.Panel();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.WebServiceUrlTextBox = new System.Windows.Forms.TextBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.EventStatusTextBox = new System.Windows.Forms.Label();
            this.btnLoadWebService = new DevComponents.DotNetBar.ButtonX();
            this.CatalogueCheckBox = new System.Windows.Forms.RadioButton();
            this.CataloguePanel = new System.Windows.Forms.Panel();
            this.cmbCatalogue = new System.Windows.Forms.ComboBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.lblCatalogueDescription = new DevComponents.DotNetBar.LabelX();
            this.CustomServiceCheckBox = new System.Windows.Forms.RadioButton();
            this.EnableOnCompletionCheckBox = new System.Windows.Forms.CheckBox();
            this.lnkLearnMoreOnCompletion = new System.Windows.Forms.LinkLabel();
            this.CatalogueTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.FieldMappingsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.LocationOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel8 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.txtConfigureOCUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfigureService = new DevComponents.DotNetBar.ButtonX();
            this.OnCompletionServiceBrowser = new System.Windows.Forms.WebBrowser();
            this.ConfigureServiceTab = new DevComponents.DotNetBar.TabItem(this.components);
            this.StartupOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnGeneralOptions = new DevComponents.DotNetBar.ButtonItem();
            this.btnDefaults = new DevComponents.DotNetBar.ButtonItem();
            this.btnTemplatePermissions = new DevComponents.DotNetBar.ButtonItem();
            this.SideBarPanelStorage = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnDocumentSettings = new DevComponents.DotNetBar.ButtonItem();
            this.btnLocationOptions = new DevComponents.DotNetBar.ButtonItem();
            this.btnFieldMappings = new DevComponents.DotNetBar.ButtonItem();
            this.SideBarPanelEvents = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnCatalogueService = new DevComponents.DotNetBar.ButtonItem();
            this.btnCustomService = new DevComponents.DotNetBar.ButtonItem();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.PanelWebService = new System.Windows.Forms.Panel();
            this.comboBoxEx1 = new System.Windows.Forms.ComboBox();
            this.checkBoxX1 = new System.Windows.Forms.CheckBox();
            this.chkOnCompletionType = new System.Windows.Forms.CheckBox();
            this.lblPDFStatus = new DevComponents.DotNetBar.LabelX();
            this.tempaltePropertiesImageList = new System.Windows.Forms.ImageList(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerLocation)).BeginInit();
            this.SplitContainerLocation.Panel1.SuspendLayout();
            this.SplitContainerLocation.Panel2.SuspendLayout();
            this.SplitContainerLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerFieldMapping)).BeginInit();
            this.SplitContainerFieldMapping.Panel1.SuspendLayout();
            this.SplitContainerFieldMapping.Panel2.SuspendLayout();
            this.SplitContainerFieldMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
            this.TabControlBuilders.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.DocumentSettingsPanel.SuspendLayout();
            this.groupBoxWASConversion.SuspendLayout();
            this.tabControlPanel9.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelTemplatePermissions.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.ServicesPanel.SuspendLayout();
            this.OnCompletionPanel.SuspendLayout();
            this.CustomServicePanel.SuspendLayout();
            this.CataloguePanel.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.TabControlBuilders);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlBuilders, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Lormevik.DocGen.Office.Properties.Resources.properties_icon64;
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
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // SplitContainerLocation
            // 
            this.SplitContainerLocation.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.SplitContainerLocation, "SplitContainerLocation");
            this.SplitContainerLocation.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainerLocation.Name = "SplitContainerLocation";
            // 
            // SplitContainerLocation.Panel1
            // 
            this.SplitContainerLocation.Panel1.BackColor = System.Drawing.Color.White;
            this.SplitContainerLocation.Panel1.Controls.Add(this.labelX7);
            // 
            // SplitContainerLocation.Panel2
            // 
            this.SplitContainerLocation.Panel2.Controls.Add(this.SharePointTreeView);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // SharePointTreeView
            // 
            resources.ApplyResources(this.SharePointTreeView, "SharePointTreeView");
            this.SharePointTreeView.ListTypeFilter = "";
            this.SharePointTreeView.Name = "SharePointTreeView";
            this.SharePointTreeView.ShowFolders = true;
            this.SharePointTreeView.ShowOnlyWebs = false;
            this.SharePointTreeView.ShowSubWebs = true;
            this.SharePointTreeView.WebFilter = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.SharePointTreeView.AfterSelect += new Lormevik.DocGen.Office.UserControls.SharePointTreeView.OnAfterSelectHandler(this.SharePointTreeView_AfterSelect);
            // 
            // SplitContainerFieldMapping
            // 
            resources.ApplyResources(this.SplitContainerFieldMapping, "SplitContainerFieldMapping");
            this.SplitContainerFieldMapping.Name = "SplitContainerFieldMapping";
            // 
            // SplitContainerFieldMapping.Panel1
            // 
            this.SplitContainerFieldMapping.Panel1.Controls.Add(this.FieldMappingView);
            // 
            // SplitContainerFieldMapping.Panel2
            // 
            this.SplitContainerFieldMapping.Panel2.Controls.Add(this.lnkLearnMoreMapping);
            // 
            // FieldMappingView
            // 
            resources.ApplyResources(this.FieldMappingView, "FieldMappingView");
            this.FieldMappingView.BackColor = System.Drawing.Color.White;
            this.FieldMappingView.Name = "FieldMappingView";
            // 
            // lnkLearnMoreMapping
            // 
            this.lnkLearnMoreMapping.Image = Lormevik.DocGen.Office.Properties.Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreMapping, "lnkLearnMoreMapping");
            this.lnkLearnMoreMapping.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.lnkLearnMoreMapping.Name = "lnkLearnMoreMapping";
            this.lnkLearnMoreMapping.TabStop = true;
            this.lnkLearnMoreMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreMapping_LinkClicked);
            // 
            // TabControlBuilders
            // 
            this.TabControlBuilders.BackColor = System.Drawing.Color.White;
            this.TabControlBuilders.CanReorderTabs = false;
            this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.TabControlBuilders.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.TabControlBuilders.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            this.TabControlBuilders.Controls.Add(this.tabControlPanel6);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel2);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel3);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel9);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel7);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel5);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel4);
            this.TabControlBuilders.Controls.Add(this.tabControlPanel8);
            resources.ApplyResources(this.TabControlBuilders, "TabControlBuilders");
            this.TabControlBuilders.Name = "TabControlBuilders";
            this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlBuilders.SelectedTabIndex = 0;
            this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.TabControlBuilders.Tabs.Add(this.GeneralOptionsTabItem);
            this.TabControlBuilders.Tabs.Add(this.DocumentSettingsTabItem);
            this.TabControlBuilders.Tabs.Add(this.LocationOptionsTabItem);
            this.TabControlBuilders.Tabs.Add(this.FieldMappingsTabItem);
            this.TabControlBuilders.Tabs.Add(this.CatalogueTabItem);
            this.TabControlBuilders.Tabs.Add(this.DefaultsTabItem);
            this.TabControlBuilders.Tabs.Add(this.ConfigureServiceTab);
            this.TabControlBuilders.Tabs.Add(this.TemplatePermissionsTabItem);
            this.TabControlBuilders.TabsVisible = false;
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panel4);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabItem = this.GeneralOptionsTabItem;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.checkBoxBaseTemplate);
            this.panel4.Controls.Add(this.labelX1);
            this.panel4.Controls.Add(this.labelX3);
            this.panel4.Controls.Add(this.labelX2);
            this.panel4.Controls.Add(this.DescriptionTextBox);
            this.panel4.Controls.Add(this.TemplateNameTextBox);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // checkBoxBaseTemplate
            // 
            resources.ApplyResources(this.checkBoxBaseTemplate, "checkBoxBaseTemplate");
            this.checkBoxBaseTemplate.Name = "checkBoxBaseTemplate";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // DescriptionTextBox
            // 
            resources.ApplyResources(this.DescriptionTextBox, "DescriptionTextBox");
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            // 
            // TemplateNameTextBox
            // 
            resources.ApplyResources(this.TemplateNameTextBox, "TemplateNameTextBox");
            this.TemplateNameTextBox.Name = "TemplateNameTextBox";
            this.TemplateNameTextBox.ReadOnly = true;
            // 
            // GeneralOptionsTabItem
            // 
            this.GeneralOptionsTabItem.AttachedControl = this.tabControlPanel2;
            this.GeneralOptionsTabItem.Name = "GeneralOptionsTabItem";
            resources.ApplyResources(this.GeneralOptionsTabItem, "GeneralOptionsTabItem");
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.panel10);
            resources.ApplyResources(this.tabControlPanel6, "tabControlPanel6");
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabItem = this.DefaultsTabItem;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Controls.Add(this.PreserveEmptyStitchesCheckBox);
            this.panel10.Controls.Add(this.panelEx2);
            this.panel10.Controls.Add(this.StartupWarningPanel);
            this.panel10.Controls.Add(this.LockDataTagsCheckBox);
            this.panel10.Controls.Add(this.RefreshDataTagsCheckBox);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // PreserveEmptyStitchesCheckBox
            // 
            resources.ApplyResources(this.PreserveEmptyStitchesCheckBox, "PreserveEmptyStitchesCheckBox");
            this.PreserveEmptyStitchesCheckBox.Name = "PreserveEmptyStitchesCheckBox";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 254, 245);
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 253, 232);
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
            this.panelEx2.Style.ForeColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.panelEx2.Style.MarginLeft = 5;
            this.panelEx2.Style.WordWrap = true;
            // 
            // StartupWarningPanel
            // 
            this.StartupWarningPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.StartupWarningPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.StartupWarningPanel, "StartupWarningPanel");
            this.StartupWarningPanel.Name = "StartupWarningPanel";
            this.StartupWarningPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 254, 245);
            this.StartupWarningPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 253, 232);
            this.StartupWarningPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.StartupWarningPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
            this.StartupWarningPanel.Style.ForeColor.Color = System.Drawing.Color.FromArgb(192, 64, 0);
            this.StartupWarningPanel.Style.GradientAngle = 90;
            this.StartupWarningPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.StartupWarningPanel.Style.MarginLeft = 5;
            this.StartupWarningPanel.Style.WordWrap = true;
            // 
            // LockDataTagsCheckBox
            // 
            resources.ApplyResources(this.LockDataTagsCheckBox, "LockDataTagsCheckBox");
            this.LockDataTagsCheckBox.Name = "LockDataTagsCheckBox";
            this.LockDataTagsCheckBox.CheckedChanged += new System.EventHandler(this.LockCheckBox_CheckedChanged);
            // 
            // RefreshDataTagsCheckBox
            // 
            resources.ApplyResources(this.RefreshDataTagsCheckBox, "RefreshDataTagsCheckBox");
            this.RefreshDataTagsCheckBox.Name = "RefreshDataTagsCheckBox";
            // 
            // DefaultsTabItem
            // 
            this.DefaultsTabItem.AttachedControl = this.tabControlPanel6;
            this.DefaultsTabItem.Name = "DefaultsTabItem";
            resources.ApplyResources(this.DefaultsTabItem, "DefaultsTabItem");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.DocumentSettingsPanel);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabItem = this.DocumentSettingsTabItem;
            // 
            // DocumentSettingsPanel
            // 
            this.DocumentSettingsPanel.BackColor = System.Drawing.Color.White;
            this.DocumentSettingsPanel.Controls.Add(this.MergedTemplateNameTextBox);
            this.DocumentSettingsPanel.Controls.Add(this.labelX14);
            this.DocumentSettingsPanel.Controls.Add(this.lblWASStatus);
            this.DocumentSettingsPanel.Controls.Add(this.groupBoxWASConversion);
            this.DocumentSettingsPanel.Controls.Add(this.InsertTagLinkButton);
            this.DocumentSettingsPanel.Controls.Add(this.ExtensionLabel);
            this.DocumentSettingsPanel.Controls.Add(this.StoreTemplateCheckBox);
            this.DocumentSettingsPanel.Controls.Add(this.AttachToItemCheckBox);
            this.DocumentSettingsPanel.Controls.Add(this.labelX6);
            this.DocumentSettingsPanel.Controls.Add(this.labelX5);
            this.DocumentSettingsPanel.Controls.Add(this.labelX4);
            this.DocumentSettingsPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.DocumentSettingsPanel, "DocumentSettingsPanel");
            this.DocumentSettingsPanel.Name = "DocumentSettingsPanel";
            // 
            // MergedTemplateNameTextBox
            // 
            resources.ApplyResources(this.MergedTemplateNameTextBox, "MergedTemplateNameTextBox");
            this.MergedTemplateNameTextBox.Name = "MergedTemplateNameTextBox";
            this.MergedTemplateNameTextBox.Click += new System.EventHandler(this.txtMergedTemplateName_Click);
            this.MergedTemplateNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMergedTemplateName_KeyDown);
            this.MergedTemplateNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMergedTemplateName_KeyUp);
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.Class = "";
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            this.labelX14.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // lblWASStatus
            // 
            this.lblWASStatus.BackgroundStyle.Class = "";
            this.lblWASStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWASStatus, "lblWASStatus");
            this.lblWASStatus.Name = "lblWASStatus";
            this.lblWASStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // groupBoxWASConversion
            // 
            this.groupBoxWASConversion.Controls.Add(this.labelX13);
            this.groupBoxWASConversion.Controls.Add(this.comboBoxConversionFormat);
            resources.ApplyResources(this.groupBoxWASConversion, "groupBoxWASConversion");
            this.groupBoxWASConversion.Name = "groupBoxWASConversion";
            this.groupBoxWASConversion.TabStop = false;
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            this.labelX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // comboBoxConversionFormat
            // 
            this.comboBoxConversionFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConversionFormat.FormattingEnabled = true;
            this.comboBoxConversionFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxConversionFormat.Items"),
            resources.GetString("comboBoxConversionFormat.Items1"),
            resources.GetString("comboBoxConversionFormat.Items2"),
            resources.GetString("comboBoxConversionFormat.Items3"),
            resources.GetString("comboBoxConversionFormat.Items4"),
            resources.GetString("comboBoxConversionFormat.Items5"),
            resources.GetString("comboBoxConversionFormat.Items6")});
            resources.ApplyResources(this.comboBoxConversionFormat, "comboBoxConversionFormat");
            this.comboBoxConversionFormat.Name = "comboBoxConversionFormat";
            // 
            // InsertTagLinkButton
            // 
            this.InsertTagLinkButton.Image = Lormevik.DocGen.Office.Properties.Resources.OutputTag_16;
            resources.ApplyResources(this.InsertTagLinkButton, "InsertTagLinkButton");
            this.InsertTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.InsertTagLinkButton.Name = "InsertTagLinkButton";
            this.InsertTagLinkButton.TabStop = true;
            this.InsertTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertTagLinkButton_LinkClicked);
            // 
            // ExtensionLabel
            // 
            this.ExtensionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExtensionLabel.BackgroundStyle.Class = "";
            this.ExtensionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ExtensionLabel, "ExtensionLabel");
            this.ExtensionLabel.Name = "ExtensionLabel";
            this.ExtensionLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // StoreTemplateCheckBox
            // 
            resources.ApplyResources(this.StoreTemplateCheckBox, "StoreTemplateCheckBox");
            this.StoreTemplateCheckBox.Name = "StoreTemplateCheckBox";
            this.StoreTemplateCheckBox.CheckedChanged += new System.EventHandler(this.chkStoreTemplate_CheckedChanged);
            // 
            // AttachToItemCheckBox
            // 
            resources.ApplyResources(this.AttachToItemCheckBox, "AttachToItemCheckBox");
            this.AttachToItemCheckBox.Name = "AttachToItemCheckBox";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // DocumentSettingsTabItem
            // 
            this.DocumentSettingsTabItem.AttachedControl = this.tabControlPanel3;
            this.DocumentSettingsTabItem.Name = "DocumentSettingsTabItem";
            resources.ApplyResources(this.DocumentSettingsTabItem, "DocumentSettingsTabItem");
            // 
            // tabControlPanel9
            // 
            this.tabControlPanel9.Controls.Add(this.panel7);
            resources.ApplyResources(this.tabControlPanel9, "tabControlPanel9");
            this.tabControlPanel9.Name = "tabControlPanel9";
            this.tabControlPanel9.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel9.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel9.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel9.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel9.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel9.Style.GradientAngle = 180;
            this.tabControlPanel9.TabItem = this.TemplatePermissionsTabItem;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.panelTemplatePermissions);
            this.panel7.Controls.Add(this.checkBoxTemplatePermissions);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panelTemplatePermissions
            // 
            this.panelTemplatePermissions.Controls.Add(this.listViewPermissions);
            this.panelTemplatePermissions.Controls.Add(this.comboBoxUsers);
            this.panelTemplatePermissions.Controls.Add(this.label3);
            this.panelTemplatePermissions.Controls.Add(this.label2);
            this.panelTemplatePermissions.Controls.Add(this.comboBoxPermissions);
            this.panelTemplatePermissions.Controls.Add(this.btnPermissionAdd);
            this.panelTemplatePermissions.Controls.Add(this.btnPermissionRemove);
            resources.ApplyResources(this.panelTemplatePermissions, "panelTemplatePermissions");
            this.panelTemplatePermissions.Name = "panelTemplatePermissions";
            // 
            // listViewPermissions
            // 
            this.listViewPermissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewPermissions.FullRowSelect = true;
            resources.ApplyResources(this.listViewPermissions, "listViewPermissions");
            this.listViewPermissions.Name = "listViewPermissions";
            this.listViewPermissions.UseCompatibleStateImageBehavior = false;
            this.listViewPermissions.View = System.Windows.Forms.View.Details;
            this.listViewPermissions.SelectedIndexChanged += new System.EventHandler(this.listViewPermission_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // comboBoxUsers
            // 
            this.comboBoxUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsers.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsers, "comboBoxUsers");
            this.comboBoxUsers.Name = "comboBoxUsers";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxPermissions
            // 
            this.comboBoxPermissions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPermissions.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPermissions, "comboBoxPermissions");
            this.comboBoxPermissions.Name = "comboBoxPermissions";
            // 
            // btnPermissionAdd
            // 
            this.btnPermissionAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPermissionAdd.Image = Lormevik.DocGen.Office.Properties.Resources.AddTag_16;
            resources.ApplyResources(this.btnPermissionAdd, "btnPermissionAdd");
            this.btnPermissionAdd.Name = "btnPermissionAdd";
            this.btnPermissionAdd.Click += new System.EventHandler(this.btnPermissionAdd_Click);
            // 
            // btnPermissionRemove
            // 
            this.btnPermissionRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnPermissionRemove, "btnPermissionRemove");
            this.btnPermissionRemove.Image = Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
            this.btnPermissionRemove.Name = "btnPermissionRemove";
            this.btnPermissionRemove.Click += new System.EventHandler(this.btnPermissionRemove_Click);
            // 
            // checkBoxTemplatePermissions
            // 
            resources.ApplyResources(this.checkBoxTemplatePermissions, "checkBoxTemplatePermissions");
            this.checkBoxTemplatePermissions.Name = "checkBoxTemplatePermissions";
            this.checkBoxTemplatePermissions.CheckedChanged += new System.EventHandler(this.checkBoxTemplatePermissions_CheckedChanged);
            // 
            // TemplatePermissionsTabItem
            // 
            this.TemplatePermissionsTabItem.AttachedControl = this.tabControlPanel9;
            this.TemplatePermissionsTabItem.Name = "TemplatePermissionsTabItem";
            resources.ApplyResources(this.TemplatePermissionsTabItem, "TemplatePermissionsTabItem");
            // 
            // tabControlPanel7
            // 
            this.tabControlPanel7.Controls.Add(this.ServicesPanel);
            resources.ApplyResources(this.tabControlPanel7, "tabControlPanel7");
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabItem = this.CatalogueTabItem;
            // 
            // ServicesPanel
            // 
            this.ServicesPanel.BackColor = System.Drawing.Color.White;
            this.ServicesPanel.Controls.Add(this.OnCompletionPanel);
            this.ServicesPanel.Controls.Add(this.EnableOnCompletionCheckBox);
            this.ServicesPanel.Controls.Add(this.lnkLearnMoreOnCompletion);
            resources.ApplyResources(this.ServicesPanel, "ServicesPanel");
            this.ServicesPanel.Name = "ServicesPanel";
            // 
            // OnCompletionPanel
            // 
            this.OnCompletionPanel.Controls.Add(this.CustomServicePanel);
            this.OnCompletionPanel.Controls.Add(this.CatalogueCheckBox);
            this.OnCompletionPanel.Controls.Add(this.CataloguePanel);
            this.OnCompletionPanel.Controls.Add(this.CustomServiceCheckBox);
            resources.ApplyResources(this.OnCompletionPanel, "OnCompletionPanel");
            this.OnCompletionPanel.Name = "OnCompletionPanel";
            // 
            // CustomServicePanel
            // 
            this.CustomServicePanel.Controls.Add(this.labelX8);
            this.CustomServicePanel.Controls.Add(this.WebServiceUrlTextBox);
            this.CustomServicePanel.Controls.Add(this.labelX10);
            this.CustomServicePanel.Controls.Add(this.EventStatusTextBox);
            this.CustomServicePanel.Controls.Add(this.btnLoadWebService);
            resources.ApplyResources(this.CustomServicePanel, "CustomServicePanel");
            this.CustomServicePanel.Name = "CustomServicePanel";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // WebServiceUrlTextBox
            // 
            resources.ApplyResources(this.WebServiceUrlTextBox, "WebServiceUrlTextBox");
            this.WebServiceUrlTextBox.Name = "WebServiceUrlTextBox";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // EventStatusTextBox
            // 
            this.EventStatusTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.EventStatusTextBox, "EventStatusTextBox");
            this.EventStatusTextBox.Name = "EventStatusTextBox";
            // 
            // btnLoadWebService
            // 
            this.btnLoadWebService.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLoadWebService, "btnLoadWebService");
            this.btnLoadWebService.Name = "btnLoadWebService";
            this.btnLoadWebService.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnLoadWebService.Click += new System.EventHandler(this.btnLoadWebService_Click);
            // 
            // CatalogueCheckBox
            // 
            resources.ApplyResources(this.CatalogueCheckBox, "CatalogueCheckBox");
            this.CatalogueCheckBox.Checked = true;
            this.CatalogueCheckBox.Name = "CatalogueCheckBox";
            this.CatalogueCheckBox.TabStop = true;
            this.CatalogueCheckBox.UseVisualStyleBackColor = true;
            this.CatalogueCheckBox.CheckedChanged += new System.EventHandler(this.chkCatalogue_CheckedChanged);
            // 
            // CataloguePanel
            // 
            this.CataloguePanel.Controls.Add(this.cmbCatalogue);
            this.CataloguePanel.Controls.Add(this.labelX11);
            this.CataloguePanel.Controls.Add(this.labelX12);
            this.CataloguePanel.Controls.Add(this.lblCatalogueDescription);
            resources.ApplyResources(this.CataloguePanel, "CataloguePanel");
            this.CataloguePanel.Name = "CataloguePanel";
            // 
            // cmbCatalogue
            // 
            this.cmbCatalogue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatalogue.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCatalogue, "cmbCatalogue");
            this.cmbCatalogue.Name = "cmbCatalogue";
            this.cmbCatalogue.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogue_SelectedIndexChanged);
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            this.labelX12.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // lblCatalogueDescription
            // 
            this.lblCatalogueDescription.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(215, 230, 249);
            this.lblCatalogueDescription.BackgroundStyle.Class = "";
            this.lblCatalogueDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCatalogueDescription.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.lblCatalogueDescription, "lblCatalogueDescription");
            this.lblCatalogueDescription.Name = "lblCatalogueDescription";
            this.lblCatalogueDescription.SingleLineColor = System.Drawing.Color.Black;
            this.lblCatalogueDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblCatalogueDescription.WordWrap = true;
            // 
            // CustomServiceCheckBox
            // 
            resources.ApplyResources(this.CustomServiceCheckBox, "CustomServiceCheckBox");
            this.CustomServiceCheckBox.Name = "CustomServiceCheckBox";
            this.CustomServiceCheckBox.UseVisualStyleBackColor = true;
            this.CustomServiceCheckBox.CheckedChanged += new System.EventHandler(this.chkCustomService_CheckedChanged);
            // 
            // EnableOnCompletionCheckBox
            // 
            resources.ApplyResources(this.EnableOnCompletionCheckBox, "EnableOnCompletionCheckBox");
            this.EnableOnCompletionCheckBox.Name = "EnableOnCompletionCheckBox";
            this.EnableOnCompletionCheckBox.CheckedChanged += new System.EventHandler(this.chkEnableOnCompletion_CheckedChanged);
            // 
            // lnkLearnMoreOnCompletion
            // 
            this.lnkLearnMoreOnCompletion.Image = Lormevik.DocGen.Office.Properties.Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreOnCompletion, "lnkLearnMoreOnCompletion");
            this.lnkLearnMoreOnCompletion.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.lnkLearnMoreOnCompletion.Name = "lnkLearnMoreOnCompletion";
            this.lnkLearnMoreOnCompletion.TabStop = true;
            this.lnkLearnMoreOnCompletion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreOnCompletion_LinkClicked);
            // 
            // CatalogueTabItem
            // 
            this.CatalogueTabItem.AttachedControl = this.tabControlPanel7;
            this.CatalogueTabItem.Name = "CatalogueTabItem";
            resources.ApplyResources(this.CatalogueTabItem, "CatalogueTabItem");
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.panel8);
            resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel5.Style.GradientAngle = 180;
            this.tabControlPanel5.TabItem = this.FieldMappingsTabItem;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Controls.Add(this.SplitContainerFieldMapping);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // FieldMappingsTabItem
            // 
            this.FieldMappingsTabItem.AttachedControl = this.tabControlPanel5;
            this.FieldMappingsTabItem.Name = "FieldMappingsTabItem";
            resources.ApplyResources(this.FieldMappingsTabItem, "FieldMappingsTabItem");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.SplitContainerLocation);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 180;
            this.tabControlPanel4.TabItem = this.LocationOptionsTabItem;
            // 
            // LocationOptionsTabItem
            // 
            this.LocationOptionsTabItem.AttachedControl = this.tabControlPanel4;
            this.LocationOptionsTabItem.Name = "LocationOptionsTabItem";
            resources.ApplyResources(this.LocationOptionsTabItem, "LocationOptionsTabItem");
            // 
            // tabControlPanel8
            // 
            this.tabControlPanel8.Controls.Add(this.panel9);
            resources.ApplyResources(this.tabControlPanel8, "tabControlPanel8");
            this.tabControlPanel8.Name = "tabControlPanel8";
            this.tabControlPanel8.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel8.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel8.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanel8.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel8.Style.GradientAngle = 180;
            this.tabControlPanel8.TabItem = this.ConfigureServiceTab;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.Controls.Add(this.txtConfigureOCUrl);
            this.panel9.Controls.Add(this.label1);
            this.panel9.Controls.Add(this.btnConfigureService);
            this.panel9.Controls.Add(this.OnCompletionServiceBrowser);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // txtConfigureOCUrl
            // 
            resources.ApplyResources(this.txtConfigureOCUrl, "txtConfigureOCUrl");
            this.txtConfigureOCUrl.Name = "txtConfigureOCUrl";
            this.txtConfigureOCUrl.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnConfigureService
            // 
            this.btnConfigureService.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnConfigureService, "btnConfigureService");
            this.btnConfigureService.Name = "btnConfigureService";
            this.btnConfigureService.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnConfigureService.Click += new System.EventHandler(this.btnConfigureService_Click);
            // 
            // OnCompletionServiceBrowser
            // 
            resources.ApplyResources(this.OnCompletionServiceBrowser, "OnCompletionServiceBrowser");
            this.OnCompletionServiceBrowser.Name = "OnCompletionServiceBrowser";
            this.OnCompletionServiceBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnCompletionServiceBrowser_DocumentCompleted);
            // 
            // ConfigureServiceTab
            // 
            this.ConfigureServiceTab.AttachedControl = this.tabControlPanel8;
            this.ConfigureServiceTab.Name = "ConfigureServiceTab";
            resources.ApplyResources(this.ConfigureServiceTab, "ConfigureServiceTab");
            // 
            // StartupOptionsTabItem
            // 
            this.StartupOptionsTabItem.Name = "StartupOptionsTabItem";
            resources.ApplyResources(this.StartupOptionsTabItem, "StartupOptionsTabItem");
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.ExpandedPanel = this.SideBarPanelGeneral;
            resources.ApplyResources(this.SideBar, "SideBar");
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral,
            this.SideBarPanelStorage,
            this.SideBarPanelEvents});
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // SideBarPanelGeneral
            // 
            this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
            this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGeneralOptions,
            this.btnDefaults,
            this.btnTemplatePermissions});
            resources.ApplyResources(this.SideBarPanelGeneral, "SideBarPanelGeneral");
            this.SideBarPanelGeneral.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
            // 
            // btnGeneralOptions
            // 
            this.btnGeneralOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnGeneralOptions.Checked = true;
            this.btnGeneralOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnGeneralOptions.Name = "btnGeneralOptions";
            resources.ApplyResources(this.btnGeneralOptions, "btnGeneralOptions");
            this.btnGeneralOptions.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDefaults.ImageFixedSize = new System.Drawing.Size(24, 24);
            this.btnDefaults.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDefaults.Name = "btnDefaults";
            resources.ApplyResources(this.btnDefaults, "btnDefaults");
            this.btnDefaults.Click += new System.EventHandler(this.buttonItemDefaults_Click);
            // 
            // btnTemplatePermissions
            // 
            this.btnTemplatePermissions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTemplatePermissions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnTemplatePermissions.Name = "btnTemplatePermissions";
            resources.ApplyResources(this.btnTemplatePermissions, "btnTemplatePermissions");
            this.btnTemplatePermissions.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // SideBarPanelStorage
            // 
            this.SideBarPanelStorage.Name = "SideBarPanelStorage";
            this.SideBarPanelStorage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDocumentSettings,
            this.btnLocationOptions,
            this.btnFieldMappings});
            resources.ApplyResources(this.SideBarPanelStorage, "SideBarPanelStorage");
            this.SideBarPanelStorage.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
            // 
            // btnDocumentSettings
            // 
            this.btnDocumentSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDocumentSettings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDocumentSettings.Name = "btnDocumentSettings";
            resources.ApplyResources(this.btnDocumentSettings, "btnDocumentSettings");
            this.btnDocumentSettings.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnLocationOptions
            // 
            this.btnLocationOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLocationOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnLocationOptions.Name = "btnLocationOptions";
            resources.ApplyResources(this.btnLocationOptions, "btnLocationOptions");
            this.btnLocationOptions.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnFieldMappings
            // 
            this.btnFieldMappings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFieldMappings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFieldMappings.Name = "btnFieldMappings";
            resources.ApplyResources(this.btnFieldMappings, "btnFieldMappings");
            this.btnFieldMappings.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // SideBarPanelEvents
            // 
            this.SideBarPanelEvents.Name = "SideBarPanelEvents";
            this.SideBarPanelEvents.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCatalogueService,
            this.btnCustomService});
            resources.ApplyResources(this.SideBarPanelEvents, "SideBarPanelEvents");
            this.SideBarPanelEvents.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
            // 
            // btnCatalogueService
            // 
            this.btnCatalogueService.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCatalogueService.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCatalogueService.Name = "btnCatalogueService";
            resources.ApplyResources(this.btnCatalogueService, "btnCatalogueService");
            this.btnCatalogueService.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnCustomService
            // 
            this.btnCustomService.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCustomService.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCustomService.Name = "btnCustomService";
            resources.ApplyResources(this.btnCustomService, "btnCustomService");
            this.btnCustomService.CheckedChanged += new System.EventHandler(this.btnCustomService_CheckedChanged);
            this.btnCustomService.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = Lormevik.DocGen.Office.Properties.Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // PanelWebService
            // 
            resources.ApplyResources(this.PanelWebService, "PanelWebService");
            this.PanelWebService.Name = "PanelWebService";
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx1, "comboBoxEx1");
            this.comboBoxEx1.Name = "comboBoxEx1";
            // 
            // checkBoxX1
            // 
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.Name = "checkBoxX1";
            // 
            // chkOnCompletionType
            // 
            resources.ApplyResources(this.chkOnCompletionType, "chkOnCompletionType");
            this.chkOnCompletionType.Name = "chkOnCompletionType";
            // 
            // lblPDFStatus
            // 
            this.lblPDFStatus.BackgroundStyle.Class = "";
            this.lblPDFStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPDFStatus, "lblPDFStatus");
            this.lblPDFStatus.Name = "lblPDFStatus";
            // 
            // tempaltePropertiesImageList
            // 
            this.tempaltePropertiesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tempaltePropertiesImageList.ImageStream")));
            this.tempaltePropertiesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tempaltePropertiesImageList.Images.SetKeyName(0, "1355487129_check_mark.png");
            this.tempaltePropertiesImageList.Images.SetKeyName(1, "Delete-Tag_16.png");
            this.tempaltePropertiesImageList.Images.SetKeyName(2, "Exception-Dialogue_16.png");
            // 
            // TemplateProperties
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "TemplateProperties";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.SplitContainerLocation.Panel1.ResumeLayout(false);
            this.SplitContainerLocation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerLocation)).EndInit();
            this.SplitContainerLocation.ResumeLayout(false);
            this.SplitContainerFieldMapping.Panel1.ResumeLayout(false);
            this.SplitContainerFieldMapping.Panel1.PerformLayout();
            this.SplitContainerFieldMapping.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerFieldMapping)).EndInit();
            this.SplitContainerFieldMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
            this.TabControlBuilders.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabControlPanel6.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.DocumentSettingsPanel.ResumeLayout(false);
            this.groupBoxWASConversion.ResumeLayout(false);
            this.tabControlPanel9.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panelTemplatePermissions.ResumeLayout(false);
            this.panelTemplatePermissions.PerformLayout();
            this.tabControlPanel7.ResumeLayout(false);
            this.ServicesPanel.ResumeLayout(false);
            this.OnCompletionPanel.ResumeLayout(false);
            this.OnCompletionPanel.PerformLayout();
            this.CustomServicePanel.ResumeLayout(false);
            this.CustomServicePanel.PerformLayout();
            this.CataloguePanel.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.TabItem StartupOptionsTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem GeneralOptionsTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem DocumentSettingsTabItem;
        private System.Windows.Forms.Panel DocumentSettingsPanel;
        private System.Windows.Forms.Panel panel4;
        private DevComponents.DotNetBar.SideBar SideBar;
        private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelStorage;
        private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelGeneral;
        private DevComponents.DotNetBar.ButtonItem btnGeneralOptions;
        private DevComponents.DotNetBar.ButtonItem btnDocumentSettings;
        private DevComponents.DotNetBar.ButtonItem btnLocationOptions;
        private DevComponents.DotNetBar.ButtonItem btnFieldMappings;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem FieldMappingsTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem LocationOptionsTabItem;
        private Lormevik.DocGen.Office.UserControls.SharePointTreeView SharePointTreeView;
        private System.Windows.Forms.SplitContainer SplitContainerLocation;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private System.Windows.Forms.Panel panel8;
        private Lormevik.DocGen.Office.UserControls.MappingView FieldMappingView;
        private System.Windows.Forms.LinkLabel lnkLearnMoreMapping;
        private System.Windows.Forms.TextBox DescriptionTextBox;
        private System.Windows.Forms.TextBox TemplateNameTextBox;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.CheckBox StoreTemplateCheckBox;
        private System.Windows.Forms.CheckBox AttachToItemCheckBox;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX ExtensionLabel;
        private System.Windows.Forms.LinkLabel InsertTagLinkButton;
        private System.Windows.Forms.RichTextBox MergedTemplateNameTextBox;
        private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelEvents;
        private DevComponents.DotNetBar.ButtonItem btnCatalogueService;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.TabItem CatalogueTabItem;
        private System.Windows.Forms.Panel ServicesPanel;
        private System.Windows.Forms.LinkLabel lnkLearnMoreOnCompletion;
        private DevComponents.DotNetBar.LabelX labelX11;
        private System.Windows.Forms.Panel PanelWebService;
        private System.Windows.Forms.CheckBox checkBoxX1;
        private System.Windows.Forms.CheckBox chkOnCompletionType;
        private DevComponents.DotNetBar.LabelX lblCatalogueDescription;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX lblWASStatus;
        private System.Windows.Forms.GroupBox groupBoxWASConversion;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private System.Windows.Forms.SplitContainer SplitContainerFieldMapping;
        private DevComponents.DotNetBar.ButtonItem btnDefaults;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private System.Windows.Forms.Panel panel10;
        private DevComponents.DotNetBar.TabItem DefaultsTabItem;
        private System.Windows.Forms.ComboBox comboBoxConversionFormat;
        private DevComponents.DotNetBar.LabelX lblPDFStatus;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.ButtonItem btnCustomService;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel8;
        private System.Windows.Forms.Panel panel9;
        private DevComponents.DotNetBar.TabItem ConfigureServiceTab;
        private System.Windows.Forms.CheckBox EnableOnCompletionCheckBox;
        private System.Windows.Forms.Label EventStatusTextBox;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.ButtonX btnLoadWebService;
        private DevComponents.DotNetBar.LabelX labelX10;
        private System.Windows.Forms.TextBox WebServiceUrlTextBox;
        private System.Windows.Forms.RadioButton CustomServiceCheckBox;
        private System.Windows.Forms.Panel CustomServicePanel;
        private System.Windows.Forms.Panel CataloguePanel;
        private System.Windows.Forms.RadioButton CatalogueCheckBox;
        private System.Windows.Forms.Panel OnCompletionPanel;
        private DevComponents.DotNetBar.ButtonX btnConfigureService;
        private System.Windows.Forms.WebBrowser OnCompletionServiceBrowser;
        private System.Windows.Forms.TextBox txtConfigureOCUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxEx1;
        private System.Windows.Forms.ComboBox cmbCatalogue;
        private System.Windows.Forms.ImageList tempaltePropertiesImageList;
        private System.Windows.Forms.CheckBox checkBoxBaseTemplate;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
        private System.Windows.Forms.Panel panel7;
        private DevComponents.DotNetBar.TabItem TemplatePermissionsTabItem;
        private DevComponents.DotNetBar.ButtonItem btnTemplatePermissions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxUsers;
        private System.Windows.Forms.LinkLabel btnPermissionRemove;
        private System.Windows.Forms.LinkLabel btnPermissionAdd;
        private System.Windows.Forms.ListView listViewPermissions;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxPermissions;
        private System.Windows.Forms.Panel panelTemplatePermissions;
        private System.Windows.Forms.CheckBox checkBoxTemplatePermissions;
        private System.Windows.Forms.CheckBox PreserveEmptyStitchesCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx StartupWarningPanel;
        private System.Windows.Forms.CheckBox LockDataTagsCheckBox;
        private System.Windows.Forms.CheckBox RefreshDataTagsCheckBox;
    }
}
