/*
 * Puts a placeholder picture onto the selected slide of a PowerPoint presentation. InsertImage
 * asks CreateImage for a temporary bitmap file that shows the title text, then places it at the
 * cursor position converted to slide coordinates with the requested size. It names the shape after
 * the tag and stores the tag and title as shape tags. Both methods catch every exception, show it
 * through CommonFunctions with a localized message prefix and do not rethrow, so callers get no
 * signal of failure apart from CreateImage's empty return value.
 */
using System;
using System.Web.Services.Protocols;

namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;

    using Lormevik.Generation.Common;
    using Lormevik.SystemFramework.Exceptions;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    public static class UtilImage
    {
        #region Public Methods

        /// <summary>
        /// Inserts an image to the PowerPoint presentation
        /// </summary>
        public static void InsertImage(
            Presentation presentation,
            string tag,
            string title,
            int imageWidth,
            int imageHeight,
            float dpi)
        {
            try
            {
                // get slide
                Slide slide = UtilSlide.GetSelectedSlide(presentation);

                // create image
                string imageFileName = CreateImage(title, imageWidth, imageHeight);

                // get cursor position
                float[] location = UtilSlide.TransformCursorToSlideCoordinates(presentation, dpi);

                // create image and move it
                Shape newShape = slide.Shapes.AddPicture(
                    imageFileName,
                    MsoTriState.msoFalse,
                    MsoTriState.msoTrue,
                    location[0],
                    location[1],
                    imageWidth,
                    imageHeight);
                // The tag becomes both the shape name and a "Tag" entry, and the title is kept
                // beside it, so the shape carries both values after insertion.
                newShape.Name = tag;
                newShape.Tags.Add("Tag", tag);
                newShape.Tags.Add("Title", title);
            }
            catch (SoapException se)
            {
                // SOAP faults get their own display; the other handlers show a title plus a
                // localized resource text, a line break and the exception message.
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception e)
            {
                // Exception comes last, so it only receives what the more specific handlers above
                // do not catch, and it is reported under the same title and resource text as
                // LormevikSystemException.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Creates an image and stores it temporarly.
        /// </summary>
        public static string CreateImage(string tagName, int width, int height)
        {
            try
            {
                // create filename
                string FileName = CommonFunctions.GetTempFile(".jpg");

                // create image
                Bitmap bitmap = new Bitmap(width, height);
                Font font = new Font("Arial", 14);
                Graphics g = Graphics.FromImage(bitmap);
                // The whole bitmap is filled white first, so the text and border are drawn on an
                // opaque background.
                g.FillRectangle(Brushes.White, 0, 0, width, height);
                // The text starts at the top-left corner and is drawn without a layout rectangle,
                // so it does not wrap, and anything past the bitmap edge is cut off.
                g.DrawString(tagName + CommonFunctions.GetRandomHexNumber(500), font, new SolidBrush(Color.Black), 0, 0);

                Bitmap bitmapBig = new Bitmap(width, height);
                bitmapBig = new Bitmap(bitmapBig, new Size(width, height));
                g.DrawImage(bitmapBig, 0, 30);

                // The pen draws up to x + width, so the rectangle is shrunk by one pixel to keep
                // the right and bottom edges inside; for a 200×100 bitmap the border covers pixels
                // 0–199 by 0–99.
                g.DrawRectangle(new Pen(Brushes.Black), 0, 0, width - 1, height - 1);

                // Flush runs the pending drawing operations before the bitmap is written to the
                // temporary file.
                g.Flush();
                bitmap.Save(FileName, ImageFormat.Bmp);

                // return filename
                return FileName;
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
            // This is reached only after a handler has shown an error, so an empty string means no
            // image file was created.
            return string.Empty;
        }

        #endregion
    }
}
