/*
 * Inserts a generated picture into a Word range and tags it so it can be found again. The picture
 * is built by CommonFunctions from a name and a size, added inline, and given a name and
 * alternative text made of the tag, "_" and a suffix from CommonFunctions.GetRandomHexNumber(5).
 * IsUniqueShapeIndex scans all inline and floating shapes, and a new suffix is drawn until no
 * shape carries that text. Errors in either method are shown to the user rather than thrown.
 * UtilMenu has no members.
 */
namespace Lormevik.DocGen.Office.UtilWord
{
    using Microsoft.Office.Interop.Word;
    using Lormevik.SystemFramework.Exceptions;
    using System;
    using System.Globalization;
    using System.Web.Services.Protocols;
    using ResourceManager = Lormevik.Generation.Common.ResourceManager;


    public class UtilImage
    {
        /// <summary>
        /// Returns false as soon as any inline or floating shape has alternative text equal to
        /// tagClassIdentity, "_" and shapeIndex, and true otherwise. It also returns true after a
        /// caught error, which ends the retry loop in InsertImage.
        /// </summary>
        static bool IsUniqueShapeIndex(Document document, string tagClassIdentity, string shapeIndex)
        {
            try
            {
                // Search in InlineShapes
                foreach (InlineShape inlineShape in document.InlineShapes)
                {
                    if (inlineShape.AlternativeText != null && inlineShape.AlternativeText == tagClassIdentity + "_" + shapeIndex)
                    {
                        return false;
                    }
                }

                // Search in Shapes
                foreach (Shape shape in document.Shapes)
                {
                    if (shape.AlternativeText != null && shape.AlternativeText == tagClassIdentity + "_" + shapeIndex)
                    {
                        return false;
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

            return true;
        }

        /// <summary>
        /// Builds the image file, adds it at range as an inline picture, then names it with a
        /// suffix not yet used in the document. Width and height are passed only to CreateImage.
        /// </summary>
        public static void InsertImage(Document document, Range range, string name, string tag, int imageWidth, int imageHeight)
        {
            try
            {
                // Create image
                string imgPath;
                // Only the part of tag before its first dot is joined to name for the image. Tag
                // "Cls.Field" with name "logo" gives "Cls.logo", and a tag with no dot, "Cls",
                // also gives "Cls.logo".
                if (tag.Split('.').Length > 0)
                {
                    imgPath = CommonFunctions.CreateImage(tag.Split('.')[0] + "." + name, imageWidth, imageHeight);
                }
                else
                {
                    imgPath = CommonFunctions.CreateImage(name, imageWidth, imageHeight);
                }

                // Insert image
                object oFalse = false;
                object oTrue = true;
                object oRangeObject = range;
                // LinkToFile is false and SaveWithDocument is true, so the picture is embedded in
                // the document rather than linked to the file at imgPath, and it is placed at
                // range.
                InlineShape inlineShape = range.InlineShapes.AddPicture(imgPath, ref oFalse, ref oTrue, ref oRangeObject);

                // Fill unique shape index
                string shapeIndex = CommonFunctions.GetRandomHexNumber(5);
                // The full tag, not the part before the dot, is used for the uniqueness check and
                // for the final name.
                while (!IsUniqueShapeIndex(document, tag, shapeIndex))
                {
                    shapeIndex = CommonFunctions.GetRandomHexNumber(5);
                }

                // Fill in AlternativeText
                Shape shape = inlineShape.ConvertToShape();
                // Name and AlternativeText are set on a floating Shape made from the picture,
                // which is then turned back into an inline shape. Later calls to
                // IsUniqueShapeIndex match on this AlternativeText.
                shape.Name = tag + "_" + shapeIndex;
                shape.AlternativeText = shape.Name;
                shape.ConvertToInlineShape();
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

            return;
        }
    }

    public class UtilMenu
    {
    }

}
