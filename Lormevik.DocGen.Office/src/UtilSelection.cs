/*
 * Moves the Word caret one character left or right and inserts line breaks at the current
 * selection. The move methods act only when the range is collapsed to a caret. They select the
 * range first and then move the window's selection, so the caret moves and the range object does
 * not. COM failures are handled differently per method: in the move methods only one error code
 * produces a warning box and any other COM error is silently swallowed, while MoveToNextLine
 * rethrows the others.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Lormevik.Generation.Common;
using Word = Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office
{
	public static class UtilSelection
	{
		#region "Metody"

		/// <summary>
		/// Delegates to the Range overload with the selection's range.
		/// </summary>
		public static void MoveBackOne(Word.Selection selection)
		{
			MoveBackOne(selection.Range);
		}

		/// <summary>
		/// Metoda posouvá kurzor dozadu
		/// </summary>
		/// <param name="range"></param>
		public static void MoveBackOne(Word.Range range)
		{
			try
			{
				int selectionLength = range.End - range.Start;
				// A range with non-zero length is a real selection, so nothing is moved and the
				// method returns quietly.
				if (selectionLength == 0) //Jen kurzor
				{
					object unit = Word.WdUnits.wdCharacter;
					object count = 1;
					// Type.Missing leaves the Extend argument at Word's default.
					object extended = Type.Missing;
					//aktivuj
					range.Select();
					//posuň kurzor vlevo
					range.Document.ActiveWindow.Selection.MoveLeft(ref unit, ref count, ref extended);
				}
			}
			catch (COMException ex)
			{
				// Only this error code shows the exception's message in a warning box. Other
				// COMExceptions end here silently, and exceptions of other types propagate.
				if (ex.ErrorCode == -2146822164)
				{
					MessageBox.Show(ex.Message,
						ResourceManager.GetGlobalResourceObject("Caption_Warning", 
						System.Globalization.CultureInfo.CurrentCulture),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public static void MoveForwardOne(Word.Selection selection)
		{
			MoveForwardOne(selection.Range);
		}

		/// <summary>
		/// Metoda posouvá kurzor dopředu
		/// </summary>
		/// <param name="range"></param>
		public static void MoveForwardOne(Word.Range range)
		{
			try
			{
				int selectionLength = range.End - range.Start;
				if (selectionLength == 0) //Jen kurzor
				{
					object unit = Word.WdUnits.wdCharacter;
					object count = 1;
					object extended = Type.Missing;
					//aktivuj
					range.Select();
					//posuň kurzor vpravo
					range.Document.ActiveWindow.Selection.MoveRight(ref unit, ref count, ref extended);
				}
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == -2146822164)
				{
					MessageBox.Show(ex.Message, 
						ResourceManager.GetGlobalResourceObject("Caption_Warning", 
						System.Globalization.CultureInfo.CurrentCulture),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Adds two line breaks at the active window's selection, with no range check.
		/// </summary>
		public static void MoveToNextLine(Document document)
		{
			object collapseEnd = Word.WdCollapseDirection.wdCollapseEnd;
			try
			{
				document.ActiveWindow.Selection.InsertAfter(Environment.NewLine);
				// Collapsing to the end after the first insert puts the second break after the
				// first one.
				document.ActiveWindow.Selection.Collapse(ref collapseEnd);
				document.ActiveWindow.Selection.Range.InsertAfter(Environment.NewLine);
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == -2146822164)
				{
					MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationContentInContent",
						System.Globalization.CultureInfo.CurrentCulture),
						ResourceManager.GetGlobalResourceObject("Caption_ValidationForbiddenContent", 
						System.Globalization.CultureInfo.CurrentCulture),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Unlike the move methods, any other COM error is rethrown to the caller.
				throw;
			}
		}
	}

	#endregion
}
