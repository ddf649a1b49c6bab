using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeHost;
using Xunit;

// The add-ins run on one UI thread, as in Office.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lormevik.Tests
{
    /// <summary>
    /// A sample template of the server stand-in opened in the host window as the start command
    /// opens it: Word or PowerPoint with the add-in's ThisAddIn and ribbon loaded.
    /// </summary>
    public sealed class OfficeSession : IDisposable
    {
        public static readonly string Library = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "stubs", "LormevikServer", "bin", "Debug", "site", "TemplateLibrary");

        public OfficeSession(string kind, string sample)
        {
            // The server knows the template by its file name, so the copy keeps it.
            string folder = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            Path = System.IO.Path.Combine(folder, sample);
            File.Copy(System.IO.Path.Combine(Library, sample), Path);
            Window = Program.Open(kind, Path);
        }

        public string Path { get; private set; }

        public HostWindow Window { get; private set; }

        public object AddIn => Window.AddIn;

        public void Dispose()
        {
            Window.Dispose();
            Directory.Delete(System.IO.Path.GetDirectoryName(Path), true);
        }
    }

    /// <summary>
    /// Answers the windows that a command opens modally: a timer, which ticks inside the modal
    /// loop, hands each newly shown form but the host's own windows to the given answer, in order.
    /// </summary>
    public sealed class Modal : IDisposable
    {
        readonly Timer _timer = new Timer { Interval = 100 };
        readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        readonly HashSet<Form> _seen = new HashSet<Form>();

        public Modal(params Action<Form>[] answers)
        {
            foreach (var answer in answers)
                _answers.Enqueue(answer);
            foreach (Form form in Application.OpenForms)
                _seen.Add(form);
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is HostWindow) && _seen.Add(f)).ToList())
                {
                    Shown.Add(form.GetType().Name + ": " + form.Text + " " + string.Join(" ", Texts(form)));
                    (_answers.Count > 0 ? _answers.Dequeue() : Close)(form);
                }
            };
            _timer.Start();
        }

        /// <summary>Each form shown: its type, caption and the texts of its controls.</summary>
        public List<string> Shown { get; } = new List<string>();

        public static void Close(Form form) => form.Close();

        static IEnumerable<string> Texts(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c))).Where(t => !string.IsNullOrEmpty(t));

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
