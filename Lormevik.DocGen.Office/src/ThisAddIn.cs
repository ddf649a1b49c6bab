using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Word;
using Lormevik.DocGen.Office.Dialogs;

namespace Lormevik.DocGen.Office
{
    /// <summary>
    /// The add-in as Word loads it: Word hands it the application, its factory and the task pane
    /// collection, and calls Startup. Each document gets its TemplateMetadata; on start-up and
    /// whenever another document is the active one its pre-checks run and decide the ribbon. The
    /// ribbon's commands run against it with the pane state kept here.
    /// </summary>
    public partial class ThisAddIn
    {
        private readonly Dictionary<Document, TemplateMetadata> _templates = new Dictionary<Document, TemplateMetadata>();

        /// <summary>
        /// The document whose pre-checks decided ToolbarAllowed.
        /// </summary>
        private Document _checkedDocument;

        /// <summary>
        /// The one task pane shown at a time, handed by ref to the pane commands.
        /// </summary>
        internal CustomTaskPane CurrentTaskPane;

        internal FindReplaceTag FindReplaceDialog;

        /// <summary>
        /// Fields of the template's list, read when the template connects.
        /// </summary>
        internal string[][] ListFields;

        /// <summary>
        /// What the pre-checks decided for the active document; the ribbon enables its template
        /// commands by it.
        /// </summary>
        internal bool ToolbarAllowed;

        public ThisAddIn(Application application, ApplicationFactory factory, CustomTaskPaneCollection customTaskPanes)
        {
            Application = application;
            Factory = factory;
            CustomTaskPanes = customTaskPanes;
        }

        public Application Application { get; private set; }

        public ApplicationFactory Factory { get; private set; }

        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        public void Startup()
        {
            Globals.ThisAddIn = this;
            Application.DocumentChange += Application_DocumentChange;
            CheckActiveDocument();
        }

        public void Shutdown()
        {
            Application.DocumentChange -= Application_DocumentChange;
            OfficeApplication.ClearTaskPane(CustomTaskPanes, CurrentTaskPane);
            _templates.Clear();
            Globals.ThisAddIn = null;
        }

        /// <summary>
        /// The active document's template, its licence, properties, permission and list fields
        /// read from the server on first use. A sign-in refused by the server (401) opens the
        /// credentials dialog and the next command tries again.
        /// </summary>
        public TemplateMetadata GetTemplateMetadata()
        {
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            if (templateMetadata != null && !templateMetadata.Initialized)
            {
                try
                {
                    templateMetadata.GetInfoFromServer();
                    templateMetadata.Initialized = OfficeApplication.GetListFields(templateMetadata, ref ListFields);
                }
                catch (UnauthorizedAccessException)
                {
                    ShowCredentials(templateMetadata);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ManageException(ex);
                }
            }
            return templateMetadata;
        }

        /// <summary>
        /// Opens the credentials dialog for the active document (the ribbon's Sign In); new
        /// credentials read its template again and run its pre-checks again.
        /// </summary>
        public void SignIn()
        {
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            if (ShowCredentials(templateMetadata) && templateMetadata != null)
            {
                _templates.Remove(templateMetadata.OwnerDocument);
                CheckActiveDocument();
            }
        }

        private bool ShowCredentials(TemplateMetadata templateMetadata)
        {
            using (CredentialsDialog credentials = new CredentialsDialog(templateMetadata))
            {
                // The sign-in view opens on the saved sign-in; the password is typed again.
                UserSecurity security = UserSecurity.GetInstance();
                credentials.Login = string.IsNullOrEmpty(security.Domain) ? security.Username : security.Domain + @"\" + security.Username;
                credentials.UserAuthenticationType = security.UserAuthenticationType;
                credentials.SecureTokenServiceUrl = security.SecureTokenServiceUrl;
                return credentials.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// The active document's template as the document holds it, kept per document.
        /// </summary>
        private TemplateMetadata FindTemplateMetadata()
        {
            Document document = UtilDocument.GetActiveDocument(Application);
            if (document == null)
                return null;

            TemplateMetadata templateMetadata;
            if (!_templates.TryGetValue(document, out templateMetadata))
                _templates[document] = templateMetadata = new TemplateMetadata(document, Factory);
            return templateMetadata;
        }

        /// <summary>
        /// On start-up and whenever another document is the active one: a template passes the
        /// pre-checks (server, template, add-in version, licence), then reads its template and list
        /// fields from the server; the ribbon is enabled as they decide.
        /// </summary>
        private void CheckActiveDocument()
        {
            _checkedDocument = UtilDocument.GetActiveDocument(Application);
            ToolbarAllowed = false;
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            if (CommonFunctions.IsDocumentTemplate(templateMetadata) && OfficeApplication.IsToolbarAllowed(templateMetadata))
            {
                // A template read before reads its list fields again: they are the active document's.
                ToolbarAllowed = templateMetadata.Initialized
                    ? OfficeApplication.GetListFields(templateMetadata, ref ListFields)
                    : GetTemplateMetadata().Initialized;
            }
            if (Globals.Ribbon != null)
                Globals.Ribbon.EnableCommands(ToolbarAllowed);
        }

        /// <summary>
        /// Word raises it when a document opens or closes or another window is activated.
        /// </summary>
        private void Application_DocumentChange()
        {
            if (UtilDocument.GetActiveDocument(Application) != _checkedDocument)
                CheckActiveDocument();
        }
    }

    /// <summary>
    /// The running add-in and its ribbon.
    /// </summary>
    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }

        internal static Ribbon Ribbon { get; set; }
    }
}
