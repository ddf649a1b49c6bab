/*
 * Provides static helpers for code that works with PowerPoint presentations and the template web
 * services: temp file paths, random hex strings, removal of the metadata behind chart, table and
 * section shapes, template and permission checks, license and version queries, and modal error
 * display. Most service wrappers get a proxy from ServiceManager for the template's ServerUrl and
 * pass the current culture's LCID. When a call fails, the exception goes to ShowSoapError or
 * ShowError, and the method returns a neutral default such as an empty string, null, true or
 * false. The caller therefore sees a dialog rather than an exception, except on the "401" paths,
 * which throw UnauthorizedAccessException. The only shared state in this class is the single
 * Random used for hex strings.
 */
using System;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SlideGen.Office.WSEngine;
using Lormevik.SlideGen.Office.WSSharePoint;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SlideGen.Office.WSTemplates;
using Lormevik.SystemFramework.Exceptions;
using System.Linq;
using System.Reflection;

namespace Lormevik.SlideGen.Office
{
    /// <summary>
    /// Every member is static, and the only state is the Random field below.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// One instance serves every call to GetRandomHexNumber, so successive calls continue one
        /// sequence instead of each creating a new generator.
        /// </summary>
        private static Random _random = new Random();

        /// <summary>
        /// Builds a path in a "Lormevik" subfolder of the system temp directory. The file name
        /// comes from a fresh temp file name with its ending replaced. On any exception it shows
        /// the matching error dialog and returns an empty string, so a caller must check for empty
        /// before using the path.
        /// </summary>
        public static string GetTempFile(string extension)
        {
            try
            {
                // Path.GetTempFileName creates a zero-byte .tmp file in the temp folder as a side
                // effect. Only its name is reused below, and that file is left where it is.
                var tempFile = System.IO.Path.GetTempFileName();
                // Swaps the ".tmp" ending of the generated name for the given extension, which
                // should include its dot. For example, "C:\Temp\tmpA1B2.tmp" with ".pptx" gives
                // "C:\Temp\Lormevik\tmpA1B2.pptx". The returned path is not created here.
                tempFile = tempFile.Substring(0, tempFile.LastIndexOf(".", StringComparison.Ordinal)) + extension;

                // GetDirectoryName of the adjusted path is the temp folder itself, so the
                // subfolder sits directly beneath it.
                var root = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempFile), "Lormevik");

                // The existence check avoids calling CreateDirectory when the subfolder is already
                // there from an earlier call.
                if (!System.IO.Directory.Exists(root))
                {
                    System.IO.Directory.CreateDirectory(root);
                }

                // Only the file name part is kept, so the result is the subfolder joined with a
                // name such as "tmpA1B2.pptx".
                return System.IO.Path.Combine(root, System.IO.Path.GetFileName(tempFile));
            }
            catch (SoapException soapException)
            {
                // These handlers are the pattern repeated throughout this class. SOAP faults go to
                // ShowSoapError. Each Lormevik exception type gets a dialog titled with the type
                // name, whose body is the current culture's resource text for that kind followed
                // by the exception message. The general Exception handler comes last, so it
                // catches only what the specific handlers did not.
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                // Any other exception type is reported under the system title and text, for
                // example an IO failure while creating the folder.
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            // Reached only after a dialog has been shown.
            return string.Empty;
        }

        /// <summary>
        /// Returns exactly "digits" uppercase hex characters. Each whole byte gives two characters,
        /// and an odd count adds one character for a value from 0 to 15. Example: digits 5
        /// allocates 2 bytes, say 0x3F and 0xA0, giving "3FA0"; Next(16) then returns 7 and the
        /// result is "3FA07". A count of zero gives an empty string.
        /// </summary>
        public static string GetRandomHexNumber(int digits)
        {
            try
            {
                // Integer division drops the odd digit, which the odd branch below restores. A
                // negative count fails here, and that failure ends in the general handler with a
                // dialog and an empty result.
                var buffer = new byte[digits / 2];
                _random.NextBytes(buffer);
                // "X2" pads each byte to two uppercase characters, so 0x0A becomes "0A" and the
                // length stays exactly twice the byte count.
                var result = string.Concat(buffer.Select(x => x.ToString("X2")).ToArray());
                if (digits % 2 == 0)
                {
                    return result;
                }
                // "X" with no width gives a single character because Next(16) is at most 15.
                return result + _random.Next(16).ToString("X");
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            // Reached only after a dialog has been shown.
            return string.Empty;
        }

        /// <summary>
        /// Removes the metadata entry behind a shape, choosing the case from the shape's tags in a
        /// fixed order: a chart tag first, then a content-section prefix, then a table ID. Only the
        /// first matching case acts, and it writes its change back before returning. A shape that
        /// matches none of the cases changes nothing.
        /// </summary>
        public static void DeleteLinkedXml(TemplateMetadata templateMetadata, Shape shape)
        {
            // Chart and table entries live in a custom XML part named "TemplateTableProperties" of
            // the owning presentation, which is read and deserialized here before any branch runs.
            // Content sections live in templateMetadata.Properties instead.
            var metadata = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(templateMetadata.OwnerPresentation, "TemplateTableProperties"));
            var tag = shape.Tags["TAG"];
            var tableid = shape.Tags["TABLEID"];

            // Contains, not StartsWith, selects the chart case. Replace then removes every
            // "SMLChart_" occurrence, and the rest must parse as a GUID, or the Guid constructor
            // throws out of this method.
            if (tag.Contains("SMLChart_"))
            {
                // This is the ChartProperties Data.
                var uniqueId = new Guid(tag.Replace("SMLChart_", string.Empty));
                var propertyToRemove = metadata.ChartProperties.FirstOrDefault(tp => tp.UniqueId == uniqueId);

                // Removal changes only the deserialized object. The document changes only through
                // the SaveProperties call, which reserializes the whole object into the same part.
                metadata.ChartProperties.Remove(propertyToRemove);
                UtilCustomXml.SaveProperties(templateMetadata.OwnerPresentation, "TemplateTableProperties", Serialiser.SerializeToString(metadata));
                return;
            }

            // The four prefixes are tested with the culture-sensitive StartsWith(string) overload.
            // The section itself is then matched on its full tag, not on the prefix.
            if (tag.StartsWith("CCSPPT") || tag.StartsWith("CCSTEMPLATE") || tag.StartsWith("CCSMULTIPLE") || tag.StartsWith("CCSGUIDEDCART"))
            {
                // This is the CCS or Template or Guided Cart Data.
                var contentSection = templateMetadata.Properties.ContentDefinition.Sections.FirstOrDefault(cs => cs.Tag == tag);

                templateMetadata.Properties.ContentDefinition.Sections.Remove(contentSection);
                // Persists through the template metadata's own save, not through the custom XML
                // part used by the other two branches.
                templateMetadata.SaveProperties();
                return;
            }

            // Reached only when the tag matched neither earlier case. The TABLEID tag must then
            // hold a GUID string, or the Guid constructor throws.
            if (!string.IsNullOrEmpty(tableid))
            {
                // This is the TableProperties data.
                var uniqueId = new Guid(tableid);
                var propertyToRemove = metadata.TableProperties.FirstOrDefault(tp => tp.UniqueId == uniqueId);

                metadata.TableProperties.Remove(propertyToRemove);
                UtilCustomXml.SaveProperties(templateMetadata.OwnerPresentation, "TemplateTableProperties", Serialiser.SerializeToString(metadata));
            }
        }

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts, in their original order, and drops
        /// everything else. Example: "A1-b23" gives "123", and a string with no digits gives an
        /// empty string. IsDigit also accepts decimal digits from other scripts. A null input
        /// throws as soon as the loop starts.
        /// </summary>
        public static string RemoveStringCharacters(string inputString)
        {
            var debug = string.Empty;
            foreach (var character in inputString)
            {
                if (char.IsDigit(character))
                {
                    debug += character;
                }
            }

            return debug;
        }

        /// <summary>
        /// Shows a modal ErrorDialog above other windows and blocks until the user closes it. The
        /// using block disposes the dialog afterwards.
        /// </summary>
        public static void ShowError(string errorType, string errorMessage)
        {
            using (ErrorDialog error = new ErrorDialog(errorType, errorMessage))
            {
                error.TopMost = true;
                error.ShowDialog();
            }
        }

        /// <summary>
        /// Displays the same way as ShowError but uses the single-argument ErrorDialog constructor,
        /// so no error type is passed.
        /// </summary>
        public static void ShowWarning(string errorMessage)
        {
            using (ErrorDialog error = new ErrorDialog(errorMessage))
            {
                error.TopMost = true;
                error.ShowDialog();
            }
        }

        /// <summary>
        /// Pulls the &lt;ErrDesc&gt; fragment out of the fault message, parses it as XML and shows
        /// its ErrorType and Message in a dialog. Any failure while extracting or parsing falls to
        /// the handler below, which shows the raw message under the system title.
        /// </summary>
        public static void ShowSoapError(SoapException exception)
        {
            //Service could be throwing a fault due to the configuration/permissions
            //Get the actual error description from the reply
            try
            {
                var index = exception.Message.IndexOf("<ErrDesc>", 0, StringComparison.Ordinal);
                // The end index is the start of "</ErrDesc>", plus 9 for "</ErrDesc", plus 1 for
                // ">", so it lands just past the closing tag. Example: with the opening tag at 6
                // and the closing tag at 30, the end is 40, and the substring runs from 6 for 34
                // characters.
                var lastindex = exception.Message.IndexOf("</ErrDesc>", 0, StringComparison.Ordinal) + "</ErrDesc".Length + 1;

                // When "<ErrDesc>" is absent, IndexOf returns -1 and Substring throws, which is
                // how such a message reaches the fallback handler.
                var xmlmsg = exception.Message.Substring(index, lastindex - index);

                var doc = new XmlDocument();
                doc.LoadXml(xmlmsg);
                var xerrtype = doc.SelectSingleNode("//ErrDesc/ErrorType");
                var xmessage = doc.SelectSingleNode("//ErrDesc/Message");

                // When either node is absent, no dialog is shown at all.
                if (xerrtype != null && xmessage != null)
                {
                    // Lowercasing both sides makes the type match case-insensitive. External web
                    // service errors get a message built by
                    // Tools.GetFriendlyHttpServerErrorMessage from the text and the exception. All
                    // other types have their XML-encoded text decoded.
                    if (xerrtype.InnerXml.ToLower() == "LormevikExternalWebServiceException".ToLower())
                    {
                        ShowError(xerrtype.InnerXml, Tools.GetFriendlyHttpServerErrorMessage(xmessage.InnerXml, exception, System.Globalization.CultureInfo.CurrentCulture));
                    }
                    else
                    {
                        ShowError(xerrtype.InnerXml, Tools.DecodeXmlString(xmessage.InnerXml));
                    }
                }
            }
            catch (Exception)
            {
                // Here the title comes from a resource lookup keyed "LormevikSystemException",
                // whereas the other handlers pass that key itself as the title.
                ShowError(ResourceManager.GetGlobalResourceObject("LormevikSystemException", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Overload that fixes the balloon at 200 by 150.
        /// </summary>
        public static void ShowLearnMoreBalloon(Form owner, Control referenceControl, string captionText, string bodyText, System.Drawing.Image image)
        {
            ShowLearnMoreBalloon(owner, referenceControl, captionText, bodyText, 200, 150, image);
        }

        /// <summary>
        /// Builds a DotNetBar Balloon anchored to referenceControl, with antialiasing, black text
        /// and automatic closing after its timeout, and shows it with the given form as Owner.
        /// </summary>
        public static void ShowLearnMoreBalloon(Form owner, Control referenceControl, string captionText, string bodyText, int width, int height, System.Drawing.Image image)
        {
            System.Drawing.Image balloonImage = null;
            // A null image leaves the caption without an image.
            if (image != null)
            {
                // The balloon gets its own copy of the image, so the caller may dispose or reuse
                // the original.
                balloonImage = image.Clone() as System.Drawing.Image;
            }

            var balloon = new Balloon
                              {
                                  AntiAlias = true,
                                  Style = eBallonStyle.Balloon,
                                  CaptionImage = balloonImage,
                                  CaptionText = captionText,
                                  Text = bodyText,
                                  Width = width,
                                  Height = height,
                                  AutoClose = true,
                                  ForeColor = System.Drawing.Color.Black,
                                  AutoCloseTimeOut = 10,
                                  Owner = owner,
                              };

            balloon.Show(referenceControl, false);
        }

        /// <summary>
        /// Returns false only when a server URL is set and the server's reported version differs
        /// from this assembly's version, whether newer or older. Null metadata, an empty URL and
        /// any failure (after its dialog) all return true, so a failed check never reports the
        /// version as out of date.
        /// </summary>
        public static bool IsAddinVersionLatest(TemplateMetadata templateMetadata)
        {
            // Setting a local catch as I do not want to disturb the actual flow when version checking is happening.
            try
            {
                if (templateMetadata != null && !string.IsNullOrEmpty(templateMetadata.ServerUrl))
                {
                    Engine proxyService = ServiceManager.GetEngineService(templateMetadata.ServerUrl);
                    // Version equality compares every component, so the server string must carry
                    // the same number of parts. For example, "1.2" parses with build and revision
                    // of -1 and does not equal 1.2.0.0.
                    var serverVersion = new Version(proxyService.GetServerVersion());
                    if (serverVersion != Assembly.GetExecutingAssembly().GetName().Version)
                    {
                        return false;
                    }
                }
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return true;
        }

        /// <summary>
        /// Returns true only for non-null metadata with a server URL, non-empty site, web and list
        /// GUIDs, and IsMerged false. The URL test compares with string.Empty only, so a null URL
        /// passes it.
        /// </summary>
        public static bool IsDocumentTemplate(TemplateMetadata templateMetadata)
        {
            if (templateMetadata == null)
            {
                return false;
            }

            if (templateMetadata.ServerUrl == string.Empty)
            {
                return false;
            }

            if (templateMetadata.SiteId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.WebId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.ListId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.IsMerged)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true under exactly the conditions of IsDocumentTemplate, checked in the same
        /// order.
        /// </summary>
        public static bool IsPresentationTemplate(TemplateMetadata templateMetadata)
        {
            if (templateMetadata == null)
            {
                return false;
            }

            if (templateMetadata.ServerUrl == string.Empty)
            {
                return false;
            }

            if (templateMetadata.SiteId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.WebId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.ListId == Guid.Empty)
            {
                return false;
            }

            if (templateMetadata.IsMerged)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the template service for the template's checkout status, identifying the template
        /// by site, web, parent list and unique ID. Any exception is swallowed without a dialog and
        /// yields true.
        /// </summary>
        public static bool GetTemplateCheckoutStatus(TemplateMetadata templateMetadata)
        {
            try
            {
                Templates proxyService = ServiceManager.GetTemplateService(templateMetadata.ServerUrl);
                return proxyService.GetTemplateCheckoutStatus(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.Properties.ParentListID, templateMetadata.Properties.UniqueID, System.Globalization.CultureInfo.CurrentCulture.LCID);
            }
            catch
            {
            }
           
            // Reached only after an exception.
            return true;
        }

        /// <summary>
        /// Passes the checkout status through unchanged, so a failed service call also reads as
        /// editable.
        /// </summary>
        public static bool IsPresentationEditable(TemplateMetadata templateMetadata)
        {
            try
            {
                return GetTemplateCheckoutStatus(templateMetadata);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns the list's field descriptions as rows of strings, or null after a dialog on
        /// failure. GetTagDataType reads these rows, taking entry 0 as the field name and entry 2
        /// as its type.
        /// </summary>
        public static string[][] GetTemplateFields(TemplateMetadata templateMetadata)
        {
            string[][] listFields = null;

            try
            {
                SharePoint proxyService = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                listFields = proxyService.GetSharePointListFieldsInfo(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, false, true, true, System.Globalization.CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return listFields;
        }

        /// <summary>
        /// Finds a tag's data type. The first data source whose FindTagByName returns a tag wins,
        /// and only after that are the listFields rows searched by exact, case-sensitive name.
        /// Example: "Region" is in no data source but appears as a row {"Region", …, "Text"}, so
        /// the result is Tools.GetXMLDataType("Text"). No match, or no listFields, gives an empty
        /// string.
        /// </summary>
        public static string GetTagDataType(TemplateMetadata templateMetadata, string tagName, string[][] listFields = null)
        {
            var metadata = templateMetadata.Properties.DataSourcesDefinition;
            foreach (var source in metadata.DataSources)
            {
                var tag = source.FindTagByName(tagName);

                if (tag != null)
                {
                    return tag.Type;
                }
            }

            if (listFields != null)
            {
                foreach (var field in listFields)
                {
                    if (field[0] == tagName)
                    {
                        return Tools.GetXMLDataType(field[2]);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Tests whether the admin service is reachable, first as SharePoint version "15" and then,
        /// only if that attempt throws, as "14". A false from the first Ping is returned as is,
        /// without trying "14". If both attempts throw, one dialog shows the second error above the
        /// first, and the method returns false.
        /// </summary>
        public static bool CanConnect(string spServerUrl)
        {
            try
            {
                // ServiceManager is cleared and given its version before each proxy is requested,
                // so each attempt gets its proxy under the version set for that attempt.
                ServiceManager.Clear();
                ServiceManager.SetSharePointVersion("15");
                SharePointAdmin proxyService15 = ServiceManager.GetSharePointAdminService(spServerUrl);
                return proxyService15.Ping();
            }
            catch (Exception ex)
            {
                try
                {
                    // Try with the 14 hive URL as this could be a SharePoint 2010 - not an else clause.
                    ServiceManager.Clear();
                    ServiceManager.SetSharePointVersion("14");
                    SharePointAdmin proxyService14 = ServiceManager.GetSharePointAdminService(spServerUrl);
                    return proxyService14.Ping();
                }
                catch(Exception exe)
                {
                    ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exe.Message + Environment.NewLine + ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Any failure returns true, without a dialog.
        /// </summary>
        public static bool IsAssociationListAvailable(TemplateMetadata templateMetadata)
        {
            try
            {
                SharePoint proxyService = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                return proxyService.IsAssociationListAvailable(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, System.Globalization.CultureInfo.CurrentCulture.LCID);
            }
            catch (Exception)
            {
                // Doing this for other Versions where the web service does not support this method.
                return true;
            }
        }

        /// <summary>
        /// Fetches the license as a byte array from the admin service and deserializes it. On
        /// failure it shows a dialog and returns null, except that a message containing "401"
        /// throws instead.
        /// </summary>
        public static License GetCurrentLicense(string serverUrl)
        {
            try
            {
                // Gets the License from the Web Service.
                SharePointAdmin proxyService = ServiceManager.GetSharePointAdminService(serverUrl);
                return Serialiser.DeserializeByteArray<License>(proxyService.GetCurrentLicense(System.Globalization.CultureInfo.CurrentCulture.LCID));
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                // A 401 is detected only by the text of the message. It is rethrown as a bare
                // UnauthorizedAccessException, which the caller must handle, because this is the
                // only path that escapes the method. SoapException and the Lormevik types are
                // caught above, so they never reach this test.
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();
                }

                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the service's license error text with everything up to and including the first
        /// "]" removed, or an empty string after a dialog on failure.
        /// </summary>
        public static string GetLicenseErrors(TemplateMetadata templateMetadata)
        {
            try
            {
                // Gets the License Errors from the Web Service.
                SharePoint proxyService = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                var debug = proxyService.GetLicenseErrors(System.Globalization.CultureInfo.CurrentCulture.LCID);

                // Example: "[Expired]License has ended" gives index 9 and the result "License has
                // ended". Without a "]", IndexOf gives -1, the index becomes 0 and the whole text
                // is returned.
                var errorTypeIndex = debug.IndexOf(']') + 1;
                return debug.Substring(errorTypeIndex, debug.Length - errorTypeIndex);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the service's answer, or false after a dialog when the call fails.
        /// </summary>
        public static bool IsLicenseValid(TemplateMetadata templateMetadata)
        {
            try
            {
                // Gets the License from the Web Service.
                SharePoint proxyService = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                return proxyService.IsLicenseValid(System.Globalization.CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return false;
        }

        /// <summary>
        /// Reads the REPEATINGTABLEKEY tag of the selected slide into parentSectionName and returns
        /// true when that value is non-empty. The out value is assigned even when false is
        /// returned.
        /// </summary>
        public static bool IsRepeatingObjectInSelection(TemplateMetadata templateMetadata, string tagPrefix, out string parentSectionName)
        {
            var currentSlide = templateMetadata.OwnerPresentation.GetSelectedSlide();
            parentSectionName = currentSlide.Tags["REPEATINGTABLEKEY"];

            if (string.IsNullOrEmpty(parentSectionName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a chart tag, "SMLChart_" followed by a GUID, to the TagName of the chart entry with
        /// that ID in the "TemplateTableProperties" part. Tags without that prefix, an empty tag,
        /// and an ID with no matching entry all give an empty string.
        /// </summary>
        public static string GetLinkedTableTagName(Presentation document, string tag)
        {
            var CustomXmlAsString = UtilCustomXml.GetProperties(document, "TemplateTableProperties");
            var tableProperties = Serialiser.DeserializeString<TemplateDataProperties>(CustomXmlAsString);

            if (!string.IsNullOrEmpty(CustomXmlAsString) && !string.IsNullOrEmpty(tag))
            {
                // Checking the chart serial number in case of a bar graph. Here we have another naming convention.
                if (tag.StartsWith("SMLChart_"))
                {
                    // This is a chart therefore the unique ID is there in the tag.
                    var tableId = new Guid(tag.Replace("SMLChart_", string.Empty));
                    var chartProperties = tableProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == tableId);
                    if (chartProperties != null)
                    {
                        return chartProperties.TagName;
                    }

                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends the template's permission set and a login name to the service and returns the
        /// permissions it reports for that user. Failures show a dialog and return null, except a
        /// message containing "401", which throws UnauthorizedAccessException.
        /// </summary>
        public static Permissions GetCurrentUserPermission(string serverUrl, TemplateBase templateProperties)
        {
            try
            {
                var proxyService = ServiceManager.GetSharePointService(serverUrl);
                var userLoginName = string.Empty;

                // Federated users get their login from SharePoint, passed through
                // Tools.GetSafeLoginName; other users take the name held by UserSecurity. If the
                // SharePoint lookup fails, it has already shown its own dialog and returned null,
                // and that null is sent to the service as the login.
                if (UserSecurity.GetInstance().UserAuthenticationType == UserSecurity.AuthenticationType.Federated)
                {
                    userLoginName = GetCurrentUserFromSharePoint(serverUrl, templateProperties);
                    if (!string.IsNullOrEmpty(userLoginName))
                    {
                        userLoginName = Tools.GetSafeLoginName(userLoginName);
                    }
                }
                else
                {
                    userLoginName = UserSecurity.GetInstance().CurrentSignedInUserName;
                }
                
                // The permissions are sent as a serialized byte array, and the reply is
                // deserialized from the same form.
                var permissionsXml = Serialiser.SerializeToByteArray(templateProperties.Permissions);

                var permissionsReturned = proxyService.GetCurrentUserPermission(templateProperties.SiteID, permissionsXml, userLoginName, System.Globalization.CultureInfo.CurrentCulture.LCID);
                return Serialiser.DeserializeByteArray<Permissions>(permissionsReturned);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();
                }

                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the login name SharePoint reports for the current user on the template's site.
        /// On failure it shows a dialog and returns null; a message containing "401" throws
        /// UnauthorizedAccessException instead.
        /// </summary>
        public static string GetCurrentUserFromSharePoint(string serverUrl, TemplateBase templateProperties)
        {
            try
            {
                var proxyService = ServiceManager.GetSharePointService(serverUrl);

                return proxyService.GetCurrentUserFromSharePoint(templateProperties.SiteID, System.Globalization.CultureInfo.CurrentCulture.LCID);
            }
            catch (SoapException soapException)
            {
                ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains("401"))
                {
                    throw new UnauthorizedAccessException();
                }

                ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns false only when the permission is DisableSite. Null metadata or null permissions
        /// allow the feature.
        /// </summary>
        public static bool IsFeatureAllowed(TemplateMetadata templateMetadata)
        {
            if (templateMetadata != null && templateMetadata.Permissions != null)
            {
                if (templateMetadata.Permissions.TemplatePermission == TemplatePermission.DisableSite)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Traced by case: null metadata, null permissions, Unattainable and EnableSiteAdmin all
        /// return true; every other permission value returns false.
        /// </summary>
        public static bool IsAdminFeatureAllowed(TemplateMetadata templateMetadata)
        {
            if (templateMetadata != null && templateMetadata.Permissions != null)
            {
                if (templateMetadata.Permissions.TemplatePermission == TemplatePermission.Unattainable)
                {
                    return true;
                }

                if (templateMetadata.Permissions.TemplatePermission != TemplatePermission.EnableSiteAdmin)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Joins the distinct site administrators into readable text: "A" for one, "A and B" for
        /// two, "A, B and C" for three, and an empty string for none. Which entries count as
        /// duplicates is decided by DistinctItemComparer.
        /// </summary>
        public static string GetAdministrators(TemplateMetadata templateMetadata)
        {
            string adminsAsString = string.Empty;
            var admins = templateMetadata.Properties.Permissions.Where(p => p.TemplatePermission == TemplatePermission.EnableSiteAdmin).Distinct(new DistinctItemComparer()).ToList();
            foreach (var admin in admins)
            {
                // A separator goes before every name except the first; the last name gets " and "
                // and the others get ", ".
                if (!string.IsNullOrEmpty(adminsAsString))
                {
                    // The position in the deduplicated list tells whether this is the last entry.
                    var index = admins.IndexOf(admin);

                    if (index == admins.Count - 1)
                    {
                        adminsAsString += " and ";
                    }
                    else
                    {
                        adminsAsString += ", ";
                    }
                }

                adminsAsString += admin.User.ToString();
            }

            return adminsAsString;
        }

        /// <summary>
        /// Reports any exception with the same mapping the inline handlers use. SOAP faults go to
        /// ShowSoapError, business and validation types get their own title and resource text, and
        /// everything else is shown as a system exception.
        /// </summary>
        public static void ManageException(Exception ex)
        {
            if (ex is SoapException)
            {
                ShowSoapError(ex as SoapException);
                return;
            }

            var exceptionType = "LormevikSystemException";
            var key = "ExceptionMessage_System";
            // Business is tested before validation, so an exception matching both types is shown
            // as business.
            if (ex is LormevikBusinessException)
            {
                exceptionType = "LormevikBusinessException";
                key = "ExceptionMessage_Business";
            }
            else if (ex is LormevikValidationException)
            {
                exceptionType = "LormevikValidationException";
                key = "ExceptionMessage_Validation";
            }

            ShowError(exceptionType, ResourceManager.GetGlobalResourceObject(key, System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
        }

        /// <summary>
        /// Parses p as an absolute URI and returns whether its scheme is file. A drive path such as
        /// "C:\Docs\a.pptx" and a UNC share path both give true; an http URL gives false. A
        /// relative path or null throws, and nothing here catches it.
        /// </summary>
        public static bool IsLocalPath(string p)
        {
            var myUri = new Uri(p);

            return myUri.IsFile;
        }
    }
}
