using System.Windows.Forms;
using Lormevik.DocGen.Dialogs;
using Lormevik.Generation.Common;

namespace Lormevik.DocGen.Office.Dialogs {
    /// <summary>
    /// Dialog for picking a file on a SharePoint document library
    /// </summary>
    public class SelectLibraryFile : DialogParent {
        private System.ComponentModel.IContainer components;
        private Lormevik.DocGen.Office.UserControls.SharePointFileBrowser fileBrowser;
        private System.Windows.Forms.Panel panel4;

        /// <summary>
        /// Constructor 
        /// </summary>
        public SelectLibraryFile() {
            // Designer constructor: the file browser is left uninitialized, so the selection
            // properties have nothing to report until InitializePanel runs elsewhere.
            InitializeComponent();
        }

        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="templateMetadata">Metadata from database url, parameters, etc</param>
        /// <param name="extension">'.docx', '.xlsx'</param>
        public SelectLibraryFile(TemplateMetadata templateMetadata, string extension) {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the fileBrowser instance that
            // this call configures.
            fileBrowser.InitializePanel(templateMetadata, extension);
        }

        /// <summary>
        /// Gets the url string selected by user
        /// </summary>
        public string FilePath { 
            // Unlike SelectedFileName, this does not check for null and throws when no file is
            // selected, so read it only after Okay has returned true.
            get { return this.fileBrowser.SelectedFile.Url; } 
        }

        /// <summary>
        /// Gets the selected file in the shared folder with its properties
        /// Name, Path, etc...
        /// </summary>
        public Lormevik.DocGen.Office.UserControls.SelectedFile SelectedFile {
            get { return fileBrowser.SelectedFile; }
        }

        /// <summary>
        /// Gets all the files selected by user
        /// </summary>
        public System.Collections.Generic.List<Lormevik.DocGen.Office.UserControls.SelectedFile> SelectedFiles {
            get { return fileBrowser.SelectedFiles; }
        }

        /// <summary>
        /// Gets the file name out of the file browser
        /// </summary>
        private string SelectedFileName {
            get { 
                // A null selection becomes an empty name, which lets Okay treat "nothing selected"
                // and "blank name" with a single check.
                if (this.fileBrowser.SelectedFile == null) {
                    return string.Empty;
                }

                return this.fileBrowser.SelectedFile.Name; 
            }
        }

        /// <summary>
        /// Gets the full path out of the file browser
        /// </summary>
        public string SelectedFileFullPath {
            get { 
                // Gives the path of the selected folder node, not of the file, and throws when no
                // folder node is selected.
                return fileBrowser.SelectedFolderNode.FullPath; 
            }
        }

        /// <summary>
        /// Selects the given node folder in the file browser
        /// </summary>
        /// <param name="path">Path to the consecutive folders separated by / starting in the root</param>
        public void SelectFolderNodeByPath(string path) {
            fileBrowser.SelectFolderNodeByPath(path);
        }

        /// <summary>
        /// Selects the file in the file browser
        /// </summary>
        /// <param name="text">File name to select</param>
        public void SelectFileItemByText(string text) {
            fileBrowser.SelectFileItemByText(text);
        }

        /// <summary>
        /// Process 'Okay' button, returns 'false' if validation fails
        /// </summary>
        /// <returns></returns>
        public override bool Okay() {
            // Keeps the dialog open when no file is chosen; returning false here is the only
            // validation this dialog performs.
            if (string.IsNullOrEmpty(this.SelectedFileName)) {
                MessageBox.Show(ResourceManager.GetMessage("Message_ValidationSelectFile"), 
                    ResourceManager.GetMessage("Caption_Error"), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only designer-created components are disposed here; the base class disposes its own
            // controls in the next call.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLibraryFile));
            this.fileBrowser = new Lormevik.DocGen.Office.UserControls.SharePointFileBrowser();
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
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.SharepointLibrary_64;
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
            // fileBrowser
            // 
            this.fileBrowser.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fileBrowser, "fileBrowser");
            this.fileBrowser.Name = "fileBrowser";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.fileBrowser);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // SelectLibraryFile
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "SelectLibraryFile";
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
