using System;
using Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office
{
    public class UtilRange
    {
        /// <summary>
        /// True when any shape in the range has the given ID; an empty range gives false.
        /// </summary>
        public static bool SafeShapeInRange(ShapeRange shapeRange, int shapeId)
        {
            foreach (Shape s in shapeRange)
            {
                if (s.ID == shapeId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if is Safe in the ContentControl
        /// </summary>
        public static bool SafeInRange(ContentControl contentControl)
        {
            Selection selection = contentControl.Application.ActiveWindow.Selection;
            Range controlRange = contentControl.Range;
            return SafeInRange(selection, controlRange);
        }

        /// <summary>
        /// Check if is Safe in the Control Range
        /// </summary>
        public static bool SafeInRange(Selection selection, Range controlRange)
        {
            bool startRangeBool = false;
            bool endRangeBool = false;
            bool inRangeBool = false;

            // Selection at the start of control and no chars after
            if (selection.Start == controlRange.Start)
            {
                UtilSelection.MoveForwardOne(selection);
                startRangeBool = true;
            }

            // Selection at the end of control and no chars before
            if (selection.End == controlRange.End)
            {
                UtilSelection.MoveBackOne(selection);
                endRangeBool = true;
            }

            // Check Selection range is inside the controlRange
            // Can only check now, as we may have altered the Selection
            if (selection.InRange(controlRange))
            {
                inRangeBool = true;
            }

            // At least one of endRangeBool and startRangeBool =  false
            // False-Selection is at the start or end of the control range, move back to original place
            if (!startRangeBool || !endRangeBool)
            {
                if (startRangeBool)
                {
                    UtilSelection.MoveBackOne(selection);
                }
                else if (endRangeBool)
                {
                    UtilSelection.MoveForwardOne(selection);
                }
            }

            return inRangeBool;
        }

        /// <summary>
        /// Returns a shape's text range, or null when the shape has no text frame, no text, or the
        /// check throws, e.g. for shape types without a text frame.
        /// </summary>
        public static Range GetSafeTextRange(Shape shape)
        {
            try
            {
                if (shape == null)
                {
                    return null;
                }

                if (shape.TextFrame == null)
                {
                    return null;
                }

                if (shape.TextFrame.HasText > 0 || shape.TextFrame.TextRange.StoryLength > 0)
                {
                    return shape.TextFrame.TextRange;
                }
            }
            catch (Exception)
            { }

            return null;
        }
    }
}
