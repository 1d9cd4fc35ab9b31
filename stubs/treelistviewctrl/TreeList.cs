// Stand-in for the outside TreeListView control (assembly treelistviewctrl, namespace TreeListView.CTRL.Tree)
// used by GUI. Written from its callers: a ListView whose rows are the visible nodes of an ITreeModel;
// expanding a node inserts its children below it, collapsing removes them. Each row's DataContext is the node's Tag.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TreeListView.CTRL.Tree
{
    /// <summary>Supplies the tree: children of a parent (null = the roots) and whether a parent has any.</summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(object parent);
        bool HasChildren(object parent);
    }

    /// <summary>One node of the tree, wrapping a model object (Tag).</summary>
    public class TreeNode : INotifyPropertyChanged
    {
        private readonly TreeList tree;
        private bool isExpanded;
        private bool isSelected;
        private List<TreeNode> children;

        internal TreeNode(TreeList tree, TreeNode parent, object tag)
        {
            this.tree = tree;
            Parent = parent;
            Tag = tag;
            Level = parent == null ? -1 : parent.Level + 1;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public object Tag { get; private set; }
        public TreeNode Parent { get; private set; }
        public int Level { get; private set; }
        public bool IsExpandable { get { return tree.Model != null && tree.Model.HasChildren(Tag); } }

        public IList<TreeNode> Children
        {
            get
            {
                if (children == null)
                {
                    children = new List<TreeNode>();
                    IEnumerable items = tree.Model == null ? null : tree.Model.GetChildren(Tag);
                    if (items != null)
                        foreach (object item in items)
                            children.Add(new TreeNode(tree, this, item));
                }
                return children;
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                if (value) tree.ShowChildren(this); else tree.HideChildren(this);
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                if (value && !tree.SelectedItems.Contains(this) && tree.Rows.Contains(this)) tree.SelectedItems.Add(this);
                else if (!value) tree.SelectedItems.Remove(this);
                OnPropertyChanged("IsSelected");
            }
        }

        internal void SetSelected(bool value)
        {
            if (isSelected != value) { isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A ListView showing an ITreeModel as indented, expandable rows (with a GridView for columns).</summary>
    public class TreeList : ListView
    {
        private ITreeModel model;
        private TreeNode root;
        internal ObservableCollection<TreeNode> Rows { get; } = new ObservableCollection<TreeNode>();

        public TreeList()
        {
            ItemsSource = Rows;
            SelectionChanged += (s, e) =>
            {
                foreach (TreeNode n in e.RemovedItems.OfType<TreeNode>()) n.SetSelected(false);
                foreach (TreeNode n in e.AddedItems.OfType<TreeNode>()) n.SetSelected(true);
            };
        }

        public ITreeModel Model
        {
            get { return model; }
            set
            {
                model = value;
                Rows.Clear();
                root = new TreeNode(this, null, null);
                if (model != null)
                    foreach (TreeNode n in root.Children)
                        Rows.Add(n);
            }
        }

        /// <summary>The top-level nodes.</summary>
        public ReadOnlyCollection<TreeNode> Nodes
        {
            get { return new ReadOnlyCollection<TreeNode>(root == null ? new List<TreeNode>() : root.Children); }
        }

        public TreeNode SelectedNode { get { return SelectedItem as TreeNode; } }

        public ICollection<TreeNode> SelectedNodes { get { return SelectedItems.OfType<TreeNode>().ToList(); } }

        internal void ShowChildren(TreeNode node)
        {
            int index = Rows.IndexOf(node);
            if (index < 0)
                return;
            foreach (TreeNode child in node.Children)
            {
                Rows.Insert(++index, child);
                if (child.IsExpanded)
                    index = InsertExpanded(child, index);
            }
        }

        private int InsertExpanded(TreeNode node, int index)
        {
            foreach (TreeNode child in node.Children)
            {
                Rows.Insert(++index, child);
                if (child.IsExpanded)
                    index = InsertExpanded(child, index);
            }
            return index;
        }

        internal void HideChildren(TreeNode node)
        {
            int index = Rows.IndexOf(node);
            if (index < 0)
                return;
            while (index + 1 < Rows.Count && Rows[index + 1].Level > node.Level)
                Rows.RemoveAt(index + 1);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            TreeListItem row = element as TreeListItem;
            TreeNode node = item as TreeNode;
            if (row != null && node != null)
            {
                row.Node = node;
                row.DataContext = node.Tag;
                row.Padding = new Thickness(16 * node.Level, 0, 0, 0);
            }
        }
    }

    /// <summary>Row container; the Left/Right keys collapse/expand its node.</summary>
    public class TreeListItem : ListViewItem
    {
        public TreeNode Node { get; internal set; }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (Node != null && e.Key == System.Windows.Input.Key.Right) { Node.IsExpanded = true; e.Handled = true; }
            else if (Node != null && e.Key == System.Windows.Input.Key.Left) { Node.IsExpanded = false; e.Handled = true; }
            else base.OnKeyDown(e);
        }
    }
}
