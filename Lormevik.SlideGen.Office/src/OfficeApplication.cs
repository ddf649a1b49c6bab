/*
 * Exposes the template-editing commands for a PowerPoint presentation. Each command first runs a
 * permission check (Allowed for most, AdminAllowed for association, initiation and properties)
 * and, for most, CanInsert, and stops quietly after the warning those checks show. It then either
 * opens a modal or modeless dialog, or hides the current custom task pane and adds a new one,
 * handing it back through the ref parameter so the caller always holds the pane in use. All state
 * lives in the caller's TemplateMetadata and task pane objects: dialogs and association changes
 * modify it, and IsToolbarAllowed and GetListFields set SkipPreChecks. Most commands catch every
 * exception and report it through CommonFunctions.ShowError instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Core;
using System.Xml.Linq;
using System.Globalization;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Panels;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;
using Lormevik.Generation.Common.Contract;

namespace Lormevik.SlideGen.Office
{
    /// <summary>
    /// Stateless helper class; each method works only on the TemplateMetadata, task pane collection
    /// and pane reference passed in.
    /// </summary>
    public static class OfficeApplication
    {
        #region Methods

        /// <summary>
        /// Gate for admin-only commands: when IsAdminFeatureAllowed fails, the administrators
        /// string from GetAdministrators is put into the Message_AccessDenied resource, shown as a
        /// warning, and false is returned.
        /// </summary>
        private static bool AdminAllowed(TemplateMetadata templateMetadata)
        {
            if (!CommonFunctions.IsAdminFeatureAllowed(templateMetadata))
            {
                string admin = CommonFunctions.GetAdministrators(templateMetadata);
                MessageBox.Show(
                    string.Format(
                        ResourceManager.GetGlobalResourceObject("Message_AccessDenied", System.Globalization.CultureInfo.CurrentCulture), admin), 
                        ResourceManager.GetGlobalResourceObject("Caption_TemplatePermissions", System.Globalization.CultureInfo.CurrentCulture), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same gate and message as AdminAllowed, but tested with IsFeatureAllowed; used by the
        /// non-admin commands.
        /// </summary>
        private static bool Allowed(TemplateMetadata templateMetadata)
        {
            if (!CommonFunctions.IsFeatureAllowed(templateMetadata))
            {
                string admin = CommonFunctions.GetAdministrators(templateMetadata);
                MessageBox.Show(
                    string.Format(
                        ResourceManager.GetGlobalResourceObject("Message_AccessDenied", System.Globalization.CultureInfo.CurrentCulture), admin), 
                        ResourceManager.GetGlobalResourceObject("Caption_TemplatePermissions", System.Globalization.CultureInfo.CurrentCulture), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Admin-only: after both checks pass and the dialog returns OK, the chosen association is
        /// written into the template properties, saved, and the open task pane is hidden;
        /// currentTaskPane itself is not reassigned here.
        /// </summary>
        public static void AssociateTemplate(TemplateMetadata templateMetadata,
                                                    Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
                                                    ref Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            // If user is admin
            if (AdminAllowed(templateMetadata) == false)
                return;

            if (CanInsert(templateMetadata) == false)
                return;

            using (AssociateTemplateDialog dlgAssociateTemplate = new AssociateTemplateDialog(templateMetadata))
            {
                if (dlgAssociateTemplate.ShowDialog() == DialogResult.OK)
                {
                    // Association types not listed below fall through with no property changes,
                    // but SaveProperties still runs.
                    switch (dlgAssociateTemplate.Association.Type)
                    {
                        // Removing the association points AssociatedListID back at the template's
                        // own parent list.
                        case AssociationType.NONE:
                            templateMetadata.Properties.Association = null;
                            templateMetadata.Properties.AssociatedListID = templateMetadata.Properties.ParentListID;
                            break;
                        // For a list association the list id goes into both
                        // Properties.AssociatedListID and templateMetadata.ListId, so both views
                        // of the template agree.
                        case AssociationType.SP_LIST:
                            SPAssociation spAssociation = (SPAssociation)dlgAssociateTemplate.Association;
                            templateMetadata.Properties.Association = spAssociation;
                            templateMetadata.Properties.AssociatedListID = spAssociation.ListId;
                            templateMetadata.ListId = spAssociation.ListId;
                            // Ensure there is only one datasource allowed for sp list associated document generation
                            DataSourceBase defaultDataSource = templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(ds => ds.Category == "Input");
                            // Only the first data source with Category "Input" is removed before
                            // the dialog's default data source is added, so that new source takes
                            // the place of the previous input source.
                            if (defaultDataSource != null)
                                templateMetadata.Properties.DataSourcesDefinition.DataSources.Remove(defaultDataSource);
                            templateMetadata.Properties.DataSourcesDefinition.DataSources.Add(dlgAssociateTemplate.DefaultDataSource);
                            break;
                        // A K2 association keeps the association object but, like NONE, uses
                        // ParentListID as the associated list.
                        case AssociationType.K2:
                            K2Association k2Association = (K2Association)dlgAssociateTemplate.Association;
                            templateMetadata.Properties.Association = k2Association;
                            templateMetadata.Properties.AssociatedListID = templateMetadata.Properties.ParentListID;
                            break;
                    }

                    // Persists the changed Properties for every OK result, whichever type was
                    // chosen.
                    templateMetadata.SaveProperties();
                    ClearTaskPane(customTaskPanes, currentTaskPane);
                }
            }
        }

        /// <summary>
        /// Second gate used by most commands: if the presentation is not editable, a read-only
        /// warning is shown and false is returned.
        /// </summary>
        private static bool CanInsert(TemplateMetadata templateMetadata)
        {
            if (CommonFunctions.IsPresentationEditable(templateMetadata) == false)
            {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", 
                    System.Globalization.CultureInfo.CurrentCulture), 
                    ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", System.Globalization.CultureInfo.CurrentCulture), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning
                );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hides the pane instead of removing it; a null pane does nothing. If the pane's
        /// underlying object is no longer usable (a COMException or ObjectDisposedException when
        /// setting Visible), it is removed from the collection instead.
        /// </summary>
        public static void ClearTaskPane(Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes, Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            try
            {
                if (currentTaskPane != null)
                    currentTaskPane.Visible = false;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Remove this taskpane if future use is wrapped in currentTaskPane of some type
                customTaskPanes.Remove(currentTaskPane);
            }
            catch (ObjectDisposedException)
            {
                // Remove this taskpane if future use is wrapped in currentTaskPane of some type
                customTaskPanes.Remove(currentTaskPane);
            }
        }

        /// <summary>
        /// Opens a modeless find/replace dialog with Show, so the user can keep working in the
        /// presentation while it is open.
        /// </summary>
        public static void FindReplace(TemplateMetadata templateMetadata, FindReplaceTag findReplaceDialog)
        {
            try
            {
                if (Allowed(templateMetadata) == false)
                    return;

                if (CanInsert(templateMetadata) == false)
                    return;

                // If dialog exists don't show it again
                if (findReplaceDialog != null)
                {
                    // A dialog that is already visible is left as it is, so a second copy is not
                    // opened.
                    if (findReplaceDialog.Visible)
                        return;
                }

                findReplaceDialog = new FindReplaceTag(templateMetadata);
                findReplaceDialog.Show();
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the chart properties dialog for the chart in the current selection: an existing
        /// tagged chart is edited, any other chart gets a new association.
        /// </summary>
        public static void FormatChart(TemplateMetadata templateMetadata)
        {
            try
            {
                // This ensures that the template has been saved to disk before deciding whether
                // to create a new chart or load properties from the selected chart's ID hidden
                // Tags value.
                if (templateMetadata.OwnerPresentation.Application.ActivePresentation.Saved != MsoTriState.msoTrue)
                    templateMetadata.OwnerPresentation.Application.ActivePresentation.Save();

                // The permission checks run only after the presentation has been saved above.
                if (Allowed(templateMetadata) == false)
                    return;
                if (CanInsert(templateMetadata) == false)
                    return;

                // A null shape or a missing TAG value throws below and is reported by the catch at
                // the end of the method.
                Shape shape = UtilChart.GetChartInSelection(templateMetadata.OwnerPresentation.Application.ActiveWindow.Selection);

                string tag = shape.Tags["TAG"];
                // The TAG value is expected to be the "SMLChart_" prefix followed by a Guid
                // string; removing the prefix leaves text that the Guid constructor parses, and a
                // malformed remainder throws a FormatException.
                if (tag.Contains("SMLChart_"))
                {
                    Guid guid = new Guid(tag.Replace("SMLChart_", string.Empty));
                    using (ChartPropertiesDialog dlgChartProperties = new ChartPropertiesDialog(templateMetadata, guid))
                    {
                        if (dlgChartProperties.ShowDialog() == DialogResult.OK)
                        {
                            // Applies the edited chart properties to the existing shape.
                            UtilChart.UpdateAssociatedChart(templateMetadata.OwnerPresentation.Application.ActivePresentation, shape, dlgChartProperties.ChartProperties, dlgChartProperties.TableTagFriendlyName);

                            // Dialog data is stored as serialised text under the custom XML key
                            // "TemplateTableProperties", the same key FormatTable writes to.
                            UtilCustomXml.SaveProperties(templateMetadata.OwnerPresentation.Application.ActivePresentation, "TemplateTableProperties", Serialiser.SerializeToString(dlgChartProperties.TemplateDataProperties));
                        }
                    }
                }
                else
                {
                    // With no "SMLChart_" prefix, the dialog is opened with two empty strings
                    // instead of a Guid, and the chart it returns is associated as new.
                    using (ChartPropertiesDialog dlgChartProperties = new ChartPropertiesDialog(templateMetadata, string.Empty, string.Empty))
                    {
                        if (dlgChartProperties.ShowDialog() == DialogResult.OK)
                        {
                            // The shape passed here comes from the dialog, not the shape found in
                            // the selection.
                            UtilChart.AssociateChart(templateMetadata.OwnerPresentation.Application.ActivePresentation, dlgChartProperties.Shape, dlgChartProperties.TableTagFriendlyName, dlgChartProperties.ChartProperties);
                            UtilCustomXml.SaveProperties(templateMetadata.OwnerPresentation.Application.ActivePresentation, "TemplateTableProperties", Serialiser.SerializeToString(dlgChartProperties.TemplateDataProperties));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the first shape in the presentation with a table built from the table
        /// properties dialog.
        /// </summary>
        public static void FormatTable(TemplateMetadata templateMetadata) {
            try {
                if (Allowed(templateMetadata) == false)
                    return;
                if (CanInsert(templateMetadata) == false)
                    return;

                // A TABLEID tag takes priority; TAG is read only when TABLEID is null or empty.
                Shape shape = UtilShape.GetFirstShape(templateMetadata.OwnerPresentation.Application.ActivePresentation);

                string tag = shape.Tags["TABLEID"];
                bool hasTableId = !string.IsNullOrEmpty(tag);
                if (hasTableId == false)
                    tag = shape.Tags["TAG"];

                // A shape with neither tag is not a table placeholder, so the method returns
                // without a message.
                if (string.IsNullOrEmpty(tag))
                    return;
                using (TablePropertiesDialog dlgTableProperties = new TablePropertiesDialog(templateMetadata, tag)) {
                    if (dlgTableProperties.ShowDialog() == DialogResult.OK) {
                        // Left and top are copied before Delete because the shape object can't be
                        // read once deleted; the new table is placed at that position.
                        float[] coordinates = new float[] {
                            shape.Left,
                            shape.Top
                        };
                        // Remove placeholder shape
                        shape.Delete();

                        // Only the position carries over from the placeholder; everything else
                        // comes from the dialog's table properties.
                        UtilTable.CreateTable(templateMetadata.OwnerPresentation.Application.ActivePresentation, dlgTableProperties.GetTableProperties(), coordinates);

                        UtilCustomXml.SaveProperties(templateMetadata.OwnerPresentation.Application.ActivePresentation, "TemplateTableProperties", Serialiser.SerializeToString(dlgTableProperties.TemplateDataProperties));
                    }
                }
            } catch (Exception ex) {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other commands, this one runs no permission or editability check; it works on
        /// the first shape in the presentation when that shape has a non-empty TAG.
        /// </summary>
        public static void FormatTag(TemplateMetadata templateMetadata)
        {
            try
            { 
                Shape shape = UtilShape.GetFirstShape(templateMetadata.OwnerPresentation.Application.ActivePresentation);
                // Check if shape-text is valid tag
                if (shape == null)
                    return;

                string tag = shape.Tags["TAG"];
                if (string.IsNullOrEmpty(tag))
                    return;

                using (FormatTag dlgFormatTag = new FormatTag(templateMetadata, shape))
                {
                    if (dlgFormatTag.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the chosen format is stored on the shape as the FORMATTYPE and
                        // FORMATVALUE tags.
                        UtilShape.UpdateShapeTag(shape, "FORMATTYPE", dlgFormatTag.FormatType);
                        UtilShape.UpdateShapeTag(shape, "FORMATVALUE", dlgFormatTag.FormatValue);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Has no try/catch, so errors from the panel or from customTaskPanes.Add reach the caller
        /// instead of ShowError.
        /// </summary>
        public static void InsertCondition(TemplateMetadata templateMetadata,
                                                  Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
                                                  ref Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            if (Allowed(templateMetadata) == false)
                return;

            if (CanInsert(templateMetadata) == false)
                return;

            // The old pane is hidden before the new one is added, so only the newest pane is
            // shown; the caller's reference is then replaced through ref.
            ClearTaskPane(customTaskPanes, currentTaskPane);

            UserControl ucConditionsApplicationPane = new ConditionsPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(ucConditionsApplicationPane, ResourceManager.GetGlobalResourceObject("Caption_InsertBusinessRule", System.Globalization.CultureInfo.CurrentCulture));
            // Every pane opened here is set to a width of 330.
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;
        }

        /// <summary>
        /// Same pane swap as InsertCondition, but errors are caught and reported through ShowError.
        /// </summary>
        public static void InsertContentSections(TemplateMetadata templateMetadata,
                                                     Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
                                                     ref Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            try
            {
                if (Allowed(templateMetadata) == false)
                    return;

                if (CanInsert(templateMetadata) == false)
                    return;

                ClearTaskPane(customTaskPanes, currentTaskPane);

                UserControl ucContentApplicationPane = new ContentPanel(templateMetadata);
                currentTaskPane = customTaskPanes.Add(ucContentApplicationPane, ResourceManager.GetGlobalResourceObject("Caption_InsertContent", System.Globalization.CultureInfo.CurrentCulture));
                currentTaskPane.Width = 330;
                currentTaskPane.Visible = true;
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Same pane swap as InsertCondition, with the repeating-section panel and no error
        /// handling.
        /// </summary>
        public static void InsertRepeatingSection(TemplateMetadata templateMetadata,
                                                         Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
                                                         ref Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            if (Allowed(templateMetadata) == false)
                return;

            if (CanInsert(templateMetadata) == false)
                return;

            ClearTaskPane(customTaskPanes, currentTaskPane);

            UserControl ucRepeatingSectionApplicationPane = new RepeatingSectionPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(ucRepeatingSectionApplicationPane, ResourceManager.GetGlobalResourceObject("Caption_InsertRepeatingSection", System.Globalization.CultureInfo.CurrentCulture));
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;
        }

        /// <summary>
        /// Same pane swap as InsertContentSections, with the tags panel.
        /// </summary>
        public static void InsertTags(TemplateMetadata templateMetadata,
                                             Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
                                             ref Microsoft.Office.Tools.CustomTaskPane currentTaskPane)
        {
            try
            {
                if (Allowed(templateMetadata) == false)
                    return;

                if (CanInsert(templateMetadata) == false)
                    return;

                ClearTaskPane(customTaskPanes, currentTaskPane);

                UserControl ucTagsApplicationPane = new TagsPanel(templateMetadata);
                currentTaskPane = customTaskPanes.Add(ucTagsApplicationPane, ResourceManager.GetGlobalResourceObject("Caption_InsertTags", System.Globalization.CultureInfo.CurrentCulture));
                currentTaskPane.Width = 330;
                currentTaskPane.Visible = true;
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Runs the checks in order: connectivity, template type, add-in version, licence. The
        /// first failure sets SkipPreChecks, so later calls return false at once until something
        /// clears the flag.
        /// </summary>
        public static bool IsToolbarAllowed(TemplateMetadata templateMetadata)
        {
            if (templateMetadata.SkipPreChecks)
                return false;

            // Connectivity is tested first so the later server checks are skipped; losing the
            // connection also discards cached Permissions.
            if (CommonFunctions.CanConnect(templateMetadata.ServerUrl) == false)
            {
                templateMetadata.SkipPreChecks = true;
                templateMetadata.Permissions = null;
                return false;
            }

            // A document that is not a template fails without a message, like a failed connection;
            // version and licence failures show an error first.
            if (CommonFunctions.IsDocumentTemplate(templateMetadata) == false)
            {
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            if (CommonFunctions.IsAddinVersionLatest(templateMetadata) == false)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("Message_AddinVersionOutOfSync", System.Globalization.CultureInfo.CurrentCulture));
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            if (CommonFunctions.IsLicenseValid(templateMetadata) == false)
            {
                // The licence error text comes from the server and is shown as it is.
                string licenseErrors = CommonFunctions.GetLicenseErrors(templateMetadata);
                CommonFunctions.ShowError("LormevikSystemException", licenseErrors);
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the template's fields into listFields; returns true and leaves listFields
        /// unchanged when SiteId is Guid.Empty.
        /// </summary>
        public static bool GetListFields(TemplateMetadata templateMetadata, ref string[][] listFields)
        {
            Guid siteId = templateMetadata.SiteId;
            if (siteId != Guid.Empty)
            {
                try
                {
                    listFields = CommonFunctions.GetTemplateFields(templateMetadata);
                }
                catch (Exception)
                {
                    // A failed lookup clears SkipPreChecks, so the next IsToolbarAllowed call runs
                    // every check again.
                    templateMetadata.SkipPreChecks = false;
                    return false;
                }

                // A null result is treated the same as an exception.
                if (listFields == null)
                {
                    templateMetadata.SkipPreChecks = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a "MergeProperties" marker tag only to presentation templates whose tag value is
        /// empty; any exception, such as no owner presentation, is ignored.
        /// </summary>
        public static void SaveMergeProperties(TemplateMetadata templateMetadata)
        {
            try
            {
                if (CommonFunctions.IsPresentationTemplate(templateMetadata) && templateMetadata.OwnerPresentation.Tags["MergeProperties"] == string.Empty)
                    templateMetadata.OwnerPresentation.Tags.Add("MergeProperties", "MergeProperties");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Show About Slidegenerator
        /// </summary>
        public static void ShowAbout()
        {
            // Errors from the About dialog are reported, not thrown.
            try
            {
                using (About dlgAbout = new About())
                    dlgAbout.ShowDialog();
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// A null template is ignored; otherwise its Properties are serialised and opened as an XML
        /// file.
        /// </summary>
        public static void ShowTemplateProperties(TemplateMetadata templateMetadata)
        {
            if (templateMetadata == null)
                return;

            // Show template properties
            ShowXml("Template Properties", Serialiser.SerializeToString(templateMetadata.Properties));
        }

        /// <summary>
        /// Empty or null XML does nothing. Text that fails to parse ends in the message box below.
        /// </summary>
        private static void ShowXml(string fileDescription, string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
                return;

            try
            {
                // Parsing and calling ToString again gives indented XML that is easier to read.
                xmlText = XDocument.Parse(xmlText).ToString();
                // The description with spaces removed becomes the file name, e.g. "Template
                // Properties" gives LormevikTempFile-TemplateProperties.xml in the temp folder,
                // overwritten on each call.
                string tempFilePath = System.IO.Path.GetTempPath() + "LormevikTempFile-" + fileDescription.Trim().Replace(" ", "") + ".xml";
                System.IO.File.WriteAllText(tempFilePath, xmlText);
                // Opens the file with whatever program Windows has registered for .xml.
                System.Diagnostics.Process.Start(tempFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save and launch xml text: " + ex.Message);
            }
        }

        /// <summary>
        /// Admin-only modal dialog with no try/catch, so exceptions go to the caller.
        /// </summary>
        public static void TemplateInitiation(TemplateMetadata templateMetadata)
        {
            // If user is admin
            if (AdminAllowed(templateMetadata) == false)
                return;

            if (CanInsert(templateMetadata) == false)
                return;

            using (TemplateInitiation dlgTemplateInitiationOnClient = new TemplateInitiation(templateMetadata))
            {
                dlgTemplateInitiationOnClient.ShowDialog();
            }
        }

        /// <summary>
        /// Admin-only modal properties dialog; errors are reported through ShowError.
        /// </summary>
        public static void TemplateProperties(TemplateMetadata templateMetadata)
        {
            try
            {
                // If user is admin
                if (AdminAllowed(templateMetadata) == false)
                    return;

                if (CanInsert(templateMetadata) == false)
                    return;

                using (TemplateProperties dlgTemplateProperties = new TemplateProperties(templateMetadata))
                {
                    dlgTemplateProperties.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Requires only Allowed, not CanInsert, so a read-only template can still be tested.
        /// </summary>
        public static void TestTemplate(TemplateMetadata templateMetadata, Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes, string[][] listFields)
        {
            try
            {
                if (Allowed(templateMetadata) == false)
                    return;

                // This is to eliminate Office exceptions
                try
                {
                    // If template presentation isn't saved then save it
                    if (templateMetadata.OwnerPresentation.Application.ActivePresentation.Saved != MsoTriState.msoTrue)
                        templateMetadata.OwnerPresentation.Application.ActivePresentation.Save();

                    // Hide all taskpanes
                    foreach (Microsoft.Office.Tools.CustomTaskPane taskPane in customTaskPanes)
                        taskPane.Visible = false;
                }
                catch (Exception)
                {
                }

                // The modal test dialog gets the field arrays the caller passes in; the save and
                // pane hiding above are best effort, and their failures are ignored.
                using (var dlgTestTemplate = new TestTemplate(templateMetadata, listFields))
                {
                    dlgTestTemplate.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion
    }
}
