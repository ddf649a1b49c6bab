using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Panels;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;

namespace Lormevik.SlideGen.Office
{
    /// <summary>
    /// The add-in's start, created by the host with its PowerPoint application and task pane
    /// collection. It keeps one TemplateMetadata per open presentation and the state that the
    /// ribbon commands of OfficeApplication share: the current task pane, the find/replace dialog
    /// and the template's list fields.
    /// </summary>
    public partial class ThisAddIn
    {
        private readonly List<TemplateMetadata> _templates = new List<TemplateMetadata>();

        /// <summary>
        /// The presentation whose pre-checks decided ToolbarAllowed.
        /// </summary>
        private Presentation _checkedPresentation;

        public Microsoft.Office.Interop.PowerPoint.Application Application;

        public CustomTaskPaneCollection CustomTaskPanes;

        /// <summary>
        /// The pane that OfficeApplication's Insert commands show; they take it by ref.
        /// </summary>
        public CustomTaskPane CurrentTaskPane;

        public FindReplaceTag FindReplaceDialog;

        public string[][] ListFields;

        /// <summary>
        /// What the pre-checks decided for the active presentation; the ribbon enables its
        /// template commands by it.
        /// </summary>
        public bool ToolbarAllowed;

        public ThisAddIn(Microsoft.Office.Interop.PowerPoint.Application application, CustomTaskPaneCollection customTaskPanes)
        {
            Application = application;
            CustomTaskPanes = customTaskPanes;
        }

        /// <summary>
        /// Called by the host once the add-in is loaded.
        /// </summary>
        public void Startup()
        {
            Globals.ThisAddIn = this;
            Application.WindowSelectionChange += Application_WindowSelectionChange;
            CheckActivePresentation();
        }

        public void Shutdown()
        {
            Application.WindowSelectionChange -= Application_WindowSelectionChange;
            OfficeApplication.ClearTaskPane(CustomTaskPanes, CurrentTaskPane);
        }

        /// <summary>
        /// The metadata of the active presentation, read from the server on first use. A sign-in
        /// refused by the server (401) opens the credentials dialog and, once the user signs in,
        /// the read is tried again.
        /// </summary>
        public TemplateMetadata GetTemplateMetadata()
        {
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            while (templateMetadata != null && !templateMetadata.Initialized)
            {
                try
                {
                    templateMetadata.GetInfoFromServer();
                    templateMetadata.Initialized = true;
                }
                catch (UnauthorizedAccessException)
                {
                    if (!ShowCredentials(templateMetadata))
                        break;
                }
                catch (Exception ex)
                {
                    CommonFunctions.ManageException(ex);
                    break;
                }
            }
            return templateMetadata;
        }

        /// <summary>
        /// Opens the credentials dialog for the active presentation (the ribbon's Sign In); new
        /// credentials read its metadata and run its pre-checks again.
        /// </summary>
        public void SignIn()
        {
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            if (ShowCredentials(templateMetadata) && templateMetadata != null)
            {
                _templates.Remove(templateMetadata);
                CheckActivePresentation();
            }
        }

        private bool ShowCredentials(TemplateMetadata templateMetadata)
        {
            using (var credentialsDialog = new CredentialsDialog(templateMetadata))
            {
                // The sign-in view opens on the saved sign-in; the password is typed again.
                UserSecurity security = UserSecurity.GetInstance();
                credentialsDialog.Login = string.IsNullOrEmpty(security.Domain) ? security.Username : security.Domain + @"\" + security.Username;
                credentialsDialog.UserAuthenticationType = security.UserAuthenticationType;
                credentialsDialog.SecureTokenServiceUrl = security.SecureTokenServiceUrl;
                return credentialsDialog.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// The active presentation's metadata as the presentation holds it, kept per presentation.
        /// </summary>
        private TemplateMetadata FindTemplateMetadata()
        {
            Presentation presentation = Application.ActivePresentation;
            if (presentation == null)
                return null;

            var templateMetadata = new TemplateMetadata(presentation);
            int index = _templates.IndexOf(templateMetadata);
            if (index >= 0)
                return _templates[index];
            _templates.Add(templateMetadata);
            return templateMetadata;
        }

        /// <summary>
        /// On start-up and whenever another presentation is the active one: a template reads its
        /// metadata from the server, runs the pre-checks (server, template, add-in version,
        /// licence) and reads its list fields; the ribbon is enabled as they decide.
        /// </summary>
        private void CheckActivePresentation()
        {
            _checkedPresentation = Application.ActivePresentation;
            ToolbarAllowed = false;
            ListFields = null;
            TemplateMetadata templateMetadata = FindTemplateMetadata();
            if (CommonFunctions.IsPresentationTemplate(templateMetadata) && GetTemplateMetadata().Initialized)
            {
                ToolbarAllowed = OfficeApplication.IsToolbarAllowed(templateMetadata);
                ToolbarAllowed = OfficeApplication.GetListFields(templateMetadata, ref ListFields) && ToolbarAllowed;
            }
            if (Globals.Ribbon != null)
                Globals.Ribbon.EnableCommands(ToolbarAllowed);
        }

        /// <summary>
        /// Checks a presentation that has become the active one, and follows the selection in the
        /// business rules pane.
        /// </summary>
        private void Application_WindowSelectionChange(Selection selection)
        {
            if (Application.ActivePresentation != _checkedPresentation)
                CheckActivePresentation();
            try
            {
                ConditionsPanel conditionsPanel = CurrentTaskPane != null && CurrentTaskPane.Visible ? CurrentTaskPane.Control as ConditionsPanel : null;
                if (conditionsPanel != null && selection.Type == PpSelectionType.ppSelectionShapes)
                    conditionsPanel.SelectShapeCondition(selection.ShapeRange);
            }
            catch (Exception)
            {
            }
        }
    }

    internal static class Globals
    {
        public static ThisAddIn ThisAddIn;

        public static Ribbon Ribbon;
    }
}
