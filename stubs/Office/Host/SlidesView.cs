// Stand-in for PowerPoint's document window: the slides with their shapes (name, type, text and tag), selecting a shape as PowerPoint's selection.
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost
{
    internal sealed class SlidesView : IHostedDocument
    {
        readonly PP.Presentation _presentation;
        readonly TreeView _tree = new TreeView { HideSelection = false, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10f) };
        string _shown;
        bool _updating;

        public SlidesView(PP.Presentation presentation)
        {
            _presentation = presentation;
            _tree.AfterSelect += (s, e) =>
            {
                if (_updating)
                    return;
                var shape = e.Node.Tag as PP.Shape;
                var slide = (shape != null ? e.Node.Parent.Tag : e.Node.Tag) as PP.Slide;
                if (slide != null)
                    _presentation.Application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
                shape?.Select(MsoTriState.msoTrue);
            };
        }

        public string Title => _presentation.Name + " - PowerPoint";

        public Control View => _tree;

        public void Save()
        {
            _presentation.Save();
        }

        public string Status
        {
            get
            {
                var selection = _presentation.Application.ActiveWindow.Selection;
                var text = new StringBuilder("Selection: " + (selection.Type == 0 ? "none" : selection.Type.ToString().Replace("ppSelection", string.Empty)));
                if (selection.Type == PP.PpSelectionType.ppSelectionShapes || selection.Type == PP.PpSelectionType.ppSelectionText)
                    foreach (PP.Shape shape in selection.ShapeRange)
                        text.Append("  " + shape.Name);
                if (_presentation.Saved == MsoTriState.msoFalse)
                    text.Append("    (modified)");
                return text.ToString();
            }
        }

        /// <summary>Redraws when a slide or shape changed (compared by what is shown).</summary>
        public void Refresh()
        {
            var lines = new StringBuilder();
            foreach (PP.Slide slide in _presentation.Slides)
            {
                lines.AppendLine(Describe(slide));
                foreach (PP.Shape shape in slide.Shapes)
                    lines.AppendLine(Describe(shape));
            }
            if (lines.ToString() == _shown)
                return;
            _shown = lines.ToString();
            _updating = true;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (PP.Slide slide in _presentation.Slides)
            {
                var node = _tree.Nodes.Add(Describe(slide));
                node.Tag = slide;
                foreach (PP.Shape shape in slide.Shapes)
                    node.Nodes.Add(new TreeNode(Describe(shape)) { Tag = shape });
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
            _updating = false;
        }

        static string Describe(PP.Slide slide)
        {
            string section = slide.Tags["CONTENTSECTIONNAME"];
            return "Slide " + slide.SlideIndex + ": " + slide.Name + (string.IsNullOrEmpty(section) ? string.Empty : "   [section " + section + "]");
        }

        static string Describe(PP.Shape shape)
        {
            var text = new StringBuilder(shape.Name + " (" + shape.Type.ToString().Replace("mso", string.Empty) + ")");
            string tag = shape.Tags["TAG"];
            if (!string.IsNullOrEmpty(tag))
                text.Append("   [tag " + tag + "]");
            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                text.Append(":  " + shape.TextFrame.TextRange.Text.Replace("\r", " / ").Replace("\v", " / "));
            return text.ToString();
        }
    }
}
