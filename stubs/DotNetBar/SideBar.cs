// Stand-in for DevComponents DotNetBar: items (BaseItem, ButtonItem, SideBarPanelItem) and the SideBar that draws them as a clickable accordion.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>An item shown by a control (side bar, tab strip) rather than a control of its own.</summary>
    public class BaseItem : Component
    {
        private string text;
        private bool enabled = true;
        private bool visible = true;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this, null);
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; }

        public string Text
        {
            get { return text; }
            set { text = value; Refresh(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Refresh(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Refresh(); }
        }

        /// <summary>The control that shows the item's top-level ancestor.</summary>
        internal Control ContainerControl { get; set; }

        internal Control Owner
        {
            get
            {
                BaseItem item = this;
                while (item.Parent != null)
                    item = item.Parent;
                return item.ContainerControl;
            }
        }

        internal void Refresh()
        {
            Owner?.Invalidate();
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly BaseItem parent;
        private readonly Control container;

        internal SubItemsCollection(BaseItem parent, Control container)
        {
            this.parent = parent;
            this.container = container;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Parent = parent;
            item.ContainerControl = container;
            base.InsertItem(index, item);
            item.Refresh();
        }
    }

    public class ButtonItem : BaseItem
    {
        private bool isChecked;
        private Image image;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Refresh();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Refresh(); }
        }

        public eButtonStyle ButtonStyle { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public Size ImageFixedSize { get; set; }
    }

    /// <summary>A group of a side bar: a header and, while expanded, its buttons.</summary>
    public class SideBarPanelItem : BaseItem
    {
        public event EventHandler ExpandChange;

        internal void OnExpandChange()
        {
            ExpandChange?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Vertical navigation: one header per panel; the expanded panel lists its buttons below its header.</summary>
    public class SideBar : Control
    {
        private SideBarPanelItem expandedPanel;

        public SideBar()
        {
            Panels = new SubItemsCollection(null, this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public SubItemsCollection Panels { get; }
        public eDotNetBarStyle Style { get; set; }
        public bool UsingSystemColors { get; set; }
        public bool AllowUserCustomize { get; set; }

        public SideBarPanelItem ExpandedPanel
        {
            get { return expandedPanel; }
            set
            {
                if (expandedPanel == value)
                    return;
                expandedPanel = value;
                Invalidate();
                value?.OnExpandChange();
            }
        }

        private IEnumerable<KeyValuePair<BaseItem, Rectangle>> ItemBounds()
        {
            int y = 0;
            foreach (BaseItem panel in Panels)
            {
                if (!panel.Visible)
                    continue;
                int height = Font.Height + 8;
                yield return new KeyValuePair<BaseItem, Rectangle>(panel, new Rectangle(0, y, ClientSize.Width, height));
                y += height;
                if (panel != expandedPanel)
                    continue;
                foreach (BaseItem item in panel.SubItems)
                {
                    if (!item.Visible)
                        continue;
                    Image image = (item as ButtonItem)?.Image;
                    height = Font.Height + 12 + (image == null ? 0 : image.Height + 4);
                    yield return new KeyValuePair<BaseItem, Rectangle>(item, new Rectangle(0, y, ClientSize.Width, height));
                    y += height;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            foreach (KeyValuePair<BaseItem, Rectangle> pair in ItemBounds())
            {
                BaseItem item = pair.Key;
                Rectangle r = pair.Value;
                ButtonItem button = item as ButtonItem;
                Color fore = item.Enabled ? ForeColor : SystemColors.GrayText;
                if (button == null)
                {
                    g.FillRectangle(SystemBrushes.ControlDark, r);
                    TextRenderer.DrawText(g, item.Text, Font, r, SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    continue;
                }
                if (button.Checked)
                {
                    g.FillRectangle(SystemBrushes.Highlight, r);
                    fore = SystemColors.HighlightText;
                }
                Rectangle textBounds = r;
                if (button.Image != null)
                {
                    g.DrawImage(button.Image, r.X + (r.Width - button.Image.Width) / 2, r.Y + 6, button.Image.Width, button.Image.Height);
                    textBounds = new Rectangle(r.X, r.Y + button.Image.Height + 8, r.Width, r.Height - button.Image.Height - 8);
                }
                TextRenderer.DrawText(g, item.Text, Font, textBounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<BaseItem, Rectangle> pair in ItemBounds())
            {
                if (!pair.Value.Contains(e.Location))
                    continue;
                if (pair.Key is SideBarPanelItem panel)
                    ExpandedPanel = panel;
                else if (pair.Key.Enabled)
                    pair.Key.RaiseClick();
                return;
            }
        }
    }
}
