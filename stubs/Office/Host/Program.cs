// Stand-in for starting Word or PowerPoint with an add-in: `OfficeHost word|powerpoint FILE` opens the file, loads the add-in into the application and shows the window.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OfficeHost.PowerPoint;
using OfficeHost.Word;

namespace OfficeHost
{
    public static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string kind = args.Length == 2 ? args[0].ToLowerInvariant() : null;
            if (kind != "word" && kind != "powerpoint" || !File.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: OfficeHost word|powerpoint FILE");
                return 1;
            }
            Application.EnableVisualStyles();
            Application.Run(Open(kind, args[1]));
            return 0;
        }

        /// <summary>Opens the file in Word or PowerPoint with its add-in loaded, in a window not yet shown.</summary>
        public static HostWindow Open(string kind, string path)
        {
            if (kind == "word")
            {
                var word = new WordApplication();
                var document = word.OpenDocument(path);
                // Documents the add-in opens later get a window of their own.
                word.DocumentOpened += d => new HostWindow(new HostedWordDocument(new WordTextView(d)), word, null).Show();
                return new HostWindow(new HostedWordDocument(new WordTextView(document)), word, AddIn("Lormevik.DocGen.Office"));
            }
            var powerPoint = new PowerPointApplication();
            var presentation = powerPoint.Open(Path.GetFullPath(path));
            // Presentations the add-in opens later get a window of their own.
            powerPoint.PresentationOpened += p => new HostWindow(new SlidesView(p), powerPoint, null).Show();
            return new HostWindow(new SlidesView(presentation), powerPoint, AddIn("Lormevik.SlideGen.Office"));
        }

        /// <summary>The add-in's assembly beside this program, or null when it is not there.</summary>
        static Assembly AddIn(string name)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }
    }

    /// <summary>The Word view for the window; it lives in the Word add-in's assembly with the model.</summary>
    internal sealed class HostedWordDocument : IHostedDocument
    {
        readonly WordTextView _view;

        public HostedWordDocument(WordTextView view)
        {
            _view = view;
        }

        public string Title => _view.Title;

        public Control View => _view.View;

        public void Refresh() => _view.Refresh();

        public string Status => _view.Status;

        public void Save() => _view.Save();
    }
}
