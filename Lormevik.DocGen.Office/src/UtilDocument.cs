/*
 * Reads and writes named custom and content-type properties on a Word document, opens documents,
 * picks the one the user is viewing, and fetches a document's raw bytes over HTTP, through a
 * SharePoint web service, or from the local file system. Most methods show a caught failure to the
 * user through CommonFunctions and then return a neutral value (empty string, null, or nothing)
 * instead of throwing, so callers must check results rather than rely on exceptions.
 * GetActiveDocument is the exception: it drops failures without a message. No state is kept
 * between calls; each method works only on the Word objects and metadata passed in.
 */
namespace Lormevik.DocGen.Office
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using Lormevik.DocGen.Office.WSSharePoint;
    using Lormevik.SystemFramework.Exceptions;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Web.Services.Protocols;
    using ResourceManager = Lormevik.Generation.Common.ResourceManager;


    public static class UtilDocument
    {

        /// <summary>
        /// Looks up a custom document property by exact, case-sensitive name and returns the first
        /// match's value as text. A property whose value is null gives an empty string, as do a
        /// missing property, a missing collection and any caught error, so an empty result does not
        /// tell these cases apart.
        /// </summary>
        public static string GetCustomProperty(Document document, string condName)
        {
            try
            {
                if (document.CustomDocumentProperties != null)
                {
                    // The COM collection is cast with 'as', so an object of another type gives
                    // null and the lookup is skipped rather than throwing.
                    DocumentProperties customProperties = document.CustomDocumentProperties as DocumentProperties;
                    if (customProperties != null)
                    {
                        foreach (DocumentProperty customProp in customProperties)
                        {
                            if (customProp.Name == condName)
                            {
                                // Value comes back from COM as a boxed .NET object, and ToString
                                // formats numbers and dates with the current culture.
                                return customProp.Value == null ? string.Empty : customProp.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (SoapException soapException)
            {
                // SOAP faults get their own display. The Lormevik business, system and validation
                // types below each put a localized resource text before their message, and any
                // other exception is shown as a system error. The same handler order recurs in the
                // methods below.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusEx.Message);
            }
            catch (LormevikSystemException lormevikSysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSysEx.Message);
            }
            catch (LormevikValidationException lormevikValEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            // Reached when no property matched or after an error was shown.
            return string.Empty;
        }

        /// <summary>
        /// Assigns newValue to the custom property whose name matches exactly. The loop does not
        /// stop at the first match, so every property with that name is set. If none matches,
        /// nothing is created and the call has no effect.
        /// </summary>
        public static void SetCustomProperty(Document document, string condName, object newValue)
        {
            try
            {
                if (document.CustomDocumentProperties != null)
                {
                    DocumentProperties customProperties = document.CustomDocumentProperties as DocumentProperties;
                    if (customProperties != null)
                    {
                        foreach (DocumentProperty customProp in customProperties)
                        {
                            if (customProp.Name == condName)
                            {
                                customProp.Value = newValue;
                            }
                        }
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusEx.Message);
            }
            catch (LormevikSystemException lormevikSysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSysEx.Message);
            }
            catch (LormevikValidationException lormevikValEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Sets the first content-type property whose name matches exactly. A property that throws
        /// while being read or written is skipped by the inner empty catch and the search continues
        /// with the next one, so such a failure shows no message, and the method ends silently if
        /// no later property matches.
        /// </summary>
        public static void SetContentTypeProperty(Document document, string propName, object propValue)
        {
            try
            {
                if (document.ContentTypeProperties != null)
                {
                    MetaProperties contetTypeProperties = document.ContentTypeProperties;
                    foreach (MetaProperty ctProp in contetTypeProperties)
                    {
                        try
                        {
                            if (ctProp.Name == propName)
                            {
                                ctProp.Value = propValue;
                                // Returning here leaves any later property with the same name
                                // untouched.
                                return;
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusEx.Message);
            }
            catch (LormevikSystemException lormevikSysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSysEx.Message);
            }
            catch (LormevikValidationException lormevikValEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Returns the full bytes of the template's owner document, or null after showing an error.
        /// A name starting with "http" is fetched remotely, and anything else is read as a local
        /// path.
        /// </summary>
        public static byte[] GetDocumentBytes(TemplateMetadata templateMetadata)
        {
            try
            {
                if (templateMetadata.OwnerDocument.FullName.StartsWith("http"))
                {
                    // Option 1
                    try
                    {
                        WebClient client = new WebClient();
                        // The download authenticates with the credentials of the current Windows
                        // user.
                        client.UseDefaultCredentials = true;
                        return client.DownloadData(templateMetadata.OwnerDocument.FullName);
                    }
                    catch
                    {
                        // Any failure of the direct download falls back to the SharePoint GetFile
                        // web call, whose Base64 text result is decoded below. An error in this
                        // fallback goes on to the outer handlers.
                        SharePoint server = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                        string serverRelativeUrl = templateMetadata.OwnerDocument.FullName;
                        if (templateMetadata.ServerUrl.ToLower().StartsWith("https")
                             && serverRelativeUrl.Replace("http", "https").ToLower().StartsWith(templateMetadata.ServerUrl.ToLower()))
                        {
                            serverRelativeUrl = serverRelativeUrl.Replace("http", "https");
                        }

                        string content = server.GetFile(templateMetadata.SiteId, templateMetadata.WebId,
                                                         serverRelativeUrl,
                                                         CultureInfo.CurrentCulture.LCID);
                        return Convert.FromBase64String(content);
                    }
                }

                // Else
                string tempFile = CommonFunctions.GetTempFile(".xml");
                // The local file is copied to a temporary path from CommonFunctions.GetTempFile,
                // its bytes are read from that copy, and the copy is deleted afterwards.
                File.Copy(templateMetadata.OwnerDocument.FullName, tempFile, true);

                byte[] content2 = File.ReadAllBytes(tempFile);
                File.Delete(tempFile);

                return content2;
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusEx.Message);
            }
            catch (LormevikSystemException lormevikSysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSysEx.Message);
            }
            catch (LormevikValidationException lormevikValEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            // Reached only after an error was shown.
            return null;
        }

        /// <summary>
        /// Opens the file at path in the given Word instance and returns the document, or null
        /// after showing an error. Documents.Open takes sixteen optional by-reference arguments,
        /// and Missing.Value lets Word use its default for each. Only the file name and the third
        /// argument, ReadOnly, are given, so the document opens editable.
        /// </summary>
        public static Document OpenDocument(string path, Application wordApp)
        {
            try
            {
                object oMissing = Missing.Value;
                object oFalse = false;
                object objPath = path;
                return wordApp.Documents.Open(
                   ref objPath,
                   ref oMissing,
                   ref oFalse,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing,
                   ref oMissing);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // A COMException from Open is shown with the ExceptionMessage_CannotOpenDocument
                // text, formatted with the path and the COM message. This handler is placed first
                // so the general Exception handler does not catch it.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine +
                                               string.Format(ResourceManager.GetGlobalResourceObject("ExceptionMessage_CannotOpenDocument", CultureInfo.CurrentCulture), path, ex.Message));
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusEx.Message);
            }
            catch (LormevikSystemException lormevikSysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSysEx.Message);
            }
            catch (LormevikValidationException lormevikValEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                                               "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the document the user is looking at, or null. A Protected View window takes
        /// priority because its document is not reached through ActiveDocument. Documents.Count is
        /// checked first because ActiveDocument throws when no document is open. Any exception is
        /// swallowed without a message.
        /// </summary>
        public static Document GetActiveDocument(Application application)
        {
            Document document = null;

            try
            {
                if (application.ActiveProtectedViewWindow != null)
                {
                    document = application.ActiveProtectedViewWindow.Document;
                }
                else if (application.Documents.Count > 0)
                {
                    document = application.ActiveDocument;
                }
            }
            catch (Exception)
            {
            }

            return document;
        }
    }
}
