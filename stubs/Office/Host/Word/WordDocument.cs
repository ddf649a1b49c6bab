// Stand-in for Word's application, documents, window, view, sections, headers and footers, story ranges, styles and dialogs, held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using MsWord = Microsoft.Office.Interop.Word;

namespace OfficeHost.Word
{
    public class WordApplication : MsWord.Application
    {
        internal readonly List<WordDocument> Open = new List<WordDocument>();
        WordDocument _active;

        public MsWord.Documents Documents => new WordDocuments(this);

        public MsWord.Document ActiveDocument => _active ?? throw new COMException("This command is not available because no document is open.", unchecked((int)0x800A1098));

        public MsWord.Window ActiveWindow => ((WordDocument)ActiveDocument).Window;

        /// <summary>Files are never opened in Protected View here.</summary>
        public MsWord.ProtectedViewWindow ActiveProtectedViewWindow => null;

        public MsWord.Selection Selection => ActiveWindow.Selection;

        public MsWord.Dialogs Dialogs => new WordDialogs(this);

        public float CentimetersToPoints(float Centimeters) => Centimeters * 28.35f;

        public float InchesToPoints(float Inches) => Inches * 72f;

        public float MillimetersToPoints(float Millimeters) => Millimeters * 2.835f;

        public float PicasToPoints(float Picas) => Picas * 12f;

        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

        /// <summary>Raised when a document opens or closes or another one becomes the active one.</summary>
        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;

        /// <summary>Raised for each document opened, so that the host can show it.</summary>
        public event Action<WordDocument> DocumentOpened;

        /// <summary>Raised when a document is activated or a window asks for the focus.</summary>
        public event Action<WordDocument> DocumentActivated;

        public WordDocument OpenDocument(string path)
        {
            var document = DocxFile.Load(this, Path.GetFullPath(path));
            Open.Add(document);
            _active = document;
            DocumentOpened?.Invoke(document);
            DocumentChange?.Invoke();
            return document;
        }

        internal void Activate(WordDocument document)
        {
            _active = document;
            DocumentActivated?.Invoke(document);
            DocumentChange?.Invoke();
        }

        internal void Close(WordDocument document)
        {
            Open.Remove(document);
            if (_active == document)
                _active = Open.LastOrDefault();
            DocumentChange?.Invoke();
        }

        /// <summary>Called whenever the selection moves, by the user or by code, as Word raises it.</summary>
        public void OnSelectionChange(WordDocument document)
        {
            WindowSelectionChange?.Invoke(document.Window.Selection);
        }
    }

    public class WordDocuments : MsWord.Documents
    {
        readonly WordApplication _application;

        internal WordDocuments(WordApplication application)
        {
            _application = application;
        }

        public int Count => _application.Open.Count;

        public MsWord.Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = Convert.ToString(FileName);
            if (!File.Exists(path))
                throw new COMException("Sorry, we couldn't find your file: " + path, unchecked((int)0x800A1436));
            return _application.OpenDocument(path);
        }
    }

    public class WordDocument : MsWord.Document
    {
        internal readonly WordApplication App;
        internal readonly string Path;
        internal readonly Story Main;
        internal readonly List<WordHeaderFooter> Headers = new List<WordHeaderFooter>(), Footers = new List<WordHeaderFooter>();
        internal readonly WordWindow Window;
        internal readonly List<WordShape> Floating = new List<WordShape>();
        internal readonly List<WordStyle> StyleList = new List<WordStyle>();
        internal readonly WordXmlParts XmlParts;
        internal readonly WordDocumentProperties Properties;
        /// <summary>The file, open in memory for the document's life; its body is written anew on save.</summary>
        internal WordprocessingDocument Package;
        internal MemoryStream PackageStream;
        internal string DefaultFont;
        internal float? DefaultSize;
        internal int NextShapeId = 1;

        /// <summary>Goes up on every change of the contents, and the selection's on every move: the host redraws by them.</summary>
        public int Version, SelectionVersion;

        internal WordDocument(WordApplication application, string path)
        {
            App = application;
            Path = path;
            Main = new Story(this, WdStoryType.wdMainTextStory, null);
            Window = new WordWindow(this);
            XmlParts = new WordXmlParts(this);
            Properties = new WordDocumentProperties(this);
            Saved = true;
        }

        public MsWord.Application Application => App;

        public string Name => System.IO.Path.GetFileName(Path);

        public string FullName => Path;

        public bool Saved { get; set; }

        public void Save()
        {
            DocxFile.Save(this, Path);
            Saved = true;
        }

        public void Activate()
        {
            App.Activate(this);
        }

        public MsWord.Window ActiveWindow => Window;

        public MsWord.ContentControls ContentControls => new WordContentControls(Main, 0, Main.Length);

        public MsWord.Sections Sections => new WordSections(this);

        public MsWord.StoryRanges StoryRanges => new WordStoryRanges(this);

        public MsWord.Shapes Shapes => new WordShapes(Floating);

        public MsWord.InlineShapes InlineShapes => new WordInlineShapes(Main, 0, Main.Length);

        public MsWord.Tables Tables => new WordTables(Main, 0, Main.Length);

        public MsWord.Styles Styles => new WordStyles(StyleList);

        public CustomXMLParts CustomXMLParts => XmlParts;

        public object CustomDocumentProperties => Properties;

        public MetaProperties ContentTypeProperties => new WordMetaProperties(XmlParts);

        /// <summary>The stories the document has: the body and the headers and footers of the file.</summary>
        internal IEnumerable<Story> Stories => new[] { Main }.Concat(Headers.Concat(Footers).Where(h => h.Exists).Select(h => h.Story));

        internal IEnumerable<WordShape> FloatingIn(Story story, int start, int end)
        {
            return Floating.Where(s => s.Inline.Story == story && story.Contains(s.Inline) && story.StartOf(s.Inline) >= start && story.StartOf(s.Inline) < end);
        }
    }

    public class WordWindow : MsWord.Window
    {
        readonly WordDocument _document;
        internal readonly WordSelection Sel;

        internal WordWindow(WordDocument document)
        {
            _document = document;
            Sel = new WordSelection(document);
        }

        public MsWord.Selection Selection => Sel;

        public MsWord.View View { get; } = new WordView();

        public void SetFocus()
        {
            _document.App.Activate(_document);
        }
    }

    /// <summary>Print layout (3) unless set; seeking a header or footer is only allowed outside normal view.</summary>
    public class WordView : MsWord.View
    {
        WdSeekView _seek;

        public WdViewType Type { get; set; } = (WdViewType)3;

        public WdSeekView SeekView
        {
            get { return _seek; }
            set
            {
                if (Type == WdViewType.wdNormalView)
                    throw new COMException("This view is not available in normal view.", unchecked((int)0x800A1066));
                _seek = value;
            }
        }
    }

    public class WordSections : MsWord.Sections
    {
        readonly WordDocument _document;

        internal WordSections(WordDocument document)
        {
            _document = document;
        }

        public IEnumerator GetEnumerator()
        {
            return new[] { new WordSection(_document) }.GetEnumerator();
        }
    }

    /// <summary>The one section: primary, first-page and even-page headers and footers.</summary>
    public class WordSection : MsWord.Section
    {
        readonly WordDocument _document;

        internal WordSection(WordDocument document)
        {
            _document = document;
        }

        public MsWord.HeadersFooters Headers => new WordHeadersFooters(_document.Headers);

        public MsWord.HeadersFooters Footers => new WordHeadersFooters(_document.Footers);
    }

    public class WordHeadersFooters : MsWord.HeadersFooters
    {
        readonly List<WordHeaderFooter> _items;

        internal WordHeadersFooters(List<WordHeaderFooter> items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>A header or footer; Exists when the file has its part (only those are written back).</summary>
    public class WordHeaderFooter : MsWord.HeaderFooter
    {
        internal readonly Story Story;
        internal OpenXmlPart Part;

        internal WordHeaderFooter(WordDocument document, WdStoryType type)
        {
            Story = new Story(document, type, this);
        }

        internal bool Exists => Part != null;

        public MsWord.Range Range => new WordRange(Story, 0, Story.Length);
    }

    public class WordStoryRanges : MsWord.StoryRanges
    {
        readonly WordDocument _document;

        internal WordStoryRanges(WordDocument document)
        {
            _document = document;
        }

        /// <summary>Throws for a story type the document does not have, as Word does.</summary>
        public MsWord.Range this[WdStoryType Index]
        {
            get
            {
                var story = _document.Stories.FirstOrDefault(s => s.Type == Index);
                if (story == null)
                    throw new COMException("The requested member of the collection does not exist.", unchecked((int)0x800A16B4));
                return new WordRange(story, 0, story.Length);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _document.Stories.Select(s => new WordRange(s, 0, s.Length)).GetEnumerator();
        }
    }

    /// <summary>A style of the file. Visibility is true for a hidden style, the way Word reports it.</summary>
    public class WordStyle : MsWord.Style
    {
        object _baseStyle;

        internal WordStyle(string name, object baseStyle, bool quickStyle, bool hidden)
        {
            NameLocal = name;
            _baseStyle = baseStyle;
            QuickStyle = quickStyle;
            Visibility = hidden;
        }

        public string NameLocal { get; set; }

        public object get_BaseStyle()
        {
            return _baseStyle ?? string.Empty;
        }

        public void set_BaseStyle(ref object prop)
        {
            _baseStyle = prop;
        }

        public bool Visibility { get; set; }

        public bool QuickStyle { get; set; }
    }

    public class WordStyles : MsWord.Styles
    {
        readonly List<WordStyle> _styles;

        internal WordStyles(List<WordStyle> styles)
        {
            _styles = styles;
        }

        public IEnumerator GetEnumerator()
        {
            return _styles.GetEnumerator();
        }
    }

    public class WordDialogs : MsWord.Dialogs
    {
        readonly WordApplication _application;

        internal WordDialogs(WordApplication application)
        {
            _application = application;
        }

        public MsWord.Dialog this[WdWordDialog Index] => new WordDialog(_application);
    }

    /// <summary>Word's built-in dialogs; the style manager lists the document's styles.</summary>
    public class WordDialog : MsWord.Dialog
    {
        readonly WordApplication _application;

        internal WordDialog(WordApplication application)
        {
            _application = application;
        }

        /// <summary>-1 for OK, 0 for Cancel.</summary>
        public int Show(ref object TimeOut)
        {
            var document = (WordDocument)_application.ActiveDocument;
            using (var form = new Form { Text = "Manage Styles", Width = 320, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                foreach (var style in document.StyleList)
                    list.Items.Add(style.NameLocal + (style.Visibility ? " (hidden)" : string.Empty));
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog() == DialogResult.OK ? -1 : 0;
            }
        }
    }
}
