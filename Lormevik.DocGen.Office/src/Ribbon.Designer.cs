namespace Lormevik.DocGen.Office
{
    partial class Ribbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public Ribbon(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabDocGen = this.Factory.CreateRibbonTab();
            this.grpDesign = this.Factory.CreateRibbonGroup();
            this.btnInsertTags = this.Factory.CreateRibbonButton();
            this.btnBusinessRules = this.Factory.CreateRibbonButton();
            this.btnContentSections = this.Factory.CreateRibbonButton();
            this.btnRepeatingSections = this.Factory.CreateRibbonButton();
            this.btnLocks = this.Factory.CreateRibbonButton();
            this.btnStyles = this.Factory.CreateRibbonButton();
            this.grpFormat = this.Factory.CreateRibbonGroup();
            this.btnFormatTag = this.Factory.CreateRibbonButton();
            this.btnFindReplace = this.Factory.CreateRibbonButton();
            this.btnFormatTable = this.Factory.CreateRibbonButton();
            this.btnFormatChart = this.Factory.CreateRibbonButton();
            this.grpTemplate = this.Factory.CreateRibbonGroup();
            this.btnAssociate = this.Factory.CreateRibbonButton();
            this.btnInitiation = this.Factory.CreateRibbonButton();
            this.btnTemplateProperties = this.Factory.CreateRibbonButton();
            this.btnTestTemplate = this.Factory.CreateRibbonButton();
            this.btnShowTemplateXml = this.Factory.CreateRibbonButton();
            this.grpAccount = this.Factory.CreateRibbonGroup();
            this.btnSignIn = this.Factory.CreateRibbonButton();
            this.btnAbout = this.Factory.CreateRibbonButton();
            // 
            // tabDocGen
            // 
            this.tabDocGen.Groups.Add(this.grpDesign);
            this.tabDocGen.Groups.Add(this.grpFormat);
            this.tabDocGen.Groups.Add(this.grpTemplate);
            this.tabDocGen.Groups.Add(this.grpAccount);
            this.tabDocGen.Label = "DocGen";
            this.tabDocGen.Name = "tabDocGen";
            // 
            // grpDesign
            // 
            this.grpDesign.Items.Add(this.btnInsertTags);
            this.grpDesign.Items.Add(this.btnBusinessRules);
            this.grpDesign.Items.Add(this.btnContentSections);
            this.grpDesign.Items.Add(this.btnRepeatingSections);
            this.grpDesign.Items.Add(this.btnLocks);
            this.grpDesign.Items.Add(this.btnStyles);
            this.grpDesign.Label = "Design";
            this.grpDesign.Name = "grpDesign";
            // 
            // btnInsertTags
            // 
            this.btnInsertTags.Image = global::Lormevik.DocGen.Office.Properties.Resources.Data_Tags_64;
            this.btnInsertTags.Label = "Insert Tags";
            this.btnInsertTags.Name = "btnInsertTags";
            this.btnInsertTags.ShowImage = true;
            this.btnInsertTags.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnInsertTags_Click);
            // 
            // btnBusinessRules
            // 
            this.btnBusinessRules.Image = global::Lormevik.DocGen.Office.Properties.Resources.Business_Rules_64;
            this.btnBusinessRules.Label = "Business Rules";
            this.btnBusinessRules.Name = "btnBusinessRules";
            this.btnBusinessRules.ShowImage = true;
            this.btnBusinessRules.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnBusinessRules_Click);
            // 
            // btnContentSections
            // 
            this.btnContentSections.Image = global::Lormevik.DocGen.Office.Properties.Resources.Content_Sections_64;
            this.btnContentSections.Label = "Content Sections";
            this.btnContentSections.Name = "btnContentSections";
            this.btnContentSections.ShowImage = true;
            this.btnContentSections.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnContentSections_Click);
            // 
            // btnRepeatingSections
            // 
            this.btnRepeatingSections.Image = global::Lormevik.DocGen.Office.Properties.Resources.Repeating_Sections_64;
            this.btnRepeatingSections.Label = "Repeating Sections";
            this.btnRepeatingSections.Name = "btnRepeatingSections";
            this.btnRepeatingSections.ShowImage = true;
            this.btnRepeatingSections.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnRepeatingSections_Click);
            // 
            // btnLocks
            // 
            this.btnLocks.Image = global::Lormevik.DocGen.Office.Properties.Resources.blank;
            this.btnLocks.Label = "Locks";
            this.btnLocks.Name = "btnLocks";
            this.btnLocks.ShowImage = true;
            this.btnLocks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLocks_Click);
            // 
            // btnStyles
            // 
            this.btnStyles.Image = global::Lormevik.DocGen.Office.Properties.Resources.Dynamic_Styles_64;
            this.btnStyles.Label = "Dynamic Styles";
            this.btnStyles.Name = "btnStyles";
            this.btnStyles.ShowImage = true;
            this.btnStyles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnStyles_Click);
            // 
            // grpFormat
            // 
            this.grpFormat.Items.Add(this.btnFormatTag);
            this.grpFormat.Items.Add(this.btnFindReplace);
            this.grpFormat.Items.Add(this.btnFormatTable);
            this.grpFormat.Items.Add(this.btnFormatChart);
            this.grpFormat.Label = "Format";
            this.grpFormat.Name = "grpFormat";
            // 
            // btnFormatTag
            // 
            this.btnFormatTag.Image = global::Lormevik.DocGen.Office.Properties.Resources.Format_Tag_32;
            this.btnFormatTag.Label = "Format Tag";
            this.btnFormatTag.Name = "btnFormatTag";
            this.btnFormatTag.ShowImage = true;
            this.btnFormatTag.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFormatTag_Click);
            // 
            // btnFindReplace
            // 
            this.btnFindReplace.Image = global::Lormevik.DocGen.Office.Properties.Resources.Replace_With_Tag_64;
            this.btnFindReplace.Label = "Find / Replace";
            this.btnFindReplace.Name = "btnFindReplace";
            this.btnFindReplace.ShowImage = true;
            this.btnFindReplace.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFindReplace_Click);
            // 
            // btnFormatTable
            // 
            this.btnFormatTable.Image = global::Lormevik.DocGen.Office.Properties.Resources.Tables_64;
            this.btnFormatTable.Label = "Format Table";
            this.btnFormatTable.Name = "btnFormatTable";
            this.btnFormatTable.ShowImage = true;
            this.btnFormatTable.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFormatTable_Click);
            // 
            // btnFormatChart
            // 
            this.btnFormatChart.Image = global::Lormevik.DocGen.Office.Properties.Resources.Insert_Table_Column_32;
            this.btnFormatChart.Label = "Format Chart";
            this.btnFormatChart.Name = "btnFormatChart";
            this.btnFormatChart.ShowImage = true;
            this.btnFormatChart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFormatChart_Click);
            // 
            // grpTemplate
            // 
            this.grpTemplate.Items.Add(this.btnAssociate);
            this.grpTemplate.Items.Add(this.btnInitiation);
            this.grpTemplate.Items.Add(this.btnTemplateProperties);
            this.grpTemplate.Items.Add(this.btnTestTemplate);
            this.grpTemplate.Items.Add(this.btnShowTemplateXml);
            this.grpTemplate.Label = "Template";
            this.grpTemplate.Name = "grpTemplate";
            // 
            // btnAssociate
            // 
            this.btnAssociate.Image = global::Lormevik.DocGen.Office.Properties.Resources.sharepoint_icon64;
            this.btnAssociate.Label = "Associate";
            this.btnAssociate.Name = "btnAssociate";
            this.btnAssociate.ShowImage = true;
            this.btnAssociate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAssociate_Click);
            // 
            // btnInitiation
            // 
            this.btnInitiation.Image = global::Lormevik.DocGen.Office.Properties.Resources.initiation_icon64;
            this.btnInitiation.Label = "Initiation";
            this.btnInitiation.Name = "btnInitiation";
            this.btnInitiation.ShowImage = true;
            this.btnInitiation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnInitiation_Click);
            // 
            // btnTemplateProperties
            // 
            this.btnTemplateProperties.Image = global::Lormevik.DocGen.Office.Properties.Resources.properties_icon64;
            this.btnTemplateProperties.Label = "Template Properties";
            this.btnTemplateProperties.Name = "btnTemplateProperties";
            this.btnTemplateProperties.ShowImage = true;
            this.btnTemplateProperties.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTemplateProperties_Click);
            // 
            // btnTestTemplate
            // 
            this.btnTestTemplate.Image = global::Lormevik.DocGen.Office.Properties.Resources.test_icon64;
            this.btnTestTemplate.Label = "Test Template";
            this.btnTestTemplate.Name = "btnTestTemplate";
            this.btnTestTemplate.ShowImage = true;
            this.btnTestTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTestTemplate_Click);
            // 
            // btnShowTemplateXml
            // 
            this.btnShowTemplateXml.Image = global::Lormevik.DocGen.Office.Properties.Resources.search_64a;
            this.btnShowTemplateXml.Label = "Show Template XML";
            this.btnShowTemplateXml.Name = "btnShowTemplateXml";
            this.btnShowTemplateXml.ShowImage = true;
            this.btnShowTemplateXml.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnShowTemplateXml_Click);
            // 
            // grpAccount
            // 
            this.grpAccount.Items.Add(this.btnSignIn);
            this.grpAccount.Items.Add(this.btnAbout);
            this.grpAccount.Label = "Account";
            this.grpAccount.Name = "grpAccount";
            // 
            // btnSignIn
            // 
            this.btnSignIn.Image = global::Lormevik.DocGen.Office.Properties.Resources.Sign_In_64;
            this.btnSignIn.Label = "Sign In";
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.ShowImage = true;
            this.btnSignIn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSignIn_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Image = global::Lormevik.DocGen.Office.Properties.Resources.About_32;
            this.btnAbout.Label = "About";
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ShowImage = true;
            this.btnAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAbout_Click);
            // 
            // Ribbon
            // 
            this.Name = "Ribbon";
            this.Tabs.Add(this.tabDocGen);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabDocGen;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpDesign;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertTags;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnBusinessRules;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnContentSections;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRepeatingSections;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnLocks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnStyles;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpFormat;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFormatTag;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFindReplace;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFormatTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFormatChart;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAssociate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInitiation;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTemplateProperties;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTestTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnShowTemplateXml;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpAccount;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSignIn;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAbout;
    }
}
