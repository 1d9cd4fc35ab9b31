/*
 * General pick-from-a-list dialog. The caller sets the title and label, adds columns with
 * AddColumn, then adds rows by filling ColumnData_1 to ColumnData_3 and calling AddRow before
 * showing the form. The OK button or a double-click copies cells of the first selected row into
 * ColumnValue_1 to ColumnValue_3, as many as NumberColumns asks for, and closes with OK. Nothing
 * happens when no row is selected.
 */
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class SelectList_Form : Form
    {
        public SelectList_Form ()
        {
            InitializeComponent();
            listType = 0;

            // Removes the two empty rows and the Code and Name columns the designer adds, so the
            // column indices that Select_Click reads refer only to columns the caller added.
            treeList1.ClearNodes();
            treeList1.Columns.Clear();
        }

        public int listType;

        /// <summary>
        /// Sets how many ColumnValue properties Select_Click fills: 1 reads only the first column,
        /// 3 reads all three. It must not exceed the number of columns added.
        /// </summary>
        public int NumberColumns { get; set; }
        public string Column1_Label { get; set; }
        public string Column2_Label { get; set; }

        /// <summary>
        /// AddRow reads only ColumnData_1 to ColumnData_3.
        /// </summary>
        public string ColumnData_1 { get; set; }
        public string ColumnData_2 { get; set; }
        public string ColumnData_3 { get; set; }
        public string ColumnData_4 { get; set; }
        public string ColumnData_5 { get; set; }
        public string ColumnData_6 { get; set; }
        public string ColumnData_7 { get; set; }
        public string ColumnData_8 { get; set; }
        public string ColumnData_9 { get; set; }
        public string ColumnData_10 { get; set; }

        public string ColumnValue_1 { get; set; }
        public string ColumnValue_2 { get; set; }
        public string ColumnValue_3 { get; set; }

        public void SetTitle (string setTitle)
        {
            Text = setTitle;
        }

        public void SetLabel (string setLabel)
        {
            labelControl1.Text = setLabel;
        }

        public void AddColumn (string setText)
        {
            int columnCount = treeList1.Columns.Count;

            treeList1.BeginUpdate();
            TreeListColumn treeListColumnn = treeList1.Columns.Add();
            treeListColumnn.Caption = setText;
            // Each new column goes after the existing ones: the first gets index 1, the second
            // index 2.
            treeListColumnn.VisibleIndex = columnCount + 1;
            treeListColumnn.OptionsColumn.ReadOnly = true;
            treeListColumnn.OptionsColumn.AllowEdit = false;
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Appends a top-level row from the current ColumnData values. The values stay set between
        /// calls, so a field not refreshed repeats in the next row.
        /// </summary>
        public void AddRow ()
        {
            TreeListNode treeListNode = null;
            treeList1.BeginUnboundLoad();
            TreeListNode NewNode = treeList1.AppendNode(new object[] {
                ColumnData_1, ColumnData_2, ColumnData_3},
            treeListNode);
            treeList1.EndUnboundLoad();
        }

        /// <summary>
        /// Takes a zero-based index. A hidden column can still be read by Select_Click, so a hidden
        /// key can be returned.
        /// </summary>
        public void HideColumn (int setColumn)
        {
            treeList1.Columns[setColumn].Visible = false;
        }

        /// <summary>
        /// Returns true for 1, 2 or 3 and false for anything else; the value is not stored.
        /// </summary>
        public bool SetListType (int setValue)
        {
            switch (setValue)
            {
                default:
                    return false;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }

            return true;
        }

        private void Select_Click (object sender, EventArgs e)
        {
            // Does nothing when no row is selected.
            DevExpress.XtraTreeList.TreeListSelection selected;
            selected = treeList1.Selection;
            if (selected.Count == 0)
                return;

            // Only the first selected row is used, and each cell read here must be non-null
            // because ToString is called on it.
            ColumnValue_1 = selected[0].GetValue(treeList1.Columns[0]).ToString();

            if (NumberColumns > 1)
                ColumnValue_2 = selected[0].GetValue(treeList1.Columns[1]).ToString();

            if (NumberColumns > 2)
                ColumnValue_3 = selected[0].GetValue(treeList1.Columns[2]).ToString();

            DialogResult = DialogResult.OK;
        }

        private void SelectList_Form_Load (object sender, EventArgs e)
        {
            treeList1.OptionsView.ShowIndentAsRowStyle = true;
            treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList1.OptionsCustomization.AllowFilter = false;
            treeList1.OptionsCustomization.AllowSort = false;
            treeList1.OptionsView.ShowRoot = false;
            treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        }

        private void treeList1_DoubleClick (object sender, EventArgs e)
        {
            // A double-click takes the same path as OK, including doing nothing when no row is
            // selected.
            Select_Click(sender, e);
        }
    }
}
