// Stand-in for Word's document window: the document's text with its content controls marked, the caret being Word's selection.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace OfficeHost.Word
{
    /// <summary>
    /// Headers, body and footers as read-only text. A content control shows as "[title| ... ]"
    /// with its contents in a colour by depth; cells end with " | ". Clicking or selecting moves Word's selection.
    /// Compiled with the Word interfaces, so its public members name no Word type: the host window uses them.
    /// </summary>
    public sealed class WordTextView
    {
        static readonly Color[] Inks = { Color.DarkGreen, Color.DarkMagenta, Color.Sienna, Color.Teal };
        readonly WordDocument _document;
        readonly RichTextBox _box = new RichTextBox { ReadOnly = true, HideSelection = false, BackColor = Color.White, Font = new Font(FontFamily.GenericSansSerif, 10f), WordWrap = true };
        readonly List<KeyValuePair<Story, int>> _map = new List<KeyValuePair<Story, int>>();
        readonly Dictionary<Story, int[]> _back = new Dictionary<Story, int[]>();
        int _version = -1, _selectionVersion = -1;
        bool _updating;

        public WordTextView(WordDocument document)
        {
            _document = document;
            _box.SelectionChanged += (s, e) => OnUserSelection();
            document.App.DocumentActivated += d =>
            {
                if (d == _document)
                    _box.FindForm()?.Activate();
            };
        }

        public string Title => _document.Name + " - Word";

        public Control View => _box;

        public void Save()
        {
            _document.Save();
        }

        public string Status
        {
            get
            {
                var selection = _document.Window.Sel;
                var story = selection.R.Story;
                var control = story.Innermost(selection.Start, selection.End);
                var text = new StringBuilder();
                text.AppendFormat("{0} {1}-{2}", story.Type.ToString().Replace("wd", string.Empty), selection.Start, selection.End);
                if (control != null)
                    text.AppendFormat("    Content control: {0}  [{1}]{2}{3}", control.Title, control.Tag,
                        control.LockContentControl ? "  control locked" : string.Empty, control.LockContents ? "  contents locked" : string.Empty);
                if (!_document.Saved)
                    text.Append("    (modified)");
                return text.ToString();
            }
        }

        public void Refresh()
        {
            if (_version != _document.Version)
                Render();
            if (_selectionVersion != _document.SelectionVersion)
                ShowSelection();
        }

        void Render()
        {
            _version = _document.Version;
            _map.Clear();
            _back.Clear();
            var text = new StringBuilder();
            var marks = new List<KeyValuePair<int, int>>();
            var inks = new List<KeyValuePair<KeyValuePair<int, int>, Color>>();
            foreach (var story in _document.Stories.OrderBy(s => s == _document.Main ? 1 : s.HeaderFooter != null && _document.Headers.Contains(s.HeaderFooter) ? 0 : 2))
            {
                if (story != _document.Main)
                    Append(text, "—— " + story.Type.ToString().Replace("wd", string.Empty).Replace("Story", string.Empty) + " ——\n", story, 0);
                var back = new int[story.Length + 1];
                var open = new Stack<int>();
                for (int i = 0; i < story.Length; i++)
                {
                    back[i] = text.Length;
                    var ch = story.Chars[i];
                    if (ch.C == Story.CcStart)
                    {
                        var control = (WordContentControl)ch.Obj;
                        int at = text.Length;
                        Append(text, "[" + (control.Title ?? control.Tag ?? string.Empty) + "| ", story, i);
                        marks.Add(new KeyValuePair<int, int>(at, text.Length - at));
                        open.Push(text.Length);
                    }
                    else if (ch.C == Story.CcEnd)
                    {
                        if (open.Count > 0)
                        {
                            int from = open.Pop();
                            inks.Add(new KeyValuePair<KeyValuePair<int, int>, Color>(new KeyValuePair<int, int>(from, text.Length - from), Inks[open.Count % Inks.Length]));
                        }
                        marks.Add(new KeyValuePair<int, int>(text.Length, 1));
                        Append(text, "]", story, i);
                    }
                    else
                        Append(text, Token(ch), story, i);
                }
                back[story.Length] = text.Length;
                _back[story] = back;
            }
            _map.Add(new KeyValuePair<Story, int>(_document.Main, _document.Main.Length));

            _updating = true;
            _box.Text = text.ToString();
            foreach (var ink in inks.OrderBy(g => g.Key.Value).Reverse())
            {
                _box.Select(ink.Key.Key, ink.Key.Value);
                _box.SelectionColor = ink.Value;
            }
            foreach (var mark in marks)
            {
                _box.Select(mark.Key, mark.Value);
                _box.SelectionColor = Color.RoyalBlue;
            }
            _updating = false;
            _selectionVersion = -1;
        }

        static string Token(Ch ch)
        {
            switch (ch.C)
            {
                case '\r':
                case Story.LineBreak:
                case Story.RowEnd:
                    return "\n";
                case Story.CellEnd:
                    return " | ";
                case Story.InlineObject:
                    var shape = (WordInlineShape)ch.Obj;
                    return "[" + (shape.ChartObject != null ? "chart " : "picture ") + shape.Name + "]";
                case Story.TableStart:
                case Story.Kept:
                    return string.Empty;
                default:
                    return ch.C.ToString();
            }
        }

        void Append(StringBuilder text, string token, Story story, int index)
        {
            text.Append(token);
            for (int k = 0; k < token.Length; k++)
                _map.Add(new KeyValuePair<Story, int>(story, index));
        }

        void ShowSelection()
        {
            _selectionVersion = _document.SelectionVersion;
            var selection = _document.Window.Sel;
            int[] back;
            if (!_back.TryGetValue(selection.R.Story, out back))
                return;
            int from = back[selection.Start], to = back[selection.End];
            _updating = true;
            _box.Select(from, to - from);
            _box.ScrollToCaret();
            _updating = false;
        }

        void OnUserSelection()
        {
            if (_updating || _map.Count == 0)
                return;
            int from = System.Math.Min(_box.SelectionStart, _map.Count - 1), to = System.Math.Min(_box.SelectionStart + _box.SelectionLength, _map.Count - 1);
            var start = _map[from];
            var end = _map[to];
            _document.Window.Sel.Set(start.Key, start.Value, end.Key == start.Key ? System.Math.Max(start.Value, end.Value) : start.Key.Length);
            _selectionVersion = _document.SelectionVersion;
        }
    }
}
