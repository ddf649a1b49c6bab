// Stand-in for Word's text stories: the flat character model behind ranges, content controls, tables and inline shapes.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Interop.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeHost.Word
{
    /// <summary>
    /// One character position. Markers (content control ends, table start, row and cell ends,
    /// inline shapes, kept elements) take one position each, as Word counts them; Obj says what
    /// the marker stands for.
    /// </summary>
    internal sealed class Ch
    {
        public char C;
        public W.RunProperties Rp;
        public W.ParagraphProperties Pp;
        public object Obj;
    }

    internal sealed class TableLayout
    {
        public int Start, End;
        public readonly List<List<int>> CellStarts = new List<List<int>>();
        public readonly List<List<int>> CellMarks = new List<List<int>>();
    }

    internal sealed class Story
    {
        public const char CcStart = '\uE000', CcEnd = '\uE001', TableStart = '\uE002', RowEnd = '\uE003',
            InlineObject = '\uE004', Kept = '\uE005', CellEnd = '\a', LineBreak = '\v';

        /// <summary>Word's "locked content" error, which the add-in turns into a warning.</summary>
        public const int LockedError = unchecked((int)0x800A17EC);

        public readonly List<Ch> Chars = new List<Ch>();
        public readonly WordDocument Document;
        public readonly WdStoryType Type;
        public readonly WordHeaderFooter HeaderFooter;
        readonly List<WeakReference<WordRange>> _ranges = new List<WeakReference<WordRange>>();

        Dictionary<object, int> _start, _end;
        Dictionary<WordContentControl, WordContentControl> _parent;
        List<WordContentControl> _controls;
        Dictionary<WordTable, TableLayout> _tables;

        public Story(WordDocument document, WdStoryType type, WordHeaderFooter headerFooter)
        {
            Document = document;
            Type = type;
            HeaderFooter = headerFooter;
        }

        public int Length => Chars.Count;

        public char this[int i] => Chars[i].C;

        public void Track(WordRange range)
        {
            _ranges.Add(new WeakReference<WordRange>(range));
        }

        /// <summary>Called after every change: the positions of markers are worked out again on demand.</summary>
        public void Changed(bool text = true)
        {
            _start = null;
            Document.Version++;
            if (text)
                Document.Saved = false;
        }

        void Scan()
        {
            if (_start != null)
                return;
            _start = new Dictionary<object, int>();
            _end = new Dictionary<object, int>();
            _parent = new Dictionary<WordContentControl, WordContentControl>();
            _controls = new List<WordContentControl>();
            _tables = new Dictionary<WordTable, TableLayout>();
            var open = new Stack<WordContentControl>();
            var tables = new Stack<KeyValuePair<WordTable, int>>();
            for (int i = 0; i < Chars.Count; i++)
            {
                Ch ch = Chars[i];
                switch (ch.C)
                {
                    case CcStart:
                        var cc = (WordContentControl)ch.Obj;
                        _start[cc] = i;
                        _parent[cc] = open.Count > 0 ? open.Peek() : null;
                        _controls.Add(cc);
                        open.Push(cc);
                        break;
                    case CcEnd:
                        _end[ch.Obj] = i;
                        if (open.Count > 0)
                            open.Pop();
                        break;
                    case InlineObject:
                        _start[ch.Obj] = i;
                        break;
                    case TableStart:
                        var t = (WordTable)ch.Obj;
                        var layout = new TableLayout { Start = i };
                        _start[t] = i;
                        layout.CellStarts.Add(new List<int> { i + 1 });
                        layout.CellMarks.Add(new List<int>());
                        _tables[t] = layout;
                        tables.Push(new KeyValuePair<WordTable, int>(t, t.RowCount));
                        break;
                    case CellEnd:
                        if (tables.Count > 0)
                        {
                            var l = _tables[tables.Peek().Key];
                            l.CellMarks[l.CellMarks.Count - 1].Add(i);
                            l.CellStarts[l.CellStarts.Count - 1].Add(i + 1);
                        }
                        break;
                    case RowEnd:
                        if (tables.Count > 0)
                        {
                            var top = tables.Pop();
                            var l = _tables[top.Key];
                            var starts = l.CellStarts[l.CellStarts.Count - 1];
                            starts.RemoveAt(starts.Count - 1);
                            if (top.Value > 1)
                            {
                                tables.Push(new KeyValuePair<WordTable, int>(top.Key, top.Value - 1));
                                l.CellStarts.Add(new List<int> { i + 1 });
                                l.CellMarks.Add(new List<int>());
                            }
                            else
                                l.End = i + 1;
                        }
                        break;
                }
            }
        }

        public List<WordContentControl> Controls
        {
            get { Scan(); return _controls; }
        }

        public bool Contains(object marker)
        {
            Scan();
            return _start.ContainsKey(marker);
        }

        public int StartOf(object marker)
        {
            Scan();
            int i;
            if (!_start.TryGetValue(marker, out i))
                throw new COMException("The object has been deleted.", unchecked((int)0x800A11FD));
            return i;
        }

        public int EndOf(WordContentControl cc)
        {
            StartOf(cc);
            return _end[cc];
        }

        public WordContentControl ParentOf(WordContentControl cc)
        {
            StartOf(cc);
            return _parent[cc];
        }

        public TableLayout LayoutOf(WordTable table)
        {
            StartOf(table);
            return _tables[table];
        }

        public IEnumerable<KeyValuePair<WordTable, TableLayout>> Tables
        {
            get { Scan(); return _tables; }
        }

        /// <summary>The innermost content control whose contents hold the whole of [a, b).</summary>
        public WordContentControl Innermost(int a, int b)
        {
            WordContentControl found = null;
            foreach (var cc in Controls)
                if (_start[cc] < a && b <= _end[cc])
                    found = cc;
            return found;
        }

        /// <summary>Word's text of [a, b): markers are not text, cell and row ends read "\r\a".</summary>
        public string TextOf(int a, int b)
        {
            var sb = new StringBuilder();
            for (int i = Math.Max(0, a); i < b && i < Chars.Count; i++)
            {
                char c = Chars[i].C;
                if (c == CellEnd || c == RowEnd)
                    sb.Append("\r\a");
                else if (c < '\uE000' || c > '\uE005')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static bool IsParagraphEnd(char c)
        {
            return c == '\r' || c == CellEnd || c == RowEnd || c == TableStart;
        }

        public bool IsParagraphStart(int p)
        {
            if (p == 0 || IsParagraphEnd(Chars[p - 1].C))
                return true;
            return Chars[p - 1].C == CcStart && IsParagraphStart(p - 1);
        }

        /// <summary>
        /// Refuses an edit of [a, b) (an insertion when a == b) that touches the contents of a
        /// control whose contents are locked, or removes a control that is itself locked.
        /// </summary>
        public void CheckEditable(int a, int b)
        {
            foreach (var cc in Controls)
            {
                int s = _start[cc], e = _end[cc];
                if (a <= s && e < b)
                {
                    if (cc.LockContentControl)
                        throw new COMException("The content control cannot be deleted.", LockedError);
                    continue;
                }
                bool touches = a < b ? a < e && b > s + 1 : a > s && a <= e;
                if (touches && cc.LockContents)
                    throw new COMException("The contents of this content control cannot be edited.", LockedError);
            }
        }

        /// <summary>Inserts plain text at p (line ends become paragraph marks) and returns its length.</summary>
        public int Insert(int p, string text)
        {
            text = (text ?? string.Empty).Replace("\r\n", "\r").Replace('\n', '\r');
            if (text.Length == 0)
                return 0;
            W.RunProperties rp = null;
            for (int i = p - 1; i >= 0 && rp == null && !IsParagraphEnd(Chars[i].C); i--)
                if (Chars[i].C < '\uE000')
                    rp = Chars[i].Rp;
            W.ParagraphProperties pp = null;
            for (int i = p; i < Chars.Count; i++)
                if (Chars[i].C == '\r' || Chars[i].C == CellEnd)
                {
                    pp = Chars[i].Pp;
                    if (rp == null)
                        rp = Chars[i].Rp;
                    break;
                }
            var list = new List<Ch>();
            foreach (char c in text)
                list.Add(new Ch { C = c, Rp = rp, Pp = c == '\r' ? pp : null });
            InsertChars(p, list);
            return list.Count;
        }

        /// <summary>
        /// Inserts at p. A collapsed range at p stays before the new characters; a range that
        /// starts at p moves after them; one that ends at p does not take them in.
        /// </summary>
        public void InsertChars(int p, IList<Ch> list)
        {
            Chars.InsertRange(p, list);
            int n = list.Count;
            ForRanges(r =>
            {
                if (r.S == r.E)
                {
                    if (r.S > p)
                        r.S = r.E = r.S + n;
                }
                else
                {
                    if (r.S >= p)
                        r.S += n;
                    if (r.E > p)
                        r.E += n;
                }
            });
            Changed();
        }

        public void RemoveAt(int i)
        {
            Chars.RemoveAt(i);
            ForRanges(r =>
            {
                if (r.S > i)
                    r.S--;
                if (r.E > i)
                    r.E--;
            });
            Changed();
        }

        void ForRanges(Action<WordRange> move)
        {
            for (int k = _ranges.Count - 1; k >= 0; k--)
            {
                WordRange r;
                if (_ranges[k].TryGetTarget(out r))
                    move(r);
                else
                    _ranges.RemoveAt(k);
            }
        }

        /// <summary>
        /// Deletes the contents of [a, b). Markers of controls and tables that the range only
        /// partly covers stay; returns how many characters stayed.
        /// </summary>
        public int DeleteContent(int a, int b)
        {
            Scan();
            var keep = new bool[Math.Max(0, b - a)];
            foreach (var cc in _controls)
            {
                int s = _start[cc], e = _end[cc];
                if (!(a <= s && e < b))
                {
                    if (s >= a && s < b) keep[s - a] = true;
                    if (e >= a && e < b) keep[e - a] = true;
                }
            }
            foreach (var t in _tables.Values)
                if (!(a <= t.Start && t.End <= b))
                    for (int i = Math.Max(a, t.Start); i < Math.Min(b, t.End); i++)
                    {
                        char c = Chars[i].C;
                        if (c == TableStart || c == RowEnd || c == CellEnd)
                            keep[i - a] = true;
                    }
            int kept = 0;
            for (int i = b - 1; i >= a; i--)
            {
                if (keep[i - a])
                    kept++;
                else
                    RemoveAt(i);
            }
            return kept;
        }
    }
}
