using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office;
using Lormevik.SlideGen.Office.Panels;
using Microsoft.Office.Interop.PowerPoint;
using Application = System.Windows.Forms.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace Lormevik.Tests
{
    /// <summary>A ribbon command that opens a pane.</summary>
    internal delegate void Command(TemplateMetadata template, Microsoft.Office.Tools.CustomTaskPaneCollection panes, ref Microsoft.Office.Tools.CustomTaskPane pane);

    /// <summary>The sample deck opened as PowerPoint opens it, its licence error answered.</summary>
    internal sealed class Deck : IDisposable
    {
        private readonly OfficeSession _session;

        public Deck()
        {
            using (var modal = new Modal())
            {
                _session = new OfficeSession("powerpoint", "Customer Review.pptx");
                _session.Window.Show();
                Application.DoEvents();
                Shown = modal.Shown;
            }
            AddIn = (ThisAddIn)_session.Window.AddIn;
            Template = AddIn.GetTemplateMetadata();
        }

        public List<string> Shown { get; }

        public OfficeHost.HostWindow Window => _session.Window;

        public ThisAddIn AddIn { get; }

        public TemplateMetadata Template { get; }

        public Presentation Presentation => Template.OwnerPresentation;

        public IEnumerable<Shape> Shapes => Presentation.Slides.Cast<Slide>().SelectMany(s => s.Shapes.Cast<Shape>());

        public Shape Tagged(string tag) => Shapes.First(s => s.Tags["TAG"] == tag);

        public TagsPanel Tags()
        {
            OfficeApplication.InsertTags(Template, AddIn.CustomTaskPanes, ref AddIn.CurrentTaskPane);
            return (TagsPanel)AddIn.CurrentTaskPane.Control;
        }

        /// <summary>The template as saved in the presentation.</summary>
        public TemplateBase Saved => new TemplateMetadata(Presentation).Properties;

        /// <summary>A data source with a table tag NAME (Order Number, Amount), as the SharePoint builder makes one.</summary>
        public void AddTable(string name)
        {
            var source = new DataSourceBase { Name = name, UniqueId = Guid.NewGuid(), Tags = new List<Tag>() };
            var table = new Tag { Name = name + "SPS." + name, FriendlyName = name, Type = typeof(System.Data.DataTable).ToString(), IsTable = "True", IsInputTag = "False", IsImageTag = "False", ChildTags = new List<Tag>(), DataSourceBase = source };
            table.ChildTags.Add(new Tag { Name = name + "SPS.Title", FriendlyName = "Order Number", Type = "System.String", IsTable = "False", IsInputTag = "False", IsImageTag = "False", Parent = table });
            table.ChildTags.Add(new Tag { Name = name + "SPS.Amount", FriendlyName = "Amount", Type = "System.Double", IsTable = "False", IsInputTag = "False", IsImageTag = "False", Parent = table });
            source.Tags.Add(table);
            Template.Properties.DataSourcesDefinition.DataSources.Add(source);
            Template.SaveProperties();
        }

        /// <summary>The pane that the command opens.</summary>
        public T Pane<T>(Command open) where T : UserControl
        {
            open(Template, AddIn.CustomTaskPanes, ref AddIn.CurrentTaskPane);
            return (T)AddIn.CurrentTaskPane.Control;
        }

        public void Dispose() => _session.Dispose();
    }
}
