// Stand-in for Word's Range, Selection, Find and Font: live positions over a story that follow its edits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using MsWord = Microsoft.Office.Interop.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeHost.Word
{
    public class WordRange : MsWord.Range
    {
        internal readonly Story Story;
        internal int S, E;
        /// <summary>Set when Find redefined the range to a match: the next Find goes on after it.</summary>
        internal bool Found;

        internal WordRange(Story story, int start, int end)
        {
            Story = story;
            S = Math.Max(0, Math.Min(start, story.Length));
            E = Math.Max(S, Math.Min(end, story.Length));
            story.Track(this);
        }

        public MsWord.Document Document => Story.Document;

        public int Start
        {
            get { return S; }
            set { S = Math.Max(0, Math.Min(value, Story.Length)); if (E < S) E = S; }
        }

        public int End
        {
            get { return E; }
            set { E = Math.Max(0, Math.Min(value, Story.Length)); if (S > E) S = E; }
        }

        /// <summary>
        /// Setting replaces the contents; the range then covers the new text, and a caret that
        /// was in the range goes after it, as after typing.
        /// </summary>
        public string Text
        {
            get { return Story.TextOf(S, E); }
            set
            {
                Story.CheckEditable(S, E);
                var caret = Story.Document.Window.Sel;
                bool inside = caret.R.Story == Story && caret.Start == caret.End && S <= caret.Start && caret.Start <= E;
                int a = S;
                int kept = Story.DeleteContent(S, E);
                int n = Story.Insert(a, value);
                S = a;
                E = a + n + kept;
                if (inside)
                    caret.Set(Story, a + n, a + n);
            }
        }

        public int StoryLength => Story.Length;

        public WdStoryType StoryType => Story.Type;

        /// <summary>The document has one section, so no story of the same type follows.</summary>
        public MsWord.Range NextStoryRange => null;

        public MsWord.Font Font
        {
            get { return new WordFont(this); }
            set { ((WordFont)value).CopyTo(this); }
        }

        public WdLanguageID LanguageID
        {
            set
            {
                string lang = new CultureInfo((int)value).Name;
                Format(rp => rp.Languages = lang.Length == 0 ? null : new W.Languages { Val = lang });
            }
        }

        public MsWord.Find Find => new WordFind(this);

        public MsWord.ContentControls ContentControls => new WordContentControls(Story, S, E);

        public MsWord.ContentControl ParentContentControl => Story.Innermost(S, E);

        public MsWord.InlineShapes InlineShapes => new WordInlineShapes(Story, S, E);

        public MsWord.ShapeRange ShapeRange => new WordShapes(Story.Document.FloatingIn(Story, S, E));

        public MsWord.Tables Tables => new WordTables(Story, S, E);

        /// <summary>Answers wdHeaderFooterType: -1 in the body, Word's header and footer kinds elsewhere.</summary>
        public dynamic get_Information(WdInformation Type)
        {
            if (Type != WdInformation.wdHeaderFooterType)
                throw new COMException("Not available.", unchecked((int)0x800A1066));
            switch (Story.Type)
            {
                case WdStoryType.wdEvenPagesHeaderStory: return 0;
                case WdStoryType.wdPrimaryHeaderStory: return 1;
                case WdStoryType.wdEvenPagesFooterStory: return 2;
                case WdStoryType.wdPrimaryFooterStory: return 3;
                case WdStoryType.wdFirstPageHeaderStory: return 4;
                case WdStoryType.wdFirstPageFooterStory: return 5;
                default: return -1;
            }
        }

        /// <summary>The range grows to take in the inserted text.</summary>
        public void InsertAfter(string Text)
        {
            Story.CheckEditable(E, E);
            int s = S, e = E;
            int n = Story.Insert(E, Text);
            S = s;
            E = e + n;
        }

        public void Select()
        {
            Story.Document.Window.Sel.Set(Story, S, E);
        }

        /// <summary>Gives each text character of the range its own changed copy of its run properties.</summary>
        internal void Format(Action<W.RunProperties> change)
        {
            for (int i = S; i < E; i++)
            {
                Ch ch = Story.Chars[i];
                var rp = ch.Rp == null ? new W.RunProperties() : (W.RunProperties)ch.Rp.CloneNode(true);
                change(rp);
                ch.Rp = rp;
            }
            Story.Changed();
        }
    }

    public class WordSelection : MsWord.Selection
    {
        internal readonly WordDocument Doc;
        internal WordRange R;

        internal WordSelection(WordDocument doc)
        {
            Doc = doc;
            R = new WordRange(doc.Main, 0, 0);
        }

        internal void Set(Story story, int start, int end)
        {
            R = story == R.Story ? R : new WordRange(story, 0, 0);
            R.S = Math.Max(0, Math.Min(start, story.Length));
            R.E = Math.Max(R.S, Math.Min(end, story.Length));
            Doc.SelectionVersion++;
            Doc.App.OnSelectionChange(Doc);
        }

        public int Start => R.S;

        public int End => R.E;

        public string Text => R.Text;

        public WdSelectionType Type => R.S == R.E ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal;

        public MsWord.Range Range => new WordRange(R.Story, R.S, R.E);

        public MsWord.Font Font => R.Font;

        public MsWord.ShapeRange ShapeRange => new WordShapes(Enumerable.Empty<WordShape>());

        public MsWord.HeaderFooter HeaderFooter => R.Story.HeaderFooter;

        public bool InRange(MsWord.Range Range)
        {
            var r = (WordRange)Range;
            return r.Story == R.Story && r.S <= R.S && R.E <= r.E;
        }

        public void InsertAfter(string Text)
        {
            R.InsertAfter(Text);
        }

        /// <summary>Collapses to the start unless wdCollapseEnd (0) is given.</summary>
        public void Collapse(ref object Direction)
        {
            if (IsGiven(Direction) && Convert.ToInt32(Direction) == (int)WdCollapseDirection.wdCollapseEnd)
                Set(R.Story, R.E, R.E);
            else
                Set(R.Story, R.S, R.S);
        }

        /// <summary>Moves by characters; a selection that covers text first collapses to its start.</summary>
        public int MoveLeft(ref object Unit, ref object Count, ref object Extend)
        {
            int count = IsGiven(Count) ? Convert.ToInt32(Count) : 1, moved = 0;
            int p = R.S;
            if (R.S != R.E && count > 0)
            {
                count--;
                moved++;
            }
            for (; count > 0 && p > 0; count--, moved++)
                p--;
            Set(R.Story, p, p);
            return moved;
        }

        /// <summary>Moves by characters; a selection that covers text first collapses to its end.</summary>
        public int MoveRight(ref object Unit, ref object Count, ref object Extend)
        {
            int count = IsGiven(Count) ? Convert.ToInt32(Count) : 1, moved = 0;
            int p = R.E;
            if (R.S != R.E && count > 0)
            {
                count--;
                moved++;
            }
            for (; count > 0 && p < R.Story.Length; count--, moved++)
                p++;
            Set(R.Story, p, p);
            return moved;
        }

        /// <summary>Goes to the start of the paragraph (this stand-in's line).</summary>
        public int HomeKey(ref object Unit, ref object Extend)
        {
            int p = R.S;
            while (p > 0 && !Story.IsParagraphEnd(R.Story[p - 1]) && R.Story[p - 1] != Story.LineBreak)
                p--;
            int moved = R.S - p;
            Set(R.Story, p, p);
            return moved;
        }

        internal static bool IsGiven(object value)
        {
            return value != null && !(value is Missing);
        }
    }

    public class WordFind : MsWord.Find
    {
        readonly WordRange _range;

        internal WordFind(WordRange range)
        {
            _range = range;
        }

        /// <summary>
        /// Searches the range (after it, when it is the last match) for the text; on a match the
        /// range becomes the match. Only the text, MatchCase and MatchWholeWord are heeded.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
        {
            string text = FindText as string;
            if (string.IsNullOrEmpty(text))
                return false;
            bool matchCase = Flag(MatchCase), wholeWord = Flag(MatchWholeWord);
            Story story = _range.Story;
            int from = _range.Found || _range.S == _range.E ? _range.E : _range.S;
            int to = _range.Found || _range.S == _range.E ? story.Length : _range.E;
            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string all = new string(story.Chars.Select(c => c.C).ToArray());
            for (int i = all.IndexOf(text, from, comparison); i >= 0 && i + text.Length <= to; i = all.IndexOf(text, i + 1, comparison))
            {
                if (wholeWord && (i > 0 && char.IsLetterOrDigit(all[i - 1]) || i + text.Length < all.Length && char.IsLetterOrDigit(all[i + text.Length])))
                    continue;
                _range.S = i;
                _range.E = i + text.Length;
                _range.Found = true;
                return true;
            }
            return false;
        }

        static bool Flag(object value)
        {
            return WordSelection.IsGiven(value) && Convert.ToInt32(value) != 0;
        }
    }

    /// <summary>The font of a range (changes go to its characters), or a detached copy of one.</summary>
    public class WordFont : MsWord.Font
    {
        readonly WordRange _range;
        readonly W.RunProperties _copy;

        internal WordFont(WordRange range)
        {
            _range = range;
        }

        WordFont(W.RunProperties copy)
        {
            _copy = copy;
        }

        W.RunProperties First
        {
            get
            {
                if (_range == null)
                    return _copy;
                for (int i = _range.S; i < _range.E; i++)
                    if (_range.Story.Chars[i].C < '\uE000')
                        return _range.Story.Chars[i].Rp;
                return _range.S < _range.Story.Length ? _range.Story.Chars[_range.S].Rp : null;
            }
        }

        public string Name => First?.RunFonts?.Ascii?.Value ?? _range?.Story.Document.DefaultFont ?? "Calibri";

        public float Size
        {
            get
            {
                string half = First?.FontSize?.Val?.Value;
                return half != null ? float.Parse(half, CultureInfo.InvariantCulture) / 2 : _range?.Story.Document.DefaultSize ?? 11;
            }
        }

        /// <summary>WdColor is 0x00BBGGRR; the file keeps RRGGBB.</summary>
        public WdColor Color
        {
            set
            {
                int bgr = (int)value;
                string rgb = string.Format("{0:X2}{1:X2}{2:X2}", bgr & 0xFF, (bgr >> 8) & 0xFF, (bgr >> 16) & 0xFF);
                Change(rp => rp.Color = new W.Color { Val = rgb });
            }
        }

        public WdUnderline Underline
        {
            set { Change(rp => rp.Underline = new W.Underline { Val = value == 0 ? W.UnderlineValues.None : W.UnderlineValues.Single }); }
        }

        public MsWord.Font Duplicate => new WordFont(First == null ? new W.RunProperties() : (W.RunProperties)First.CloneNode(true));

        void Change(Action<W.RunProperties> change)
        {
            if (_range != null)
                _range.Format(change);
            else
                change(_copy);
        }

        internal void CopyTo(WordRange range)
        {
            var source = First;
            range.Format(rp =>
            {
                rp.RemoveAllChildren();
                if (source != null)
                    foreach (var child in source.ChildElements)
                        rp.AppendChild(child.CloneNode(true));
            });
        }
    }
}
