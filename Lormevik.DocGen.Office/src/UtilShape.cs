/*
 * Checks whether the active selection lies inside a floating shape, and collects picture shapes
 * whose names or alternative text match a naming rule. The document-level validation walks body
 * shapes and the shapes in every section's headers and footers. It reports a hit by letting a
 * LormevikValidationException escape. The collectors keep pictures whose name or alt text contains
 * "_" with no "." after the last "_". Inline pictures inside a content control tagged
 * "WMLRepeat_…" are skipped.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Word = Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office
{
	/// <summary>
	/// Pomocné metody pro práci s okny
	/// </summary>
	public static class UtilShape
	{
		#region "Metody"

		/// <summary>
		/// No exception is caught at this level, so the first validation exception from any shape
		/// stops the scan and reaches the caller.
		/// </summary>
		public static void ValidateSelectionInShape(Document document)
		{
			Word.Selection selection = document.ActiveWindow.Selection;

			foreach (Word.Shape shape in document.Shapes)
			{
				ValidateSelectionInShape(selection, shape);
			}

			foreach (Word.Section section in document.Sections)
			{
				foreach (Word.HeaderFooter header in section.Headers)
				{
					// A header or footer's Range.ShapeRange yields the shapes anchored in that
					// header or footer, which document.Shapes is not relied on to cover.
					ValidateSelectionInShapeRange(selection, header.Range.ShapeRange);
				}
				foreach (Word.HeaderFooter footer in section.Footers)
				{
					ValidateSelectionInShapeRange(selection, footer.Range.ShapeRange);
				}
			}
		}

		public static void ValidateSelectionInShapeRange(Word.Selection sel, Word.ShapeRange shapeRange)
		{
			foreach (Word.Shape shape in shapeRange)
			{
				ValidateSelectionInShape(sel, shape);
			}
		}

		/// <summary>
		/// Reports problems by throwing LormevikValidationException: for a group shape, or when
		/// UtilRange.SafeInRange holds for the shape's text range. COM and access errors are
		/// ignored. If nothing is thrown, the result is always false.
		/// </summary>
		public static bool ValidateSelectionInShape(Word.Selection selection, Word.Shape shape)
		{
			try
			{
				// Group shapes are rejected before any text-range lookup, whether or not the
				// selection touches them.
				if (shape.Type == MsoShapeType.msoGroup)
				{
					throw new LormevikValidationException(
						ResourceManager.GetGlobalResourceObject("Message_ValidationIncompatibleTypes",
							System.Globalization.CultureInfo.CurrentCulture));
				}
				Word.Range range = UtilRange.GetSafeTextRange(shape);
				if (range != null)
				{
					if (UtilRange.SafeInRange(selection, range))
					{
						throw new LormevikValidationException(string.Empty);
					}
				}
			}
			catch (COMException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return false;
		}

		/// <summary>
		/// Floating shapes only; inline pictures go through LoadInlineShapes. Example:
		/// "logo_header" is kept, while "logo_v1.2" is dropped because "_v1.2" contains a dot.
		/// </summary>
		public static List<Word.Shape> GetFormatImagesInDocument(Document document)
		{
			List<Word.Shape> result = new List<Word.Shape>();
			foreach (Word.Shape shape in document.Shapes)
			{
				// The Substring call with length Length - LastIndexOf("_") is the tail starting at
				// the last underscore.
				if (shape.Type == MsoShapeType.msoPicture && shape.Name.Contains("_") && 
					!shape.Name.Substring(shape.Name.LastIndexOf("_"),
						shape.Name.Length - shape.Name.LastIndexOf("_")).Contains("."))
				{
					result.Add(shape);
				}
			}
			return result;
		}

		#region Nahrání klíčů z textu

		public static List<Word.InlineShape> LoadInlineShapes(TemplateMetadata templateMetadata)
		{
			return LoadInlineShapes(templateMetadata.OwnerDocument.InlineShapes);
		}

		public static List<Word.InlineShape> LoadInlineShapes(InlineShapes inlineShapes)
		{
			List<Microsoft.Office.Interop.Word.InlineShape> result = new List<InlineShape>();
			foreach (Microsoft.Office.Interop.Word.InlineShape inlineShape in inlineShapes)
			{
				// The same underscore/dot rule as GetFormatImagesInDocument, applied to
				// AlternativeText.
				if (inlineShape.Type == WdInlineShapeType.wdInlineShapePicture && inlineShape.AlternativeText.Contains("_")
					&& !inlineShape.AlternativeText.Substring(inlineShape.AlternativeText.LastIndexOf("_"),
						inlineShape.AlternativeText.Length - inlineShape.AlternativeText.LastIndexOf("_")).Contains("."))
				{
					if (inlineShape.Range.ParentContentControl != null &&
						inlineShape.Range.ParentContentControl.Tag != null && 
						inlineShape.Range.ParentContentControl.Tag.StartsWith("WMLRepeat_"))
					{
						// The continue also skips the nested-shape scan below for this shape.
						continue;
					}
					result.Add(inlineShape);
				}
				// Nested inline shapes in the shape's range are added when they pass
				// IsLoadableInlineShape. They are also skipped when their alt text equals the
				// outer shape's, which excludes the outer shape itself if its own range lists it.
				if (inlineShape.Range.InlineShapes.Count > 0)
				{
					foreach (Microsoft.Office.Interop.Word.InlineShape subShape in inlineShape.Range.InlineShapes)
					{
						if (subShape.AlternativeText != inlineShape.AlternativeText && IsLoadableInlineShape(subShape))
						{
							result.Add(subShape);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Combines the picture type, the underscore/dot rule and the "WMLRepeat_" content-control
		/// exclusion into one test used for nested shapes.
		/// </summary>
		private static bool IsLoadableInlineShape(Word.InlineShape shape)
		{
			string text = shape.AlternativeText;
			if (shape.Type != WdInlineShapeType.wdInlineShapePicture || !text.Contains("_")
				|| text.Substring(text.LastIndexOf("_")).Contains("."))
			{
				return false;
			}
			return !(shape.Range.ParentContentControl != null &&
				shape.Range.ParentContentControl.Tag != null &&
				shape.Range.ParentContentControl.Tag.StartsWith("WMLRepeat_"));
		}
	}
		#endregion
	#endregion
}
