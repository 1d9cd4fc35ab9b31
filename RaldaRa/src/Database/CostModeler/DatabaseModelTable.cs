/*
 * Edits one cost model table in a grid whose first column holds the row keys (text, or numbers in
 * a regression table) and whose other columns hold non-negative numbers shown in the
 * MTModel.StartCosts format. When the caller sets TableName before showing the form, FillGrid
 * loads the header record and the grid values through TableCostModelTable and
 * TableCostModelTableGrid; otherwise the user builds the table from an empty grid. Column headers
 * carry an optional unit label as a "title::label::" suffix, which is stripped before titles are
 * compared or stored. CellActivated records CurrentRow and CurrentColumn, and SetButtonState reads
 * them to enable controls after each action. OK runs ValidateData and then WriteToDatabase, and
 * closes the form only if both succeed.
 */
namespace RaldaRa.Database.CostModeler {
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using DevComponents.DotNetBar.SuperGrid;
  using DevComponents.DotNetBar.SuperGrid.Style;
  using DevComponents.Editors;
  using JalviNor;

  public partial class DatabaseModelTable : Form {
    /// <summary>
    /// -1 in both positions means no cell is active yet, so SetButtonState leaves the column title
    /// empty and the rename controls disabled.
    /// </summary>
    public DatabaseModelTable() {
      this.InitializeComponent();
      this.CurrentColumn = -1;
      this.CurrentRow = -1;
    }

    /// <summary>
    /// A non-empty value on entry marks an existing table: Load fills the grid from it, the name
    /// box is locked, and WriteToDatabase clears its old grid entries before storing new ones.
    /// </summary>
    public string TableName { get; set; }

    public string RowLabel { get; set; }

    public string ColumnLabel { get; set; }

    public string Column0Title { get; set; }

    public bool IsRegression { get; set; }

    public bool LockValues { get; set; }

    public string Note { get; set; }

    public DateTime DateChanged { get; set; }

    /// <summary>
    /// Both counts are read live from the grid, so they change at once when columns or rows are
    /// added or removed.
    /// </summary>
    private int ColumnCount => this.superGridControl1.PrimaryGrid.Columns.Count;

    private int RowCount => this.superGridControl1.PrimaryGrid.Rows.Count;

    private int CurrentColumn { get; set; }

    private int CurrentRow { get; set; }

    /// <summary>
    /// Holds the full header name of the active column, suffix included; it is set only in
    /// SetButtonState.
    /// </summary>
    private string CurrentColumnTitle { get; set; }

    /// <summary>
    /// FillGrid runs before SetButtonState because the enabled states depend on the column and row
    /// counts that FillGrid creates.
    /// </summary>
    private void DatabaseModelTable_Load(object sender, EventArgs e) {
      this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
      this.textTableName.Text = this.TableName;

      this.superGridControl1.PrimaryGrid.ShowInsertRow = true;
      this.superGridControl1.PrimaryGrid.KeepRowsSorted = true;
      this.superGridControl1.PrimaryGrid.MultiSelect = false;

      this.FillGrid();
      this.SetButtonState();
    }

    /// <summary>
    /// Mirrors the rule in SetButtonState: a column can only be typed once the table has a name.
    /// </summary>
    private void textTableName_TextChanged(object sender, EventArgs e) {
      if (string.IsNullOrEmpty(this.textTableName.Text)) {
        this.textNewColumn.Enabled = false;
      } else {
        this.textNewColumn.Enabled = true;
      }
    }

    /// <summary>
    /// Recomputes every enabled and visible state from the grid counts, the active cell and the
    /// text boxes; called after each structural change.
    /// </summary>
    private void SetButtonState() {
      // Get the current column title from the table.
      if (this.CurrentColumn >= 0) {
        // CurrentColumn indexes Columns directly, so it must be a valid index whenever it is not
        // negative.
        GridColumn column = this.superGridControl1.PrimaryGrid.Columns[this.CurrentColumn];
        this.CurrentColumnTitle = column.Name;
      } else {
        this.CurrentColumnTitle = string.Empty;
      }

      int columnCount = this.superGridControl1.PrimaryGrid.Columns.Count;
      int rowCount = this.superGridControl1.PrimaryGrid.Rows.Count;
      // Once a non-regression table has any column, the regression box is disabled; nothing in
      // this method enables it again.
      if (columnCount > 0 && !this.IsRegression) {
        this.checkRegression.Enabled = false;
      }

      // An existing table keeps its name, so the same name is used for the DeleteItem and
      // StoreData calls in WriteToDatabase.
      if (!string.IsNullOrEmpty(this.TableName)) {
        this.textTableName.Enabled = false;
      }

      if (!string.IsNullOrEmpty(this.textTableName.Text)) {
        this.textNewColumn.Enabled = true;
      } else {
        this.textNewColumn.Enabled = false;
      }

      if (!string.IsNullOrEmpty(this.textNewColumn.Text)) {
        this.buttonAddColumn.Enabled = true;
      } else {
        this.buttonAddColumn.Enabled = false;
      }

      // CurrentColumn > 0 keeps the key column from being deleted, and -1 (nothing active) also
      // disables deletion.
      if (columnCount > 0 && rowCount > 0 && this.CurrentColumn > 0) {
        this.buttonDeleteColumn.Enabled = true;
      } else {
        this.buttonDeleteColumn.Enabled = false;
      }

      if (string.IsNullOrEmpty(this.CurrentColumnTitle)) {
        this.buttonColumnRename.Enabled = false;
        this.textColumnRename.Enabled = false;
        this.textColumnRename.Text = string.Empty;
      } else {
        string columntitle = this.CurrentColumnTitle;
        // The label suffix is cut at the first "::", so "Weight::kg::" shows as "Weight" in the
        // rename box; a name that starts with "::" gives 0 and is left whole.
        int num = columntitle.IndexOf("::", StringComparison.Ordinal);
        if (num > 0) {
          columntitle = columntitle.Substring(0, num);
        }

        this.buttonColumnRename.Enabled = true;
        this.textColumnRename.Enabled = true;
        this.textColumnRename.Text = columntitle;
      }

      if (columnCount > 0) {
        this.buttonAddRow.Enabled = true;
      } else {
        this.buttonAddRow.Enabled = false;
      }

      // Delete is disabled only when the active row is the last row; with CurrentRow at -1 and
      // three rows, -1 differs from 2, so it stays enabled.
      if (rowCount > 0) {
        if (this.CurrentRow != this.RowCount - 1) {
          this.buttonDeleteRow.Enabled = true;
        } else {
          this.buttonDeleteRow.Enabled = false;
        }
      } else {
        this.buttonDeleteRow.Enabled = false;
      }

      // OK needs a table name and at least two rows, because the last row is never stored.
      if (!string.IsNullOrEmpty(this.textTableName.Text) && rowCount >= 2 && rowCount > 1) {
        this.buttonOK.Enabled = true;
      } else {
        this.buttonOK.Enabled = false;
      }

      this.checkLockValues.Visible = this.checkRegression.Checked;
    }

    /// <summary>
    /// A failed write returns false with no message from this method, and the form stays open.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e) {
      if (!this.ValidateData()) {
        return;
      }

      if (!this.WriteToDatabase()) {
        return;
      }

      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Builds a new column from the title box; the first column added becomes the key column and
    /// takes the row label, while later columns take the column label.
    /// </summary>
    private void buttonAddColumn_Click(object sender, EventArgs e) {
      string columnName = this.textNewColumn.Text;
      if (string.IsNullOrEmpty(columnName)) {
        ErrorCatch.ShowMessageBox("Please enter a column title", string.Empty, MessageBoxIcon.Asterisk);
        return;
      }

      // DoesColumnExist shows its own message, so this branch only stops the add.
      if (this.DoesColumnExist(columnName, -1)) {
        return;
      } else {
        // The label combos are read at click time, so a label typed but not yet left still applies
        // to this column.
        this.RowLabel = this.comboRowLabel.Text;
        this.ColumnLabel = this.comboColumnLabel.Text;
        bool haslabel = false;
        if (this.superGridControl1.PrimaryGrid.Columns.Count == 0) {
          //we are entering a column in the left column
          if (!string.IsNullOrEmpty(this.RowLabel)) {
            // E.g. title "Depth" with row label "m" becomes the header "Depth::m::"; header
            // wrapping is then turned on for the longer text.
            columnName = columnName + "::" + this.RowLabel + "::";
            haslabel = true;
          }
        } else {
          //we are entering in a data column
          if (!string.IsNullOrEmpty(this.ColumnLabel)) {
            columnName = columnName + "::" + this.ColumnLabel + "::";
            haslabel = true;
          }
        }

        var column = new GridColumn(columnName);
        column.Width = 100;
        column.AllowEdit = true;
        if (haslabel) {
          column.HeaderStyles.Default.AllowWrap = Tbool.True;
        } else {
          column.HeaderStyles.Default.AllowWrap = Tbool.False;
        }

        // The key column of a non-regression table gets the 30-character text editor; every other
        // column, and the key column of a regression table, gets a double editor with a minimum of
        // 0 and no up/down spinner.
        if (this.ColumnCount == 0 && !this.IsRegression) {
          column.EditorType = typeof(MyTextBoxStyle);
        } else if (this.IsRegression || this.ColumnCount > 0) {
          column.EditorType = typeof(GridDoubleInputEditControl);
          column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;

          column.EditorType = typeof(GridDoubleInputEditControl);
          column.RenderType = typeof(GridDoubleInputEditControl);
          var tbox = column.EditControl as GridDoubleInputEditControl;
          if (tbox != null) {
            tbox.ShowUpDown = false;
            tbox.DisplayFormat = MTModel.StartCosts;
            tbox.MinValue = 0.0d;
            tbox.Increment = 0.0d;
          }

          var tbox2 = column.RenderControl as GridDoubleInputEditControl;
          if (tbox2 != null) {
            tbox2.DisplayFormat = MTModel.StartCosts;
          }
        }

        // Each existing row gets an empty cell at the new index, so a row's cell count keeps
        // matching the column count.
        this.superGridControl1.PrimaryGrid.Columns.Add(column);
        foreach (GridRow r in this.superGridControl1.PrimaryGrid.FlatRows) {
          var cell = new GridCell(null);
          r.Cells.Add(cell);
        }

        this.textNewColumn.Text = string.Empty;
        this.SetButtonState();
        this.SetAllCells();
        this.ActiveControl = this.textNewColumn;
      }
    }

    /// <summary>
    /// Removes the active column and the cell at the same index from every row; index 0 is skipped,
    /// so the key column cannot be removed here.
    /// </summary>
    private void buttonDeleteColumn_Click(object sender, EventArgs e) {
      GridCell cell = this.superGridControl1.ActiveCell;
      if (cell != null) {
        int index = cell.ColumnIndex;
        if (index > 0) {

          this.superGridControl1.PrimaryGrid.Columns.RemoveAt(cell.ColumnIndex);
          foreach (GridRow r in this.superGridControl1.PrimaryGrid.FlatRows) {
            r.Cells.RemoveAt(index);
          }
        }
      }

      // Reactivates the same position if it still exists, otherwise moves one column left; e.g.
      // with four columns and column 3 active, after the delete 3 < 3 fails, so column 2 is
      // selected and CurrentColumn becomes 2.
      this.superGridControl1.PrimaryGrid.PurgeDeletedRows();
      if (this.CurrentColumn < this.ColumnCount) {
        cell = this.superGridControl1.GetCell(this.CurrentRow, this.CurrentColumn);
        this.superGridControl1.PrimaryGrid.SetActiveCell(cell);
      } else {
        this.superGridControl1.PrimaryGrid.SetSelectedCells(this.CurrentRow, this.CurrentColumn - 1, 1, 1, true);
        this.CurrentColumn--;
      }

      this.SetButtonState();
    }

    /// <summary>
    /// Activates the key cell of the last row and focuses the grid, so the next keystrokes go to
    /// the row used for new entries.
    /// </summary>
    private void buttonAddRow_Click(object sender, EventArgs e) {
      ((GridRow)this.superGridControl1.PrimaryGrid.Rows[this.RowCount - 1]).Cells[0].SetActive(true);
      bool fff2 = this.superGridControl1.Focus();
    }

    /// <summary>
    /// After the purge, the same row index now holds the row that followed the deleted one, and the
    /// cell in CurrentColumn of that row is reactivated.
    /// </summary>
    private void buttonDeleteRow_Click(object sender, EventArgs e) {
      GridCell cell = this.superGridControl1.ActiveCell;
      this.superGridControl1.PrimaryGrid.Rows.RemoveAt(cell.RowIndex);
      this.superGridControl1.PrimaryGrid.PurgeDeletedRows();
      if (this.CurrentRow < this.RowCount) {
        GridRow feq = (GridRow)this.superGridControl1.PrimaryGrid.Rows[this.CurrentRow];
        feq.Cells[this.CurrentColumn].SetActive(true);
      }

      this.SetButtonState();
    }

    /// <summary>
    /// Note changes only when the editor returns OK, and it is saved only when WriteToDatabase
    /// runs.
    /// </summary>
    private void buttonNote_Click(object sender, EventArgs e) {
      using (NoteEditor noteEditor = new NoteEditor()) {
        noteEditor.Note = this.Note;
        if (noteEditor.ShowDialog() == DialogResult.OK) {
          this.Note = noteEditor.Note;
        }
      }
    }

    /// <summary>
    /// Checks run in order and stop at the first failure, which shows a message box and returns
    /// false.
    /// </summary>
    private bool ValidateData() {
      string tableNameTemp = this.textTableName.Text;
      if (tableNameTemp.Length < 1) {
        ErrorCatch.ShowMessageBox("Table name is required.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
        return false;
      }

      // Single quotes, commas and periods are rejected in the table name.
      if (tableNameTemp.Contains("'")) {
        ErrorCatch.ShowMessageBox("Table name can not contain a single quote. Please change it and try again.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
        return false;
      }

      if (tableNameTemp.Contains(",") || tableNameTemp.Contains(".")) {
        ErrorCatch.ShowMessageBox("Table name can not contain a comma or period. Please change it and try again.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
        return false;
      }

      // The uniqueness query runs only for a new table, because an existing table keeps its own
      // name.
      if (string.IsNullOrEmpty(this.TableName)) {
        Table table = new Table();
        string command = "SELECT COUNT(*) FROM " + MTModel.TableCostModelName + " WHERE " + MTModel.FieldTableName + "='" + tableNameTemp.Replace("'", "''") + "'";
        if (table.GetSqlCount(MTModel.FieldTableName, command) > 0) {
          ErrorCatch.ShowMessageBox("That cost model table name is already in use. Please choose a unique name for the table.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
          return false;
        }
      }

      // A stored table needs the key column plus at least one value column.
      if (this.ColumnCount < 2 || this.RowCount < 1) {
        ErrorCatch.ShowMessageBox("This database needs to have at least two columns and one row  to store.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
        return false;
      }

      // Every cell in every row except the last must be non-empty; Convert.ToString turns a null
      // value into an empty string, so null cells fail here too.
      foreach (GridRow r in this.superGridControl1.PrimaryGrid.FlatRows) {
        foreach (GridColumn col in this.superGridControl1.PrimaryGrid.Columns) {
          string val = Convert.ToString(r.GetCell(col.ColumnIndex).Value);
          if (r.RowIndex < this.RowCount - 1) {
            if (string.IsNullOrEmpty(val)) {
              ErrorCatch.ShowMessageBox("You must enter a value for every cell in the table.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
              return false;
            }
          }
        }
      }

      // Key values are compared pairwise ignoring case across all rows, so "Steel" and "steel"
      // count as duplicates.
      foreach (GridRow r in this.superGridControl1.PrimaryGrid.FlatRows) {
        string val = Convert.ToString(r.GetCell(0).Value);
        foreach (GridRow r2 in this.superGridControl1.PrimaryGrid.FlatRows) {
          string val2 = Convert.ToString(r2.GetCell(0).Value);
          if (r.Index != r2.Index) {
            if (string.Compare(val, val2, StringComparison.OrdinalIgnoreCase) == 0) {
              ErrorCatch.ShowMessageBox("You must enter a different value in column one for every row.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
              return false;
            }
          }
        }
      }

      //now check columns after the first column for duplicate labels, if regression
      if (this.IsRegression) {
        // Only regression tables check value-column headers, comparing full names with their
        // suffixes and ignoring case.
        for (int c = 1; c < this.ColumnCount; c++) {
          GridColumn checkcolumn = this.superGridControl1.PrimaryGrid.Columns[c];
          string val = checkcolumn.Name;
          for (int c2 = 1; c2 < this.ColumnCount; c2++) {
            string val2 = this.superGridControl1.PrimaryGrid.Columns[c2].Name;
            if (c != c2) {
              if (string.Compare(val, val2, StringComparison.OrdinalIgnoreCase) == 0) {
                string columnName = checkcolumn.Name;
                ErrorCatch.ShowMessageBox("You must enter a different column heading for each column after the first. The column '" + columnName + "' has a duplicate label.", MTModel.TableTitle, MessageBoxIcon.Asterisk);
                return false;
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// The header record is stored first; for an existing table its old grid entries are then
    /// deleted, and every value cell is stored again.
    /// </summary>
    private bool WriteToDatabase() {
      TableCostModelTable costModelTable = new TableCostModelTable();
      TableCostModelTableGrid costModelTableGrid = new TableCostModelTableGrid();

      if (this.ColumnCount <= 0 || this.RowCount <= 0) {
        return false;
      }

      // The key column title is stored without its suffix, so "Depth::m::" is saved as "Depth" and
      // the label is saved separately as RowLabel.
      string varTitle = this.superGridControl1.PrimaryGrid.Columns[0].Name;
      int num = varTitle.IndexOf("::", StringComparison.Ordinal);
      if (num > 0) {
        varTitle = varTitle.Substring(0, num);
      }

      costModelTable.TableName = this.textTableName.Text;
      costModelTable.RowLabel = this.comboRowLabel.Text;
      costModelTable.ColumnLabel = this.comboColumnLabel.Text;
      costModelTable.Column0Title = varTitle;
      costModelTable.IsRegression = this.IsRegression;
      costModelTable.LockValues = this.checkLockValues.Checked;
      costModelTable.Note = this.Note;
      if (!costModelTable.StoreData()) {
        return false;
      }

      if (!string.IsNullOrEmpty(this.TableName)) {
        if (!costModelTableGrid.DeleteItem(this.TableName, false)) {
          return false;
        }
      }

      // From here on TableName holds the typed name, which is the name stored with each cell.
      this.TableName = this.textTableName.Text;

      // Each value is stored with the table name, the column title without its suffix, the row key
      // from column 0 and the cell text.
      foreach (GridRow row in this.superGridControl1.PrimaryGrid.FlatRows) {
        string rowName = Convert.ToString(row.GetCell(0).Value);
        for (int iColumn = 1; iColumn < this.ColumnCount; iColumn++) {
          GridColumn column = this.superGridControl1.PrimaryGrid.Columns[iColumn];
          string columnName = column.Name;
          string cellValue = Convert.ToString(row.GetCell(column.ColumnIndex).Value);
          // The last row is skipped, matching the rule used by ValidateData.
          if (row.RowIndex < this.RowCount - 1) {
            num = columnName.IndexOf("::", StringComparison.Ordinal);
            if (num > 0) {
              columnName = columnName.Substring(0, num);
            }

            costModelTableGrid.StoreData(this.TableName, columnName, rowName, cellValue);
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Runs only for an existing table; it copies the header record into the properties and the
    /// controls, then rebuilds the key column, the rows and the value columns.
    /// </summary>
    private void FillGrid() {
      if (string.IsNullOrEmpty(this.TableName)) {
        return;
      }

      bool isFirstColumn = true;
      if (!string.IsNullOrEmpty(this.TableName)) {
        TableCostModelTable costModelTable = new TableCostModelTable();
        if (!costModelTable.GetData(this.TableName)) {
          return;
        }

        // These assignments run before InitializeNewColumn, so the key column header picks up the
        // stored row label.
        this.RowLabel = this.comboRowLabel.Text = costModelTable.RowLabel;
        this.ColumnLabel = this.comboColumnLabel.Text = costModelTable.ColumnLabel;
        this.Column0Title = costModelTable.Column0Title;
        this.IsRegression = this.checkRegression.Checked = costModelTable.IsRegression;
        this.LockValues = this.checkLockValues.Checked = costModelTable.LockValues;
        this.Note = costModelTable.Note;
        this.DateChanged = costModelTable.DateChanged;
      }

      var costModelTableGrid = new TableCostModelTableGrid();
      List<string> columnNames = costModelTableGrid.GetColumnNames(this.TableName, string.Empty);
      List<string> rowNames = costModelTableGrid.GetFirstRowNames(this.TableName, string.Empty);

      this.InitializeNewColumn(this.Column0Title, isFirstColumn);
      isFirstColumn = false;

      // In a regression table each key string is converted to a double before the row is made, so
      // sorting and editing treat keys as numbers.
      foreach (string rowName in rowNames) {
        if (!this.IsRegression) {
          var row = new GridRow(rowName);
          row.AllowEdit = true;
          this.superGridControl1.PrimaryGrid.Rows.Add(row);
        } else {
          var valueDouble = Convert.ToDouble(rowName);
          var row = new GridRow(valueDouble);
          row.AllowEdit = true;
          this.superGridControl1.PrimaryGrid.Rows.Add(row);
        }
      }

      // Value columns are rebuilt with the double editor whether or not the table is a regression
      // table, and the stored column label is re-added as a suffix.
      foreach (string columnName in columnNames) {
        string setColumnName = columnName;
        var customField = new GridColumn();

        customField.EditorType = typeof(GridDoubleInputEditControl);
        customField.RenderType = typeof(GridDoubleInputEditControl);

        var tbox = customField.EditControl as GridDoubleInputEditControl;
        if (tbox != null) {
          tbox.ShowUpDown = false;
          tbox.DisplayFormat = MTModel.StartCosts;
          tbox.MinValue = 0.0d;
          tbox.Increment = 0.0d;
        }

        var tbox2 = customField.RenderControl as GridDoubleInputEditControl;
        if (tbox2 != null) {
          tbox2.DisplayFormat = MTModel.StartCosts;
        }

        if (!string.IsNullOrEmpty(this.ColumnLabel)) {
          setColumnName = columnName + "::" + this.ColumnLabel + "::";
          customField.HeaderStyles.Default.AllowWrap = Tbool.True;
        }

        customField.Name = setColumnName;
        customField.Width = 100;
        customField.AllowEdit = true;
        customField.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
        int index = this.superGridControl1.PrimaryGrid.Columns.Add(customField);

        // Values are paired with rows by position: rowCount moves through the value list one step
        // for each row that has a key, so the list order must match the row order.
        int rowCount = 0;
        if (!this.IsRegression) {
          List<string> data = costModelTableGrid.GetRowNames_String(this.TableName, columnName, string.Empty);
          if (data.Count > 0) {
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.FlatRows) {
              if (data.Count > 0) {
                if (row.Cells[0].Value != null) {
                  string x = data[rowCount];
                  rowCount++;
                  var cell = new GridCell(x);
                  row.Cells.Add(cell);
                }
              }
            }
          }
        } else {
          List<double> data = costModelTableGrid.GetRowNames_Double(this.TableName, columnName, string.Empty);
          if (data.Count > 0) {
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.FlatRows) {
              if (data.Count > 0) {
                if (row.Cells[0].Value != null) {
                  double x = data[rowCount];
                  rowCount++;
                  var cell = new GridCell(x);
                  row.Cells.Add(cell);
                }
              }
            }
          }
        }
      }

      this.SetAllCells();

      // Sorting by the key column ascending makes the displayed row order independent of the
      // stored order.
      this.superGridControl1.PrimaryGrid.SortCycle = SortCycle.AscDesc;
      this.superGridControl1.PrimaryGrid.SetSort(this.superGridControl1.PrimaryGrid.Columns[0], SortDirection.Ascending);
      this.superGridControl1.PrimaryGrid.PurgeDeletedRows();

      // With more than two rows, the key cell of the third row is activated.
      if (this.superGridControl1.PrimaryGrid.Rows.Count > 2) {
        ((GridRow)this.superGridControl1.PrimaryGrid.Rows[2]).Cells[0].SetActive(true);
      }
    }

    /// <summary>
    /// Compares the new title with each existing title, suffix removed and case ignored; the column
    /// at index currentColumn is skipped, and -1 checks them all. E.g. "weight" matches
    /// "Weight::kg::". On a match it shows a message and returns true.
    /// </summary>
    private bool DoesColumnExist(string newColumnName, int currentColumn) {
      foreach (GridColumn grid in this.superGridControl1.PrimaryGrid.Columns) {
        string columnName = grid.Name;
        int suffixIndex = columnName.IndexOf("::", StringComparison.Ordinal);
        if (suffixIndex > 0) {
          columnName = columnName.Substring(0, suffixIndex);
        }

        int num = grid.ColumnIndex;
        if (currentColumn != num) {
          if (string.Compare(newColumnName, columnName, StringComparison.OrdinalIgnoreCase) == 0) {
            ErrorCatch.ShowMessageBox("You have already entered the column '" + newColumnName + "'. Please enter a unique name", string.Empty, MessageBoxIcon.Asterisk);
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Adds a column the same way buttonAddColumn does, but returns without adding anything when
    /// the name is empty or already exists.
    /// </summary>
    private void InitializeNewColumn(string setColumnName, bool setIsFirstColumn = false) {
      if (string.IsNullOrEmpty(setColumnName)) {
        return;
      }

      if (this.DoesColumnExist(setColumnName, -1)) {
        return;
      }

      bool haslabel = false;
      if (this.superGridControl1.PrimaryGrid.Columns.Count == 0) {
        //we are entering a column in the left column
        if (!string.IsNullOrEmpty(this.RowLabel)) {
          setColumnName = setColumnName + "::" + this.RowLabel + "::";
          haslabel = true;
        }
      } else {
        //we are entering in a data column
        if (!string.IsNullOrEmpty(this.ColumnLabel)) {
          setColumnName = setColumnName + "::" + this.ColumnLabel + "::";
          haslabel = true;
        }
      }

      var column = new GridColumn(setColumnName);
      column.Width = 100;
      column.AllowEdit = true;

      if (haslabel) {
        column.HeaderStyles.Default.AllowWrap = Tbool.True;
      } else {
        column.HeaderStyles.Default.AllowWrap = Tbool.False;
      }

      // The key column of a non-regression table uses the 30-character text box for both editing
      // and rendering.
      if (this.ColumnCount == 0 && !this.IsRegression) {
        column.EditorType = typeof(MyTextBoxStyle);
        column.RenderType = typeof(MyTextBoxStyle);
      } else {
        column.EditorType = typeof(GridDoubleInputEditControl);
        column.RenderType = typeof(GridDoubleInputEditControl);
        column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
        var tbox = column.EditControl as GridDoubleInputEditControl;
        if (tbox != null) {
          tbox.ShowUpDown = false;
          tbox.DisplayFormat = MTModel.StartCosts;
          tbox.MinValue = 0.0d;
          tbox.Increment = 0.0d;
        }

        var tbox2 = column.RenderControl as GridDoubleInputEditControl;
        if (tbox2 != null) {
          tbox2.DisplayFormat = MTModel.StartCosts;
        }
      }

      int index = this.superGridControl1.PrimaryGrid.Columns.Add(column);
      foreach (GridRow r in this.superGridControl1.PrimaryGrid.FlatRows) {
        GridCell cell = new GridCell(null);
        r.Cells.Add(cell);
      }

      // When this is the only column, the grid is sorted by it ascending.
      if (this.ColumnCount == 1) {
        this.superGridControl1.PrimaryGrid.SetSort(this.superGridControl1.PrimaryGrid.Columns[0], SortDirection.Ascending);
      }
    }

    private void SetAllCells() {
    }

    /// <summary>
    /// CurrentRow and CurrentColumn change here and when buttonDeleteColumn moves left;
    /// SetButtonState then reflects the new position.
    /// </summary>
    private void superGridControl1_CellActivated(object sender, GridCellActivatedEventArgs e) {
      GridCell cell = this.superGridControl1.ActiveCell;
      this.CurrentColumn = cell.ColumnIndex;
      this.CurrentRow = cell.RowIndex;
      this.SetButtonState();
    }

    /// <summary>
    /// Rebuilds the header from the rename text with the label that matches the column: the row
    /// label for column 0 and the column label for the others; e.g. "Depth" with column label "mm"
    /// becomes "Depth::mm::".
    /// </summary>
    private void buttonColumnRename_Click(object sender, EventArgs e) {
      if (!string.IsNullOrEmpty(this.textColumnRename.Text)) {
        string newChanges = this.textColumnRename.Text + "::" + this.ColumnLabel + "::";
        if (string.IsNullOrEmpty(this.ColumnLabel)) {
          newChanges = this.textColumnRename.Text;
        }

        if (this.CurrentColumn == 0) {
          newChanges = this.textColumnRename.Text + "::" + this.RowLabel + "::";
          if (string.IsNullOrEmpty(this.RowLabel)) {
            newChanges = this.textColumnRename.Text;
          }
        }

        this.superGridControl1.PrimaryGrid.Columns[this.CurrentColumn].Name = newChanges;
      }
    }

    /// <summary>
    /// Reapplies the row label to the key column header when the combo loses focus; an empty label
    /// strips the suffix and turns header wrapping off.
    /// </summary>
    private void comboRowLabel_Leave(object sender, EventArgs e) {
      this.RowLabel = this.comboRowLabel.Text;
      if (this.ColumnCount == 0) {
        return;
      }

      string colName = this.superGridControl1.PrimaryGrid.Columns[0].Name;
      string columnName = colName;
      int index = columnName.IndexOf("::", StringComparison.Ordinal);
      if (index > 0) {
        columnName = colName = columnName.Substring(0, index);
      }

      if (!string.IsNullOrEmpty(this.RowLabel)) {
        colName = columnName + "::" + this.RowLabel + "::";
        this.superGridControl1.PrimaryGrid.Columns[0].HeaderStyles.Default.AllowWrap = Tbool.True;
      } else {
        this.superGridControl1.PrimaryGrid.Columns[0].HeaderStyles.Default.AllowWrap = Tbool.False;
      }

      this.superGridControl1.PrimaryGrid.Columns[0].Name = colName;
    }

    /// <summary>
    /// Reapplies the column label to every value column header, from index 1 on; with only the key
    /// column present there is nothing to change.
    /// </summary>
    private void comboColumnLabel_Leave(object sender, EventArgs e) {
      this.ColumnLabel = this.comboColumnLabel.Text;
      if (this.ColumnCount <= 1) {
        return;
      }

      for (int i = 1; i < this.superGridControl1.PrimaryGrid.Columns.Count; i++) {
        string colName = this.superGridControl1.PrimaryGrid.Columns[i].Name;
        string columnName = colName;
        int index = columnName.IndexOf("::", StringComparison.Ordinal);
        if (index > 0) {
          columnName = colName = columnName.Substring(0, index);
        }

        if (!string.IsNullOrEmpty(this.ColumnLabel)) {
          colName = columnName + "::" + this.ColumnLabel + "::";
          this.superGridControl1.PrimaryGrid.Columns[i].HeaderStyles.Default.AllowWrap = Tbool.True;
        } else {
          this.superGridControl1.PrimaryGrid.Columns[i].HeaderStyles.Default.AllowWrap = Tbool.False;
        }

        this.superGridControl1.PrimaryGrid.Columns[i].Name = colName;
      }
    }

    /// <summary>
    /// Mirrors the add-button rule in SetButtonState as the user types.
    /// </summary>
    private void textNewColumn_TextChanged(object sender, EventArgs e) {
      if (!string.IsNullOrEmpty(this.textNewColumn.Text)) {
        this.buttonAddColumn.Enabled = true;
      } else {
        this.buttonAddColumn.Enabled = false;
      }
    }

    private void superGridControl1_CellActivating(object sender, GridCellActivatingEventArgs e) {
    }

    /// <summary>
    /// When focus leaves the grid, the active cell in a value column, or in any column of a
    /// regression table, is converted to a double and stored back as a string in the
    /// MTModel.StartCosts format.
    /// </summary>
    private void superGridControl1_Leave(object sender, EventArgs e) {
      GridCell cellTemp = ((SuperGridControl)sender).ActiveCell;
      if (cellTemp == null) {
        return;
      }

      if (cellTemp.Value != null) {
        if (cellTemp.ColumnIndex > 0 || this.IsRegression) {
          double v;
          // Text that cannot be converted becomes 0, so the cell always ends up holding a
          // formatted number.
          try {
            v = Convert.ToDouble(cellTemp.FormattedValue);
          } catch (Exception) {
            v = 0.0d;
          }

          string stv = string.Format(MTModel.StartCosts, v);
          cellTemp.Value = stv;
        }
      }
    }

    /// <summary>
    /// SetButtonState shows the Lock Values box only while this box is checked.
    /// </summary>
    private void checkRegression_CheckedChanged(object sender, EventArgs e) {
      this.IsRegression = this.checkRegression.Checked;
      this.SetButtonState();
    }

    private void superGridControl1_CellValueChanged(object sender, GridCellValueChangedEventArgs e) {
    }

    /// <summary>
    /// Text editor for the key column of non-regression tables; its 30-character limit matches the
    /// MaxLength of the column title boxes.
    /// </summary>
    internal sealed class MyTextBoxStyle : GridTextBoxXEditControl {
      public MyTextBoxStyle() {
        this.MaxLength = 30;
      }
    }
  }
}
