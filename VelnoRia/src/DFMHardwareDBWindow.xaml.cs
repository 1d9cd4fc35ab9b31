/*
 * Edits a hardware table in a WPF grid whose rows are HardwareDBData items held by a VelnoRiaVM,
 * and moves that table between the grid, spreadsheet or CSV files, and the database. File reading
 * and writing and duplicate detection go through classes loaded by reflection from DLLs next to
 * the executing assembly, so each call is looked up by method name and falls back to a default
 * when it fails. Each item carries one EntryType flag per cell that records a duplicate, error or
 * blank state. Cell colors are painted from these flags as rows load, and the flags are counted
 * again before update and export. IntialiseHardwareDBWindow must run before anything else, because
 * it calls InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace VelnoRia
{
    /// <summary>
    /// Interaction logic for DFMHardwareDBWindow.xaml
    /// </summary>
    public partial class DFMHardwareDBWindow : Window
    {
        /// <summary>
        /// Created anew for each import. Its DoWork marshals the whole import onto the UI
        /// dispatcher, and its completion handler closes the progress window that btnImport_Click
        /// blocks on.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Spreadsheet helper instance that the CreateExcel*Instance methods replace. The
        /// reflective Import, Export, GetMissingColumns and Close calls that follow all act on it.
        /// CloseExcel does nothing while it is null.
        /// </summary>
        private Object excelInstance = null;
        /// <summary>
        /// Created again by each duplicate check in GetDuplicateDataList, then used for that one
        /// DuplicateDataExists call.
        /// </summary>
        private Object validationInstance = null;
        /// <summary>
        /// Stays null when the DLL file is missing or the type name is not found in it. Every
        /// reflective call on it then throws inside its own catch: import validation returns false,
        /// and ExportData rethrows so the caller can report a failed export.
        /// </summary>
        private System.Type excelClass = null;
        private System.Type validationClass = null;
        /// <summary>
        /// Modal window shown while the worker runs. CheckCancelEvent polls its IsCancelled flag
        /// between import steps.
        /// </summary>
        private ProgressBar progressBar;
        private IntPtr m_inOwner = IntPtr.Zero;
        /// <summary>
        /// Set when a file is picked. PreImportValidationSuceeded reads it, and Export uses it to
        /// place a backup. It is emptied after PostImportValidation or when btnImport_Click fails.
        /// </summary>
        private string excelImportFile = string.Empty;
        /// <summary>
        /// Button1_click means Overwrite and Button2_click means Add. It stays None when the grid
        /// was empty and no prompt was shown, which makes Worker_DoWork overwrite without taking a
        /// backup.
        /// </summary>
        private CustomMessageBox.ResultType msgBoxResult = CustomMessageBox.ResultType.None;
        /// <summary>
        /// The one inner list of the include list handed to the validation helper's
        /// DuplicateDataExists.
        /// </summary>
        private List<string> mandatoryColumnNames = new List<string>() { Properties.Resources.HardwareDBName };
        /// <summary>
        /// These three brushes are told apart by Color value in TextBox_TextChanged and
        /// ClearDuplicateRowsHighlight, so their colors must stay distinct.
        /// </summary>
        private Brush duplicateCellColor = new SolidColorBrush(Color.FromRgb(165, 149, 237));
        private Brush errorCellColor = new SolidColorBrush(Colors.PapayaWhip);
        private Brush blankCellColor = new SolidColorBrush(Color.FromRgb(255, 255, 204));
        private DataGridCell lastSelectedCell = null;
        /// <summary>
        /// True while only rows with a non-None flag are shown. Ctrl+E toggles it, and
        /// Worker_DoWork and grdHardwareDB_LoadingRow read it.
        /// </summary>
        private bool errorView = false;
        /// <summary>
        /// Both counts are recomputed from the flags by GetErrorBlankCellsCount and reset to zero
        /// by ClearCellsHighlight. PreUpdateCheck, Export and the import read them.
        /// </summary>
        private int errorCellCount = 0;
        private int blankCellCount = 0;
        /// <summary>
        /// Grid contents taken during an import, just before the grid is changed. The completion
        /// handler restores it after a cancel; null means no snapshot was taken.
        /// </summary>
        private DataTable beforeImportDT = null;
        /// <summary>
        /// Passed to the spreadsheet helper as the second argument of PreImportValidationSuceeded.
        /// </summary>
        private int TOTAL_DATA_GRIDS = 1;
        /// <summary>
        /// These indexes match the positions in CreateHardwareDBColumns: Diameter is 5, HWLength is
        /// 6 and PreferredStatus is 8. ValidateData uses them to find the cell to mark.
        /// </summary>
        private int DIAMETER_COLUMN_INDEX = 5;
        private int LENGTH_COLUMN_INDEX = 6;
        private int STATUS_COLUMN_INDEX = 8;
        /// <summary>
        /// Set for the whole ShowErrorCells loop. While it is set, the deferred recoloring in
        /// grdHardwareDB_LoadingRow returns early and the immediate visibility step is skipped.
        /// </summary>
        private bool errorViewInProgress = false;
        public DFMHardwareDBWindow(IntPtr inOwner)
        {
            // Only stores the handle. The grid and its columns do not exist until
            // IntialiseHardwareDBWindow calls InitializeComponent.
            m_inOwner = inOwner;
        }

        /// <summary>
        /// Must be called once before the window is shown. Repeated calls would add the eleven
        /// columns again. IsOlderDB hides the thread type column.
        /// </summary>
        public void IntialiseHardwareDBWindow(ObservableCollection<HardwareDBData> inHardwareDBData,
            bool IsOlderDB = false)
        {
            InitializeComponent();

            List<Tuple<string, string>> columnInfoList = new List<Tuple<string, string>>();
            // Fills the list with header and binding-path pairs in a fixed order, and
            // AddDataGridColumns turns each pair into a column at the same index.
            CreateHardwareDBColumns(ref columnInfoList);
            AddDataGridColumns(columnInfoList);
            if (IsOlderDB)
            {
                // Index 3 is the ThreadType column added by CreateHardwareDBColumns. Once hidden,
                // IsColumnVisible(3) is false, so HighlightBlankCells never flags that column as
                // blank and the blank counts skip it.
                DataGridColumn col = grdHardwareDB.Columns[3];
                if (col != null)
                {
                    col.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            VelnoRiaVM viewModel = new VelnoRiaVM();
            // Binds a copy sorted by HardwareName. Every index-based method in this window refers
            // to this sorted order, not to the caller's collection order.
            viewModel.HardwareDBDataList = new ObservableCollection<HardwareDBData>(inHardwareDBData.OrderBy(hw => hw.HardwareName).ToList());
            grdHardwareDB.ItemsSource = viewModel.HardwareDBDataList;
            this.DataContext = viewModel;

            viewModel.AddEmptyRows();

            // load excel utility pre requisits
            LoadExcelUtility();

            // load data validation pre requisits
            LoadDataValidationUtility();
        }

        /// <summary>
        /// gets the dfm DLLs folder location
        /// </summary>
        /// <returns></returns>
        private string GetDFMDllFolderLocation()
        {
            // Returns the folder of the executing assembly's file, where both helper DLLs are
            // looked for. An empty string makes both loaders skip loading.
            System.Reflection.Assembly curAssembly = null;
            curAssembly = Assembly.GetExecutingAssembly();
            if (null == curAssembly) return string.Empty;

            string codeBasePath = curAssembly.Location;
            string bindingFolderPath = System.IO.Path.GetDirectoryName(codeBasePath);
            return bindingFolderPath;
        }

        private void LoadExcelUtility()
        {
            string bindingFolderPath = GetDFMDllFolderLocation();
            if (!String.IsNullOrEmpty(bindingFolderPath))
            {
                // A missing file only leaves excelClass null. A file that exists but fails in
                // LoadFrom throws out of IntialiseHardwareDBWindow.
                string excelUtilityDLLFilePath = System.IO.Path.Combine(bindingFolderPath, "PelreDor.dll");
                if (System.IO.File.Exists(excelUtilityDLLFilePath))
                {
                    System.Reflection.Assembly excelAssembly = System.Reflection.Assembly.LoadFrom(excelUtilityDLLFilePath);
                    // GetType without a throw flag returns null for an unknown type name, which
                    // gives the same null fallback as a missing DLL.
                    excelClass = excelAssembly.GetType("PelreDor.ExcelHelper");
                }
            }
        }

        private void LoadDataValidationUtility()
        {
            string bindingFolderPath = GetDFMDllFolderLocation();
            if (!String.IsNullOrEmpty(bindingFolderPath))
            {
                // Same lookup as LoadExcelUtility. Failure leaves validationClass null, and
                // GetDuplicateDataList then returns an empty list, so no duplicates are ever
                // reported.
                string dataValidationDLLFilePath = System.IO.Path.Combine(bindingFolderPath, "QuaraNex.dll");
                if (System.IO.File.Exists(dataValidationDLLFilePath))
                {
                    System.Reflection.Assembly validationAssembly = 
                        System.Reflection.Assembly.LoadFrom(dataValidationDLLFilePath);
                    validationClass = validationAssembly.GetType("QuaraNex.Validation");
                }
            }
        }

        private void CreateHardwareDBColumns(ref List<Tuple<string, string>> columnInfoList)
        {
            // Each pair is header text and a binding path on HardwareDBData. The order fixes
            // column indexes 0 to 10, which the display-index switch in TextBox_TextChanged,
            // HighlightBlankCells, ValidateData and grdHardwareDB_LoadingRow all hard-code.
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBName, "HardwareName"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBType, "HardwareType"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBHeadType, "HeadType"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBThreadType,"ThreadType"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBSize, "HThread"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBDiameter, "Diameter"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBLength, "HWLength"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBMaterial, "HWMaterial"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBPreferredStatus,"PreferredStatus"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBPreferredHardware,"PreferredHardware"));
            columnInfoList.Add(new Tuple<string, string>(Properties.Resources.HardwareDBRemark, "Remark"));
        }

        /// <summary>
        /// Clears a cell's error or blank state as soon as its edited text becomes acceptable. The
        /// state is read from the cell's current background color, and both the cell color and the
        /// matching EntryType flag on the row item are reset.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                DataGridCell gridCell = FindParent<DataGridCell>(txtBox);
                if (gridCell != null)
                {
                    var column = gridCell.Column;
                    // The background is the only marker of state here. A cell whose color was set
                    // by SetErrorCell or the blank highlight counts as flagged, and any other
                    // brush leaves the edit unchecked.
                    var orgBackColor = gridCell.Background as SolidColorBrush;
                    DataGridRow dataGridRow = FindParent<DataGridRow>(gridCell);
                    // check if gridrow.item is not null and check if gridrow.item is HardwareDBData
                    var hardwareData = new HardwareDBData();
                    // The fresh HardwareDBData above means the flag writes below need no null
                    // checks. When the row has no HardwareDBData item, those writes land on a
                    // detached object and the grid is unaffected.
                    if (dataGridRow != null && dataGridRow.Item != null && dataGridRow.Item is HardwareDBData)
                        hardwareData = dataGridRow.Item as HardwareDBData;

                    // Set Error cell color correction
                    if (orgBackColor != null && ((SolidColorBrush)errorCellColor).Color == orgBackColor.Color)
                    {
                        // Numeric columns leave the error state only for text that parses as a
                        // double.
                        if (column != null && (column.Header.ToString() == Properties.Resources.HardwareDBDiameter ||
                            column.Header.ToString() == Properties.Resources.HardwareDBLength))
                        {
                            //validate data to check if double
                            string strVal = txtBox.Text;
                            // The parsed value is discarded; TryParse is used only as a test.
                            // Under a culture that groups thousands with commas, "1,5" parses as
                            // 15, which is why any text containing a comma stays an error.
                            double doubleVal = 0.0;

                            // If it is a valid numeric then reset value to none.
                            // MSLN-89796: ',' is also parsed as double so added that condition also.
                            if (Double.TryParse(strVal, out doubleVal) && strVal.IndexOf(',') == -1)
                            {
                                // Only the Diameter or HWLength flag is reset. The flag of every
                                // other column is left as it was.
                                ResetErrorCell(gridCell);
                                if (column.Header.ToString() == Properties.Resources.HardwareDBDiameter)
                                    hardwareData.DiameterEntryType = EntryType.None;
                                else if (column.Header.ToString() == Properties.Resources.HardwareDBLength)
                                    hardwareData.HWLengthEntryType = EntryType.None;
                            }
                        }
                        else if (column != null && column.Header.ToString() == Properties.Resources.HardwareDBPreferredStatus)
                        {
                            // Preferred status leaves the error state only for a single Y or N in
                            // either case, the same rule ValidateData applies.
                            string strVal = txtBox.Text;
                            if (strVal.Equals("Y", StringComparison.OrdinalIgnoreCase) ||
                                strVal.Equals("N", StringComparison.OrdinalIgnoreCase))
                            {
                                ResetErrorCell(gridCell);
                                if (hardwareData.PreferredStatusEntryType == EntryType.Error)
                                    hardwareData.PreferredStatusEntryType = EntryType.None; 
                            }
                        }
                    }
                    else if (orgBackColor != null && ((SolidColorBrush)blankCellColor).Color == orgBackColor.Color)
                    {
                        // A blank cell recovers on any non-empty text; its content is not checked.
                        if (!String.IsNullOrEmpty(txtBox.Text))
                        {
                            ResetBlankCell(gridCell);
                            // The display index picks the flag to reset. This matches the order
                            // the columns were added only while the user has not reordered the
                            // columns.
                            int colDisplayIndex = gridCell.Column.DisplayIndex;
                            if (colDisplayIndex > -1)
                            {
                                if (colDisplayIndex == 0) { hardwareData.HardwareNameEntryType = EntryType.None; }
                                else if (colDisplayIndex == 1) { hardwareData.HardwareTypeEntryType = EntryType.None; }
                                else if (colDisplayIndex == 2) { hardwareData.HeadTypeEntryType = EntryType.None; }
                                else if (colDisplayIndex == 3) { hardwareData.ThreadTypeEntryType = EntryType.None; }
                                else if (colDisplayIndex == 4) { hardwareData.HThreadEntryType = EntryType.None; }
                                else if (colDisplayIndex == 5)
                                {
                                    hardwareData.DiameterEntryType = EntryType.None;
                                }
                                else if (colDisplayIndex == 6) { hardwareData.HWLengthEntryType = EntryType.None; }
                                else if (colDisplayIndex == 7) { hardwareData.HWMaterialEntryType = EntryType.None; }
                                else if (colDisplayIndex == 8)
                                {
                                    hardwareData.PreferredStatusEntryType = EntryType.None;
                                }
                                else if (colDisplayIndex == 9) { hardwareData.PreferredHardwareEntryType = EntryType.None; }
                                else if (colDisplayIndex == 10) { hardwareData.RemarkEntryType = EntryType.None; }
                            }
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Filters each keystroke before it reaches the editing box. Setting e.Handled drops the
        /// typed text.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (txtBox != null && dataContext != null)
            {
                DataGridCell gridCell = FindParent<DataGridCell>(txtBox);
                if (gridCell != null)
                {
                    var column = gridCell.Column;
                    if (column != null && (column.Header.ToString() == Properties.Resources.HardwareDBDiameter ||
                        column.Header.ToString() == Properties.Resources.HardwareDBLength))
                    {
                        // Only the incoming characters in e.Text are checked, not the text the box
                        // would hold after them.
                        if (!dataContext.IsValidDouble(e.Text))
                        {
                            e.Handled = true;
                        }
                    }
                    else if (column != null && column.Header.ToString() == Properties.Resources.HardwareDBPreferredStatus)
                    {
                        // Limits status entry to one character. In an empty box only Y or N is
                        // accepted, and once the box holds a character all further input is
                        // refused. For example, typing "y" is accepted, and a following "e" is
                        // dropped.
                        if (txtBox.Text.Length > 0) { e.Handled = true; }
                        else if (txtBox.Text.Length == 0)
                        {
                            if (!e.Text.Equals("Y", StringComparison.OrdinalIgnoreCase) &&
                                !e.Text.Equals("N", StringComparison.OrdinalIgnoreCase))
                                e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one text column per pair. Star width of 1 gives every column an equal share of
        /// the grid width.
        /// </summary>
        private void AddDataGridColumns(List<Tuple<string, string>> pColumns)
        {
            foreach (var tuple in pColumns)
            {
                string header = tuple.Item1;
                string bindingPath = tuple.Item2;
                var col = new DataGridTextColumn
                {
                    Header = header,
                    Binding = new Binding(bindingPath),
                    Width = new DataGridLength(1, DataGridLengthUnitType.Star)
                };
                grdHardwareDB.Columns.Add(col);
            }
        }

        /// <summary>
        /// Builds the warning text shared by update and export, each part ending in a space. For
        /// example, counts of 2 duplicates, 1 error and 3 blanks give the duplicate text formatted
        /// with 2, the single-error text, and the blank text formatted with 3. All zeros give an
        /// empty string, which Export treats as nothing to report.
        /// </summary>
        private string GetErrorString(int duplicateCount, int errorCount, int blankCount)
        {
            string errorMessage = string.Empty;
            if (duplicateCount > 0)
            {
                errorMessage += string.Format(Properties.Resources.StringDuplicatePresent, duplicateCount) + " ";
            }
            if (errorCount == 1)
            {
                errorMessage += string.Format(Properties.Resources.StringSingleErrorCellPresnt) + " ";
            }
            else if (errorCount > 1)
            {
                errorMessage += string.Format(Properties.Resources.StringErrorCellsPresnt, errorCount) + " ";
            }
            if (blankCount == 1)
            {
                errorMessage += string.Format(Properties.Resources.StringSingleBlankCellPresnt) + " ";
            }
            else if (blankCount > 1)
            {
                errorMessage += string.Format(Properties.Resources.StringBlankCellsPresnt, blankCount) + " ";
            }

            return errorMessage;
        }

        /// <summary>
        /// Returns whether the database update may go ahead. Duplicate names always block it. Error
        /// or blank cells block it unless the user picks Update in the prompt.
        /// </summary>
        private bool PreUpdateCheck()
        {
            // Removes earlier duplicate marks first, so the count and highlights below reflect
            // only the current rows.
            ClearDuplicateRowsHighlight();
            DataTable updateDataTable = GetDataTableFromDataGrid();
            // Blank marks go on before the duplicate marks. A blank name cell that also belongs to
            // a duplicate group is then changed to Duplicate by HighlightDuplicateRows and is no
            // longer counted as blank.
            HighlightBlankCells();

            List<List<int>> duplicateRows = GetDuplicateDataList(updateDataTable);
            int dupCount = duplicateRows.Count;
            if (dupCount > 0)
                HighlightDuplicateRows(duplicateRows);
            // The counts must be read after both highlight passes, because they are tallied from
            // the flags those passes set.
            GetErrorBlankCellsCount();

            string messageBeforeUpdation = GetErrorString(dupCount, errorCellCount, blankCellCount);
            if (dupCount > 0)
            {
                messageBeforeUpdation += Properties.Resources.StringRemoveDuplicates;
                System.Windows.MessageBox.Show(messageBeforeUpdation, 
                    Properties.Resources.TitleUpdateDB, MessageBoxButton.OK);
                return false;
            }
            else
            {
                if (errorCellCount > 0 || blankCellCount > 0)
                {
                    messageBeforeUpdation += Properties.Resources.StringUpdateMessage;

                    // Button1 is Update and returns true. Button2 is Ok and returns false. Closing
                    // the box leaves the result None, which also returns false.
                    var msgResult = new CustomMessageBox(this, Properties.Resources.TitleUpdateDB, messageBeforeUpdation, 
                        "Update", "Ok");
                    msgResult.ShowDialog();
                    if (msgResult.Result == CustomMessageBox.ResultType.None) { return false; }
                    else if (msgResult.Result == CustomMessageBox.ResultType.Button1_click) { return true; }
                    else if (msgResult.Result == CustomMessageBox.ResultType.Button2_click) { return false; }
                }
                // Reached with no duplicates, errors or blanks, or after a result that matched
                // none of the three branches.
                return true;
            }
        }
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The write check uses the folder named by the database directory environment
            // variable. If that variable is unset or empty, the update is reported as failed.
            if (!PreUpdateCheck()) { return; }
            // Each flag starts true and is changed only by an attempted step, so an empty list
            // never marks the update as failed.
            bool succRem = true, succEdit = true, succAdd = true;
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext != null)
            {
                // get HardwareDB.db path from the Environment var
                string envVar = Properties.Resources.EnvVarDFMProDatabaseDir;
                bool write = HasWriteAccessToFolder(
                    System.Environment.GetEnvironmentVariable(envVar));
                if (!write)
                {
                    DisplayStatusBarMessage(Properties.Resources.MsgFailUpdateDB);
                }
                else
                {
                    // these three lists are mutually exclusive, comparison and categorization is done once
                    List<HardwareDBData> initialList = new List<HardwareDBData>();
                    // The stored list is compared with the grid's current items to sort them into
                    // deleted, edited and new records.
                    GUIApp.GetHardwareDBList(ref initialList);

                    List<HardwareDBData> editedList = new List<HardwareDBData>();
                    List<HardwareDBData> deletedList = new List<HardwareDBData>();
                    List<HardwareDBData> newlyAddedList = new List<HardwareDBData>();

                    dataContext.GetEditedDeletedFastenerList(initialList, ref editedList, ref deletedList);
                    dataContext.GetNewlyAddedFastenerList(initialList, ref newlyAddedList);

                    // Deletions are written first, then edits, then additions. Every step runs
                    // even if an earlier one failed.
                    if (deletedList.Count > 0)
                        succRem = GUIApp.RemoveDeletedHardwareData(deletedList);

                    if (editedList.Count > 0)
                        succEdit = GUIApp.InsertEditedHardware(editedList);

                    if (newlyAddedList.Count > 0)
                        succAdd = GUIApp.AddNewHardware(newlyAddedList);

                    // The stored list is refreshed only when something was written, so the next
                    // update compares against what was just saved.
                    if (deletedList.Count > 0 || editedList.Count > 0 || newlyAddedList.Count > 0)
                        GUIApp.UpdateInitialList();

                    if (deletedList.Count == 0 && editedList.Count == 0 && newlyAddedList.Count == 0)
                    {
                        // Nothing differed from the stored list, so no database call was made.
                        if (write) DisplayStatusBarMessage(Properties.Resources.MsgNoRecordUpdated);
                        else DisplayStatusBarMessage(Properties.Resources.MsgFailUpdateDB);
                    }
                    else
                    {
                        if (succRem == false || write == false || succEdit == false || succAdd == false)
                            DisplayStatusBarMessage(Properties.Resources.MsgFailUpdateDB);
                        else DisplayStatusBarMessage(Properties.Resources.MsgSuccessUpdateDB);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole list with the table's rows, looked up by the English column names
        /// that GetDataTableFromDataGrid uses. A missing column makes the indexer throw. A DBNull
        /// cell turns into an empty string through ToString.
        /// </summary>
        private void OverwriteDataGridValues(DataTable dataTable)
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext != null)
            {
                dataContext.HardwareDBDataList.Clear();
                foreach (DataRow row in dataTable.Rows)
                {
                    HardwareDBData hardwareData = new HardwareDBData();
                    hardwareData.HardwareName = row["Hardware Name"].ToString();
                    hardwareData.HardwareType = row["Hardware Type"].ToString();
                    hardwareData.HeadType = row["Head Type"].ToString();
                    hardwareData.ThreadType = row["Thread Type"].ToString();
                    hardwareData.HThread = row["Size"].ToString();
                    hardwareData.Diameter = row["Diameter"].ToString();
                    hardwareData.HWLength = row["Length"].ToString();
                    hardwareData.HWMaterial = row["Material"].ToString();
                    hardwareData.PreferredStatus = row["Preferred Status"].ToString();
                    hardwareData.PreferredHardware = row["Preferred Hardware"].ToString();
                    hardwareData.Remark = row["Remark"].ToString();
                    dataContext.HardwareDBDataList.Add(hardwareData);
                }
                // New rows are added again after the refill because Clear removed them.
                dataContext.AddEmptyRows();
            }
        }

        /// <summary>
        /// Writes the imported rows into the items that follow the last filled row, reusing
        /// existing empty rows and adding new items once they run out. For example, with 10 items,
        /// the last filled at index 6 and 5 imported rows, items 7, 8 and 9 are overwritten and
        /// items 10 and 11 are added.
        /// </summary>
        private void AppendImportedData(DataTable dataTable)
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext != null)
            {
                // update empty rows
                int lastFilledRowIndex = dataContext.GetLastFilledRowIndex();
                int index = lastFilledRowIndex + 1;

                // append rows from table
                foreach (DataRow row in dataTable.Rows)
                {
                    // if the grid has no empty rows, then add them
                    if (index >= dataContext.HardwareDBDataList.Count) { dataContext.HardwareDBDataList.Add(new HardwareDBData()); }
                    HardwareDBData hardwareData = dataContext.HardwareDBDataList[index];
                    hardwareData.HardwareName = row["Hardware Name"].ToString();
                    hardwareData.HardwareType = row["Hardware Type"].ToString();
                    hardwareData.HeadType = row["Head Type"].ToString();
                    hardwareData.ThreadType = row["Thread Type"].ToString();
                    hardwareData.HThread = row["Size"].ToString();
                    hardwareData.Diameter = row["Diameter"].ToString();
                    hardwareData.HWLength = row["Length"].ToString();
                    hardwareData.HWMaterial = row["Material"].ToString();
                    hardwareData.PreferredStatus = row["Preferred Status"].ToString();
                    
                    hardwareData.PreferredHardware = row["Preferred Hardware"].ToString();
                    hardwareData.Remark = row["Remark"].ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// Asks for a file, asks whether to overwrite or append when the grid already has data, and
        /// then blocks on the modal progress window while the worker runs the import.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new worker is built for each import, so each worker has exactly one set of
                // handlers.
                worker = new BackgroundWorker();
                // Clearing the snapshot means a cancel before Worker_DoWork takes a new one leaves
                // the grid as it is, instead of restoring an earlier import's state.
                beforeImportDT = null;
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(runWorkerCompletedEventHandler);
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(progressChangedEventHandler);

                DisplayStatusBarMessage(Properties.Resources.MsgSelectImportFile);

                Microsoft.Win32.OpenFileDialog dlgOpenFileDialog = new Microsoft.Win32.OpenFileDialog();
                dlgOpenFileDialog.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx|CSV files (*.csv)|*.csv";
                bool? result = dlgOpenFileDialog.ShowDialog();
                if (result == true)
                {
                    string filename = dlgOpenFileDialog.FileName;
                    excelImportFile = dlgOpenFileDialog.FileName;

                    // An empty grid skips the prompt, and msgBoxResult keeps its reset value None.
                    if (IsDataGridFilled())
                    {
                        var msgResult = new CustomMessageBox(this, Properties.Resources.TitleOverwriteData, 
                            Properties.Resources.MsgOverwriteData, "Overwrite", "Add");
                        msgResult.ShowDialog();
                        msgBoxResult = msgResult.Result;
                        // Closing the prompt cancels the import before the worker starts.
                        if (msgResult.Result == CustomMessageBox.ResultType.None)
                        {
                            DisplayStatusBarMessage(Properties.Resources.MsgImportCancelled);
                            return;
                        }
                        else
                        {
                            // ShowDialog returns only when runWorkerCompletedEventHandler closes
                            // the window. The worker's dispatcher calls run inside this modal
                            // message loop.
                            progressBar = new ProgressBar();                            
                            worker.RunWorkerAsync();
                            progressBar.ShowDialog();
                        }
                    }
                    else
                    {
                        progressBar = new ProgressBar();
                        worker.RunWorkerAsync();
                        progressBar.ShowDialog();
                    }
                }
            }
            catch
            {
                // Any failure here closes the helper and clears the import state, so the next
                // import starts fresh.
                CloseExcel();
                excelImportFile = string.Empty;
                msgBoxResult = CustomMessageBox.ResultType.None;
            }
        }

        /// <summary>
        /// Runs after the grid holds the imported rows. It reports missing headers, closes the
        /// helper, clears all old flags, then checks duplicates, invalid values and blanks in that
        /// order.
        /// </summary>
        private void PostImportValidation(DataTable grdDataTable)
        {
            
            // Queries the helper instance created for this import, so this call must come before
            // CloseExcel below.
            List<string> missingColumns = GetMissingColumns();
            if (missingColumns.Count > 0)
            {
                // The list is known to be non-empty here, which GetCommaSeparatedString requires.
                string missingColumnsString = GetCommaSeparatedString(missingColumns);
                if (missingColumns.Count > 1)
                {
                    string errorMessage = string.Format(Properties.Resources.MsgMissingColumns, 
                        missingColumns.Count, missingColumnsString);
                    System.Windows.MessageBox.Show(errorMessage, 
                        Properties.Resources.TitleMissingColumns, MessageBoxButton.OK);
                }
                else if (missingColumns.Count == 1)
                {
                    string errorMessage = string.Format(Properties.Resources.MsgSingleMissingColumn, 
                        missingColumnsString);
                    System.Windows.MessageBox.Show(errorMessage, 
                        Properties.Resources.TitleMissingColumns, MessageBoxButton.OK);
                }
                DisplayStatusBarMessage("Match headers in Excel file with those of Hardware Database for successful import\u200B");
            }

            CloseExcel();
            // Resets every flag and both counts, so only problems in the new grid contents are
            // reported.
            ClearCellsHighlight();
            // Gets the table with grid rows and imported rows in filled-row order. Duplicate
            // indexes from it are mapped through GetFilledRowIndexes when rows are removed or
            // highlighted.
            CheckDuplicateData(grdDataTable);
            // Validation runs before the blank pass. Invalid values are cleared to empty and
            // flagged Error, and HighlightBlankCells skips Error cells, so each such cell is
            // counted once as an error.
            ValidateData();
            HighlightBlankCells();

            excelImportFile = string.Empty;
            msgBoxResult = CustomMessageBox.ResultType.None;
        }

        /// <summary>
        /// Invokes an empty delegate at Background priority and waits for it. Queued work of higher
        /// priority, such as rendering and posted progress updates, runs first. The calling thread
        /// then sleeps for refreshRate milliseconds.
        /// </summary>
        protected virtual void Refresh(int refreshRate)
        {
            // Make application paint message queue empty
            this.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate {}));
            System.Threading.Thread.Sleep(refreshRate);
        }

        /// <summary>
        /// Returns true and requests cancellation only when the progress window was cancelled while
        /// the worker is still busy.
        /// </summary>
        private bool CheckCancelEvent()
        {
            if (progressBar != null && progressBar.IsCancelled)
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync(); // Cancel the async registered event
                    DisplayStatusBarMessage(Properties.Resources.MsgImportCancelled);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the user has cancelled. Every caller then sets e.Cancel and stops.
        /// </summary>
        private bool SetProgressBarValue(BackgroundWorker worker, int value, string message)
        {
            if (CheckCancelEvent())
                return false;
            else
            {
                // ReportProgress raises ProgressChanged through the UI context captured at
                // RunWorkerAsync, and the Refresh that follows lets that update run and paint
                // before the next import step.
                worker.ReportProgress(value, message);
                Refresh(500);
                return true;
            }
        }

        /// <summary>
        /// Every step runs inside one Dispatcher.Invoke, because the steps read and write the grid
        /// and the view model. The background thread only waits, and a cancel is signalled by
        /// setting e.Cancel before leaving the delegate.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DataTable importedDataTable = new DataTable();
                BackgroundWorker worker = sender as BackgroundWorker;
                // Adds 10 to the early progress values when a backup is taken. Overwrite reports
                // 0, 10, 20, 30, 50, 80, 100; append or an empty grid reports 0, 10, 20, 40, 80,
                // 100.
                int overwrite = 0;

                this.Dispatcher.Invoke(delegate
                {
                    // Restores the standard view first, so that rows hidden by the error view are
                    // shown again before the grid contents change.
                    if (errorView) ShowStandardView();
                    Refresh(1000);

                    // if overwrite then backup existing data
                    if (msgBoxResult == CustomMessageBox.ResultType.Button1_click)
                    {
                        if (!SetProgressBarValue(worker, 0, "Exporting backup..."))
                        { e.Cancel = true; return; }
                        // Backs up the current grid before it is overwritten. isBackup skips the
                        // pre-export checks and places the file next to the import file.
                        Export(GetDataTableFromDataGrid(), true);
                        overwrite = 10;
                    }

                    #region Importing
                    DisplayStatusBarMessage("Importing...");

                    // Progress bar: 0%
                    if (!SetProgressBarValue(worker, 0 + overwrite, "Import started."))
                    { e.Cancel = true; return; }

                    // The helper is created with the grid's column names and the mandatory name
                    // column, and the validation step just below checks the file against them.
                    CreateExcelImportInstance();

                    // Progress bar: 10% 
                    if (!SetProgressBarValue(worker, 10 + overwrite, "Import in progress..."))
                    { e.Cancel = true; return; }

                    // check whether excel has mandatory columns
                    if (PreImportValidationSuceeded(excelImportFile))
                    {
                        // Progress bar: 20% 
                        if (!SetProgressBarValue(worker, 20 + overwrite, "Import in progress..."))
                        { e.Cancel = true; return; }

                        // Returns an empty table if the helper call fails, and the grid is then
                        // left unchanged.
                        importedDataTable = ImportData();

                        // Progress bar: 40% 
                        if (!SetProgressBarValue(worker, 40 + overwrite, "Import in progress..."))
                        { e.Cancel = true; return; }

                        // The snapshot is taken after reading the file and before any grid change.
                        // runWorkerCompletedEventHandler restores it if a later step is cancelled.
                        beforeImportDT = GetDataTableFromDataGrid();

                        if (importedDataTable.Rows.Count > 0)
                        {
                            if (msgBoxResult == CustomMessageBox.ResultType.Button2_click)
                            {
                                // Takes the grid table before AppendImportedData changes the
                                // items. Merge then adds the imported rows after the existing
                                // ones, so the combined table keeps the same filled-row order the
                                // grid now has.
                                DataTable dgDataTable = GetDataTableFromDataGrid();
                                AppendImportedData(importedDataTable);
                                dgDataTable.Merge(importedDataTable);
                                // The combined table stands in for the imported one from here on,
                                // so the duplicate check sees both old and new rows.
                                importedDataTable.Clear();
                                importedDataTable = dgDataTable;
                            }
                            else OverwriteDataGridValues(importedDataTable);
                        }

                        // Progress bar: 80% 
                        if (!SetProgressBarValue(worker, 80, "Validating...")) { e.Cancel = true; return; }

                        // With zero imported rows this still runs: it closes the helper and checks
                        // the unchanged grid.
                        PostImportValidation(importedDataTable);

                        // Progress bar: 100% 
                        if (!SetProgressBarValue(worker, 100, "Import successful.")) { e.Cancel = true; return; }

                        DisplayStatusBarMessage(Properties.Resources.MsgImportSuccess);

                        // Error in excel import errorCell would have been incremented
                        GetErrorBlankCellsCount();
                        if (errorCellCount > 0)
                            DisplayStatusBarMessage(string.Format(Properties.Resources.MsgErrorView, errorCellCount));
                    }
                    else
                    {
                        // The file failed the helper's checks, so no grid change was made and no
                        // snapshot exists.
                        CloseExcel();

                        // Progress bar: 100% 
                        if (!SetProgressBarValue(worker, 100, "Import aborted."))
                        { e.Cancel = true; return; }
                        
                        DisplayStatusBarMessage(Properties.Resources.MsgImportValidFile);
                    }
                    #endregion
                });
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// On cancel or error, the helper is closed and the grid is restored from the snapshot
        /// taken before import. If cancel happens before that snapshot is taken, beforeImportDT
        /// is null and the grid is left as it is.
        /// </summary>
        private void runWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Cancelled == true) || (e.Error != null))
            {
                // Closes the helper here because a cancelled run can stop before
                // PostImportValidation closes it.
                CloseExcel();

                // overwrite back to initial
                if(beforeImportDT != null) OverwriteDataGridValues(beforeImportDT);
            }
            else
            {
                // Completion is raised on the UI thread, so this pause blocks it for half a second
                // before the progress window closes.
                Thread.Sleep(500);
            }

            if (progressBar != null)
            {
                progressBar.TestProgressBar.Value = 0;
                progressBar.ProgressTextBlock.Text = "";
                // Closing the window ends the ShowDialog call in btnImport_Click.
                progressBar.Close();
            }
        }

        private void progressChangedEventHandler(object sender, ProgressChangedEventArgs e)
        {
            if (progressBar != null)
            {
                // UserState is the message string passed to ReportProgress by SetProgressBarValue.
                progressBar.TestProgressBar.Value = e.ProgressPercentage;
                progressBar.ProgressTextBlock.Text = (string)e.UserState;
            }
        }

        /// <summary>
        /// Flattens duplicate groups into sorted, distinct row indexes. By default the first row of
        /// each group is skipped so it can be kept. For example, groups [2,7] and [4,5,9] give
        /// [5,7,9], or [2,4,5,7,9] when highlighting.
        /// </summary>
        private List<int> GetDuplicateRowsList(List<List<int>> duplicateRows, bool highlighlight = false)
        {
            int startIndex = 1; // first element will be kept and remaining will be stored as dup data.
            if (highlighlight) startIndex = 0;

            List<int> dupRowsList = new List<int>();
            foreach (var sameDuplicateRows in duplicateRows)
            {
                for (int i = startIndex; i < sameDuplicateRows.Count; i++)
                {
                    dupRowsList.Add(sameDuplicateRows[i]);
                }
            }
            dupRowsList.Sort();
            dupRowsList = dupRowsList.Distinct().ToList();
            return dupRowsList;
        }

        private void RemoveDuplicateRows(List<List<int>> duplicateRows)
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            // The indexes refer to rows of the filled-only table. With items [A, empty, B, A2],
            // the filled positions are [0,2,3], so table row 2 is removed at list position 3.
            List<int> dupRowsList = GetDuplicateRowsList(duplicateRows);
            List<int> filledRowIndexes = dataContext != null ? GetFilledRowIndexes(dataContext) : null;
            // Indexes are sorted ascending, so removing from the highest one down keeps the lower
            // indexes valid. The indexes come from a table of filled rows only, so each one is
            // mapped to the list position of that filled row.
            for (int i = dupRowsList.Count - 1; i >= 0; i--) // remove in reverse order to be safe
            {
                if (dataContext != null) dataContext.HardwareDBDataList.RemoveAt(filledRowIndexes[dupRowsList[i]]);
            }
        }

        /// <summary>
        /// The list position of each filled row, in order: the row indexes of the table that
        /// GetDataTableFromDataGrid builds map to these positions.
        /// </summary>
        private List<int> GetFilledRowIndexes(VelnoRiaVM dataContext)
        {
            List<int> filledRowIndexes = new List<int>();
            // For example, items [A, empty, B] give [0, 2].
            for (int index = 0; index < dataContext.HardwareDBDataList.Count; index++)
                if (IsRowFilled(dataContext.HardwareDBDataList[index])) filledRowIndexes.Add(index);
            return filledRowIndexes;
        }

        /// <summary>
        /// A row counts as filled when any one of its eleven fields is non-empty. Rows that fail
        /// this test are left out of the table GetDataTableFromDataGrid builds.
        /// </summary>
        private bool IsRowFilled(HardwareDBData hardwareData)
        {
            return !string.IsNullOrEmpty(hardwareData.HardwareName) || !string.IsNullOrEmpty(hardwareData.HardwareType) || !string.IsNullOrEmpty(hardwareData.HeadType) ||
                !string.IsNullOrEmpty(hardwareData.ThreadType) || !string.IsNullOrEmpty(hardwareData.HThread) || !string.IsNullOrEmpty(hardwareData.Diameter) ||
                !string.IsNullOrEmpty(hardwareData.HWLength) || !string.IsNullOrEmpty(hardwareData.HWMaterial) || !string.IsNullOrEmpty(hardwareData.PreferredStatus) ||
                !string.IsNullOrEmpty(hardwareData.PreferredHardware) || !string.IsNullOrEmpty(hardwareData.Remark);
        }

        /// <summary>
        /// Returns null when the row has no generated container, for example when it is scrolled
        /// out of a virtualized grid. Colors for such rows are applied later by
        /// grdHardwareDB_LoadingRow from the flags.
        /// </summary>
        private DataGridCell GetDataGridCell(int rowIndex, int columnIndex)
        {
            DataGridCell cell = null;
            DataGridRow dataGridRow = (DataGridRow)grdHardwareDB.ItemContainerGenerator.ContainerFromIndex(rowIndex);
            if (dataGridRow != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                if (presenter != null) cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
            }
            return cell;
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T, or the default value
        /// when none exists.
        /// </summary>
        private T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++) {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Flags the name column of every row in each duplicate group, including the first row, and
        /// paints the cells that are currently generated.
        /// </summary>
        private void HighlightDuplicateRows(List<List<int>> duplicateRows)
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            List<int> dupRowsList = GetDuplicateRowsList(duplicateRows, true);
            // The indexes come from a table of filled rows only, so each one is mapped to the
            // list position of that filled row.
            List<int> filledRowIndexes = GetFilledRowIndexes(dataContext);
            foreach (var filledIndex in dupRowsList)
            {
                int rowIndex = filledRowIndexes[filledIndex];
                dataContext.HardwareDBDataList[rowIndex].HardwareNameEntryType = EntryType.Duplicate;
                DataGridCell cell = GetDataGridCell(rowIndex, 0);
                if (cell != null) cell.Background = duplicateCellColor;
            }
        }

        /// <summary>
        /// Removes the duplicate color from name cells and resets every row's name flag to None. A
        /// Blank or Error flag on the name column is reset too.
        /// </summary>
        private void ClearDuplicateRowsHighlight()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            for (int index = 0; index < grdHardwareDB.Items.Count; index++)
            {
                DataGridCell cell = GetDataGridCell(index, 0);
                if (cell != null)
                {
                    SolidColorBrush orgBackColor = cell.Background as SolidColorBrush;
                    if (orgBackColor != null)
                    {
                        if (((SolidColorBrush)duplicateCellColor).Color == orgBackColor.Color)
                            cell.ClearValue(Control.BackgroundProperty);
                    }
                }
                // The guard only limits the flag reset to indexes that exist in the list.
                if(index < dataContext.HardwareDBDataList.Count)
                    dataContext.HardwareDBDataList[index].HardwareNameEntryType = EntryType.None;
            }
        }

        /// <summary>
        /// Resets all eleven flags of every item, clears every generated cell's background and
        /// zeroes both counts, so a new round of checks starts with no marks.
        /// </summary>
        private void ClearCellsHighlight()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            for (int index = 0; index < dataContext.HardwareDBDataList.Count; index++)
            {
                dataContext.HardwareDBDataList[index].HardwareNameEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].HardwareTypeEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].HeadTypeEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].ThreadTypeEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].HThreadEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].DiameterEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].HWLengthEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].HWMaterialEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].PreferredStatusEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].PreferredHardwareEntryType = EntryType.None;
                dataContext.HardwareDBDataList[index].RemarkEntryType = EntryType.None;

                for (int colIndex = 0; colIndex < grdHardwareDB.Columns.Count; colIndex++)
                {
                    DataGridCell cell = GetDataGridCell(index, colIndex);
                    if (cell != null) cell.ClearValue(Control.BackgroundProperty);
                }
            }
            errorCellCount = 0;
            blankCellCount = 0;
        }

        /// <summary>
        /// Flags empty cells in visible columns from the first row through the last filled one. An
        /// empty row lying between filled rows gets every visible cell flagged. Cells already
        /// flagged Error or Duplicate keep their flag.
        /// </summary>
        private void HighlightBlankCells()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            int lastFilledRowIndex = dataContext.GetLastFilledRowIndex();
            // The loop runs from index 0 up to and including lastFilledRowIndex, so rows after the
            // last filled row are never flagged.
            if (lastFilledRowIndex < dataContext.HardwareDBDataList.Count)
            {
                for (int index = 0; index < lastFilledRowIndex + 1; index++)
                {
                    HardwareDBData rowData = dataContext.HardwareDBDataList[index];
                    if (IsColumnVisible(0) && string.IsNullOrEmpty(rowData.HardwareName) &&
                        rowData.HardwareNameEntryType != EntryType.Error && rowData.HardwareNameEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.HardwareNameEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 0);
                    }
                    if (IsColumnVisible(1) && string.IsNullOrEmpty(rowData.HardwareType) &&
                        rowData.HardwareTypeEntryType != EntryType.Error && rowData.HardwareTypeEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.HardwareTypeEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 1);
                    }
                    if (IsColumnVisible(2) && string.IsNullOrEmpty(rowData.HeadType) &&
                        rowData.HeadTypeEntryType != EntryType.Error && rowData.HeadTypeEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.HeadTypeEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 2);
                    }
                    if (IsColumnVisible(3) && string.IsNullOrEmpty(rowData.ThreadType) &&
                        rowData.ThreadTypeEntryType != EntryType.Error && rowData.ThreadTypeEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.ThreadTypeEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 3);
                    }
                    if (IsColumnVisible(4) && string.IsNullOrEmpty(rowData.HThread) &&
                        rowData.HThreadEntryType != EntryType.Error && rowData.HThreadEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.HThreadEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 4);
                    }
                    if (IsColumnVisible(5) && string.IsNullOrEmpty(rowData.Diameter) &&
                        rowData.DiameterEntryType != EntryType.Error && rowData.DiameterEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.DiameterEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 5);
                    }
                    if (IsColumnVisible(6) && string.IsNullOrEmpty(rowData.HWLength) &&
                        rowData.HWLengthEntryType != EntryType.Error && rowData.HWLengthEntryType != EntryType.Duplicate)
                    {
                        rowData.HWLengthEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 6);
                    }
                    if (IsColumnVisible(7) && string.IsNullOrEmpty(rowData.HWMaterial) &&
                        rowData.HWMaterialEntryType != EntryType.Error && rowData.HWMaterialEntryType != EntryType.Duplicate)
                    {
                        rowData.HWMaterialEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 7);
                    }
                    if (IsColumnVisible(8) && string.IsNullOrEmpty(rowData.PreferredStatus) &&
                        rowData.PreferredStatusEntryType != EntryType.Error && rowData.PreferredStatusEntryType != EntryType.Duplicate)
                    {
                        rowData.PreferredStatusEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 8);
                    }
                    if (IsColumnVisible(9) && string.IsNullOrEmpty(rowData.PreferredHardware) &&
                        rowData.PreferredHardwareEntryType != EntryType.Error && rowData.PreferredHardwareEntryType != EntryType.Duplicate)
                    {
                        // highlight the grid
                        rowData.PreferredHardwareEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 9);
                    }
                    if (IsColumnVisible(10) && string.IsNullOrEmpty(rowData.Remark) &&
                        rowData.RemarkEntryType != EntryType.Error && rowData.RemarkEntryType != EntryType.Duplicate)
                    {
                        rowData.RemarkEntryType = EntryType.Blank;
                        SetBlankCellParams(index, 10);
                    }
                }
            }
        }

        /// <summary>
        /// Paints only a generated cell. The Blank flag set by the caller is what later recoloring
        /// and the counts rely on.
        /// </summary>
        private void SetBlankCellParams(int rowIndex, int colIndex)
        {
            DataGridCell cell = GetDataGridCell(rowIndex, colIndex);
            if (cell != null) cell.Background = blankCellColor;
        }

        /// <summary>
        /// Returns false for any index outside the column range as well as for a hidden column.
        /// </summary>
        private bool IsColumnVisible(int colIndex)
        {
            if (colIndex > -1 && colIndex < grdHardwareDB.Columns.Count)
            {
                if (grdHardwareDB.Columns[colIndex].Visibility == Visibility.Visible)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Asks once per check whether to remove duplicates. The count shown is the number of
        /// duplicate groups, not rows. Yes keeps the first row of each group and removes the rest,
        /// and No marks every row in the groups.
        /// </summary>
        private void CheckDuplicateData(DataTable grdDataTable)
        {
            List<List<int>> duplicateRows = GetDuplicateDataList(grdDataTable);
            if (duplicateRows.Count > 0)
            {
                MessageBoxResult result = MessageBoxResult.No;
                if (duplicateRows.Count > 1)
                {
                    string errorMessage = string.Format(Properties.Resources.MsgDuplicateData, duplicateRows.Count);
                    result = System.Windows.MessageBox.Show(errorMessage, 
                        Properties.Resources.TitleRemoveDuplicates, MessageBoxButton.YesNo);
                }
                else if (duplicateRows.Count == 1)
                {
                    result = System.Windows.MessageBox.Show(Properties.Resources.MsgSingleDuplicateData,
                        Properties.Resources.TitleRemoveDuplicates, MessageBoxButton.YesNo);
                }
                if (result == MessageBoxResult.Yes)
                {
                    RemoveDuplicateRows(duplicateRows);
                }
                else if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                {
                    HighlightDuplicateRows(duplicateRows);
                }
            }
        }

        /// <summary>
        /// Writes the given table to a file through the helper. A normal export first reports
        /// duplicates, errors and blanks and lets the user stop. A backup skips those checks, the
        /// status messages and opening the file.
        /// </summary>
        private void Export(DataTable dataTable, bool isBackup = false)
        {
            if (!isBackup)
            {
                // Reuses the same counting steps as PreUpdateCheck, but here the result only
                // triggers a yes or no prompt and never blocks on its own.
                ClearDuplicateRowsHighlight();
                List<List<int>> duplicateRows = GetDuplicateDataList(GetDataTableFromDataGrid());
                int dupCount = duplicateRows.Count;
                if (dupCount > 0) HighlightDuplicateRows(duplicateRows);
                GetErrorBlankCellsCount();

                string messageBeforeExport = GetErrorString(dupCount, errorCellCount, blankCellCount);
                if (!String.IsNullOrEmpty(messageBeforeExport))
                {
                    messageBeforeExport += "Do you wish to proceed?";
                    if (System.Windows.MessageBox.Show(messageBeforeExport, "Export",
                            MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        DisplayStatusBarMessage(Properties.Resources.MsgExportAborted);
                        return;
                    }
                }
            }
            
            string filePath = string.Empty;
            // A backup goes into the import file's folder with the same extension and a
            // timestamped name, so the file dialog is skipped. With no import file set, the dialog
            // is used instead.
            if (isBackup && !String.IsNullOrEmpty(excelImportFile))
            {
                string folderPath = System.IO.Path.GetDirectoryName(excelImportFile);
                string extension = System.IO.Path.GetExtension(excelImportFile);
                filePath = folderPath + "\\DFMHardwareDB_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + extension;
            }
            else filePath = SelectExportFolder(isBackup);
            if (!String.IsNullOrEmpty(filePath))
            {
                if (!isBackup) DisplayStatusBarMessage(Properties.Resources.MsgExporting);
                // Creates, uses and closes a separate helper instance for each export. ExportData
                // rethrows after closing when the helper call fails.
                CreateExcelExportInstance();
                ExportData(dataTable, filePath);
                CloseExcel();
                if (!isBackup)
                {
                    DisplayStatusBarMessage(string.Format(Properties.Resources.MsgExportSuccess, filePath));
                    // open the exported file
                    try
                    {
                        // Opens the new file with the application associated with its type. A
                        // failure to open it is ignored, because the export has already been
                        // reported as successful.
                        System.Diagnostics.Process.Start(filePath);
                    }
                    catch
                    {
                        // do nothing
                    }
                }
            }
            else DisplayStatusBarMessage(Properties.Resources.MsgExportAborted);
        }

        /// <summary>
        /// Catches the exception that ExportData rethrows, or any other failure, and shows a
        /// failure message instead of letting it escape the click handler.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Export(GetDataTableFromDataGrid());
            }
            catch 
            {
                DisplayStatusBarMessage(Properties.Resources.MsgExportFailed);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // OnClosed gets called
            Close();
        }

        /// <summary>
        /// Returns the chosen file path, or empty when the dialog is cancelled. If the chosen
        /// folder fails the write check, the user can pick again; answering No returns empty.
        /// </summary>
        private string SelectExportFolder(bool isBackup)
        {
            if (!isBackup) DisplayStatusBarMessage(Properties.Resources.MsgSelectExportLocation);
            Microsoft.Win32.SaveFileDialog dlgSaveFileDialog = new Microsoft.Win32.SaveFileDialog();
            
            dlgSaveFileDialog.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx|CSV files (*.csv)|*.csv";
            // The default name only suggests the .xlsx extension; the filter also allows .xls and
            // .csv.
            if (isBackup) dlgSaveFileDialog.FileName = "DFMHardwareDB_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
            else dlgSaveFileDialog.FileName = "DFMHardwareDB_Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";

            bool? result = dlgSaveFileDialog.ShowDialog();
            if (result == true)
            {
                if (!HasWriteAccessToFolder(System.IO.Path.GetDirectoryName(dlgSaveFileDialog.FileName)))
                {
                    if (System.Windows.MessageBox.Show(string.Format(Properties.Resources.MsgBackupFolderSelect, " ", " "),
                        Title, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) 
                        == MessageBoxResult.Yes) return SelectExportFolder(isBackup);
                    else return string.Empty;
                }
                else return dlgSaveFileDialog.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reading the folder's ACL is used as the write check. A null or empty path (an unset
        /// database folder variable) and UnauthorizedAccessException mean false. A missing path
        /// throws other exceptions, which reach the caller.
        /// </summary>
        private bool HasWriteAccessToFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return false;
            try
            {
                // Attempt to get a list of security permissions from the folder. 
                // This will raise an exception if the path is read only or do not have access to view the permissions. 
                DirectorySecurity ds = System.IO.Directory.GetAccessControl(folderPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// A failure leaves excelInstance as it was, and the following reflective calls act on that
        /// earlier instance or on null.
        /// </summary>
        private void CreateExcelExportInstance()
        {
            try
            {
                excelInstance = Activator.CreateInstance(excelClass);
            }
            catch
            {

            }
        }

        private void CreateExcelImportInstance()
        {
            try
            {
                // The header list is the eleven English column names of the grid table, which the
                // helper receives together with the mandatory column list.
                List<string> headerList = GetDataTableFromDataGrid().Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();
                List<string> mandatoryColumns = new List<string>() { Properties.Resources.HardwareDBName };
                excelInstance = Activator.CreateInstance(excelClass, mandatoryColumns, headerList);
            }
            catch
            {

            }
        }

        private void CreateValidationInstance()
        {
            try
            {
                validationInstance = Activator.CreateInstance(validationClass);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns false when the helper is missing, the method cannot be found, or the call
        /// throws. Worker_DoWork then aborts the import.
        /// </summary>
        private bool PreImportValidationSuceeded(string fileName)
        {
            try
            {
                MethodInfo methodInfo = excelClass.GetMethod("PreImportValidationSuceeded");
                bool result = (bool)methodInfo.Invoke(excelInstance, new object[] { fileName, TOTAL_DATA_GRIDS });
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other reflective wrappers, this one rethrows, so both export callers can
        /// report the failure.
        /// </summary>
        private void ExportData(DataTable dataTable, string fileName)
        {
            try
            {
                MethodInfo methodInfo = excelClass.GetMethod("Export");
                object result = methodInfo.Invoke(excelInstance, new object[] { dataTable, fileName });
            }
            catch
            {
                CloseExcel();
                DisplayStatusBarMessage(Properties.Resources.MsgExportFailed);
                throw;
            }
        }

        /// <summary>
        /// An empty table on failure makes the import leave the grid unchanged, but validation
        /// still runs.
        /// </summary>
        private DataTable ImportData()
        {
            try
            {
                MethodInfo methodInfo = excelClass.GetMethod("Import");
                DataTable result = (DataTable)methodInfo.Invoke(excelInstance, new object[] { });
                return result;
            }
            catch
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Safe to call repeatedly. With no instance it does nothing, and a failing Close call is
        /// swallowed.
        /// </summary>
        private void CloseExcel()
        {
            try
            {
                if (excelInstance == null) return;

                MethodInfo methodInfo = excelClass.GetMethod("Close");
                object result = methodInfo.Invoke(excelInstance, new object[] { });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Uses the same any-field-non-empty test as IsRowFilled and returns at the first filled
        /// row.
        /// </summary>
        private bool IsDataGridFilled()
        { 
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return false;

            foreach(var hardwareData in dataContext.HardwareDBDataList)
            {
                if (!string.IsNullOrEmpty(hardwareData.HardwareName) || !string.IsNullOrEmpty(hardwareData.HardwareType) || !string.IsNullOrEmpty(hardwareData.HeadType) ||
                    !string.IsNullOrEmpty(hardwareData.ThreadType) || !string.IsNullOrEmpty(hardwareData.HThread) || !string.IsNullOrEmpty(hardwareData.Diameter) ||
                    !string.IsNullOrEmpty(hardwareData.HWLength) || !string.IsNullOrEmpty(hardwareData.HWMaterial) || !string.IsNullOrEmpty(hardwareData.PreferredStatus) ||
                    !string.IsNullOrEmpty(hardwareData.PreferredHardware) || !string.IsNullOrEmpty(hardwareData.Remark))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Builds a table of the filled rows only, in list order, so table row i is the i-th filled
        /// item. GetFilledRowIndexes maps it back to a list position. The English column names must
        /// match those read by OverwriteDataGridValues and AppendImportedData.
        /// </summary>
        private DataTable GetDataTableFromDataGrid()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Hardware Name", typeof(string));
            dataTable.Columns.Add("Hardware Type", typeof(string));
            dataTable.Columns.Add("Head Type", typeof(string));
            dataTable.Columns.Add("Thread Type", typeof(string));
            dataTable.Columns.Add("Size", typeof(string));
            dataTable.Columns.Add("Diameter", typeof(string));
            dataTable.Columns.Add("Length", typeof(string));
            dataTable.Columns.Add("Material", typeof(string));
            dataTable.Columns.Add("Preferred Status", typeof(string));
            dataTable.Columns.Add("Preferred Hardware", typeof(string));
            dataTable.Columns.Add("Remark", typeof(string));

            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return dataTable;

            foreach (var hardwareData in dataContext.HardwareDBDataList)
            {
                if (IsRowFilled(hardwareData))
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["Hardware Name"] = hardwareData.HardwareName;
                    dataRow["Hardware Type"] = hardwareData.HardwareType;
                    dataRow["Head Type"] = hardwareData.HeadType;
                    dataRow["Thread Type"] = hardwareData.ThreadType;
                    dataRow["Size"] = hardwareData.HThread;
                    dataRow["Diameter"] = hardwareData.Diameter;
                    dataRow["Length"] = hardwareData.HWLength;
                    dataRow["Material"] = hardwareData.HWMaterial;
                    dataRow["Preferred Status"] = hardwareData.PreferredStatus;
                    dataRow["Preferred Hardware"] = hardwareData.PreferredHardware;
                    dataRow["Remark"] = hardwareData.Remark;
                    dataTable.Rows.Add(dataRow);
                }
            }
            
            return dataTable;
        }

        /// <summary>
        /// Each inner list returned by the helper is a group of table row indexes that the helper
        /// treats as duplicates. Any failure yields an empty list, so no duplicates are reported.
        /// </summary>
        private List<List<int>> GetDuplicateDataList(DataTable dataTable)
        {
            List<List<int>> duplicateData = new List<List<int>>();
            try
            {
                CreateValidationInstance();

                List<List<string>> includeList = new List<List<string>>() { mandatoryColumnNames };
                MethodInfo methodInfo = validationClass.GetMethod("DuplicateDataExists");
                object result = methodInfo.Invoke(validationInstance, new object[] { dataTable, includeList });
                duplicateData = result as List<List<int>>;
                return duplicateData;
            }
            catch
            {
                return duplicateData;
            }
        }

        /// <summary>
        /// The list comes from the helper instance of the current import. A failed call returns an
        /// empty list, which is treated as no missing columns.
        /// </summary>
        private List<string> GetMissingColumns()
        {
            List<string> missingColumns = new List<string>();
            try
            {
                MethodInfo methodInfo = excelClass.GetMethod("GetMissingColumns");
                object result = methodInfo.Invoke(excelInstance, new object[] { });
                return result as List<string>;
            }
            catch
            {
                return missingColumns;
            }
        }

        /// <summary>
        /// Joins names for a message, for example ["A","B","C"] gives "A, B and C". The list must
        /// not be empty, since Last would throw.
        /// </summary>
        private string GetCommaSeparatedString(List<string> list)
        {
            if (list.Count == 1)
            {
                return list[0];
            }
            else if (list.Count == 2)
            {
                return list[0] + " and " + list[1];
            }
            else
            {
                string firstPart = string.Join(", ", list.Take(list.Count - 1));
                string secondPart = list.Last();
                return firstPart + " and " + secondPart;
            }
        }

        /// <summary>
        /// The tooltip is enabled only on error cells, and ResetErrorCell turns it off again.
        /// </summary>
        private void SetErrorCell(DataGridCell dataGridCell, string tooltipMessage)
        {
            dataGridCell.Background = errorCellColor;
            dataGridCell.SetValue(ToolTipService.IsEnabledProperty, true);
            dataGridCell.SetValue(ToolTipService.ToolTipProperty, tooltipMessage);
        }

        private void ResetErrorCell(DataGridCell dataGridCell)
        {
            dataGridCell.ClearValue(Control.BackgroundProperty);
            dataGridCell.SetValue(ToolTipService.IsEnabledProperty, false);
            dataGridCell.ToolTip = string.Empty;
        }

        private void SetBlankCell(DataGridCell dataGridCell)
        {
            dataGridCell.Background = blankCellColor;
        }

        private void ResetBlankCell(DataGridCell dataGridCell)
        {
            dataGridCell.ClearValue(Control.BackgroundProperty);
        }

        /// <summary>
        /// Checks Diameter and HWLength for plain numbers and PreferredStatus for a single Y or N.
        /// Each invalid value is cleared to empty and flagged Error, and its cell is painted if it
        /// has been generated.
        /// </summary>
        public void ValidateData()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            foreach(var data in dataContext.HardwareDBDataList)
            {
                // IndexOf returns the first matching item, and that position is used for the
                // bounds check and the cell lookup.
                int index = dataContext.HardwareDBDataList.IndexOf(data);
                if (!String.IsNullOrEmpty(data.Diameter))
                {
                    double value = 0.0;
                    // If it is a valid numeric then no more validation is required.
                    if (!Double.TryParse(data.Diameter, out value) || (data.Diameter.IndexOf(',') != -1))
                    {
                        // Handle the case where it is a string too.
                        if (index > -1 && index < grdHardwareDB.Items.Count)
                        {
                            // Clearing the value makes the cell look blank, and only the Error
                            // flag keeps it from being counted as blank later.
                            data.Diameter = string.Empty;
                            data.DiameterEntryType = EntryType.Error;
                            DataGridCell dataGridCell = GetDataGridCell(index, DIAMETER_COLUMN_INDEX);
                            if (dataGridCell != null)
                            {
                                SetErrorCell(dataGridCell, Properties.Resources.ToolTipErrorNumeric);
                            }
                        }
                    }
                }
                if (!String.IsNullOrEmpty(data.HWLength))
                {
                    double value = 0.0;
                    // If it is a valid numeric then no more validation is required.
                    if (!Double.TryParse(data.HWLength, out value) || (data.HWLength.IndexOf(',') != -1))
                    {
                        // Handle the case where it is a string too.
                        if (index > -1 && index < grdHardwareDB.Items.Count)
                        {
                            data.HWLength = string.Empty;
                            data.HWLengthEntryType = EntryType.Error;
                            DataGridCell dataGridCell = GetDataGridCell(index, LENGTH_COLUMN_INDEX);
                            if (dataGridCell != null)
                            {
                                SetErrorCell(dataGridCell, Properties.Resources.ToolTipErrorNumeric);
                            }
                        }
                    }
                }
                if (!String.IsNullOrEmpty(data.PreferredStatus))
                {
                    // Values other than Y or N in either case, such as "Yes", are rejected the
                    // same way as a failed number.
                    if (!data.PreferredStatus.Equals("Y", StringComparison.OrdinalIgnoreCase) &&
                        !data.PreferredStatus.Equals("N", StringComparison.OrdinalIgnoreCase))
                    {
                        // Handle the case where it is a string too.
                        if (index > -1 && index < grdHardwareDB.Items.Count)
                        {
                            data.PreferredStatus = string.Empty;
                            data.PreferredStatusEntryType = EntryType.Error;
                            DataGridCell dataGridCell = GetDataGridCell(index, STATUS_COLUMN_INDEX);
                            if (dataGridCell != null)
                            {
                                SetErrorCell(dataGridCell, Properties.Resources.ToolTipErrorStatus);
                            }
                        }
                    }
                }
            }
        }                

        /// <summary>
        /// Shows only rows that have any non-None flag, whether duplicate, blank or error, and
        /// hides every other row.
        /// </summary>
        private void ShowErrorCells()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            // workaround: scroll down and display UI for all rows
            grdHardwareDB.ScrollIntoView(0);
            // UpdateLayout is forced so that row containers exist for the lookups below.
            grdHardwareDB.UpdateLayout();

            errorView = true;
            // Keeps grdHardwareDB_LoadingRow from changing visibility or recoloring while this
            // loop sets it row by row.
            errorViewInProgress = true;
            for (int rowIndex = 0; rowIndex < dataContext.HardwareDBDataList.Count; rowIndex++)
            {
                bool rowHasError = false;
                HardwareDBData rowData = dataContext.HardwareDBDataList[rowIndex];
                if (rowData.HardwareNameEntryType != EntryType.None ||
                    rowData.HardwareTypeEntryType != EntryType.None ||
                    rowData.HeadTypeEntryType != EntryType.None ||
                    rowData.ThreadTypeEntryType != EntryType.None ||
                    rowData.HThreadEntryType != EntryType.None ||
                    rowData.DiameterEntryType != EntryType.None ||
                    rowData.HWLengthEntryType != EntryType.None ||
                    rowData.HWMaterialEntryType != EntryType.None ||
                    rowData.PreferredStatusEntryType != EntryType.None ||
                    rowData.PreferredHardwareEntryType != EntryType.None ||
                    rowData.RemarkEntryType != EntryType.None)
                {
                    rowHasError = true;
                }
                DataGridRow dataGridRow = (DataGridRow)grdHardwareDB.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                if (dataGridRow != null) dataGridRow.Visibility = (rowHasError ? Visibility.Visible : Visibility.Collapsed);
                else
                {
                    // A row without a container gets one more layout pass before a second lookup.
                    // If it still has none, its visibility is set later when it loads, because
                    // errorView is already true.
                    grdHardwareDB.UpdateLayout();
                    dataGridRow = (DataGridRow)grdHardwareDB.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                    if (dataGridRow != null) dataGridRow.Visibility = (rowHasError ? Visibility.Visible : Visibility.Collapsed);
                }
            }
            DisplayStatusBarMessage(Properties.Resources.MsgStandardView);
            grdHardwareDB.Focus();
            errorViewInProgress = false;
        }

        /// <summary>
        /// Makes every row up to the last filled one visible again, reaching each row through its
        /// first cell. Rows without a generated cell become visible through
        /// grdHardwareDB_LoadingRow, since errorView is now false.
        /// </summary>
        private void ShowStandardView()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            int lastFilledRowIndex = dataContext.GetLastFilledRowIndex();
            if (lastFilledRowIndex < dataContext.HardwareDBDataList.Count)
            {
                errorView = false;
                for (int index = 0; index < lastFilledRowIndex + 1; index++)
                {
                    DataGridCell dataGridCell = GetDataGridCell(index, 0);
                    if (dataGridCell != null)
                    {
                        DataGridRow dataGridRow = FindParent<DataGridRow>(dataGridCell);
                        if (dataGridRow != null) dataGridRow.Visibility = Visibility.Visible;
                    }
                }
                DisplayStatusBarMessage(string.Empty);
                grdHardwareDB.Focus();
            }
        }

        /// <summary>
        /// Makes the clicked cell current and selected. On a left or middle press it also puts the
        /// cell into edit mode with a TextBox that has both input handlers attached and the caret
        /// at the end.
        /// </summary>
        private void dg_PreviewMouseDown(object sender, MouseEventArgs e)
        {
            var gridCell = sender as DataGridCell;
            if (gridCell != null)
            {
                var cell = new DataGridCellInfo(gridCell);
                grdHardwareDB.SelectedItems.Clear();
                grdHardwareDB.CurrentCell = cell;
                if (cell.IsValid)
                {
                    int selectedRow = grdHardwareDB.Items.IndexOf(cell.Item);
                    if (selectedRow >= 0 && selectedRow < grdHardwareDB.Items.Count)
                    {
                        grdHardwareDB.SelectedIndex = selectedRow;
                    }
                }
            }

            // A right press only selects the cell and does not start editing.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }

            if (gridCell != null)
            {
                lastSelectedCell = gridCell;
                // A display-mode cell holds a TextBlock, which is replaced by a TextBox carrying
                // the same text, so the input filters can act on it.
                if (gridCell.Content is TextBlock)
                {
                    TextBox txt = new TextBox();
                    txt.Text = ((TextBlock)gridCell.Content).Text;
                    gridCell.Content = txt;
                    grdHardwareDB.BeginEdit();
                    ((TextBox)gridCell.Content).TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
                    ((TextBox)gridCell.Content).PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
                    ((TextBox)gridCell.Content).Focus();
                    ((TextBox)gridCell.Content).CaretIndex = Int32.MaxValue;
                }
                else if (gridCell.Content is TextBox)
                {
                    grdHardwareDB.BeginEdit();
                    ((TextBox)gridCell.Content).TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
                    ((TextBox)gridCell.Content).PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
                    ((TextBox)gridCell.Content).Focus();
                    ((TextBox)gridCell.Content).CaretIndex = Int32.MaxValue;
                }
            }
        }

        /// <summary>
        /// Applies the same select-and-edit steps as dg_PreviewMouseDown to the cell that receives
        /// the Tab key release.
        /// </summary>
        private void dg_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                var gridCell = sender as DataGridCell;
                if (gridCell != null)
                {
                    var cell = new DataGridCellInfo(gridCell);
                    grdHardwareDB.SelectedItems.Clear();
                    grdHardwareDB.CurrentCell = cell;
                    if (cell.IsValid)
                    {
                        int selectedRow = grdHardwareDB.Items.IndexOf(cell.Item);
                        if (selectedRow >= 0 && selectedRow < grdHardwareDB.Items.Count)
                        {
                            grdHardwareDB.SelectedIndex = selectedRow;
                        }
                    }
                }
                
                if (gridCell != null)
                {
                    lastSelectedCell = gridCell;
                    if (gridCell.Content is TextBlock)
                    {
                        TextBox txt = new TextBox();
                        txt.Text = ((TextBlock)gridCell.Content).Text;
                        gridCell.Content = txt;
                        grdHardwareDB.BeginEdit();
                        ((TextBox)gridCell.Content).TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
                        ((TextBox)gridCell.Content).PreviewTextInput += 
                            new TextCompositionEventHandler(TextBox_PreviewTextInput);
                        ((TextBox)gridCell.Content).Focus();
                        ((TextBox)gridCell.Content).CaretIndex = Int32.MaxValue;
                    }
                    else if (gridCell.Content is TextBox)
                    {
                        grdHardwareDB.BeginEdit();
                        ((TextBox)gridCell.Content).TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
                        ((TextBox)gridCell.Content).PreviewTextInput += 
                            new TextCompositionEventHandler(TextBox_PreviewTextInput);
                        ((TextBox)gridCell.Content).Focus();
                        ((TextBox)gridCell.Content).CaretIndex = Int32.MaxValue;
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the parent, so the child itself is never returned. Returns null when no
        /// ancestor is of type T.
        /// </summary>
        private T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);

            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            GUIApp.OpenHelp(19014);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl + E => Toggle Error Only Cell view
            if (e.Key == Key.E && (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl)))
            {
                if (!errorView) ShowErrorCells();
                else ShowStandardView();
            }
        }

        /// <summary>
        /// The tooltip text is used only for Error cells. A None flag clears the background to its
        /// default value.
        /// </summary>
        private void SetColorBasedOnCellType(DataGridCell cell, EntryType entryType, string toolTipMessage)
        {
            if (entryType == EntryType.Duplicate) cell.Background = duplicateCellColor;
            else if (entryType == EntryType.Error) SetErrorCell(cell, toolTipMessage);
            else if (entryType == EntryType.Blank) cell.Background = blankCellColor;
            else cell.ClearValue(Control.BackgroundProperty);
        }

        /// <summary>
        /// Fires as each row container is realized. In error view it sets the row's visibility at
        /// once. It then queues a background-priority pass that recolors all eleven cells from the
        /// row's flags, so that recycled containers do not keep another row's colors.
        /// </summary>
        private void grdHardwareDB_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            HardwareDBData hardwareData = e.Row.Item as HardwareDBData;
            if (hardwareData != null)
            {
                // set load row visibility in ErrorView as soon as possible so it does not hang
                if (!errorViewInProgress && errorView)
                {
                    // Uses the same any-flag test as ShowErrorCells, so a row loaded later matches
                    // the rows that ShowErrorCells already filtered.
                    if (hardwareData.HardwareNameEntryType != EntryType.None ||
                        hardwareData.HardwareTypeEntryType != EntryType.None ||
                        hardwareData.HeadTypeEntryType != EntryType.None ||
                        hardwareData.ThreadTypeEntryType != EntryType.None ||
                        hardwareData.HThreadEntryType != EntryType.None ||
                        hardwareData.DiameterEntryType != EntryType.None ||
                        hardwareData.HWLengthEntryType != EntryType.None ||
                        hardwareData.HWMaterialEntryType != EntryType.None ||
                        hardwareData.PreferredStatusEntryType != EntryType.None ||
                        hardwareData.PreferredHardwareEntryType != EntryType.None ||
                        hardwareData.RemarkEntryType != EntryType.None)
                    {
                        e.Row.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        e.Row.Visibility = Visibility.Collapsed;
                    }
                }

                // use dispatcher so that the threads become prioritized and 
                // load row scrolling should not hamper the background progress update.
                e.Row.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    // The check is made when the queued work runs, not when it was queued, so
                    // recoloring is skipped if ShowErrorCells is running at that time.
                    if (errorViewInProgress) return;
                    // The index is read when the queued work runs, so it reflects the row's
                    // current position.
                    DataGridCell dataGridCell = GetDataGridCell(e.Row.GetIndex(), 0);
                    string toolTipMessage = string.Empty;
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HardwareNameEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 1);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HardwareTypeEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 2);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HeadTypeEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 3);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.ThreadTypeEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 4);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HThreadEntryType, toolTipMessage);
                    }

                    // Only Diameter, HWLength and PreferredStatus pass a tooltip message, because
                    // ValidateData marks errors only in those three columns.
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 5);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.DiameterEntryType, 
                            Properties.Resources.ToolTipErrorNumeric);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 6);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HWLengthEntryType, 
                            Properties.Resources.ToolTipErrorNumeric);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 7);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.HWMaterialEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 8);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.PreferredStatusEntryType, 
                            Properties.Resources.ToolTipErrorStatus);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 9);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.PreferredHardwareEntryType, toolTipMessage);
                    }
                    dataGridCell = GetDataGridCell(e.Row.GetIndex(), 10);
                    if (dataGridCell != null)
                    {
                        SetColorBasedOnCellType(dataGridCell, hardwareData.RemarkEntryType, toolTipMessage);
                    }

                    // compulsory set whole row visibility because of ClearErrorCount it resets
                    if (!errorView) e.Row.Visibility = Visibility.Visible;

                }));
            }
        }

        private void DisplayStatusBarMessage(string message)
        {
            // Every status message, from update, import and export alike, replaces the previous
            // one.
            StatusBarMsg.Text = message;
        }

        /// <summary>
        /// Counts Error and Blank flags across all eleven columns for rows up to the last filled
        /// one. Duplicate flags are not counted here, because callers get the duplicate count from
        /// GetDuplicateDataList.
        /// </summary>
        private void GetErrorBlankCellsCount()
        {
            VelnoRiaVM dataContext = this.DataContext as VelnoRiaVM;
            if (dataContext == null) return;

            errorCellCount = 0; blankCellCount = 0;
            int lastFilledRowIndex = dataContext.GetLastFilledRowIndex();
            for (int index = 0; index < lastFilledRowIndex + 1; index++)
            {
                HardwareDBData rowData = dataContext.HardwareDBDataList[index];
                if (rowData.HardwareNameEntryType == EntryType.Error) errorCellCount++;
                if (rowData.HardwareTypeEntryType == EntryType.Error) errorCellCount++;
                if (rowData.HeadTypeEntryType == EntryType.Error) errorCellCount++;
                if (rowData.ThreadTypeEntryType == EntryType.Error) errorCellCount++;
                if (rowData.HThreadEntryType == EntryType.Error) errorCellCount++;
                if (rowData.DiameterEntryType == EntryType.Error) errorCellCount++;
                if (rowData.HWLengthEntryType == EntryType.Error) errorCellCount++;
                if (rowData.HWMaterialEntryType == EntryType.Error) errorCellCount++;
                if (rowData.PreferredStatusEntryType == EntryType.Error) errorCellCount++;
                if (rowData.PreferredHardwareEntryType == EntryType.Error) errorCellCount++;
                if (rowData.RemarkEntryType == EntryType.Error) errorCellCount++;

                if (rowData.HardwareNameEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.HardwareTypeEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.HeadTypeEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.ThreadTypeEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.HThreadEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.DiameterEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.HWLengthEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.HWMaterialEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.PreferredStatusEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.PreferredHardwareEntryType == EntryType.Blank) blankCellCount++;
                if (rowData.RemarkEntryType == EntryType.Blank) blankCellCount++;
            }
        }
    }
}
