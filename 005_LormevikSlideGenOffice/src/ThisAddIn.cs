using System;
using System.Collections.Generic;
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

        public Microsoft.Office.Interop.PowerPoint.Application Application;

        public CustomTaskPaneCollection CustomTaskPanes;

        /// <summary>
        /// The pane that OfficeApplication's Insert commands show; they take it by ref.
        /// </summary>
        public CustomTaskPane CurrentTaskPane;

        public FindReplaceTag FindReplaceDialog;

        public string[][] ListFields;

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
        }

        public void Shutdown()
        {
            Application.WindowSelectionChange -= Application_WindowSelectionChange;
            OfficeApplication.ClearTaskPane(CustomTaskPanes, CurrentTaskPane);
        }

        /// <summary>
        /// The metadata of the active presentation, read from the server on first use. A sign-in
        /// refused by the server (401) opens the credentials dialog and the read is tried again on
        /// the next call.
        /// </summary>
        public TemplateMetadata GetTemplateMetadata()
        {
            var templateMetadata = new TemplateMetadata(Application.ActivePresentation);
            int index = _templates.IndexOf(templateMetadata);
            if (index >= 0)
                templateMetadata = _templates[index];
            else
                _templates.Add(templateMetadata);

            if (!templateMetadata.Initialized)
            {
                try
                {
                    templateMetadata.GetInfoFromServer();
                    templateMetadata.Initialized = true;
                }
                catch (UnauthorizedAccessException)
                {
                    using (var credentialsDialog = new CredentialsDialog(templateMetadata))
                        credentialsDialog.ShowDialog();
                }
            }
            return templateMetadata;
        }

        /// <summary>
        /// Follows the selection in the business rules pane.
        /// </summary>
        private void Application_WindowSelectionChange(Selection selection)
        {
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
    }
}
