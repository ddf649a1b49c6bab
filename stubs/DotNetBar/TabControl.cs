// Stand-in for DevComponents DotNetBar: TabControl with TabItem headers and TabControlPanel pages; the selected tab's panel is the one shown.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
    }

    public class TabColorScheme
    {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemBorder { get; set; }
        public Color TabItemBorderDark { get; set; }
        public Color TabItemHotBorder { get; set; }
        public Color TabItemHotBorderDark { get; set; }
        public Color TabItemHotBorderLight { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabPanelBorder { get; set; }
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
    }

    /// <summary>A tab header; its page is the AttachedControl.</summary>
    public class TabItem : BaseItem
    {
        private Control attachedControl;

        public TabItem(IContainer container)
        {
            container?.Add(this);
        }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set
            {
                attachedControl = value;
                (Owner as TabControl)?.ShowSelectedPanel();
            }
        }
    }

    /// <summary>A tab's page.</summary>
    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
    }

    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabControl owner;

        internal TabsCollection(TabControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            item.ContainerControl = owner;
            base.InsertItem(index, item);
            if (owner.SelectedTabIndex < 0)
                owner.SelectedTabIndex = 0;
            else
                owner.ShowSelectedPanel();
        }
    }

    public class TabControl : Control, ISupportInitialize
    {
        private int selectedTabIndex = -1;
        private bool tabsVisible = true;
        private eTabStripAlignment tabAlignment;
        private bool initializing;
        private TabItem shownTab;

        public TabControl()
        {
            Tabs = new TabsCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public TabsCollection Tabs { get; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public eTabStripAlignment TabAlignment
        {
            get { return tabAlignment; }
            set { tabAlignment = value; PerformLayout(); Invalidate(); }
        }

        public bool TabsVisible
        {
            get { return tabsVisible; }
            set { tabsVisible = value; PerformLayout(); Invalidate(); }
        }

        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set { selectedTabIndex = value; ShowSelectedPanel(); }
        }

        public TabItem SelectedTab
        {
            get { return selectedTabIndex >= 0 && selectedTabIndex < Tabs.Count ? Tabs[selectedTabIndex] : null; }
            set { SelectedTabIndex = Tabs.IndexOf(value); }
        }

        // The pages fill what the tab strip leaves.
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (!tabsVisible)
                    return r;
                Rectangle strip = StripBounds();
                switch (tabAlignment)
                {
                    case eTabStripAlignment.Top: r.Y += strip.Height; r.Height -= strip.Height; break;
                    case eTabStripAlignment.Bottom: r.Height -= strip.Height; break;
                    case eTabStripAlignment.Left: r.X += strip.Width; r.Width -= strip.Width; break;
                    default: r.Width -= strip.Width; break;
                }
                return r;
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            ShowSelectedPanel();
        }

        /// <summary>Shows the selected tab's panel, hides the other pages and reports a change of tab.</summary>
        internal void ShowSelectedPanel()
        {
            TabItem tab = SelectedTab;
            foreach (Control control in Controls)
            {
                if (control is TabControlPanel)
                    control.Visible = tab != null && control == tab.AttachedControl;
            }
            Invalidate();
            if (tab == shownTab)
                return;
            bool report = shownTab != null && !initializing;
            shownTab = tab;
            if (report)
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs());
        }

        // Designer code ends with ResumeLayout(false), so the pages are first laid out here.
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is TabControlPanel)
                ShowSelectedPanel();
        }

        private bool Vertical => tabAlignment == eTabStripAlignment.Left || tabAlignment == eTabStripAlignment.Right;

        private Rectangle StripBounds()
        {
            Rectangle r = ClientRectangle;
            if (!Vertical)
            {
                int height = Font.Height + 8;
                return new Rectangle(0, tabAlignment == eTabStripAlignment.Top ? 0 : r.Height - height, r.Width, height);
            }
            int width = 60;
            foreach (TabItem tab in Tabs)
                width = Math.Max(width, TextRenderer.MeasureText(tab.Text ?? string.Empty, Font).Width + 16);
            return new Rectangle(tabAlignment == eTabStripAlignment.Left ? 0 : r.Width - width, 0, width, r.Height);
        }

        private IEnumerable<KeyValuePair<TabItem, Rectangle>> HeaderBounds()
        {
            Rectangle strip = StripBounds();
            int offset = 0;
            foreach (TabItem tab in Tabs)
            {
                if (!tab.Visible)
                    continue;
                Size text = TextRenderer.MeasureText(tab.Text ?? string.Empty, SelectedTabFont ?? Font);
                Rectangle r = Vertical
                    ? new Rectangle(strip.X, strip.Y + offset, strip.Width, text.Height + 8)
                    : new Rectangle(strip.X + offset, strip.Y, text.Width + 16, strip.Height);
                offset += Vertical ? r.Height : r.Width;
                yield return new KeyValuePair<TabItem, Rectangle>(tab, r);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (!tabsVisible)
                return;
            g.FillRectangle(SystemBrushes.Control, StripBounds());
            foreach (KeyValuePair<TabItem, Rectangle> pair in HeaderBounds())
            {
                bool selected = pair.Key == SelectedTab;
                Rectangle r = pair.Value;
                if (selected)
                    g.FillRectangle(SystemBrushes.Window, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(g, pair.Key.Text, selected ? SelectedTabFont ?? Font : Font, r,
                    pair.Key.Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!tabsVisible)
                return;
            foreach (KeyValuePair<TabItem, Rectangle> pair in HeaderBounds())
            {
                if (!pair.Value.Contains(e.Location) || !pair.Key.Enabled)
                    continue;
                SelectedTab = pair.Key;
                pair.Key.RaiseClick();
                return;
            }
        }
    }
}
