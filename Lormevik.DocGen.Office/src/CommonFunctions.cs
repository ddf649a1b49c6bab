/*
 * Static helpers for Word documents built from templates kept on a server. Many methods get a
 * web-service proxy from ServiceManager for a server URL and make a call. On failure they usually
 * show a modal ErrorDialog through ShowError or ShowSoapError and return a fallback value instead
 * of throwing. Other helpers edit template metadata stored on the Word document, map
 * content-control tags to the data names they refer to, build temp files and placeholder images,
 * and read permission levels. The class's only own state is a shared Random; CanConnect resets
 * ServiceManager and leaves a SharePoint version set for later calls.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using HtmlAgilityPack;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.UtilWord;
using Lormevik.DocGen.Office.WSEngine;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Item = Microsoft.Office.Interop.Word.Document;

#endregion Imports

namespace Lormevik.DocGen.Office
{
    /// <summary>
    /// All methods are static, so the class holds no per-call state; its only field is the shared
    /// Random below.
    /// </summary>
    public class CommonFunctions
    {
        #region Private Members

        /// <summary>
        /// One Random is shared by every call to GetRandomHexNumber, so calls made in quick
        /// succession draw from one sequence instead of each building a new generator from a
        /// time-based seed that could repeat.
        /// </summary>
        private static Random _random = new Random();

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// Gets the temporary file.
        /// </summary>
        /// <returns></returns>
        public static string GetTempFile(string extension)
        {
            // This catch chain recurs in many methods here. A SoapException goes to ShowSoapError;
            // the three Lormevik exception types and any other exception go to ShowError with a
            // resource text chosen by type. Nothing is rethrown, so callers see only the fallback
            // return value, here an empty string.
            try
            {
                // Path.GetTempFileName creates an empty .tmp file in the temp folder and returns
                // its full path, which reserves the name.
                string tempFileName = Path.GetTempFileName();

                // Everything from the last dot on is replaced by extension, so the argument must
                // carry its own dot: C:\Temp\tmp1A2.tmp with ".jpg" gives C:\Temp\tmp1A2.jpg.
                tempFileName = tempFileName.Substring(0, tempFileName.LastIndexOf(".", StringComparison.Ordinal)) + extension;

                // Files go into a "Lormevik" subfolder of the temp folder, which is created on
                // first use.
                string tempDirectory = Path.Combine(Path.GetDirectoryName(tempFileName), "Lormevik");
                if (!Directory.Exists(tempDirectory))
                    Directory.CreateDirectory(tempDirectory);

                // For example, the result is C:\Temp\Lormevik\tmp1A2.jpg. The name is unique only
                // because the .tmp file in the parent folder reserved it.
                return Path.Combine(tempDirectory, Path.GetFileName(tempFileName));
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            // Reached only after an error dialog, so an empty string is the failure signal callers
            // must check for.
            return string.Empty;
        }

        /// <summary>
        /// Removes the metadata entry that a content control's tag refers to: chart and table
        /// definitions for WMLChart_ and WMLTable_ tags, content sections for the listed section
        /// prefixes. Tags matching neither family leave the metadata unchanged.
        /// </summary>
        public static void DeleteLinkedXml(TemplateMetadata templateMetadata, ContentControl contentControl)
        {
            // The tag is tested by substring for charts and tables but by prefix for content
            // sections.
            string tag = contentControl.Tag;
            // For chart and table tags, the text left after removing both prefixes must be a GUID,
            // as in WMLTable_ followed by a GUID. Anything else makes the Guid constructor throw,
            // and this method has no catch.
            if (tag.Contains("WMLChart_") || tag.Contains("WMLTable_"))
            {
                //Unlink the XML of the tag
                Guid uniqueId = new Guid(tag.Replace("WMLChart_", string.Empty).Replace("WMLTable_", string.Empty));

                // Chart and table definitions live together in one serialized
                // TemplateDataProperties stored under the name TemplateTableProperties. It is
                // read, changed in memory and written back whole by SaveProperties below, so a
                // removal takes effect only after that write.
                string tableProperties = UtilCustomXml.GetProperties(templateMetadata.OwnerDocument, "TemplateTableProperties");
                var templateTableProperties = Serialiser.DeserializeString<TemplateDataProperties>(tableProperties);
                if (tag.Contains("WMLChart_"))
                {
                    // Chart entries are matched by UniqueId against the GUID from the tag, and
                    // only the first match is removed.
                    var chart =
                        templateTableProperties.ChartProperties.FirstOrDefault(
                            cp => cp.UniqueId == uniqueId);
                    // When no entry has this id, chart is null and nothing matching is removed.
                    templateTableProperties.ChartProperties.Remove(chart);
                }
                else
                {
                    var table =
                        templateTableProperties.TableProperties.FirstOrDefault(
                            tp => tp.UniqueId == uniqueId);
                    // Table entries are looked up and removed the same way as chart entries above.
                    templateTableProperties.TableProperties.Remove(table);
                }
                UtilCustomXml.SaveProperties(templateMetadata.OwnerDocument, "TemplateTableProperties",
                                             Serialiser.SerializeToString(templateTableProperties));
            }
            else if (tag.StartsWith("DCCSDOC") || tag.StartsWith("CCSEXCEL") || tag.StartsWith("CCSGUIDEDCART") || tag.StartsWith("CCSHTML") || tag.StartsWith("CCSMULTIPLE") || tag.StartsWith("CCSRTF") || tag.StartsWith("STID_") || tag.StartsWith("CCSTEMPLATE") || tag.StartsWith("CCSDOC"))
            {
                //Content Section
                var contentSection = templateMetadata.Properties.ContentDefinition.Sections.FirstOrDefault(cs => cs.Tag == tag);
                // Sections are matched by exact tag equality, unlike the prefix tests that chose
                // this branch, and only the first match is removed. The change is persisted by
                // templateMetadata.SaveProperties, not by UtilCustomXml.
                templateMetadata.Properties.ContentDefinition.Sections.Remove(contentSection);
                //Save Template Properties
                templateMetadata.SaveProperties();
            }
        }

        /// <summary>
        /// Builds digits / 2 random bytes, writes each as two uppercase hex characters, and appends
        /// one extra random hex character when digits is odd. For digits = 5, two bytes such as
        /// 0x3F and 0xA0 give "3FA0", then Next(16) returning 12 adds "C", giving "3FA0C". Zero
        /// gives an empty string.
        /// </summary>
        public static string GetRandomHexNumber(int digits)
        {
            try
            {
                byte[] buffer = new byte[digits / 2];
                _random.NextBytes(buffer);
                // "X2" pads each byte to two characters, so 0x0A becomes "0A" and the length stays
                // exactly two per byte.
                string result = String.Concat(buffer.Select(x => x.ToString("X2")).ToArray());
                if (digits % 2 == 0)
                    return result;
                // Next(16) yields 0 to 15, which "X" writes as a single character from 0 to F.
                return result + _random.Next(16).ToString("X");
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Keeps only characters for which Char.IsDigit is true, in their original order: "ab12-3"
        /// gives "123", and a string with no digits gives an empty string. IsDigit also accepts
        /// decimal digits from other Unicode scripts. A null input throws from the foreach.
        /// </summary>
        public static string RemoveStringCharacters(string inputString)
        {
            string digits = string.Empty;

            foreach (char x in inputString)
            {
                if (Char.IsDigit(x))
                    digits = digits.ToString(CultureInfo.InvariantCulture) + x;
            }
            return digits;
        }

        /// <summary>
        /// Draws a white width-by-height placeholder with tagName in black at the top-left and a
        /// one-pixel black border, saves it to a new temp file and returns the path. Any failure
        /// shows a dialog and returns an empty string.
        /// </summary>
        public static string CreateImage(string tagName, int width, int height)
        {
            try
            {
                // If GetTempFile fails it has already shown its own dialog and returns an empty
                // string. That makes the later Save call throw into the catch chain here too, so
                // the user can see two dialogs.
                string fileName = GetTempFile(".jpg");

                // Width and height must be positive; otherwise the Bitmap constructor throws an
                // ArgumentException and the method falls through to the catch chain.
                Bitmap bmp = new Bitmap(width, height);
                System.Drawing.Font font = new System.Drawing.Font("Arial", 14);
                Graphics graphics = Graphics.FromImage(bmp);

                graphics.FillRectangle(Brushes.White, 0, 0, width, height);
                // The text is neither wrapped nor clipped, so a long tag name in 14-point Arial
                // runs past the right edge.
                graphics.DrawString(tagName, font, new SolidBrush(Color.Black), 0, 0);

                // Make a canvas image
                Bitmap originalBmp = new Bitmap(width, height);
                originalBmp = new Bitmap(originalBmp, new Size(width, height));

                graphics.DrawImage(originalBmp, 0, 30);
                // The border is drawn at width - 1 and height - 1 so its right and bottom edges
                // land on the last pixel column and row. For 200 by 50 it spans x 0 to 199 and y 0
                // to 49.
                graphics.DrawRectangle(new Pen(Brushes.Black), 0, 0, width - 1, height - 1);
                // Flush pushes any pending drawing to the bitmap before it is written to disk.
                graphics.Flush();
                bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
                return fileName;
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows the error modally. TopMost keeps the dialog above other windows, and the using
        /// block disposes it once the user closes it.
        /// </summary>
        public static void ShowError(string source, string message)
        {
            using (ErrorDialog dlg = new ErrorDialog(source, message))
            {
                dlg.TopMost = true;
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Same as ShowError, but the dialog is built from a single message through ErrorDialog's
        /// one-argument constructor.
        /// </summary>
        public static void ShowWarning(string errorMessage)
        {
            using (ErrorDialog dlg = new ErrorDialog(errorMessage))
            {
                dlg.TopMost = true;
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Pulls the ErrDesc fragment out of the SOAP fault message, parses it, and shows its
        /// ErrorType as the title and its Message as the text. If the fragment is missing or is not
        /// well-formed XML, the catch shows a generic system error with the whole fault message
        /// instead.
        /// </summary>
        public static void ShowSoapError(SoapException exception)
        {
            try
            {
                int startInnerXml = exception.Message.IndexOf("<ErrDesc>", 0, StringComparison.Ordinal);
                // The end index is the position of "</ErrDesc>" plus 9 + 1, which is that tag's
                // own length, so the fragment ends just after the closing tag. With "<ErrDesc>" at
                // 20 and "</ErrDesc>" at 80, the substring runs from 20 for 70 characters. Without
                // either tag, IndexOf gives -1 and Substring throws into the catch.
                int endInnerXml = exception.Message.IndexOf("</ErrDesc>", 0, StringComparison.Ordinal) + "</ErrDesc".Length + 1;
                string faultText = exception.Message.Substring(startInnerXml, endInnerXml - startInnerXml);
                XmlDocument xmlDocument = new XmlDocument();
                // A null XmlResolver stops LoadXml from resolving any external DTD or entity named
                // in the server's text.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(faultText);
                XmlNode typeNode = xmlDocument.SelectSingleNode("//ErrDesc/ErrorType");
                XmlNode messageNode = xmlDocument.SelectSingleNode("//ErrDesc/Message");

                // If either node is missing, no dialog is shown for this fault.
                if (typeNode != null && messageNode != null)
                {
                    // The type is compared case-insensitively by lowering both sides. External
                    // web-service errors have their message turned into friendlier HTTP error text
                    // by Tools; any other type has its message XML-decoded.
                    if (typeNode.InnerXml.ToLower() == "LormevikExternalWebServiceException".ToLower())
                    {
                        ShowError(typeNode.InnerXml, Tools.GetFriendlyHttpServerErrorMessage(messageNode.InnerXml, exception, CultureInfo.CurrentCulture));
                    }
                    else
                    {
                        ShowError(typeNode.InnerXml, Tools.DecodeXmlString(messageNode.InnerXml));
                    }
                }
            }
            catch (Exception)
            {
                // Fallback for any failure while parsing: both the title and the text come from
                // resources, followed by the raw fault message.
                ShowError(ResourceManager.GetGlobalResourceObject("LormevikSystemException", CultureInfo.CurrentCulture),
                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine +
                          exception.Message);
            }
        }

        #region Balloon Helpers

        /// <summary>
        /// Convenience overload with a fixed 200 by 150 size.
        /// </summary>
        public static void ShowLearnMoreBalloon(Form owner, Control referenceControl, string captionText, string bodyText, Image image)
        {
            ShowLearnMoreBalloon(owner, referenceControl, captionText, bodyText, 200, 150, image);
        }

        /// <summary>
        /// The caption image is cloned so the balloon holds its own copy and the caller may dispose
        /// its image independently; a null image means no caption image. The balloon closes on its
        /// own after AutoCloseTimeOut and is shown next to referenceControl, owned by owner.
        /// </summary>
        public static void ShowLearnMoreBalloon(Form owner, Control referenceControl, string captionText, string bodyText, int width, int height, Image image)
        {
            Image balloonImage = null;
            if (image != null)
            {
                balloonImage = image.Clone() as Image;
            }

            Balloon owningBalloon = new Balloon
            {
                AntiAlias = true,
                Style = eBallonStyle.Balloon,
                CaptionImage = balloonImage,
                CaptionText = captionText,
                Text = bodyText,
                Width = width,
                Height = height,
                AutoClose = true,
                ForeColor = Color.Black,
                AutoCloseTimeOut = 10,
                Owner = owner
            };

            owningBalloon.Show(referenceControl, false);
        }
        #endregion


        /// <summary>
        /// Returns false only when the server reports a version that differs from this assembly's
        /// version, whether older or newer. With no metadata, no server URL, or any error, it
        /// returns true.
        /// </summary>
        public static bool IsAddinVersionLatest(TemplateMetadata templateMetadata)
        {
            try
            {
                if (templateMetadata != null)
                {
                    if (!string.IsNullOrEmpty(templateMetadata.ServerUrl))
                    {
                        Engine engineService = ServiceManager.GetEngineService(templateMetadata.ServerUrl);
                        // System.Version equality needs every component to match, so a server
                        // string "4.2", whose build and revision are undefined, does not equal an
                        // assembly version 4.2.0.0. An unparsable string makes the constructor
                        // throw, which shows a dialog and still returns true.
                        var serverAddinVersion = new System.Version(engineService.GetServerVersion());
                        if (serverAddinVersion != Assembly.GetExecutingAssembly().GetName().Version)
                            return false;
                    }
                }
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// True only for metadata that names a server, a site, a web and a list and is not marked
        /// as merged. The checks run in order and the first failing one returns false.
        /// </summary>
        public static bool IsDocumentTemplate(TemplateMetadata templateMetadata)
        {
            if (templateMetadata == null)
                return false;
            if (templateMetadata.ServerUrl == string.Empty)
                return false;
            if (templateMetadata.SiteId == Guid.Empty)
                return false;
            if (templateMetadata.WebId == Guid.Empty)
                return false;
            if (templateMetadata.ListId == Guid.Empty)
                return false;

            if (templateMetadata.IsMerged)
                return false;
            return true;
        }

        /// <summary>
        /// Asks the templates service about the template identified by its parent list ID and
        /// unique ID from Properties, not by ListId. Every exception, including one from a null
        /// templateMetadata, is swallowed without a dialog, and the method returns true.
        /// </summary>
        public static bool GetTemplateCheckoutStatus(TemplateMetadata templateMetadata)
        {
            try
            {
                WSTemplates.Templates templatesService = ServiceManager.GetTemplateService(templateMetadata.ServerUrl);

                return templatesService.GetTemplateCheckoutStatus(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.Properties.ParentListID, templateMetadata.Properties.UniqueID, CultureInfo.CurrentCulture.LCID);
            }
            catch
            {

            }

            return true;
        }

        /// <summary>
        /// Returns GetTemplateCheckoutStatus unchanged, so a failed service call yields true here
        /// as well.
        /// </summary>
        public static bool IsDocumentEditable(TemplateMetadata templateMetadata)
        {
            try
            {
                return GetTemplateCheckoutStatus(templateMetadata);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns the list's field descriptions as rows of strings, or null after a dialog on
        /// failure. GetTagDataType reads column 0 of a row as the field name and column 2 as its
        /// type.
        /// </summary>
        public static string[][] GetTemplateFields(TemplateMetadata templateMetadata)
        {
            string[][] fields = null;
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                fields = sharePoint.GetSharePointListFieldsInfo(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, false, true, true, CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return fields;
        }

        /// <summary>
        /// Searches each data source in order and returns the type of the first matching tag. Only
        /// if none matches are the optional listFields rows searched by exact name, with column 2
        /// converted by Tools.GetXMLDataType. With no match anywhere, the result is an empty
        /// string.
        /// </summary>
        public static string GetTagDataType(TemplateMetadata templateMetadata, string tagName, string[][] listFields = null)
        {
            var sources = templateMetadata.Properties.DataSourcesDefinition;

            foreach (var source in sources.DataSources)
            {
                Tag tag = source.FindTagByName(tagName);

                if (tag != null)
                    return tag.Type;
            }

            if (listFields != null)
            {
                foreach (var field in listFields)
                {
                    if (field[0] == tagName)
                        return Tools.GetXMLDataType(field[2]);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Probes the server with the admin service's Ping, first as SharePoint version "15" and
        /// again as "14" only if that attempt throws. A false from the first Ping is returned as is
        /// and does not trigger the second attempt. No version is restored afterwards, so
        /// ServiceManager is left with whichever version was set last.
        /// </summary>
        public static bool CanConnect(string spServerUrl)
        {
            try
            {
                ServiceManager.Clear();
                ServiceManager.SetSharePointVersion("15");

                SharePointAdmin admin = ServiceManager.GetSharePointAdminService(spServerUrl);

                return admin.Ping();
            }
            catch (Exception exception)
            {
                try
                {
                    ServiceManager.Clear();
                    ServiceManager.SetSharePointVersion("14");

                    SharePointAdmin admin = ServiceManager.GetSharePointAdminService(spServerUrl);

                    return admin.Ping();
                }
                catch (Exception exception1)
                {
                    // When both attempts fail, one dialog lists the second error and then the
                    // first, and false is returned.
                    ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception1.Message + Environment.NewLine + exception.Message);
                }
            }
            return false;
        }

        public static bool IsAssociationListAvailable(TemplateMetadata templateMetadata)
        {
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                return sharePoint.IsAssociationListAvailable(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, CultureInfo.CurrentCulture.LCID);
            }
            catch (Exception e)
            {
                // We don't want to throw errors for this function because we want to continue even
                // if the application it not licensed.
                return true;
            }
        }
        /// <summary>
        /// Fetches the current license as bytes from the admin service and deserializes it;
        /// failures show a dialog and return null. An exception outside the handled types whose
        /// message contains "401" is instead rethrown as UnauthorizedAccessException with no
        /// dialog. A SoapException never reaches that test because its own handler runs first.
        /// </summary>
        public static License GetCurrentLicense(string serverUrl)
        {
            try
            {
                SharePointAdmin sharePointAdmin = ServiceManager.GetSharePointAdminService(serverUrl);
                return Serialiser.DeserializeByteArray<License>(sharePointAdmin.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();
                }
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return null;
        }

        public static string GetLicenseErrors(TemplateMetadata templateMetadata)
        {
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                string validationMessage = sharePoint.GetLicenseErrors(CultureInfo.CurrentCulture.LCID);
                // The text is cut after the first ']', dropping a bracketed prefix: "[E12] License
                // expired" becomes " License expired", with the leading space kept. Without a ']',
                // IndexOf gives -1, the index becomes 0, and the whole text is returned.
                var index = validationMessage.IndexOf(']') + 1;
                return validationMessage.Substring(index, validationMessage.Length - index);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// False means either an invalid license or a failed call; in the second case a dialog has
        /// already been shown.
        /// </summary>
        public static bool IsLicenseValid(TemplateMetadata templateMetadata)
        {
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                return sharePoint.IsLicenseValid(CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Parses metaData, appends a new element named propertyName to the first Section element
        /// in document order, and writes the result back through the ref parameter.
        /// "&lt;Root&gt;&lt;Section&gt;&lt;A&gt;1&lt;/A&gt;&lt;/Section&gt;&lt;/Root&gt;" with B
        /// and 2 becomes
        /// "&lt;Root&gt;&lt;Section&gt;&lt;A&gt;1&lt;/A&gt;&lt;B&gt;2&lt;/B&gt;&lt;/Section&gt;&lt;/Root&gt;".
        /// Without any Section element, metaData is left unchanged.
        /// </summary>
        public static void AddSectionProperty(ref string metaData, string propertyName, string propertyValue)
        {
            XmlDocument xmlDocMain = new XmlDocument();
            xmlDocMain.XmlResolver = null;
            xmlDocMain.LoadXml(metaData);
            XmlNodeList sectionNodeList = xmlDocMain.GetElementsByTagName("Section");
            if (sectionNodeList.Count > 0)
            {
                XmlNode parentNode = sectionNodeList[0];
                XmlElement xmlName = xmlDocMain.CreateElement(propertyName);
                // InnerXml parses propertyValue as markup, so a value containing '<' or '&' must
                // be well-formed XML or escaped; otherwise an XmlException propagates to the
                // caller, since this method has no catch.
                xmlName.InnerXml = propertyValue;
                parentNode.AppendChild(xmlName);
                // PreserveWhitespace is off by default, so insignificant whitespace in the
                // original metaData does not survive the round trip.
                metaData = xmlDocMain.OuterXml;
            }
        }

        /// <summary>
        /// Asks UtilContentControl for a parent content control matching these two prefixes,
        /// returns true when it is a repeating object, and sets parentSectionName to the name it
        /// repeats over. With no control found, the result is false and the name is empty.
        /// </summary>
        public static bool IsRepeatingObjectInSelection(TemplateMetadata templateMetadata, string tagPrefix, out string parentSectionName)
        {
            bool RepeatObjectFound = false;
            parentSectionName = string.Empty;
            List<string> filterList = new List<string>();
            filterList.Add("WMLRSection_");
            filterList.Add("WMLTable_");
            var selectedContentControl = UtilContentControl.GetFirstParentContentControl(templateMetadata.OwnerDocument, filterList);

            if (selectedContentControl != null && selectedContentControl.Tag != null)
            {
                if (selectedContentControl.Tag.StartsWith("WMLRSection_"))
                {
                    RepeatObjectFound = true;
                    // WMLRSection_Orders gives Orders. Replace removes the prefix wherever it
                    // occurs, not only at the start.
                    parentSectionName = selectedContentControl.Tag.Replace("WMLRSection_", string.Empty);
                }
                else
                {
                    // A control whose tag starts with the caller's own prefix returns false early,
                    // leaving parentSectionName empty.
                    if (selectedContentControl.Tag.StartsWith(tagPrefix))
                        return false;
                    RepeatObjectFound = true;
                    // Any other match counts as repeating, and its bound name is resolved through
                    // the table or chart metadata.
                    parentSectionName = GetLinkedTableTagName(templateMetadata.OwnerDocument, selectedContentControl.Tag);
                }
            }
            return RepeatObjectFound;
        }

        /// <summary>
        /// Returns the InnerText of the first direct child whose Name equals xmlChildNodeName
        /// exactly, case-sensitively and including any namespace prefix, or null when there is
        /// none. Deeper descendants are not searched, and InnerText joins all text inside that
        /// child.
        /// </summary>
        public static string GetXmlChildValue(XmlNode xmlRootNode, string xmlChildNodeName)
        {

            foreach (XmlNode node in xmlRootNode.ChildNodes)
            {
                if (node.Name == xmlChildNodeName)
                    return (node.InnerText);
            }
            return null;
        }

        /// <summary>
        /// Maps a content-control tag to the data tag name it is bound to. Table and chart tags
        /// carry a GUID looked up in the serialized TemplateTableProperties. WMLRepeat_ and
        /// WMLRSection_ tags carry the name after the prefix, and WMLRCond_ and WMLRStyle_ tags
        /// carry it as the second underscore-separated part. Anything unmatched, including a GUID
        /// with no entry, gives an empty string.
        /// </summary>
        public static string GetLinkedTableTagName(Item document, string tag)
        {
            string tableProperties = UtilCustomXml.GetProperties(document, "TemplateTableProperties");
            var templateTableProperties = Serialiser.DeserializeString<TemplateDataProperties>(tableProperties);
            if (!string.IsNullOrEmpty(tag))
            {
                // Table and chart tags are resolved only when some table-properties text exists;
                // otherwise they fall through the other prefix checks and return an empty string.
                if (!string.IsNullOrEmpty(tableProperties) && tag.StartsWith("WMLTable_"))
                {
                    // As in DeleteLinkedXml, the text after the prefix must be a GUID or the
                    // constructor throws, and there is no catch here.
                    Guid tableId = new Guid(tag.Replace("WMLTable_", string.Empty));
                    var tableProps =
                        (from tableSection in templateTableProperties.TableProperties where tableSection.UniqueId == tableId select tableSection).FirstOrDefault();
                    if (tableProps != null)
                    {
                        return tableProps.TagName;
                    }
                }
                else if (!string.IsNullOrEmpty(tableProperties) && tag.StartsWith("WMLChart_"))
                {
                    Guid tableId = new Guid(tag.Replace("WMLChart_", string.Empty));
                    var tableProps =
                        (from tableSection in templateTableProperties.ChartProperties where tableSection.UniqueId == tableId select tableSection).FirstOrDefault();

                    if (tableProps != null)
                    {
                        return tableProps.TagName;
                    }
                }
                else if (tag.StartsWith("WMLRepeat_"))
                {
                    return tag.Replace("WMLRepeat_", string.Empty);
                }
                else if (tag.StartsWith("WMLRSection_"))
                {
                    return tag.Replace("WMLRSection_", string.Empty);
                }
                else if (tag.StartsWith("WMLRCond_"))
                {
                    // Split keeps only the text up to the next underscore: WMLRCond_Orders_2 gives
                    // Orders, and a name that itself contains an underscore is cut at it.
                    return tag.Split('_')[1];
                }
                else if (tag.StartsWith("WMLRStyle_"))
                {
                    return tag.Split('_')[1];
                }
            }
            return string.Empty;
        }



        /// <summary>
        /// Works out the current user's name, sends it with the template's serialized permission
        /// list to the SharePoint service, and returns the permissions the server computes for that
        /// user. Failures show a dialog and return null, except that an unhandled exception type
        /// whose message mentions 401 is rethrown as UnauthorizedAccessException.
        /// </summary>
        public static Permissions GetCurrentUserPermission(string serverUrl, TemplateBase templateProperties)
        {
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(serverUrl);
                string currentUserName = string.Empty;
                // We can not use any authentication apart from default on its service, This generates
                // runtime error
                // So we are using another service from SharePoint as Default Authentication
                if (UserSecurity.GetInstance().UserAuthenticationType == UserSecurity.AuthenticationType.Federated)
                {
                    currentUserName = GetCurrentUserFromSharePoint(serverUrl, templateProperties);

                    // GetCurrentUserFromSharePoint returns null after its own dialog on failure;
                    // that null is then sent to the server as the name without being normalized.
                    if (!string.IsNullOrEmpty(currentUserName))
                    {
                        currentUserName = Tools.GetSafeLoginName(currentUserName);
                    }
                }
                else
                {
                    // Outside federated mode the name is the signed-in user name held by the
                    // UserSecurity instance.
                    currentUserName = UserSecurity.GetInstance().CurrentSignedInUserName;
                }
                // Permissions travel as serialized byte arrays in both directions, so the
                // Serialiser format must match what the server reads and writes.
                byte[] tempPermissionsList =
                    Serialiser.SerializeToByteArray(templateProperties.Permissions);
                byte[] currentPermission = sharePoint.GetCurrentUserPermission(
                    templateProperties.SiteID,
                    tempPermissionsList, currentUserName,
                    CultureInfo.CurrentCulture.LCID);
                return Serialiser.DeserializeByteArray<Permissions>(currentPermission);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();

                }

                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return null;
        }

        /// <summary>
        /// Asks SharePoint for the name under which it sees the current user on the given site.
        /// Failures return null after a dialog, with the same 401 rethrow as GetCurrentLicense.
        /// </summary>
        public static string GetCurrentUserFromSharePoint(string serverUrl, TemplateBase templateProperties)
        {
            try
            {
                SharePoint sharePoint = ServiceManager.GetSharePointService(serverUrl);
                return sharePoint.GetCurrentUserFromSharePoint(
                        templateProperties.SiteID,
                        CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException exception)
            {
                ShowSoapError(exception);
            }
            catch (LormevikBusinessException exception)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();
                }
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return null;
        }

        /// <summary>
        /// Checks if current user is allowed access to this feature
        /// depends on templateMetadata.Permissions only
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <returns></returns>
        public static bool IsFeatureAllowed(TemplateMetadata templateMetadata)
        {
            // Only an explicit None permission blocks the feature; missing metadata or missing
            // permissions count as allowed.
            if (templateMetadata != null && templateMetadata.Permissions != null)
            {
                if (templateMetadata.Permissions.TemplatePermission ==
                    Generation.Common.Enumerations.TemplatePermission.None)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check if current user has Admin and/or Edit Permissions
        /// depends on templateMetadata.Permissions only
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <returns></returns>
        public static bool IsAdminFeatureAllowed(TemplateMetadata templateMetadata)
        {
            // All and Edit allow the feature and any other level denies it. As in
            // IsFeatureAllowed, missing metadata or permissions count as allowed.
            if (templateMetadata != null && templateMetadata.Permissions != null)
            {
                if (templateMetadata.Permissions.TemplatePermission ==
                    Generation.Common.Enumerations.TemplatePermission.All)
                    return true;
                if (templateMetadata.Permissions.TemplatePermission !=
                    Generation.Common.Enumerations.TemplatePermission.Edit)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gets a list of template administrators. This function returns the template.properties.permissions
        /// only, it does not check sharepoint for any additions to that
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <returns></returns>
        public static string GetAdministrators(TemplateMetadata templateMetadata)
        {
            // Lists users holding Edit permission, but not All, from the template's stored
            // permissions, with duplicates removed by DistinctItemComparer, and joins them in
            // English: three users give "A, B and C", and two give "A and B".
            string administrators = string.Empty;
            List<Permissions> adminPermissions =
                templateMetadata.Properties.Permissions.Where(
                    p =>
                    p.TemplatePermission ==
                    Generation.Common.Enumerations.TemplatePermission.Edit).Distinct(
                        new DistinctItemComparer()).ToList();

            foreach (Permissions permission in adminPermissions)
            {
                if (!string.IsNullOrEmpty(administrators))
                {
                    // A separator goes before every name except the first; the last name gets "
                    // and " and the others ", ". For A, B, C the result builds as "A", then index
                    // 1 of 3 adds ", " giving "A, B", then index 2, the last, adds " and " giving
                    // "A, B and C".
                    var i = adminPermissions.IndexOf(permission);
                    if (i == adminPermissions.Count - 1)
                        administrators += " and ";
                    else
                        administrators += ", ";
                }
                administrators += permission.User;
            }
            return administrators;
        }

        /// <summary>
        /// Displays a correct error message regardless of the type of exception
        /// </summary>
        /// <param name="ex"></param>
        public static void ManageException(Exception ex)
        {
            // Uses the same titles and resource texts as the catch chains elsewhere in this class,
            // so code that catches an exception itself can report it the same way. A business
            // exception is tested before a validation one, and anything else counts as a system
            // error.
            if (ex is SoapException)
            {
                ShowSoapError(ex as SoapException);
            }
            else
            {
                var exceptionTitle = "LormevikSystemException";
                var exceptionMessage = "ExceptionMessage_System";
                if (ex is LormevikBusinessException)
                {
                    exceptionTitle = "LormevikBusinessException";
                    exceptionMessage = "ExceptionMessage_Business";
                }
                else if (ex is LormevikValidationException)
                {
                    exceptionTitle = "LormevikValidationException";
                    exceptionMessage = "ExceptionMessage_Validation";
                }
                ShowError(exceptionTitle,
                    ResourceManager.GetGlobalResourceObject(exceptionMessage, CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Determines if the path is Local or On Web Server
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        public static bool IsLocalPath(string p)
        {
            // Uri.IsFile is true for the file scheme, which covers absolute local paths such as
            // C:\docs\a.docx and UNC paths such as \\server\share\a.docx; an http or https address
            // gives false. A relative path makes the Uri constructor throw UriFormatException and
            // null throws ArgumentNullException; neither is caught here.
            return new Uri(p).IsFile;
        }

        #endregion Public Methods
    }
}
