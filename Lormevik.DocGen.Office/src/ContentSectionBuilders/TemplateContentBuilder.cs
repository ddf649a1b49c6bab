/*
 * Lets the user pick a document template as a content section. A SharePointTreeView limited to
 * webs sits on the left, with the templates associated with the current list inserted at its top,
 * and a list on the right shows the templates of the selected node. InitializePanel must run
 * first: it stores the metadata and the document name, then calls LoadValues, which creates the
 * service proxies that LoadListTemplates relies on. Choosing a node fills the list, and
 * GetContentSection turns the selected item into a TemplateContentSection. Failures are shown to
 * the user, not rethrown.
 */
using Microsoft.Office.Tools.Ribbon;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace Lormevik.DocGen.Office.ContentSectionBuilders
{
    /// <summary>
    /// Must be hosted in a Dialogs.ContentSectionBuilder form, because GetContentSection reads that
    /// form's lock and refresh options.
    /// </summary>
    public class TemplateContentBuilder : UserControl, IContentSectionBuilder
    {
        /// <summary>
        /// Supplies the server URL, the site and web ids and the associated list id for every
        /// service call; it stays null until InitializePanel runs.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Templates whose name matches this one (ignoring case and ".docx") are left out of the
        /// tree, and left out of the list for the current web.
        /// </summary>
        private string _currentDocumentName = string.Empty;
        /// <summary>
        /// Both proxies are created in LoadValues, so LoadListTemplates only works after
        /// InitializePanel.
        /// </summary>
        private SharePoint _service;
        private Templates _templatesService;
        private IContainer components;
        private ListView TemplatesListView;
        private ColumnHeader columnHeader1;
        private SharePointTreeView WebsTreeView;
        private SplitContainer splitContainer1;

        /// <summary>
        /// Returns the text of the first selected item (a name without extension), or an empty
        /// string when nothing is selected.
        /// </summary>
        public string ContentSectionName
        {
            get
            {
                if (TemplatesListView.SelectedItems.Count == 0)
                {
                    return string.Empty;
                }
                return TemplatesListView.SelectedItems[0].Text;
            }
        }

        public TemplateContentBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes data template controller.
        /// </summary>
        /// <param name="templateMetadata">Template metadata</param>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName)
        {
            // The metadata is stored before LoadValues, which reads it for every call. Any
            // exception is caught below and shown, so the panel may come back only partly loaded.
            try
            {
                _templateMetadata = templateMetadata;

                _currentDocumentName = currentDocumentName;

                // Load Websites
                this.LoadValues();
            }

            // Soap Exceptions
            catch (SoapException soapException)
            {
                // SOAP faults use their own helper. Each later catch prefixes the message with a
                // localized text for its kind, and the last catch treats anything else as a system
                // error.
                CommonFunctions.ShowSoapError(soapException);
            }

            #region ApplicationExceptions

            catch (LormevikBusinessException busEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + busEx.Message);
            }
            catch (LormevikSystemException sysEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sysEx.Message);
            }
            catch (LormevikValidationException valEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + valEx.Message);
            }

            #endregion ApplicationExceptions

            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                      ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Loads like the two-argument overload, then restores a saved section: it selects the
        /// saved tree path, loads that node's templates, and selects and bolds the saved template.
        /// If the path or the template is missing, a LormevikBusinessException is raised and shown
        /// below.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName, ContentSection contentSection)
        {
            try
            {
                _templateMetadata = templateMetadata;

                _currentDocumentName = currentDocumentName;

                // Load Websites
                this.LoadValues();

                // Any other section type, or null, skips the restore.
                TemplateContentSection contentSectionTemplate = contentSection as TemplateContentSection;

                if (contentSectionTemplate != null)
                {
                    WebsTreeView.SelectNodeByFullPath(contentSectionTemplate.FullPath);
                    if (WebsTreeView.SelectedNode == null)
                    {
                        throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ContentSectionNotFound", CultureInfo.CurrentCulture));
                    }

                    // The list is loaded here directly because tvwWebs_AfterSelect ignores
                    // TreeViewAction.Unknown, which WinForms reports for selections made in code.
                    this.LoadListTemplates(this.WebsTreeView.SelectedNode);

                    // FindItemWithText does a prefix search, so the first item whose text starts
                    // with the saved Name is taken.
                    ListViewItem foundText = TemplatesListView.FindItemWithText(contentSectionTemplate.Name);
                    if (foundText == null)
                    {
                        throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ValidationContentUnavailable", CultureInfo.CurrentCulture));
                    }
                    foundText.Selected = true;
                    // Bold marks the template of the saved section; GetContentSection resets every
                    // item to regular before bolding the new choice.
                    foundText.Font = new Font(foundText.Font.FontFamily.Name, foundText.Font.Size, FontStyle.Bold);
                }
            }

            // Soap Exceptions
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }

            #region ApplicationExceptions

            catch (LormevikBusinessException busEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + busEx.Message);
            }
            catch (LormevikSystemException sysEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sysEx.Message);
            }
            catch (LormevikValidationException valEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + valEx.Message);
            }

            #endregion ApplicationExceptions

            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                      ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Always throws NotSupportedException; restoring a section goes through the three-argument
        /// InitializePanel.
        /// </summary>
        public void SetContentSection(ContentSection contentSection)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get ContentSection Object.
        /// </summary>
        /// <returns>ContentSection.</returns>
        public ContentSection GetContentSection()
        {
            try
            {
                // The bold marks are cleared even when nothing is selected and null is returned.
                foreach (ListViewItem item in TemplatesListView.Items)
                {
                    item.Font = new Font(item.Font.FontFamily.Name, item.Font.Size, FontStyle.Regular);
                }

                // Both a tree node and a list item must be selected; otherwise the method falls
                // through to return null.
                if (TemplatesListView.SelectedItems.Count > 0 && WebsTreeView.SelectedNode != null)
                {
                    // FullName adds ".docx" back to the shown name. The Tag gets a fresh GUID on
                    // every call, and SiteID always comes from the metadata.
                    TemplateContentSection templateContentSection = new TemplateContentSection
                    {
                        Type = "CCSTEMPLATE",
                        Name = TemplatesListView.SelectedItems[0].Text,
                        FullName = TemplatesListView.SelectedItems[0].Text + ".docx",
                        SiteID = _templateMetadata.SiteId.ToString(),
                        Tag = "CCSTEMPLATE_" + Guid.NewGuid().ToString()
                    };


                    // If the Tag is not a TemplateNodeInformation, TemplateUniqueID keeps its
                    // default.
                    TemplateNodeInformation nodeInformation = TemplatesListView.SelectedItems[0].Tag as TemplateNodeInformation;
                    if (nodeInformation != null)
                    {
                        templateContentSection.TemplateUniqueID = nodeInformation.TemplateUniqueId;
                    }

                    // A template node from LoadValues (key "Quote.docx", text "Quote") matches
                    // once the extension is cut, so the metadata's WebId is used. A web node's key
                    // differs from its text and is itself used as WebID.
                    templateContentSection.WebID = Path.GetFileNameWithoutExtension(WebsTreeView.SelectedNode.Name) != WebsTreeView.SelectedNode.Text ? WebsTreeView.SelectedNode.Name : _templateMetadata.WebId.ToString();
                    // Throws if the parent form is not a Dialogs.ContentSectionBuilder.
                    templateContentSection.Lock = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanLock;
                    templateContentSection.Refresh = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanRefresh;
                    templateContentSection.FullPath = WebsTreeView.SelectedNode.FullPath;
                    TemplatesListView.SelectedItems[0].Font = new Font(TemplatesListView.SelectedItems[0].Font.FontFamily.Name, TemplatesListView.SelectedItems[0].Font.Size, FontStyle.Bold);
                    return templateContentSection;
                }
            }

            // Soap Exceptions
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }

            #region ApplicationExceptions

            catch (LormevikBusinessException busEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + busEx.Message);
            }


            catch (LormevikSystemException sysEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sysEx.Message);
            }


            catch (LormevikValidationException valEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + valEx.Message);
            }

            #endregion ApplicationExceptions

            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                      ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            // Reached when nothing is selected or after an error was shown.
            return null;
        }

        #region Private functions

        /// <summary>
        /// Loads Values
        /// </summary>

        private void LoadValues()
        {
            _templatesService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);
            _service = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);

            // The flag is set before Initialize, which also receives the user identity fetched
            // from the SharePoint service.
            this.WebsTreeView.ShowOnlyWebs = true;
            string identity = _service.GetUserIdentity(_templateMetadata.SiteId, _templateMetadata.WebId);
            this.WebsTreeView.Initialize(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ServerUrl, identity);

            //Get associated templates
            byte[] serializedAssociatedTemplates = _templatesService.GetAssociatedTemplatesWithoutContents(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.Properties.AssociatedListID, true, false, CultureInfo.CurrentCulture.LCID);

            // The service returns a byte array, which is deserialized into a list of TemplateBase.
            List<TemplateBase> lstTemplateAssociated = Serialiser.DeserializeByteArray<List<TemplateBase>>(serializedAssociatedTemplates);

            foreach (TemplateBase t in lstTemplateAssociated)
            {
                // Replace runs before ToLower and is case-sensitive, so only a lowercase ".docx"
                // is removed: "Report.docx" matches a current name of "REPORT", but "Report.DOCX"
                // does not.
                if (t.TemplateName.Replace(".docx", string.Empty).ToLower() != this._currentDocumentName.Replace(".docx", string.Empty).ToLower())
                {
                    // Each template is inserted at root index 0, so the templates end up on top in
                    // reverse order. The key is the full file name, the text is the name without
                    // extension, and image 2 is used for both states.
                    TreeNode node = WebsTreeView.Nodes.Insert(0, t.TemplateName, Path.GetFileNameWithoutExtension(t.TemplateName), 2, 2);
                    node.Tag = new TemplateNodeInformation(t.UniqueID);
                }
            }
        }

        /// <summary>
        /// A node whose key, minus extension, differs from its text is treated as a web, and its
        /// GUID key fetches that web's templates. A template node yields one item that copies the
        /// node's text and Tag. A failed fetch is shown before Clear runs, so the previous items
        /// stay.
        /// </summary>
        private void LoadListTemplates(TreeNode node)
        {
            try
            {
                //Get templates without contents
                if (Path.GetFileNameWithoutExtension(node.Name) != node.Text)
                {
                    byte[] serializedTemplates = _templatesService.GetTemplatesWithoutContents(_templateMetadata.SiteId, new Guid(node.Name), true, false, CultureInfo.CurrentCulture.LCID);

                    List<TemplateBase> lstTemplate = Serialiser.DeserializeByteArray<List<TemplateBase>>(serializedTemplates);

                    this.TemplatesListView.Items.Clear();

                    foreach (TemplateBase t in lstTemplate)
                    {
                        // The edited document is hidden only when the node is the current web
                        // (keys compared ignoring case); same-named templates in other webs remain
                        // listed.
                        if (!(t.TemplateName.Replace(".docx", string.Empty).ToLower() == this._currentDocumentName.Replace(".docx", string.Empty).ToLower() 
                            && node.Name.ToLower() == this._templateMetadata.WebId.ToString().ToLower()))
                        {
                            ListViewItem listItem = TemplatesListView.Items.Add(Path.GetFileNameWithoutExtension(t.TemplateName));
                            listItem.Tag = new TemplateNodeInformation(t.UniqueID);
                        }
                    }   
                }
                else
                {
                    this.TemplatesListView.Items.Clear();
                    ListViewItem listItem = TemplatesListView.Items.Add(node.Text);
                    // Copies the node's TemplateNodeInformation so GetContentSection can read the
                    // template id.
                    listItem.Tag = node.Tag;
                }
            }

            // Soap Exceptions
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }

            #region ApplicationExceptions

            catch (LormevikBusinessException busEx)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + busEx.Message);
            }
            catch (LormevikSystemException sysEx)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sysEx.Message);
            }
            catch (LormevikValidationException valEx)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + valEx.Message);
            }

            #endregion ApplicationExceptions

            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                      ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
        /// <summary>
        /// Loads the templates of the selected node.
        /// </summary>
        /// <param name="sender">Sender Control.</param>
        /// <param name="e">Event arguments.</param>
        private void tvwWebs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only user-driven selections reload the list.
            if (e.Action != TreeViewAction.Unknown)
            {
                this.LoadListTemplates(e.Node);
                if (TemplatesListView.Items.Count > 0)
                {
                    // Preselects the first item so that a choice exists right away.
                    TemplatesListView.Items[0].Selected = true;
                }
            }
        }
        
        #endregion Private functions

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the tree in the left panel and the list in the right panel, and wires AfterSelect
        /// to tvwWebs_AfterSelect; texts and sizes come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateContentBuilder));
            this.splitContainer1 = new SplitContainer();
            this.WebsTreeView = new SharePointTreeView();
            this.TemplatesListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.WebsTreeView);
            this.splitContainer1.Panel2.Controls.Add(this.TemplatesListView);
            // 
            // WebsTreeView
            // 
            resources.ApplyResources(this.WebsTreeView, "WebsTreeView");
            this.WebsTreeView.ListTypeFilter = "";
            this.WebsTreeView.Name = "WebsTreeView";
            this.WebsTreeView.ShowOnlyWebs = false;
            this.WebsTreeView.AfterSelect += new SharePointTreeView.OnAfterSelectHandler(this.tvwWebs_AfterSelect);
            // 
            // TemplatesListView
            // 
            this.TemplatesListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            resources.ApplyResources(this.TemplatesListView, "TemplatesListView");
            this.TemplatesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.TemplatesListView.Name = "TemplatesListView";
            this.TemplatesListView.UseCompatibleStateImageBehavior = false;
            this.TemplatesListView.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // TemplateContentBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Name = "TemplateContentBuilder";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Private classes

        /// <summary>
        /// Holds a template's id in a tree node's or list item's Tag; only the constructor sets it.
        /// </summary>
        private sealed class TemplateNodeInformation
        {
            public TemplateNodeInformation(Guid templateUniqueId)
            {
                this.TemplateUniqueId = templateUniqueId;
            }

            public Guid TemplateUniqueId { get; private set; }
        }

        #endregion Private classes
    }
}
