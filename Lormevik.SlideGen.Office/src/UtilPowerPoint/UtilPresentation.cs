namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;

    using Lormevik.Generation.Common;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Reads and writes the presentation's custom document properties and content type (server
    /// metadata) properties. Errors are shown to the user rather than thrown.
    /// </summary>
    public static class UtilPresentation
    {
        #region Public Methods

        /// <summary>
        /// Returns the value of the first custom property named name (case-sensitive), or an empty
        /// string when it is missing, null or unreadable.
        /// </summary>
        public static string GetCustomProperty(Presentation presentation, string name)
        {
            try
            {
                DocumentProperties customProperties = presentation.CustomDocumentProperties as DocumentProperties;
                if (customProperties != null)
                {
                    foreach (DocumentProperty customProperty in customProperties)
                    {
                        if (customProperty.Name == name)
                            return customProperty.Value == null ? string.Empty : customProperty.Value.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Overwrites every existing custom property named name. An unknown name creates nothing.
        /// </summary>
        public static void SetCustomProperty(Presentation presentation, string name, object value)
        {
            try
            {
                DocumentProperties customProperties = presentation.CustomDocumentProperties as DocumentProperties;
                if (customProperties != null)
                {
                    foreach (DocumentProperty customProperty in customProperties)
                    {
                        if (customProperty.Name == name)
                            customProperty.Value = value;
                    }
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Sets the first content type property named name and stops; an unknown name changes
        /// nothing.
        /// </summary>
        public static void SetContentTypeProperty(Presentation presentation, string name, object value)
        {
            try
            {
                if (presentation.ContentTypeProperties == null)
                    return;
                foreach (MetaProperty metaProperty in presentation.ContentTypeProperties)
                {
                    if (metaProperty.Name == name)
                    {
                        metaProperty.Value = value;
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// The saved presentation file's bytes: downloaded when it was opened from a web address
        /// (through the SharePoint service if the direct download fails), else read through a
        /// temporary copy. Null after an error has been shown.
        /// </summary>
        public static byte[] GetPresentationBytes(TemplateMetadata templateMetadata)
        {
            try
            {
                string fullName = templateMetadata.OwnerPresentation.FullName;
                if (fullName.StartsWith("http"))
                {
                    try
                    {
                        return new WebClient { UseDefaultCredentials = true }.DownloadData(fullName);
                    }
                    catch
                    {
                        string content = ServiceManager.GetSharePointService(templateMetadata.ServerUrl).GetFile(templateMetadata.SiteId, templateMetadata.WebId, fullName, CultureInfo.CurrentCulture.LCID);
                        return Convert.FromBase64String(content);
                    }
                }

                string tempFile = CommonFunctions.GetTempFile(".pptx");
                File.Copy(fullName, tempFile, true);
                byte[] bytes = File.ReadAllBytes(tempFile);
                File.Delete(tempFile);
                return bytes;
            }
            catch (Exception e)
            {
                CommonFunctions.ManageException(e);
            }
            return null;
        }

        #endregion
    }
}
