namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System.Collections.Generic;

    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Shape helpers: the current shape selection, shape tags, selecting and clearing shapes.
    /// </summary>
    public static class UtilShape
    {
        #region Public Methods

        /// <summary>
        /// The shapes of the window's selection; with text selected, the shape holding the text.
        /// Empty when no shape is selected.
        /// </summary>
        public static List<Shape> GetCurrentShapes(this Presentation presentation)
        {
            var shapes = new List<Shape>();
            Selection selection = presentation.Application.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes || selection.Type == PpSelectionType.ppSelectionText)
            {
                foreach (Shape shape in selection.ShapeRange)
                    shapes.Add(shape);
            }
            return shapes;
        }

        /// <summary>
        /// The first selected shape, or null when no shape is selected.
        /// </summary>
        public static Shape GetFirstShape(Presentation presentation)
        {
            List<Shape> shapes = presentation.GetCurrentShapes();
            return shapes.Count > 0 ? shapes[0] : null;
        }

        /// <summary>
        /// Every shape on every slide, slide by slide.
        /// </summary>
        public static List<Shape> GetShapes(this Presentation presentation)
        {
            var shapes = new List<Shape>();
            foreach (Slide slide in presentation.Slides)
            {
                foreach (Shape shape in slide.Shapes)
                    shapes.Add(shape);
            }
            return shapes;
        }

        /// <summary>
        /// Sets a tag on the shape; an empty value removes it.
        /// </summary>
        public static void UpdateShapeTag(this Shape shape, string name, string value)
        {
            if (shape.Tags[name] != string.Empty)
                shape.Tags.Delete(name);
            if (!string.IsNullOrEmpty(value))
                shape.Tags.Add(name, value);
        }

        /// <summary>
        /// Shows the shape's slide and selects the shape.
        /// </summary>
        public static void SelectShape(Application application, Shape shape)
        {
            Slide slide = shape.Parent as Slide;
            if (slide != null)
                application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
            shape.Select(MsoTriState.msoTrue);
        }

        /// <summary>
        /// True when both are the same shape: equal id on the same slide.
        /// </summary>
        public static bool CompareShapes(Shape shape1, Shape shape2)
        {
            if (shape1 == null || shape2 == null || shape1.Id != shape2.Id)
                return false;
            Slide slide1 = shape1.Parent as Slide;
            Slide slide2 = shape2.Parent as Slide;
            return slide1 == null || slide2 == null ? slide1 == slide2 : slide1.SlideIndex == slide2.SlideIndex;
        }

        /// <summary>
        /// Deletes every shape on the slide.
        /// </summary>
        public static void ClearShapes(Slide slide)
        {
            for (int i = slide.Shapes.Count; i >= 1; i--)
                slide.Shapes[i].Delete();
        }

        #endregion
    }
}
