// Stand-in for DevExpress.XtraTreeList (a commercial WinForms tree-list): nodes carry one value per
// column and are shown, children indented under their parent, as the rows of an inner details
// ListView. Focus and selection follow the ListView and raise FocusedNodeChanged and
// SelectionChanged. Options and appearances are stored and otherwise ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class TreeListColumn
    {
        string caption;
        bool visible;
        int visibleIndex = -1, width = 100;
        internal TreeList Tree;
        public string Caption { get => caption; set { caption = value; Tree?.Changed(); } }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>Shown columns are ordered by VisibleIndex; a negative index hides the column.</summary>
        public bool Visible
        {
            get => visible;
            set { visible = value; if (value && visibleIndex < 0) visibleIndex = Tree?.Columns.Count(c => c.visible) ?? 0; if (!value) visibleIndex = -1; Tree?.Changed(); }
        }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Tree?.Changed(); } }
        public int Width { get => width; set { width = value; Tree?.Changed(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo Format { get; } = new FormatInfo();
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        readonly TreeList tree;
        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            Add(column);
            return column;
        }
        public void AddRange(IEnumerable<TreeListColumn> columns) { foreach (var c in columns) Add(c); }
        /// <summary>The column with the field name (or else the name).</summary>
        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        protected override void InsertItem(int index, TreeListColumn item) { item.Tree = tree; base.InsertItem(index, item); tree.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); tree.Changed(); }
        protected override void ClearItems() { base.ClearItems(); tree.Changed(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly List<object> Values;
        internal TreeList Tree;
        internal TreeListNodes Owner;
        /// <summary>A node outside any tree.</summary>
        public TreeListNode() : this(null, -1, null, null) { }
        internal TreeListNode(TreeList tree, int id, object[] values, TreeListNodes owner)
        {
            Tree = tree; Id = id; Owner = owner;
            Values = new List<object>(values ?? new object[0]);
            Nodes = tree == null ? null : new TreeListNodes(tree, this);
        }
        public int Id { get; }
        internal TreeListNodes Nodes { get; }
        public TreeListNode ParentNode => Owner?.ParentNode;
        public bool HasChildren => Nodes?.Count > 0;
        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        int IndexOf(object column)
            => column is TreeListColumn c ? Tree.Columns.IndexOf(c) : column is int i ? i : column is string s ? Tree.Columns.IndexOf(Tree.Columns[s]) : -1;
        /// <summary>The value for a column (given as the column, its index or its field name).</summary>
        public object GetValue(object column)
        {
            int i = IndexOf(column);
            return i >= 0 && i < Values.Count ? Values[i] : null;
        }
        public void SetValue(object column, object value)
        {
            int i = IndexOf(column);
            if (i < 0) return;
            while (Values.Count <= i) Values.Add(null);
            Values[i] = value;
            Tree.Changed();
        }
        public string GetDisplayText(object column)
        {
            int i = IndexOf(column);
            var value = GetValue(column);
            return i >= 0 && i < Tree.Columns.Count ? Tree.Columns[i].Format.Format(value) : Convert.ToString(value);
        }
        public bool HasAsParent(TreeListNode node)
        {
            for (var p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }
        public void Remove() => Owner?.Remove(this);
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; ParentNode = parent; }
        internal TreeListNode ParentNode { get; }
        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        /// <summary>Adds a node with the values (an object[]) or with one value.</summary>
        public TreeListNode Add(object nodeData)
        {
            var node = new TreeListNode(tree, tree.NextId(), nodeData as object[] ?? new[] { nodeData }, this);
            list.Add(node);
            tree.Changed();
            return node;
        }
        public void Remove(TreeListNode node) { if (list.Remove(node)) { node.Owner = null; tree.Changed(); } }
        public void Clear() { list.Clear(); tree.Changed(); }
        public IEnumerator<TreeListNode> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, RowFocus, RowFullFocus, CellFocus }
    public enum HitInfoType { None, Row }
    public enum ShowFilterPanelMode { Default, Never }
    public enum TreeListEditingMode { Default, Inplace }
    public enum TreeListViewStyle { Default, TreeView }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public HitInfoType HitInfoType => Node != null ? HitInfoType.Row : HitInfoType.None;
    }

    public class TreeListSelection : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> nodes;
        internal TreeListSelection(List<TreeListNode> nodes) { this.nodes = nodes; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class TreeListMultiSelection : TreeListSelection
    {
        internal TreeListMultiSelection(List<TreeListNode> nodes) : base(nodes) { }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
    }
    public class TreeListOptionsBehavior
    {
        public bool AutoNodeHeight { get; set; }
        public bool Editable { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool ResizeNodes { get; set; }
        public TreeListEditingMode EditingMode { get; set; }
    }
    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowSort { get; set; }
    }
    public class TreeListOptionsMenu
    {
        public bool ShowAutoFilterRowItem { get; set; }
        public DefaultBoolean ShowAddNodeItems { get; set; }
    }
    public class TreeListOptionsNavigation
    {
        public bool AutoFocusNewNode { get; set; }
    }
    public class TreeListOptionsScrollAnnotations
    {
        public DefaultBoolean ShowFocusedRow { get; set; }
    }
    public class TreeListOptionsSelection
    {
        internal Action Changed;
        bool multiSelect;
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(); } }
    }
    public class TreeListOptionsView
    {
        internal Action Changed;
        bool showColumns = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowRoot { get; set; }
        public bool ShowColumns { get => showColumns; set { showColumns = value; Changed?.Invoke(); } }
        public bool ShowIndentAsRowStyle { get; set; }
        public DefaultBoolean ShowBandsMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class TreeList : Control, ISupportInitialize
    {
        readonly ListView view = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        int nextId, updating;
        bool dirty, building;
        TreeListNode focused;

        public TreeList()
        {
            Controls.Add(view);
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            OptionsSelection.Changed = () => view.MultiSelect = OptionsSelection.MultiSelect;
            // Mouse and key events of the inner list are the control's own.
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseMove += (s, e) => OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta));
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            OptionsView.Changed = () => view.HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            view.SelectedIndexChanged += (s, e) =>
            {
                if (building) return;
                var node = view.FocusedItem?.Selected == true ? view.FocusedItem.Tag as TreeListNode : view.SelectedItems.Count > 0 ? view.SelectedItems[0].Tag as TreeListNode : focused;
                if (node != focused) SetFocused(node);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsScrollAnnotations OptionsScrollAnnotations { get; } = new TreeListOptionsScrollAnnotations();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ActiveFilterEnabled { get; set; }
        public int RowHeight { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public TreeListViewStyle ViewStyle { get; set; }
        public string ParentFieldName { get; set; } = "ParentID";
        public int AllNodesCount => AllNodes().Count();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;

        /// <summary>The selected nodes in shown order.</summary>
        public TreeListMultiSelection Selection
        {
            get
            {
                Sync();
                return new TreeListMultiSelection(view.Items.Cast<ListViewItem>().Where(i => i.Selected).Select(i => (TreeListNode)i.Tag).ToList());
            }
        }

        /// <summary>The current node; setting it selects it alone.</summary>
        public TreeListNode FocusedNode
        {
            get => focused;
            set
            {
                Sync();
                building = true;
                try
                {
                    foreach (ListViewItem i in view.Items)
                    {
                        i.Selected = i.Tag == value;
                        if (i.Tag == value) { i.Focused = true; i.EnsureVisible(); }
                    }
                }
                finally { building = false; }
                SetFocused(value);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void SetFocused(TreeListNode node)
        {
            var old = focused;
            focused = node;
            if (old != node) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }

        internal int NextId() => nextId++;
        IEnumerable<TreeListNode> Flatten(IEnumerable<TreeListNode> nodes)
        {
            foreach (var n in nodes)
            {
                yield return n;
                foreach (var c in Flatten(n.Nodes)) yield return c;
            }
        }
        IEnumerable<TreeListNode> AllNodes() => Flatten(Nodes);

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => (parentNode?.Nodes ?? Nodes).Add(nodeData);
        /// <summary>Adds a node under the node with the given Id (a negative Id adds at the top).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
            => AppendNode(nodeData, parentNodeId < 0 ? null : AllNodes().FirstOrDefault(n => n.Id == parentNodeId));
        public void ClearNodes() { Nodes.Clear(); nextId = 0; SetFocused(null); }
        public TreeListNode GetNodeByVisibleIndex(int index) => AllNodes().ElementAtOrDefault(index);
        public void SelectNode(TreeListNode node)
        {
            Sync();
            foreach (ListViewItem i in view.Items) if (i.Tag == node) i.Selected = true;
        }
        public void CollapseAll() { }
        public void BeginSelection() { }
        public TreeListNode[] FindNodes(Predicate<TreeListNode> match) => AllNodes().Where(n => match(n)).ToArray();
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Sync();
            var p = view.PointToClient(PointToScreen(point));
            return new TreeListHitInfo(view.GetItemAt(p.X, p.Y)?.Tag as TreeListNode);
        }
        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (--updating <= 0) { updating = 0; Changed(); } }
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void Changed()
        {
            dirty = true;
            if (updating == 0 && IsHandleCreated) BeginInvoke((Action)Sync);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Sync(); }

        /// <summary>Shows the shown columns and all nodes, children indented under their parent.</summary>
        void Sync()
        {
            if (!dirty || building) return;
            dirty = false;
            building = true;
            try
            {
                var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                var selected = new HashSet<object>(view.Items.Cast<ListViewItem>().Where(i => i.Selected).Select(i => i.Tag));
                view.BeginUpdate();
                view.Items.Clear();
                view.Columns.Clear();
                foreach (var c in shown) view.Columns.Add(c.Caption ?? c.FieldName, c.Width);
                if (shown.Count > 0)
                    foreach (var node in AllNodes())
                    {
                        var texts = shown.Select(c => node.GetDisplayText(c)).ToArray();
                        texts[0] = new string(' ', node.Level * 4) + texts[0];
                        view.Items.Add(new ListViewItem(texts) { Tag = node, Selected = selected.Contains(node) || node == focused });
                    }
                view.EndUpdate();
            }
            finally { building = false; }
        }
    }
}
