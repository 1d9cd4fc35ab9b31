// Stand-in for DevComponents.AdvTree (a commercial WinForms control suite): a multi-column tree.
// Nodes are TreeNodes shown by an inner TreeView; the node's extra cells are drawn in the columns
// under a header strip. Selection, expand, click and reorder-by-drag raise the suite's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eMultiSelectRule { AnyNode, SameParent }
    public enum eNodeExpandVisibility { Auto, Visible, Hidden }
    public enum eSelectionStyle { HighlightCells, FullRowSelect }
    public enum eSortDirection { None, Ascending, Descending }

    public static class AdvTreeSettings
    {
        public static bool UseSortAlphaComparer { get; set; }
    }

    /// <summary>One cell of a node; cell 0 is the node's own text.</summary>
    public class Cell
    {
        string text;
        internal Node Owner;
        internal bool Main;
        public Cell() { }
        public Cell(string text) { this.text = text; }
        public string Text
        {
            get => Main ? Owner.Text : text;
            set
            {
                if (Main) Owner.Text = value;
                else { text = value; Owner?.TreeView?.Invalidate(); }
            }
        }
    }

    public class CellCollection : Collection<Cell>
    {
        readonly Node owner;
        internal CellCollection(Node owner) { this.owner = owner; }
        public new int Add(Cell cell) { base.Add(cell); return Count - 1; }
        protected override void InsertItem(int index, Cell item) { item.Owner = owner; base.InsertItem(index, item); owner.TreeView?.Invalidate(); }
    }

    public class Node : TreeNode, IDisposable
    {
        eNodeExpandVisibility expandVisibility;
        public Node()
        {
            Cells = new CellCollection(this);
            Cells.Add(new Cell { Main = true });
        }
        public CellCollection Cells { get; }
        public new NodeCollection Nodes => new NodeCollection(base.Nodes);
        public new Node Parent => base.Parent as Node;
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
        public bool DragDropEnabled { get; set; } = true;
        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
        /// <summary>Visible shows the expand button before any child exists (children are then loaded in BeforeExpand).</summary>
        public eNodeExpandVisibility ExpandVisibility
        {
            get => expandVisibility;
            set
            {
                expandVisibility = value;
                if (value == eNodeExpandVisibility.Visible && base.Nodes.Count == 0) base.Nodes.Add(new TreeNode());
                else if (value != eNodeExpandVisibility.Visible && NodeCollection.Placeholder(base.Nodes) == 1) base.Nodes.RemoveAt(0);
            }
        }
        public void Dispose() { }
    }

    /// <summary>The nodes of a tree or node (a placeholder child that only shows the expand button is skipped).</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        readonly IList list;
        internal NodeCollection(IList list) { this.list = list; }
        internal static int Placeholder(IList l) => l.Count > 0 && !(l[0] is Node) ? 1 : 0;
        public int Count => list.Count - Placeholder(list);
        public Node this[int index] => (Node)list[index + Placeholder(list)];
        public int Add(Node node)
        {
            if (Placeholder(list) == 1) list.RemoveAt(0);
            return list.Add(node);
        }
        public void AddRange(Node[] nodes) { foreach (var n in nodes) Add(n); }
        internal void Insert(int index, Node node)
        {
            if (Placeholder(list) == 1) list.RemoveAt(0);
            list.Insert(Math.Min(index, list.Count), node);
        }
        public void Clear() => list.Clear();
        public void RemoveAt(int index) => list.RemoveAt(index + Placeholder(list));
        /// <summary>Nodes whose Name is the key (ignoring case), here or at any depth when searchAllChildren.</summary>
        public Node[] Find(string key, bool searchAllChildren)
        {
            var found = new List<Node>();
            foreach (var n in this)
            {
                if (string.Equals(n.Name, key, StringComparison.OrdinalIgnoreCase)) found.Add(n);
                if (searchAllChildren) found.AddRange(n.Nodes.Find(key, true));
            }
            return found.ToArray();
        }
        /// <summary>Sorts the nodes by their text.</summary>
        public void Sort() => Sort(0, false);
        internal void Sort(int cell, bool descending)
        {
            var sorted = this.OrderBy(n => cell < n.Cells.Count ? n.Cells[cell].Text : null, StringComparer.CurrentCultureIgnoreCase).ToList();
            if (descending) sorted.Reverse();
            Clear();
            foreach (var n in sorted) { Add(n); n.Nodes.Sort(cell, descending); }
        }
        public IEnumerator<Node> GetEnumerator() => list.OfType<Node>().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;
        public int Relative { get; set; }
        public bool AutoSize { get; set; }
        public bool AutoSizeMinHeader { get; set; }
    }

    public class ColumnHeader : Component
    {
        string text;
        internal AdvTree Tree;
        public string Name { get; set; }
        public string Text { get => text; set { text = value; Tree?.ColumnsChanged(); } }
        public ColumnWidth Width { get; } = new ColumnWidth();
        public eSortDirection SortDirection { get; set; }
        public bool StretchToFill { get; set; }
        public bool Visible { get; set; } = true;
        public bool SortingEnabled { get; set; } = true;
        public bool DoubleClickAutoSize { get; set; }
        public bool Editable { get; set; }
        public bool ShowToolTips { get; set; }
        /// <summary>Widens the column to its longest cell text.</summary>
        public void AutoSize()
        {
            if (Tree == null) return;
            int index = Tree.Columns.IndexOf(this), width = TextRenderer.MeasureText(text ?? "", Tree.Font).Width;
            foreach (var n in Tree.AllNodes())
                if (index < n.Cells.Count) width = Math.Max(width, TextRenderer.MeasureText(n.Cells[index].Text ?? "", Tree.Font).Width + (index == 0 ? n.Level * 20 + 20 : 0));
            Width.Absolute = width + 8;
            Tree.Invalidate(true);
        }
        /// <summary>Sorts the tree's nodes by this column's cells.</summary>
        public void Sort(bool descending)
        {
            if (Tree == null) return;
            Tree.Nodes.Sort(Tree.Columns.IndexOf(this), descending);
            SortDirection = descending ? eSortDirection.Descending : eSortDirection.Ascending;
        }
    }

    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        readonly AdvTree tree;
        internal ColumnHeaderCollection(AdvTree tree) { this.tree = tree; }
        protected override void InsertItem(int index, ColumnHeader item) { item.Tree = tree; base.InsertItem(index, item); tree.ColumnsChanged(); }
    }

    public class ElementStyleCollection : List<ElementStyle> { }

    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
    }

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button) { Node = node; Button = button; }
        public Node Node { get; }
        public MouseButtons Button { get; }
    }
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeDragDropEventArgs : CancelEventArgs
    {
        public TreeDragDropEventArgs(Node node, Node newParent, int insertPosition) { Node = node; NewParentNode = newParent; InsertPosition = insertPosition; }
        public Node Node { get; }
        public Node NewParentNode { get; }
        public int InsertPosition { get; }
    }
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);

    public class TreeDragFeedbackEventArgs : EventArgs
    {
        public TreeDragFeedbackEventArgs(Node node) { Node = node; }
        public Node Node { get; }
        public bool AllowDrop { get; set; } = true;
    }
    public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);

    public class AdvTree : Control, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, DrawMode = TreeViewDrawMode.OwnerDrawText, AllowDrop = true };
        readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 20, Visible = false };
        readonly List<Node> selection = new List<Node>();
        bool dragDropEnabled = true, columnsVisible = true;

        public AdvTree()
        {
            Controls.Add(view);
            Controls.Add(header);
            Nodes = new NodeCollection(view.Nodes);
            Columns = new ColumnHeaderCollection(this);
            header.Paint += PaintHeader;
            // Mouse and key events of the inner tree are the control's own.
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseMove += (s, e) => OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta));
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.DrawNode += DrawNode;
            view.AfterSelect += (s, e) =>
            {
                if (!CtrlClick) { selection.Clear(); if (e.Node is Node n) selection.Add(n); }
                view.Invalidate();
                SelectedIndexChanged?.Invoke(this, e); SelectionChanged?.Invoke(this, e);
            };
            // With MultiSelect a Ctrl+click adds the node to the selection or takes it out (before the tree's own select on the same click).
            view.NodeMouseClick += (s, e) =>
            {
                if (!CtrlClick || !(e.Node is Node n)) return;
                if (!selection.Remove(n)) selection.Add(n);
                else if (n == view.SelectedNode) view.SelectedNode = selection.LastOrDefault();
            };
            view.BeforeExpand += (s, e) =>
            {
                if (!(e.Node is Node node)) return;
                var args = new AdvTreeNodeCancelEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                e.Cancel = args.Cancel;
                if (node.Nodes.Count == 0 && NodeCollection.Placeholder(((TreeNode)node).Nodes) == 1) ((TreeNode)node).Nodes.Clear();
            };
            view.NodeMouseDoubleClick += (s, e) => { if (e.Node is Node n) NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(n, e.Button)); };
            view.MouseDown += (s, e) => { if (view.GetNodeAt(e.Location) is Node n) NodeMouseDown?.Invoke(this, new TreeNodeMouseEventArgs(n, e.Button)); };
            view.ItemDrag += (s, e) => { if (dragDropEnabled && e.Item is Node n && n.DragDropEnabled) view.DoDragDrop(n, DragDropEffects.Move); };
            view.DragOver += (s, e) =>
            {
                var args = new TreeDragFeedbackEventArgs(e.Data.GetData(typeof(Node)) as Node);
                if (args.Node == null || args.Node.TreeView != view) return;
                NodeDragFeedback?.Invoke(this, args);
                e.Effect = args.AllowDrop ? DragDropEffects.Move : DragDropEffects.None;
            };
            view.DragDrop += (s, e) =>
            {
                var node = e.Data.GetData(typeof(Node)) as Node;
                var target = view.GetNodeAt(view.PointToClient(new Point(e.X, e.Y))) as Node;
                if (node == null || node == target || node.TreeView != view) return;
                var parent = target?.Parent;
                var siblings = parent?.Nodes ?? Nodes;
                int position = target?.Index ?? siblings.Count;
                var args = new TreeDragDropEventArgs(node, parent, position);
                BeforeNodeDrop?.Invoke(this, args);
                if (args.Cancel) return;
                if (node.Parent == parent && node.Index < position) position--;
                node.Remove();
                siblings.Insert(position, node);
                view.SelectedNode = node;
                AfterNodeDrop?.Invoke(this, args);
            };
        }

        public NodeCollection Nodes { get; }
        public ColumnHeaderCollection Columns { get; }
        public Node SelectedNode { get => view.SelectedNode as Node; set => view.SelectedNode = value; }
        /// <summary>The selected node alone, or with MultiSelect the nodes selected by click and Ctrl+click that are still in the tree.</summary>
        public NodeCollection SelectedNodes => new NodeCollection(MultiSelect ? selection.Where(n => n.TreeView == view).ToList() : SelectedNode == null ? new List<Node>() : new List<Node> { SelectedNode });
        bool CtrlClick => MultiSelect && (ModifierKeys & Keys.Control) != 0;
        public int SelectedIndex
        {
            get => SelectedNode?.Index ?? -1;
            set => SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] : null;
        }
        public bool DragDropEnabled { get => dragDropEnabled; set { dragDropEnabled = value; view.AllowDrop = value; } }
        public bool ColumnsVisible { get => columnsVisible; set { columnsVisible = value; ColumnsChanged(); } }
        public bool MultiSelect { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; }
        public bool SelectionFocusAware { get; set; }
        public bool AllowExternalDrop { get; set; }
        public bool MultiNodeDragCountVisible { get; set; }
        public bool MultiNodeDragDropAllowed { get; set; }
        public bool GridColumnLines { get; set; }
        public int ExpandWidth { get; set; }
        public int DropAsChildOffset { get; set; }
        public int Indent { get; set; }
        public eMultiSelectRule MultiSelectRule { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public string LicenseKey { get; set; }
        public string PathSeparator { get => view.PathSeparator; set => view.PathSeparator = value; }
        public NodeConnector NodesConnector { get; set; }
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public eSelectionStyle SelectionBoxStyle { get; set; }

        public event EventHandler SelectionChanged, SelectedIndexChanged;
        public event AdvTreeNodeCancelEventHandler BeforeExpand;
        public event TreeNodeMouseEventHandler NodeDoubleClick, NodeMouseDown;
        public event TreeDragDropEventHandler BeforeNodeDrop, AfterNodeDrop;
        public event TreeDragFeedbackEventHander NodeDragFeedback;

        internal IEnumerable<Node> AllNodes()
        {
            var stack = new Stack<Node>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var n = stack.Pop();
                yield return n;
                foreach (var c in n.Nodes.Reverse()) stack.Push(c);
            }
        }
        /// <summary>First node, in tree order after startFrom (if given), whose text is the given text.</summary>
        public Node FindNodeByText(string text, Node startFrom, bool ignoreCase)
        {
            var cmp = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            return AllNodes().SkipWhile(n => startFrom != null && n != startFrom).Skip(startFrom != null ? 1 : 0)
                .FirstOrDefault(n => string.Equals(n.Text, text, cmp));
        }
        public Node FindNodeByText(string text, bool ignoreCase) => FindNodeByText(text, null, ignoreCase);
        public Node FindNodeByCellText(string text, bool ignoreCase)
        {
            var cmp = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            return AllNodes().FirstOrDefault(n => n.Cells.Any(c => string.Equals(c.Text, text, cmp)));
        }
        public void ClearAndDisposeAllNodes() => Nodes.Clear();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void ColumnsChanged()
        {
            header.Visible = columnsVisible && Columns.Count > 0;
            Invalidate(true);
        }

        /// <summary>Shown width of a column: a Relative width is a percentage of the tree's width; the last stretching column takes the rest.</summary>
        int WidthOf(ColumnHeader column)
        {
            int Own(ColumnHeader c) => c.Width.Relative > 0 ? ClientSize.Width * c.Width.Relative / 100 : c.Width.Absolute;
            var shown = Columns.Where(c => c.Visible).ToList();
            if (column.StretchToFill && column == shown.LastOrDefault())
                return Math.Max(Own(column), ClientSize.Width - shown.Take(shown.Count - 1).Sum(Own));
            return Own(column);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(true); }

        void PaintHeader(object sender, PaintEventArgs e)
        {
            int x = 0;
            foreach (var c in Columns.Where(c => c.Visible))
            {
                var r = new Rectangle(x, 0, WidthOf(c), header.Height - 1);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, c.Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += r.Width;
            }
        }

        void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!(e.Node is Node n) || Columns.Count < 2) { e.DrawDefault = true; return; }
            bool selected = MultiSelect ? selection.Contains(n) : (e.State & TreeNodeStates.Selected) != 0;
            int x = 0, right = Columns.Where(c => c.Visible).Sum(WidthOf);
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(e.Bounds.Width, right - e.Bounds.X), e.Bounds.Height));
            for (int i = 0; i < Columns.Count && i < n.Cells.Count; i++)
            {
                if (!Columns[i].Visible) continue;
                int w = WidthOf(Columns[i]);
                var r = i == 0 ? new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(0, w - e.Bounds.X), e.Bounds.Height) : new Rectangle(x, e.Bounds.Y, w, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, n.Cells[i].Text, view.Font, r, selected ? SystemColors.HighlightText : view.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += w;
            }
        }
    }
}
