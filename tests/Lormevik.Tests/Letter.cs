using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Office;
using Lormevik.DocGen.Office.Panels;
using Microsoft.Office.Tools;

namespace Lormevik.Tests
{
    /// <summary>
    /// A sample letter opened as Word opens it, its licence error answered, its template read from
    /// the server. The window is shown only when asked: unshown, a drag from the tag tree ends at
    /// once, where the test puts the cursor.
    /// </summary>
    internal sealed class Letter : IDisposable
    {
        /// <summary>A ribbon command that opens a pane.</summary>
        public delegate void Command(TemplateMetadata template, CustomTaskPaneCollection panes, ref CustomTaskPane pane);

        private readonly OfficeSession _session;

        public Letter(string sample = "Customer Letter.docx", bool show = false)
        {
            using (var modal = new Modal())
            {
                _session = new OfficeSession("word", sample);
                if (show)
                    _session.Window.Show();
                Template = AddIn.GetTemplateMetadata();
                Shown = modal.Shown;
            }
            Document = typeof(TemplateMetadata).GetProperty("OwnerDocument").GetValue(Template);
        }

        /// <summary>The forms shown while the letter opened.</summary>
        public List<string> Shown { get; }

        public string Path => _session.Path;

        public OfficeHost.HostWindow Window => _session.Window;

        public ThisAddIn AddIn => (ThisAddIn)_session.AddIn;

        public TemplateMetadata Template { get; }

        /// <summary>The Word document, whose interop type only the add-in can name.</summary>
        public dynamic Document { get; }

        /// <summary>The pane that the command opens.</summary>
        public T Pane<T>(Command open) where T : UserControl
        {
            CustomTaskPane pane = null;
            open(Template, AddIn.CustomTaskPanes, ref pane);
            return (T)pane.Control;
        }

        public TagsPanel InsertTags() => Pane<TagsPanel>(OfficeApplication.InsertTags);

        /// <summary>Selects the first occurrence of the text in the body, as the author would.</summary>
        public void Select(string text)
        {
            foreach (dynamic story in Document.StoryRanges)
            {
                int start = ((string)story.Text).IndexOf(text, StringComparison.Ordinal);
                story.Start = start;
                story.End = start + text.Length;
                story.Select();
                return;
            }
        }

        public void SelectControl(string tag) => Controls(tag).First().Range.Select();

        /// <summary>The document's content controls whose tag starts with the given one, in document order.</summary>
        public List<dynamic> Controls(string tag) => Controls((object)Document, tag);

        public static List<dynamic> Controls(object document, string tag)
        {
            var found = new List<dynamic>();
            foreach (dynamic control in ((dynamic)document).ContentControls)
                if (((string)control.Tag ?? string.Empty).StartsWith(tag, StringComparison.Ordinal))
                    found.Add(control);
            return found;
        }

        /// <summary>The XML of the document's custom XML part of that name.</summary>
        public string Part(string name)
        {
            foreach (dynamic part in Document.CustomXMLParts)
                if ((string)part.DocumentElement.BaseName == name)
                    return part.XML;
            return string.Empty;
        }

        public string SelectedText => (string)Document.ActiveWindow.Selection.Text;

        public string Text
        {
            get
            {
                foreach (dynamic story in Document.StoryRanges)
                    return story.Text;
                return null;
            }
        }

        public void Dispose() => _session.Dispose();
    }
}
