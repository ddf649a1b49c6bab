/*
 * Lets the user pick a list from a SharePoint site shown as a tree. The caller first calls
 * LoadSiteLists, which takes the server, site and web from the template metadata, looks up the
 * current user through the SharePoint service, sets the tree's display options and filters, then
 * initializes the tree. Okay accepts a selected node only when it is tagged as a list or external
 * list. It then copies that node's text and name and the tree's selected web id into the three
 * public properties, which the caller reads afterwards.
 */
using System.Windows.Forms;
using Lormevik.DocGen.Dialogs;

namespace Lormevik.DocGen.Office.Dialogs {
    /// <summary>
    /// Dialog for picking a list on a SharePoint site
    /// </summary>
    public class SelectList : DialogParent {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the site's webs and lists; Okay reads its SelectedNode and SelectedWebId.
        /// </summary>
        private Lormevik.DocGen.Office.UserControls.SharePointTreeView SharePointTreeView;
        private System.Windows.Forms.Panel panel4;

        /// <summary>
        /// Gets or sets the name of the target list
        /// </summary>
        public string SelectedListTitle { get; set; }

        /// <summary>
        /// Gets or sets the target web id
        /// </summary>
        public string SelectedWebId { get; set; }

        /// <summary>
        /// Gets or sets the target list id
        /// </summary>
        public string SelectedListId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectList() {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the web lists and libraries into the "SharePointTreeView"
        /// to get the user picked list/library
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <param name="filterByWeb">Filters lists by the metadata web id</param>
        /// <param name="listTypeFilter">i.e. Connections</param>
        /// <param name="showFolders">Show the folders of document libraries</param>
        /// <param name="showSubWebs">Show the sub webs</param>
        /// <param name="showOnlyWebs">Show only webs (without lists or doc libraries)</param>
        public void LoadSiteLists(TemplateMetadata templateMetadata,
            bool filterByWeb, string listTypeFilter, bool showFolders,
            bool showSubWebs, bool showOnlyWebs) {
            var service = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
            
            // The user identity is fetched here because Initialize needs it as its last argument.
            var user = service.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);

            // All display options and filters are assigned before Initialize is called at the end.
            this.SharePointTreeView.ShowFolders = showFolders;
            this.SharePointTreeView.ShowSubWebs = showSubWebs;
            this.SharePointTreeView.ShowOnlyWebs = showOnlyWebs;
            // When filterByWeb is false, WebFilter is left at whatever value the tree already
            // holds.
            if (filterByWeb) {
                this.SharePointTreeView.WebFilter = templateMetadata.WebId;
            }
            
            // A null or empty filter keeps the empty ListTypeFilter set in InitializeComponent.
            if (!string.IsNullOrEmpty(listTypeFilter)) {
                this.SharePointTreeView.ListTypeFilter = listTypeFilter;
            }
            this.SharePointTreeView.Initialize(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ServerUrl, user);
        }

        /// <summary>
        /// Process 'Okay' Validation
        /// </summary>
        /// <returns></returns>
        public override bool Okay() {
            // With no node selected, Okay returns false without showing a message.
            if (this.SharePointTreeView.SelectedNode != null) {
                // Tag is compared by its string form, so only nodes tagged "List" or
                // "ExternalList" are accepted and every other tag value falls through to false.
                if (this.SharePointTreeView.SelectedNode.Tag.ToString() == "List"
                    || this.SharePointTreeView.SelectedNode.Tag.ToString() == "ExternalList") {
                    // The node's Text supplies the title and its Name supplies the list id.
                    this.SelectedListTitle = this.SharePointTreeView.SelectedNode.Text;
                    this.SelectedListId = this.SharePointTreeView.SelectedNode.Name;
                    // The web id comes from the tree itself, not from the node.
                    this.SelectedWebId = this.SharePointTreeView.SelectedWebId;
                    return true;
                }
            }
            return false;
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
        /// Fixed designer layout, with the tree docked to fill panel4.
        /// </summary>
        private void InitializeComponent() {
            this.SharePointTreeView = new Lormevik.DocGen.Office.UserControls.SharePointTreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.panel4);
            this.ContentPanel.Size = new System.Drawing.Size(407, 473);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.SharepointLibrary_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(68, 18);
            this.HeaderLabel.Text = "Select list";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 483);
            this.panel5.Size = new System.Drawing.Size(417, 31);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(237, 0);
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.Location = new System.Drawing.Point(458, 40);
            // 
            // SharePointTreeView
            // 
            this.SharePointTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SharePointTreeView.ListTypeFilter = "";
            this.SharePointTreeView.Location = new System.Drawing.Point(0, 0);
            this.SharePointTreeView.Name = "SharePointTreeView";
            this.SharePointTreeView.ShowOnlyWebs = false;
            this.SharePointTreeView.Size = new System.Drawing.Size(391, 403);
            this.SharePointTreeView.TabIndex = 34;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.SharePointTreeView);
            this.panel4.Location = new System.Drawing.Point(8, 65);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(391, 403);
            this.panel4.TabIndex = 35;
            // 
            // SelectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(417, 514);
            this.DoubleBuffered = true;
            this.Name = "SelectList";
            this.Text = "Select list";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
