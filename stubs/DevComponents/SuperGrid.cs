// Stand-in for DevComponents.DotNetBar.SuperGrid (a commercial WinForms grid): the grid keeps its
// rows, cells and columns as objects the code reads and writes, and shows and edits them through an
// inner DataGridView. With ShowInsertRow a blank entry row stays last in Rows; typing into it makes
// it a data row and adds a new blank one. Styling members are stored and otherwise ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, MiddleLeft, MiddleCenter, MiddleRight }
    public enum Tbool { NotSet, True, False }
    public class Background
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }
    public class CellVisualStyle
    {
        public Alignment Alignment { get; set; }
        public Background Background { get; set; } = new Background();
        public Tbool AllowWrap { get; set; }
    }
    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();
        public CellVisualStyle Selected { get; } = new CellVisualStyle();
        public CellVisualStyle Empty { get; } = new CellVisualStyle();
    }
    public class GridPanelVisualStyle
    {
        public Color HorizontalLineColor { get; set; }
        public Color VerticalLineColor { get; set; }
    }
    public class DefaultVisualStyles
    {
        public GridPanelVisualStyle GridPanelStyle { get; } = new GridPanelVisualStyle();
    }
    public class FilterColorTable
    {
        public Color SysFunction { get; set; }
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ActiveRowIndicatorStyle { None, Arrow }
    public enum CellDragBehavior { None, ExtendSelection }
    public enum CellMergeMode { None, Horizontal }
    public enum ColumnAutoSizeMode { NotSet, None, AllCells, Fill }
    public enum ColumnSortMode { None, Single }
    public enum RowDragBehavior { None, Move }
    public enum RowFocusMode { None, Entire }
    public enum RowHighlightType { None, Full }
    public enum SelectionGranularity { Cell, Row }
    public enum SortCycle { AscDesc, AscDescNone }
    public enum SortDirection { None, Ascending, Descending }
    public enum SortIndicator { None, Auto }

    /// <summary>Marks the controls a column edits or shows its cells with.</summary>
    public interface IGridCellEditControl { }
    public class GridDoubleInputEditControl : DoubleInput, IGridCellEditControl { }
    public class GridComboBoxExEditControl : ComboBoxEx, IGridCellEditControl { }
    public class GridTextBoxXEditControl : TextBoxX, IGridCellEditControl { }

    public abstract class GridElement { }

    public class GridCell : GridElement
    {
        object value;
        bool readOnly;
        internal GridRow Row;
        internal bool Padded;
        public GridCell() { }
        public GridCell(object value) { this.value = value; }
        public object Value { get => value; set { this.value = value; Row?.Panel?.Changed(); } }
        public object FormattedValue => Convert.ToString(value, CultureInfo.CurrentCulture);
        public bool ReadOnly { get => readOnly; set { readOnly = value; Row?.Panel?.Changed(); } }
        public int RowIndex => Row?.Index ?? -1;
        public int ColumnIndex => Row?.Cells.IndexOf(this) ?? -1;
        public bool SetActive(bool active) => active && Row?.Panel != null && Row.Panel.SetActiveCell(this);
    }

    public class GridCellCollection : Collection<GridCell>
    {
        readonly GridRow row;
        internal GridCellCollection(GridRow row) { this.row = row; }
        protected override void InsertItem(int index, GridCell item) { item.Row = row; base.InsertItem(index, item); row.Panel?.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); row.Panel?.Changed(); }
    }

    public class GridColumn : GridElement
    {
        string headerText, name;
        Type editorType, renderType;
        object[] editorParams;
        IGridCellEditControl editControl, renderControl;
        bool visible = true, allowEdit = true;
        int width = 100;
        internal GridPanel Panel;
        public GridColumn() { }
        public GridColumn(string name) { this.name = name; }
        public string HeaderText { get => headerText; set { headerText = value; Panel?.Changed(); } }
        public string Name { get => name; set { name = value; Panel?.Changed(); } }
        public bool Visible { get => visible; set { visible = value; Panel?.Changed(); } }
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Panel?.Changed(); } }
        public int Width { get => width; set { width = value; Panel?.Changed(); } }
        public int ColumnIndex => Panel?.Columns.IndexOf(this) ?? -1;
        public Type EditorType { get => editorType; set { editorType = value; editControl = null; Panel?.Changed(); } }
        public Type RenderType { get => renderType; set { renderType = value; renderControl = null; } }
        /// <summary>Arguments handed to the editor's constructor.</summary>
        public object[] EditorParams { get => editorParams; set { editorParams = value; editControl = null; Panel?.Changed(); } }
        public IGridCellEditControl EditControl => editControl ??= Create(editorType ?? typeof(GridTextBoxXEditControl), editorParams);
        public IGridCellEditControl RenderControl => renderControl ??= Create(renderType ?? editorType ?? typeof(GridTextBoxXEditControl), null);
        static IGridCellEditControl Create(Type type, object[] args) => (IGridCellEditControl)Activator.CreateInstance(type, args ?? new object[0]);
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
        public CellVisualStyles HeaderStyles { get; } = new CellVisualStyles();
        public ColumnSortMode ColumnSortMode { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public bool AllowSelection { get; set; } = true;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridPanel panel;
        internal GridColumnCollection(GridPanel panel) { this.panel = panel; }
        public new int Add(GridColumn column) { base.Add(column); return Count - 1; }
        public GridColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
        protected override void InsertItem(int index, GridColumn item) { item.Panel = panel; base.InsertItem(index, item); panel.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); panel.Changed(); }
        protected override void ClearItems() { base.ClearItems(); panel.Changed(); }
    }

    public abstract class GridContainer : GridElement
    {
        internal GridPanel Panel;
        public virtual int Index => Panel?.Rows.IndexOf(this) ?? -1;
        public int RowIndex => Index;
    }

    public class GridRow : GridContainer
    {
        public GridRow() { Cells = new GridCellCollection(this); }
        /// <summary>A row with one cell per value.</summary>
        public GridRow(params object[] values) : this()
        {
            foreach (var v in values ?? new object[] { null }) Cells.Add(new GridCell(v));
        }
        public GridCellCollection Cells { get; }
        /// <summary>The cell at the index, adding blank cells up to it when the row is shorter.</summary>
        public GridCell GetCell(int index)
        {
            while (Cells.Count <= index) Cells.Add(new GridCell { Padded = true });
            return Cells[index];
        }
        /// <summary>The cell at the index; null where the row has no cell of its own there (as the cost modeler's one-cell separator row).</summary>
        public GridCell this[int index] => GetCell(index) is var cell && cell.Padded && cell.Value == null ? null : cell;
        public string RowHeaderText { get; set; }
        public int RowHeight { get; set; }
        public bool IsDeleted { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowSelection { get; set; } = true;
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
    }

    public class GridItemsCollection : Collection<GridElement>
    {
        readonly GridPanel panel;
        internal GridItemsCollection(GridPanel panel) { this.panel = panel; }
        protected override void InsertItem(int index, GridElement item)
        {
            if (panel.InsertRow != null && item != panel.InsertRow && index == Count && Count > 0 && this[Count - 1] == panel.InsertRow) index--;
            if (item is GridContainer c) c.Panel = panel;
            base.InsertItem(index, item);
            if (panel.KeepRowsSorted) panel.Sort();
            panel.Changed();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); panel.Changed(); }
        protected override void ClearItems() { base.ClearItems(); panel.Changed(); }
        internal void Reorder(IList<GridElement> sorted) { for (int i = 0; i < sorted.Count; i++) Items[i] = sorted[i]; }
        protected override void SetItem(int index, GridElement item) { if (item is GridContainer c) c.Panel = panel; base.SetItem(index, item); panel.Changed(); }
    }

    public class SelectedElementCollection : List<GridElement> { }

    public class GridHeader
    {
        public bool AllowSelection { get; set; }
    }

    public class GridPanel : GridContainer
    {
        bool showInsertRow;
        GridColumn sortColumn;
        SortDirection sortDirection;
        internal SuperGridControl Grid;
        internal GridRow InsertRow;

        public GridPanel()
        {
            Rows = new GridItemsCollection(this);
            Columns = new GridColumnCollection(this);
        }
        public GridItemsCollection Rows { get; }
        public GridColumnCollection Columns { get; }
        public override int Index => 0;
        /// <summary>The data rows (the blank entry row left out).</summary>
        public IEnumerable<GridElement> FlatRows => Rows.Where(r => r != InsertRow).ToList();
        public GridContainer ActiveRow => Grid?.ActiveCell?.Row;
        public GridHeader ColumnHeader { get; } = new GridHeader();
        public GridHeader Header { get; } = new GridHeader();
        public bool ShowInsertRow { get => showInsertRow; set { showInsertRow = value; Changed(); } }
        public bool KeepRowsSorted { get; set; }
        public bool MultiSelect { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool AllowRowInsert { get; set; }
        public bool UseAlternateRowStyle { get; set; }
        public bool AllowEmptyCellSelection { get; set; }
        public bool AllowNullCellMerge { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AutoHideDeletedRows { get; set; }
        public bool AutoSelectDeleteBoundRows { get; set; }
        public bool AutoSelectNewBoundRows { get; set; }
        public bool EnsureVisibleAfterSort { get; set; }
        public RowFocusMode RowFocusMode { get; set; }
        public int RowHeaderWidth { get; set; }
        public int FrozenColumnCount { get; set; }
        public int VirtualRowHeight { get; set; }
        public RowHighlightType RowHighlightType { get; set; }
        public CellDragBehavior CellDragBehavior { get; set; }
        public CellMergeMode CellMergeMode { get; set; }
        public SortCycle SortCycle { get; set; }
        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }
        public RowDragBehavior RowDragBehavior { get; set; }
        public SelectionGranularity SelectionGranularity { get; set; }

        /// <summary>Keeps the blank entry row last (or drops it) and shows the change.</summary>
        internal void Changed()
        {
            if (showInsertRow && (Rows.Count == 0 || Rows[Rows.Count - 1] != InsertRow))
            {
                if (InsertRow != null && Rows.Contains(InsertRow)) { InsertRow = null; }
                InsertRow ??= new GridRow();
                Rows.Add(InsertRow);
                return;
            }
            if (!showInsertRow && InsertRow != null && Rows.Contains(InsertRow)) { var r = InsertRow; InsertRow = null; Rows.Remove(r); return; }
            // The entry row has a cell per column, also for columns added later (each Add comes back here).
            if (InsertRow != null && InsertRow.Cells.Count < Columns.Count) { InsertRow.Cells.Add(new GridCell()); return; }
            Grid?.Invalidate(true);
            Grid?.MarkDirty();
        }

        /// <summary>Sorts the data rows by a column's values and keeps them so.</summary>
        public void SetSort(GridColumn column, SortDirection direction)
        {
            sortColumn = column;
            sortDirection = direction;
            Sort();
            Changed();
        }
        internal void Sort()
        {
            if (sortColumn == null || sortDirection == SortDirection.None) return;
            int col = Columns.IndexOf(sortColumn);
            if (col < 0) return;
            var data = Rows.Where(r => r != InsertRow).ToList();
            var sorted = data.OrderBy(r => (r as GridRow)?.GetCell(col).Value, Comparer<object>.Create(CompareValues)).ToList();
            if (sortDirection == SortDirection.Descending) sorted.Reverse();
            Rows.Reorder(sorted);
        }
        static int CompareValues(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : 1) : -1;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        public void PurgeDeletedRows()
        {
            foreach (var r in Rows.OfType<GridRow>().Where(r => r.IsDeleted).ToList()) Rows.Remove(r);
        }
        public bool SetActiveCell(GridCell cell) => Grid != null && Grid.Activate(cell);
        public void SetSelectedCells(int startRow, int startColumn, int rowCount, int columnCount, bool selected)
            => Grid?.Select(startRow, startColumn, rowCount, columnCount, selected);
        public void SetSelectedRows(int startRow, int count, bool selected) => Grid?.Select(startRow, -1, count, 0, selected);
        public void ClearSelectedRows() => Grid?.ClearSelection();
        public SelectedElementCollection GetSelectedRows()
        {
            var result = new SelectedElementCollection();
            if (Grid != null) result.AddRange(Grid.SelectedGridRows());
            return result;
        }
    }

    public class GridEventArgs : EventArgs
    {
        public GridEventArgs(GridPanel panel) { GridPanel = panel; }
        public GridPanel GridPanel { get; }
    }
    public class GridCellValidatingEventArgs : GridEventArgs
    {
        public GridCellValidatingEventArgs(GridCell cell, object value) : base(cell.Row?.Panel) { GridCell = cell; Value = value; }
        public GridCell GridCell { get; }
        public object Value { get; }
        public bool Cancel { get; set; }
    }
    public class GridCellValueChangedEventArgs : GridEventArgs
    {
        public GridCellValueChangedEventArgs(GridCell cell, object oldValue, object newValue) : base(cell.Row?.Panel) { GridCell = cell; OldValue = oldValue; NewValue = newValue; }
        public GridCell GridCell { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
    public class GridCellActivatingEventArgs : GridEventArgs
    {
        public GridCellActivatingEventArgs(GridPanel panel, GridCell oldCell, GridCell newCell) : base(panel) { OldActiveCell = oldCell; NewActiveCell = newCell; }
        public GridCell OldActiveCell { get; }
        public GridCell NewActiveCell { get; }
        public bool Cancel { get; set; }
    }
    public class GridCellActivatedEventArgs : GridEventArgs
    {
        public GridCellActivatedEventArgs(GridPanel panel, GridCell oldCell, GridCell newCell) : base(panel) { OldActiveCell = oldCell; NewActiveCell = newCell; }
        public GridCell OldActiveCell { get; }
        public GridCell NewActiveCell { get; }
    }
    public class GridRowActivatingEventArgs : GridEventArgs
    {
        public GridRowActivatingEventArgs(GridPanel panel, GridRow oldRow) : base(panel) { OldActiveRow = oldRow; }
        public GridRow OldActiveRow { get; }
        public bool Cancel { get; set; }
    }
    public class GridRowAddedEventArgs : GridEventArgs
    {
        public GridRowAddedEventArgs(GridPanel panel, int index) : base(panel) { Index = index; }
        public int Index { get; }
    }
    public class GridRowMovingEventArgs : GridEventArgs
    {
        public GridRowMovingEventArgs(GridPanel panel, GridRow row, int destIndex) : base(panel) { GridRow = row; DestIndex = destIndex; }
        public GridRow GridRow { get; }
        public int DestIndex { get; }
        public bool Cancel { get; set; }
    }
    public class GridEditEventArgs : GridEventArgs
    {
        public GridEditEventArgs(GridCell cell) : base(cell.Row?.Panel) { GridCell = cell; }
        public GridCell GridCell { get; }
        public bool Cancel { get; set; }
    }

    public class SuperGridControl : Control
    {
        readonly DataGridView view = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoGenerateColumns = false, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
        };
        bool dirty, building, editing;
        GridCell active;

        public SuperGridControl()
        {
            PrimaryGrid = new GridPanel { Grid = this };
            Controls.Add(view);
            view.DataError += (s, e) => e.ThrowException = false;
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseMove += (s, e) => OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta));
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.CellValidating += (s, e) =>
            {
                var cell = CellAt(e.RowIndex, e.ColumnIndex);
                if (building || cell == null || !editing) return;
                if (!TryParse(e.ColumnIndex, e.FormattedValue, out object value)) { e.Cancel = true; return; }
                var args = new GridCellValidatingEventArgs(cell, value);
                CellValidating?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            view.CellValueChanged += (s, e) =>
            {
                var cell = CellAt(e.RowIndex, e.ColumnIndex);
                if (building || cell == null) return;
                object old = cell.Value;
                building = true;
                try
                {
                    object value = view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    cell.Value = TryParse(e.ColumnIndex, value, out object parsed) ? parsed : value;
                }
                finally { building = false; }
                CellValueChanged?.Invoke(this, new GridCellValueChangedEventArgs(cell, old, cell.Value));
                if (cell.Row == PrimaryGrid.InsertRow)
                {
                    PrimaryGrid.InsertRow = null;
                    PrimaryGrid.Changed();
                    RowAdded?.Invoke(this, new GridRowAddedEventArgs(PrimaryGrid, cell.Row.Index));
                }
                if (PrimaryGrid.KeepRowsSorted) { PrimaryGrid.Sort(); MarkDirty(); }
            };
            view.CellBeginEdit += (s, e) =>
            {
                var cell = CellAt(e.RowIndex, e.ColumnIndex);
                if (building || cell == null) return;
                var args = new GridEditEventArgs(cell);
                BeginEdit?.Invoke(this, args);
                e.Cancel = args.Cancel;
                editing = !args.Cancel;
            };
            view.CellEndEdit += (s, e) => editing = false;
            int pressed = -1;
            view.MouseDown += (s, e) =>
            {
                // Mono moves the current cell before the pressed grid takes focus: focus it first, so the move counts as the user's.
                if (!view.ContainsFocus) view.Focus();
                pressed = view.HitTest(e.X, e.Y).RowIndex;
            };
            view.MouseUp += (s, e) =>
            {
                // RowDragBehavior.Move: the row pressed (and made current) and released on another row moves to that row's place.
                int to = view.HitTest(e.X, e.Y).RowIndex;
                if (building || PrimaryGrid.RowDragBehavior != RowDragBehavior.Move || pressed < 0 || to < 0 || to == pressed || view.CurrentCellAddress.Y != pressed
                    || !(view.Rows[pressed].Tag is GridRow row) || !(view.Rows[to].Tag is GridRow target)) return;
                var args = new GridRowMovingEventArgs(PrimaryGrid, row, target.Index);
                RowMoving?.Invoke(this, args);
                if (args.Cancel) return;
                PrimaryGrid.Rows.Remove(row);
                PrimaryGrid.Rows.Insert(args.DestIndex, row);
                // The selected row now stands elsewhere: shown there, and told as a selection change.
                Sync();
                SelectionChanged?.Invoke(this, new GridEventArgs(PrimaryGrid));
            };
            view.CurrentCellChanged += (s, e) =>
            {
                if (building) return;
                var cell = view.CurrentCell == null ? null : CellAt(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex);
                if (cell == active) return;
                var place = active == null || view.ContainsFocus ? null : Place(active);
                if (place != null)
                {
                    // The inner grid moved by itself (shown, rebuilt): the code's active cell stays.
                    building = true;
                    try { view.CurrentCell = place; } catch (InvalidOperationException) { } finally { building = false; }
                    return;
                }
                var old = active;
                if (old != null && cell?.Row != old.Row)
                {
                    var rowArgs = new GridRowActivatingEventArgs(PrimaryGrid, old.Row);
                    RowActivating?.Invoke(this, rowArgs);
                    // Refused: the press or key goes on selecting the new row, so the old row is put back after it.
                    if (rowArgs.Cancel) { building = true; BeginInvoke((Action)(() => { building = false; Activate(old); })); return; }
                }
                CellActivating?.Invoke(this, new GridCellActivatingEventArgs(PrimaryGrid, old, cell));
                active = cell;
                CellActivated?.Invoke(this, new GridCellActivatedEventArgs(PrimaryGrid, old, cell));
            };
            view.SelectionChanged += (s, e) => { if (!building) SelectionChanged?.Invoke(this, new GridEventArgs(PrimaryGrid)); };
        }

        public GridPanel PrimaryGrid { get; }
        public GridCell ActiveCell { get { Sync(); return active; } }
        public FilterColorTable FilterExprColors { get; } = new FilterColorTable();
        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();
        public string LicenseKey { get; set; }
        public GridCell GetCell(int row, int column) => row >= 0 && row < PrimaryGrid.Rows.Count && PrimaryGrid.Rows[row] is GridRow r && column >= 0 ? r.GetCell(column) : null;

        public event EventHandler<GridCellValidatingEventArgs> CellValidating;
        public event EventHandler<GridCellValueChangedEventArgs> CellValueChanged;
        public event EventHandler<GridRowAddedEventArgs> RowAdded;
        public event EventHandler<GridRowActivatingEventArgs> RowActivating;
        public event EventHandler<GridRowMovingEventArgs> RowMoving;
        public event EventHandler<GridCellActivatedEventArgs> CellActivated;
        public event EventHandler<GridCellActivatingEventArgs> CellActivating;
        public event EventHandler<GridEditEventArgs> BeginEdit;
        public event EventHandler<GridEventArgs> SelectionChanged;

        GridCell CellAt(int row, int column)
            => row >= 0 && row < view.Rows.Count && column >= 0 && view.Rows[row].Tag is GridRow r ? r.GetCell(column) : null;

        bool TryParse(int column, object formatted, out object value)
        {
            value = formatted;
            if (view.Columns[column].ValueType != typeof(double)) return true;
            string text = Convert.ToString(formatted, CultureInfo.CurrentCulture);
            if (string.IsNullOrWhiteSpace(text)) { value = null; return true; }
            bool ok = double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double d);
            value = d;
            return ok;
        }

        internal void MarkDirty()
        {
            if (building) return;
            dirty = true;
            if (IsHandleCreated) BeginInvoke((Action)Sync);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Sync(); }
        /// <summary>Focus goes on to the inner grid, so typing reaches the active cell.</summary>
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); view.Focus(); }

        /// <summary>Shows the panel's columns and rows in the inner grid.</summary>
        void Sync()
        {
            if (!dirty || building) return;
            dirty = false;
            building = true;
            try
            {
                var panel = PrimaryGrid;
                view.Rows.Clear();
                view.Columns.Clear();
                view.MultiSelect = panel.MultiSelect;
                view.RowHeadersVisible = panel.ShowRowHeaders;
                view.SelectionMode = panel.SelectionGranularity == SelectionGranularity.Row ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                foreach (var column in panel.Columns)
                {
                    DataGridViewColumn c;
                    if (column.EditControl is ComboBox combo)
                    {
                        var cc = new DataGridViewComboBoxColumn();
                        if (combo.DataSource is IEnumerable source) cc.Items.AddRange(source.Cast<object>().ToArray());
                        else cc.Items.AddRange(combo.Items.Cast<object>().ToArray());
                        c = cc;
                    }
                    else c = new DataGridViewTextBoxColumn();
                    if (column.EditControl is DoubleInput d) { c.ValueType = typeof(double); c.DefaultCellStyle.Format = d.DisplayFormat; }
                    if (column.EditControl is TextBox t && c is DataGridViewTextBoxColumn tc) tc.MaxInputLength = t.MaxLength;
                    c.HeaderText = column.HeaderText ?? column.Name;
                    c.Name = column.Name;
                    c.Visible = column.Visible;
                    c.Width = Math.Max(column.Width, 20);
                    c.ReadOnly = !column.AllowEdit;
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    view.Columns.Add(c);
                }
                if (view.Columns.Count == 0) return;
                foreach (var row in panel.Rows.OfType<GridRow>().Where(r => !r.IsDeleted))
                {
                    var r = view.Rows[view.Rows.Add()];
                    r.Tag = row;
                    r.HeaderCell.Value = row.RowHeaderText;
                    for (int i = 0; i < view.Columns.Count && i < row.Cells.Count; i++)
                    {
                        r.Cells[i].Value = row.Cells[i].Value;
                        if (row.Cells[i].ReadOnly || !row.AllowEdit) r.Cells[i].ReadOnly = true;
                    }
                }
                if (active?.Row == null || !panel.Rows.Contains(active.Row)) active = null;
                view.CurrentCell = active == null ? null : Place(active);
            }
            finally { building = false; }
        }

        DataGridViewCell Place(GridCell cell)
        {
            foreach (DataGridViewRow r in view.Rows)
                if (r.Tag == cell.Row && cell.ColumnIndex >= 0 && cell.ColumnIndex < view.Columns.Count && view.Columns[cell.ColumnIndex].Visible) return r.Cells[cell.ColumnIndex];
            return null;
        }

        internal bool Activate(GridCell cell)
        {
            Sync();
            active = cell;
            var place = Place(cell);
            if (place == null) return false;
            building = true;
            try { view.CurrentCell = place; } catch (InvalidOperationException) { return false; } finally { building = false; }
            return true;
        }

        internal void Select(int startRow, int startColumn, int rowCount, int columnCount, bool selected)
        {
            Sync();
            for (int r = startRow; r < startRow + rowCount && r < view.Rows.Count; r++)
            {
                if (r < 0) continue;
                if (startColumn < 0) view.Rows[r].Selected = selected;
                else for (int c = startColumn; c < startColumn + columnCount && c < view.Columns.Count; c++) if (c >= 0) view.Rows[r].Cells[c].Selected = selected;
            }
        }

        internal void ClearSelection() { Sync(); view.ClearSelection(); }

        internal IEnumerable<GridRow> SelectedGridRows()
        {
            Sync();
            return view.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Concat(view.SelectedRows.Cast<DataGridViewRow>())
                .Select(r => r.Tag as GridRow).Where(r => r != null).Distinct().OrderBy(r => r.Index).ToList();
        }
    }
}
