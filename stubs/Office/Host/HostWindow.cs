// Stand-in for the Office window that hosts an add-in: the ribbon's buttons, the document, and the add-in's task panes docked beside it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace OfficeHost
{
    /// <summary>What the window shows and saves: a Word document or a presentation.</summary>
    internal interface IHostedDocument
    {
        string Title { get; }

        Control View { get; }

        /// <summary>Called a few times a second: redraws what the add-in changed.</summary>
        void Refresh();

        string Status { get; }

        void Save();
    }

    public sealed class HostWindow : Form
    {
        readonly IHostedDocument _document;
        readonly FlowLayoutPanel _ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true, BackColor = Color.FromArgb(235, 240, 248), Padding = new Padding(4) };
        readonly Label _status = new Label { Dock = DockStyle.Bottom, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = BorderStyle.Fixed3D };
        readonly Dictionary<CustomTaskPane, Panel> _panes = new Dictionary<CustomTaskPane, Panel>();
        readonly Dictionary<RibbonButton, Button> _buttons = new Dictionary<RibbonButton, Button>();
        readonly Timer _timer = new Timer { Interval = 250 };
        object _addIn;
        RibbonBase _ribbonBase;

        /// <summary>The add-in's ThisAddIn, as Office created it.</summary>
        public object AddIn => _addIn;

        /// <summary>The add-in's ribbon.</summary>
        public RibbonBase Ribbon => _ribbonBase;

        /// <summary>With an add-in assembly, creates its ThisAddIn (handing it the application, a factory and the task panes) and its ribbon, as Office does.</summary>
        internal HostWindow(IHostedDocument document, object application, Assembly addIn)
        {
            _document = document;
            Text = document.Title + " (OfficeHost)";
            Size = new Size(1200, 800);
            document.View.Dock = DockStyle.Fill;
            Controls.Add(document.View);
            Controls.Add(_status);
            Controls.Add(_ribbon);
            var save = new Button { Text = "Save", AutoSize = true };
            save.Click += (s, e) => Run(_document.Save);
            _ribbon.Controls.Add(save);
            if (addIn != null)
                Run(() => LoadAddIn(addIn, application));
            Shown += (s, e) =>
            {
                Run(() => _ribbonBase?.PerformLoad());
                _timer.Start();
            };
            _timer.Tick += (s, e) => Tick();
            FormClosed += (s, e) =>
            {
                _timer.Stop();
                if (_addIn != null)
                    Run(() => _addIn.GetType().GetMethod("Shutdown", Type.EmptyTypes)?.Invoke(_addIn, null));
            };
        }

        void LoadAddIn(Assembly addIn, object application)
        {
            Type[] types;
            try
            {
                types = addIn.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            var taskPanes = new HostTaskPanes(this);
            var addInType = types.FirstOrDefault(t => t.Name == "ThisAddIn");
            if (addInType == null)
            {
                _status.Text = addIn.GetName().Name + " has no ThisAddIn.";
                return;
            }
            var constructor = addInType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => p.ParameterType.IsInstanceOfType(application) ? application
                : p.ParameterType.IsInstanceOfType(taskPanes) ? taskPanes : Activator.CreateInstance(p.ParameterType)).ToArray();
            _addIn = constructor.Invoke(arguments);
            addInType.GetMethod("Startup", Type.EmptyTypes)?.Invoke(_addIn, null);

            var ribbonType = types.FirstOrDefault(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract);
            if (ribbonType == null)
                return;
            var factoryConstructor = ribbonType.GetConstructor(new[] { typeof(RibbonFactory) });
            _ribbonBase = (RibbonBase)(factoryConstructor != null ? factoryConstructor.Invoke(new object[] { new RibbonFactory() }) : Activator.CreateInstance(ribbonType, true));
            foreach (var tab in _ribbonBase.Tabs)
                foreach (var group in tab.Groups)
                {
                    _ribbon.Controls.Add(new Label { Text = group.Label, AutoSize = true, ForeColor = Color.DimGray, Padding = new Padding(8, 7, 0, 0) });
                    foreach (var button in group.Items.OfType<RibbonButton>())
                    {
                        var b = new Button { Text = button.Label, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
                        if (button.Image != null)
                            b.Image = new Bitmap(button.Image, 16, 16);
                        b.Click += (s, e) => Run(button.PerformClick);
                        _buttons[button] = b;
                        _ribbon.Controls.Add(b);
                    }
                }
        }

        void Tick()
        {
            Run(_document.Refresh);
            foreach (var pair in _buttons)
            {
                pair.Value.Enabled = pair.Key.Enabled;
                pair.Value.Visible = pair.Key.Visible;
                pair.Value.Text = pair.Key.Label;
            }
            string status = _document.Status;
            if (_status.Text != status)
                _status.Text = status;
        }

        /// <summary>Office shows what an add-in's handler throws instead of going down with it.</summary>
        void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                MessageBox.Show(this, inner.ToString(), "OfficeHost", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Docks the pane's control at the right, shown while the pane is visible, at the pane's width.</summary>
        internal void Dock(CustomTaskPane pane)
        {
            var host = new Panel { Dock = DockStyle.Right, Width = 330, Visible = false, BorderStyle = BorderStyle.FixedSingle };
            var header = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = Color.FromArgb(220, 228, 240) };
            var close = new Button { Text = "x", Dock = DockStyle.Right, Width = 26, FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Run(() => pane.Visible = false);
            header.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            header.Controls.Add(close);
            pane.Control.Dock = DockStyle.Fill;
            host.Controls.Add(pane.Control);
            host.Controls.Add(header);
            Controls.Add(host);
            _document.View.BringToFront();
            _panes[pane] = host;
            pane.VisibleChanged += (s, e) =>
            {
                host.Width = pane.Width > 0 ? pane.Width : 330;
                host.Visible = pane.Visible;
            };
        }

        internal void Undock(CustomTaskPane pane)
        {
            Panel host;
            if (_panes.TryGetValue(pane, out host))
            {
                _panes.Remove(pane);
                Controls.Remove(host);
                host.Controls.Clear();
                host.Dispose();
            }
        }
    }

    /// <summary>The add-in's CustomTaskPanes: each pane added is docked in the window.</summary>
    internal sealed class HostTaskPanes : CustomTaskPaneCollection
    {
        readonly HostWindow _window;

        public HostTaskPanes(HostWindow window)
        {
            _window = window;
        }

        public override CustomTaskPane Add(UserControl control, string title)
        {
            var pane = base.Add(control, title);
            _window.Dock(pane);
            return pane;
        }

        public override void Remove(CustomTaskPane customTaskPane)
        {
            base.Remove(customTaskPane);
            _window.Undock(customTaskPane);
        }
    }
}
