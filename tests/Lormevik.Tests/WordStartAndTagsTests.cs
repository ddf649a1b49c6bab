using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Office;
using Lormevik.Generation.Common;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace Lormevik.Tests
{
    /// <summary>The Word add-in's start, sign-in, Insert Tags pane and About, from the host window.</summary>
    public class WordStartAndTagsTests
    {
        /// <summary>
        /// The sample letter opened in the host window under its library name, as Word opens it from
        /// the library: the add-in finds the template's properties on the server by that name.
        /// </summary>
        private sealed class Letter : IDisposable
        {
            private readonly string _folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            public Letter()
            {
                Directory.CreateDirectory(_folder);
                Path = System.IO.Path.Combine(_folder, "Customer Letter.docx");
                File.Copy(System.IO.Path.Combine(OfficeSession.Library, "Customer Letter.docx"), Path);
                Window = OfficeHost.Program.Open("word", Path);
            }

            public string Path { get; }

            public OfficeHost.HostWindow Window { get; }

            public ThisAddIn AddIn => (ThisAddIn)Window.AddIn;

            public void Dispose()
            {
                Window.Dispose();
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void StartReadsTheTemplateAndThePreCheckEndsInTheLicenceError()
        {
            using (var modal = new Modal())
            using (var s = new Letter())
            {
                s.Window.Show();
                Application.DoEvents();
                Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains("No licence is installed"));
                var buttons = s.Window.Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>().ToDictionary(b => b.Label, b => b.Enabled);
                Assert.False(buttons["Insert Tags"]);
                Assert.True(buttons["About"], "about");

                TemplateMetadata template = s.AddIn.GetTemplateMetadata();
                Assert.True(template.SkipPreChecks, "skip");
                Assert.False(OfficeApplication.IsToolbarAllowed(template));
                Assert.NotEqual(Guid.Empty, template.ListId);
                Assert.Equal(new Guid("5a0c1d6e-7b2f-4c61-9a8e-1f0000030001"), template.Properties.UniqueID);
                Assert.Equal(Enumerations.TemplatePermission.All, template.Permissions.TemplatePermission);
            }
        }
    }
}
