// Stand-in for Word's tables: a table-start marker, cells ended by end-of-cell marks and rows by end-of-row marks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using MsWord = Microsoft.Office.Interop.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeHost.Word
{
    public class WordTable : MsWord.Table
    {
        internal readonly Story Story;
        internal readonly int RowCount;
        internal W.TableProperties Properties;
        internal W.TableGrid Grid;
        /// <summary>Preferred column widths in points, where set.</summary>
        internal readonly Dictionary<int, float> Widths = new Dictionary<int, float>();

        internal WordTable(Story story, int rows, W.TableProperties properties, W.TableGrid grid)
        {
            Story = story;
            RowCount = rows;
            Properties = properties ?? new W.TableProperties();
            Grid = grid;
        }

        internal TableLayout Layout => Story.LayoutOf(this);

        public MsWord.Rows Rows => new WordRows(this);

        public MsWord.Columns Columns => new WordColumns(this);

        public MsWord.Cell Cell(int Row, int Column)
        {
            var layout = Layout;
            if (Row < 1 || Row > layout.CellMarks.Count || Column < 1 || Column > layout.CellMarks[Row - 1].Count)
                throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.", unchecked((int)0x800A16B4));
            return new WordCell(this, Row - 1, Column - 1);
        }

        public bool AllowAutoFit
        {
            set { Change(p => p.TableLayout = new W.TableLayout { Type = value ? W.TableLayoutValues.Autofit : W.TableLayoutValues.Fixed }); }
        }

        public bool ApplyStyleHeadingRows
        {
            set { Change(p => Look(p).FirstRow = value); }
        }

        public bool ApplyStyleLastRow
        {
            set { Change(p => Look(p).LastRow = value); }
        }

        /// <summary>Content: auto width and no preferred column widths; Window: full width; Fixed: fixed layout.</summary>
        public void AutoFitBehavior(WdAutoFitBehavior Behavior)
        {
            Change(p =>
            {
                if (Behavior == WdAutoFitBehavior.wdAutoFitFixed)
                    p.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Fixed };
                else
                {
                    p.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Autofit };
                    p.TableWidth = Behavior == WdAutoFitBehavior.wdAutoFitWindow
                        ? new W.TableWidth { Type = W.TableWidthUnitValues.Pct, Width = "5000" }
                        : new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" };
                    if (Behavior == WdAutoFitBehavior.wdAutoFitContent)
                        Widths.Clear();
                }
            });
        }

        static W.TableLook Look(W.TableProperties p)
        {
            return p.TableLook ?? (p.TableLook = new W.TableLook { Val = "04A0" });
        }

        internal void Change(Action<W.TableProperties> change)
        {
            change(Properties);
            Story.Changed();
        }
    }

    public class WordRows : MsWord.Rows
    {
        readonly WordTable _table;

        internal WordRows(WordTable table)
        {
            _table = table;
        }

        public int Count => _table.Layout.CellMarks.Count;
    }

    public class WordColumns : MsWord.Columns
    {
        readonly WordTable _table;

        internal WordColumns(WordTable table)
        {
            _table = table;
        }

        public int Count => _table.Layout.CellMarks[0].Count;

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(0, Count).Select(i => new WordColumn(_table, i)).GetEnumerator();
        }
    }

    public class WordColumn : MsWord.Column
    {
        readonly WordTable _table;
        readonly int _index;

        internal WordColumn(WordTable table, int index)
        {
            _table = table;
            _index = index;
        }

        /// <summary>Only points are kept, the unit this stand-in writes widths in.</summary>
        public WdPreferredWidthType PreferredWidthType { get; set; } = WdPreferredWidthType.wdPreferredWidthPoints;

        public float PreferredWidth
        {
            set
            {
                _table.Widths[_index] = value;
                _table.Story.Changed();
            }
        }
    }

    public class WordCell : MsWord.Cell
    {
        readonly WordTable _table;
        readonly int _row, _column;

        internal WordCell(WordTable table, int row, int column)
        {
            _table = table;
            _row = row;
            _column = column;
        }

        /// <summary>The cell's contents and its end-of-cell mark, whose text reads "\r\a".</summary>
        public MsWord.Range Range
        {
            get
            {
                var layout = _table.Layout;
                return new WordRange(_table.Story, layout.CellStarts[_row][_column], layout.CellMarks[_row][_column] + 1);
            }
        }
    }

    /// <summary>The tables of a story that overlap a range.</summary>
    public class WordTables : MsWord.Tables
    {
        readonly Story _story;
        readonly int _start, _end;

        internal WordTables(Story story, int start, int end)
        {
            _story = story;
            _start = start;
            _end = end;
        }

        public IEnumerator GetEnumerator()
        {
            return _story.Tables.Where(t => t.Value.Start < Math.Max(_end, _start + 1) && t.Value.End > _start)
                .OrderBy(t => t.Value.Start).Select(t => t.Key).ToList().GetEnumerator();
        }

        /// <summary>
        /// Puts a rows x columns table in place of the range, at the start of a paragraph (the
        /// paragraph is split when the range is inside one). A true DefaultTableBehavior gives
        /// the table grid borders.
        /// </summary>
        public MsWord.Table Add(MsWord.Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            var range = (WordRange)Range;
            Story story = range.Story;
            story.CheckEditable(range.S, range.E);
            int p = range.S;
            story.DeleteContent(range.S, range.E);
            if (!story.IsParagraphStart(p))
                p += story.Insert(p, "\r");
            var properties = new W.TableProperties(new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" });
            if (WordSelection.IsGiven(DefaultTableBehavior) && Convert.ToInt32(DefaultTableBehavior) != 0)
                properties.TableBorders = new W.TableBorders(
                    new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                    new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 },
                    new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4 }, new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4 });
            var table = new WordTable(story, NumRows, properties, null);
            W.ParagraphProperties pp = null;
            for (int i = p; i < story.Length && pp == null; i++)
                if (story[i] == '\r')
                    pp = story.Chars[i].Pp;
            var chars = new List<Ch> { new Ch { C = Story.TableStart, Obj = table } };
            for (int r = 0; r < NumRows; r++)
            {
                for (int c = 0; c < NumColumns; c++)
                    chars.Add(new Ch { C = Story.CellEnd, Pp = pp });
                chars.Add(new Ch { C = Story.RowEnd });
            }
            story.InsertChars(p, chars);
            return table;
        }
    }
}
