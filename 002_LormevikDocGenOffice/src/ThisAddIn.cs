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
    /// collection, and calls Startup. Each document gets its TemplateMetadata on first use; the
    /// ribbon's commands run against it with the pane state kept here.
    /// </summary>
    public partial class ThisAddIn
    {
        private readonly Dictionary<Document, TemplateMetadata> _templates = new Dictionary<Document, TemplateMetadata>();

        /// <summary>
        /// The one task pane shown at a time, handed by ref to the pane commands.
        /// </summary>
        internal CustomTaskPane CurrentTaskPane;

        internal FindReplaceTag FindReplaceDialog;

        /// <summary>
        /// Fields of the template's list, read when the template connects.
        /// </summary>
        internal string[][] ListFields;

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
        }

        public void Shutdown()
        {
            OfficeApplication.ClearTaskPane(CustomTaskPanes, CurrentTaskPane);
            _templates.Clear();
            Globals.ThisAddIn = null;
        }

        /// <summary>
        /// The active document's template. On first use it passes the pre-checks (server,
        /// template, add-in version, licence) and then reads its licence, properties, permission
        /// and list fields from the server; a refused sign-in opens the credentials dialog and the
        /// next command tries again.
        /// </summary>
        public TemplateMetadata GetTemplateMetadata()
        {
            Document document = UtilDocument.GetActiveDocument(Application);
            if (document == null)
                return null;

            TemplateMetadata templateMetadata;
            if (!_templates.TryGetValue(document, out templateMetadata))
                _templates[document] = templateMetadata = new TemplateMetadata(document, Factory);

            if (!templateMetadata.Initialized && OfficeApplication.IsToolbarAllowed(templateMetadata))
            {
                try
                {
                    templateMetadata.GetInfoFromServer();
                    templateMetadata.Initialized = OfficeApplication.GetListFields(templateMetadata, ref ListFields);
                }
                catch (UnauthorizedAccessException)
                {
                    using (CredentialsDialog credentials = new CredentialsDialog(templateMetadata))
                    {
                        credentials.ShowDialog();
                    }
                }
            }
            return templateMetadata;
        }
    }

    /// <summary>
    /// The running add-in, for the ribbon.
    /// </summary>
    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
