// Stand-in for PowerPoint's presentation, slide collection and sections: a .pptx held open in memory through DocumentFormat.OpenXml and written back on Save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;
using P14 = DocumentFormat.OpenXml.Office2010.PowerPoint;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    /// <summary>
    /// An open presentation. Every change goes straight into the package's parts; Save writes the
    /// package to FullName. Custom XML parts and customer data share one store: CustomerData holds
    /// the parts that the presentation's customer data list names, CustomXMLParts lists them all.
    /// </summary>
    public class PowerPointPresentation : PP.Presentation, PP.PageSetup
    {
        private readonly Dictionary<object, object> wrappers = new Dictionary<object, object>();
        private bool saved = true;

        internal PowerPointPresentation(PowerPointApplication application, string path)
        {
            Host = application;
            FullName = Path.GetFullPath(path);
            var bytes = File.ReadAllBytes(FullName);
            var stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            Document = PresentationDocument.Open(stream, true);
            Part = Document.PresentationPart;
            SlideList = new PowerPointSlides(this);
            Sections = new PowerPointSections(this);
            Window = new PowerPointWindow(this);
        }

        /// <summary>Raised after every change to the presentation.</summary>
        public event EventHandler Changed;

        public PowerPointWindow Window { get; }

        internal PowerPointApplication Host { get; }

        internal PresentationDocument Document { get; }

        internal PresentationPart Part { get; }

        internal PowerPointSlides SlideList { get; }

        internal PowerPointSections Sections { get; }

        internal List<PowerPointWorkbook> Workbooks { get; } = new List<PowerPointWorkbook>();

        public PP.Application Application => Host;

        public string FullName { get; }

        public string Name => Path.GetFileName(FullName);

        public MsoTriState Saved => saved ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public object CustomDocumentProperties =>
            new PowerPointList(Document.CustomFilePropertiesPart?.Properties.Elements<CustomDocumentProperty>().Select(p => new PowerPointProperty(this, p))
                ?? Enumerable.Empty<PowerPointProperty>());

        /// <summary>
        /// The server's columns kept in the "properties" custom XML part, or null without one.
        /// </summary>
        public MetaProperties ContentTypeProperties
        {
            get
            {
                XNamespace properties = "http://schemas.microsoft.com/office/2006/metadata/properties";
                var part = Part.CustomXmlParts.Select(XmlPartOf).FirstOrDefault(p => p.Root?.Name == properties + "properties");
                var fields = part?.Root.Element("documentManagement");
                return fields == null ? null : new PowerPointList(fields.Elements().Select(e => new PowerPointMetaProperty(part, e.Name)));
            }
        }

        public PP.Slides Slides => SlideList;

        public PP.Designs Designs =>
            new PowerPointList(Part.Presentation.SlideMasterIdList.Elements<P.SlideMasterId>()
                .Select(id => (SlideMasterPart)Part.GetPartById(id.RelationshipId))
                .Select(master => Wrap(master, () => new PowerPointMaster(this, master))));

        public PP.PageSetup PageSetup => this;

        public float SlideWidth => Part.Presentation.SlideSize.Cx / 12700f;

        public float SlideHeight => Part.Presentation.SlideSize.Cy / 12700f;

        public PP.SectionProperties SectionProperties => Sections;

        public PP.Tags Tags => new PowerPointTags(this, Part, Part.Presentation);

        public CustomXMLParts CustomXMLParts => new PowerPointXmlParts(this, false);

        public PP.CustomerData CustomerData => new PowerPointXmlParts(this, true);

        public void Save()
        {
            foreach (var workbook in Workbooks)
                workbook.Flush();
            using (Document.Clone(FullName))
            {
            }
            saved = true;
        }

        internal void MarkChanged()
        {
            saved = false;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// One model object per part or element, so that the same slide or shape is always the
        /// same object.
        /// </summary>
        internal T Wrap<T>(object key, Func<T> create)
        {
            if (!wrappers.TryGetValue(key, out object wrapper))
                wrappers[key] = wrapper = create();
            return (T)wrapper;
        }

        internal PowerPointSlide SlideOf(SlidePart part) => Wrap(part, () => new PowerPointSlide(this, part));

        internal PowerPointLayout LayoutOf(SlideLayoutPart part) => Wrap(part, () => new PowerPointLayout(this, part));

        internal PowerPointXmlPart XmlPartOf(CustomXmlPart part) => Wrap(part, () => new PowerPointXmlPart(this, part));
    }

    /// <summary>
    /// The slides in show order.
    /// </summary>
    public class PowerPointSlides : PP.Slides
    {
        private readonly PowerPointPresentation presentation;

        internal PowerPointSlides(PowerPointPresentation presentation)
        {
            this.presentation = presentation;
        }

        internal List<P.SlideId> Ids => presentation.Part.Presentation.SlideIdList?.Elements<P.SlideId>().ToList() ?? new List<P.SlideId>();

        public int Count => Ids.Count;

        public PP.Slide this[int Index]
        {
            get
            {
                var id = Ids.ElementAtOrDefault(Index - 1) ?? throw new ArgumentOutOfRangeException(nameof(Index));
                return presentation.SlideOf((SlidePart)presentation.Part.GetPartById(id.RelationshipId));
            }
        }

        public IEnumerator GetEnumerator() => Enumerable.Range(1, Count).Select(i => this[i]).ToList().GetEnumerator();

        /// <summary>
        /// Inserts a slide at Index with the layout's placeholders, empty, in the section of the
        /// slide before it.
        /// </summary>
        public PP.Slide AddSlide(int Index, PP.CustomLayout pCustomLayout)
        {
            var layout = ((PowerPointLayout)pCustomLayout).Part;
            var ids = Ids;
            if (Index < 1 || Index > ids.Count + 1)
                throw new ArgumentOutOfRangeException(nameof(Index));

            var part = presentation.Part.AddNewPart<SlidePart>();
            part.AddPart(layout);
            var tree = new P.ShapeTree(
                new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1, Name = string.Empty }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                new P.GroupShapeProperties());
            uint shapeId = 2;
            foreach (var placeholder in layout.SlideLayout.CommonSlideData.ShapeTree.Elements<P.Shape>())
            {
                var ph = placeholder.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape;
                if (ph == null || (ph.Type != null && (ph.Type == P.PlaceholderValues.DateAndTime || ph.Type == P.PlaceholderValues.Footer || ph.Type == P.PlaceholderValues.SlideNumber)))
                    continue;
                tree.AppendChild(new P.Shape(
                    new P.NonVisualShapeProperties(
                        new P.NonVisualDrawingProperties { Id = shapeId++, Name = placeholder.NonVisualShapeProperties.NonVisualDrawingProperties.Name },
                        new P.NonVisualShapeDrawingProperties(),
                        new P.ApplicationNonVisualDrawingProperties((P.PlaceholderShape)ph.CloneNode(true))),
                    new P.ShapeProperties(),
                    new P.TextBody(new DocumentFormat.OpenXml.Drawing.BodyProperties(), new DocumentFormat.OpenXml.Drawing.ListStyle(), new DocumentFormat.OpenXml.Drawing.Paragraph())));
            }
            part.Slide = new P.Slide(new P.CommonSlideData(tree), new P.ColorMapOverride(new DocumentFormat.OpenXml.Drawing.MasterColorMapping()));

            var root = presentation.Part.Presentation;
            if (root.SlideIdList == null)
                root.SlideIdList = new P.SlideIdList();
            uint slideId = Math.Max(256u, ids.Select(id => id.Id.Value + 1).DefaultIfEmpty(256u).Max());
            root.SlideIdList.InsertAt(new P.SlideId { Id = slideId, RelationshipId = presentation.Part.GetIdOfPart(part) }, Index - 1);
            presentation.Sections.Insert(slideId, Index > 1 ? ids[Index - 2].Id.Value : (uint?)null);
            presentation.MarkChanged();
            return presentation.SlideOf(part);
        }

        internal int IndexOf(uint slideId) => Ids.FindIndex(id => id.Id.Value == slideId) + 1;
    }

    /// <summary>
    /// The presentation's sections (p14:sectionLst), 1-based. Slides that no section holds have
    /// section index 0.
    /// </summary>
    public class PowerPointSections : PP.SectionProperties
    {
        private const string ExtensionUri = "{521415D9-36F7-43E2-AB2F-B90AF26B5E84}";
        private readonly PowerPointPresentation presentation;

        internal PowerPointSections(PowerPointPresentation presentation)
        {
            this.presentation = presentation;
        }

        private P14.SectionList List => presentation.Part.Presentation.Descendants<P14.SectionList>().FirstOrDefault();

        private List<P14.Section> All => List?.Elements<P14.Section>().ToList() ?? new List<P14.Section>();

        public int Count => All.Count;

        public string Name(int sectionIndex) => Get(sectionIndex).Name;

        /// <summary>The index of the section's first slide, -1 for an empty section.</summary>
        public int FirstSlide(int sectionIndex)
        {
            var first = Entries(Get(sectionIndex)).FirstOrDefault();
            return first == null ? -1 : presentation.SlideList.IndexOf(first.Id);
        }

        public int SlidesCount(int sectionIndex) => Entries(Get(sectionIndex)).Count();

        /// <summary>
        /// Starts a section at the slide: the slide and the rest of its section move into it. In
        /// a presentation without sections the slides before it go to a "Default Section".
        /// </summary>
        public int AddBeforeSlide(int SlideIndex, string sectionName)
        {
            uint slideId = (uint)((PowerPointSlide)presentation.Slides[SlideIndex]).SlideID;
            var list = List;
            if (list == null)
            {
                var root = presentation.Part.Presentation;
                var extensions = root.GetFirstChild<P.PresentationExtensionList>() ?? root.AppendChild(new P.PresentationExtensionList());
                extensions.AppendChild(new P.PresentationExtension(list = new P14.SectionList()) { Uri = ExtensionUri });
                var ids = presentation.SlideList.Ids.Select(id => id.Id.Value).ToList();
                if (SlideIndex > 1)
                    list.AppendChild(NewSection("Default Section", ids.Take(SlideIndex - 1)));
                list.AppendChild(NewSection(sectionName, ids.Skip(SlideIndex - 1)));
            }
            else
            {
                var section = All.First(s => Entries(s).Any(e => e.Id.Value == slideId));
                var moved = Entries(section).SkipWhile(e => e.Id.Value != slideId).ToList();
                moved.ForEach(e => e.Remove());
                section.InsertAfterSelf(NewSection(sectionName, moved.Select(e => e.Id.Value)));
            }
            presentation.MarkChanged();
            return IndexOf(slideId);
        }

        public void Rename(int sectionIndex, string sectionName)
        {
            Get(sectionIndex).Name = sectionName;
            presentation.MarkChanged();
        }

        /// <summary>
        /// Removes the section with its slides, or hands its slides to the section before it (the
        /// one after it for the first section).
        /// </summary>
        public void Delete(int sectionIndex, bool deleteSlides)
        {
            var all = All;
            var section = Get(sectionIndex);
            var entries = Entries(section).ToList();
            if (deleteSlides)
            {
                foreach (var entry in entries)
                    ((PowerPointSlide)presentation.Slides[presentation.SlideList.IndexOf(entry.Id)]).Delete();
            }
            else if (entries.Count > 0 && all.Count > 1)
            {
                var target = all[sectionIndex > 1 ? sectionIndex - 2 : 1];
                var slides = target.SectionSlideIdList ?? target.AppendChild(new P14.SectionSlideIdList());
                entries.ForEach(e => e.Remove());
                if (sectionIndex > 1)
                    slides.Append(entries);
                else
                    entries.AsEnumerable().Reverse().ToList().ForEach(e => slides.PrependChild(e));
            }
            section.Remove();
            if (All.Count == 0)
                List.Parent.Remove();
            presentation.MarkChanged();
        }

        internal int IndexOf(uint slideId) => All.FindIndex(s => Entries(s).Any(e => e.Id.Value == slideId)) + 1;

        /// <summary>Puts a new slide in the section of the slide before it, or first in the first section.</summary>
        internal void Insert(uint slideId, uint? previousSlideId)
        {
            if (List == null)
                return;
            var entry = new P14.SectionSlideIdListEntry { Id = slideId };
            var previous = All.SelectMany(Entries).FirstOrDefault(e => e.Id.Value == previousSlideId);
            if (previous != null)
                previous.InsertAfterSelf(entry);
            else
                (All[0].SectionSlideIdList ?? All[0].AppendChild(new P14.SectionSlideIdList())).PrependChild(entry);
        }

        internal void Remove(uint slideId) => All.SelectMany(Entries).FirstOrDefault(e => e.Id.Value == slideId)?.Remove();

        private P14.Section Get(int sectionIndex) => All.ElementAtOrDefault(sectionIndex - 1) ?? throw new ArgumentOutOfRangeException(nameof(sectionIndex));

        private static IEnumerable<P14.SectionSlideIdListEntry> Entries(P14.Section section) =>
            section.SectionSlideIdList?.Elements<P14.SectionSlideIdListEntry>() ?? Enumerable.Empty<P14.SectionSlideIdListEntry>();

        private static P14.Section NewSection(string name, IEnumerable<uint> slideIds) =>
            new P14.Section(new P14.SectionSlideIdList(slideIds.Select(id => new P14.SectionSlideIdListEntry { Id = id })))
            {
                Name = name,
                Id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}"
            };
    }
}
