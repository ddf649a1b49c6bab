using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    /// <summary>
    /// A file picked in the file browser: its name with extension, the name shown without it, and
    /// its absolute url.
    /// </summary>
    public class SelectedFile
    {
        public string Name { get; set; }
        public string DisplayText { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Browses the document libraries of the template's site: libraries and folders on the left,
    /// the files of the selected one with the wanted extension on the right.
    /// </summary>
    public class SharePointFileBrowser : UserControl
    {
        private TemplateMetadata _templateMetadata;
        private string _extension = string.Empty;

        private SplitContainer splitContainer;
        private SharePointTreeView FolderTreeView;
        private ListView FileListView;
        private ColumnHeader columnHeaderName;

        public SharePointFileBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the libraries of the template's site; extension ("docx" or ".docx") limits the files listed.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string extension)
        {
            _templateMetadata = templateMetadata;
            _extension = "." + extension.TrimStart('.');
            string userIdentity = ServiceManager.GetSharePointService(templateMetadata.ServerUrl).GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);
            FolderTreeView.ListTypeFilter = "DocumentLibrary";
            FolderTreeView.Initialize(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ServerUrl, userIdentity);
        }

        /// <summary>
        /// The selected library or folder node, null when none is selected.
        /// </summary>
        public TreeNode SelectedFolderNode
        {
            get
            {
                TreeNode node = FolderTreeView.SelectedNode;
                if (node == null || node.Tag == null)
                    return null;
                string type = node.Tag.ToString();
                return type == SharePointTreeView.NodeType.List || type == SharePointTreeView.NodeType.Folder ? node : null;
            }
        }

        public ListViewItem SelectedFileItem
        {
            get { return FileListView.SelectedItems.Count > 0 ? FileListView.SelectedItems[0] : null; }
        }

        public SelectedFile SelectedFile
        {
            get { return SelectedFileItem == null ? null : (SelectedFile)SelectedFileItem.Tag; }
        }

        public List<SelectedFile> SelectedFiles
        {
            get
            {
                var files = new List<SelectedFile>();
                foreach (ListViewItem item in FileListView.SelectedItems)
                    files.Add((SelectedFile)item.Tag);
                return files;
            }
        }

        /// <summary>
        /// Selects the folder by the tree path that SelectedFolderNode.FullPath gave, and lists its files.
        /// </summary>
        public void SelectFolderNodeByPath(string path)
        {
            FolderTreeView.SelectNodeByFullPath(path);
            LoadFiles();
        }

        /// <summary>
        /// Selects the file shown with this text (its name without extension).
        /// </summary>
        public void SelectFileItemByText(string text)
        {
            foreach (ListViewItem item in FileListView.Items)
            {
                item.Selected = string.Equals(item.Text, text, StringComparison.OrdinalIgnoreCase);
                if (item.Selected)
                    item.EnsureVisible();
            }
        }

        private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                LoadFiles();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        /// <summary>
        /// Lists the library's items that lie directly in the selected folder and have the extension.
        /// </summary>
        private void LoadFiles()
        {
            FileListView.Items.Clear();
            TreeNode folderNode = SelectedFolderNode;
            if (folderNode == null)
                return;

            TreeNode listNode = folderNode;
            while (listNode.Tag.ToString() != SharePointTreeView.NodeType.List)
                listNode = listNode.Parent;
            Guid webId = new Guid(listNode.Parent.Name);
            Guid listId = new Guid(listNode.Name);
            Guid folderId = folderNode == listNode ? listId : new Guid(folderNode.Name);

            var service = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
            Uri server = new Uri(_templateMetadata.ServerUrl);
            string folderUrl = Uri.UnescapeDataString(new Uri(server, service.GetSharePointFolderUrl(_templateMetadata.SiteId, webId, listId, folderId, _templateMetadata.ServerUrl)).AbsoluteUri).TrimEnd('/');

            foreach (SharePointListItem listItem in service.GetListItemsForQuery(_templateMetadata.SiteId, webId, listId, null, string.Empty, null, 0))
            {
                string url = Uri.UnescapeDataString(new Uri(server, listItem.Url).AbsoluteUri);
                if (!string.Equals(url.Substring(0, url.LastIndexOf('/')), folderUrl, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(Path.GetExtension(listItem.Name), _extension, StringComparison.OrdinalIgnoreCase))
                    continue;

                var file = new SelectedFile { Name = listItem.Name, DisplayText = Path.GetFileNameWithoutExtension(listItem.Name), Url = url };
                FileListView.Items.Add(new ListViewItem(file.DisplayText) { Tag = file });
            }
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.FolderTreeView = new SharePointTreeView();
            this.FileListView = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.FolderTreeView);
            this.splitContainer.Panel2.Controls.Add(this.FileListView);
            this.splitContainer.Size = new System.Drawing.Size(500, 300);
            this.splitContainer.SplitterDistance = 220;
            // 
            // FolderTreeView
            // 
            this.FolderTreeView.Dock = DockStyle.Fill;
            this.FolderTreeView.Name = "FolderTreeView";
            this.FolderTreeView.AfterSelect += new SharePointTreeView.OnAfterSelectHandler(this.FolderTreeView_AfterSelect);
            // 
            // FileListView
            // 
            this.FileListView.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName });
            this.FileListView.Dock = DockStyle.Fill;
            this.FileListView.FullRowSelect = true;
            this.FileListView.HideSelection = false;
            this.FileListView.Name = "FileListView";
            this.FileListView.View = View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 250;
            // 
            // SharePointFileBrowser
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "SharePointFileBrowser";
            this.Size = new System.Drawing.Size(500, 300);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
