using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SlideGen.Office.WSEngine;
using Lormevik.SlideGen.Office.WSSharePoint;
using static Lormevik.Generation.Common.Enumerations;

namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary>
    /// Template test dialog: merges the saved presentation on the server with a picked item of
    /// the template's list, or, for a template with a custom data source, with typed values or a
    /// .qtf test file, and opens the merged presentation.
    /// </summary>
    public class TestTemplate : DialogParent
    {
        private SharePoint _service;
        private Engine _engineService;
        private TemplateMetadata _templateMetadata;
        private UserDefinedDataSourceInput userDefinedDataSourceInput;

        private Panel ItemsPanel;
        private SharePointItemSelector sharePointItemSelector1;
        private Label label2;
        private LinkLabel LinkLabelList;
        private Panel CustomDataPanel;

        public TestTemplate(TemplateMetadata templateMetadata, string[][] listFields)
        {
            InitializeComponent();
            _templateMetadata = templateMetadata;

            try
            {
                _service = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                _engineService = ServiceManager.GetEngineService(templateMetadata.ServerUrl);

                // A template with a custom data source is tested with typed values or a test file
                // instead of a list item.
                List<DataSourceBase> customDataSources = templateMetadata.Properties.DataSourcesDefinition.DataSources
                    .Where(dataSource => dataSource.DataProvider.Type == ((int)DataProviderType.UserDefined).ToString()).ToList();
                if (customDataSources.Count > 0)
                {
                    ItemsPanel.Visible = false;
                    userDefinedDataSourceInput = new UserDefinedDataSourceInput { Dock = DockStyle.Fill };
                    CustomDataPanel.Controls.Add(userDefinedDataSourceInput);
                    CustomDataPanel.Visible = true;
                    userDefinedDataSourceInput.InitializeUserInputs(customDataSources);
                    userDefinedDataSourceInput.okeyFunctionPointer = new Func<bool>(Okay);
                    return;
                }

                this.sharePointItemSelector1.InitializePanel(templateMetadata, listFields);

                // With no test rows there is nothing to pick, so a link to the list is shown.
                if (sharePointItemSelector1.TestRowsCount == 0)
                {
                    ItemsPanel.Visible = false;
                    this.label2.Visible = true;
                    this.LinkLabelList.Visible = true;
                    string[] list = _service.GetSharePointListInfo(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, CultureInfo.CurrentCulture.LCID);
                    LinkLabelList.Text = templateMetadata.ServerUrl + list[1];
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ManageException(e);
            }
        }

        /// <summary>
        /// Merges through the engine service, writes the result to a temporary .pptx file and
        /// opens it. False only when no test record was chosen; errors are shown here.
        /// </summary>
        private bool MergeTemplate()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _engineService.Timeout = 30 * 60 * 1000;
                byte[] mergedContent;
                string templateProperties = Serialiser.SerializeToString(_templateMetadata.Properties);
                byte[] presentation = UtilPresentation.GetPresentationBytes(_templateMetadata);

                if (userDefinedDataSourceInput == null)
                {
                    if (this.sharePointItemSelector1.InputFields == null)
                    {
                        CommonFunctions.ShowWarning(ResourceManager.GetGlobalResourceObject("BusinessException_SelectTestRecord", CultureInfo.CurrentCulture));
                        return false;
                    }
                    var selectedRecord = new Guid(this.sharePointItemSelector1.InputFields["UniqueId"].ToString());
                    mergedContent = _engineService.TestMerge(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ListId, selectedRecord,
                        _templateMetadata.OwnerPresentation.Name, presentation, sharePointItemSelector1.SelectedListItemId, templateProperties, CultureInfo.CurrentCulture.LCID);
                }
                else if (!string.IsNullOrEmpty(userDefinedDataSourceInput.qtfFilePath))
                {
                    // A chosen .qtf file takes precedence over the typed values.
                    mergedContent = _engineService.CustomTestMergeXml(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ListId,
                        Tools.EncodeXmlString(GenerateCustomInputTags()), _templateMetadata.OwnerPresentation.Name, presentation, templateProperties, CultureInfo.CurrentCulture.LCID);
                }
                else
                {
                    mergedContent = _engineService.CustomTestMerge(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ListId,
                        Serialiser.SerializeToByteArray(userDefinedDataSourceInput.GetPopulatedTags()), _templateMetadata.OwnerPresentation.Name, presentation, templateProperties, CultureInfo.CurrentCulture.LCID);
                }

                string fileName = Path.ChangeExtension(Path.GetTempFileName(), ".pptx");
                File.WriteAllBytes(fileName, mergedContent);
                try
                {
                    Process.Start(fileName);
                }
                catch (System.ComponentModel.Win32Exception) // no program opens documents from the shell (Mono on Linux): PowerPoint opens it
                {
                    _templateMetadata.OwnerPresentation.Application.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ManageException(e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// The chosen .qtf file's XML with every tag that has a user value appended to its root:
        /// as &lt;Tag id="name" type="…"&gt; when the root has a Version attribute, else as an
        /// element named after the tag.
        /// </summary>
        private string GenerateCustomInputTags()
        {
            var qtfDocument = new XmlDocument { XmlResolver = null };
            qtfDocument.LoadXml(File.ReadAllText(userDefinedDataSourceInput.qtfFilePath));
            XmlElement rootNode = qtfDocument.DocumentElement;
            if (rootNode == null)
                return qtfDocument.InnerXml;

            bool versioned = rootNode.Attributes["Version"] != null && rootNode.Attributes["Version"].Value != string.Empty;
            foreach (DataSourceBase dataSource in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
            {
                foreach (Tag tag in dataSource.Tags.Where(tag => tag.UserValue != null))
                {
                    XmlElement element = qtfDocument.CreateElement(versioned ? "Tag" : tag.Name);
                    if (versioned)
                        element.SetAttribute("id", tag.Name);
                    element.SetAttribute("type", tag.Type);
                    element.InnerText = tag.UserValue;
                    rootNode.AppendChild(element);
                }
            }
            return qtfDocument.InnerXml;
        }

        /// <summary>
        /// The dialog closes with OK only when the merge went through, also when the test file
        /// link of the custom data input calls this.
        /// </summary>
        public override bool Okay()
        {
            if (!MergeTemplate())
                return false;
            DialogResult = DialogResult.OK;
            return true;
        }

        private void LinkLabelList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(LinkLabelList.Text);
        }

        private void InitializeComponent()
        {
            this.ItemsPanel = new Panel();
            this.sharePointItemSelector1 = new SharePointItemSelector();
            this.label2 = new Label();
            this.LinkLabelList = new LinkLabel();
            this.CustomDataPanel = new Panel();
            this.ContentPanel.SuspendLayout();
            this.ItemsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemsPanel
            // 
            this.ItemsPanel.Controls.Add(this.sharePointItemSelector1);
            this.ItemsPanel.Location = new Point(5, 65);
            this.ItemsPanel.Name = "ItemsPanel";
            this.ItemsPanel.Size = new Size(490, 240);
            // 
            // sharePointItemSelector1
            // 
            this.sharePointItemSelector1.BackColor = Color.White;
            this.sharePointItemSelector1.Dock = DockStyle.Fill;
            this.sharePointItemSelector1.Name = "sharePointItemSelector1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 75);
            this.label2.Name = "label2";
            this.label2.Text = "The list holds no items to test with. Add an item to the list:";
            this.label2.Visible = false;
            // 
            // LinkLabelList
            // 
            this.LinkLabelList.AutoSize = true;
            this.LinkLabelList.Location = new Point(10, 95);
            this.LinkLabelList.Name = "LinkLabelList";
            this.LinkLabelList.Visible = false;
            this.LinkLabelList.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelList_LinkClicked);
            // 
            // CustomDataPanel
            // 
            this.CustomDataPanel.Location = new Point(5, 65);
            this.CustomDataPanel.Name = "CustomDataPanel";
            this.CustomDataPanel.Size = new Size(490, 240);
            this.CustomDataPanel.Visible = false;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ItemsPanel);
            this.ContentPanel.Controls.Add(this.CustomDataPanel);
            this.ContentPanel.Controls.Add(this.label2);
            this.ContentPanel.Controls.Add(this.LinkLabelList);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Resources.SelectTestItem_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "Test template";
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = Resources.Ribbon57x580;
            // 
            // TestTemplate
            // 
            this.ClientSize = new Size(500, 345);
            this.Name = "TestTemplate";
            this.Text = "Test template";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ItemsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
