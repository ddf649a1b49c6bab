// Stand-in for the product's server: writes the files of the sample farm's libraries (templates, documents, workbook, picture) under the site root.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Lormevik.Server
{
    /// <summary>
    /// A template (an item with a Product) gets the custom document properties SPServerURL, SPSiteID,
    /// SPWebID and SPListID that point the add-in at this server and its associated list, and one
    /// tag per field of that list: a content control (Tag = field name, Title = display name) in a
    /// Word template, a text box with the shape tags TAG and TITLE in a PowerPoint template (TAG
    /// naming the tag of the template's Input data source, as the add-in's tag shapes do). A Word
    /// template ends with a bar chart of order amounts, its data in the chart's embedded workbook.
    /// </summary>
    public static class SampleFiles
    {
        public static void Write(string root, XElement farm, string serverUrl)
        {
            foreach (var list in farm.Descendants("List").Where(l => SampleSite.Attr(l, "BaseType") == "DocumentLibrary"))
            {
                foreach (var item in list.Descendants("Item"))
                {
                    string folder = string.Join("/", item.Ancestors("Folder").Reverse().Select(f => SampleSite.Attr(f, "Name")));
                    string file = Path.Combine(root, (SampleSite.Attr(list, "Url") + "/" + folder).Trim('/'), SampleSite.Attr(item, "FileLeafRef"));
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    var site = item.Ancestors("Site").First();
                    var web = item.Ancestors("Web").First();
                    var associated = farm.Descendants("List").FirstOrDefault(l => SampleSite.Attr(l, "Id") == SampleSite.Attr(item, "AssociatedList"));
                    string[][] properties = { new[] { "SPServerURL", serverUrl }, new[] { "SPSiteID", SampleSite.Attr(site, "Id") }, new[] { "SPWebID", SampleSite.Attr(web, "Id") }, new[] { "SPListID", SampleSite.Attr(associated ?? list, "Id") } };
                    var fields = associated == null ? new XElement[0] : associated.Elements("Field").Where(f => !SampleSite.Flag(f, "Hidden")).ToArray();
                    switch (Path.GetExtension(file))
                    {
                        case ".docx":
                            WriteDocument(file, SampleSite.Attr(item, "Title"), SampleSite.Attr(item, "Description"), associated == null ? null : properties, fields);
                            break;
                        case ".pptx":
                            WritePresentation(file, SampleSite.Attr(item, "Title"), properties, fields);
                            break;
                        case ".xlsx":
                            WriteWorkbook(file);
                            break;
                        case ".png":
                            WritePicture(file, SampleSite.Attr(item, "Title"));
                            break;
                    }
                }
            }
            foreach (var organisation in farm.Descendants("Organisation"))
            {
                foreach (var document in organisation.Elements("Document"))
                {
                    string file = Path.Combine(root, SampleSite.Attr(organisation, "SiteUrl").Trim('/'), SampleSite.Attr(document, "File"));
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    WriteDocument(file, SampleSite.Attr(document, "Title"), SampleSite.Attr(document, "ContentType") + ", " + SampleSite.Attr(document, "State"), null, new XElement[0]);
                }
            }
        }

        private static void WriteDocument(string file, string title, string description, string[][] properties, XElement[] fields)
        {
            using (var document = WordprocessingDocument.Create(file, WordprocessingDocumentType.Document))
            {
                var body = new W.Body(new W.Paragraph(new W.Run(new W.RunProperties(new W.Bold(), new W.FontSize { Val = "32" }), new W.Text(title))),
                    new W.Paragraph(new W.Run(new W.Text(description))));
                foreach (var field in fields)
                {
                    var control = new W.SdtRun(
                        new W.SdtProperties(new W.SdtAlias { Val = SampleSite.Attr(field, "DisplayName") }, new W.Tag { Val = SampleSite.Attr(field, "Name") }, new W.SdtId { Val = body.Elements<W.Paragraph>().Count() }),
                        new W.SdtContentRun(new W.Run(new W.Text(SampleSite.Attr(field, "DisplayName")))));
                    body.Append(new W.Paragraph(new W.Run(new W.Text(SampleSite.Attr(field, "DisplayName") + ": ") { Space = SpaceProcessingModeValues.Preserve }), control));
                }
                var main = document.AddMainDocumentPart();
                if (properties != null)
                    body.Append(new W.Paragraph(new W.Run(new W.Text("Order amounts:"))), new W.Paragraph(new W.Run(Chart(main))));
                body.Append(new W.SectionProperties());
                main.Document = new W.Document(body);
                AddProperties(document.AddCustomFilePropertiesPart(), properties);
            }
        }

        /// <summary>An inline bar chart: categories in column A of its workbook, the series "Amount" in column B.</summary>
        private static W.Drawing Chart(MainDocumentPart main)
        {
            object[][] rows = { new object[] { string.Empty, "Amount" }, new object[] { "SO-2024-0101", 18250 }, new object[] { "SO-2024-0117", 7400.75 }, new object[] { "SO-2024-0142", 3120 } };
            var chart = main.AddNewPart<ChartPart>();
            var workbook = chart.AddEmbeddedPackagePart(EmbeddedPackagePartType.Xlsx);
            using (var data = new MemoryStream())
            {
                using (var book = SpreadsheetDocument.Create(data, SpreadsheetDocumentType.Workbook))
                    WriteSheet(book, "Sheet1", rows);
                data.Position = 0;
                workbook.FeedData(data);
            }
            var categories = new C.StringCache(new C.PointCount { Val = 3U });
            var values = new C.NumberingCache(new C.FormatCode("General"), new C.PointCount { Val = 3U });
            for (int i = 1; i < rows.Length; i++)
            {
                categories.Append(new C.StringPoint(new C.NumericValue((string)rows[i][0])) { Index = (uint)i - 1 });
                values.Append(new C.NumericPoint(new C.NumericValue(Convert.ToString(rows[i][1], CultureInfo.InvariantCulture))) { Index = (uint)i - 1 });
            }
            chart.ChartSpace = new C.ChartSpace(new C.Chart(new C.PlotArea(new C.Layout(),
                new C.BarChart(new C.BarDirection { Val = C.BarDirectionValues.Column }, new C.BarGrouping { Val = C.BarGroupingValues.Clustered },
                    new C.BarChartSeries(new C.Index { Val = 0U }, new C.Order { Val = 0U },
                        new C.SeriesText(new C.StringReference(new C.Formula("Sheet1!$B$1"), new C.StringCache(new C.PointCount { Val = 1U }, new C.StringPoint(new C.NumericValue("Amount")) { Index = 0U }))),
                        new C.CategoryAxisData(new C.StringReference(new C.Formula("Sheet1!$A$2:$A$4"), categories)),
                        new C.Values(new C.NumberReference(new C.Formula("Sheet1!$B$2:$B$4"), values))),
                    new C.AxisId { Val = 1U }, new C.AxisId { Val = 2U }),
                new C.CategoryAxis(new C.AxisId { Val = 1U }, new C.Scaling(new C.Orientation { Val = C.OrientationValues.MinMax }), new C.AxisPosition { Val = C.AxisPositionValues.Bottom }, new C.CrossingAxis { Val = 2U }),
                new C.ValueAxis(new C.AxisId { Val = 2U }, new C.Scaling(new C.Orientation { Val = C.OrientationValues.MinMax }), new C.AxisPosition { Val = C.AxisPositionValues.Left }, new C.CrossingAxis { Val = 1U }))),
                new C.ExternalData { Id = chart.GetIdOfPart(workbook) });
            return new W.Drawing(new DW.Inline(new DW.Extent { Cx = 4572000, Cy = 2743200 }, new DW.DocProperties { Id = 1U, Name = "Chart 1" },
                new A.Graphic(new A.GraphicData(new C.ChartReference { Id = main.GetIdOfPart(chart) }) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/chart" })));
        }

        private static void AddProperties(CustomFilePropertiesPart part, string[][] properties)
        {
            var list = new Properties();
            int id = 2;
            foreach (var property in properties ?? new string[0][])
                list.Append(new CustomDocumentProperty(new VTLPWSTR(property[1])) { FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = id++, Name = property[0] });
            part.Properties = list;
        }

        private static void WritePresentation(string file, string title, string[][] properties, XElement[] fields)
        {
            using (var document = PresentationDocument.Create(file, PresentationDocumentType.Presentation))
            {
                var presentation = document.AddPresentationPart();
                var master = presentation.AddNewPart<SlideMasterPart>("rId1");
                var layout = master.AddNewPart<SlideLayoutPart>("rId1");
                layout.SlideLayout = new P.SlideLayout(new P.CommonSlideData(ShapeTree()), new P.ColorMapOverride(new A.MasterColorMapping()));
                master.AddNewPart<ThemePart>("rId2").Theme = Theme();
                master.SlideMaster = new P.SlideMaster(new P.CommonSlideData(ShapeTree()),
                    new P.ColorMap { Background1 = A.ColorSchemeIndexValues.Light1, Text1 = A.ColorSchemeIndexValues.Dark1, Background2 = A.ColorSchemeIndexValues.Light2, Text2 = A.ColorSchemeIndexValues.Dark2, Accent1 = A.ColorSchemeIndexValues.Accent1, Accent2 = A.ColorSchemeIndexValues.Accent2, Accent3 = A.ColorSchemeIndexValues.Accent3, Accent4 = A.ColorSchemeIndexValues.Accent4, Accent5 = A.ColorSchemeIndexValues.Accent5, Accent6 = A.ColorSchemeIndexValues.Accent6, Hyperlink = A.ColorSchemeIndexValues.Hyperlink, FollowedHyperlink = A.ColorSchemeIndexValues.FollowedHyperlink },
                    new P.SlideLayoutIdList(new P.SlideLayoutId { Id = 2147483649U, RelationshipId = "rId1" }));
                presentation.AddPart(master.ThemePart, "rId3");

                var slide = presentation.AddNewPart<SlidePart>("rId2");
                slide.AddPart(layout, "rId1");
                var tree = ShapeTree();
                uint id = 2;
                tree.Append(TextBox(id++, title, 457200, 274320, null));
                foreach (var field in fields)
                {
                    string tags = "rId" + id;
                    var part = slide.AddNewPart<UserDefinedTagsPart>(tags);
                    part.TagList = new P.TagList(new P.Tag { Name = "TAG", Val = Lormevik.Generation.Common.Constants.DataSourceCategory.Input + "SPS." + SampleSite.Attr(field, "Name") }, new P.Tag { Name = "TITLE", Val = SampleSite.Attr(field, "DisplayName") });
                    tree.Append(TextBox(id, SampleSite.Attr(field, "DisplayName"), 457200, 914400 + (id - 3) * 457200L, tags));
                    id++;
                }
                slide.Slide = new P.Slide(new P.CommonSlideData(tree), new P.ColorMapOverride(new A.MasterColorMapping()));

                WriteChartSlide(presentation.AddNewPart<SlidePart>("rId4"), layout);

                presentation.Presentation = new P.Presentation(
                    new P.SlideMasterIdList(new P.SlideMasterId { Id = 2147483648U, RelationshipId = "rId1" }),
                    new P.SlideIdList(new P.SlideId { Id = 256U, RelationshipId = "rId2" }, new P.SlideId { Id = 257U, RelationshipId = "rId4" }),
                    new P.SlideSize { Cx = 9144000, Cy = 6858000 }, new P.NotesSize { Cx = 6858000, Cy = 9144000 });
                AddProperties(document.AddCustomFilePropertiesPart(), properties);
            }
        }

        /// <summary>
        /// A slide with a column chart of one series, its data in an embedded workbook (categories
        /// in column A, the series in column B), as PowerPoint inserts a chart.
        /// </summary>
        private static void WriteChartSlide(SlidePart slide, SlideLayoutPart layout)
        {
            slide.AddPart(layout, "rId1");
            var chart = slide.AddNewPart<ChartPart>("rId2");
            var workbook = chart.AddEmbeddedPackagePart(EmbeddedPackagePartType.Xlsx);
            using (var stream = new MemoryStream())
            {
                using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
                    WriteSheet(document, "Sheet1", new[] { new object[] { string.Empty, "Revenue" }, new object[] { "Q1", 120 }, new object[] { "Q2", 150 } });
                stream.Position = 0;
                workbook.FeedData(stream);
            }
            const string c = "xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
            chart.ChartSpace = new DocumentFormat.OpenXml.Drawing.Charts.ChartSpace($"<c:chartSpace {c}><c:chart><c:plotArea><c:layout/><c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" +
                "<c:ser><c:idx val=\"0\"/><c:order val=\"0\"/><c:tx><c:strRef><c:f>Sheet1!$B$1</c:f><c:strCache><c:ptCount val=\"1\"/><c:pt idx=\"0\"><c:v>Revenue</c:v></c:pt></c:strCache></c:strRef></c:tx>" +
                "<c:cat><c:strRef><c:f>Sheet1!$A$2:$A$3</c:f><c:strCache><c:ptCount val=\"2\"/><c:pt idx=\"0\"><c:v>Q1</c:v></c:pt><c:pt idx=\"1\"><c:v>Q2</c:v></c:pt></c:strCache></c:strRef></c:cat>" +
                "<c:val><c:numRef><c:f>Sheet1!$B$2:$B$3</c:f><c:numCache><c:ptCount val=\"2\"/><c:pt idx=\"0\"><c:v>120</c:v></c:pt><c:pt idx=\"1\"><c:v>150</c:v></c:pt></c:numCache></c:numRef></c:val></c:ser>" +
                "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:catAx><c:axId val=\"1\"/><c:scaling/><c:axPos val=\"b\"/><c:crossAx val=\"2\"/></c:catAx>" +
                $"<c:valAx><c:axId val=\"2\"/><c:scaling/><c:axPos val=\"l\"/><c:crossAx val=\"1\"/></c:valAx></c:plotArea></c:chart><c:externalData r:id=\"{chart.GetIdOfPart(workbook)}\"/></c:chartSpace>");
            var tree = ShapeTree();
            tree.Append(TextBox(2, "Revenue", 457200, 274320, null));
            tree.Append(new P.GraphicFrame($"<p:graphicFrame xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" {c}>" +
                "<p:nvGraphicFramePr><p:cNvPr id=\"3\" name=\"Chart 2\"/><p:cNvGraphicFramePr/><p:nvPr/></p:nvGraphicFramePr><p:xfrm><a:off x=\"457200\" y=\"914400\"/><a:ext cx=\"8229600\" cy=\"4572000\"/></p:xfrm>" +
                "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"><c:chart r:id=\"rId2\"/></a:graphicData></a:graphic></p:graphicFrame>"));
            slide.Slide = new P.Slide(new P.CommonSlideData(tree), new P.ColorMapOverride(new A.MasterColorMapping()));
        }

        private static P.ShapeTree ShapeTree()
        {
            return new P.ShapeTree(
                new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1U, Name = string.Empty }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                new P.GroupShapeProperties(new A.TransformGroup()));
        }

        private static P.Shape TextBox(uint id, string text, long x, long y, string tagsRelationship)
        {
            var application = new P.ApplicationNonVisualDrawingProperties();
            if (tagsRelationship != null)
                application.Append(new P.CustomerDataList(new P.CustomerDataTags { Id = tagsRelationship }));
            return new P.Shape(
                new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = id, Name = "TextBox " + id }, new P.NonVisualShapeDrawingProperties(new A.ShapeLocks { NoGrouping = true }) { TextBox = true }, application),
                new P.ShapeProperties(new A.Transform2D(new A.Offset { X = x, Y = y }, new A.Extents { Cx = 8229600, Cy = 369332 }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }),
                new P.TextBody(new A.BodyProperties { Wrap = A.TextWrappingValues.Square }, new A.ListStyle(), new A.Paragraph(new A.Run(new A.RunProperties { Language = "en-GB" }, new A.Text(text)))));
        }

        private static A.Theme Theme()
        {
            Func<string, string, OpenXmlCompositeElement> font = (name, typeface) => name == "major"
                ? (OpenXmlCompositeElement)new A.MajorFont(new A.LatinFont { Typeface = typeface }, new A.EastAsianFont { Typeface = string.Empty }, new A.ComplexScriptFont { Typeface = string.Empty })
                : new A.MinorFont(new A.LatinFont { Typeface = typeface }, new A.EastAsianFont { Typeface = string.Empty }, new A.ComplexScriptFont { Typeface = string.Empty });
            Func<string, A.SolidFill> fill = rgb => new A.SolidFill(new A.RgbColorModelHex { Val = rgb });
            return new A.Theme(
                new A.ThemeElements(
                    new A.ColorScheme(new A.Dark1Color(new A.RgbColorModelHex { Val = "000000" }), new A.Light1Color(new A.RgbColorModelHex { Val = "FFFFFF" }),
                        new A.Dark2Color(new A.RgbColorModelHex { Val = "1F497D" }), new A.Light2Color(new A.RgbColorModelHex { Val = "EEECE1" }),
                        new A.Accent1Color(new A.RgbColorModelHex { Val = "4F81BD" }), new A.Accent2Color(new A.RgbColorModelHex { Val = "C0504D" }),
                        new A.Accent3Color(new A.RgbColorModelHex { Val = "9BBB59" }), new A.Accent4Color(new A.RgbColorModelHex { Val = "8064A2" }),
                        new A.Accent5Color(new A.RgbColorModelHex { Val = "4BACC6" }), new A.Accent6Color(new A.RgbColorModelHex { Val = "F79646" }),
                        new A.Hyperlink(new A.RgbColorModelHex { Val = "0000FF" }), new A.FollowedHyperlinkColor(new A.RgbColorModelHex { Val = "800080" })) { Name = "Sample" },
                    new A.FontScheme(font("major", "Calibri"), font("minor", "Calibri")) { Name = "Sample" },
                    new A.FormatScheme(
                        new A.FillStyleList(fill("FFFFFF"), fill("4F81BD"), fill("1F497D")),
                        new A.LineStyleList(new A.Outline(fill("000000")), new A.Outline(fill("000000")), new A.Outline(fill("000000"))),
                        new A.EffectStyleList(new A.EffectStyle(new A.EffectList()), new A.EffectStyle(new A.EffectList()), new A.EffectStyle(new A.EffectList())),
                        new A.BackgroundFillStyleList(fill("FFFFFF"), fill("EEECE1"), fill("1F497D"))) { Name = "Sample" }),
                new A.ObjectDefaults(), new A.ExtraColorSchemeList()) { Name = "Sample" };
        }

        /// <summary>The price list: one sheet, a header row and a row per product.</summary>
        private static void WriteWorkbook(string file)
        {
            object[][] rows =
            {
                new object[] { "Code", "Product", "Unit Price" },
                new object[] { "CR-01", "Harbour crane service", 4500 },
                new object[] { "TG-02", "Tug assistance", 1800.5 },
                new object[] { "PL-03", "Pilotage", 950 },
            };
            using (var document = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
                WriteSheet(document, "Prices", rows);
        }

        private static void WriteSheet(SpreadsheetDocument document, string name, object[][] rows)
        {
            var workbook = document.AddWorkbookPart();
            var sheet = workbook.AddNewPart<WorksheetPart>("rId1");
            var data = new S.SheetData();
            for (int r = 0; r < rows.Length; r++)
            {
                var row = new S.Row { RowIndex = (uint)r + 1 };
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string reference = (char)('A' + c) + (r + 1).ToString(CultureInfo.InvariantCulture);
                    var value = rows[r][c];
                    row.Append(value is string
                        ? new S.Cell(new S.InlineString(new S.Text((string)value))) { CellReference = reference, DataType = S.CellValues.InlineString }
                        : new S.Cell(new S.CellValue(Convert.ToString(value, CultureInfo.InvariantCulture))) { CellReference = reference });
                }
                data.Append(row);
            }
            sheet.Worksheet = new S.Worksheet(data);
            workbook.Workbook = new S.Workbook(new S.Sheets(new S.Sheet { Name = name, SheetId = 1U, Id = "rId1" }));
        }

        private static void WritePicture(string file, string text)
        {
            using (var bitmap = new Bitmap(160, 80))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 12))
            {
                graphics.Clear(Color.SteelBlue);
                graphics.DrawString(text, font, Brushes.White, 8, 28);
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
