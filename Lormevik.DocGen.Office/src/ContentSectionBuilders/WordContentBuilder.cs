/*
 * Lets the user pick a .docx file from SharePoint as a content section through a
 * SharePointFileBrowser filtered to "docx". InitializePanel stores the metadata and prepares the
 * browser; the three-argument form also reselects a saved section's folder and file.
 * GetContentSection asks the templates service whether the chosen file is a Word content template.
 * An ordinary document becomes a WordContentSection, and a template becomes a
 * TemplateContentSection (if the user agrees) built from the template's server properties. Both
 * kinds take their options from the hosting Dialogs.ContentSectionBuilder form.
 */
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace Lormevik.DocGen.Office.ContentSectionBuilders
{
    /// <summary>
    /// Must be hosted in a Dialogs.ContentSectionBuilder form, because GetContentSection reads its
    /// lock, refresh and published options.
    /// </summary>
    public class WordContentBuilder : UserControl, IContentSectionBuilder 
    {

        /// <summary>
        /// Kept for the server URL that GetContentSection needs; it stays null until
        /// InitializePanel runs.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        private IContainer components;
        private SharePointFileBrowser SPFileBrowser;

        public string ContentSectionName
        {
            get
            {
                // Uses the file's Name, while GetContentSection names the section by DisplayText.
                return this.SPFileBrowser.SelectedFile.Name;
            }
        }

        public WordContentBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes data template controller.
        /// </summary>
        /// <param name="templateMetadata">Template metadata</param>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName)
        {
            try
            {
                
                // Errors from setting up the browser are caught below and shown to the user, not
                // rethrown.
                this._templateMetadata = templateMetadata;

                SPFileBrowser.InitializePanel(templateMetadata, "docx");

            }

            // Soap Exceptions
            catch (SoapException soapException)
            {
                // SOAP faults use their own helper. The other catches prefix the message with a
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
        /// After loading, it selects the saved folder path and then a file item by the URL's file
        /// name without extension; for example, a URL ending in "Intro.docx" gives "Intro".
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName, ContentSection contentSection)
        {
            try
            {
                this._templateMetadata = templateMetadata;

                SPFileBrowser.InitializePanel(templateMetadata, "docx");

                // Other section types, or null, leave the browser as it was initialized.
                WordContentSection contentSectionTemplateFile = contentSection as WordContentSection;

                if (contentSectionTemplateFile != null)
                {
                    this.SPFileBrowser.SelectFolderNodeByPath(contentSectionTemplateFile.FullPath);

                    // A missing folder raises a LormevikBusinessException that is shown below, and
                    // no file is selected.
                    if (this.SPFileBrowser.SelectedFolderNode == null)
                    {
                        throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ContentSectionNotFound", CultureInfo.CurrentCulture));
                    }

                    this.SPFileBrowser.SelectFileItemByText(Path.GetFileNameWithoutExtension(contentSectionTemplateFile.Url));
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
        /// Get Content Section Object
        /// </summary>
        /// <returns>Content Section</returns>
        public ContentSection GetContentSection()
        {
            // This method has no catch, so errors from either template-service call reach the
            // caller. It returns null when no file is chosen or the user declines.
            if (this.SPFileBrowser.SelectedFileItem == null)
            {
                return null;
            }

            // A file the service does not report as a template becomes a CCSDOC section.
            if (!ServiceManager.GetTemplateService(this._templateMetadata.ServerUrl).IsWordContentTemplate(this.SPFileBrowser.SelectedFile.Url, CultureInfo.CurrentCulture.LCID))
            {
                // FullPath and Url are what the three-argument InitializePanel later uses to
                // reselect the folder and the file. The Tag gets a fresh GUID on every call.
                WordContentSection wordContentSection = new WordContentSection
                {
                    Type = "CCSDOC",
                    Name = this.SPFileBrowser.SelectedFile.DisplayText,
                    FullPath = this.SPFileBrowser.SelectedFolderNode.FullPath,
                    Url = this.SPFileBrowser.SelectedFile.Url,
                    Tag = "CCSDOC_" + Guid.NewGuid().ToString(),
                    Refresh = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanRefresh,
                    Lock = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanLock,
                    UsePublished = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).UsePublished
                };
                return wordContentSection;
            }

            // For a template, the user decides whether to insert it as a template section.
            DialogResult dialogResult = MessageBox.Show(
                ResourceManager.GetGlobalResourceObject("Message_DocumentIsTemplate", CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject("Caption_DocumentTemplate", CultureInfo.CurrentCulture),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (dialogResult == DialogResult.Yes)
            {
                // Site, web and unique ids come from the template's server properties, not from
                // the metadata.
                byte[] templateProperties = ServiceManager.GetTemplateService(this._templateMetadata.ServerUrl).GetTemplatePropertiesByUrl(this.SPFileBrowser.SelectedFile.Url, CultureInfo.CurrentCulture.LCID);
                TemplateBase templateProp = Serialiser.DeserializeByteArray<TemplateBase>(templateProperties);
                TemplateContentSection contentSectionTemplateFile = new TemplateContentSection
                {
                    Type = "CCSTEMPLATE",
                    Name = this.SPFileBrowser.SelectedFile.DisplayText,
                    FullName = this.SPFileBrowser.SelectedFile.Name,
                    SiteID = templateProp.SiteID.ToString(),
                    Tag = "CCSTEMPLATE_" + Guid.NewGuid().ToString(),
                    TemplateUniqueID = templateProp.UniqueID,
                    WebID = templateProp.WebID.ToString(),
                    Lock = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanLock,
                    Refresh = ((this.Parent.FindForm() as Dialogs.ContentSectionBuilder)).CanRefresh,
                    FullPath = this.SPFileBrowser.SelectedFolderNode.FullPath
                };

                return contentSectionTemplateFile;
            }
            // The user answered No.
            return null;
        }

        /// <summary>
        /// Always throws NotSupportedException; restoring a section goes through InitializePanel.
        /// </summary>
        public void SetContentSection(ContentSection contentSection)
        {
            throw new NotSupportedException();
        }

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
        /// The file browser is docked to fill the whole panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SPFileBrowser = new SharePointFileBrowser();
            this.SuspendLayout();
            // 
            // SPFileBrowser
            // 
            this.SPFileBrowser.BackColor = Color.Transparent;
            this.SPFileBrowser.Dock = DockStyle.Fill;
            this.SPFileBrowser.Location = new Point(0, 0);
            this.SPFileBrowser.Name = "SPFileBrowser";
            this.SPFileBrowser.Size = new Size(526, 420);
            this.SPFileBrowser.TabIndex = 0;
            // 
            // WordContentBuilder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.SPFileBrowser);
            this.Name = "WordContentBuilderPanel";
            this.Size = new Size(526, 420);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
