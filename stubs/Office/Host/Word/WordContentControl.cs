// Stand-in for Word's content controls: a pair of markers in a story around the contents, with tag, title and locks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using MsWord = Microsoft.Office.Interop.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeHost.Word
{
    public class WordContentControl : MsWord.ContentControl
    {
        static readonly Random Ids = new Random();
        internal readonly Story Story;
        /// <summary>The w:sdtPr read from the file, kept for what this model does not follow.</summary>
        internal W.SdtProperties Properties;
        string _tag, _title;

        internal WordContentControl(Story story, string id, WdContentControlType type)
        {
            Story = story;
            ID = id ?? ((uint)Ids.Next(1, int.MaxValue)).ToString();
            Type = type;
        }

        public MsWord.Application Application => Story.Document.Application;

        public string ID { get; }

        public WdContentControlType Type { get; }

        /// <summary>Null when unset, as Word gives it.</summary>
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; Story.Changed(false); }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; Story.Changed(false); }
        }

        /// <summary>The contents, between the two markers.</summary>
        public MsWord.Range Range => new WordRange(Story, Story.StartOf(this) + 1, Story.EndOf(this));

        public MsWord.ContentControl ParentContentControl => Story.ParentOf(this);

        public bool LockContentControl { get; set; }

        public bool LockContents { get; set; }

        public void Delete(bool DeleteContents)
        {
            if (LockContentControl)
                throw new COMException("The content control cannot be deleted.", Story.LockedError);
            if (DeleteContents)
            {
                Story.CheckEditable(Story.StartOf(this) + 1, Story.EndOf(this));
                Story.DeleteContent(Story.StartOf(this) + 1, Story.EndOf(this));
            }
            Story.RemoveAt(Story.EndOf(this));
            Story.RemoveAt(Story.StartOf(this));
        }
    }

    /// <summary>The controls of a story (all of them, or those wholly inside a range), in document order.</summary>
    public class WordContentControls : MsWord.ContentControls
    {
        readonly Story _story;
        readonly int _start, _end;

        internal WordContentControls(Story story, int start, int end)
        {
            _story = story;
            _start = start;
            _end = end;
        }

        List<WordContentControl> Items => _story.Controls.Where(c => _start <= _story.StartOf(c) && _story.EndOf(c) < _end).ToList();

        public int Count => Items.Count;

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// Wraps the range in a new control. A collapsed range gives an empty control, and a
        /// selection at that point moves inside it.
        /// </summary>
        public MsWord.ContentControl Add(WdContentControlType Type, ref object Range)
        {
            var range = Range as WordRange ?? (WordRange)_story.Document.Window.Selection.Range;
            Story story = range.Story;
            int a = range.S, b = range.E;
            story.CheckEditable(a, a);
            if (story.Innermost(a, a) != story.Innermost(b, b) && a != b)
                throw new COMException("The range partly covers another content control.", unchecked((int)0x800A17EC));
            var sel = story.Document.Window.Sel;
            bool caret = sel.R.Story == story && sel.R.S == a && sel.R.E == a;
            var cc = new WordContentControl(story, null, Type);
            story.InsertChars(b, new[] { new Ch { C = Story.CcEnd, Obj = cc } });
            story.InsertChars(a, new[] { new Ch { C = Story.CcStart, Obj = cc } });
            range.S = a + 1;
            range.E = b + 1;
            if (caret)
                sel.Set(story, a + 1, a + 1);
            return cc;
        }
    }
}
