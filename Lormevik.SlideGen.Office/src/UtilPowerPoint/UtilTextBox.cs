namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System;
    using System.Globalization;

    using Lormevik.Generation.Common;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Text tags: a tag name between "╞" and "╡" inside a text frame.
    /// </summary>
    public static class UtilTextBox
    {
        #region Public Methods

        /// <summary>
        /// Replaces the text range with the tag "╞tagName╡".
        /// </summary>
        public static void InsertTextTag(Presentation presentation, TextRange textRange, string tagName)
        {
            textRange.Text = "╞" + tagName + "╡";
        }

        /// <summary>
        /// Inserts the tag at the text cursor when text is being edited, else in a new text box at
        /// the mouse position on the current slide: a tag shape, named after the tag and carrying
        /// it in its TAG and TITLE tags, as the used-tags list, Format Tag and renames read it.
        /// Errors are shown, not thrown.
        /// </summary>
        public static void SafeInsertTextTag(Presentation presentation, Application application, string tagName, float dpi)
        {
            try
            {
                Selection selection = application.ActiveWindow.Selection;
                if (selection.Type == PpSelectionType.ppSelectionText)
                {
                    InsertTextTag(presentation, selection.TextRange, tagName);
                    return;
                }

                float[] location = UtilSlide.TransformCursorToSlideCoordinates(presentation, dpi);
                Shape textBox = UtilSlide.GetSelectedSlide(presentation).Shapes.AddTextbox(
                    MsoTextOrientation.msoTextOrientationHorizontal, location[0], location[1], 200, 30);
                textBox.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
                InsertTextTag(presentation, textBox.TextFrame.TextRange, tagName);
                textBox.Name = tagName;
                textBox.Tags.Add("TAG", tagName);
                textBox.Tags.Add("TITLE", textBox.TextFrame.TextRange.Text);
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        #endregion
    }
}
