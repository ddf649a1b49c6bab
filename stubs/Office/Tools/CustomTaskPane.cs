// Stand-in for Microsoft.Office.Tools.CustomTaskPane and CustomTaskPaneCollection (VSTO): task panes held in memory for the host window to dock and show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        private bool _visible;
        private bool _removed;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public UserControl Control { get; }

        public string Title { get; }

        public int Width { get; set; }

        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;

        /// <summary>
        /// Raises VisibleChanged on a change; a removed pane, or one whose control is disposed, throws ObjectDisposedException.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_removed || Control.IsDisposed)
                    throw new ObjectDisposedException(nameof(CustomTaskPane));
                if (_visible == value)
                    return;
                _visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;

        internal void Remove()
        {
            if (!Control.IsDisposed)
                Visible = false;
            _removed = true;
            Control.Dispose();
        }
    }

    /// <summary>
    /// Add and Remove are virtual so that a host can follow the panes it has to show.
    /// </summary>
    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> _panes = new List<CustomTaskPane>();

        public virtual CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            _panes.Add(pane);
            return pane;
        }

        /// <summary>
        /// Hides the pane, disposes it with its control and drops it from the collection.
        /// </summary>
        public virtual void Remove(CustomTaskPane customTaskPane)
        {
            if (_panes.Remove(customTaskPane))
                customTaskPane.Remove();
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return _panes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
