// Stand-in for PowerPoint's shapes, text frames, text ranges and tables: each works on the shape's element in its slide part.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    /// <summary>
    /// A shape (p:sp, p:pic, p:graphicFrame, p:grpSp, p:cxnSp), or the shape of a table cell
    /// (a:tc), which only has a text frame. It is its own fill and fill colour, and a cell's
    /// shape is its own cell.
    /// </summary>
    public class PowerPointShape : PP.Shape, PP.Cell, PP.FillFormat, PP.ColorFormat
    {
        private PowerPointTextFrame textFrame;
        private PowerPointChart chart;

        internal PowerPointShape(PowerPointPresentation presentation, OpenXmlPart part, OpenXmlCompositeElement element, object parent, PowerPointShape table)
        {
            Presentation = presentation;
            Part = part;
            Element = element;
            Parent = parent;
            Frame = table ?? this;
        }

        internal PowerPointPresentation Presentation { get; }

        internal OpenXmlPart Part { get; }

        internal OpenXmlCompositeElement Element { get; }

        /// <summary>The shape that is selected for this one: itself, or a cell's table.</summary>
        internal PowerPointShape Frame { get; }

        private P.NonVisualDrawingProperties Properties => Element.FirstChild?.GetFirstChild<P.NonVisualDrawingProperties>();

        private P.ApplicationNonVisualDrawingProperties Application => Element.FirstChild?.GetFirstChild<P.ApplicationNonVisualDrawingProperties>();

        private A.GraphicData GraphicData => (Element as P.GraphicFrame)?.Graphic?.GraphicData;

        private OpenXmlElement ChartReference => GraphicData?.ChildElements.FirstOrDefault(e => e.LocalName == "chart");

        public int Id => (int)(Properties?.Id?.Value ?? 0);

        public object Parent { get; }

        public string Name
        {
            get => Properties?.Name?.Value ?? string.Empty;
            set
            {
                Properties.Name = value;
                Presentation.MarkChanged();
            }
        }

        public string Title
        {
            get => Properties?.Title?.Value ?? string.Empty;
            set
            {
                Properties.Title = value;
                Presentation.MarkChanged();
            }
        }

        /// <summary>
        /// msoPlaceholder (14), msoTable (19) and msoEmbeddedOLEObject (7) have no name in the
        /// interop's enumeration and are given by number.
        /// </summary>
        public MsoShapeType Type
        {
            get
            {
                if (Application?.PlaceholderShape != null)
                    return (MsoShapeType)14;
                if (Element is P.Picture)
                    return MsoShapeType.msoPicture;
                if (Element is P.GroupShape)
                    return MsoShapeType.msoGroup;
                if (Element is P.GraphicFrame)
                    return HasChart == MsoTriState.msoTrue ? MsoShapeType.msoChart : HasTable == MsoTriState.msoTrue ? (MsoShapeType)19 : (MsoShapeType)7;
                if ((Element as P.Shape)?.NonVisualShapeProperties?.NonVisualShapeDrawingProperties?.TextBox?.Value == true)
                    return MsoShapeType.msoTextBox;
                return MsoShapeType.msoAutoShape;
            }
        }

        public float Left => (Offset?.X?.Value ?? 0) / 12700f;

        public float Top => (Offset?.Y?.Value ?? 0) / 12700f;

        public PP.Tags Tags => new PowerPointTags(Presentation, Part, Application ?? throw new NotSupportedException("A table cell has no tags."));

        public MsoTriState HasTextFrame => Element is P.Shape || Element is A.TableCell ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public PP.TextFrame TextFrame =>
            HasTextFrame == MsoTriState.msoTrue ? textFrame ?? (textFrame = new PowerPointTextFrame(this)) : throw new InvalidOperationException("This shape has no text frame.");

        public MsoTriState HasTable => GraphicData?.GetFirstChild<A.Table>() != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public PP.Table Table =>
            HasTable == MsoTriState.msoTrue ? new PowerPointTable(this, GraphicData.GetFirstChild<A.Table>()) : throw new InvalidOperationException("This shape has no table.");

        public MsoTriState HasChart => ChartReference != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public PP.Chart Chart
        {
            get
            {
                if (chart == null)
                {
                    var reference = ChartReference ?? throw new InvalidOperationException("This shape has no chart.");
                    chart = new PowerPointChart(Presentation, (ChartPart)Part.GetPartById(reference.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships").Value));
                }
                return chart;
            }
        }

        public PP.FillFormat Fill => this;

        public PP.ColorFormat BackColor => this;

        /// <summary>Fills the shape with the colour (0xBBGGRR).</summary>
        public int RGB
        {
            set
            {
                var properties = Element.GetFirstChild<P.ShapeProperties>() ?? throw new InvalidOperationException("This shape has no fill.");
                foreach (var fill in properties.ChildElements.Where(e => e.LocalName.EndsWith("Fill")).ToList())
                    fill.Remove();
                var solid = new A.SolidFill(new A.RgbColorModelHex { Val = $"{value & 0xFF:X2}{(value >> 8) & 0xFF:X2}{(value >> 16) & 0xFF:X2}" });
                var geometry = properties.ChildElements.LastOrDefault(e => e is A.Transform2D || e is A.PresetGeometry || e is A.CustomGeometry);
                if (geometry != null)
                    geometry.InsertAfterSelf(solid);
                else
                    properties.PrependChild(solid);
                Presentation.MarkChanged();
            }
        }

        public PP.Shape Shape => this;

        public void Select(MsoTriState Replace) => ((PowerPointSelection)Presentation.Window.Selection).SelectShape(Frame, Replace == MsoTriState.msoTrue);

        public void Delete()
        {
            foreach (var tags in Application?.Descendants<P.CustomerDataTags>().ToList() ?? new List<P.CustomerDataTags>())
                Part.DeletePart(tags.Id);
            ((PowerPointSelection)Presentation.Window.Selection).Forget(this);
            Element.Remove();
            Presentation.MarkChanged();
        }

        /// <summary>The shape's position, or a placeholder's from its layout.</summary>
        private A.Offset Offset
        {
            get
            {
                var offset = Element.ChildElements.FirstOrDefault(e => e is P.ShapeProperties || e is P.GroupShapeProperties || e is P.Transform)?.Descendants<A.Offset>().FirstOrDefault();
                var placeholder = Application?.PlaceholderShape;
                var layout = (Part as SlidePart)?.SlideLayoutPart?.SlideLayout.CommonSlideData.ShapeTree;
                if (offset != null || placeholder == null || layout == null)
                    return offset;
                var match = layout.Elements<P.Shape>().FirstOrDefault(s =>
                {
                    var ph = s.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape;
                    return ph != null && (placeholder.Index != null ? ph.Index?.Value == placeholder.Index.Value : ph.Type?.Value == placeholder.Type?.Value);
                });
                return match?.ShapeProperties?.Transform2D?.Offset;
            }
        }
    }

    /// <summary>
    /// The text body of a shape or cell. Its text is the paragraphs joined by "\r", with "\v"
    /// for line breaks.
    /// </summary>
    public class PowerPointTextFrame : PP.TextFrame
    {
        private static readonly char[] Breaks = { '\r', '\n', '\v' };

        internal PowerPointTextFrame(PowerPointShape shape)
        {
            Shape = shape;
        }

        internal PowerPointShape Shape { get; }

        internal string Text => Body(false) is OpenXmlElement body ? string.Join("\r", body.Elements<A.Paragraph>().Select(ParagraphText)) : string.Empty;

        public MsoTriState HasText => Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public PP.TextRange TextRange => new PowerPointTextRange(this, 1, -1);

        public PP.PpAutoSize AutoSize
        {
            set
            {
                var properties = BodyProperties;
                foreach (var fit in properties.ChildElements.Where(e => e is A.ShapeAutoFit || e is A.NormalAutoFit || e is A.NoAutoFit).ToList())
                    fit.Remove();
                if (value == PP.PpAutoSize.ppAutoSizeShapeToFitText)
                {
                    var warp = properties.GetFirstChild<A.PresetTextWrap>();
                    if (warp != null)
                        warp.InsertAfterSelf(new A.ShapeAutoFit());
                    else
                        properties.PrependChild(new A.ShapeAutoFit());
                }
                Shape.Presentation.MarkChanged();
            }
        }

        public MsoVerticalAnchor VerticalAnchor
        {
            set
            {
                int anchor = (int)value;
                BodyProperties.Anchor = anchor <= 2 ? A.TextAnchoringTypeValues.Top : anchor == 3 ? A.TextAnchoringTypeValues.Center : A.TextAnchoringTypeValues.Bottom;
                Shape.Presentation.MarkChanged();
            }
        }

        public MsoHorizontalAnchor HorizontalAnchor
        {
            set
            {
                BodyProperties.AnchorCenter = value == MsoHorizontalAnchor.msoAnchorCenter;
                Shape.Presentation.MarkChanged();
            }
        }

        private A.BodyProperties BodyProperties
        {
            get
            {
                var body = Body(true);
                return body.GetFirstChild<A.BodyProperties>() ?? body.PrependChild(new A.BodyProperties());
            }
        }

        /// <summary>
        /// Replaces length characters from the 1-based start with value. Within one paragraph the
        /// runs are edited in place and keep their formatting; otherwise the text is laid out anew.
        /// </summary>
        internal void Replace(int start, int length, string value)
        {
            string text = Text;
            int from = Math.Min(Math.Max(start - 1, 0), text.Length);
            length = Math.Min(Math.Max(length, 0), text.Length - from);
            if (value.IndexOfAny(Breaks) >= 0 || text.IndexOfAny(Breaks, from, length) >= 0 || !EditRuns(from, length, value))
                SetText(text.Substring(0, from) + value + text.Substring(from + length));
            Shape.Presentation.MarkChanged();
        }

        private OpenXmlCompositeElement Body(bool create)
        {
            OpenXmlCompositeElement body = Shape.Element is A.TableCell ? (OpenXmlCompositeElement)Shape.Element.GetFirstChild<A.TextBody>() : Shape.Element.GetFirstChild<P.TextBody>();
            if (body != null || !create)
                return body;
            if (Shape.Element is A.TableCell)
                return Shape.Element.PrependChild(new A.TextBody(new A.BodyProperties(), new A.ListStyle(), new A.Paragraph()));
            body = new P.TextBody(new A.BodyProperties(), new A.ListStyle(), new A.Paragraph());
            var extensions = Shape.Element.ChildElements.FirstOrDefault(e => e.LocalName == "extLst");
            return extensions != null ? Shape.Element.InsertBefore(body, extensions) : Shape.Element.AppendChild(body);
        }

        private bool EditRuns(int from, int length, string value)
        {
            int position = 0;
            foreach (var paragraph in Body(true).Elements<A.Paragraph>())
            {
                int end = position + ParagraphText(paragraph).Length;
                if (from <= end)
                {
                    var texts = new List<(A.Text Text, int Start)>();
                    int at = position;
                    foreach (var child in paragraph.ChildElements)
                    {
                        if (child is A.Break)
                            at++;
                        else if ((child is A.Run || child is A.Field) && child.GetFirstChild<A.Text>() is A.Text t)
                        {
                            texts.Add((t, at));
                            at += t.Text.Length;
                        }
                    }
                    if (texts.Count == 0)
                    {
                        var run = new A.Run(RunProperties(paragraph.GetFirstChild<A.EndParagraphRunProperties>()), new A.Text(value));
                        var endProperties = paragraph.GetFirstChild<A.EndParagraphRunProperties>();
                        if (endProperties != null)
                            paragraph.InsertBefore(run, endProperties);
                        else
                            paragraph.AppendChild(run);
                        return true;
                    }
                    int k = texts.FindIndex(x => from < x.Start + x.Text.Text.Length);
                    if (k < 0)
                        k = texts.Count - 1;
                    var first = texts[k].Text;
                    int offset = Math.Min(Math.Max(from - texts[k].Start, 0), first.Text.Length);
                    string rest = first.Text.Substring(offset);
                    int cut = Math.Min(length, rest.Length);
                    first.Text = first.Text.Substring(0, offset) + value + rest.Substring(cut);
                    length -= cut;
                    for (int j = k + 1; length > 0 && j < texts.Count; j++)
                    {
                        cut = Math.Min(length, texts[j].Text.Text.Length);
                        texts[j].Text.Text = texts[j].Text.Text.Substring(cut);
                        length -= cut;
                    }
                    return true;
                }
                position = end + 1;
            }
            return false;
        }

        /// <summary>
        /// Lays the text out as paragraphs, keeping the first paragraph's and first run's formatting.
        /// </summary>
        private void SetText(string text)
        {
            var body = Body(true);
            var paragraphs = body.Elements<A.Paragraph>().ToList();
            var paragraphProperties = paragraphs.Select(p => p.ParagraphProperties).FirstOrDefault(p => p != null);
            var runProperties = paragraphs.SelectMany(p => p.Elements<A.Run>()).Select(r => r.RunProperties).FirstOrDefault(r => r != null)
                ?? RunProperties(paragraphs.Select(p => p.GetFirstChild<A.EndParagraphRunProperties>()).FirstOrDefault(e => e != null));
            var endProperties = paragraphs.LastOrDefault()?.GetFirstChild<A.EndParagraphRunProperties>();
            paragraphs.ForEach(p => p.Remove());
            foreach (string line in text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
            {
                var paragraph = body.AppendChild(new A.Paragraph());
                if (paragraphProperties != null)
                    paragraph.AppendChild(paragraphProperties.CloneNode(true));
                string[] pieces = line.Split('\v');
                for (int i = 0; i < pieces.Length; i++)
                {
                    if (i > 0)
                        paragraph.AppendChild(new A.Break());
                    if (pieces[i].Length > 0)
                        paragraph.AppendChild(new A.Run(runProperties?.CloneNode(true), new A.Text(pieces[i])));
                }
            }
            if (endProperties != null)
                body.Elements<A.Paragraph>().Last().AppendChild(endProperties.CloneNode(true));
        }

        private static A.RunProperties RunProperties(A.EndParagraphRunProperties template)
        {
            if (template == null)
                return null;
            var properties = new A.RunProperties(template.ChildElements.Select(e => e.CloneNode(true)));
            properties.SetAttributes(template.GetAttributes());
            return properties;
        }

        private static string ParagraphText(A.Paragraph paragraph) =>
            string.Concat(paragraph.ChildElements.Select(e => e is A.Break ? "\v" : e is A.Run || e is A.Field ? e.GetFirstChild<A.Text>()?.Text ?? string.Empty : string.Empty));
    }

    /// <summary>
    /// Characters of a text frame: Start is 1-based in the frame's text. The frame's own range
    /// follows its text; another range keeps its start and length.
    /// </summary>
    public class PowerPointTextRange : PP.TextRange
    {
        private int length;

        internal PowerPointTextRange(PowerPointTextFrame frame, int start, int length)
        {
            Frame = frame;
            Start = start;
            this.length = length;
        }

        internal PowerPointTextFrame Frame { get; }

        public int Start { get; }

        public int Length
        {
            get
            {
                int available = Math.Max(0, Frame.Text.Length - (Start - 1));
                return length < 0 ? available : Math.Min(length, available);
            }
        }

        public int Count => Length > 0 ? 1 : 0;

        public string Text
        {
            get => Frame.Text.Substring(Math.Min(Start - 1, Frame.Text.Length), Length);
            set
            {
                Frame.Replace(Start, Length, value ?? string.Empty);
                if (length >= 0)
                    length = (value ?? string.Empty).Length;
            }
        }

        /// <summary>
        /// The next match at or after character After (0-based) of this range, or null.
        /// </summary>
        public PP.TextRange Find(string FindWhat, int After, MsoTriState MatchCase, MsoTriState WholeWords)
        {
            string text = Text;
            if (string.IsNullOrEmpty(FindWhat) || After > text.Length)
                return null;
            var comparison = MatchCase == MsoTriState.msoTrue ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = text.IndexOf(FindWhat, Math.Max(After, 0), comparison); i >= 0; i = i + 1 < text.Length ? text.IndexOf(FindWhat, i + 1, comparison) : -1)
            {
                if (WholeWords != MsoTriState.msoTrue || (!IsWordCharacter(text, i - 1) && !IsWordCharacter(text, i + FindWhat.Length)))
                    return new PowerPointTextRange(Frame, Start + i, FindWhat.Length);
            }
            return null;
        }

        public void Select() => ((PowerPointSelection)Frame.Shape.Presentation.Window.Selection).SelectText(this);

        private static bool IsWordCharacter(string text, int index) => index >= 0 && index < text.Length && char.IsLetterOrDigit(text[index]);
    }

    public class PowerPointTable : PP.Table
    {
        private readonly PowerPointShape shape;
        private readonly A.Table table;

        internal PowerPointTable(PowerPointShape shape, A.Table table)
        {
            this.shape = shape;
            this.table = table;
        }

        public PP.Rows Rows => new PowerPointCount(() => table.Elements<A.TableRow>().Count());

        public PP.Columns Columns => new PowerPointCount(() => table.TableGrid.Elements<A.GridColumn>().Count());

        public PP.Cell Cell(int Row, int Column)
        {
            var cell = table.Elements<A.TableRow>().ElementAt(Row - 1).Elements<A.TableCell>().ElementAt(Column - 1);
            return shape.Presentation.Wrap(cell, () => new PowerPointShape(shape.Presentation, shape.Part, cell, shape, shape));
        }
    }

    public class PowerPointCount : PP.Rows, PP.Columns
    {
        private readonly Func<int> count;

        internal PowerPointCount(Func<int> count)
        {
            this.count = count;
        }

        public int Count => count();
    }
}
