/*
 * Lets the user pick a test item from a SharePoint list. The metadata constructor gets a
 * SharePoint service for the template's server and passes the metadata and list fields to the item
 * selector control. If the selector reports no test rows, the item panel is hidden and a label and
 * a link to the list are shown instead. Callers read InputFields and SelectedListItemId, which
 * come straight from the selector. Pressing Return closes the dialog with OK, the list link opens
 * its URL, and the help link shows a balloon.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.Generation.Common;
using System.Globalization;
using System.Drawing;

namespace Lormevik.DocGen.Office.Dialogs {
    /// <summary>
    /// Dialog for picking the list item(s) from a SharePoint list in order to validate data
    /// </summary>
    public class SelectListItem : DialogParent {
        /// <summary>
        /// Set only by the metadata constructor; it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private SharePoint _service;
        private System.ComponentModel.IContainer components;
        private Lormevik.DocGen.Office.UserControls.SharePointItemSelector sharePointItemSelector1;
        private System.Windows.Forms.Panel ItemsPanel;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.LinkLabel lnkLearnMoreStartup;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its Text holds the list URL that LinkLabelList_LinkClicked opens.
        /// </summary>
        private System.Windows.Forms.LinkLabel LinkLabelList;

        /// <summary>
        /// Gets both sets of data found so far [Tag | Text | Value | XmlNodeMetadata | XmlNodeFields]
        /// </summary>
        public Hashtable InputFields {
            // Passed straight through from the selector, so it reflects whatever the selector has
            // gathered when it is read.
            get { return sharePointItemSelector1.InputFields; }
        }

        /// <summary>
        /// Gets the selected item id, from a selected grid row with a test item
        /// </summary>
        public int SelectedListItemId {
            get { return sharePointItemSelector1.SelectedListItemId; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectListItem() {
            // This path leaves the selector uninitialized and _service null.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// Initializes the user control and loads the test rows found in the target list
        /// If no item is found in the list then the items panel is hidden and a link to the list is shown.
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <param name="listFields">[Name, Data Type, Required, Title]</param>
        public SelectListItem(TemplateMetadata templateMetadata, string[][] listFields) {
            InitializeComponent();
            this._service = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
            sharePointItemSelector1.InitializePanel(templateMetadata, listFields);

            // TestRowsCount is read after InitializePanel, so it counts the rows that call loaded.
            if (sharePointItemSelector1.TestRowsCount == 0) {
                ItemsPanel.Visible = false;
                label2.Visible = true;
                LinkLabelList.Visible = true;
                // The list info is requested with the LCID of the current culture.
                string[] listData = _service.GetSharePointListInfo(templateMetadata.SiteId, templateMetadata.WebId,
                    templateMetadata.ListId, System.Globalization.CultureInfo.CurrentCulture.LCID);
                // The second element of the list info is appended to ServerUrl exactly as
                // returned, with no separator inserted.
                LinkLabelList.Text = templateMetadata.ServerUrl + listData[1];
            } else {
                // When there are test rows, the grid is shown and the fallback label and link are
                // hidden.
                ItemsPanel.Visible = true;
                label2.Visible = false;
                LinkLabelList.Visible = false;
            }
        }


        /// <summary>
        /// Key Down event for pressing Return key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectListItem_KeyDown(object sender, KeyEventArgs e) {
            // Return sets OK and closes the dialog directly, without any check that an item was
            // selected.
            if (e.KeyCode == Keys.Return) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        /// <summary>
        /// Action: Setting balloon tip for 'Learn more' label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLearnMoreStartup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // A clone of the caption image is passed, so the balloon gets its own Image object
            // rather than the one held by balloonTipLearnMore.
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreStartup,
                       ResourceManager.GetGlobalResourceObject("Message_SelectListItem", CultureInfo.CurrentCulture),
                       ResourceManager.GetGlobalResourceObject("Message_LearnMoreSelectListItem", CultureInfo.CurrentCulture),
                       balloonTipLearnMore.CaptionImage.Clone() as Image);
        }


        /// <summary>
        /// Open the link given the document library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkLabelList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Hands the label text to Process.Start, which opens it through the shell's handler
            // for that kind of path.
            System.Diagnostics.Process.Start(this.LinkLabelList.Text);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer setup: balloonTipLearnMore is disabled and serves as the source of the help
        /// balloon's caption image, and the form's KeyDown is wired to the Return handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectListItem));
            this.sharePointItemSelector1 = new Lormevik.DocGen.Office.UserControls.SharePointItemSelector();
            this.ItemsPanel = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lnkLearnMoreStartup = new System.Windows.Forms.LinkLabel();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.label2 = new System.Windows.Forms.Label();
            this.LinkLabelList = new System.Windows.Forms.LinkLabel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.ItemsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.label2);
            this.ContentPanel.Controls.Add(this.LinkLabelList);
            this.ContentPanel.Controls.Add(this.lnkLearnMoreStartup);
            this.ContentPanel.Controls.Add(this.labelX1);
            this.ContentPanel.Controls.Add(this.ItemsPanel);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ItemsPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.lnkLearnMoreStartup, 0);
            this.ContentPanel.Controls.SetChildIndex(this.LinkLabelList, 0);
            this.ContentPanel.Controls.SetChildIndex(this.label2, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.SelectTestItem_64;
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
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // lnkLearnMoreStartup
            // 
            this.lnkLearnMoreStartup.Image = global::Lormevik.DocGen.Office.Properties.Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreStartup, "lnkLearnMoreStartup");
            this.lnkLearnMoreStartup.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lnkLearnMoreStartup.Name = "lnkLearnMoreStartup";
            this.lnkLearnMoreStartup.TabStop = true;
            this.lnkLearnMoreStartup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreStartup_LinkClicked);
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = global::Lormevik.DocGen.Office.Properties.Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // LinkLabelList
            // 
            resources.ApplyResources(this.LinkLabelList, "LinkLabelList");
            this.LinkLabelList.Name = "LinkLabelList";
            this.LinkLabelList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelList_LinkClicked);
            // 
            // SelectListItem
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "SelectListItem";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectListItem_KeyDown);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ItemsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
