/*
 * Inserts Word tables at the active window's selection and places the caret inside a chosen cell.
 * The dimension helpers compute a row and column count and pass it to the core CreateTable. That
 * method catches every exception, shows it through CommonFunctions and returns null. Each caller
 * therefore stops on null without showing anything further. SelectCell follows the same
 * show-and-return-null pattern.
 */
using System;
using System.Web.Services.Protocols;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Word = Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office.UtilWord
{
	public class UtilTable
	{
		/// <summary>
		/// With tagCount 3 and a footer: FirstRow gives 3 rows × 3 columns, FirstColumn gives 3
		/// rows × 3 columns (1 + 1 + footer), and any other header type gives 2 rows × 3 columns.
		/// </summary>
		public static Word.Table CreateTable(Document document, TableProperties.HeaderType headerType, bool insertFooter,
			int tagCount)
		{
			int rowCount = 1;
			int columnCount = 1;
			if (headerType == TableProperties.HeaderType.FirstRow)
			{
				rowCount++;
				columnCount = tagCount;
				if (insertFooter)
				{
					rowCount++;
				}
			}
			else if (headerType == TableProperties.HeaderType.FirstColumn)
			{
				rowCount = tagCount;
				columnCount++;
				if (insertFooter)
				{
					columnCount++;
				}
			}
			else
			{
				columnCount = tagCount;
				if (insertFooter)
				{
					rowCount++;
				}
			}
			Word.Table table = CreateTable(document, rowCount, columnCount);
			// Null means the core CreateTable already reported the error to the user.
			if (table == null)
			{
				return null;
			}
			if (headerType == TableProperties.HeaderType.FirstRow)
			{
				table.ApplyStyleHeadingRows = true;
			}
			// ApplyStyleLastRow is set whenever insertFooter is true, for every header type.
			if (insertFooter)
			{
				table.ApplyStyleLastRow = true;
			}
			return table;
		}

		/// <summary>
		/// Metoda vytvoří tabulku dle nastavených parametrů
		/// </summary>
		/// <param name="document"></param>
		/// <param name="tableProperties"></param>
		/// <returns></returns>
		public static Word.Table CreateDynamicTable(Document document, TableProperties tableProperties)
		{
			Word.Table table = null;
			// Autosize yields 2 rows × 1 column fitted to content. Otherwise the table has 2 rows
			// and 1 or 2 columns (2 when FixedFirstColumn), with autofit off.
			if (tableProperties.Autosize)
			{
				table = CreateTable(document, 2, 1);
				if (table == null)
				{
					return null;
				}
				table.AllowAutoFit = true;
				table.AutoFitBehavior(WdAutoFitBehavior.wdAutoFitContent);
			}
			else
			{
				table = CreateTable(document, 2, !tableProperties.FixedFirstColumn ? 1 : 2);
				if (table == null)
				{
					return null;
				}
				table.AllowAutoFit = false;
				// Every column gets the same preferred width converted to points. For example, Cm
				// with 2.54 becomes 72 points. For a unit not listed, the width type is set to
				// points but no width is assigned.
				foreach (Column column in table.Columns)
				{
					column.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
					switch (tableProperties.PreferredWidthType)
					{
						case TableProperties.MeasurementUnit.Cm:
							column.PreferredWidth = document.Application.CentimetersToPoints(tableProperties.PreferredWidth);
							break;
						case TableProperties.MeasurementUnit.In:
							column.PreferredWidth = document.Application.InchesToPoints(tableProperties.PreferredWidth);
							break;
						case TableProperties.MeasurementUnit.Mm:
							column.PreferredWidth = document.Application.MillimetersToPoints(tableProperties.PreferredWidth);
							break;
						case TableProperties.MeasurementUnit.Pc:
							column.PreferredWidth = document.Application.PicasToPoints(tableProperties.PreferredWidth);
							break;
						case TableProperties.MeasurementUnit.Pt:
							column.PreferredWidth = tableProperties.PreferredWidth;
							break;
					}
				}
			}
			return table;
		}

		/// <summary>
		/// Metoda provede vložení nové tabulky na kurzor
		/// </summary>
		/// <param name="rows"></param>
		/// <param name="columnCount"></param>
		public static Word.Table CreateTable(Document document, int rows, int columnCount)
		{
			try
			{
				object behavior = true;
				object autofit = true;
				return document.Tables.Add(document.ActiveWindow.Selection.Range,
					rows, columnCount, behavior, autofit);
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex)
			{
				CommonFunctions.ShowError("LormevikBusinessException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikSystemException ex)
			{
				CommonFunctions.ShowError("LormevikSystemException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikValidationException ex)
			{
				CommonFunctions.ShowError("LormevikValidationException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			// Reached only after one of the handlers above has shown the error. Callers must treat
			// null as failure.
			return null;
		}

		/// <summary>
		/// Metoda provede nastavení kurzoru dovnitř aktivní buňky
		/// </summary>
		public static Selection SelectCell(Document document, Table table, int row, int col)
		{
			try
			{
				object unit = WdUnits.wdCharacter;
				object count = 1;
				object extended = Type.Missing;
				//aktivuj buňku
				table.Cell(row, col).Range.Select();
				//zamez výběru oblasti pro psaní mimo ohraničení buňky
				document.ActiveWindow.Selection.MoveLeft(ref unit, ref count, ref extended);
				return document.ActiveWindow.Selection;
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex)
			{
				CommonFunctions.ShowError("LormevikBusinessException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikSystemException ex)
			{
				CommonFunctions.ShowError("LormevikSystemException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikValidationException ex)
			{
				CommonFunctions.ShowError("LormevikValidationException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException",
					ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
						System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			return null;
		}
	}
}
