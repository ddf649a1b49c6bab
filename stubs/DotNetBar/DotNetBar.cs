// Stand-in for DevComponents DotNetBar: enums, style bags, labels, buttons, colour picker, framed panels and balloons on WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, Office2010, Windows7, StyleManagerControlled }

    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }

    public enum eBorderType { None, SingleLine, Etched }

    public enum eCornerType { Square }

    public enum eButtonStyle { ImageAndText }

    public enum eImagePosition { Left, Right, Top, Bottom }

    public enum eTabStripStyle { RoundHeader, VS2005, VS2005Document, VS2005Dock, Office2007Document, SimulatedTheme, ThemedDocument, VisualStudio2010Dock }

    public enum eTabLayoutType { FixedWithNavigationBox, MultilineWithNavigationBox }

    public enum eTabStripAlignment { Top, Bottom, Left, Right }

    public enum eStyleBorderType { None, Solid }

    public enum eColorSchemePart { None, PanelText, ItemText, ItemTextHotForeColor }

    public enum eButtonColor { OrangeWithBackground }

    public enum eShortcut { None, F2 }

    public enum eBallonStyle { Balloon }

    /// <summary>A colour that may instead name a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Look of a PanelEx: background, border and text layout.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;
        public int MarginLeft { get; set; }
        public bool WordWrap { get; set; }
    }

    /// <summary>Cosmetic style of labels, text boxes and trees; accepted and ignored.</summary>
    public class ElementStyle
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; }
        public Color BorderColor { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
    }

    public class ElementStyleCollection : List<ElementStyle>
    {
    }

    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; }
        public float Position { get; set; }
    }

    public class BackgroundColorBlendCollection : List<BackgroundColorBlend>
    {
    }

    public class LabelX : Label
    {
        private StringAlignment textAlignment;
        private StringAlignment textLineAlignment = StringAlignment.Center;

        public LabelX()
        {
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public eBorderType BorderType { get; set; }
        public Color SingleLineColor { get; set; }
        public bool WordWrap { get; set; }

        public int PaddingTop
        {
            get { return Padding.Top; }
            set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); }
        }

        public int PaddingRight
        {
            get { return Padding.Right; }
            set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); }
        }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; AlignText(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set { textLineAlignment = value; AlignText(); }
        }

        // ContentAlignment holds one bit per cell of a 3x3 grid, four bits to a row.
        private void AlignText()
        {
            TextAlign = (ContentAlignment)(1 << ((int)textLineAlignment * 4 + (int)textAlignment));
        }
    }

    public class ButtonX : Button
    {
        public eDotNetBarStyle Style { get; set; }
        public eButtonColor ColorTable { get; set; }

        /// <summary>Mono leaves the text off a button under 22 pixels high; the dialogs' OK and Cancel are 21.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Height < 22)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    public class ColorItem
    {
        public ColorItem(string name, string text, Color color)
        {
            Name = name;
            Text = text;
            Color = color;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>A button that picks a colour: from its custom colours when more colours are off, else from the colour dialog.</summary>
    public class ColorPickerButton : ButtonX
    {
        private Color selectedColor;
        private ColorItem[][] customStandardColors;
        private ContextMenuStrip palette;

        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value)
                    return;
                selectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ColorItem[][] CustomStandardColors
        {
            get { return customStandardColors; }
            set { customStandardColors = value; palette = null; }
        }

        public Rectangle SelectedColorImageRectangle { get; set; }
        public bool DisplayMoreColors { get; set; } = true;
        public bool DisplayThemeColors { get; set; } = true;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (customStandardColors != null && !DisplayMoreColors)
            {
                if (palette == null)
                {
                    palette = new ContextMenuStrip();
                    foreach (ColorItem[] row in customStandardColors)
                    {
                        foreach (ColorItem item in row)
                        {
                            Color color = item.Color;
                            Bitmap swatch = new Bitmap(16, 16);
                            using (Graphics g = Graphics.FromImage(swatch))
                                g.Clear(color);
                            palette.Items.Add(string.IsNullOrEmpty(item.Text) ? color.Name : item.Text, swatch, (s, a) => SelectedColor = color);
                        }
                    }
                }
                palette.Show(this, 0, Height);
                return;
            }

            using (ColorDialog dialog = new ColorDialog { Color = selectedColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selectedColor.IsEmpty)
                return;
            // The rectangle is given within the button's image, which is drawn centred.
            Rectangle r = SelectedColorImageRectangle.IsEmpty ? new Rectangle(2, 2, 12, 12) : SelectedColorImageRectangle;
            Size image = Image == null ? new Size(16, 16) : Image.Size;
            r.Offset((Width - image.Width) / 2, (Height - image.Height) / 2);
            using (SolidBrush brush = new SolidBrush(selectedColor))
                e.Graphics.FillRectangle(brush, r);
        }
    }

    /// <summary>A panel that paints its style's background, border and text.</summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle r = ClientRectangle;
            Color c1 = Style.BackColor1.Color, c2 = Style.BackColor2.Color;
            if (r.Width > 0 && r.Height > 0 && !c1.IsEmpty)
            {
                using (Brush brush = c2.IsEmpty ? (Brush)new SolidBrush(c1) : new LinearGradientBrush(r, c1, c2, Style.GradientAngle))
                    e.Graphics.FillRectangle(brush, r);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
            if (Style.Border != eBorderType.None)
            {
                using (Pen pen = new Pen(Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color))
                {
                    eBorderSide side = Style.BorderSide;
                    if ((side & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                    if ((side & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    if ((side & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    if ((side & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }

            if (string.IsNullOrEmpty(Text))
                return;
            r = Rectangle.Inflate(ClientRectangle, -2, -2);
            r.X += Style.MarginLeft;
            r.Width -= Style.MarginLeft;
            using (StringFormat format = new StringFormat { Alignment = Style.Alignment, LineAlignment = Style.LineAlignment })
            using (SolidBrush brush = new SolidBrush(Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color))
            {
                if (!Style.WordWrap)
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                e.Graphics.DrawString(Text, Font, brush, r, format);
            }
        }
    }

    /// <summary>Holds a help balloon's caption image; the forms show their balloons through Balloon.</summary>
    public class BalloonTip : Component
    {
        public Image CaptionImage { get; set; }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>A borderless window below a control showing a caption and a text, closed by a click or after its timeout.</summary>
    public class Balloon : Form
    {
        private readonly Timer closeTimer = new Timer();
        private bool takeFocus;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            closeTimer.Tick += (s, e) => Close();
        }

        public bool AntiAlias { get; set; }
        public eBallonStyle Style { get; set; }
        public Image CaptionImage { get; set; }
        public string CaptionText { get; set; }
        public bool AutoClose { get; set; }
        public int AutoCloseTimeOut { get; set; }

        protected override bool ShowWithoutActivation => !takeFocus;

        public void Show(Control referenceControl, bool balloonFocus)
        {
            takeFocus = balloonFocus;
            Location = referenceControl.PointToScreen(new Point(referenceControl.Width / 2, referenceControl.Height));
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                closeTimer.Interval = AutoCloseTimeOut * 1000;
                closeTimer.Start();
            }
            Show();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
            int x = 8, top = 8;
            if (CaptionImage != null)
            {
                g.DrawImage(CaptionImage, 8, 8, CaptionImage.Width, CaptionImage.Height);
                x += CaptionImage.Width + 6;
                top += CaptionImage.Height;
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, CaptionText, bold, new Point(x, 8), ForeColor);
                top = Math.Max(top, 8 + bold.Height) + 6;
            }
            TextRenderer.DrawText(g, Text, Font, new Rectangle(8, top, Width - 16, Height - top - 8), ForeColor, TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    // The add-ins import this namespace and use nothing from it.
    internal static class NamespaceMarker
    {
    }
}
