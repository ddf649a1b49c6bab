// Stand-in for DevComponents DotNetBar AdvTree: a drawn tree of nodes with expand boxes and per-node check boxes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eNodeExpandVisibility { Auto, Visible }

    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);

    public class AdvTreeCellEventArgs : EventArgs
    {
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public class Node
    {
        private bool isChecked;
        private bool expanded;

        public Node()
        {
            Nodes = new NodeCollection(null, this);
        }

        public string Text { get; set; }
        public object Tag { get; set; }
        public bool CheckBoxVisible { get; set; }
        public eNodeExpandVisibility ExpandVisibility { get; set; }
        public NodeCollection Nodes { get; }

        /// <summary>Set on user clicks and from code alike; a node inside a tree then raises the tree's AfterCheck.</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Tree?.OnAfterCheck(this);
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Tree?.OnNodesChanged(); }
        }

        internal Node ParentNode { get; set; }
        internal AdvTree RootTree { get; set; }
        internal AdvTree Tree => ParentNode != null ? ParentNode.Tree : RootTree;
        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        internal bool HasExpander => ExpandVisibility == eNodeExpandVisibility.Visible || Nodes.Count > 0;
    }

    public class NodeCollection : Collection<Node>
    {
        private readonly AdvTree tree;
        private readonly Node parent;

        internal NodeCollection(AdvTree tree, Node parent)
        {
            this.tree = tree;
            this.parent = parent;
        }

        private AdvTree Tree => parent != null ? parent.Tree : tree;

        protected override void InsertItem(int index, Node item)
        {
            item.ParentNode = parent;
            item.RootTree = tree;
            base.InsertItem(index, item);
            Tree?.OnNodesChanged();
        }

        protected override void ClearItems()
        {
            foreach (Node node in this)
            {
                node.ParentNode = null;
                node.RootTree = null;
            }
            base.ClearItems();
            Tree?.OnNodesChanged();
        }
    }

    /// <summary>Draws the expanded rows; a click on a box expands or collapses, a click on a check box ticks or unticks.</summary>
    public class AdvTree : ScrollableControl, ISupportInitialize
    {
        private const int Indent = 16;
        private const int BoxSize = 9;
        private const int CheckSize = 13;

        public AdvTree()
        {
            Nodes = new NodeCollection(this, null);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public event AdvTreeCellEventHandler AfterCheck;

        public NodeCollection Nodes { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public string PathSeparator { get; set; }
        public string LicenseKey { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private int RowHeight => Math.Max(Font.Height, CheckSize) + 4;

        private List<Node> Rows()
        {
            List<Node> rows = new List<Node>();
            AddRows(Nodes, rows);
            return rows;
        }

        private static void AddRows(NodeCollection nodes, List<Node> rows)
        {
            foreach (Node node in nodes)
            {
                rows.Add(node);
                if (node.Expanded)
                    AddRows(node.Nodes, rows);
            }
        }

        internal void OnNodesChanged()
        {
            AutoScrollMinSize = new Size(0, Rows().Count * RowHeight);
            Invalidate();
        }

        internal void OnAfterCheck(Node node)
        {
            Invalidate();
            AfterCheck?.Invoke(this, new AdvTreeCellEventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            int rowHeight = RowHeight;
            int y = AutoScrollPosition.Y + 2;
            foreach (Node node in Rows())
            {
                int x = AutoScrollPosition.X + 4 + node.Level * Indent;
                if (node.HasExpander)
                {
                    int top = y + (rowHeight - BoxSize) / 2;
                    g.DrawRectangle(SystemPens.ControlDark, x, top, BoxSize - 1, BoxSize - 1);
                    g.DrawLine(SystemPens.ControlText, x + 2, top + BoxSize / 2, x + BoxSize - 3, top + BoxSize / 2);
                    if (!node.Expanded)
                        g.DrawLine(SystemPens.ControlText, x + BoxSize / 2, top + 2, x + BoxSize / 2, top + BoxSize - 3);
                }
                x += Indent;
                if (node.CheckBoxVisible)
                {
                    ControlPaint.DrawCheckBox(g, x, y + (rowHeight - CheckSize) / 2, CheckSize, CheckSize, node.Checked ? ButtonState.Checked : ButtonState.Normal);
                    x += CheckSize + 4;
                }
                TextRenderer.DrawText(g, node.Text, Font, new Rectangle(x, y, Math.Max(0, ClientSize.Width - x), rowHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                y += rowHeight;
            }
        }

        private Node NodeAt(Point location, out int x)
        {
            List<Node> rows = Rows();
            int index = (location.Y - AutoScrollPosition.Y - 2) / RowHeight;
            x = 0;
            if (location.Y < AutoScrollPosition.Y + 2 || index >= rows.Count)
                return null;
            x = location.X - AutoScrollPosition.X - 4 - rows[index].Level * Indent;
            return rows[index];
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Focus();
            Node node = NodeAt(e.Location, out int x);
            if (node == null)
                return;
            if (x >= 0 && x < Indent && node.HasExpander)
                node.Expanded = !node.Expanded;
            else if (node.CheckBoxVisible && x >= Indent && x < Indent + CheckSize + 4)
                node.Checked = !node.Checked;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Node node = NodeAt(e.Location, out int x);
            if (node != null && node.HasExpander && x >= Indent)
                node.Expanded = !node.Expanded;
        }
    }
}
