using Lormevik.SlideGen.Office.Properties;
namespace Lormevik.SlideGen.Office.Dialogs
{
    using System.Drawing;
    using System.Windows.Forms;
    partial class SelectListItem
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectListItem));
            this.sharePointItemSelector1 = new Lormevik.SlideGen.Office.UserControls.SharePointItemSelector();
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
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.SelectTestItem_64;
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
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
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
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // lnkLearnMoreStartup
            // 
            this.lnkLearnMoreStartup.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Learn_More_32;
            resources.ApplyResources(this.lnkLearnMoreStartup, "lnkLearnMoreStartup");
            this.lnkLearnMoreStartup.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lnkLearnMoreStartup.Name = "lnkLearnMoreStartup";
            this.lnkLearnMoreStartup.TabStop = true;
            this.lnkLearnMoreStartup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreStartup_LinkClicked);
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = global::Lormevik.SlideGen.Office.Properties.Resources.Help2;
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
        private Lormevik.SlideGen.Office.UserControls.SharePointItemSelector sharePointItemSelector1;
        private System.Windows.Forms.Panel ItemsPanel;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.LinkLabel lnkLearnMoreStartup;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel LinkLabelList;
    }
}
