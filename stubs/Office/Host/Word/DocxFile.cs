// Stand-in for Word's .docx reading and writing: the file's body, headers and footers become stories and are written back from them, through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Interop.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using VT = DocumentFormat.OpenXml.VariantTypes;
using CP = DocumentFormat.OpenXml.CustomProperties;

namespace OfficeHost.Word
{
    /// <summary>An element of the file that this model does not follow, kept as it was.</summary>
    internal sealed class KeptElement
    {
        public OpenXmlElement Element;
        public bool InRun, Block;
    }

    internal static class DocxFile
    {
        public static WordDocument Load(WordApplication application, string path)
        {
            var document = new WordDocument(application, path);
            document.PackageStream = new MemoryStream();
            using (var file = File.OpenRead(path))
                file.CopyTo(document.PackageStream);
            document.Package = WordprocessingDocument.Open(document.PackageStream, true);
            var main = document.Package.MainDocumentPart;

            LoadStyles(document, main.StyleDefinitionsPart?.Styles);
            foreach (string name in BuiltInQuickStyles.Where(n => !document.StyleList.Any(s => string.Equals(s.NameLocal, n, StringComparison.OrdinalIgnoreCase))))
                document.StyleList.Add(new WordStyle(name, name == "Normal" ? null : "Normal", true, false));
            var body = main.Document.Body;
            new Reader(document.Main, main).Blocks(body.ChildElements.Where(e => !(e is W.SectionProperties)));

            var section = body.Elements<W.SectionProperties>().LastOrDefault();
            foreach (var kind in new[] { W.HeaderFooterValues.Default, W.HeaderFooterValues.First, W.HeaderFooterValues.Even })
            {
                document.Headers.Add(HeaderFooter(document, main, HeaderType(kind, true),
                    section?.Elements<W.HeaderReference>().FirstOrDefault(r => r.Type == null && kind == W.HeaderFooterValues.Default || r.Type != null && r.Type.Value == kind)?.Id));
                document.Footers.Add(HeaderFooter(document, main, HeaderType(kind, false),
                    section?.Elements<W.FooterReference>().FirstOrDefault(r => r.Type == null && kind == W.HeaderFooterValues.Default || r.Type != null && r.Type.Value == kind)?.Id));
            }

            foreach (var part in main.CustomXmlParts)
            {
                string xml;
                using (var reader = new StreamReader(part.GetStream()))
                    xml = reader.ReadToEnd();
                if (xml.Trim().Length == 0)
                    continue;
                string id = part.CustomXmlPropertiesPart?.DataStoreItem?.ItemId?.Value ?? "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
                document.XmlParts.Parts.Add(new WordXmlPart(document.XmlParts, id, xml));
            }

            var properties = document.Package.CustomFilePropertiesPart?.Properties;
            if (properties != null)
                foreach (var property in properties.Elements<CP.CustomDocumentProperty>())
                    document.Properties.Items.Add(new WordDocumentProperty(document.Properties, property.Name?.Value, PropertyValue(property.FirstChild)));

            document.Saved = true;
            return document;
        }

        static WdStoryType HeaderType(W.HeaderFooterValues kind, bool header)
        {
            if (kind == W.HeaderFooterValues.First)
                return header ? WdStoryType.wdFirstPageHeaderStory : WdStoryType.wdFirstPageFooterStory;
            if (kind == W.HeaderFooterValues.Even)
                return header ? WdStoryType.wdEvenPagesHeaderStory : WdStoryType.wdEvenPagesFooterStory;
            return header ? WdStoryType.wdPrimaryHeaderStory : WdStoryType.wdPrimaryFooterStory;
        }

        static WordHeaderFooter HeaderFooter(WordDocument document, MainDocumentPart main, WdStoryType type, StringValue id)
        {
            var headerFooter = new WordHeaderFooter(document, type);
            if (id != null)
            {
                headerFooter.Part = main.GetPartById(id.Value);
                new Reader(headerFooter.Story, headerFooter.Part).Blocks(headerFooter.Part.RootElement.ChildElements);
            }
            return headerFooter;
        }

        /// <summary>Word's gallery styles, which it lists in every document whether the file defines them or not.</summary>
        static readonly string[] BuiltInQuickStyles = { "Normal", "Title", "Subtitle", "Heading 1", "Heading 2", "Heading 3", "Quote", "Strong", "Emphasis" };

        static void LoadStyles(WordDocument document, W.Styles styles)
        {
            if (styles == null)
                return;
            var defaults = styles.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle;
            document.DefaultFont = defaults?.RunFonts?.Ascii?.Value;
            if (defaults?.FontSize?.Val != null)
                document.DefaultSize = float.Parse(defaults.FontSize.Val.Value, CultureInfo.InvariantCulture) / 2;
            var names = styles.Elements<W.Style>().Where(s => s.StyleId != null)
                .GroupBy(s => s.StyleId.Value).ToDictionary(g => g.Key, g => g.First().StyleName?.Val?.Value ?? g.Key);
            foreach (var style in styles.Elements<W.Style>())
            {
                string baseName = null;
                if (style.BasedOn?.Val != null)
                    names.TryGetValue(style.BasedOn.Val.Value, out baseName);
                document.StyleList.Add(new WordStyle(style.StyleName?.Val?.Value ?? style.StyleId?.Value, baseName,
                    style.PrimaryStyle != null, style.SemiHidden != null));
            }
        }

        static object PropertyValue(OpenXmlElement value)
        {
            string text = value?.InnerText;
            if (value is VT.VTBool)
                return text == "true" || text == "1";
            if (value is VT.VTInt32)
                return int.Parse(text, CultureInfo.InvariantCulture);
            if (value is VT.VTDouble || value is VT.VTFloat)
                return double.Parse(text, CultureInfo.InvariantCulture);
            if (value is VT.VTFileTime)
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            return text;
        }

        static OpenXmlElement PropertyElement(object value)
        {
            if (value is bool)
                return new VT.VTBool((bool)value ? "true" : "false");
            if (value is int)
                return new VT.VTInt32(((int)value).ToString(CultureInfo.InvariantCulture));
            if (value is double || value is float)
                return new VT.VTDouble(Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture));
            if (value is DateTime)
                return new VT.VTFileTime(((DateTime)value).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"));
            return new VT.VTLPWSTR(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
        }

        public static void Save(WordDocument document, string path)
        {
            var main = document.Package.MainDocumentPart;
            var body = main.Document.Body;
            var section = body.Elements<W.SectionProperties>().LastOrDefault();
            body.RemoveAllChildren();
            body.Append(new Writer(document.Main, main).Blocks(0, document.Main.Length, null));
            if (section != null)
                body.Append(section);
            main.Document.Save();
            foreach (var headerFooter in document.Headers.Concat(document.Footers).Where(h => h.Exists))
            {
                var root = headerFooter.Part.RootElement;
                root.RemoveAllChildren();
                var blocks = new Writer(headerFooter.Story, headerFooter.Part).Blocks(0, headerFooter.Story.Length, null);
                root.Append(blocks.Count > 0 ? blocks : new List<OpenXmlElement> { new W.Paragraph() });
                ((OpenXmlPartRootElement)root).Save();
            }

            foreach (var part in main.CustomXmlParts.ToList())
                main.DeletePart(part);
            foreach (var xmlPart in document.XmlParts.Parts)
            {
                var part = main.AddCustomXmlPart(CustomXmlPartType.CustomXml);
                using (var writer = new StreamWriter(part.GetStream(FileMode.Create)))
                    writer.Write(xmlPart.XML);
                var properties = part.AddNewPart<CustomXmlPropertiesPart>();
                properties.DataStoreItem = new DocumentFormat.OpenXml.CustomXmlDataProperties.DataStoreItem { ItemId = xmlPart.Id };
                properties.DataStoreItem.Save();
            }

            if (document.Properties.Items.Count > 0 || document.Package.CustomFilePropertiesPart != null)
            {
                var part = document.Package.CustomFilePropertiesPart ?? document.Package.AddCustomFilePropertiesPart();
                var properties = new CP.Properties();
                int id = 2;
                foreach (var item in document.Properties.Items)
                    properties.Append(new CP.CustomDocumentProperty(PropertyElement(item.Value))
                    {
                        FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}",
                        PropertyId = id++,
                        Name = item.Name
                    });
                part.Properties = properties;
                properties.Save();
            }

            document.Package.Save();
            File.WriteAllBytes(path, document.PackageStream.ToArray());
        }

        /// <summary>Turns the blocks of a part into characters of a story.</summary>
        sealed class Reader
        {
            readonly Story _story;
            readonly OpenXmlPart _part;

            public Reader(Story story, OpenXmlPart part)
            {
                _story = story;
                _part = part;
            }

            void Add(char c, W.RunProperties rp = null, W.ParagraphProperties pp = null, object obj = null)
            {
                _story.Chars.Add(new Ch { C = c, Rp = rp, Pp = pp, Obj = obj });
            }

            public void Blocks(IEnumerable<OpenXmlElement> elements)
            {
                foreach (var element in elements)
                {
                    if (element is W.Paragraph)
                    {
                        var paragraph = (W.Paragraph)element;
                        Inline(paragraph.ChildElements.Where(e => !(e is W.ParagraphProperties)));
                        Add('\r', null, Clone(paragraph.ParagraphProperties));
                    }
                    else if (element is W.Table)
                        Table((W.Table)element);
                    else if (element is W.SdtBlock)
                    {
                        var sdt = (W.SdtBlock)element;
                        Control(sdt.SdtProperties, () => Blocks(sdt.SdtContentBlock?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()));
                    }
                    else
                        Add(Story.Kept, obj: new KeptElement { Element = element.CloneNode(true), Block = true });
                }
            }

            void Table(W.Table table)
            {
                var rows = table.Elements<W.TableRow>().ToList();
                Add(Story.TableStart, obj: new WordTable(_story, rows.Count, Clone(table.GetFirstChild<W.TableProperties>()), Clone(table.GetFirstChild<W.TableGrid>())));
                foreach (var row in rows)
                {
                    foreach (var cell in row.Elements<W.TableCell>())
                    {
                        var blocks = cell.ChildElements.Where(e => !(e is W.TableCellProperties)).ToList();
                        var last = blocks.LastOrDefault() as W.Paragraph;
                        if (last != null)
                        {
                            Blocks(blocks.Take(blocks.Count - 1));
                            Inline(last.ChildElements.Where(e => !(e is W.ParagraphProperties)));
                        }
                        else
                            Blocks(blocks);
                        Add(Story.CellEnd, null, Clone(last?.ParagraphProperties), Clone(cell.TableCellProperties));
                    }
                    Add(Story.RowEnd, obj: Clone(row.TableRowProperties));
                }
            }

            void Control(W.SdtProperties properties, Action contents)
            {
                var type = WdContentControlType.wdContentControlRichText;
                if (properties?.GetFirstChild<W.SdtContentText>() != null) type = WdContentControlType.wdContentControlText;
                else if (properties?.GetFirstChild<W.SdtContentPicture>() != null) type = WdContentControlType.wdContentControlPicture;
                else if (properties?.GetFirstChild<W.SdtContentComboBox>() != null) type = WdContentControlType.wdContentControlComboBox;
                else if (properties?.GetFirstChild<W.SdtContentDropDownList>() != null) type = WdContentControlType.wdContentControlDropdownList;
                else if (properties?.GetFirstChild<W.SdtContentDate>() != null) type = WdContentControlType.wdContentControlDate;
                else if (properties?.GetFirstChild<W.SdtContentDocPartObject>() != null) type = WdContentControlType.wdContentControlBuildingBlockGallery;
                else if (properties?.GetFirstChild<W.SdtContentGroup>() != null) type = WdContentControlType.wdContentControlGroup;
                var id = properties?.GetFirstChild<W.SdtId>()?.Val;
                var cc = new WordContentControl(_story, id == null ? null : unchecked((uint)id.Value).ToString(), type)
                {
                    Properties = Clone(properties)
                };
                cc.Tag = properties?.GetFirstChild<W.Tag>()?.Val?.Value;
                cc.Title = properties?.GetFirstChild<W.SdtAlias>()?.Val?.Value;
                var locking = properties?.GetFirstChild<W.Lock>()?.Val;
                if (locking != null)
                {
                    cc.LockContentControl = locking.Value == W.LockingValues.SdtLocked || locking.Value == W.LockingValues.SdtContentLocked;
                    cc.LockContents = locking.Value == W.LockingValues.ContentLocked || locking.Value == W.LockingValues.SdtContentLocked;
                }
                Add(Story.CcStart, obj: cc);
                contents();
                Add(Story.CcEnd, obj: cc);
            }

            void Inline(IEnumerable<OpenXmlElement> elements)
            {
                foreach (var element in elements)
                {
                    if (element is W.Run)
                    {
                        var run = (W.Run)element;
                        var rp = Clone(run.RunProperties);
                        foreach (var child in run.ChildElements.Where(e => !(e is W.RunProperties)))
                        {
                            var drawing = child as W.Drawing;
                            if (child is W.Text)
                                foreach (char c in child.InnerText)
                                    Add(c, rp);
                            else if (child is W.TabChar)
                                Add('\t', rp);
                            else if (child is W.CarriageReturn || child is W.Break && ((W.Break)child).Type == null)
                                Add(Story.LineBreak, rp);
                            else if (drawing?.Inline != null)
                            {
                                var chart = drawing.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ChartReference>().FirstOrDefault();
                                Add(Story.InlineObject, rp, obj: new WordInlineShape(_story, (W.Drawing)drawing.CloneNode(true),
                                    chart?.Id == null ? null : _part.GetPartById(chart.Id.Value) as ChartPart, null));
                            }
                            else
                                Add(Story.Kept, rp, obj: new KeptElement { Element = child.CloneNode(true), InRun = true });
                        }
                    }
                    else if (element is W.SdtRun)
                    {
                        var sdt = (W.SdtRun)element;
                        Control(sdt.SdtProperties, () => Inline(sdt.SdtContentRun?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()));
                    }
                    else if (!(element is W.ProofError))
                        Add(Story.Kept, obj: new KeptElement { Element = element.CloneNode(true) });
                }
            }
        }

        static T Clone<T>(T element) where T : OpenXmlElement
        {
            return element == null ? null : (T)element.CloneNode(true);
        }

        /// <summary>Turns characters of a story back into the blocks of a part.</summary>
        sealed class Writer
        {
            readonly Story _story;
            readonly OpenXmlPart _part;

            public Writer(Story story, OpenXmlPart part)
            {
                _story = story;
                _part = part;
            }

            Ch At(int i) => _story.Chars[i];

            /// <summary>Paragraphs, tables and block controls of [a, b); a last paragraph not ended by a mark gets endPp.</summary>
            public List<OpenXmlElement> Blocks(int a, int b, W.ParagraphProperties endPp)
            {
                var blocks = new List<OpenXmlElement>();
                int i = a;
                while (i < b)
                {
                    var ch = At(i);
                    if (ch.C == Story.CcStart && IsBlock((WordContentControl)ch.Obj))
                    {
                        var cc = (WordContentControl)ch.Obj;
                        int e = _story.EndOf(cc);
                        var contents = Blocks(i + 1, e, null);
                        if (contents.Count == 0)
                            contents.Add(new W.Paragraph());
                        blocks.Add(new W.SdtBlock(Properties(cc), new W.SdtContentBlock(contents)));
                        i = e + 1;
                    }
                    else if (ch.C == Story.TableStart)
                    {
                        var table = (WordTable)ch.Obj;
                        var layout = _story.LayoutOf(table);
                        blocks.Add(Table(table, layout));
                        i = layout.End;
                    }
                    else if (ch.C == Story.Kept && ((KeptElement)ch.Obj).Block)
                    {
                        blocks.Add(((KeptElement)ch.Obj).Element.CloneNode(true));
                        i++;
                    }
                    else
                    {
                        int j = i;
                        var runs = Inline(ref j, b, false);
                        W.ParagraphProperties pp = endPp;
                        if (j < b && At(j).C == '\r')
                            pp = At(j++).Pp;
                        else if (j < b && j == i)
                            j++;
                        var paragraph = new W.Paragraph();
                        if (pp != null)
                            paragraph.Append(pp.CloneNode(true));
                        paragraph.Append(runs);
                        blocks.Add(paragraph);
                        i = j;
                    }
                }
                return blocks;
            }

            /// <summary>A control is written as a block when its contents hold a paragraph mark or a table.</summary>
            bool IsBlock(WordContentControl cc)
            {
                int e = _story.EndOf(cc);
                for (int i = _story.StartOf(cc) + 1; i < e; i++)
                {
                    var c = At(i).C;
                    if (c == '\r' || c == Story.TableStart || c == Story.Kept && ((KeptElement)At(i).Obj).Block)
                        return true;
                }
                return false;
            }

            List<OpenXmlElement> Inline(ref int j, int b, bool inControl)
            {
                var runs = new List<OpenXmlElement>();
                while (j < b)
                {
                    var ch = At(j);
                    var kept = ch.Obj as KeptElement;
                    if (ch.C == '\r' && !inControl || ch.C == Story.CellEnd || ch.C == Story.RowEnd || ch.C == Story.TableStart || kept != null && kept.Block)
                        break;
                    if (ch.C == Story.CcStart)
                    {
                        var cc = (WordContentControl)ch.Obj;
                        int e = _story.EndOf(cc), k = j + 1;
                        runs.Add(new W.SdtRun(Properties(cc), new W.SdtContentRun(Inline(ref k, e, true))));
                        j = e + 1;
                    }
                    else if (ch.C == Story.InlineObject)
                    {
                        runs.Add(Run(ch.Rp, Drawing((WordInlineShape)ch.Obj)));
                        j++;
                    }
                    else if (kept != null)
                    {
                        runs.Add(kept.InRun ? Run(ch.Rp, kept.Element.CloneNode(true)) : kept.Element.CloneNode(true));
                        j++;
                    }
                    else if (ch.C == Story.CcEnd)
                        j++;
                    else
                    {
                        string format = ch.Rp?.OuterXml;
                        var run = Run(ch.Rp);
                        var text = new System.Text.StringBuilder();
                        for (; j < b && At(j).C < '\uE000' && At(j).C != Story.CellEnd && (At(j).C != '\r' || inControl) && At(j).Rp?.OuterXml == format; j++)
                        {
                            char c = At(j).C;
                            if (c == '\t' || c == '\r' || c == Story.LineBreak)
                            {
                                Flush(run, text);
                                run.Append(c == '\t' ? (OpenXmlElement)new W.TabChar() : new W.Break());
                            }
                            else
                                text.Append(c);
                        }
                        Flush(run, text);
                        runs.Add(run);
                    }
                }
                return runs;
            }

            static void Flush(W.Run run, System.Text.StringBuilder text)
            {
                if (text.Length > 0)
                    run.Append(new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                text.Clear();
            }

            static W.Run Run(W.RunProperties rp, params OpenXmlElement[] children)
            {
                var run = new W.Run();
                if (rp != null && rp.HasChildren)
                    run.Append(rp.CloneNode(true));
                run.Append(children);
                return run;
            }

            static W.SdtProperties Properties(WordContentControl cc)
            {
                var properties = cc.Properties == null ? new W.SdtProperties() : (W.SdtProperties)cc.Properties.CloneNode(true);
                properties.RemoveAllChildren<W.SdtAlias>();
                properties.RemoveAllChildren<W.Tag>();
                properties.RemoveAllChildren<W.SdtId>();
                properties.RemoveAllChildren<W.Lock>();
                var first = new List<OpenXmlElement>();
                if (cc.Title != null)
                    first.Add(new W.SdtAlias { Val = cc.Title });
                if (cc.Tag != null)
                    first.Add(new W.Tag { Val = cc.Tag });
                first.Add(new W.SdtId { Val = unchecked((int)uint.Parse(cc.ID, CultureInfo.InvariantCulture)) });
                if (cc.LockContentControl || cc.LockContents)
                    first.Add(new W.Lock
                    {
                        Val = cc.LockContentControl && cc.LockContents ? W.LockingValues.SdtContentLocked
                            : cc.LockContents ? W.LockingValues.ContentLocked : W.LockingValues.SdtLocked
                    });
                properties.RemoveAllChildren<W.RunProperties>();
                var runProperties = cc.Properties?.GetFirstChild<W.RunProperties>();
                if (runProperties != null)
                    first.Insert(0, runProperties.CloneNode(true));
                for (int i = first.Count - 1; i >= 0; i--)
                    properties.PrependChild(first[i]);
                return properties;
            }

            W.Table Table(WordTable table, TableLayout layout)
            {
                var result = new W.Table(table.Properties.CloneNode(true));
                int columns = layout.CellMarks.Max(r => r.Count);
                var grid = table.Grid == null ? new W.TableGrid() : (W.TableGrid)table.Grid.CloneNode(true);
                while (grid.Elements<W.GridColumn>().Count() < columns)
                    grid.Append(new W.GridColumn { Width = "2000" });
                int c = 0;
                foreach (var column in grid.Elements<W.GridColumn>())
                {
                    float width;
                    if (table.Widths.TryGetValue(c++, out width))
                        column.Width = Twips(width);
                }
                result.Append(grid);
                for (int r = 0; r < layout.CellMarks.Count; r++)
                {
                    var row = new W.TableRow();
                    int rowMark = layout.CellMarks[r].Last() + 1;
                    if (At(rowMark).Obj is W.TableRowProperties)
                        row.Append(((W.TableRowProperties)At(rowMark).Obj).CloneNode(true));
                    for (c = 0; c < layout.CellMarks[r].Count; c++)
                    {
                        int mark = layout.CellMarks[r][c];
                        var cell = new W.TableCell();
                        var tcPr = At(mark).Obj is W.TableCellProperties ? (W.TableCellProperties)((W.TableCellProperties)At(mark).Obj).CloneNode(true) : null;
                        float width;
                        if (table.Widths.TryGetValue(c, out width))
                        {
                            tcPr = tcPr ?? new W.TableCellProperties();
                            tcPr.TableCellWidth = new W.TableCellWidth { Type = W.TableWidthUnitValues.Dxa, Width = Twips(width) };
                        }
                        if (tcPr != null)
                            cell.Append(tcPr);
                        var blocks = Blocks(layout.CellStarts[r][c], mark, At(mark).Pp);
                        if (blocks.Count == 0 || !(blocks.Last() is W.Paragraph))
                            blocks.Add(new W.Paragraph(At(mark).Pp == null ? new OpenXmlElement[0] : new[] { At(mark).Pp.CloneNode(true) }));
                        cell.Append(blocks);
                        row.Append(cell);
                    }
                    result.Append(row);
                }
                return result;
            }

            static string Twips(float points)
            {
                return ((int)Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);
            }

            /// <summary>The drawing of the file with the shape's name and alternative text; a new picture is embedded here.</summary>
            W.Drawing Drawing(WordInlineShape shape)
            {
                if (shape.ImagePath != null)
                {
                    shape.Drawing = NewPicture(shape.ImagePath, shape.Id);
                    shape.ImagePath = null;
                }
                var drawing = (W.Drawing)shape.Drawing.CloneNode(true);
                var properties = drawing.Descendants<DW.DocProperties>().FirstOrDefault();
                if (properties != null)
                {
                    properties.Name = shape.Name;
                    properties.Description = shape.AlternativeText;
                }
                return drawing;
            }

            W.Drawing NewPicture(string path, int id)
            {
                string extension = Path.GetExtension(path).ToLowerInvariant();
                var type = extension == ".png" ? ImagePartType.Png : extension == ".gif" ? ImagePartType.Gif : extension == ".bmp" ? ImagePartType.Bmp : ImagePartType.Jpeg;
                ImagePart image = _part is HeaderPart ? ((HeaderPart)_part).AddImagePart(type)
                    : _part is FooterPart ? ((FooterPart)_part).AddImagePart(type) : ((MainDocumentPart)_part).AddImagePart(type);
                long cx, cy;
                using (var bitmap = System.Drawing.Image.FromFile(path))
                {
                    cx = (long)(bitmap.Width * 914400L / Math.Max(1f, bitmap.HorizontalResolution));
                    cy = (long)(bitmap.Height * 914400L / Math.Max(1f, bitmap.VerticalResolution));
                }
                using (var file = File.OpenRead(path))
                    image.FeedData(file);
                string name = Path.GetFileName(path);
                return new W.Drawing(new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.DocProperties { Id = (uint)(1000 + id), Name = name },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                    new A.Graphic(new A.GraphicData(new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = name }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = _part.GetIdOfPart(image) }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
            }
        }
    }
}
