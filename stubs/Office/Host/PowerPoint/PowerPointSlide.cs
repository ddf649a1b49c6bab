// Stand-in for PowerPoint's slides, slide masters (designs), custom layouts and shape collections, over the slide parts of the open package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    public class PowerPointSlide : PP.Slide
    {
        private readonly PowerPointPresentation presentation;
        private readonly string relationshipId;

        internal PowerPointSlide(PowerPointPresentation presentation, SlidePart part)
        {
            this.presentation = presentation;
            Part = part;
            relationshipId = presentation.Part.GetIdOfPart(part);
            Shapes = new PowerPointShapes(presentation, part, part.Slide.CommonSlideData.ShapeTree, this);
        }

        internal SlidePart Part { get; }

        internal bool Exists => SlideIdElement != null;

        private P.SlideId SlideIdElement => presentation.SlideList.Ids.FirstOrDefault(id => id.RelationshipId == relationshipId);

        public int SlideID => (int)SlideIdElement.Id.Value;

        /// <summary>The slide's name; "Slide" and its id while it has none.</summary>
        public string Name
        {
            get => Part.Slide.CommonSlideData.Name?.Value ?? "Slide" + SlideID;
            set
            {
                Part.Slide.CommonSlideData.Name = string.IsNullOrEmpty(value) ? null : value;
                presentation.MarkChanged();
            }
        }

        public int SlideIndex => presentation.SlideList.IndexOf((uint)SlideID);

        public int SlideNumber => SlideIndex - 1 + (presentation.Part.Presentation.FirstSlideNum?.Value ?? 1);

        public int sectionIndex => presentation.Sections.IndexOf((uint)SlideID);

        public PP.CustomLayout CustomLayout => presentation.LayoutOf(Part.SlideLayoutPart);

        public PP.Shapes Shapes { get; }

        public PP.Tags Tags => new PowerPointTags(presentation, Part, Part.Slide.CommonSlideData);

        public void Delete()
        {
            var slideId = SlideIdElement;
            ((PowerPointSelection)presentation.Window.Selection).Forget(this);
            presentation.Sections.Remove(slideId.Id.Value);
            slideId.Remove();
            presentation.Part.DeletePart(Part);
            presentation.MarkChanged();
        }
    }

    /// <summary>
    /// A slide master, which is also its design.
    /// </summary>
    public class PowerPointMaster : PP.Design, PP.Master
    {
        private readonly PowerPointPresentation presentation;
        private readonly SlideMasterPart part;

        internal PowerPointMaster(PowerPointPresentation presentation, SlideMasterPart part)
        {
            this.presentation = presentation;
            this.part = part;
            Shapes = new PowerPointShapes(presentation, part, part.SlideMaster.CommonSlideData.ShapeTree, this);
        }

        public PP.Master SlideMaster => this;

        public PP.Shapes Shapes { get; }

        public PP.CustomLayouts CustomLayouts =>
            new PowerPointList(part.SlideMaster.SlideLayoutIdList.Elements<P.SlideLayoutId>()
                .Select(id => presentation.LayoutOf((SlideLayoutPart)part.GetPartById(id.RelationshipId))));
    }

    public class PowerPointLayout : PP.CustomLayout
    {
        internal PowerPointLayout(PowerPointPresentation presentation, SlideLayoutPart part)
        {
            Part = part;
            Shapes = new PowerPointShapes(presentation, part, part.SlideLayout.CommonSlideData.ShapeTree, this);
        }

        internal SlideLayoutPart Part { get; }

        public PP.Shapes Shapes { get; }
    }

    /// <summary>
    /// The top-level shapes of a slide, master or layout, 1-based in drawing order.
    /// </summary>
    public class PowerPointShapes : PP.Shapes
    {
        private const string Namespaces = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
        private readonly PowerPointPresentation presentation;
        private readonly OpenXmlPart part;
        private readonly P.ShapeTree tree;
        private readonly object parent;

        internal PowerPointShapes(PowerPointPresentation presentation, OpenXmlPart part, P.ShapeTree tree, object parent)
        {
            this.presentation = presentation;
            this.part = part;
            this.tree = tree;
            this.parent = parent;
        }

        private List<OpenXmlCompositeElement> Elements =>
            tree.ChildElements.Where(e => e is P.Shape || e is P.Picture || e is P.GraphicFrame || e is P.GroupShape || e is P.ConnectionShape)
                .Cast<OpenXmlCompositeElement>().ToList();

        public int Count => Elements.Count;

        public PP.Shape this[int Index] => ShapeOf(Elements.ElementAtOrDefault(Index - 1) ?? throw new ArgumentOutOfRangeException(nameof(Index)));

        public IEnumerator GetEnumerator() => Elements.Select(ShapeOf).ToList().GetEnumerator();

        /// <summary>Embeds the picture file (LinkToFile is not supported).</summary>
        public PP.Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            string extension = Path.GetExtension(FileName).TrimStart('.').ToLowerInvariant();
            extension = extension == "jpg" ? "jpeg" : extension == "tif" ? "tiff" : extension;
            string contentType = "image/" + (extension == "emf" || extension == "wmf" ? "x-" : string.Empty) + extension;
            presentation.Document.PartExtensionProvider.MakeSurePartExtensionExist(contentType, "." + extension);
            var image = part.AddNewPart<ImagePart>(contentType, null);
            using (var file = File.OpenRead(FileName))
                image.FeedData(file);
            uint id = NextId();
            return Add(new P.Picture(
                $"<p:pic {Namespaces}><p:nvPicPr><p:cNvPr id=\"{id}\" name=\"Picture {id - 1}\"/><p:cNvPicPr><a:picLocks noChangeAspect=\"1\"/></p:cNvPicPr><p:nvPr/></p:nvPicPr>" +
                $"<p:blipFill><a:blip r:embed=\"{part.GetIdOfPart(image)}\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill>" +
                $"<p:spPr>{Transform(Left, Top, Width, Height)}<a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr></p:pic>"));
        }

        /// <summary>A text box that does not wrap and grows with its text.</summary>
        public PP.Shape AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => AddText("none", Left, Top, Width, Height);

        public PP.Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => AddText("square", Left, Top, Width, Height);

        public PP.Shape AddTable(int NumRows, int NumColumns, float Left, float Top, float Width, float Height)
        {
            uint id = NextId();
            string cell = "<a:tc><a:txBody><a:bodyPr/><a:lstStyle/><a:p><a:endParaRPr lang=\"en-US\"/></a:p></a:txBody><a:tcPr/></a:tc>";
            string row = $"<a:tr h=\"{Emu(Height / NumRows)}\">{string.Concat(Enumerable.Repeat(cell, NumColumns))}</a:tr>";
            return Add(new P.GraphicFrame(
                $"<p:graphicFrame {Namespaces}><p:nvGraphicFramePr><p:cNvPr id=\"{id}\" name=\"Table {id - 1}\"/><p:cNvGraphicFramePr><a:graphicFrameLocks noGrp=\"1\"/></p:cNvGraphicFramePr><p:nvPr/></p:nvGraphicFramePr>" +
                $"<p:xfrm><a:off x=\"{Emu(Left)}\" y=\"{Emu(Top)}\"/><a:ext cx=\"{Emu(Width)}\" cy=\"{Emu(Height)}\"/></p:xfrm>" +
                "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/table\"><a:tbl><a:tblPr firstRow=\"1\" bandRow=\"1\"><a:tableStyleId>{5C22544A-7EE6-4342-B048-85BDC9FD1C3A}</a:tableStyleId></a:tblPr>" +
                $"<a:tblGrid>{string.Concat(Enumerable.Repeat($"<a:gridCol w=\"{Emu(Width / NumColumns)}\"/>", NumColumns))}</a:tblGrid>" +
                $"{string.Concat(Enumerable.Repeat(row, NumRows))}</a:tbl></a:graphicData></a:graphic></p:graphicFrame>"));
        }

        internal PowerPointShape ShapeOf(OpenXmlCompositeElement element) =>
            presentation.Wrap(element, () => new PowerPointShape(presentation, part, element, parent, null));

        private PP.Shape AddText(string wrap, float left, float top, float width, float height)
        {
            uint id = NextId();
            return Add(new P.Shape(
                $"<p:sp {Namespaces}><p:nvSpPr><p:cNvPr id=\"{id}\" name=\"TextBox {id - 1}\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr>" +
                $"<p:spPr>{Transform(left, top, width, height)}<a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom><a:noFill/></p:spPr>" +
                $"<p:txBody><a:bodyPr wrap=\"{wrap}\" rtlCol=\"0\"><a:spAutoFit/></a:bodyPr><a:lstStyle/><a:p><a:endParaRPr lang=\"en-US\"/></a:p></p:txBody></p:sp>"));
        }

        private PP.Shape Add(OpenXmlCompositeElement element)
        {
            var extensions = tree.ChildElements.FirstOrDefault(e => e.LocalName == "extLst");
            if (extensions != null)
                tree.InsertBefore(element, extensions);
            else
                tree.AppendChild(element);
            presentation.MarkChanged();
            return ShapeOf(element);
        }

        private uint NextId() => tree.Descendants<P.NonVisualDrawingProperties>().Select(p => p.Id?.Value ?? 0).DefaultIfEmpty(0u).Max() + 1;

        private static string Transform(float left, float top, float width, float height) =>
            $"<a:xfrm><a:off x=\"{Emu(left)}\" y=\"{Emu(top)}\"/><a:ext cx=\"{Emu(width)}\" cy=\"{Emu(height)}\"/></a:xfrm>";

        private static long Emu(float points) => (long)Math.Round(points * 12700);
    }
}
