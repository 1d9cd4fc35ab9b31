using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using OfficeOpenXml;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Threading;
namespace DFMMaterialProcessMapperGUI
{
    /// <summary>
    /// Interaction logic for ThreadData.xaml
    /// </summary>
    public partial class DFMThreadDataWindow : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DFMThreadDataWindow()
        {
            InitializeComponent();
        }

        // Handle of the owner window
        private IntPtr m_inOwner = IntPtr.Zero;

        private System.ResolveEventHandler gResolveHandler;
        ObservableCollection<ThreadInfo> globalinfo;

        private string messagePrefix = string.Empty;
        private string messageSuffix = string.Empty;
        private List<List<string>> selecteditemfromlist = new List<List<string>>();
        private List<int> rowsToDelete = new List<int>();
        private bool cellFocus = false;
        private bool dataUpdated = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public DFMThreadDataWindow(IntPtr inOwner)
        {
            m_inOwner = inOwner;
            InitializeComponent();
            RefreshData();
        }

        /// <summary>
        /// Sets the checkbox when clicked on the cell
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void CellClicked(object sender, RoutedEventArgs e)
        {
            DataGridCell clickedCell = sender as DataGridCell;
            if (clickedCell != null && clickedCell.Column is DataGridTemplateColumn)
            {
                ContentPresenter cellContent = clickedCell.Content as ContentPresenter;
                CheckBox cBox = FindVisualChild<CheckBox>(cellContent);
                if (cBox != null)
                {
                    // A click on the cell outside the box is swallowed, so it neither selects nor
                    // edits the cell. A click on the box itself counts as an unsaved change.
                    if (cBox.IsMouseOver == false)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // No action on the new item placeholder
                        if (clickedCell.DataContext.ToString().Equals("{DataGrid.NewItemPlaceholder}"))
                            e.Handled = true;
                        else
                            dataUpdated = true;
                    }
                }
            }
        }

        /// <summary>
        /// Save database data when ok is clicked
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {
            UpdateData();
        }

        /// <summary>
        /// Close the dialog on cancel click
        /// </summary>
        /// <param name="sender">The Cancel button</param>
        /// <param name="e">Click event arguments</param>
        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Called when the window is about to close, prompt user to save changes
        /// </summary>
        /// <param name="sender">The window being closed</param>
        /// <param name="e">Cancel event argument which can be used to stop the window from closing</param>
        private void OnWindowClosingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default is No, so when nothing has changed the window closes without asking.
            MessageBoxResult result = MessageBoxResult.No;
            if (dataUpdated)
                result = MessageBox.Show(DFMMaterialProcessMapperGUI.Resources.MsgSaveExistingChanges, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                // If the save fails, the window stays open so the edits are not lost.
                if (!UpdateData())
                {
                    e.Cancel = true;
                }
            }
            else if (result == MessageBoxResult.Cancel)
                e.Cancel = true;

        }

        /// <summary>
        /// Gets particular cell from datagrid using given row and column object
        /// </summary>
        /// <param name="dataGrid">Data grid</param>
        /// <param name="rowContainer">Row instance</param>
        /// <param name="column">Column number</param>
        /// <returns>Data grid cell instance</returns>
        public DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    // The cells presenter may not exist until the row template has been applied.
                    rowContainer.ApplyTemplate();
                    presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                if (presenter != null)
                {
                    DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell == null)
                    {
                        // With virtualization, a cell that is off screen has no container yet.
                        // Scrolling it into view creates one before it is looked up again.
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// On clicking delete button, mark rows which are checked for delete and highlight
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Event args</param>
        private void OnDeleteClickHandler(object sender, RoutedEventArgs e)
        {
            rowsToDelete.Clear();


            // iterate through values in the data grid 
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);
            foreach (DataGridRow row in rows)
            {
                CheckBox cBox = FindVisualChild<CheckBox>(dataGrid.Columns[0].GetCellContent(row) as ContentPresenter);
                if (cBox != null && cBox.IsChecked == true)
                {
                    //Adding row number to rowsToDelete to track what rows to delete
                    rowsToDelete.Add(row.GetIndex());
                    // Marked rows turn pink, and their data cells are disabled so they cannot be
                    // edited before the save. Column 0 stays enabled so the box can be unticked.
                    row.Background = new SolidColorBrush(Color.FromRgb(255, 170, 170));
                    for (int column = 1; column < dataGrid.Columns.Count; column++)
                    {
                        DataGridCell cell = GetCell(dataGrid, row, column);
                        if (cell != null)
                            cell.IsEnabled = false;
                    }
                }
                else
                {
                    // Not marked for delete, Clears the highlight
                    row.ClearValue(BackgroundProperty);
                    for (int column = 1; column < dataGrid.Columns.Count; column++)
                    {
                        DataGridCell cell = GetCell(dataGrid, row, column);
                        if (cell != null)
                            cell.IsEnabled = true;
                    }
                }
            }

            if (rowsToDelete.Count == 0)
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgNoRecordSelectDelete, MessageType.Information);
            }
            else
            {
                // Marking rows counts as an unsaved change, even though nothing leaves the
                // database until the save.
                dataUpdated = true;
                dataGrid.UnselectAll();
                DisplayStatusMessage(rowsToDelete.Count.ToString() + DFMMaterialProcessMapperGUI.Resources.MsgRecordMarkDelete, MessageType.Information);
            }
        }

        /// <summary>
        /// Gets the child which is fited in the visual tree of the control
        /// </summary>
        /// <typeparam name="T">dependency object</typeparam>
        /// <param name="depObj">Dependency object</param>
        /// <returns>visual child</returns>
        public T FindVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    // The search is depth-first and returns the first match, so only the first
                    // CheckBox or presenter in a cell is found.
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the datagrid rows from the data context of the datagrid
        /// </summary>
        /// <param name="grid">Datagrid</param>
        /// <returns>List of datagrid rows</returns>
        public IEnumerable<DataGridRow> GetDataGridRows(DataGrid grid)
        {
            var itemsSource = grid.ItemsSource as IEnumerable;

            if (null == itemsSource) yield return null;

            foreach (var item in itemsSource)
            {
                var row = grid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (null != row) yield return row;
            }
        }

        /// <summary>
        /// Displays the message in Status bar
        /// </summary>
        private void DisplayStatusMessage(string message, MessageType msgType)
        {
            DFMThreadDataWindowVM vm = this.DataContext as DFMThreadDataWindowVM;
            switch (msgType)
            {
                case MessageType.Information:
                    vm.StatusMessageColor = new SolidColorBrush(Colors.Blue);
                    break;
                case MessageType.Error:
                    vm.StatusMessageColor = new SolidColorBrush(Colors.Red);
                    break;
                default:
                    vm.StatusMessageColor = new SolidColorBrush(Colors.Blue);
                    break;
            }
            
            vm.StatusMessage = message;
            StatusBarMessage.Refresh();
        }

        /// <summary>
        /// Highlights the mandatory and duplicate cells
        /// </summary>
        /// <param name="row">Data grid row</param>
        /// <param name="column">Column number</param>
        /// <param name="valType">Validation type that decides the background</param>
        private void HighlightCell(DataGridRow row, int column, ValidationType valType)
        {
            DataGridCell cell = GetCell(dataGrid, row, column);
            if (cell != null)
            {
                SolidColorBrush cColor = new SolidColorBrush(Colors.Transparent);
                switch (valType)
                {
                    case ValidationType.Mandatory:
                        cColor = new SolidColorBrush(Color.FromRgb(255, 100, 100));
                        break;
                    case ValidationType.Duplicate:
                        cColor = new SolidColorBrush(Color.FromRgb(128, 100, 255));
                        break;
                    default:
                        cColor = new SolidColorBrush(Colors.Transparent);
                        break;
                }
                cell.Background = cColor;
                // cellFocus is reset at the start of each validation, so only the first
                // highlighted cell of a run gets focus.
                if (cellFocus == false)
                {
                    cellFocus = true;
                    // Set the focus to the first cell highlighted
                    cell.Focus();
                }
            }
        }

        /// <summary>
        /// Clears highlight of the cell
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="column">column</param>
        private void ClearCellHighlight(DataGridRow row, int column)
        {
            DataGridCell cell = GetCell(dataGrid, row, column);
            if (cell != null)
            {
                cell.ClearValue(BackgroundProperty);
            }
        }

        /// <summary>
        /// Check the inputs mandatory fields, duplicate values
        /// </summary>
        /// <returns>Validation result true or false</returns>
        private bool ValidateInputData()
        {
            bool retVal = true;
            bool isMandatoryFailed = false;
            bool isDuplicateCheckFailed = false;
            string mandatoryFailMessage = string.Empty;
            string duplicateFailMessage = string.Empty;
            string andString = string.Empty;
            cellFocus = false;
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);
            //Mandatory checking
            foreach (DataGridRow row in rows)
            {
                //First column is check box, no need to check and start with 1st index
                for (int column = 1; column < 5; column++)
                {
                    ClearCellHighlight(row, column);
                }
                // Column 3 also covers column 4, because the inch and mm diameters are checked as
                // a pair.
                for (int column = 1; column < 4; column++)
                {
                    // for combo box
                    if (column == 1)
                    {
                        ComboBox cb = dataGrid.Columns[column].GetCellContent(row) as ComboBox;
                        // The type column is read through its ComboBox text, since that column
                        // binds by TextBinding.
                        if (cb == null || string.IsNullOrWhiteSpace(cb.Text))
                        {
                            retVal = false;
                            isMandatoryFailed = true;
                            HighlightCell(row, column, ValidationType.Mandatory);
                        }
                    }
                    // for size
                    else if (column == 2)
                    {
                        TextBlock tb = dataGrid.Columns[column].GetCellContent(row) as TextBlock;
                        if (tb == null || string.IsNullOrWhiteSpace(tb.Text))
                        {
                            retVal = false;
                            isMandatoryFailed = true;
                            HighlightCell(row, column, ValidationType.Mandatory);
                        }
                        else
                            tb.Text = tb.Text.Trim();
                    }
                    // For Drill size
                    else
                    {
                        double sizeInch = 0.0, sizeMM = 0.0;
                        TextBlock tbDrillInch = dataGrid.Columns[column].GetCellContent(row) as TextBlock;
                        TextBlock tbDrillMM = dataGrid.Columns[column + 1].GetCellContent(row) as TextBlock;
                        // A row needs at least one of the two diameters. Both cells are
                        // highlighted when both are blank.
                        if ((tbDrillInch == null || string.IsNullOrWhiteSpace(tbDrillInch.Text)) && (tbDrillMM == null || string.IsNullOrWhiteSpace(tbDrillMM.Text)))
                        {
                            retVal = false;
                            isMandatoryFailed = true;
                            HighlightCell(row, column, ValidationType.Mandatory);
                            HighlightCell(row, column+1, ValidationType.Mandatory);
                        }
                        else
                        {
                            if (tbDrillInch != null)
                                double.TryParse(tbDrillInch.Text, out sizeInch);
                            if (tbDrillMM != null)
                                double.TryParse(tbDrillMM.Text, out sizeMM);
                            if(sizeInch > 0 && sizeMM == 0 && tbDrillMM != null)
                                tbDrillMM.Text = Math.Round(sizeInch * 25.4, 4, MidpointRounding.ToEven).ToString();
                            else if (sizeInch == 0 && sizeMM > 0 && tbDrillInch != null)
                                tbDrillInch.Text = Math.Round(sizeMM * 0.0393701, 3, MidpointRounding.ToEven).ToString();

                        }
                    }
                }
            }

            //Duplicate checking
            for (int i = 0; i < dataGrid.Items.Count - 2; i++)
            {
                for (int j = i + 1; j < dataGrid.Items.Count - 1; j++)
                {
                    // Two rows count as duplicates when type and size, joined with a space, match
                    // without regard to case. For example, "M6" + "1.0" and "m6" + "1.0" both give
                    // "m6 1.0" and are flagged together.
                    string valueI = (dataGrid.Items[i] as ThreadInfo).ThreadType + " " + (dataGrid.Items[i] as ThreadInfo).ThreadSize;
                    string valueJ = (dataGrid.Items[j] as ThreadInfo).ThreadType + " " + (dataGrid.Items[j] as ThreadInfo).ThreadSize;
                    if (string.Equals(valueI, valueJ, StringComparison.InvariantCultureIgnoreCase))
                    {
                        retVal = false;
                        isDuplicateCheckFailed = true;
                        int index = 0;
                        foreach (DataGridRow row in rows)
                        {
                            if (index == i)
                            {
                                HighlightCell(row, 1, ValidationType.Duplicate);
                                HighlightCell(row, 2, ValidationType.Duplicate);
                            }
                            if (index == j)
                            {
                                HighlightCell(row, 1, ValidationType.Duplicate);
                                HighlightCell(row, 2, ValidationType.Duplicate);
                            }
                            index++;
                        }
                    }
                }
            }
            if (retVal == false)
            {
                if (isMandatoryFailed)
                    mandatoryFailMessage = DFMMaterialProcessMapperGUI.Resources.MsgEmpty;
                if (isDuplicateCheckFailed)
                    duplicateFailMessage = DFMMaterialProcessMapperGUI.Resources.MsgDuplicate;
                if (isMandatoryFailed && isDuplicateCheckFailed)
                    andString = DFMMaterialProcessMapperGUI.Resources.MsgAnd;
                dataGrid.UnselectAll();
                // The format string takes the empty-value message, the joining word and the
                // duplicate message. The parts for checks that passed stay empty.
                DisplayStatusMessage(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgInvalidData, mandatoryFailMessage, andString, duplicateFailMessage), MessageType.Error);
            }

            return retVal;
        }

        /// <summary>
        /// Update data to database updated to db
        /// <returns>True or false</returns>
        /// </summary>
        private bool UpdateData()
        {
            bool retVal = false;
            bool isSuccess = false;
            int index = 0;
            // Nothing is written unless every row passes validation.
            if (ValidateInputData())
            {
                DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgUpdating + messageSuffix, MessageType.Information);
                try
                {
                    //deleting operations
                    string query = "SELECT * FROM ThreadData where 1=2";
                    DataTable dt = SQLiteHelper.ExecuteQuery(query);
                    while (index < globalinfo.Count)
                    {
                        DataGridRow row = dataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
                        CheckBox cBox = row == null ? null : FindVisualChild<CheckBox>(dataGrid.Columns[0].GetCellContent(row) as ContentPresenter);
                        // A row is dropped only if its box is still ticked and it was marked by
                        // the Delete button. A box ticked after the last Delete click is saved
                        // like any other row.
                        if (cBox != null && cBox.IsChecked == true && rowsToDelete.Contains(index))
                        {
                            ++index;
                            continue;
                        }
                        // This relies on the grid rows coming back in the same order as
                        // globalinfo, so that the running index points at the matching item.
                        ThreadInfo inInfo = globalinfo[index];
                        // Adding non deleted rows to be inserted back
                        dt.Rows.Add(new object[] { inInfo.ThreadType, inInfo.ThreadSize, inInfo.DrillDiameterInch, inInfo.DrillDiameterMM });
                        ++index;
                    }
                    string tableName = "ThreadData";
                    if (SQLiteHelper.BulkCopy(dt, tableName))
                    {
                        isSuccess = true;
                        // refresh the data in data grid
                        RefreshData();
                    }
                }
                catch (Exception)
                {
                    // The failure message appears only when the process is not running elevated.
                    if(IsAdminRightsAvailable() == false)
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB, MessageType.Error);
                }
                if (isSuccess)
                {
                    retVal = true;
                    // The change flag is cleared only after a successful write and refresh.
                    dataUpdated = false;
                    dataGrid.UnselectAll();
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgDBUpdateSuccess + messageSuffix, MessageType.Information);
                }
            }
            // Brings the window back to the front after any message box or status change raised
            // during the save.
            Activate();

            return retVal;
        }

        /// <summary>
        /// Deletes the selected records
        /// </summary>
        /// <returns></returns>
        private bool DeleteRecords()
        {
            int index = 0;
            List<int> indices = new List<int>();
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);
            foreach (DataGridRow row in rows)
            {
                CheckBox cBox = FindVisualChild<CheckBox>(dataGrid.Columns[0].GetCellContent(row) as ContentPresenter);
                if (cBox != null && cBox.IsChecked == true && rowsToDelete.Contains(index) )
                {
                    ComboBox cb = dataGrid.Columns[1].GetCellContent(row) as ComboBox;
                    TextBlock tb = dataGrid.Columns[2].GetCellContent(row) as TextBlock;
                    indices.Add(index);
                    List<string> list = new List<string>();
                    list.Add(cb.Text);
                    list.Add(tb.Text);
                    selecteditemfromlist.Add(list);
                }
                ++index;
            }
            DFMThreadDataWindowVM model = new DFMThreadDataWindowVM();
            model.ThreadInfoList = globalinfo;
            for (int i = 0; i < indices.Count; ++i)
            {
                int removeindex = indices[i];
                // Each earlier removal shifts the later items down by one, so the stored index is
                // reduced by the number already removed. For example, marked indices 2 and 5
                // remove positions 2 and then 4.
                removeindex -= i;
                ThreadInfo info = globalinfo[removeindex];
                if (info != null)
                {
                    model.ThreadInfoList.Remove(info);
                }
            }
            globalinfo = model.ThreadInfoList;
            return true;
        }



        /// <summary>
        /// Launch the help on Help button click
        /// </summary>
        /// <param name="sender">Help button</param>
        /// <param name="e">Event arguments</param>
        private void OnHelpClickEventHandler(object sender, RoutedEventArgs e)
        {
            GUIApp.OpenHelp(20020);
        }

        /// <summary>
        /// Check whether file is locked or not
        /// </summary>
        /// <param name="file">File info</param>
        /// <returns>Locked status</returns>
        private bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // FileShare.None makes the open fail while any other process holds the file, for
                // example while it is open in Excel. A missing file also lands in the catch and is
                // reported as locked.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Import handler when import button is clicked from UI
        /// </summary>
        /// <param name="sender">Import button</param>
        /// <param name="e">Events argumnet</param>
        private void OnImportClickHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                messagePrefix = DFMMaterialProcessMapperGUI.Resources.MsgImporting + " [";
                messageSuffix = "]";
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectImportFile, MessageType.Information);
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excel files |*.xls; *.xlsx";
                if (openFileDialog.ShowDialog() == true)
                {
                    string inFileName = openFileDialog.FileName;
                    // This check happens before the backup dialog, so a file that is open
                    // elsewhere is reported before the user is asked anything.
                    if (!IsFileLocked(new FileInfo(inFileName)))
                    {
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImporting, MessageType.Information);
                        // Ask for path to backup
                        string backUpPath = SelectExportFolder(true);

                        // Prompt use to cancel import process if no backup taken
                        if (string.IsNullOrEmpty(backUpPath))
                            DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImportAborted, MessageType.Error);
                        // if backup is succesfull start the import operation
                        else if (ExportData(backUpPath, true))
                            ImportData(inFileName);
                    }
                    else
                    {
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFileLocked, MessageType.Error);
                    }
                }
            }
            catch
            {
                // Report the failure if the database folder is not accessible
                string dbpath = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;
                // A failure is reported only when the database folder cannot be accessed. Any
                // other failure during import closes without a status message.
                if (!HasWriteAccessToFolder(Environment.GetEnvironmentVariable(dbpath)))
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB, MessageType.Error);
            }
            finally
            {
                // Resets the wrappers so that later status messages are no longer shown as part of
                // an import.
                messagePrefix = string.Empty;
                messageSuffix = string.Empty;
            }
        }

        /// <summary>
        /// Reads the data from the excel file and returns as datatable
        /// </summary>
        /// <param name="excelFile">File path</param>
        /// <param name="hasHeader">Has Header columns</param>
        /// <returns>Data table</returns>
        private DataTable GetThreadDataTableFromExcel(string excelFile, bool hasHeader = true)
        {
            try
            {
                //Check whether the database directory has write permissions
                string dbpath = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;
                // Import is refused unless the database folder, named by an environment variable
                // from resources, passes the access check.
                if (HasWriteAccessToFolder(Environment.GetEnvironmentVariable(dbpath)))
                {
                    DisplayStatusMessage("Reading import file...", MessageType.Information);
                    using (var excel = new ExcelPackage())
                    {
                        // The file is read through a stream into an empty package, so the workbook
                        // is only read and never saved back.
                        using (var stream = File.OpenRead(excelFile))
                        {
                            excel.Load(stream);
                        }
                        var worksheet = excel.Workbook.Worksheets.First();
                        var tbl = new DataTable();

                        //add columns to DataTable from header
                        foreach (var firstRowCell in worksheet.Cells[1, 1, 1, worksheet.Dimension.End.Column])
                        {
                            // With a header, the first row's text becomes the column names. Two
                            // equal or empty header cells can make Columns.Add throw, and the
                            // catch returns null.
                            tbl.Columns.Add(hasHeader
                                            ? firstRowCell.Text
                                            : string.Format("Column {0}",
                                                            firstRowCell.Start.Column));
                        }

                        var startRow = hasHeader ? 2 : 1;

                        //add rows to DataTable
                        for (int rowNum = startRow; rowNum <= worksheet.Dimension.End.Row; rowNum++)
                        {
                            var cellRange = worksheet.Cells[rowNum, 1, rowNum, worksheet.Dimension.End.Column];
                            var row = tbl.Rows.Add();
                            foreach (var rowCell in cellRange)
                            {
                                // EPPlus column numbers start at 1 while DataTable columns start
                                // at 0, hence the minus one. Text is used instead of Value, so
                                // numbers arrive as they are shown in the sheet.
                                row[rowCell.Start.Column - 1] = rowCell.Text;
                            }
                        }
                        return tbl;
                    }
                }
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB, MessageType.Error);
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Check the given datatable and mark the invalid rows with an error
        /// </summary>
        /// <param name="iDataTable">DataTabel</param>
        /// <returns>False if the table is missing or could not be checked</returns>
        private bool ValidateThreadTable(ref DataTable iDataTable)
        {
            try
            {
                if (iDataTable == null)
                    return false;
                bool retVal = true;

                foreach (DataRow row in iDataTable.Rows)
                {
                    // Check mandatory fields
                    if (string.IsNullOrWhiteSpace(row[0].ToString()) || string.IsNullOrWhiteSpace(row[1].ToString()))
                    {
                        // Flagging a row keeps the loop running, so the size checks below still
                        // run on it. The row stays excluded either way.
                        row.RowError = "error";
                    }
                    else
                    {
                        // Trimming the values
                        row.SetField(1, row[1].ToString().Trim());
                    }
                    bool isSizeInchBlank = string.IsNullOrWhiteSpace(row[2].ToString());
                    // Columns are read by position: 0 is type, 1 is size, 2 is inch and 3 is mm,
                    // whatever the header text says. A sheet with fewer than four columns throws,
                    // and the catch below makes the whole file count as invalid.
                    bool isSizeMMBlank = string.IsNullOrWhiteSpace(row[3].ToString()); ;

                    // If no size is provided as inch or mm or both
                    if (isSizeInchBlank && isSizeMMBlank)
                    {
                        row.RowError = "error";
                        continue;
                    }

                    double sizeInch, sizeMM;
                    double.TryParse(row[2].ToString(), out sizeInch);
                    double.TryParse(row[3].ToString(), out sizeMM);

                    // If a given size is not positive or not numeric
                    if ((sizeMM <= 0 && isSizeMMBlank == false) || ((sizeInch <= 0 && isSizeInchBlank == false)))
                    {
                        row.RowError = "error";
                        continue;
                    }
                    // If size is provided for one and other one is left blankl calcualte the values
                    // 1 inch = 25.4 mm, 1 mm = 0.0393701 inch
                    if (sizeInch > 0 && sizeMM == 0)
                        row.SetField(3, Math.Round(sizeInch * 25.4, 4, MidpointRounding.ToEven).ToString());
                    else if (sizeInch == 0 && sizeMM > 0)
                        row.SetField(2, Math.Round(sizeMM * 0.0393701, 3, MidpointRounding.ToEven).ToString());
                }

                return retVal;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Gets valid datatable by importing the rows without errors and duplicates from intable
        /// </summary>
        /// <param name="iDataTable">Input datatable</param>
        /// <returns>Valid datatable</returns>
        private DataTable GetValidTable(DataTable iDataTable)
        {
            DataTable retTable = iDataTable.Clone();
            // Rows with the same type and size in the imported sheet break this constraint.
            // ImportRow then throws ConstraintException, which is caught below, so the first
            // occurrence is kept and later ones are skipped.
            UniqueConstraint unique = new UniqueConstraint(new[] { retTable.Columns[0], retTable.Columns[1] });
            retTable.Constraints.Add(unique);
            DFMThreadDataWindowVM model = this.DataContext as DFMThreadDataWindowVM;
            foreach (DataRow dr in iDataTable.Rows)
            {
                // Rows that ValidateThreadTable flagged with a RowError are left out of the import
                // without any message.
                if (dr.HasErrors == false)
                {
                    try
                    {
                        retTable.ImportRow(dr);
                    }
                    catch (ConstraintException)
                    {
                    }
                }
            }
            return retTable;
        }

        /// <summary>
        /// Import the excel to the application. User will be informed about the file to be read
        /// </summary>
        /// <param name="excelFile">Excel file name</param>
        private void ImportData(string excelFile)
        {
            DataTable dt = GetThreadDataTableFromExcel(excelFile);
            if (ValidateThreadTable(ref dt))
            {
                DataTable validTable = GetValidTable(dt);
                string tableName = "ThreadData";
                if (SQLiteHelper.BulkCopy(validTable, tableName))
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImportSuccess, MessageType.Information);
                    RefreshData();
                }
            }
            else
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgInvalidImportFile, MessageType.Error);
            }
        }

        /// <summary>
        /// Gets the data from the database and refreshes the Data grid data
        /// </summary>
        private void RefreshData()
        {
            DFMThreadDataWindowVM model = this.DataContext as DFMThreadDataWindowVM;
            if (model == null)
            {
                model = new DFMThreadDataWindowVM();
                this.DataContext = model;
            }
            try
            {
                ObservableCollection<ThreadInfo> info = new ObservableCollection<ThreadInfo>();
                string query = "SELECT * FROM ThreadData";
                DataTable dt = SQLiteHelper.ExecuteQuery(query); ;
                List<string> recordedThreadTypes = new List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    ThreadInfo modeldata = new ThreadInfo();
                    modeldata.ThreadType = row[0].ToString();
                    modeldata.ThreadSize = row[1].ToString();
                    modeldata.DrillDiameterInch = row[2].ToString();
                    modeldata.DrillDiameterMM = row[3].ToString();
                    // Each distinct thread type is recorded once, in the order it is first seen in
                    // the database.
                    if (!recordedThreadTypes.Contains(row[0].ToString())) recordedThreadTypes.Add(row[0].ToString());
                    info.Add(modeldata);
                }
                // The Thread Type column lists the default types and, once each, the stored ones.
                model.SupportedType = recordedThreadTypes.Except(model.SupportedType).ToList();
                // for sorting 
                var sortableList = new ObservableCollection<ThreadInfo>(info.OrderBy(n => n.ThreadType).ThenBy(n => n.DrillDiameterInch).ToList());
                model.ThreadInfoList = sortableList;
                globalinfo = sortableList;
                model.OnPropertyChanged("ThreadInfoList");
                // Post processing when all items are refreshed
                Dispatcher.BeginInvoke(DispatcherPriority.Render, (Action)(() => dataGrid_Loaded(null,null)));
            }
            catch (Exception)
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgRefreshFailed, MessageType.Error);
            }
        }



        /// <summary>
        /// Acccept on decimal and numbers only 
        /// </summary>
        private void tb_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            // Defining regular expression for checking unwanted characters
            Regex reg = new Regex("[^0-9.]+");
            if (txtBox != null)
            {
                // An empty box never counts as invalid, so clearing a value is always allowed.
                if (reg.IsMatch(txtBox.Text) == true && txtBox.Text != "")
                {
                    // If error then remove the last entered character
                    txtBox.Text = txtBox.Text.Substring(0, txtBox.Text.Length - 1);
                    // Moves the caret to the end so typing continues after the trimmed text.
                    txtBox.CaretIndex = txtBox.Text.Length;
                }

            }
        }


        private void txtTest_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Walks the rows of the data grid once the data is loaded and refreshes the layout
        /// </summary>
        /// <param name="sender">Data grid</param>
        /// <param name="e">Event arguments</param>
        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);
            int index = 0;
            int column = 0;
            bool isVmListLoaded = false;
            for (int i = 0; i < dataGrid.Items.Count; ++i)
            {
                DataGridRow row = dataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    column = 0;
                    foreach (DataGridColumn col in dataGrid.Columns)
                    {
                        var content = col.GetCellContent(row) as ContentPresenter;
                        if (content is ContentPresenter)
                        {
                            if (isVmListLoaded && index < globalinfo.Count)
                            {
                                ContentPresenter presenter = col.GetCellContent(row) as ContentPresenter;
                                column++;
                            }
                        }
                        isVmListLoaded = true;
                    }
                    isVmListLoaded = false;
                }
                ++index;
            }

            dataGrid.UpdateLayout();
        }

        /// <summary>
        /// Checks whether the given folder has write access or not
        /// </summary>
        /// <param name="folderPath">Folder path to be validated</param>
        /// <returns>true if Access is there else false</returns>
        private bool HasWriteAccessToFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return false; // an unset database folder variable
            try
            {
                // Attempt to get a list of security permissions from the folder. 
                // This will raise an exception if the path is read only or do not have access to view the permissions. 
                var acl = Directory.GetAccessControl(folderPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Selects the path to save the backup/Export file
        /// </summary>
        /// <returns></returns>
        private string SelectExportFolder(bool isBackup)
        {
            if (isBackup)
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectBackupLocation, MessageType.Information);
            else
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectExportLocation, MessageType.Information);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx";
            // The timestamp in the default file name keeps successive backups and exports from
            // overwriting each other.
            if (isBackup)
                saveFileDialog.FileName = "DFMThreadData_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
            else
                saveFileDialog.FileName = "DFMThreadData_Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
            if (saveFileDialog.ShowDialog() == true)
            {
                if (!HasWriteAccessToFolder((Path.GetDirectoryName(saveFileDialog.FileName))))
                {
                    // Offers to pick another location. Choosing Yes asks again, and this repeats
                    // until a folder passes the check or the user answers No.
                    if (MessageBox.Show(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgBackupFolderSelect, " ", " "), Title, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        return SelectExportFolder(isBackup);
                    else
                        return string.Empty;
                }
                else
                    return saveFileDialog.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// On export button click event handler, prompts user for destination location
        /// </summary>
        /// <param name="sender">Export Button</param>
        /// <param name="e">Event arguments</param>
        private void OnExportClickHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                messagePrefix = DFMMaterialProcessMapperGUI.Resources.MsgExporting + " [";
                messageSuffix = "]";
                string filePath = SelectExportFolder(false);
                if (string.IsNullOrEmpty(filePath))
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExportAborted, MessageType.Error);
                else
                    ExportData(filePath, false);
            }
            finally
            {
                messagePrefix = string.Empty;
                messageSuffix = string.Empty;
            }
        }

        /// <summary>
        /// Export data on selecting ok, This function backups/exports the datgrid data to the selected path
        /// </summary>
        /// <param name="filePath">Backup/export exel file path</param>
        /// <param name="isBackup">Is this a Export or backup?</param>
        /// <returns>True or false</returns>
        private bool ExportData(string filePath, bool isBackup)
        {
            bool retVal = false;
            bool isSaveRequired = true;
            MessageBoxResult result = MessageBoxResult.No;
            if (dataUpdated)
                result = MessageBox.Show(DFMMaterialProcessMapperGUI.Resources.MsgSaveExistingChanges, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            // Export reads from the database, not from the grid, so unsaved edits are offered for
            // saving first. If the save fails or the user picks Cancel, nothing is written.
            if (result == MessageBoxResult.Yes)
            {
                if (!UpdateData())
                    isSaveRequired = false;
            }
            else if (result == MessageBoxResult.Cancel)
                isSaveRequired = false;
            if (isSaveRequired)
            {
                if (isBackup)
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgBackingUp + messageSuffix, MessageType.Information);
                else
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExporting, MessageType.Information);
                try
                {
                    string query = string.Format("SELECT * FROM ThreadData");
                    DataTable exportTable = SQLiteHelper.ExecuteQuery(query);
                    FileInfo fileInfo = new FileInfo(filePath);
                    using (var package = new ExcelPackage(fileInfo))
                    {
                        // Delete if already existing sheets are available in the file
                        while (package.Workbook.Worksheets.Count > 0)
                            package.Workbook.Worksheets.Delete(1);
                        var ws = package.Workbook.Worksheets.Add("ThreadSize");
                        // The column names go into row 1, which matches the header row that import
                        // skips. The column order matches the positions import reads.
                        ws.Cells["A1"].LoadFromDataTable(exportTable, true);
                        package.Save();
                        if (isBackup)
                            DisplayStatusMessage(messagePrefix + string.Format(DFMMaterialProcessMapperGUI.Resources.MsgBackupSuccess, filePath) + messageSuffix, MessageType.Information);
                        else
                        {
                            DisplayStatusMessage(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgExportSuccess, filePath), MessageType.Information);
                            try
                            {
                                // Opens the exported file with its associated program. A failure
                                // here is ignored because the file has already been saved.
                                System.Diagnostics.Process.Start(filePath);
                            }
                            catch { }
                        }
                        retVal = true;
                    }
                }
                catch (Exception)
                {
                    if (isBackup)
                        DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgExportFailed + messageSuffix, MessageType.Error);
                    else
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExportFailed, MessageType.Error);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Checks whether Admin rights available or not
        /// </summary>
        /// <returns>Returns true if Admin rights are available, else false</returns>
        private static bool IsAdminRightsAvailable()
        {
            try
            {
                // The identity is disposed once the role check is done. Any failure in the check
                // counts as no admin rights.
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    return principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
