// Stand-in for PowerPoint's application, document window, view and selection: the presentation being edited, the slide on show and what is selected on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    /// <summary>
    /// The application: opens a .pptx and holds it as the active presentation with its window.
    /// </summary>
    public class PowerPointApplication : PP.Application, PP.Presentations
    {
        private PowerPointPresentation presentation;

        public event PP.EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;

        /// <summary>Raised when the add-in opens a presentation, which then needs a window.</summary>
        public event Action<PowerPointPresentation> PresentationOpened;

        public PP.Presentations Presentations => this;

        public PP.Presentation ActivePresentation => presentation;

        public PP.DocumentWindow ActiveWindow => presentation?.Window;

        /// <summary>
        /// Opens the file and makes it the active presentation, shown from its first slide.
        /// </summary>
        public PowerPointPresentation Open(string path)
        {
            presentation = new PowerPointPresentation(this, path);
            return presentation;
        }

        /// <summary>
        /// Opens the file as the active presentation in a window of its own (ReadOnly, Untitled
        /// and WithWindow are not supported).
        /// </summary>
        public PP.Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            var opened = Open(FileName);
            PresentationOpened?.Invoke(opened);
            return opened;
        }

        internal void OnSelectionChange(PowerPointSelection selection)
        {
            WindowSelectionChange?.Invoke(selection);
        }
    }

    /// <summary>
    /// The presentation's window and its view: the slide on show, the zoom and where the slide's
    /// top-left corner sits on screen (set by whoever draws the slide).
    /// </summary>
    public class PowerPointWindow : PP.DocumentWindow, PP.View
    {
        private readonly PowerPointPresentation presentation;
        private readonly PowerPointSelection selection;
        private PowerPointSlide slide;
        private int slideIndex = 1;

        internal PowerPointWindow(PowerPointPresentation presentation)
        {
            this.presentation = presentation;
            selection = new PowerPointSelection(presentation);
        }

        public int Zoom { get; set; } = 100;

        public Point SlideOrigin { get; set; }

        public PP.Selection Selection => selection;

        public PP.View View => this;

        /// <summary>
        /// The slide on show; when it was deleted, the one now at its place (or the last).
        /// </summary>
        public object Slide
        {
            get
            {
                int count = presentation.Slides.Count;
                if ((slide == null || !slide.Exists) && count > 0)
                    slide = (PowerPointSlide)presentation.Slides[Math.Min(Math.Max(slideIndex, 1), count)];
                return count > 0 ? slide : null;
            }
        }

        public void GotoSlide(int Index)
        {
            var target = (PowerPointSlide)presentation.Slides[Index];
            if (target == slide)
                return;
            slide = target;
            slideIndex = Index;
            selection.Unselect();
        }

        public int PointsToScreenPixelsX(float Points) => SlideOrigin.X + (int)Math.Round(Points * 96f / 72f * Zoom / 100f);

        public int PointsToScreenPixelsY(float Points) => SlideOrigin.Y + (int)Math.Round(Points * 96f / 72f * Zoom / 100f);
    }

    /// <summary>
    /// What is selected in the window: shapes, or a text range inside a shape.
    /// </summary>
    public class PowerPointSelection : PP.Selection
    {
        private readonly PowerPointPresentation presentation;
        private List<object> items = new List<object>();
        private PowerPointTextRange text;

        internal PowerPointSelection(PowerPointPresentation presentation)
        {
            this.presentation = presentation;
        }

        /// <summary>ppSelectionNone (0) when nothing is selected.</summary>
        public PP.PpSelectionType Type { get; private set; }

        /// <summary>The slide on show.</summary>
        public PP.SlideRange SlideRange => new PowerPointList(new[] { presentation.Window.Slide }.Where(s => s != null));

        public PP.ShapeRange ShapeRange
        {
            get
            {
                if (Type != PP.PpSelectionType.ppSelectionShapes && Type != PP.PpSelectionType.ppSelectionText)
                    throw new COMException("Nothing appropriate is currently selected.");
                return new PowerPointList(items);
            }
        }

        public PP.TextRange TextRange
        {
            get
            {
                if (Type != PP.PpSelectionType.ppSelectionText)
                    throw new COMException("Nothing appropriate is currently selected.");
                return text;
            }
        }

        public void Unselect()
        {
            if (Type != 0)
                Set(0, new object[0], null);
        }

        internal void SelectShape(PowerPointShape shape, bool replace)
        {
            Show(shape);
            var shapes = !replace && Type == PP.PpSelectionType.ppSelectionShapes ? items.ToList() : new List<object>();
            if (!shapes.Contains(shape))
                shapes.Add(shape);
            Set(PP.PpSelectionType.ppSelectionShapes, shapes, null);
        }

        internal void SelectText(PowerPointTextRange range)
        {
            Show(range.Frame.Shape.Frame);
            Set(PP.PpSelectionType.ppSelectionText, new object[] { range.Frame.Shape.Frame }, range);
        }

        /// <summary>
        /// Clears the selection when it holds a shape or slide being deleted, or a shape on it.
        /// </summary>
        internal void Forget(object item)
        {
            if (items.Any(i => i == item || (i as PowerPointShape)?.Parent == item))
                Unselect();
        }

        private void Show(PowerPointShape shape)
        {
            if (shape.Parent is PowerPointSlide slide)
                presentation.Window.GotoSlide(slide.SlideIndex);
        }

        private void Set(PP.PpSelectionType type, IEnumerable items, PowerPointTextRange range)
        {
            Type = type;
            this.items = items.Cast<object>().ToList();
            text = range;
            presentation.Host.OnSelectionChange(this);
        }
    }

    /// <summary>
    /// A read-only collection of model objects: slide and shape ranges, designs, layouts and
    /// document properties.
    /// </summary>
    public class PowerPointList : PP.SlideRange, PP.ShapeRange, PP.Designs, PP.CustomLayouts, DocumentProperties, MetaProperties
    {
        private readonly List<object> items;

        public PowerPointList(IEnumerable items)
        {
            this.items = items.Cast<object>().ToList();
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
