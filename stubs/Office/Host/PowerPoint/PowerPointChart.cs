// Stand-in for PowerPoint's charts and their Excel chart data: the series come from the chart part, the data sheet is the chart's embedded workbook.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Excel = Microsoft.Office.Interop.Excel;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    /// <summary>
    /// A chart, which is also its chart data and its series collection.
    /// </summary>
    public class PowerPointChart : PP.Chart, PP.ChartData, PP.SeriesCollection
    {
        private PowerPointWorkbook workbook;

        internal PowerPointChart(PowerPointPresentation presentation, ChartPart part)
        {
            Presentation = presentation;
            Part = part;
        }

        internal PowerPointPresentation Presentation { get; }

        internal ChartPart Part { get; }

        internal List<PowerPointSeries> Series =>
            Part.ChartSpace.Descendants().Where(e => e.LocalName == "ser").Select((e, i) => new PowerPointSeries(e, i + 1)).ToList();

        public PP.ChartData ChartData => this;

        public int Count => Series.Count;

        /// <summary>The collection without an index, else the series at the 1-based index.</summary>
        public dynamic SeriesCollection(object Index) =>
            Index == null || Index is System.Reflection.Missing ? (object)this : Series[Convert.ToInt32(Index) - 1];

        /// <summary>The data sheet's workbook, once Activate has opened it.</summary>
        public object Workbook => workbook ?? throw new InvalidOperationException("The chart data is not activated.");

        /// <summary>Opens the embedded workbook; a chart whose data is linked or missing fails.</summary>
        public void Activate()
        {
            if (workbook != null)
                return;
            workbook = new PowerPointWorkbook(this, Part.EmbeddedPackagePart ?? throw new COMException("The linked file isn't available."));
            Presentation.Workbooks.Add(workbook);
        }

        public void Refresh() => workbook?.Flush();
    }

    public class PowerPointSeries : PP.Series
    {
        private readonly int index;

        internal PowerPointSeries(OpenXmlElement element, int index)
        {
            Element = element;
            this.index = index;
        }

        internal OpenXmlElement Element { get; }

        /// <summary>The name cached in the chart (c:tx), else "Series" and its number.</summary>
        public string Name => Element.GetFirstChild<C.SeriesText>()?.Descendants<C.NumericValue>().FirstOrDefault()?.Text ?? "Series" + index;
    }

    /// <summary>
    /// The chart's embedded workbook, open in memory; it is its own first (data) sheet and that
    /// sheet's cells. A cell written renames the series whose name refers to it; Flush stores the
    /// workbook back in the chart.
    /// </summary>
    public class PowerPointWorkbook : Excel.Workbook, Excel.Sheets, Excel.Worksheet, Excel.Range
    {
        private readonly PowerPointChart chart;
        private readonly EmbeddedPackagePart part;
        private MemoryStream stream = new MemoryStream();
        private SpreadsheetDocument document;

        internal PowerPointWorkbook(PowerPointChart chart, EmbeddedPackagePart part)
        {
            this.chart = chart;
            this.part = part;
            using (var data = part.GetStream(FileMode.Open, FileAccess.Read))
                data.CopyTo(stream);
            document = SpreadsheetDocument.Open(stream, true);
        }

        public Excel.Sheets Worksheets => this;

        public object this[object Index] =>
            Equals(Index, 1) || Equals(Index, Sheet.Name?.Value) ? this : throw new ArgumentException("Only the first sheet holds the chart's data.", nameof(Index));

        public Excel.Range Cells => this;

        public object this[object RowIndex, object ColumnIndex]
        {
            set => SetCell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex), value);
        }

        private Sheet Sheet => document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().First();

        internal void Flush()
        {
            document.Dispose();
            byte[] bytes = stream.ToArray();
            part.FeedData(new MemoryStream(bytes));
            stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            document = SpreadsheetDocument.Open(stream, true);
        }

        private void SetCell(int row, int column, object value)
        {
            string name = ColumnName(column) + row;
            var data = ((WorksheetPart)document.WorkbookPart.GetPartById(Sheet.Id)).Worksheet.GetFirstChild<SheetData>();
            var line = data.Elements<Row>().FirstOrDefault(r => r.RowIndex?.Value == row);
            if (line == null)
            {
                line = new Row { RowIndex = (uint)row };
                var after = data.Elements<Row>().FirstOrDefault(r => r.RowIndex?.Value > row);
                if (after != null)
                    data.InsertBefore(line, after);
                else
                    data.AppendChild(line);
            }
            var cell = line.Elements<Cell>().FirstOrDefault(c => c.CellReference?.Value == name);
            if (cell == null)
            {
                cell = new Cell { CellReference = name };
                var next = line.Elements<Cell>().FirstOrDefault(c => ColumnNumber(c.CellReference?.Value) > column);
                if (next != null)
                    line.InsertBefore(cell, next);
                else
                    line.AppendChild(cell);
                line.Spans = null;
            }
            cell.CellFormula = null;
            cell.InlineString = null;
            cell.CellValue = null;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value == null || value is string)
            {
                cell.DataType = CellValues.InlineString;
                cell.InlineString = new InlineString(new Text(text ?? string.Empty));
            }
            else
            {
                cell.DataType = null;
                cell.CellValue = new CellValue(text);
            }

            foreach (var series in chart.Series)
            {
                var reference = series.Element.GetFirstChild<C.SeriesText>()?.StringReference;
                string formula = reference?.Formula?.Text ?? string.Empty;
                int bang = formula.LastIndexOf('!');
                if (bang < 0 || formula.Substring(0, bang).Trim('\'') != Sheet.Name?.Value || !string.Equals(formula.Substring(bang + 1).Replace("$", string.Empty), name, StringComparison.OrdinalIgnoreCase))
                    continue;
                reference.RemoveAllChildren<C.StringCache>();
                reference.Formula.InsertAfterSelf(new C.StringCache(new C.PointCount { Val = 1 }, new C.StringPoint(new C.NumericValue(text ?? string.Empty)) { Index = 0 }));
            }
            chart.Presentation.MarkChanged();
        }

        private static string ColumnName(int column) => column <= 0 ? string.Empty : ColumnName((column - 1) / 26) + (char)('A' + (column - 1) % 26);

        private static int ColumnNumber(string reference) =>
            (reference ?? string.Empty).TakeWhile(char.IsLetter).Aggregate(0, (n, c) => n * 26 + char.ToUpperInvariant(c) - 'A' + 1);
    }
}
