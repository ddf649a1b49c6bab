namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System;
    using System.Collections.Generic;

    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Slide helpers: the current slide and slide selection, slide tags, slide order and the
    /// mapping of the mouse position onto the slide.
    /// </summary>
    public static class UtilSlide
    {
        #region Public Methods

        /// <summary>
        /// The slide shown in the active window, or null when none is.
        /// </summary>
        public static Slide GetSelectedSlide(this Presentation presentation)
        {
            return presentation.Application.ActiveWindow.View.Slide as Slide;
        }

        /// <summary>
        /// The slides of the selection; the shown slide when no slide range is selected.
        /// </summary>
        public static List<Slide> GetSelectedSlides(this Presentation presentation)
        {
            var slides = new List<Slide>();
            Selection selection = presentation.Application.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide slide in selection.SlideRange)
                    slides.Add(slide);
            }
            Slide selectedSlide = presentation.GetSelectedSlide();
            if (slides.Count == 0 && selectedSlide != null)
                slides.Add(selectedSlide);
            return slides;
        }

        /// <summary>
        /// Every slide of the presentation in order.
        /// </summary>
        public static List<Slide> GetSlides(this Presentation presentation)
        {
            var slides = new List<Slide>();
            foreach (Slide slide in presentation.Slides)
                slides.Add(slide);
            return slides;
        }

        /// <summary>
        /// Sets a tag on the slide; an empty value removes it.
        /// </summary>
        public static void UpdateSlideTag(this Slide slide, string name, string value)
        {
            if (slide.Tags[name] != string.Empty)
                slide.Tags.Delete(name);
            if (!string.IsNullOrEmpty(value))
                slide.Tags.Add(name, value);
        }

        public static void SelectSlide(Application application, Slide slide)
        {
            application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
        }

        /// <summary>
        /// Adds a slide with the same layout right after slide and returns it.
        /// </summary>
        public static Slide AddSlideAfter(Presentation presentation, Slide slide)
        {
            return presentation.Slides.AddSlide(slide.SlideIndex + 1, slide.CustomLayout);
        }

        /// <summary>
        /// The slide after slide, or null for the last slide.
        /// </summary>
        public static Slide GetNextSlide(Presentation presentation, Slide slide)
        {
            return slide.SlideIndex < presentation.Slides.Count ? presentation.Slides[slide.SlideIndex + 1] : null;
        }

        /// <summary>
        /// The slides of the section with this 1-based index.
        /// </summary>
        public static List<Slide> GetSectionSlides(Presentation presentation, int sectionIndex)
        {
            return presentation.GetSlides().FindAll(slide => slide.sectionIndex == sectionIndex);
        }

        /// <summary>
        /// The slides whose tag name holds exactly value.
        /// </summary>
        public static List<Slide> GetSlidesByTag(Presentation presentation, string name, string value)
        {
            return presentation.GetSlides().FindAll(slide => slide.Tags[name] == value);
        }

        /// <summary>
        /// True when a shape on the slide carries a tag, a table id or an inline "╞name╡" tag.
        /// </summary>
        public static bool ContainsLormevikShapes(Slide slide)
        {
            foreach (Shape shape in slide.Shapes)
            {
                if (shape.Tags["TAG"] != string.Empty || shape.Tags["TABLEID"] != string.Empty)
                    return true;
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame.TextRange.Text.Contains("╞"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the mouse position to slide points {left, top} of the active window, kept inside
        /// the slide. dpi is the screen's pixels per inch.
        /// </summary>
        public static float[] TransformCursorToSlideCoordinates(Presentation presentation, float dpi)
        {
            DocumentWindow window = presentation.Application.ActiveWindow;
            float pointsPerPixel = 72f / dpi * 100f / window.View.Zoom;
            float left = (System.Windows.Forms.Cursor.Position.X - window.PointsToScreenPixelsX(0)) * pointsPerPixel;
            float top = (System.Windows.Forms.Cursor.Position.Y - window.PointsToScreenPixelsY(0)) * pointsPerPixel;
            return new float[]
            {
                Math.Max(0, Math.Min(left, presentation.PageSetup.SlideWidth)),
                Math.Max(0, Math.Min(top, presentation.PageSetup.SlideHeight))
            };
        }

        #endregion
    }
}
