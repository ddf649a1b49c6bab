#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;

using System.Windows.Forms;

#if SLIDEGEN
using Lormevik.SlideGen.Office.WSSharePoint;
#else
using Lormevik.DocGen.Office.WSSharePoint;
#endif
using Lormevik.Generation.Common;

#endregion

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    /// <summary>
    /// SharePoint tree view
    /// </summary>
    public class SharePointTreeView : System.Windows.Forms.UserControl
    {

        #region Private Fields

        private Guid _SPSiteID = System.Guid.Empty;
        private Guid _SPWebID = System.Guid.Empty;

        private string _SPServerUrl = String.Empty;

#if SLIDEGEN
        private Lormevik.SlideGen.Office.WSSharePoint.SharePoint _service = null;
#else
        private Lormevik.DocGen.Office.WSSharePoint.SharePoint _service = null;
#endif
        private string _listTypeFilter = String.Empty;
        private bool _showOnlyWebs = false;
        private bool _showSubWebs = true;
        private bool _showFolders = true;
        private string _userIdentity = String.Empty;
        private Guid _webFilter = System.Guid.Empty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView SharePointTreeViewControl;
        private System.Windows.Forms.ImageList imageList1;

        #endregion

        public delegate void OnAfterSelectHandler(object sender, System.Windows.Forms.TreeViewEventArgs e);

        public event OnAfterSelectHandler AfterSelect;

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// 
        public SharePointTreeView()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        public void Initialize(Guid SPSiteID, Guid SPWebID, string SPServerUrl, string userIdentity)
        {
            // The service must be assigned before LoadValues, which calls it straight away.
            _service = ServiceManager.GetSharePointService(SPServerUrl);
            _SPSiteID = SPSiteID;
            _SPWebID = SPWebID;
            _SPServerUrl = SPServerUrl;
            _userIdentity = userIdentity;
            LoadValues();
        }

        /// <summary>
        /// ListTypeFilter, ShowOnlyWebs, ShowSubWebs and ShowFolders are read when a branch loads.
        /// A change affects only branches loaded afterwards.
        /// </summary>
        public string ListTypeFilter
        {
            get
            {
                return _listTypeFilter;
            }
            set
            {
                _listTypeFilter = value;
            }
        }

        public Guid WebFilter
        {
            get
            {
                return _webFilter;
            }
            set
            {
                _webFilter = value;
            }
        }

        /// <summary>
        /// This returns the inner tree's live collection, so changes made through it change the
        /// displayed tree directly.
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get
            {
                return SharePointTreeViewControl.Nodes;
            }
        }

        public TreeNode SelectedNode
        {
            get
            {
                return SharePointTreeViewControl.SelectedNode;
            }
        }

        public string SelectedWebId //If SelectedNode is a web just return the ID, otherwise return the parent Web ID
        {
            get
            {
                TreeNode currentNode = SharePointTreeViewControl.SelectedNode;
                // Tags are compared as strings, so this relies on every node Tag being one of the
                // NodeType string constants. The walk climbs until it reaches a Web or the Root
                // and returns its Name, which holds the ID passed as the key to Nodes.Add.
                while (currentNode.Tag.ToString() != "Web" && currentNode.Tag.ToString() != "Root")
                {
                    currentNode = currentNode.Parent;
                }
                return currentNode.Name;
            }
        }

        /// <summary>
        /// When true, lists are skipped, so folders are never reached either. Only webs are shown.
        /// </summary>
        public bool ShowOnlyWebs
        {
            get
            {
                return _showOnlyWebs;
            }
            set
            {
                _showOnlyWebs = value;
            }
        }

        public bool ShowSubWebs
        {
            get
            {
                return _showSubWebs;
            }
            set
            {
                _showSubWebs = value;
            }
        }

        public bool ShowFolders
        {
            get
            {
                return _showFolders;
            }
            set
            {
                _showFolders = value;
            }
        }

        public void SelectNodeByFullPath(string fullPath)
        {
            try
            {
                // Segments are split on backslashes, and empty entries are dropped, so
                // "\Site\\Docs\" gives two segments. Each segment is matched case-insensitively
                // against node text, and the first match wins.
                string[] paths = fullPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

                // Both handlers are detached while the path is walked. Expanding and selecting in
                // code then neither triggers the lazy load a second time nor raises AfterSelect to
                // subscribers for each step. They are attached again after the loop.
                SharePointTreeViewControl.AfterExpand -= SharePointTreeViewControl_AfterExpand;
                SharePointTreeViewControl.AfterSelect -= SharePointTreeViewControl_AfterSelect;

                TreeNodeCollection nodeCollection = SharePointTreeViewControl.Nodes;
                TreeNode currentNode = null;
                foreach (string path in paths)
                {
                    currentNode = null;
                    foreach (TreeNode node in nodeCollection)
                    {
                        if (node.Text.ToLower() == path.ToLower())
                        {
                            currentNode = node;
                            break;
                        }
                    }
                    // A segment with no match leaves the search level unchanged, so the next
                    // segment is looked for among the same nodes. The last matched node stays
                    // selected.
                    if (currentNode != null)
                    {
                        // AfterExpand is detached here, so children are loaded directly before
                        // Expand. This clears and reloads a branch even if it was already loaded.
                        LoadNodeSubNodes(currentNode);
                        nodeCollection = currentNode.Nodes;
                        SharePointTreeViewControl.SelectedNode = currentNode;
                        currentNode.Expand();
                    }
                }
                SharePointTreeViewControl.AfterSelect += SharePointTreeViewControl_AfterSelect;
                SharePointTreeViewControl.AfterExpand += SharePointTreeViewControl_AfterExpand;
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException businessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException systemEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }


        #endregion

        #region Private Methods
        private void LoadValues()
        {
            try
            {
                // The tree is cleared first, so calling Initialize again rebuilds the tree instead
                // of adding a second top node.
                SharePointTreeViewControl.Nodes.Clear();

                // WebFilter is read only here. It must therefore be set before Initialize, or
                // before a later reload, to take effect.
                if (this.WebFilter == Guid.Empty)
                {
                    string[] rootNodeDetails = _service.GetSiteRootIdAndTitle(_SPSiteID);

                    TreeNode rootNode = SharePointTreeViewControl.Nodes.Add(rootNodeDetails[0], rootNodeDetails[1], 0, 0);
                    rootNode.Tag = NodeType.Root;
                    // The empty placeholder child makes the tree draw an expand glyph without a
                    // server call. AfterExpand replaces it with the real children.
                    rootNode.Nodes.Add(string.Empty);
                }
                else
                {
                    // With a web filter, the top node is that web, tagged Web rather than Root.
                    // SelectedWebId then stops at it.
                    string[] webDetails = _service.GetWebIdAndTitle(_SPSiteID, WebFilter);
                    TreeNode rootNode = SharePointTreeViewControl.Nodes.Add(webDetails[0], webDetails[1], 0, 0);
                    rootNode.Tag = NodeType.Web;
                    rootNode.Nodes.Add(string.Empty);
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException businessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException systemEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationEx.Message);
            }
            catch (System.Net.WebException)
            {
                // When the server is unreachable and a web ID was given, the tree is rebuilt from
                // that web instead of the site root.
                if (_SPWebID != Guid.Empty)
                {
                    string[] webDetails;
                    try
                    {
                        webDetails = _service.GetWebIdAndTitle(_SPSiteID, _SPWebID);
                    }
                    catch (System.Net.WebException)
                    {
                        webDetails = new string[] { _SPWebID.ToString(), _SPServerUrl };
                    }
                    TreeNode rootNode = SharePointTreeViewControl.Nodes.Add(webDetails[0], webDetails[1], 0, 0);
                    rootNode.Tag = NodeType.Web;
                    rootNode.Nodes.Add(string.Empty);
                }
                else
                {
                    // Otherwise a Root node keyed by the site ID and labelled with the server URL
                    // is shown. Its only child carries the "unable to connect" text with image 3.
                    // Because that text is not empty, AfterExpand never treats it as a
                    // placeholder.
                    TreeNode rootNode = SharePointTreeViewControl.Nodes.Add(_SPSiteID.ToString(), _SPServerUrl, 0, 0);
                    rootNode.Tag = NodeType.Root;
                    if (rootNode.Nodes.Count == 0)
                    {
                        TreeNode unableToConnectNode = rootNode.Nodes.Add(ResourceManager.GetGlobalResourceObject("Label_UnableToConnect", System.Globalization.CultureInfo.CurrentCulture));
                        unableToConnectNode.Tag = NodeType.Root;
                        unableToConnectNode.ImageIndex = 3;
                        unableToConnectNode.SelectedImageIndex = 3;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
        private void LoadNodeSubNodes(TreeNode expandedNode)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (expandedNode.Tag != null)
                {
                    string[][] listsInfo; TreeNode listNode; string[][] foldersInfo; TreeNode folderNode;
                    string[][] wListsInfo; TreeNode wListNode;

                    if (expandedNode.Tag.ToString() == NodeType.Root)
                    {
                        expandedNode.Nodes.Clear();

                        if (!_showOnlyWebs)
                        {
                            // In this branch, lists are read for the first top-level node and
                            // added under it, not under expandedNode. The Root node is always that
                            // first node, because LoadValues clears the tree and adds a single
                            // top-level node.
                            listsInfo = _service.GetWebListsInfo(_SPSiteID, new Guid(SharePointTreeViewControl.Nodes[0].Name), _userIdentity);

                            // Each row is read by position: [0] is the ID used as the node key,
                            // [1] is the title used for sorting and display, [2] is the type
                            // matched against ListTypeFilter, and [3] selects the ExternalList tag
                            // when it equals "600".
                            foreach (string[] lst in listsInfo.OrderBy(lst => lst[1]))
                            {
                                // An empty filter shows every list. Otherwise the match is an
                                // exact, case-sensitive string comparison on the type field. The
                                // filter applies only to lists, never to webs or folders.
                                if (_listTypeFilter == String.Empty || _listTypeFilter == lst[2])
                                {
                                    listNode = SharePointTreeViewControl.Nodes[0].Nodes.Add(lst[0], lst[1], 2, 2);
                                    // ExternalList nodes also get a placeholder. Expanding one
                                    // only clears it, so they never show children.
                                    if (lst[3] == "600")
                                        listNode.Tag = NodeType.ExternalList;
                                    else
                                        listNode.Tag = NodeType.List;
                                    listNode.Nodes.Add(string.Empty);
                                }
                            }
                        }

                        // Sub-webs are loaded after the lists, so lists always appear above
                        // sub-webs under the same parent.
                        LoadSubWebs(expandedNode, _SPSiteID, new Guid(expandedNode.Name));
                    }
                    else if (expandedNode.Tag.ToString() == NodeType.WebCollection)
                    {
                        expandedNode.Nodes.Clear();
                    }
                    else if (expandedNode.Tag.ToString() == NodeType.List)
                    {
                        expandedNode.Nodes.Clear();
                        // When folders are hidden, the placeholder is still cleared, so the list
                        // shows no expand glyph after its first expand.
                        if (!_showOnlyWebs && _showFolders)
                        {
                            // The parent's Name is used as the web ID. This assumes a List node
                            // always sits directly under a Web or Root node.
                            foldersInfo = _service.GetWebListFoldersInfo(_SPSiteID, new Guid(expandedNode.Parent.Name), new Guid(expandedNode.Name));
                            foreach (string[] fld in foldersInfo.OrderBy(fld => fld[1]))
                            {
                                folderNode = expandedNode.Nodes.Add(fld[0], fld[1], 1, 1);
                                folderNode.Tag = NodeType.Folder;
                                // Folders are loaded recursively in full, with no placeholders. A
                                // Folder tag therefore needs no branch of its own here. Top-level
                                // folders are sorted by title, but subfolders keep the order the
                                // service returns.
                                LoadSubFolders(folderNode, _SPSiteID, new Guid(expandedNode.Parent.Name), new Guid(expandedNode.Name), new Guid(fld[0]));
                            }
                        }
                    }
                    else if (expandedNode.Tag.ToString() == NodeType.ExternalList)
                    {
                        expandedNode.Nodes.Clear();
                    }
                    else if (expandedNode.Tag.ToString() == NodeType.Web)
                    {
                        expandedNode.Nodes.Clear();

                        if (!_showOnlyWebs)
                        {
                            wListsInfo = _service.GetWebListsInfo(_SPSiteID, new Guid(expandedNode.Name), _userIdentity);
                            foreach (string[] wlst in wListsInfo.OrderBy(wx => wx[1]))
                            {
                                if (_listTypeFilter == string.Empty || _listTypeFilter == wlst[2])
                                {
                                    wListNode = expandedNode.Nodes.Add(wlst[0], wlst[1], 2, 2);
                                    if (wlst[3] == "600")
                                        wListNode.Tag = NodeType.ExternalList;
                                    else
                                        wListNode.Tag = NodeType.List;
                                    wListNode.Nodes.Add(string.Empty);
                                }
                            }
                        }

                        LoadSubWebs(expandedNode, _SPSiteID, new Guid(expandedNode.Name));
                    }
                }
                Cursor.Current = Cursors.Arrow;
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException businessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException systemEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void LoadSubWebs(TreeNode webNode, Guid SPSiteID, Guid SPWebID)
        {
            try
            {
                if (_showSubWebs)
                {
                    // Errors here are shown and swallowed, so lists already added to the node
                    // remain visible.
                    string[][] subWebsInfo = _service.GetWebSubWebsInfo(SPSiteID, SPWebID, _userIdentity);
                    if (subWebsInfo.Length > 0)
                    {
                        TreeNode subWebNode;
                        foreach (string[] w in subWebsInfo.OrderBy(wx => wx[1]))
                        {
                            // Image index 0 is the site icon, 1 the folder icon, 2 the library
                            // icon, and 3 the About icon, matching the key names set in
                            // InitializeComponent.
                            subWebNode = webNode.Nodes.Add(w[0], w[1], 0, 0);
                            subWebNode.Tag = NodeType.Web;
                            subWebNode.Nodes.Add(string.Empty);
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException businessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException systemEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void LoadSubFolders(TreeNode listNode, Guid SPSiteID, Guid SPWebID, Guid SPListID, Guid SPFolderID)
        {
            try
            {
                // Each folder costs one service call, and recursion depth equals folder nesting
                // depth. An error is shown and stops only this level; nodes already added stay,
                // and the caller carries on with the next folder.
                string[][] subfoldersInfo = _service.GetWebListFolderSubfoldersInfo(SPSiteID, SPWebID, SPListID, SPFolderID);
                TreeNode folderNode;
                foreach (string[] f in subfoldersInfo)
                {
                    folderNode = listNode.Nodes.Add(f[0], f[1], 1, 1);
                    folderNode.Tag = NodeType.Folder;
                    LoadSubFolders(folderNode, SPSiteID, SPWebID, SPListID, new Guid(f[0]));
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException businessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException systemEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemEx.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region Events

        private void SharePointTreeViewControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Remove font formatting from the last selected node.
            if (SharePointTreeViewControl.SelectedNode != null)
            {
                // BeforeSelect runs before SelectedNode changes, so this still refers to the
                // previously selected node.
                SharePointTreeViewControl.SelectedNode.NodeFont = new Font(SharePointTreeViewControl.Font.FontFamily, SharePointTreeViewControl.Font.Size, FontStyle.Regular);
            }

            // Set the font for the seleceted node to bold.
            e.Node.NodeFont = new Font(SharePointTreeViewControl.Font.FontFamily, SharePointTreeViewControl.Font.Size, FontStyle.Bold);
        }

        private void SharePointTreeViewControl_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // An empty-text single child is the placeholder that marks a branch as not yet loaded.
            // Once its children are loaded, the check fails, so each branch is fetched from the
            // server only on its first expand.
            if (e.Node != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == String.Empty)
            {
                LoadNodeSubNodes(e.Node);
            }
        }

        private void SharePointTreeViewControl_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (AfterSelect != null)
            {
                // The sender passed on is the inner TreeView, not this control.
                AfterSelect(sender, e);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePointTreeView));
            this.SharePointTreeViewControl = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // SharePointTreeViewControl
            // 
            this.SharePointTreeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SharePointTreeViewControl.ImageIndex = 0;
            this.SharePointTreeViewControl.ImageList = this.imageList1;
            this.SharePointTreeViewControl.Location = new System.Drawing.Point(0, 0);
            this.SharePointTreeViewControl.Name = "SharePointTreeViewControl";
            this.SharePointTreeViewControl.SelectedImageIndex = 0;
            this.SharePointTreeViewControl.Size = new System.Drawing.Size(243, 400);
            this.SharePointTreeViewControl.TabIndex = 0;
            this.SharePointTreeViewControl.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.SharePointTreeViewControl_AfterExpand);
            this.SharePointTreeViewControl.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.SharePointTreeViewControl_BeforeSelect);
            this.SharePointTreeViewControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SharePointTreeViewControl_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Sharepoint-Site_16.png");
            this.imageList1.Images.SetKeyName(1, "Folders_16.png");
            this.imageList1.Images.SetKeyName(2, "Sharepoint-Library_16.png");
            this.imageList1.Images.SetKeyName(3, "About_16.png");
            // 
            // SharePointTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SharePointTreeViewControl);
            this.Name = "SharePointTreeView";
            this.Size = new System.Drawing.Size(243, 400);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// These string values are stored in node Tags and compared through Tag.ToString().
        /// Renaming a value changes how existing branches are recognised.
        /// </summary>
        public class NodeType
        {
            public const String Root = "Root";
            public const String Web = "Web";
            public const String WebCollection = "WebCollection";
            public const String List = "List";
            public const String ExternalList = "ExternalList";
            public const String Folder = "Folder";
            public const String Site = "Site";
        }
    }
}
