// Stand-in for Word's inline shapes, shapes and charts (with their Excel chart data): pictures and charts are one-position markers in a story.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using MsWord = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using S = DocumentFormat.OpenXml.Spreadsheet;
using C = DocumentFormat.OpenXml.Drawing.Charts;

namespace OfficeHost.Word
{
    public class WordInlineShape : MsWord.InlineShape
    {
        internal readonly Story Story;
        /// <summary>The w:drawing of the file; for a new picture, the image to write on save.</summary>
        internal W.Drawing Drawing;
        internal string ImagePath;
        internal readonly WordChart ChartObject;
        internal readonly int Id;
        string _name, _alternativeText;

        internal WordInlineShape(Story story, W.Drawing drawing, ChartPart chart, string imagePath)
        {
            Story = story;
            Drawing = drawing;
            ImagePath = imagePath;
            var properties = drawing?.Descendants<DW.DocProperties>().FirstOrDefault();
            _name = properties?.Name?.Value ?? Path.GetFileName(imagePath);
            _alternativeText = properties?.Description?.Value ?? string.Empty;
            Id = story.Document.NextShapeId++;
            if (chart != null)
                ChartObject = new WordChart(this, chart);
        }

        public WdInlineShapeType Type => ChartObject != null ? WdInlineShapeType.wdInlineShapeChart
            : ImagePath != null || Drawing.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>().Any() ? WdInlineShapeType.wdInlineShapePicture
            : (WdInlineShapeType)1;

        public string Name
        {
            get { return _name; }
            set { _name = value; Story.Changed(); }
        }

        public string AlternativeText
        {
            get { return _alternativeText; }
            set { _alternativeText = value; Story.Changed(); }
        }

        public MsWord.Range Range
        {
            get { int i = Story.StartOf(this); return new WordRange(Story, i, i + 1); }
        }

        public MsWord.Chart Chart => ChartObject ?? throw new COMException("The shape is not a chart.", unchecked((int)0x800A1066));

        /// <summary>Floats the shape: it is listed in the document's Shapes until it is made inline again.</summary>
        public MsWord.Shape ConvertToShape()
        {
            var shape = new WordShape(this);
            Story.Document.Floating.Add(shape);
            return shape;
        }

        public void Delete()
        {
            Story.Document.Floating.RemoveAll(s => s.Inline == this);
            Story.RemoveAt(Story.StartOf(this));
        }
    }

    /// <summary>The inline shapes of a story that lie in a range.</summary>
    public class WordInlineShapes : MsWord.InlineShapes
    {
        readonly Story _story;
        readonly int _start, _end;

        internal WordInlineShapes(Story story, int start, int end)
        {
            _story = story;
            _start = start;
            _end = end;
        }

        List<WordInlineShape> Items
        {
            get
            {
                var list = new List<WordInlineShape>();
                for (int i = _start; i < _end && i < _story.Length; i++)
                    if (_story[i] == Story.InlineObject)
                        list.Add((WordInlineShape)_story.Chars[i].Obj);
                return list;
            }
        }

        public int Count => Items.Count;

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>Puts the picture in place of the range (or of this collection's range when none is given); it is embedded on save.</summary>
        public MsWord.InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            var range = Range as WordRange ?? new WordRange(_story, _start, _end);
            if (!File.Exists(FileName))
                throw new COMException("The file could not be found: " + FileName, unchecked((int)0x800A13E9));
            range.Story.CheckEditable(range.S, range.E);
            int p = range.S;
            range.Story.DeleteContent(range.S, range.E);
            var shape = new WordInlineShape(range.Story, null, null, FileName);
            range.Story.InsertChars(p, new[] { new Ch { C = Story.InlineObject, Obj = shape } });
            return shape;
        }
    }

    /// <summary>A floating shape: here always an inline picture that was floated with ConvertToShape.</summary>
    public class WordShape : MsWord.Shape
    {
        internal readonly WordInlineShape Inline;

        internal WordShape(WordInlineShape inline)
        {
            Inline = inline;
        }

        public string Name
        {
            get { return Inline.Name; }
            set { Inline.Name = value; }
        }

        public MsWord.TextFrame TextFrame => new WordTextFrame();

        public MsoShapeType Type => Inline.Type == WdInlineShapeType.wdInlineShapeChart ? MsoShapeType.msoChart : MsoShapeType.msoPicture;

        public void Delete()
        {
            Inline.Delete();
        }

        public MsWord.InlineShape ConvertToInlineShape()
        {
            Inline.Story.Document.Floating.Remove(this);
            return Inline;
        }

        public string AlternativeText
        {
            get { return Inline.AlternativeText; }
            set { Inline.AlternativeText = value; }
        }

        public int ID => Inline.Id;
    }

    /// <summary>The text frame of a picture: no text, and no text range to ask for.</summary>
    public class WordTextFrame : MsWord.TextFrame
    {
        public MsWord.Range TextRange => throw new COMException("This shape has no text frame.", unchecked((int)0x800A1066));

        public int HasText => 0;
    }

    public class WordShapes : MsWord.Shapes, MsWord.ShapeRange
    {
        readonly List<WordShape> _shapes;

        internal WordShapes(IEnumerable<WordShape> shapes)
        {
            _shapes = shapes.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _shapes.GetEnumerator();
        }
    }

    /// <summary>A chart part of the file: its series names, and the embedded workbook behind it.</summary>
    public class WordChart : MsWord.Chart
    {
        readonly WordInlineShape _shape;
        internal readonly ChartPart Part;
        ExcelWorkbook _workbook;

        internal WordChart(WordInlineShape shape, ChartPart part)
        {
            _shape = shape;
            Part = part;
        }

        public object Parent => _shape;

        public MsWord.ChartData ChartData => new WordChartData(this);

        internal ExcelWorkbook Workbook => _workbook ?? (_workbook = new ExcelWorkbook(this));

        internal List<OpenXmlElement> Series => Part.ChartSpace.Descendants().Where(e => e.LocalName == "ser").ToList();

        /// <summary>Without an index, the collection (with Count); with a 1-based index, that series.</summary>
        public object SeriesCollection(object Index)
        {
            if (!WordSelection.IsGiven(Index))
                return new WordSeriesCollection(Series.Count);
            var series = Series;
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > series.Count)
                throw new COMException("The requested member of the collection does not exist.", unchecked((int)0x800A16B4));
            return new WordSeries(this, series[i - 1]);
        }

        internal void Changed()
        {
            _shape.Story.Changed();
        }
    }

    public class WordSeriesCollection
    {
        internal WordSeriesCollection(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }

    /// <summary>A c:ser; its name is the cached text of c:tx.</summary>
    public class WordSeries : MsWord.Series
    {
        readonly WordChart _chart;
        readonly OpenXmlElement _series;

        internal WordSeries(WordChart chart, OpenXmlElement series)
        {
            _chart = chart;
            _series = series;
        }

        OpenXmlElement Tx => _series.ChildElements.FirstOrDefault(e => e.LocalName == "tx");

        public string Name
        {
            get { return Tx?.Descendants().FirstOrDefault(e => e.LocalName == "v")?.InnerText ?? string.Empty; }
            set
            {
                var tx = Tx;
                if (tx == null)
                    _series.InsertAfter(tx = new C.SeriesText(), _series.ChildElements.FirstOrDefault(e => e.LocalName == "order"));
                var v = tx.Descendants<C.NumericValue>().FirstOrDefault();
                if (v == null)
                {
                    tx.RemoveAllChildren();
                    tx.AppendChild(v = new C.NumericValue());
                }
                v.Text = value;
                _chart.Part.ChartSpace.Save();
                _chart.Changed();
            }
        }
    }

    public class WordChartData : MsWord.ChartData
    {
        readonly WordChart _chart;

        internal WordChartData(WordChart chart)
        {
            _chart = chart;
        }

        public object Workbook => _chart.Workbook;

        public void Activate()
        {
        }
    }

    /// <summary>The chart's embedded workbook: cells set here are written into its first sheet.</summary>
    public class ExcelWorkbook : Excel.Workbook, Excel.Sheets, Excel.Worksheet, Excel.Range
    {
        readonly WordChart _chart;

        internal ExcelWorkbook(WordChart chart)
        {
            _chart = chart;
        }

        public Excel.Sheets Worksheets => this;

        public object this[object Index] => Convert.ToInt32(Index) == 1 ? this : throw new COMException("Invalid index.", unchecked((int)0x8002000B));

        public Excel.Range Cells => this;

        public object this[object RowIndex, object ColumnIndex]
        {
            set { SetCell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex), Convert.ToString(value)); }
        }

        void SetCell(int row, int column, string text)
        {
            var part = _chart.Part.EmbeddedPackagePart;
            if (part == null)
                throw new COMException("The chart has no data workbook.", unchecked((int)0x800A03EC));
            var data = new MemoryStream();
            using (var stream = part.GetStream())
                stream.CopyTo(data);
            using (var book = SpreadsheetDocument.Open(data, true))
            {
                var sheetId = book.WorkbookPart.Workbook.Descendants<S.Sheet>().First().Id;
                var sheetData = ((WorksheetPart)book.WorkbookPart.GetPartById(sheetId)).Worksheet.GetFirstChild<S.SheetData>();
                string reference = ColumnName(column) + row;
                var r = sheetData.Elements<S.Row>().FirstOrDefault(x => x.RowIndex != null && x.RowIndex.Value >= row);
                if (r == null || r.RowIndex.Value != row)
                    r = r == null ? sheetData.AppendChild(new S.Row { RowIndex = (uint)row }) : sheetData.InsertBefore(new S.Row { RowIndex = (uint)row }, r);
                var cell = r.Elements<S.Cell>().FirstOrDefault(c => c.CellReference?.Value == reference);
                if (cell == null)
                {
                    var after = r.Elements<S.Cell>().FirstOrDefault(c => ColumnIndex(c.CellReference?.Value) > column);
                    cell = after == null ? r.AppendChild(new S.Cell { CellReference = reference }) : r.InsertBefore(new S.Cell { CellReference = reference }, after);
                }
                cell.RemoveAllChildren();
                cell.CellFormula = null;
                cell.DataType = S.CellValues.InlineString;
                cell.InlineString = new S.InlineString(new S.Text(text));
            }
            data.Position = 0;
            part.FeedData(data);
            _chart.Changed();
        }

        static string ColumnName(int column)
        {
            string name = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        static int ColumnIndex(string reference)
        {
            int n = 0;
            foreach (char c in reference ?? string.Empty)
                if (char.IsLetter(c))
                    n = n * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            return n;
        }
    }
}
