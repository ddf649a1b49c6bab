using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DevComponents.DotNetBar.Controls;

using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;

using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Panels;
using Lormevik.DocGen.Office.UtilWord;

using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;

using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office
{
    /// <summary>
    /// Entry points for the add-in's ribbon commands. Each one checks permission and, where it
    /// edits the template, editability before it opens any pane or dialog. A failed check warns the
    /// user and returns without changing anything.
    /// </summary>
    public static class OfficeApplication
    {
        /// <summary>
        /// This is the stricter gate, used by association, initiation and template properties. It
        /// shows the access-denied message with the administrators filled into the message format.
        /// </summary>
        static bool AdminAllowed(TemplateMetadata templateMetadata)
        {
            if (!CommonFunctions.IsAdminFeatureAllowed(templateMetadata))
            {
                var administrators = CommonFunctions.GetAdministrators(templateMetadata);
                MessageBox.Show(
                    string.Format(ResourceManager.GetGlobalResourceObject("Message_AccessDenied", CultureInfo.CurrentCulture), administrators), 
                    ResourceManager.GetGlobalResourceObject("Caption_TemplatePermissions", CultureInfo.CurrentCulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the ordinary feature gate for tag, rule, content, chart and table commands. It
        /// uses the same message as AdminAllowed but a different permission test.
        /// </summary>
        static bool Allowed(TemplateMetadata templateMetadata)
        {
            if (!CommonFunctions.IsFeatureAllowed(templateMetadata))
            {
                var administrators = CommonFunctions.GetAdministrators(templateMetadata);
                MessageBox.Show(
                    string.Format(ResourceManager.GetGlobalResourceObject("Message_AccessDenied", CultureInfo.CurrentCulture), administrators), 
                    ResourceManager.GetGlobalResourceObject("Caption_TemplatePermissions", CultureInfo.CurrentCulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// currentTaskPane is passed by ref to match the pane-opening methods. This method only
        /// hides it, so the caller's reference is left unchanged.
        /// </summary>
        public static void AssociateTemplate(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            // The admin permission check runs before the editability check. A user without rights
            // therefore sees only the access-denied message, even on a read-only template.
            if (!AdminAllowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            using (AssociateTemplateDialog associateTemplate = new AssociateTemplateDialog(templateMetadata))
            {
                if (associateTemplate.ShowDialog() == DialogResult.OK)
                {
                    switch (associateTemplate.Association.Type)
                    {
                        // Normal association clears any stored association and points the
                        // associated list back at the parent list.
                        case AssociationType.Normal:                            
                            templateMetadata.Properties.Association = null;
                            templateMetadata.Properties.AssociatedListID = templateMetadata.Properties.ParentListID;                                                
                            break;

                        // The form association replaces any existing "Input" data source with the
                        // dialog's default. This keeps at most one of them, but only the first
                        // match is removed.
                        case AssociationType.Form:
                            SPAssociation association = (SPAssociation)associateTemplate.Association;
                            templateMetadata.Properties.Association = association;
                            templateMetadata.Properties.AssociatedListID = association.ListId;                            
                            templateMetadata.ListId = association.ListId;

                            DataSourceBase dataSource = templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(ds => ds.Category == "Input");
                            if (dataSource != null)
                            {
                                templateMetadata.Properties.DataSourcesDefinition.DataSources.Remove(dataSource);
                            }
                            
                            templateMetadata.Properties.DataSourcesDefinition.DataSources.Add(associateTemplate.DefaultDataSource);
                            break;
                        
                        // K2 keeps the parent list as the associated list. Only the Form case
                        // changes ListId.
                        case AssociationType.K2:
                            K2Association k2Association = (K2Association)associateTemplate.Association;
                            templateMetadata.Properties.Association = k2Association;
                            templateMetadata.Properties.AssociatedListID = templateMetadata.Properties.ParentListID;                            
                            break;
                    }

                    // Properties are saved only when the dialog returns OK. Afterwards the open
                    // pane is hidden, since its contents may reflect the old association.
                    templateMetadata.SaveProperties();                

                    OfficeApplication.ClearTaskPane(customTaskPanes, currentTaskPane);
                }
            }
        }

        static bool CanInsert(TemplateMetadata templateMetadata)
        {
            if (!CommonFunctions.IsDocumentEditable(templateMetadata))
            {
                MessageBox.Show(
                    ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), 
                    ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// This hides the pane rather than removing it. If the pane's COM object is already gone or
        /// disposed, hiding throws, and the pane is then removed from the collection instead. A
        /// null pane does nothing.
        /// </summary>
        public static void ClearTaskPane(CustomTaskPaneCollection customTaskPanes, CustomTaskPane currentTaskPane)
        {
            try
            {
                if (currentTaskPane != null)
                {
                    currentTaskPane.Visible = false;
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                customTaskPanes.Remove(currentTaskPane);
            }
            catch (ObjectDisposedException)
            {
                customTaskPanes.Remove(currentTaskPane);
            }
        }

        public static void LoadChartDialog(TemplateMetadata templateMetadata, ContentControl chartContentControl)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            // The parent search looks for either a repeating-region control or a table control.
            // The result is handed to the chart dialog as its context.
            List<string> tags = new[] { "WMLR" }.ToList();
            tags.Add("WMLTable_");

            var parentControl = UtilContentControl.GetFirstParentContentControl(templateMetadata.OwnerDocument.Application.ActiveDocument, tags);

            // Only a control tagged "WMLChart_" is treated as an existing chart. Anything else,
            // including null, opens the dialog for a new chart.
            if (chartContentControl != null && chartContentControl.Tag.StartsWith("WMLChart_"))
            {
                // The rest of the tag after the prefix must parse as a Guid, or the constructor
                // throws. For example, "WMLChart_" followed by a Guid yields that Guid.
                var chartGuid = new Guid(chartContentControl.Tag.Replace("WMLChart_", string.Empty));
                var repeatingTableName = CommonFunctions.GetLinkedTableTagName(templateMetadata.OwnerDocument.Application.ActiveDocument, chartContentControl.Tag);

                using (ChartPropertiesDialog chartProperties = new ChartPropertiesDialog(templateMetadata, chartGuid, chartContentControl))
                {
                    chartProperties.IsRepeatingTable = true;
                    chartProperties.RepeatingSectionTableName = repeatingTableName;
                    chartProperties.ParentControl = parentControl;

                    if (chartProperties.ShowDialog() == DialogResult.OK)
                    {
                        // An existing chart is updated in place, and a new chart is associated in
                        // the else branch. Both branches then overwrite the
                        // "TemplateTableProperties" custom XML with the dialog's data properties.
                        UtilChart.UpdateAssociatedChart(templateMetadata.OwnerDocument.Application.ActiveDocument, chartContentControl, chartProperties.Chart, chartProperties.ChartProperties, chartProperties.TableTagFriendlyName);

						var dataProperties = chartProperties.TemplateDataProperties;
						UtilCustomXml.SaveProperties(templateMetadata.OwnerDocument.Application.ActiveDocument, "TemplateTableProperties", Serialiser.SerializeToString(dataProperties));                        
                    }
                }
            }
            else
            {
                using (ChartPropertiesDialog chartProperties = new ChartPropertiesDialog(templateMetadata, string.Empty, string.Empty))
                {
                    chartProperties.IsRepeatingTable = true;
                    chartProperties.RepeatingSectionTableName = string.Empty;
                    chartProperties.ParentControl = parentControl;

                    if (chartProperties.ShowDialog() == DialogResult.OK)
                    {
                        UtilChart.AssociateChart(templateMetadata, chartProperties.Chart, chartProperties.TableTagFriendlyName, chartProperties.ChartProperties);

						var dataProperties = chartProperties.TemplateDataProperties;
						UtilCustomXml.SaveProperties(templateMetadata.OwnerDocument.Application.ActiveDocument, "TemplateTableProperties", Serialiser.SerializeToString(dataProperties));
                    }
                }
            }
        }

        public static void FindReplace(TemplateMetadata templateMetadata, ref FindReplaceTag findReplaceDialog)
        {
            try
            {
                if (!Allowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                // The new dialog goes back to the caller, so while it is open the next call opens
                // no other non-modal window.
                if (findReplaceDialog == null || !findReplaceDialog.Visible)
                {
                    findReplaceDialog = new FindReplaceTag(templateMetadata);
                    findReplaceDialog.Show();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public static void FormatChart(TemplateMetadata templateMetadata)
        {
            try
            {				
				// The active document is saved before any permission check. Even a user who is
				// then refused has the document saved.
				if (!templateMetadata.OwnerDocument.Application.ActiveDocument.Saved)
				{
					templateMetadata.OwnerDocument.Application.ActiveDocument.Save();
				}

                if (!Allowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                // The search is for the nearest enclosing chart control. A null result opens the
                // new-chart path in LoadChartDialog.
                var chartContentControl = UtilContentControl.GetFirstParentContentControl(templateMetadata.OwnerDocument.Application.ActiveDocument, "WMLChart_");
                LoadChartDialog(templateMetadata, chartContentControl);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public static void FormatTable(TemplateMetadata templateMetadata)
        {
            try
            {
                if (!Allowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                // The search is for the nearest enclosing table control. InsertTable then needs
                // the tag to be "WMLTable_" followed by a Guid, and anything else throws into
                // the catch below.
                var tableContentControl = UtilContentControl.GetFirstParentContentControl(templateMetadata.OwnerDocument.Application.ActiveDocument, "WMLTable_");
                if (tableContentControl != null && tableContentControl.Tag != null && tableContentControl.Tag.StartsWith("WMLTable_"))
                {
                    InsertTable(templateMetadata, tableContentControl);
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// This method has no Allowed or CanInsert check, unlike the other editing commands.
        /// </summary>
        public static void FormatTag(TemplateMetadata templateMetadata, string[][] listFields)
        {
            try
            {
                ContentControl tagControl = UtilContentControl.GetFirstParentContentControl(templateMetadata.OwnerDocument.Application.ActiveDocument);
                if (tagControl != null && tagControl.Tag != null)
                {
                    using (FormatTag tagFormatDialog = new FormatTag(templateMetadata, tagControl.Tag, listFields, tagControl.Title))
                    {
                        if (tagFormatDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The title is rebuilt from the part before the first ':', which is
                            // the tag name. Any earlier format text is dropped. For example,
                            // "Amount : N2" becomes "Amount".
                            string newFormat = tagControl.Title.Split(':')[0].Trim();

                            // When the selected format is empty, the title is reduced to the bare
                            // name. This clears the formatting.
                            if (tagFormatDialog.SelectedFormat != string.Empty)
                            {
                                newFormat = newFormat + " : " + tagFormatDialog.SelectedFormat;

                                // A precision of -1 means no precision was chosen.
                                if (tagFormatDialog.Precision != -1)
                                {
                                    newFormat = newFormat + ResourceManager.GetGlobalResourceObject("Caption_Precision", CultureInfo.CurrentCulture) + tagFormatDialog.Precision;
                                }

                                if (!string.IsNullOrEmpty(tagFormatDialog.CustomFormat))
                                {
                                    newFormat = newFormat + ResourceManager.GetGlobalResourceObject("Caption_CustomFormat", CultureInfo.CurrentCulture) + tagFormatDialog.CustomFormat;
                                }
                            }

                            //new format cannot be greater than 64 characters
                            if (newFormat.Length > 64)
                            {
                                throw new Exception(ResourceManager.GetGlobalResourceObject("BusinessExceptionTagFormatTooLong", CultureInfo.CurrentCulture));
                            }

                            // Changing the title does not itself mark the document dirty, so Saved
                            // is reset by hand to make the change prompt a save.
                            tagControl.Title = newFormat;
                            templateMetadata.OwnerDocument.Application.ActiveDocument.Saved = false;                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public static void InsertCondition(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            // Only one pane is shown at a time. The previous one is hidden before the new pane
            // replaces the ref'd current pane.
            ClearTaskPane(customTaskPanes, currentTaskPane);

            var conditionsPanel = new ConditionsPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(conditionsPanel, ResourceManager.GetGlobalResourceObject("Caption_InsertBusinessRule", CultureInfo.CurrentCulture));
            // The width is set before the pane is made visible, so it first appears at 330.
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;
        }

        public static void InsertContentSections(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            try
            {
                if (!Allowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                ClearTaskPane(customTaskPanes, currentTaskPane);

                var panel = new ContentPanel(templateMetadata);
                currentTaskPane = customTaskPanes.Add(panel, ResourceManager.GetGlobalResourceObject("Caption_InsertContent", CultureInfo.CurrentCulture));
                currentTaskPane.Width = 330;
                currentTaskPane.Visible = true;
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public static void InsertLock(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            ClearTaskPane(customTaskPanes, currentTaskPane);

            LockingPanel lockingPanel = new LockingPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(lockingPanel, ResourceManager.GetGlobalResourceObject("Caption_LockDocument", CultureInfo.CurrentCulture));
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;

            // SelectLock is called only after the pane is shown, with an empty name.
            lockingPanel.SelectLock(string.Empty);
        }

        public static void InsertRepeatingSection(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            ClearTaskPane(customTaskPanes, currentTaskPane);

            var repeatingSection = new RepeatingSectionPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(repeatingSection, ResourceManager.GetGlobalResourceObject("Caption_InsertRepeatingSection", CultureInfo.CurrentCulture));
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;
        }

        public static void InsertStyle(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            ClearTaskPane(customTaskPanes, currentTaskPane);

            var styles = new StylesPanel(templateMetadata);
            currentTaskPane = customTaskPanes.Add(styles, ResourceManager.GetGlobalResourceObject("Caption_InsertDynamicStyle", CultureInfo.CurrentCulture));
            currentTaskPane.Width = 330;
            currentTaskPane.Visible = true;
        }

        public static void InsertTable(TemplateMetadata templateMetadata, ContentControl tableContentControl)
        {
            if (!Allowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            // The tag must be "WMLTable_" followed by a Guid. Callers must pass a non-null
            // control.
            var tableGuid = new Guid(tableContentControl.Tag.Replace("WMLTable_", string.Empty));
            var repeatingTableName = CommonFunctions.GetLinkedTableTagName(templateMetadata.OwnerDocument.Application.ActiveDocument, tableContentControl.Tag);

            using (TablePropertiesDialog tableProperties = new TablePropertiesDialog(templateMetadata, tableGuid))
            {
                tableProperties.IsRepeatingTable = true;
                tableProperties.RepeatingSectionTableName = repeatingTableName;

                if (tableProperties.ShowDialog() == DialogResult.OK)
                {
					var dataProperties = tableProperties.TemplateDataProperties;
					UtilCustomXml.SaveProperties(templateMetadata.OwnerDocument.Application.ActiveDocument, "TemplateTableProperties", Serialiser.SerializeToString(dataProperties));
                }
            }
        }

        public static void InsertTags(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, ref CustomTaskPane currentTaskPane)
        {
            try
            {
                if (!Allowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                ClearTaskPane(customTaskPanes, currentTaskPane);

                var tags = new TagsPanel(templateMetadata);
                currentTaskPane = customTaskPanes.Add(tags, ResourceManager.GetGlobalResourceObject("Caption_InsertTags", CultureInfo.CurrentCulture));
                currentTaskPane.Width = 330;
                currentTaskPane.Visible = true;
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Once any check fails, SkipPreChecks is set so later calls return false at once without
        /// going back to the server. The order is connection, template, add-in version, then
        /// licence. Only the version and licence failures show an error.
        /// </summary>
        public static bool IsToolbarAllowed(TemplateMetadata templateMetadata)
        {
            if (templateMetadata.SkipPreChecks)
                return false;

            if (!CommonFunctions.CanConnect(templateMetadata.ServerUrl))
            {
                templateMetadata.SkipPreChecks = true;
                // Permissions are cleared only when the server cannot be reached.
                templateMetadata.Permissions = null;
                return false;
            }

            if (!CommonFunctions.IsDocumentTemplate(templateMetadata))
            {
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            if (!CommonFunctions.IsAddinVersionLatest(templateMetadata))
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("Message_AddinVersionOutOfSync", CultureInfo.CurrentCulture));
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            if (!CommonFunctions.IsLicenseValid(templateMetadata))
            {
                string exceptionMessage = CommonFunctions.GetLicenseErrors(templateMetadata);
                CommonFunctions.ShowError("LormevikSystemException", exceptionMessage);
                templateMetadata.SkipPreChecks = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The return value reports success, and listFields is filled only when SiteId is
        /// non-empty. With an empty SiteId the method returns true and leaves listFields untouched.
        /// </summary>
        public static bool GetListFields(TemplateMetadata templateMetadata, ref string[][] listFields)
        {
            Guid parentListId = templateMetadata.SiteId;
            if (parentListId != Guid.Empty)
            {
                try
                {
                    listFields = CommonFunctions.GetTemplateFields(templateMetadata);
                }
                catch (Exception)
                {
                    // A failed or null fetch sets SkipPreChecks to false, so the prechecks run
                    // again next time.
                    templateMetadata.SkipPreChecks = false;
                    return false;
                }

                if (listFields == null)
                {
                    templateMetadata.SkipPreChecks = false;
                    return false;
                }
            }

            return true;
        }

        public static void ShowAbout()
        {
            try
            {
                using (About about = new About())
                {
                    about.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }            
        }

        public static void ShowTemplateProperties(TemplateMetadata templateMetadata)
        {

            if (templateMetadata == null)
            {
                return;
            }
            ShowXml("Template Properties", Serialiser.SerializeToString<TemplateBase>(templateMetadata.Properties));
        }

        static void ShowXml (string fileDescription, string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
            {
                return;
            }

            try
            {
                // Parsing re-indents the XML and throws on malformed text. Either failure is
                // reported in the catch without writing a file.
                xmlText = XDocument.Parse(xmlText).ToString();
                // The file name comes from the description with its spaces removed, in the temp
                // folder. For example, "Template Properties" becomes
                // LormevikTempFile-TemplateProperties.xml, and it is overwritten on every call.
                var tempFile = Path.GetTempPath() + "LormevikTempFile-" +  fileDescription.Trim().Replace(" ", "") + ".xml";
                File.WriteAllText(tempFile, xmlText);
                // The file is opened with the program associated with .xml files.
                Process.Start(tempFile);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save and launch xml text: " + ex.Message);
            }
        }

        public static void TemplateInitiation(TemplateMetadata templateMetadata)
        {
            if (!AdminAllowed(templateMetadata))
                return;

            if (!CanInsert(templateMetadata))
                return;

            using (TemplateInitiation initiation = new TemplateInitiation(templateMetadata))
            {
                initiation.ShowDialog();
            }
        }

        public static void TemplateProperties(TemplateMetadata templateMetadata)
        {
            try
            {
                if (!AdminAllowed(templateMetadata))
                    return;

                if (!CanInsert(templateMetadata))
                    return;

                using (TemplateProperties templateProperties = new TemplateProperties(templateMetadata))
                {
                    templateProperties.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public static void TestTemplate(TemplateMetadata templateMetadata, CustomTaskPaneCollection customTaskPanes, string[][] listFields)
        {
            try
            {
                if (!Allowed(templateMetadata))
                    return;

                try
                {
                    // The document is saved and every pane hidden before the test run. Failures at
                    // this step are ignored so the test dialog still opens.
                    if (!templateMetadata.OwnerDocument.Application.ActiveDocument.Saved)
                    {
                        templateMetadata.OwnerDocument.Application.ActiveDocument.Save();
                    }

                    foreach (CustomTaskPane taskPane in customTaskPanes)
                    {
                        taskPane.Visible = false;
                    }
                }
                catch (Exception) // ignore all here
                {
                }

                using (TestTemplate testDocument = new TestTemplate(templateMetadata, listFields))
                {
                    testDocument.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
    }
}
